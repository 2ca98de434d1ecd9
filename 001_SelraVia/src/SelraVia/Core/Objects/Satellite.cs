using SelraVia.Core.Coordinates;
using SelraVia.Core.Satellites;

namespace SelraVia.Core.Objects
{
	/// <summary>
	/// An artificial satellite: name, elements, standard magnitude and size in metres, its
	/// geocentric and topocentric vectors in km, range in km, Sun-satellite-observer angle in
	/// degrees and whether it is in the Earth's shadow.
	/// </summary>
	public class Satellite : MagnitudePoint
	{
		public string Name = string.Empty;
		public TLE Tle = new TLE();
		public float StdMag;
		public double Length;
		public double Width;
		public double Depth;
		public Vector3D PositionGeocentric;
		public Vector3D PositionTopocentric;
		public double Range;
		public double SSOAngle;
		public bool IsEclipsed;

		public Satellite()
		{
		}

		public Satellite(string name, TLE tle)
		{
			this.Name = name;
			this.Tle = tle;
		}
	}
}
