using System;
using System.Globalization;

/// <summary>
/// The program's text forms of its quantities, one formatter per quantity. Angles come in degrees,
/// sizes of bodies in arc-seconds, distances in AU or kilometres. Numbers are written with the
/// invariant culture, so tables and exports read the same everywhere.
/// </summary>
public static partial class AppContext
{
	private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

	/// <summary>A right ascension in degrees as hours, minutes and whole seconds: 15.5 gives "1h 2m 0s".</summary>
	public static string FormatRightAscension(double degrees)
	{
		degrees %= 360.0;
		if (degrees < 0)
			degrees += 360.0;
		int hours, minutes, seconds;
		ToSexagesimal(degrees / 15.0, out hours, out minutes, out seconds);
		return string.Format(Invariant, "{0}h {1}m {2}s", hours % 24, minutes, seconds);
	}

	/// <summary>A declination in degrees with its sign always written: -0.5 gives "-0° 30' 0\"".</summary>
	public static string FormatDeclination(double degrees)
	{
		return FormatSignedDms(degrees);
	}

	/// <summary>An altitude in degrees with its sign always written, as a declination.</summary>
	public static string FormatAltitude(double degrees)
	{
		return FormatSignedDms(degrees);
	}

	/// <summary>An angle in degrees (azimuth, longitude, separation...), signed only when negative.</summary>
	public static string FormatAngle(double degrees)
	{
		int d, m, s;
		ToSexagesimal(Math.Abs(degrees), out d, out m, out s);
		return string.Format(Invariant, "{0}{1}° {2}' {3}\"", degrees < 0 && d + m + s > 0 ? "-" : string.Empty, d, m, s);
	}

	/// <summary>A signed elongation in degrees.</summary>
	public static string FormatElongation(double degrees)
	{
		return string.Format(Invariant, "{0:0.0}°", degrees);
	}

	public static string FormatMagnitude(double magnitude)
	{
		return string.Format(Invariant, "{0:0.00}", magnitude);
	}

	/// <summary>A distance in astronomical units.</summary>
	public static string FormatDistance(double au)
	{
		return string.Format(Invariant, "{0:0.0000} AU", au);
	}

	public static string FormatKilometers(double km)
	{
		return string.Format(Invariant, "{0:0} km", km);
	}

	/// <summary>A fraction (0..1) as a percentage: 0.5 gives "50.0%".</summary>
	public static string FormatPercent(double fraction)
	{
		return string.Format(Invariant, "{0:0.0}%", fraction * 100.0);
	}

	/// <summary>An angular size given in arc-seconds, written in arc-minutes.</summary>
	public static string FormatArcMinutes(double arcSeconds)
	{
		return FormatSize(arcSeconds / 60.0);
	}

	/// <summary>An angular size given in arc-seconds.</summary>
	public static string FormatArcSeconds(double arcSeconds)
	{
		return string.Format(Invariant, "{0:0.0}\"", arcSeconds);
	}

	/// <summary>An object's size as the catalogues give it, in arc-minutes.</summary>
	public static string FormatSize(double arcMinutes)
	{
		return string.Format(Invariant, "{0:0.0}'", arcMinutes);
	}

	/// <summary>A number of days, such as an orbital period or an age.</summary>
	public static string FormatDays(double days)
	{
		return string.Format(Invariant, "{0:0.####} d", days);
	}

	/// <summary>A span given in days, written as hours and minutes: 0.5 gives "12h 0m".</summary>
	public static string FormatDuration(double days)
	{
		long minutes = (long)Math.Round(Math.Abs(days) * 1440.0);
		return string.Format(Invariant, "{0}{1}h {2}m", days < 0 && minutes > 0 ? "-" : string.Empty, minutes / 60, minutes % 60);
	}

	/// <summary>The Moon's libration in longitude in degrees; positive turns the east limb toward us.</summary>
	public static string FormatLibrationLongitude(double degrees)
	{
		return string.Format(Invariant, "{0:0.00}° {1}", Math.Abs(degrees), degrees < 0 ? "W" : "E");
	}

	/// <summary>The Moon's libration in latitude in degrees; positive turns the north limb toward us.</summary>
	public static string FormatLibrationLatitude(double degrees)
	{
		return string.Format(Invariant, "{0:0.00}° {1}", Math.Abs(degrees), degrees < 0 ? "S" : "N");
	}

	/// <summary>A plain number without unit, such as an eccentricity or an eclipse magnitude.</summary>
	public static string FormatNumber(double value)
	{
		return string.Format(Invariant, "{0:0.0000}", value);
	}

	/// <summary>A file's length in kilobytes, or in megabytes from one megabyte up.</summary>
	public static string FormatFileSize(long bytes)
	{
		if (bytes < 1024L * 1024L)
			return string.Format(Invariant, "{0:0.0} KB", bytes / 1024.0);
		return string.Format(Invariant, "{0:0.0} MB", bytes / (1024.0 * 1024.0));
	}

	/// <summary>A date as day, month and year: "05.03.2024". Callers pass it already in local time.</summary>
	public static string FormatDate(CalendarDate date)
	{
		return string.Format(Invariant, "{0:00}.{1:00}.{2:0000}", (int)Math.Floor(date.GetDay()), date.GetMonth(), date.GetYear());
	}

	/// <summary>A time of day as hours and minutes: "06:30".</summary>
	public static string FormatTime(CalendarDate date)
	{
		return string.Format(Invariant, "{0:00}:{1:00}", date.GetHour(), date.GetMinute());
	}

	/// <summary>A date with its time of day to the second: "05.03.2024 06:30:00".</summary>
	public static string FormatDateTime(CalendarDate date)
	{
		return string.Format(Invariant, "{0} {1:00}:{2:00}:{3:00}", FormatDate(date), date.GetHour(), date.GetMinute(), date.GetSecond());
	}

	private static string FormatSignedDms(double degrees)
	{
		int d, m, s;
		ToSexagesimal(Math.Abs(degrees), out d, out m, out s);
		return string.Format(Invariant, "{0}{1}° {2}' {3}\"", degrees < 0 && d + m + s > 0 ? "-" : "+", d, m, s);
	}

	/// <summary>
	/// Splits a non-negative value into whole units, minutes and seconds. The seconds are rounded
	/// before the split, so 59.6 seconds carry into the next minute instead of showing as 60.
	/// </summary>
	private static void ToSexagesimal(double value, out int units, out int minutes, out int seconds)
	{
		long total = (long)Math.Round(value * 3600.0);
		units = (int)(total / 3600);
		minutes = (int)(total / 60 % 60);
		seconds = (int)(total % 60);
	}
}
