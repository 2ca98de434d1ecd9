/*
 * Checks the AppContext display helpers against fixed strings: angles and right ascension given in
 * degrees, file sizes, local date and time, and the name list of an object. Tests that call
 * TestProgram.Start() read or change the shared AppContext.Settings, so any change is undone in a
 * finally block.
 */
using SelraVia.Core.Objects;
using Xunit;

public class AppContextTests
{
	[Fact]
	public void RightAscensionShowsHoursMinutesAndSeconds()
	{
		// Right ascension is given in degrees: 15.5 / 15 = 1.0333 hours, which is 1h 2m 0s.
		Assert.Equal("1h 2m 0s", AppContext.FormatRightAscension(15.5));
		// Seconds that round up to 60 carry into the minutes; a full circle shows as 0h.
		Assert.Equal("0h 1m 0s", AppContext.FormatRightAscension(59.99 / 240.0));
		Assert.Equal("0h 0m 0s", AppContext.FormatRightAscension(360.0));
	}

	[Fact]
	public void NegativeDeclinationUnderOneDegreeKeepsItsSign()
	{
		Assert.Equal("-0° 30' 0\"", AppContext.FormatDeclination(-0.5));
		Assert.Equal("+12° 30' 36\"", AppContext.FormatDeclination(12.51));
		Assert.Equal("-0° 15' 0\"", AppContext.FormatAngle(-0.25));
	}

	[Fact]
	public void FileSizeShowsKilobytesBelowOneMegabyteAndMegabytesFromIt()
	{
		Assert.Equal("512.0 KB", AppContext.FormatFileSize(512 * 1024));
		Assert.Equal("1.5 MB", AppContext.FormatFileSize(3 * 512 * 1024));
	}

	[Fact]
	public void DateTimeShowsInTheObserversZoneWithDaylightSaving()
	{
		TestProgram.Start();
		Observer saved = AppContext.Settings.Location;
		// Longitude counts positive to the west, as with Washington at 77.07 in the Meeus tests,
		// so Berlin's 13.4° east is negative; the last argument is the standard offset of one
		// hour.
		AppContext.Settings.Location = new Observer("Berlin", 52.5, -13.4, 1);
		try
		{
			// Noon UT in July is 14:00 in Central European Summer Time, in January 13:00.
			Assert.Equal("01.07.2024 14:00:00", AppContext.FormatDateTime(AppContext.Settings.UniversalToLocalTime(new CalendarDate(1.5, 7, 2024))));
			Assert.Equal("15.01.2024 13:00", AppContext.FormatDate(AppContext.Settings.UniversalToLocalTime(new CalendarDate(15.5, 1, 2024))) + " "
				+ AppContext.FormatTime(AppContext.Settings.UniversalToLocalTime(new CalendarDate(15.5, 1, 2024))));
		}
		finally
		{
			AppContext.Settings.Location = saved;
		}
	}

	[Fact]
	public void StarHasItsProperNameAndDesignationsThenItsCatalogueNumbers()
	{
		TestProgram.Start();
		// The proper name is not set on the star, so GetObjectNames supplies it; the leading " 58"
		// of the Bayer-Flamsteed field becomes "58 Ori".
		Star betelgeuse = new Star { HRIndex = 2061, NameBayerFlamsteed = " 58Alp Ori", NameVar = "Alp Ori", NameSAO = 113271 };
		Assert.Equal(new[] { "Betelgeuse", "Alp Ori", "58 Ori", "HR 2061", "SAO 113271" }, AppContext.GetObjectNames(betelgeuse));
		// The search leaves the catalogue numbers out.
		Assert.Equal(new[] { "Betelgeuse", "Alp Ori", "58 Ori" }, AppContext.GetObjectNames(betelgeuse, false));
		Assert.Equal("Jupiter", AppContext.GetObjectNames(new Planet((int)PlanetId.Jupiter))[0]);
	}
}
