using System;
using SelraVia.Core.Coordinates;

/// <summary>
/// Spherical astronomy after J. Meeus, Astronomical Algorithms (2nd ed.): angles, calendar and
/// Julian days, sidereal time, coordinate conversions, precession, nutation, aberration, parallax,
/// interpolation and rise/transit/set. Angles are in degrees unless a name says otherwise;
/// longitudes of observers are west-positive; Julian days are in universal time.
/// </summary>
public static partial class AstronomyMath
{
	public static double DegreesToRadians(double degrees)
	{
		return degrees * Math.PI / 180.0;
	}

	public static double RadiansToDegrees(double radians)
	{
		return radians * 180.0 / Math.PI;
	}

	/// <summary>
	/// Brings an angle into [0, 360).
	/// </summary>
	public static double NormalizeDegrees(double degrees)
	{
		double result = degrees % 360.0;
		if (result < 0.0)
			result += 360.0;
		// A tiny negative angle plus 360 rounds to 360 itself.
		return result == 360.0 ? 0.0 : result;
	}

	#region Calendar

	/// <summary>
	/// The Julian day of a calendar date whose day carries the time of day (Meeus 7.1). Dates
	/// before 15 October 1582 are Julian-calendar dates. Month 0 and 13 fall in the year before
	/// and after.
	/// </summary>
	public static double JulianDayFromCalendar(double day, int month, int year)
	{
		int y = year;
		int m = month;
		if (m <= 2)
		{
			y--;
			m += 12;
		}
		double b = 0.0;
		if (year * 10000.0 + month * 100.0 + day >= 15821015.0)
		{
			double a = Math.Floor(y / 100.0);
			b = 2.0 - a + Math.Floor(a / 4.0);
		}
		return Math.Floor(365.25 * (y + 4716)) + Math.Floor(30.6001 * (m + 1)) + day + b - 1524.5;
	}

	public static double JulianDayOfDate(CalendarDate date)
	{
		return JulianDayFromCalendar(date.GetDay(), date.GetMonth(), date.GetYear());
	}

	/// <summary>
	/// The Gregorian rule: every fourth year, but not centuries unless divisible by 400.
	/// </summary>
	public static bool IsGregorianLeapYear(int year)
	{
		return year % 4 == 0 && (year % 100 != 0 || year % 400 == 0);
	}

	/// <summary>
	/// The length of the date's month, from the Julian days of its first day and the next
	/// month's (so February 1500 has 29 days, October 1582 has 21).
	/// </summary>
	public static int DaysInMonth(CalendarDate date)
	{
		return (int)Math.Round(JulianDayFromCalendar(1.0, date.GetMonth() + 1, date.GetYear())
			- JulianDayFromCalendar(1.0, date.GetMonth(), date.GetYear()));
	}

	/// <summary>
	/// The weekday of the date: Sunday 0, Monday 1 ... Saturday 6 (Meeus ch. 7).
	/// </summary>
	public static int DayOfWeek(CalendarDate date)
	{
		double jd = JulianDayFromCalendar(Math.Floor(date.GetDay()), date.GetMonth(), date.GetYear());
		return (int)(Math.Floor(jd + 1.5) % 7.0 + 7.0) % 7;
	}

	/// <summary>
	/// The daylight-saving shift in hours at the date: 1 from 01:00 UT on the last Sunday of March
	/// to 01:00 UT on the last Sunday of October, 0 otherwise.
	/// </summary>
	public static double DaylightSavingHours(CalendarDate date)
	{
		double jd = JulianDayOfDate(date);
		double start = LastSundayOf(3, date.GetYear()) + 1.0 / 24.0;
		double end = LastSundayOf(10, date.GetYear()) + 1.0 / 24.0;
		return jd >= start && jd < end ? 1.0 : 0.0;
	}

	private static double LastSundayOf(int month, int year)
	{
		double jd = JulianDayFromCalendar(1.0, month + 1, year) - 1.0;
		return jd - DayOfWeek(new CalendarDate(jd));
	}

	#endregion

	#region Angles

	/// <summary>
	/// Splits an angle in degrees into hours, minutes and seconds of time (15 degrees an hour).
	/// </summary>
	public static void DegreesToHms(double degrees, out int hours, out int minutes, out double seconds)
	{
		SplitSexagesimal(degrees / 15.0, out hours, out minutes, out seconds);
	}

	/// <summary>
	/// Splits a non-negative angle into degrees, arc minutes and arc seconds.
	/// </summary>
	public static void DegreesToDms(double degrees, out int units, out int minutes, out double seconds)
	{
		SplitSexagesimal(degrees, out units, out minutes, out seconds);
	}

	/// <summary>
	/// Splits the size of an angle into degrees, minutes and seconds and returns its sign apart,
	/// so that -0°30' keeps its sign although its degree part is zero.
	/// </summary>
	public static void DegreesToSignedDms(double degrees, out int units, out int minutes, out double seconds, out bool negative)
	{
		negative = degrees < 0.0;
		SplitSexagesimal(Math.Abs(degrees), out units, out minutes, out seconds);
	}

	private static void SplitSexagesimal(double value, out int units, out int minutes, out double seconds)
	{
		units = (int)Math.Floor(value);
		double rest = (value - units) * 60.0;
		minutes = (int)Math.Floor(rest);
		seconds = (rest - minutes) * 60.0;
	}

	public static double HmsToDegrees(int hours, int minutes, double seconds)
	{
		return 15.0 * (hours + minutes / 60.0 + seconds / 3600.0);
	}

	/// <summary>
	/// Joins degrees, arc minutes and arc seconds of an angle whose sign is given apart.
	/// </summary>
	public static double DmsToDegrees(int units, int minutes, double seconds, bool negative)
	{
		double degrees = units + minutes / 60.0 + seconds / 3600.0;
		return negative ? -degrees : degrees;
	}

	/// <summary>
	/// Joins degrees, arc minutes and arc seconds into an angle in [0, 360), as an azimuth.
	/// </summary>
	public static double DmsToNormalizedDegrees(int units, int minutes, double seconds)
	{
		return NormalizeDegrees(units + minutes / 60.0 + seconds / 3600.0);
	}

	private static double Sin(double degrees)
	{
		return Math.Sin(DegreesToRadians(degrees));
	}

	private static double Cos(double degrees)
	{
		return Math.Cos(DegreesToRadians(degrees));
	}

	private static double Tan(double degrees)
	{
		return Math.Tan(DegreesToRadians(degrees));
	}

	private static double Atan2(double y, double x)
	{
		return RadiansToDegrees(Math.Atan2(y, x));
	}

	/// <summary>
	/// An angle difference brought into (-180, 180].
	/// </summary>
	private static double Wrap180(double degrees)
	{
		double result = NormalizeDegrees(degrees);
		return result > 180.0 ? result - 360.0 : result;
	}

	#endregion

	#region Time

	/// <summary>
	/// Julian centuries since J2000.0.
	/// </summary>
	private static double Centuries(double julianDay)
	{
		return (julianDay - 2451545.0) / 36525.0;
	}

	/// <summary>
	/// Mean sidereal time at Greenwich in degrees, [0, 360), for a Julian day in UT (Meeus 12.4).
	/// </summary>
	public static double GreenwichMeanSiderealTime(double julianDay)
	{
		double t = Centuries(julianDay);
		return NormalizeDegrees(280.46061837 + 360.98564736629 * (julianDay - 2451545.0)
			+ 0.000387933 * t * t - t * t * t / 38710000.0);
	}

