using System;

/// <summary>
/// An observing place: latitude in degrees (north positive), longitude in degrees (west
/// positive, so east longitudes are negative), height above sea level in metres and the time
/// zone in hours east of Greenwich. The fields are public so the settings can serialize them.
/// </summary>
public class Observer : ICloneable
{
	public string Name = string.Empty;
	public double Latitude;
	public double Longitude;
	public double Height;
	public double TimeZone;

	public Observer()
	{
	}

	public Observer(string name, double latitude, double longitude, double timeZone)
	{
		this.Name = name;
		this.Latitude = latitude;
		this.Longitude = longitude;
		this.TimeZone = timeZone;
	}

	public string GetName()
	{
		return this.Name;
	}

	public void SetName(string value)
	{
		this.Name = value;
	}

	public double GetLatitude()
	{
		return this.Latitude;
	}

	public void SetLatitude(double value)
	{
		this.Latitude = value;
	}

	public double GetLongitude()
	{
		return this.Longitude;
	}

	public void SetLongitude(double value)
	{
		this.Longitude = value;
	}

	public double GetHeight()
	{
		return this.Height;
	}

	public double GetTimeZone()
	{
		return this.TimeZone;
	}

	public void SetTimeZone(double value)
	{
		this.TimeZone = value;
	}

	/// <summary>
	/// ρ cos φ′, the geocentric distance of the place in Earth equatorial radii times the cosine
	/// of its geocentric latitude (Meeus ch. 11), for parallax.
	/// </summary>
	public double RhoCosPhi()
	{
		double phi = AstronomyMath.DegreesToRadians(this.Latitude);
		double u = Math.Atan(0.99664719 * Math.Tan(phi));
		return Math.Cos(u) + this.Height / 6378140.0 * Math.Cos(phi);
	}

	/// <summary>
	/// ρ sin φ′ (Meeus ch. 11), the companion of RhoCosPhi().
	/// </summary>
	public double RhoSinPhi()
	{
		double phi = AstronomyMath.DegreesToRadians(this.Latitude);
		double u = Math.Atan(0.99664719 * Math.Tan(phi));
		return 0.99664719 * Math.Sin(u) + this.Height / 6378140.0 * Math.Sin(phi);
	}

	/// <summary>
	/// The place as a title shows it: its name, then latitude and longitude with their hemisphere
	/// letters, e.g. "Ljubljana, 46° 3' 25" N, 14° 30' 21" E".
	/// </summary>
	public string ToDisplayString()
	{
		return this.Name + ", " + AppContext.FormatAngle(Math.Abs(this.Latitude)) + (this.Latitude < 0.0 ? " S, " : " N, ")
			+ AppContext.FormatAngle(Math.Abs(this.Longitude)) + (this.Longitude > 0.0 ? " W" : " E");
	}

	public object Clone()
	{
		return this.MemberwiseClone();
	}
}
