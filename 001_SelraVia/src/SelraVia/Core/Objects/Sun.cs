using SelraVia.Core.Coordinates;

namespace SelraVia.Core.Objects
{
	/// <summary>
	/// The Sun: apparent ecliptical position (distance in AU), geocentric rectangular position in
	/// AU, geocentric (Equatorial0) and topocentric (Equatorial) positions.
	/// </summary>
	public class Sun : CelestialBody
	{
		public CrdsEcliptical Ecliptical;
		public CrdsRectangular Rectangular;
		public CrdsEquatorial Equatorial0 = new CrdsEquatorial();
		/// <summary>Distance from the Earth in AU.</summary>
		public double Distance;

		public Sun()
		{
		}
	}
}