	/// <summary>
	/// The local hour angle H = θ0 - L - α in degrees, [0, 360), from Greenwich sidereal time, the
	/// west-positive longitude and the right ascension, all in degrees (Meeus ch. 13).
	/// </summary>
	public static double LocalHourAngle(double siderealTime, double longitude, double alpha)
	{
		return NormalizeDegrees(siderealTime - longitude - alpha);
	}

	#endregion

	#region Coordinate conversions

	/// <summary>
	/// Horizontal coordinates for the observer at a Greenwich sidereal time in degrees; azimuth is
	/// measured from north through east, [0, 360) (Meeus 13.5, 13.6).
	/// </summary>
	public static CrdsHorizontal EquatorialToHorizontal(CrdsEquatorial equatorial, Observer observer, double siderealTime)
	{
		double hourAngle = LocalHourAngle(siderealTime, observer.GetLongitude(), equatorial.Alpha);
		return HourAngleToHorizontal(hourAngle, observer.GetLatitude(), equatorial.Delta);
	}

	/// <summary>
	/// Horizontal coordinates from the hour angle, the latitude and the declination (degrees).
	/// </summary>
	public static CrdsHorizontal HourAngleToHorizontal(double hourAngle, double latitude, double delta)
	{
		CrdsHorizontal result = new CrdsHorizontal();
		// Meeus counts the azimuth from south; 180 more turns it to north.
		result.Azimuth = NormalizeDegrees(Atan2(Sin(hourAngle), Cos(hourAngle) * Sin(latitude) - Tan(delta) * Cos(latitude)) + 180.0);
		result.Altitude = RadiansToDegrees(Math.Asin(Sin(latitude) * Sin(delta) + Cos(latitude) * Cos(delta) * Cos(hourAngle)));
		return result;
	}

	/// <summary>
	/// The inverse of EquatorialToHorizontal, for the observer at a Greenwich sidereal time.
	/// </summary>
	public static CrdsEquatorial HorizontalToEquatorialAt(CrdsHorizontal horizontal, Observer observer, double siderealTime)
	{
		double latitude = observer.GetLatitude();
		double azimuth = horizontal.Azimuth - 180.0;
		double hourAngle = Atan2(Sin(azimuth), Cos(azimuth) * Sin(latitude) + Tan(horizontal.Altitude) * Cos(latitude));
		double delta = RadiansToDegrees(Math.Asin(Sin(latitude) * Sin(horizontal.Altitude) - Cos(latitude) * Cos(horizontal.Altitude) * Cos(azimuth)));
		return new CrdsEquatorial(NormalizeDegrees(siderealTime - observer.GetLongitude() - hourAngle), delta);
	}

	/// <summary>
	/// Ecliptical to equatorial coordinates for the obliquity ε in degrees (Meeus 13.3, 13.4).
	/// </summary>
	public static CrdsEquatorial EclipticalToEquatorial(CrdsEcliptical ecliptical, double obliquity)
	{
		double lambda = ecliptical.Lambda;
		double beta = ecliptical.Beta;
		double alpha = Atan2(Sin(lambda) * Cos(obliquity) - Tan(beta) * Sin(obliquity), Cos(lambda));
		double delta = RadiansToDegrees(Math.Asin(Sin(beta) * Cos(obliquity) + Cos(beta) * Sin(obliquity) * Sin(lambda)));
		return new CrdsEquatorial(NormalizeDegrees(alpha), delta);
	}

	/// <summary>
	/// Galactic longitude X and latitude Y (degrees) to equatorial coordinates of B1950.0
	/// (Meeus 13.8, 13.9).
	/// </summary>
	public static CrdsEquatorial GalacticToEquatorial(Vector2 galactic)
	{
		double l = galactic.X - 123.0;
		double b = galactic.Y;
		double alpha = 12.25 + Atan2(Sin(l), Cos(l) * Sin(27.4) - Tan(b) * Cos(27.4));
		double delta = RadiansToDegrees(Math.Asin(Sin(b) * Sin(27.4) + Cos(b) * Cos(27.4) * Cos(l)));
		return new CrdsEquatorial(NormalizeDegrees(alpha), delta);
	}

	/// <summary>
	/// Equatorial rectangular coordinates of a point at the given ecliptical longitude and
	/// latitude and distance, for the obliquity ε (Meeus ch. 26).
	/// </summary>
	public static CrdsRectangular EclipticalToRectangular(CrdsEcliptical ecliptical, double obliquity, double distance)
	{
		double lambda = ecliptical.Lambda;
		double beta = ecliptical.Beta;
		CrdsRectangular result = new CrdsRectangular();
		result.X = distance * Cos(beta) * Cos(lambda);
		result.Y = distance * (Cos(beta) * Sin(lambda) * Cos(obliquity) - Sin(beta) * Sin(obliquity));
		result.Z = distance * (Cos(beta) * Sin(lambda) * Sin(obliquity) + Sin(beta) * Cos(obliquity));
		return result;
	}

	/// <summary>
	/// Longitude, latitude and length of a rectangular vector.
	/// </summary>
	public static CrdsEcliptical RectangularToEcliptical(CrdsRectangular rectangular)
	{
		double lambda = NormalizeDegrees(Atan2(rectangular.Y, rectangular.X));
		double beta = Atan2(rectangular.Z, Math.Sqrt(rectangular.X * rectangular.X + rectangular.Y * rectangular.Y));
		CrdsEcliptical result = new CrdsEcliptical(lambda, beta);
		result.Distance = VectorLength(rectangular);
		return result;
	}

	/// <summary>
	/// The geocentric equatorial position of a body from the Sun's geocentric and the body's
	/// heliocentric equatorial rectangular coordinates: ξ = X + x, η = Y + y, ζ = Z + z
	/// (Meeus ch. 33).
	/// </summary>
	public static CrdsEquatorial RectangularToEquatorial(CrdsRectangular sun, CrdsRectangular body)
	{
		double x = sun.X + body.X;
		double y = sun.Y + body.Y;
		double z = sun.Z + body.Z;
		return new CrdsEquatorial(NormalizeDegrees(Atan2(y, x)), Atan2(z, Math.Sqrt(x * x + y * y)));
	}

	/// <summary>
	/// The body's distance from Earth, with the same arguments as RectangularToEquatorial.
	/// </summary>
	public static double DistanceBetween(CrdsRectangular sun, CrdsRectangular body)
	{
		CrdsRectangular sum = new CrdsRectangular();
		sum.X = sun.X + body.X;
		sum.Y = sun.Y + body.Y;
		sum.Z = sun.Z + body.Z;
		return VectorLength(sum);
	}

	public static double VectorLength(CrdsRectangular rectangular)
	{
		return Math.Sqrt(rectangular.X * rectangular.X + rectangular.Y * rectangular.Y + rectangular.Z * rectangular.Z);
	}

	/// <summary>
	/// The ecliptical rectangular vector from the second heliocentric position to the first
	/// (degrees and AU), e.g. a planet seen from Earth (Meeus 33.1).
	/// </summary>
	public static CrdsRectangular HeliocentricVectorDifference(CrdsHeliocentrical body, CrdsHeliocentrical from)
	{
		CrdsRectangular result = new CrdsRectangular();
		result.X = body.Radius * Cos(body.HeliocentricLatitude) * Cos(body.HeliocentricLongitude)
			- from.Radius * Cos(from.HeliocentricLatitude) * Cos(from.HeliocentricLongitude);
		result.Y = body.Radius * Cos(body.HeliocentricLatitude) * Sin(body.HeliocentricLongitude)
			- from.Radius * Cos(from.HeliocentricLatitude) * Sin(from.HeliocentricLongitude);
		result.Z = body.Radius * Sin(body.HeliocentricLatitude) - from.Radius * Sin(from.HeliocentricLatitude);
		return result;
	}

