using Xunit;

public class AppContextTests
{
	[Fact]
	public void RightAscensionShowsHoursMinutesAndSeconds()
	{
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
}
