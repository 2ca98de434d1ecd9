namespace SelraVia.Core.Coordinates
{
	/// <summary>
	/// A vector in space, in the caller's unit (km for satellites).
	/// </summary>
	public struct Vector3D
	{
		public double X;
		public double Y;
		public double Z;

		public Vector3D(double x, double y, double z)
		{
			this.X = x;
			this.Y = y;
			this.Z = z;
		}

		public double Length()
		{
			return System.Math.Sqrt(this.X * this.X + this.Y * this.Y + this.Z * this.Z);
		}

		/// <summary>The angle between this vector and another, in radians.</summary>
		public double Angle(Vector3D other)
		{
			double cos = (this.X * other.X + this.Y * other.Y + this.Z * other.Z) / (this.Length() * other.Length());
			return System.Math.Acos(System.Math.Max(-1.0, System.Math.Min(1.0, cos)));
		}

		public static Vector3D operator -(Vector3D a, Vector3D b)
		{
			return new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		}

		public static Vector3D operator -(Vector3D a)
		{
			return new Vector3D(-a.X, -a.Y, -a.Z);
		}
	}
}