	#endregion

	#region Precession

	/// <summary>
	/// The precession angles ζ, z and θ in degrees from the epoch fromJulianDay to
	/// toJulianDay (Meeus 21.2).
	/// </summary>
	public static JulianDate PrecessionAnglesBetween(double fromJulianDay, double toJulianDay)
	{
		double T = Centuries(fromJulianDay);
		double t = (toJulianDay - fromJulianDay) / 36525.0;
		double a = 2306.2181 + 1.39656 * T - 0.000139 * T * T;
		JulianDate angles = new JulianDate();
		angles.Zeta = (a * t + (0.30188 - 0.000344 * T) * t * t + 0.017998 * t * t * t) / 3600.0;
		angles.Z = (a * t + (1.09468 + 0.000066 * T) * t * t + 0.018203 * t * t * t) / 3600.0;
		angles.Theta = ((2004.3109 - 0.8533 * T - 0.000217 * T * T) * t - (0.42665 + 0.000217 * T) * t * t - 0.041833 * t * t * t) / 3600.0;
		return angles;
	}

	public static JulianDate PrecessionAnglesJ2000(double julianDay)
	{
		return PrecessionAnglesBetween(2451545.0, julianDay);
	}

	/// <summary>
	/// The angles from B1950.0 (JD 2433282.4235) to the date.
	/// </summary>
	public static JulianDate PrecessionAnglesB1950(double julianDay)
	{
		return PrecessionAnglesBetween(2433282.4235, julianDay);
	}

	/// <summary>
	/// Precesses a position with the angles of PrecessionAngles* (Meeus 21.4).
	/// </summary>
	public static CrdsEquatorial ApplyPrecession(CrdsEquatorial position, JulianDate angles)
	{
		double zeta = angles.Zeta;
		double z = angles.Z;
		double theta = angles.Theta;
		double a = Cos(position.Delta) * Sin(position.Alpha + zeta);
		double b = Cos(theta) * Cos(position.Delta) * Cos(position.Alpha + zeta) - Sin(theta) * Sin(position.Delta);
		double c = Sin(theta) * Cos(position.Delta) * Cos(position.Alpha + zeta) + Cos(theta) * Sin(position.Delta);
		return new CrdsEquatorial(NormalizeDegrees(Atan2(a, b) + z), Atan2(c, Math.Sqrt(a * a + b * b)));
	}

	public static CrdsEquatorial PrecessEquatorialBetweenEpochs(double fromJulianDay, double toJulianDay, CrdsEquatorial position)
	{
		return ApplyPrecession(position, PrecessionAnglesBetween(fromJulianDay, toJulianDay));
	}

	/// <summary>
	/// Precesses ecliptical coordinates from one epoch to another; the distance is kept
	/// (Meeus 21.5, 21.7).
	/// </summary>
	public static CrdsEcliptical PrecessEclipticalBetweenEpochs(double fromJulianDay, double toJulianDay, CrdsEcliptical position)
	{
		double T = Centuries(fromJulianDay);
		double t = (toJulianDay - fromJulianDay) / 36525.0;
		double eta = ((47.0029 - 0.06603 * T + 0.000598 * T * T) * t + (-0.03302 + 0.000598 * T) * t * t + 0.00006 * t * t * t) / 3600.0;
		double pi = 174.876384 + (3289.4789 * T + 0.60622 * T * T - (869.8089 + 0.50491 * T) * t + 0.03536 * t * t) / 3600.0;
		double p = ((5029.0966 + 2.22226 * T - 0.000042 * T * T) * t + (1.11113 - 0.000042 * T) * t * t - 0.000006 * t * t * t) / 3600.0;
		double a = Cos(eta) * Cos(position.Beta) * Sin(pi - position.Lambda) - Sin(eta) * Sin(position.Beta);
		double b = Cos(position.Beta) * Cos(pi - position.Lambda);
		double c = Cos(eta) * Sin(position.Beta) + Sin(eta) * Cos(position.Beta) * Sin(pi - position.Lambda);
		CrdsEcliptical result = new CrdsEcliptical(NormalizeDegrees(p + pi - Atan2(a, b)), Atan2(c, Math.Sqrt(a * a + b * b)));
		result.Distance = position.Distance;
		return result;
	}

	/// <summary>
	/// The shift of a position by proper motion in degrees per year, counted from the SAO
	/// catalogue's epoch B1950.0 to the date.
	/// </summary>
	public static CrdsEquatorial ApplyProperMotion(double julianDay, double alphaPerYear, double deltaPerYear)
	{
		double years = (julianDay - 2433282.4235) / 365.25;
		return new CrdsEquatorial(alphaPerYear * years, deltaPerYear * years);
	}

	#endregion

	#region Nutation, obliquity, aberration

	// Meeus table 22.A: multiples of D, M, M', F, Ω; then Δψ sine and its T term, Δε cosine and
	// its T term, in 0.0001".
	private static readonly double[,] NutationTerms = new double[,]
	{
		{ 0, 0, 0, 0, 1, -171996, -174.2, 92025, 8.9 },
		{ -2, 0, 0, 2, 2, -13187, -1.6, 5736, -3.1 },
		{ 0, 0, 0, 2, 2, -2274, -0.2, 977, -0.5 },
		{ 0, 0, 0, 0, 2, 2062, 0.2, -895, 0.5 },
		{ 0, 1, 0, 0, 0, 1426, -3.4, 54, -0.1 },
		{ 0, 0, 1, 0, 0, 712, 0.1, -7, 0 },
		{ -2, 1, 0, 2, 2, -517, 1.2, 224, -0.6 },
		{ 0, 0, 0, 2, 1, -386, -0.4, 200, 0 },
		{ 0, 0, 1, 2, 2, -301, 0, 129, -0.1 },
		{ -2, -1, 0, 2, 2, 217, -0.5, -95, 0.3 },
		{ -2, 0, 1, 0, 0, -158, 0, 0, 0 },
		{ -2, 0, 0, 2, 1, 129, 0.1, -70, 0 },
		{ 0, 0, -1, 2, 2, 123, 0, -53, 0 },
		{ 2, 0, 0, 0, 0, 63, 0, 0, 0 },
		{ 0, 0, 1, 0, 1, 63, 0.1, -33, 0 },
		{ 2, 0, -1, 2, 2, -59, 0, 26, 0 },
		{ 0, 0, -1, 0, 1, -58, -0.1, 32, 0 },
		{ 0, 0, 1, 2, 1, -51, 0, 27, 0 },
		{ -2, 0, 2, 0, 0, 48, 0, 0, 0 },
		{ 0, 0, -2, 2, 1, 46, 0, -24, 0 },
		{ 2, 0, 0, 2, 2, -38, 0, 16, 0 },
		{ 0, 0, 2, 2, 2, -31, 0, 13, 0 },
		{ 0, 0, 2, 0, 0, 29, 0, 0, 0 },
		{ -2, 0, 1, 2, 2, 29, 0, -12, 0 },
		{ 0, 0, 0, 2, 0, 26, 0, 0, 0 },
		{ -2, 0, 0, 2, 0, -22, 0, 0, 0 },
		{ 0, 0, -1, 2, 1, 21, 0, -10, 0 },
		{ 0, 2, 0, 0, 0, 17, -0.1, 0, 0 },
		{ 2, 0, -1, 0, 1, 16, 0, -8, 0 },
		{ -2, 2, 0, 2, 2, -16, 0.1, 7, 0 },
		{ 0, 1, 0, 0, 1, -15, 0, 9, 0 },
		{ -2, 0, 1, 0, 1, -13, 0, 7, 0 },
		{ 0, -1, 0, 0, 1, -12, 0, 6, 0 },
		{ 0, 0, 2, -2, 0, 11, 0, 0, 0 },
		{ 2, 0, -1, 2, 1, -10, 0, 5, 0 },
		{ 2, 0, 1, 2, 2, -8, 0, 3, 0 },
		{ 0, 1, 0, 2, 2, 7, 0, -3, 0 },
		{ -2, 1, 1, 0, 0, -7, 0, 0, 0 },
		{ 0, -1, 0, 2, 2, -7, 0, 3, 0 },
		{ 2, 0, 0, 2, 1, -7, 0, 3, 0 },
		{ 2, 0, 1, 0, 0, 6, 0, 0, 0 },
		{ -2, 0, 2, 2, 2, 6, 0, -3, 0 },
		{ -2, 0, 1, 2, 1, 6, 0, -3, 0 },
		{ 2, 0, -2, 0, 1, -6, 0, 3, 0 },
		{ 2, 0, 0, 0, 1, -6, 0, 3, 0 },
		{ 0, -1, 1, 0, 0, 5, 0, 0, 0 },
		{ -2, -1, 0, 2, 1, -5, 0, 3, 0 },
		{ -2, 0, 0, 0, 1, -5, 0, 3, 0 },
		{ 0, 0, 2, 2, 1, -5, 0, 3, 0 },
		{ -2, 0, 2, 0, 1, 4, 0, 0, 0 },
		{ -2, 1, 0, 2, 1, 4, 0, 0, 0 },
		{ 0, 0, 1, -2, 0, 4, 0, 0, 0 },
		{ -1, 0, 1, 0, 0, -4, 0, 0, 0 },
		{ -2, 1, 0, 0, 0, -4, 0, 0, 0 },
		{ 1, 0, 0, 0, 0, -4, 0, 0, 0 },
		{ 0, 0, 1, 2, 0, 3, 0, 0, 0 },
		{ 0, 0, -2, 2, 2, -3, 0, 0, 0 },
		{ -1, -1, 1, 0, 0, -3, 0, 0, 0 },
		{ 0, 1, 1, 0, 0, -3, 0, 0, 0 },
		{ 0, -1, 1, 2, 2, -3, 0, 0, 0 },
		{ 2, -1, -1, 2, 2, -3, 0, 0, 0 },
		{ 0, 0, 3, 2, 2, -3, 0, 0, 0 },
		{ 2, -1, 0, 2, 2, -3, 0, 0, 0 }
	};

