namespace SelraVia.Core.Coordinates
{
	/// <summary>
	/// Horizontal coordinates in degrees: Altitude above the horizon and Azimuth.
	/// </summary>
	public struct CrdsHorizontal : System.ICloneable
	{
		public double Altitude;
		public double Azimuth;

		public object Clone()
		{
			return this;
		}
	}
}
