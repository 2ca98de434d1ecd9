using SelraVia.Core.Coordinates;

namespace SelraVia.Core.Objects
{
	/// <summary>
	/// A minor planet: number, name, osculating elements, H and G, and its distances in AU.
	/// </summary>
	public class Asteroid : CelestialBody
	{
		public int Number;
		public string Name = string.Empty;
		public OrbitalElements OrbElements0;
		public AsteroidMagnitudeParameters MagParameters;
		public CrdsEquatorial Equatorial0 = new CrdsEquatorial();
		public double DistanceFromSun;
		public double DistanceFromEarth;
		public double PhaseAngle;

		public Asteroid()
		{
		}
	}
}