	/// <summary>
	/// Nutation in longitude Δψ and in obliquity Δε, both in arc seconds (Meeus ch. 22).
	/// </summary>
	private static void Nutation(double julianDay, out double longitude, out double obliquity)
	{
		double t = Centuries(julianDay);
		double d = 297.85036 + 445267.11148 * t - 0.0019142 * t * t + t * t * t / 189474.0;
		double m = 357.52772 + 35999.05034 * t - 0.0001603 * t * t - t * t * t / 300000.0;
		double mm = 134.96298 + 477198.867398 * t + 0.0086972 * t * t + t * t * t / 56250.0;
		double f = 93.27191 + 483202.017538 * t - 0.0036825 * t * t + t * t * t / 327270.0;
		double omega = 125.04452 - 1934.136261 * t + 0.0020708 * t * t + t * t * t / 450000.0;
		longitude = 0.0;
		obliquity = 0.0;
		for (int i = 0; i < NutationTerms.GetLength(0); i++)
		{
			double argument = NutationTerms[i, 0] * d + NutationTerms[i, 1] * m + NutationTerms[i, 2] * mm
				+ NutationTerms[i, 3] * f + NutationTerms[i, 4] * omega;
			longitude += (NutationTerms[i, 5] + NutationTerms[i, 6] * t) * Sin(argument);
			obliquity += (NutationTerms[i, 7] + NutationTerms[i, 8] * t) * Cos(argument);
		}
		longitude *= 0.0001;
		obliquity *= 0.0001;
	}

	/// <summary>
	/// Nutation in longitude Δψ in degrees.
	/// </summary>
	public static double NutationInLongitude(double julianDay)
	{
		double longitude, obliquity;
		Nutation(julianDay, out longitude, out obliquity);
		return longitude / 3600.0;
	}

	/// <summary>
	/// Nutation in obliquity Δε in arc seconds.
	/// </summary>
	public static double NutationInObliquity(double julianDay)
	{
		double longitude, obliquity;
		Nutation(julianDay, out longitude, out obliquity);
		return obliquity;
	}

	/// <summary>
	/// The true obliquity of the ecliptic ε = ε0 + Δε in degrees (Meeus 22.2).
	/// </summary>
	public static double TrueObliquity(double julianDay)
	{
		double t = Centuries(julianDay);
		double mean = 23.0 + 26.0 / 60.0 + (21.448 - 46.815 * t - 0.00059 * t * t + 0.001813 * t * t * t) / 3600.0;
		return mean + NutationInObliquity(julianDay) / 3600.0;
	}

	/// <summary>
	/// The nutation in longitude as an ecliptical correction: Δψ degrees in longitude, none in
	/// latitude.
	/// </summary>
	public static CrdsEcliptical ApplyNutationEcliptical(double nutationLongitude)
	{
		return new CrdsEcliptical(nutationLongitude, 0.0);
	}

	/// <summary>
	/// The nutation correction of a position from Δψ, Δε and ε, all in degrees (Meeus 23.1).
	/// </summary>
	public static CrdsEquatorial ApplyNutation(CrdsEquatorial position, double nutationLongitude, double nutationObliquity, double obliquity)
	{
		double alpha = position.Alpha;
		double delta = position.Delta;
		double deltaAlpha = (Cos(obliquity) + Sin(obliquity) * Sin(alpha) * Tan(delta)) * nutationLongitude
			- Cos(alpha) * Tan(delta) * nutationObliquity;
		double deltaDelta = Sin(obliquity) * Cos(alpha) * nutationLongitude + Sin(alpha) * nutationObliquity;
		return new CrdsEquatorial(deltaAlpha, deltaDelta);
	}

	private const double AberrationConstant = 20.49552;

	/// <summary>
	/// Eccentricity of Earth's orbit and longitude of its perihelion (degrees) (Meeus ch. 23).
	/// </summary>
	private static void EarthOrbit(double julianDay, out double eccentricity, out double perihelion)
	{
		double t = Centuries(julianDay);
		eccentricity = 0.016708634 - 0.000042037 * t - 0.0000001267 * t * t;
		perihelion = 102.93735 + 1.71946 * t + 0.00046 * t * t;
	}

	/// <summary>
	/// The annual aberration of a position in degrees, from Earth's heliocentric longitude and
	/// the obliquity in degrees; the Sun's longitude is Earth's plus 180 (Meeus 23.3).
	/// </summary>
	public static CrdsEquatorial ApplyAnnualAberration(CrdsEquatorial position, double julianDay, double earthLongitude, double obliquity)
	{
		double e, pi;
		EarthOrbit(julianDay, out e, out pi);
		double sun = earthLongitude + 180.0;
		double alpha = position.Alpha;
		double delta = position.Delta;
		double k = AberrationConstant / 3600.0;
		double deltaAlpha = (-k * (Cos(alpha) * Cos(sun) * Cos(obliquity) + Sin(alpha) * Sin(sun))
			+ e * k * (Cos(alpha) * Cos(pi) * Cos(obliquity) + Sin(alpha) * Sin(pi))) / Cos(delta);
		double deltaDelta = -k * (Cos(sun) * Cos(obliquity) * (Tan(obliquity) * Cos(delta) - Sin(alpha) * Sin(delta)) + Cos(alpha) * Sin(delta) * Sin(sun))
			+ e * k * (Cos(pi) * Cos(obliquity) * (Tan(obliquity) * Cos(delta) - Sin(alpha) * Sin(delta)) + Cos(alpha) * Sin(delta) * Sin(pi));
		return new CrdsEquatorial(deltaAlpha, deltaDelta);
	}

