using SelraVia.Core.Coordinates;

namespace SelraVia.Core.Points
{
	/// <summary>
	/// A point on the sky: its equatorial position and its horizontal position for the observer.
	/// </summary>
	public class CelestialPoint
	{
		public CrdsEquatorial Equatorial = new CrdsEquatorial();
		public CrdsHorizontal Horisontal;
	}
}
