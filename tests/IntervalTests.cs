/*
 * Checks Interval.ToDays for each unit; for example 90 minutes is 90 / 1440 = 0.0625 day and 86400
 * seconds is one day.
 */
using Xunit;

public class IntervalTests
{
	[Fact]
	public void EachUnitConvertsToDays()
	{
		Assert.Equal(0.0625, new Interval(90, TimeUnit.Minutes).ToDays(), 12);
		Assert.Equal(0.5, new Interval(12, TimeUnit.Hours).ToDays(), 12);
		Assert.Equal(1.0, new Interval(86400, TimeUnit.Second).ToDays(), 9);
		Assert.Equal(3.0, new Interval(3, TimeUnit.Day).ToDays(), 12);
	}
}