	/// <summary>
	/// The annual aberration in ecliptical longitude and latitude, degrees (Meeus 23.2).
	/// </summary>
	public static CrdsEcliptical ApplyAnnualAberrationEcliptical(CrdsEcliptical position, double julianDay, double earthLongitude)
	{
		double e, pi;
		EarthOrbit(julianDay, out e, out pi);
		double sun = earthLongitude + 180.0;
		double k = AberrationConstant / 3600.0;
		double deltaLambda = (-k * Cos(sun - position.Lambda) + e * k * Cos(pi - position.Lambda)) / Cos(position.Beta);
		double deltaBeta = -k * Sin(position.Beta) * (Sin(sun - position.Lambda) - e * Sin(pi - position.Lambda));
		return new CrdsEcliptical(deltaLambda, deltaBeta);
	}

	/// <summary>
	/// The correction from the VSOP87 dynamical frame to FK5, degrees (Meeus 32.3).
	/// </summary>
	public static CrdsEcliptical Fk5Correction(CrdsEcliptical position, double julianDay)
	{
		double t = Centuries(julianDay);
		double lambda1 = position.Lambda - 1.397 * t - 0.00031 * t * t;
		double deltaLambda = -0.09033 + 0.03916 * (Cos(lambda1) + Sin(lambda1)) * Tan(position.Beta);
		double deltaBeta = 0.03916 * (Cos(lambda1) - Sin(lambda1));
		return new CrdsEcliptical(deltaLambda / 3600.0, deltaBeta / 3600.0);
	}

	#endregion

	#region Parallax

	/// <summary>
	/// The topocentric correction of a geocentric position of a body at a distance in AU, for the
	/// observer at a Greenwich sidereal time in degrees (Meeus 40.2, 40.3).
	/// </summary>
	public static CrdsEquatorial ApplyTopocentricParallax(CrdsEquatorial position, double distance, double siderealTime, Observer observer)
	{
		double parallax = RadiansToDegrees(Math.Asin(Sin(8.794 / 3600.0) / distance));
		double hourAngle = LocalHourAngle(siderealTime, observer.GetLongitude(), position.Alpha);
		return ApplyParallaxCorrection(position, parallax, hourAngle, observer.RhoCosPhi(), observer.RhoSinPhi());
	}

	/// <summary>
	/// The topocentric correction of a position for a horizontal parallax in degrees, the hour
	/// angle in degrees and the observer's ρ cos φ′ and ρ sin φ′ (Meeus 40.2, 40.3).
	/// </summary>
	public static CrdsEquatorial ApplyParallaxCorrection(CrdsEquatorial position, double parallax, double hourAngle, double rhoCosPhi, double rhoSinPhi)
	{
		double sinPi = Sin(parallax);
		double delta = position.Delta;
		double denominator = Cos(delta) - rhoCosPhi * sinPi * Cos(hourAngle);
		double deltaAlpha = Atan2(-rhoCosPhi * sinPi * Sin(hourAngle), denominator);
		double topocentricDelta = Atan2((Sin(delta) - rhoSinPhi * sinPi) * Cos(deltaAlpha), denominator);
		return new CrdsEquatorial(deltaAlpha, topocentricDelta - delta);
	}

	#endregion

	#region Angular separations

	/// <summary>
	/// The angle between two directions given as longitudes and latitudes in degrees.
	/// </summary>
	private static double Separation(double lon1, double lat1, double lon2, double lat2)
	{
		double dLon = lon2 - lon1;
		double x = Cos(lat2) * Sin(dLon);
		double y = Cos(lat1) * Sin(lat2) - Sin(lat1) * Cos(lat2) * Cos(dLon);
		double z = Sin(lat1) * Sin(lat2) + Cos(lat1) * Cos(lat2) * Cos(dLon);
		return Atan2(Math.Sqrt(x * x + y * y), z);
	}

	/// <summary>
	/// The angular distance between two positions, degrees (Meeus ch. 17).
	/// </summary>
	public static double AngularSeparation(CrdsEquatorial a, CrdsEquatorial b)
	{
		return Separation(a.Alpha, a.Delta, b.Alpha, b.Delta);
	}

	public static double HorizontalAngularSeparation(CrdsHorizontal a, CrdsHorizontal b)
	{
		return Separation(a.Azimuth, a.Altitude, b.Azimuth, b.Altitude);
	}

	/// <summary>
	/// The angular distance of a body from the Sun, positive when the body lies east of it.
	/// </summary>
	public static double SignedAngularSeparation(CrdsEquatorial sun, CrdsEquatorial body)
	{
		double separation = AngularSeparation(sun, body);
		return Wrap180(body.Alpha - sun.Alpha) < 0.0 ? -separation : separation;
	}

	#endregion

	#region Interpolation

	/// <summary>
	/// The time when two bodies sampled at five instants a quarter day apart, centred on
	/// middleTime, have the same right ascension, and the difference of their declinations then
	/// (first minus second, degrees): Newton's method on Meeus 3.8; NaN when it finds no such time.
	/// </summary>
	public static double InterpolateEventTime(double middleTime, CrdsEquatorial[] first, CrdsEquatorial[] second, out double separation)
	{
		double[] alpha = new double[5];
		double[] delta = new double[5];
		double middle = Wrap180(first[2].Alpha - second[2].Alpha);
		for (int i = 0; i < 5; i++)
		{
			// Taken about the middle one, the differences run on through 180° (the first body
			// opposite the second) instead of jumping from +180 to -180, which would read as a zero.
			alpha[i] = middle + Wrap180(first[i].Alpha - second[i].Alpha - middle);
			delta[i] = first[i].Delta - second[i].Delta;
		}
		double n = FivePointZero(alpha);
		separation = FivePoint(delta, n);
		return middleTime + n * 0.25;
	}

	private static double FivePoint(double[] y, double n)
	{
		double a = y[1] - y[0], b = y[2] - y[1], c = y[3] - y[2], d = y[4] - y[3];
		double e = b - a, f = c - b, g = d - c;
		double h = f - e, j = g - f;
		double k = j - h;
		return y[2] + n / 2.0 * (b + c) + n * n / 2.0 * f + n * (n * n - 1.0) / 12.0 * (h + j) + n * n * (n * n - 1.0) / 24.0 * k;
	}

	private static double FivePointZero(double[] y)
	{
		double a = y[1] - y[0], b = y[2] - y[1], c = y[3] - y[2], d = y[4] - y[3];
		double e = b - a, f = c - b, g = d - c;
		double h = f - e, j = g - f;
		double k = j - h;
		double n = 0.0;
		for (int i = 0; i < 20; i++)
		{
			double next = n - FivePoint(y, n) / ((b + c) / 2.0 + n * f + (3.0 * n * n - 1.0) / 12.0 * (h + j) + (2.0 * n * n * n - n) / 12.0 * k);
			if (Math.Abs(next - n) < 1e-9)
				return next;
			n = next;
		}
		// No convergence: no zero near the samples.
		return double.NaN;
	}

