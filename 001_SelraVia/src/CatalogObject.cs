using SelraVia.Core.Coordinates;
using SelraVia.Core.Points;

/// <summary>
/// A constellation label: scientific name (CatalogName), abbreviation (ObjectType), notes, full
/// name (CommonName), constellation text, and its position at the catalogue epoch (Position);
/// Equatorial and Horisontal hold it for the current date.
/// </summary>
public class CatalogObject : CelestialPoint
{
	public string CatalogName = string.Empty;
	public string ObjectType = string.Empty;
	public string Notes = string.Empty;
	public string CommonName = string.Empty;
	public string Constellation = string.Empty;
	public CrdsEquatorial Position = new CrdsEquatorial();

	public CatalogObject()
	{
	}
}
