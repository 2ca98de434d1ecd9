using SelraVia.Core.Coordinates;
using SelraVia.Core.Points;

/// <summary>
/// A constellation label: the name AstronomyMath.ConstellationAt gives (CatalogName), the short
/// label (ObjectType), notes, the full name (CommonName), the genitive (Constellation) and the
/// label's J2000 position (Position); Equatorial and Horisontal hold it for the current date.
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