	/// <summary>
	/// The extremum of a parabola through three values a step apart: its offset n from the middle
	/// value, in steps, and the extreme value (Meeus 3.4, 3.5).
	/// </summary>
	private static double ParabolaExtremum(double y1, double y2, double y3, out double extreme)
	{
		double a = y2 - y1;
		double b = y3 - y2;
		double c = b - a;
		extreme = y2 - (a + b) * (a + b) / (8.0 * c);
		return -(a + b) / (2.0 * c);
	}

	/// <summary>
	/// The time and value of the extremum of three values sampled at startTime, half a day and a
	/// day later.
	/// </summary>
	public static double ParabolicExtremumTime(double startTime, double y1, double y2, double y3, out double extreme)
	{
		return startTime + 0.5 + ParabolaExtremum(y1, y2, y3, out extreme) * 0.5;
	}

	/// <summary>
	/// The time of a station, when the right ascension sampled at startTime, half a day and a day
	/// later stops and turns; direct is true when the motion turns direct (eastward) there.
	/// </summary>
	public static double StationTime(double startTime, CrdsEquatorial[] positions, out bool direct)
	{
		double y1 = Wrap180(positions[0].Alpha - positions[1].Alpha);
		double y3 = Wrap180(positions[2].Alpha - positions[1].Alpha);
		double extreme;
		double n = ParabolaExtremum(y1, 0.0, y3, out extreme);
		direct = y1 + y3 > 0.0;
		return startTime + 0.5 + n * 0.5;
	}

	/// <summary>
	/// The extreme value of the parabola through three values, or NaN when the extremum lies
	/// outside the first and last samples.
	/// </summary>
	public static double ParabolicExtremumValue(double y1, double y2, double y3)
	{
		double extreme;
		double n = ParabolaExtremum(y1, y2, y3, out extreme);
		return Math.Abs(n) <= 1.0 ? extreme : double.NaN;
	}

	/// <summary>
	/// The first instant epoch + k·period (whole k) at or after time.
	/// </summary>
	public static double RoundUpToStep(double epoch, double period, double time)
	{
		return epoch + Math.Ceiling((time - epoch) / period) * period;
	}

	/// <summary>
	/// Three values a step apart interpolated at n steps from the middle one (Meeus 3.3).
	/// </summary>
	private static double ThreePoint(double y1, double y2, double y3, double n)
	{
		double a = y2 - y1;
		double b = y3 - y2;
		return y2 + n / 2.0 * (a + b + n * (b - a));
	}

	#endregion

	#region Rise, transit and set

	/// <summary>
	/// Rise, transit and set in the day that starts at startTime (UT), from the body's positions
	/// at startTime, half a day and a day later, for the observer and an altitude depression
	/// (positive degrees below the horizon) (Meeus ch. 15). The result holds the rise, transit
	/// and set (Julian days), the rise and set azimuths and the transit altitude. An event that
	/// falls outside the day is Julian day 0; rise and set of a body that stays above or below
	/// the altitude all day are an infinite Julian day.
	/// </summary>
	public static OrbitalElements2 FindRiseSetEvents(double startTime, CrdsEquatorial position0, CrdsEquatorial position1, CrdsEquatorial position2, Observer observer, double depression)
	{
		OrbitalElements2 result = new OrbitalElements2();
		double latitude = observer.GetLatitude();
		double longitude = observer.GetLongitude();
		double h0 = -depression;
		double theta0 = GreenwichMeanSiderealTime(startTime);
		// Right ascensions as offsets from the middle sample, so a pass through 0h does not break
		// the interpolation.
		double alpha1 = Wrap180(position0.Alpha - position1.Alpha);
		double alpha3 = Wrap180(position2.Alpha - position1.Alpha);

		double transit = NormalizeDegrees(position1.Alpha + longitude - theta0) / 360.0;
		for (int i = 0; i < 3; i++)
		{
			double alpha = position1.Alpha + ThreePoint(alpha1, 0.0, alpha3, 2.0 * transit - 1.0);
			double hourAngle = Wrap180(theta0 + 360.985647 * transit - longitude - alpha);
			transit -= hourAngle / 360.0;
		}
		double transitDelta = ThreePoint(position0.Delta, position1.Delta, position2.Delta, 2.0 * transit - 1.0);
		result.Transit = transit >= 0.0 && transit < 1.0 ? startTime + transit : 0.0;
		result.TransitAltitude = RadiansToDegrees(Math.Asin(Sin(latitude) * Sin(transitDelta) + Cos(latitude) * Cos(transitDelta)));

		double cosH0 = (Sin(h0) - Sin(latitude) * Sin(position1.Delta)) / (Cos(latitude) * Cos(position1.Delta));
		if (cosH0 < -1.0 || cosH0 > 1.0)
		{
			result.Rise = double.PositiveInfinity;
			result.Set = double.PositiveInfinity;
			return result;
		}
		double semiArc = RadiansToDegrees(Math.Acos(cosH0));
		double azimuth;
		double rise = RiseOrSet(startTime, transit - semiArc / 360.0, position0, position1, position2, alpha1, alpha3, theta0, latitude, longitude, h0, out azimuth);
		result.Rise = rise;
		result.RiseAzimuth = azimuth;
		double set = RiseOrSet(startTime, transit + semiArc / 360.0, position0, position1, position2, alpha1, alpha3, theta0, latitude, longitude, h0, out azimuth);
		result.Set = set;
		result.SetAzimuth = azimuth;
		return result;
	}

	/// <summary>
	/// Refines a rise or set estimate m (fraction of the day) and returns its Julian day, or 0 when
	/// it falls outside the day.
	/// </summary>
	private static double RiseOrSet(double startTime, double m, CrdsEquatorial position0, CrdsEquatorial position1, CrdsEquatorial position2,
		double alpha1, double alpha3, double theta0, double latitude, double longitude, double h0, out double azimuth)
	{
		m -= Math.Floor(m);
		CrdsHorizontal horizontal = new CrdsHorizontal();
		for (int i = 0; i < 3; i++)
		{
			double n = 2.0 * m - 1.0;
			double alpha = position1.Alpha + ThreePoint(alpha1, 0.0, alpha3, n);
			double delta = ThreePoint(position0.Delta, position1.Delta, position2.Delta, n);
			double hourAngle = theta0 + 360.985647 * m - longitude - alpha;
			horizontal = HourAngleToHorizontal(hourAngle, latitude, delta);
			m += (horizontal.Altitude - h0) / (360.0 * Cos(delta) * Cos(latitude) * Sin(hourAngle));
		}
		azimuth = horizontal.Azimuth;
		return m >= 0.0 && m < 1.0 ? startTime + m : 0.0;
	}

	#endregion

	#region Constellations

