using SelraVia.Core.Coordinates;
using SelraVia.Core.Points;

namespace SelraVia.Core.Objects
{
	/// <summary>
	/// A comet: name, elements (the epoch is the perihelion time), magnitude parameters, its
	/// distances in AU, coma and tail figures and the point at the tail's end.
	/// </summary>
	public class Comet : CelestialBody
	{
		public string Name = string.Empty;
		public OrbitalElements OrbElements0;
		public CometMagnitudeParameters MagParameters;
		public CometVisualParameters VisualParameters;
		public CrdsEquatorial Equatorial0 = new CrdsEquatorial();
		public double DistanceFromSun;
		public double DistanceFromEarth;
		public CelestialPoint Tail = new CelestialPoint();

		public Comet()
		{
		}
	}
}
