namespace SelraVia.Core.Coordinates
{
	/// <summary>
	/// Ecliptical coordinates: longitude Lambda and latitude Beta in degrees, Distance in the
	/// caller's unit (AU or km).
	/// </summary>
	public struct CrdsEcliptical
	{
		public double Lambda;
		public double Beta;
		public double Distance;

		public CrdsEcliptical(double lambda, double beta)
		{
			this.Lambda = lambda;
			this.Beta = beta;
			this.Distance = 0;
		}

		public void Set(double lambda, double beta)
		{
			this.Lambda = lambda;
			this.Beta = beta;
		}

		public void Set(double lambda, double beta, double distance)
		{
			this.Lambda = lambda;
			this.Beta = beta;
			this.Distance = distance;
		}

		/// <summary>
		/// Adds a correction (such as nutation or aberration); the longitude is brought back into
		/// 0..360 and the distance is kept.
		/// </summary>
		public static CrdsEcliptical operator +(CrdsEcliptical a, CrdsEcliptical b)
		{
			double lambda = (a.Lambda + b.Lambda) % 360.0;
			if (lambda < 0)
				lambda += 360.0;
			CrdsEcliptical sum = new CrdsEcliptical(lambda, a.Beta + b.Beta);
			sum.Distance = a.Distance;
			return sum;
		}
	}
}