	// Constellation boundaries for the equinox B1875.0 (Roman 1987, CDS catalogue VI/42): lower
	// and upper right ascension in hours, lower declination in degrees and the IAU abbreviation,
	// in the catalogue's order of decreasing declination.
	private const string ConstellationBoundaries =
		"0 24 88 UMi;8 14.5 86.5 UMi;21 23 86.1667 UMi;18 21 86 UMi;0 8 85 Cep;9.1667 10.6667 82 Cam;0 5 80 Cep;" +
		"10.6667 14.5 80 Cam;17.5 18 80 UMi;20.1667 21 80 Dra;0 3.5083 77 Cep;11.5 13.5833 77 Cam;" +
		"16.5333 17.5 75 UMi;20.1667 20.6667 75 Cep;7.9667 9.1667 73.5 Cam;9.1667 11.3333 73.5 Dra;" +
		"13 16.5333 70 UMi;3.1 3.4167 68 Cas;20.4167 20.6667 67 Dra;11.3333 12 66.5 Dra;0 0.3333 66 Cep;" +
		"14 15.6667 66 UMi;23.5833 24 66 Cep;12 13.5 64 Dra;13.5 14.4167 63 Dra;23.1667 23.5833 63 Cep;6.1 7 62 Cam;" +
		"20 20.4167 61.5 Dra;20.5367 20.6 60.9167 Cep;7 7.9667 60 Cam;7.9667 8.4167 60 UMa;19.7667 20 59.5 Dra;" +
		"20 20.5367 59.5 Cep;22.8667 23.1667 59.0833 Cep;0 2.4333 58.5 Cas;19.4167 19.7667 58 Dra;" +
		"1.7 1.9083 57.5 Cas;2.4333 3.1 57 Cas;3.1 3.1667 57 Cam;22.3167 22.8667 56.25 Cep;5 6.1 56 Cam;" +
		"14.0333 14.4167 55.5 UMa;14.4167 19.4167 55.5 Dra;3.1667 3.3333 55 Cam;22.1333 22.3167 55 Cep;" +
		"20.6 21.9667 54.8333 Cep;0 1.7 54 Cas;6.1 6.5 54 Lyn;12.0833 13.5 53 UMa;15.25 15.75 53 Dra;" +
		"21.9667 22.1333 52.75 Cep;3.3333 5 52.5 Cam;22.8667 23.3333 52.5 Cas;15.75 17 51.5 Dra;" +
		"2.0417 2.5167 50.5 Per;17 18.2333 50.5 Dra;0 1.3667 50 Cas;1.3667 1.6667 50 Per;6.5 6.8 50 Lyn;" +
		"23.3333 24 50 Cas;13.5 14.0333 48.5 UMa;0 1.1167 48 Cas;23.5833 24 48 Cas;18.175 18.2333 47.5 Her;" +
		"18.2333 19.0833 47.5 Dra;19.0833 19.1667 47.5 Cyg;1.6667 2.0417 47 Per;8.4167 9.1667 47 UMa;" +
		"0.1667 0.8667 46 Cas;12 12.0833 45 UMa;6.8 7.3667 44.5 Lyn;21.9083 21.9667 44 Cyg;21.875 21.9083 43.75 Cyg;" +
		"19.1667 19.4 43.5 Cyg;9.1667 10.1667 42 UMa;10.1667 10.7833 40 UMa;15.4333 15.75 40 Boo;" +
		"15.75 16.3333 40 Her;9.25 9.5833 39.75 Lyn;0 2.5167 36.75 And;2.5167 2.5667 36.75 Per;" +
		"19.3583 19.4 36.5 Lyr;4.5 4.6917 36 Per;21.7333 21.875 36 Cyg;21.875 22 36 Lac;6.5333 7.3667 35.5 Aur;" +
		"7.3667 7.75 35.5 Lyn;0 2 35 And;22 22.8167 35 Lac;22.8167 22.8667 34.5 Lac;22.8667 23.5 34.5 And;" +
		"2.5667 2.7167 34 Per;10.7833 11 34 UMa;12 12.3333 34 CVn;7.75 9.25 33.5 Lyn;9.25 9.8833 33.5 LMi;" +
		"0.7167 1.4083 33 And;15.1833 15.4333 33 Boo;23.5 23.75 32.0833 And;12.3333 13.25 32 CVn;" +
		"23.75 24 31.3333 And;13.9583 14.0333 30.75 CVn;2.4167 2.7167 30.6667 Tri;2.7167 4.5 30.6667 Per;" +
		"4.5 4.75 30 Aur;18.175 19.3583 30 Lyr;11 12 29 UMa;19.6667 20.9167 29 Cyg;4.75 5.8833 28.5 Aur;" +
		"9.8833 10.5 28.5 LMi;13.25 13.9583 28.5 CVn;0 0.0667 28 And;1.4083 1.6667 28 Tri;5.8833 6.5333 28 Aur;" +
		"7.8833 8 28 Gem;20.9167 21.7333 28 Cyg;19.2583 19.6667 27.5 Cyg;1.9167 2.4167 27.25 Tri;" +
		"16.1667 16.3333 27 CrB;15.0833 15.1833 26 Boo;15.1833 16.1667 26 CrB;18.3667 18.8667 26 Lyr;" +
		"10.75 11 25.5 LMi;18.8667 19.2583 25.5 Lyr;1.6667 1.9167 25 Tri;0.7167 0.85 23.75 Psc;10.5 10.75 23.5 LMi;" +
		"21.25 21.4167 23.5 Vul;5.7 5.8833 22.8333 Tau;0.0667 0.1417 22 And;15.9167 16.0333 22 Ser;" +
		"5.8833 6.2167 21.5 Gem;19.8333 20.25 21.25 Vul;18.8667 19.25 21.0833 Vul;0.1417 0.85 21 And;" +
		"20.25 20.5667 20.5 Vul;7.8083 7.8833 20 Gem;20.5667 21.25 19.5 Vul;19.25 19.8333 19.1667 Vul;" +
		"3.2833 3.3667 19 Ari;18.8667 19 18.5 Sge;5.7 5.7667 18 Ori;6.2167 6.3083 17.5 Gem;19 19.8333 16.1667 Sge;" +
		"4.9667 5.3333 16 Tau;15.9167 16.0833 16 Her;19.8333 20.25 15.75 Sge;4.6167 4.9667 15.5 Tau;" +
		"5.3333 5.6 15.5 Tau;12.8333 13.5 15 Com;17.25 18.25 14.3333 Her;11.8667 12.8333 14 Com;7.5 7.8083 13.5 Gem;" +
		"16.75 17.25 12.8333 Her;0 0.1417 12.5 Peg;5.6 5.7667 12.5 Tau;7 7.5 12.5 Gem;21.1167 21.3333 12.5 Peg;" +
		"6.3083 6.9333 12 Gem;18.25 18.8667 12 Her;20.875 21.05 11.8333 Del;21.05 21.1167 11.8333 Peg;" +
		"11.5167 11.8667 11 Leo;6.2417 6.3083 10 Ori;6.9333 7 10 Gem;7.8083 7.925 10 Cnc;23.8333 24 10 Peg;" +
		"1.6667 3.2833 9.9167 Ari;20.1417 20.3 8.5 Del;13.5 15.0833 8 Boo;22.75 23.8333 7.5 Peg;7.925 9.25 7 Cnc;" +
		"9.25 10.75 7 Leo;18.25 18.6622 6.25 Oph;18.6622 18.8667 6.25 Aql;20.8333 20.875 6 Del;7 7.0167 5.5 CMi;" +
		"18.25 18.425 4.5 Ser;16.0833 16.75 4 Her;18.25 18.425 3 Oph;21.4667 21.6667 2.75 Peg;0 2 2 Psc;" +
		"18.5833 18.8667 2 Ser;20.3 20.8333 2 Del;20.8333 21.3333 2 Equ;21.3333 21.4667 2 Peg;22 22.75 2 Peg;" +
		"21.6667 22 1.75 Peg;7.0167 7.2 1.5 CMi;3.5833 4.6167 0 Tau;4.6167 4.6667 0 Ori;7.2 8.0833 0 CMi;" +
		"14.6667 15.0833 0 Vir;17.8333 18.25 0 Oph;2.65 3.2833 -01.75 Cet;3.2833 3.5833 -01.75 Tau;" +
		"15.0833 16.2667 -03.25 Ser;4.6667 5.0833 -04 Ori;5.8333 6.2417 -04 Ori;17.8333 17.9667 -04 Ser;" +
		"18.25 18.5833 -04 Ser;18.5833 18.8667 -04 Aql;22.75 23.8333 -04 Psc;10.75 11.5167 -06 Leo;" +
		"11.5167 11.8333 -06 Vir;0 00.3333 -07 Psc;23.8333 24 -07 Psc;14.25 14.6667 -08 Vir;15.9167 16.2667 -08 Oph;" +
		"20 20.5333 -09 Aql;21.3333 21.8667 -09 Aqr;17.1667 17.9667 -10 Oph;5.8333 8.0833 -11 Mon;" +
		"4.9167 5.0833 -11 Eri;5.0833 5.8333 -11 Ori;8.0833 8.3667 -11 Hya;9.5833 10.75 -11 Sex;" +
		"11.8333 12.8333 -11 Vir;17.5833 17.6667 -11.6667 Oph;18.8667 20 -12.0333 Aql;4.8333 4.9167 -14.5 Eri;" +
		"20.5333 21.3333 -15 Aqr;17.1667 18.25 -16 Ser;18.25 18.8667 -16 Sct;8.3667 8.5833 -17 Hya;" +
		"16.2667 16.375 -18.25 Oph;8.5833 9.0833 -19 Hya;10.75 10.8333 -19 Crt;16.2667 16.375 -19.25 Sco;" +
		"15.6667 15.9167 -20 Lib;12.5833 12.8333 -22 Crv;12.8333 14.25 -22 Vir;9.0833 9.75 -24 Hya;" +
		"1.6667 2.65 -24.3833 Cet;2.65 3.75 -24.3833 Eri;10.8333 11.8333 -24.5 Crt;11.8333 12.5833 -24.5 Crv;" +
		"14.25 14.9167 -24.5 Lib;16.2667 16.75 -24.5833 Oph;0 1.6667 -25.5 Cet;21.3333 21.8667 -25.5 Cap;" +
		"21.8667 23.8333 -25.5 Aqr;23.8333 24 -25.5 Cet;9.75 10.25 -26.5 Hya;4.7 4.8333 -27.25 Eri;" +
		"4.8333 6.1167 -27.25 Lep;20 21.3333 -28 Cap;10.25 10.5833 -29.1667 Hya;12.5833 14.9167 -29.5 Hya;" +
		"14.9167 15.6667 -29.5 Lib;15.6667 16 -29.5 Sco;4.5833 4.7 -30 Eri;16.75 17.6 -30 Oph;17.6 17.8333 -30 Sgr;" +
		"10.5833 10.8333 -31.1667 Hya;6.1167 7.3667 -33 CMa;12.25 12.5833 -33 Hya;10.8333 12.25 -35 Hya;" +
		"3.5 3.75 -36 For;8.3667 9.3667 -36.75 Pyx;4.2667 4.5833 -37 Eri;17.8333 19.1667 -37 Sgr;21.3333 23 -37 PsA;" +
		"23 23.3333 -37 Scl;3 3.5 -39.5833 For;9.3667 11 -39.75 Ant;0 1.6667 -40 Scl;1.6667 3 -40 For;" +
		"3.8667 4.2667 -40 Eri;23.3333 24 -40 Scl;14.1667 14.9167 -42 Cen;15.6667 16 -42 Lup;16 16.4208 -42 Sco;" +
		"4.8333 5 -43 Cae;5 6.5833 -43 Col;8 8.3667 -43 Pup;3.4167 3.8667 -44 Eri;16.4208 17.8333 -45.5 Sco;" +
		"17.8333 19.1667 -45.5 CrA;19.1667 20.3333 -45.5 Sgr;20.3333 21.3333 -45.5 Mic;3 3.4167 -46 Eri;" +
		"4.5 4.8333 -46.5 Cae;15.3333 15.6667 -48 Lup;0 2.3333 -48.1667 Phe;2.6667 3 -49 Eri;4.0833 4.2667 -49 Hor;" +
		"4.2667 4.5 -49 Cae;21.3333 22 -50 Gru;6 8 -50.75 Pup;8 8.1667 -50.75 Vel;2.4167 2.6667 -51 Eri;" +
		"3.8333 4.0833 -51 Hor;0 1.8333 -51.5 Phe;6 6.1667 -52.5 Car;8.1667 8.45 -53 Vel;3.5 3.8333 -53.1667 Hor;" +
		"3.8333 4 -53.1667 Dor;0 1.5833 -53.5 Phe;2.1667 2.4167 -54 Eri;4.5 5 -54 Pic;15.05 15.3333 -54 Lup;" +
		"8.45 8.8333 -54.5 Vel;6.1667 6.5 -55 Car;11.8333 12.8333 -55 Cen;14.1667 15.05 -55 Lup;" +
		"15.05 15.3333 -55 Nor;4 4.3333 -56.5 Dor;8.8333 11 -56.5 Vel;11 11.25 -56.5 Cen;17.5 18 -57 Ara;" +
		"18 20.3333 -57 Tel;22 23.3333 -57 Gru;3.2 3.5 -57.5 Hor;5 5.5 -57.5 Pic;6.5 6.8333 -58 Car;" +
		"0 1.3333 -58.5 Phe;1.3333 2.1667 -58.5 Eri;23.3333 24 -58.5 Phe;4.3333 4.5833 -59 Dor;" +
		"15.3333 16.4208 -60 Nor;20.3333 21.3333 -60 Ind;5.5 6 -61 Pic;15.1667 15.3333 -61 Cir;" +
		"16.4208 16.5833 -61 Ara;14.9167 15.1667 -63.5833 Cir;16.5833 16.75 -63.5833 Ara;6 6.8333 -64 Pic;" +
		"6.8333 9.0333 -64 Car;11.25 11.8333 -64 Cen;11.8333 12.8333 -64 Cru;12.8333 14.5333 -64 Cen;" +
		"13.5 13.6667 -65 Cir;16.75 16.8333 -65 Ara;2.1667 3.2 -67.5 Hor;3.2 4.5833 -67.5 Ret;" +
		"14.75 14.9167 -67.5 Cir;16.8333 17.5 -67.5 Ara;17.5 18 -67.5 Pav;22 23.3333 -67.5 Tuc;" +
		"4.5833 6.5833 -70 Dor;13.6667 14.75 -70 Cir;14.75 17 -70 TrA;0 1.3333 -75 Tuc;3.5 4.5833 -75 Hyi;" +
		"6.5833 9.0333 -75 Vol;9.0333 11.25 -75 Car;11.25 13.6667 -75 Mus;18 21.3333 -75 Pav;" +
		"21.3333 23.3333 -75 Ind;23.3333 24 -75 Tuc;0.75 1.3333 -76 Tuc;0 3.5 -82.5 Hyi;7.6667 13.6667 -82.5 Cha;" +
		"13.6667 18 -82.5 Aps;3.5 7.6667 -85 Men;0 24 -90 Oct;";

	private static string[][] constellationTable;

	/// <summary>
	/// The IAU abbreviation (e.g. "UMa") of the constellation containing a position referred to
	/// the equinox B1875.0: the first boundary strip, in the catalogue's order, whose declination
	/// limit is at or below the position and whose right ascension range contains it.
	/// </summary>
	public static string ConstellationAt(CrdsEquatorial position)
	{
		if (constellationTable == null)
		{
			string[] entries = ConstellationBoundaries.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			string[][] table = new string[entries.Length][];
			for (int i = 0; i < entries.Length; i++)
				table[i] = entries[i].Split(' ');
			constellationTable = table;
		}
		double hours = NormalizeDegrees(position.Alpha) / 15.0;
		System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
		foreach (string[] entry in constellationTable)
		{
			if (position.Delta >= double.Parse(entry[2], invariant)
				&& hours >= double.Parse(entry[0], invariant) && hours < double.Parse(entry[1], invariant))
				return entry[3];
		}
		return string.Empty;
	}

	#endregion
}
