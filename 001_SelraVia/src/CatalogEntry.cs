/// <summary>
/// Запись каталога
/// </summary>
public struct CatalogEntry
{
	/// <summary>
	/// Flags and Remark are strings, so both are null in a default entry.
	/// </summary>
	public int Identifier;
	public SkyPosition Position;
	public int GroupId;
	public int SourceId;
	public string Flags;
	public int Rank;
	public int Points;
	public string Remark;
}
