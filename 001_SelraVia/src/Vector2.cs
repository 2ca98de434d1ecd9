/// <summary>
/// A pair of values; SkyModel passes galactic longitude X and latitude Y in degrees to
/// AstronomyMath.GalacticToEquatorial. Moved here from TelescopeEyepieceTab.cs so that it
/// builds without that file.
/// </summary>
public struct Vector2
{
	public double X;
	public double Y;

	public void Set( double aX, double aY )
	{
		X = aX;
		Y = aY;
	}
}
