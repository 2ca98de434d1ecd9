using System;

/// <summary>
/// A calendar date: year, month and day, the day carrying the time of day as its fraction (day 5
/// at 06:00 is 5.25). Dates before 15 October 1582 are in the Julian calendar, later ones in the
/// Gregorian. Two values stand for "no date": the Julian day 0 (an event that falls outside the
/// day searched) and an infinite Julian day (an event that never happens); both still test true
/// after a time-zone shift.
/// </summary>
public class CalendarDate
{
	private int year = 2000;
	private int month = 1;
	private double day = 1.0;

	public CalendarDate()
	{
	}

	/// <summary>
	/// From a Julian day (Meeus, Astronomical Algorithms, ch. 7).
	/// </summary>
	public CalendarDate(double julianDay)
	{
		if (double.IsInfinity(julianDay))
		{
			this.day = julianDay;
			return;
		}
		double jd = julianDay + 0.5;
		double z = Math.Floor(jd);
		double f = jd - z;
		double a = z;
		if (z >= 2299161.0)
		{
			double alpha = Math.Floor((z - 1867216.25) / 36524.25);
			a = z + 1.0 + alpha - Math.Floor(alpha / 4.0);
		}
		double b = a + 1524.0;
		double c = Math.Floor((b - 122.1) / 365.25);
		double d = Math.Floor(365.25 * c);
		double e = Math.Floor((b - d) / 30.6001);
		this.day = b - d - Math.Floor(30.6001 * e) + f;
		this.month = (int)(e < 14.0 ? e - 1.0 : e - 13.0);
		this.year = (int)(this.month > 2 ? c - 4716.0 : c - 4715.0);
	}

	/// <summary>
	/// Month 0 or 13 (one step past either end of the year) is taken into the year before or after.
	/// </summary>
	public CalendarDate(double day, int month, int year)
	{
		while (month < 1)
		{
			month += 12;
			year--;
		}
		while (month > 12)
		{
			month -= 12;
			year++;
		}
		this.day = day;
		this.month = month;
		this.year = year;
	}

	/// <summary>
	/// The date and time of day as given, whatever its DateTimeKind.
	/// </summary>
	public CalendarDate(DateTime date)
		: this(date.Day + date.TimeOfDay.TotalDays, date.Month, date.Year)
	{
	}

	public CalendarDate(CalendarDate other)
	{
		this.year = other.year;
		this.month = other.month;
		this.day = other.day;
	}

	public static CalendarDate operator +(CalendarDate date, double days)
	{
		return new CalendarDate(AstronomyMath.JulianDayOfDate(date) + days);
	}

	public static CalendarDate operator -(CalendarDate date, double days)
	{
		return new CalendarDate(AstronomyMath.JulianDayOfDate(date) - days);
	}

	public int GetYear()
	{
		return this.year;
	}

	public void SetYear(int value)
	{
		this.year = value;
	}

	public int GetMonth()
	{
		return this.month;
	}

	public void SetMonth(int value)
	{
		this.month = value;
	}

	/// <summary>
	/// The day of the month with the time of day as its fraction.
	/// </summary>
	public double GetDay()
	{
		return this.day;
	}

	public void SetDay(double value)
	{
		this.day = value;
	}

	public int GetHour()
	{
		return this.SecondOfDay() / 3600;
	}

	public int GetMinute()
	{
		return this.SecondOfDay() / 60 % 60;
	}

	public int GetSecond()
	{
		return this.SecondOfDay() % 60;
	}

	/// <summary>
	/// Whole seconds since midnight; a millisecond is added so that 06:30:00 stored as
	/// 06:29:59.9999 is not shown one second early.
	/// </summary>
	private int SecondOfDay()
	{
		double fraction = this.day - Math.Floor(this.day);
		return Math.Min(86399, (int)Math.Floor(fraction * 86400.0 + 0.001));
	}

	/// <summary>
	/// True for the "no date" value Julian day 0, also after a shift of up to half a day.
	/// </summary>
	public bool IsUndefined()
	{
		return !this.IsInfinite() && AstronomyMath.JulianDayOfDate(this) < 1.0;
	}

	/// <summary>
	/// True for the "never" value, an infinite Julian day.
	/// </summary>
	public bool IsInfinite()
	{
		return double.IsInfinity(this.day);
	}
}
