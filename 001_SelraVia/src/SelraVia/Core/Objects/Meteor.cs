using SelraVia.Core.Coordinates;

namespace SelraVia.Core.Objects
{
	/// <summary>
	/// A meteor shower: code, name, activity window and maximum (day and month), solar longitude
	/// of the maximum, radiant (J2000) and its daily drift in degrees, velocity in km/s and rate.
	/// </summary>
	public class Meteor : MagnitudePoint
	{
		public string Code = string.Empty;
		public string Name = string.Empty;
		public short BeginDate_Day;
		public short BeginDate_Month;
		public short EndDate_Day;
		public short EndDate_Month;
		public short MaxDate_Day;
		public short MaxDate_Month;
		public double SolarLongitude;
		public CrdsEquatorial Equatorial0 = new CrdsEquatorial();
		public CrdsEquatorial RadiantDrift = new CrdsEquatorial();
		public double Velocity;
		public double Rating;
		public bool Active;

		public Meteor()
		{
		}
	}
}
