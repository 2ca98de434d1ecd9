using System.Reflection;
using Xunit;

public class TimeDialogTests
{
	[Fact]
	public void GoingTo29FebruaryFromANonLeapYearKeepsTheDate()
	{
		TestProgram.Start();
		double leapDay = AstronomyMath.JulianDayFromCalendar(29.5, 2, 2024);
		TimeDialog dialog = new TimeDialog(AstronomyMath.JulianDayFromCalendar(10.5, 1, 2023));
		// What the "Go to current date" link does, with a fixed date instead of the clock.
		typeof(TimeDialog).GetField("m_JulianDay", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, leapDay);
		typeof(TimeDialog).GetMethod("ResetDisplay", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, null);
		Assert.Equal(leapDay, dialog.GetJulianDay(), 6);
	}
}
