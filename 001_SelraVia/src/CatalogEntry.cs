/// <summary>
/// Запись каталога
/// </summary>
public struct CatalogEntry
{
	/// <summary>
	/// Title and Label are strings, so both are null in a default entry.
	/// </summary>
	public int Identifier;
	public SkyPosition Category;
	public int Level;
	public int Order;
	public string Title;
	public int Code;
	public int Index;
	public string Label;
}
