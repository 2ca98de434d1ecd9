public class CelestialBody : MagnitudePoint
{
	/// <summary>Apparent semidiameter in arcseconds.</summary>
	public double Semidiameter;
	public CelestialBody()
	{
	}
}
