/*
 * Checks the calendar arithmetic in AstronomyMath and CalendarDate against worked examples. It
 * covers Julian Day conversion in both directions, and leap years and month lengths on each side
 * of the 1582 Gregorian change. It also covers months 0 and 13 wrapping into the neighbouring
 * year, the no-date values that must survive a time zone shift, and the daylight-saving window.
 */
using Xunit;

public class CalendarTests
{
	[Fact]
	public void JulianDayOfAKnownDateAndBack()
	{
		// Meeus, Astronomical Algorithms, examples 7.a, 7.b and 7.c.
		Assert.Equal(2436116.31, AstronomyMath.JulianDayOfDate(new CalendarDate(4.81, 10, 1957)), 6);
		// Year 333 falls before the Gregorian change, so Julian calendar rules apply; day 27.5 is
		// noon, which gives a whole Julian Day.
		Assert.Equal(1842713.0, AstronomyMath.JulianDayFromCalendar(27.5, 1, 333), 6);
		// The fraction 0.81 of a day is 19.44 h, which is 19 h 26.4 min, which is 19 h 26 min 24
		// s, as the asserts below read back.
		CalendarDate date = new CalendarDate(2436116.31);
		Assert.Equal(1957, date.GetYear());
		Assert.Equal(10, date.GetMonth());
		Assert.Equal(4.81, date.GetDay(), 6);
		Assert.Equal(19, date.GetHour());
		Assert.Equal(26, date.GetMinute());
		Assert.Equal(24, date.GetSecond());
	}

	[Fact]
	public void LeapYearsAndMonthLengthsAcrossTheGregorianChange()
	{
		Assert.True(AstronomyMath.IsGregorianLeapYear(2000));
		Assert.False(AstronomyMath.IsGregorianLeapYear(1900));
		Assert.False(AstronomyMath.IsGregorianLeapYear(1500));
		// 1500 is still in the Julian calendar, where every fourth year is a leap year.
		Assert.Equal(29, AstronomyMath.DaysInMonth(new CalendarDate(1, 2, 1500)));
		Assert.Equal(28, AstronomyMath.DaysInMonth(new CalendarDate(1, 2, 1900)));
		// 4 October 1582 (Julian) was followed by 15 October (Gregorian).
		Assert.Equal(21, AstronomyMath.DaysInMonth(new CalendarDate(1, 10, 1582)));
		// One day after the last Julian date jumps over the ten dropped days, which is why October
		// 1582 has 21 days.
		CalendarDate next = new CalendarDate(4, 10, 1582) + 1.0;
		Assert.Equal(15.0, next.GetDay(), 9);
		// Meeus example 7.e: 30 June 1954 was a Wednesday; Monday is 1.
		Assert.Equal(3, AstronomyMath.DayOfWeek(new CalendarDate(30, 6, 1954)));
	}

	[Fact]
	public void MonthZeroAndThirteenFallInTheNeighbouringYears()
	{
		CalendarDate december = new CalendarDate(1, 0, 2024);
		Assert.Equal(12, december.GetMonth());
		Assert.Equal(2023, december.GetYear());
		// Month 13 of 2023 is January 2024, so it has January's 31 days and the same Julian Day as
		// 1 January 2024.
		Assert.Equal(31, AstronomyMath.DaysInMonth(new CalendarDate(1, 13, 2023)));
		Assert.Equal(AstronomyMath.JulianDayFromCalendar(1, 1, 2024), AstronomyMath.JulianDayOfDate(new CalendarDate(1, 13, 2023)), 9);
	}

	[Fact]
	public void NoDateValuesSurviveATimeZoneShift()
	{
		// JD 0 is the undefined date and positive infinity the infinite one; an hour shift must
		// keep each one's meaning.
		CalendarDate outside = new CalendarDate(0.0) + 3.0 / 24.0;
		Assert.True(outside.IsUndefined());
		Assert.False(outside.IsInfinite());
		CalendarDate never = new CalendarDate(double.PositiveInfinity) - 5.0 / 24.0;
		Assert.True(never.IsInfinite());
		Assert.False(never.IsUndefined());
		Assert.False(new CalendarDate(2451545.0).IsUndefined());
	}

	[Fact]
	public void DaylightSavingRunsFromTheLastSundayOfMarchToThatOfOctober()
	{
		// In 2024 these Sundays were 31 March and 27 October; the change is at 01:00 UT.
		Assert.Equal(0.0, AstronomyMath.DaylightSavingHours(new CalendarDate(31 + 0.9 / 24, 3, 2024)));
		// 0.9 h and 1.1 h fall on either side of the 01:00 UT change on both changeover Sundays.
		Assert.Equal(1.0, AstronomyMath.DaylightSavingHours(new CalendarDate(31 + 1.1 / 24, 3, 2024)));
		Assert.Equal(1.0, AstronomyMath.DaylightSavingHours(new CalendarDate(27 + 0.9 / 24, 10, 2024)));
		Assert.Equal(0.0, AstronomyMath.DaylightSavingHours(new CalendarDate(27 + 1.1 / 24, 10, 2024)));
	}
}
