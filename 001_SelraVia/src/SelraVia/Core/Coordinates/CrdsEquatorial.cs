namespace SelraVia.Core.Coordinates
{
	/// <summary>
	/// Equatorial coordinates: right ascension Alpha and declination Delta, both in degrees.
	/// </summary>
	public class CrdsEquatorial : System.ICloneable
	{
		public double Alpha;
		public double Delta;

		public CrdsEquatorial()
		{
		}

		public CrdsEquatorial(double alpha, double delta)
		{
			this.Alpha = alpha;
			this.Delta = delta;
		}

		public void Set(double alpha, double delta)
		{
			this.Alpha = alpha;
			this.Delta = delta;
		}

		public object Clone()
		{
			return new CrdsEquatorial(this.Alpha, this.Delta);
		}

		/// <summary>
		/// Adds a correction (such as parallax or aberration) to a position; the result's right
		/// ascension is brought back into 0..360.
		/// </summary>
		public static CrdsEquatorial operator +(CrdsEquatorial a, CrdsEquatorial b)
		{
			double alpha = (a.Alpha + b.Alpha) % 360.0;
			if (alpha < 0)
				alpha += 360.0;
			return new CrdsEquatorial(alpha, a.Delta + b.Delta);
		}
	}
}
