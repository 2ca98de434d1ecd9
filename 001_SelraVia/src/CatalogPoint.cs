/// <summary>
/// Точка каталога
/// </summary>
public struct CatalogPoint
{
	/// <summary>
	/// This is copied by value on assignment, so changing a copy leaves the stored point unchanged.
	/// </summary>
	public int Number;
	public SkyPosition Position;
	public int Size;
}
