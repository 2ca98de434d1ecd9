using SelraVia.Core.Coordinates;

namespace SelraVia.Core.Objects
{
	/// <summary>
	/// The Moon: apparent ecliptical position (distance in km), geocentric (Equatorial0) and
	/// topocentric (Equatorial) positions, elongation and phase figures in degrees.
	/// </summary>
	public class Moon : CelestialBody
	{
		public CrdsEcliptical Ecliptical;
		public CrdsEquatorial Equatorial0 = new CrdsEquatorial();
		/// <summary>Distance from the Earth's centre in km.</summary>
		public double Distance;
		/// <summary>Signed elongation from the Sun, degrees, east positive.</summary>
		public double Elongation;
		public double PhaseAngle;
		/// <summary>Horizontal parallax, degrees.</summary>
		public double Parallax;
		/// <summary>Illuminated fraction, signed like the elongation.</summary>
		public double Phase;

		public Moon()
		{
		}
	}
}
