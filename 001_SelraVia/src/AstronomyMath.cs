using System;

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
		return result;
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
	public static double DaylightSavingsFraction(CalendarDate date)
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
}
