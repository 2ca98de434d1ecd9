using SelraVia.Core.Coordinates;
using Xunit;

/// <summary>
/// Expected values are the worked examples of J. Meeus, Astronomical Algorithms (2nd ed.).
/// </summary>
public class AstronomyMathTests
{
	private static Observer Place(double latitude, double longitude)
	{
		return new Observer("test", latitude, longitude, 0);
	}

	[Fact]
	public void SiderealTimeOfAKnownInstant()
	{
		// Examples 12.a and 12.b: 1987 April 10 at 0h and at 19:21 UT.
		Assert.Equal(197.693195, AstronomyMath.GreenwichMeanSiderealTime(2446895.5), 5);
		Assert.Equal(128.7378734, AstronomyMath.GreenwichMeanSiderealTime(2446896.30625), 5);
	}

	[Fact]
	public void AltitudeAndAzimuthForAKnownPlaceAndTimeAndBack()
	{
		// Example 13.b: Venus from the US Naval Observatory; Meeus' azimuth 68.0337° is counted
		// from south, here from north.
		Observer washington = Place(38.921389, 77.065556);
		CrdsEquatorial venus = new CrdsEquatorial(347.3193375, -6.719892);
		CrdsHorizontal horizontal = AstronomyMath.EquatorialToHorizontal(venus, washington, 128.7368875);
		Assert.Equal(248.0337, horizontal.Azimuth, 3);
		Assert.Equal(15.1249, horizontal.Altitude, 3);
		CrdsEquatorial back = AstronomyMath.HorizontalToEquatorialAt(horizontal, washington, 128.7368875);
		Assert.Equal(venus.Alpha, back.Alpha, 7);
		Assert.Equal(venus.Delta, back.Delta, 7);
	}

	[Fact]
	public void EclipticalToEquatorial()
	{
		// Example 13.a: Pollux.
		CrdsEquatorial pollux = AstronomyMath.EclipticalToEquatorial(new CrdsEcliptical(113.215630, 6.684170), 23.4392911);
		Assert.Equal(116.328942, pollux.Alpha, 5);
		Assert.Equal(28.026183, pollux.Delta, 5);
	}

	[Fact]
	public void PrecessionOfAJ2000PositionToAnotherEpoch()
	{
		// Example 21.b: θ Persei (proper motion applied) to 2028 November 13.19.
		CrdsEquatorial position = AstronomyMath.ApplyPrecession(new CrdsEquatorial(41.054063, 49.227750), AstronomyMath.PrecessionAnglesJ2000(2462088.69));
		Assert.Equal(41.547214, position.Alpha, 4);
		Assert.Equal(49.348483, position.Delta, 4);
		CrdsEquatorial back = AstronomyMath.PrecessEquatorialBetweenEpochs(2462088.69, 2451545.0, position);
		Assert.Equal(41.054063, back.Alpha, 6);
		Assert.Equal(49.227750, back.Delta, 6);
	}

	[Fact]
	public void NutationAndTrueObliquity()
	{
		// Example 22.a: 1987 April 10.
		Assert.Equal(-3.788, AstronomyMath.NutationInLongitude(2446895.5) * 3600.0, 2);
		Assert.Equal(9.443, AstronomyMath.NutationInObliquity(2446895.5), 2);
		Assert.Equal(23.4435694, AstronomyMath.TrueObliquity(2446895.5), 5);
	}

	[Fact]
	public void NutationAndAberrationOfAStar()
	{
		// Example 23.a: θ Persei on 2028 November 13.19; the Sun's longitude 231.328° is Earth's
		// heliocentric longitude plus 180. Corrections in arc seconds.
		CrdsEquatorial star = new CrdsEquatorial(41.5472, 49.3485);
		CrdsEquatorial nutation = AstronomyMath.ApplyNutation(star, 14.861 / 3600.0, 2.705 / 3600.0, 23.436);
		Assert.Equal(15.843, nutation.Alpha * 3600.0, 1);
		Assert.Equal(6.218, nutation.Delta * 3600.0, 1);
		CrdsEquatorial aberration = AstronomyMath.ApplyAnnualAberration(star, 2462088.69, 51.328, 23.436);
		Assert.Equal(30.045, aberration.Alpha * 3600.0, 1);
		Assert.Equal(6.697, aberration.Delta * 3600.0, 1);
	}

	[Fact]
	public void TopocentricPositionOfMars()
	{
		// Examples 11.a and 40.a: Palomar, 2003 August 28 at 3:17 UT.
		Observer palomar = Place(33.356111, 116.8625);
		palomar.Height = 1706;
		Assert.Equal(0.546861, palomar.RhoSinPhi(), 6);
		Assert.Equal(0.836339, palomar.RhoCosPhi(), 6);
		CrdsEquatorial mars = new CrdsEquatorial(339.530208, -15.771083);
		CrdsEquatorial topocentric = mars + AstronomyMath.ApplyTopocentricParallax(mars, 0.37276, 25.1875, palomar);
		Assert.Equal(339.530208 + 1.29 * 15 / 3600.0, topocentric.Alpha, 4);
		Assert.Equal(-15.775, topocentric.Delta, 4);
	}

	[Fact]
	public void RiseTransitAndSetWithinAMinute()
	{
		// Example 15.a: Venus at Boston on 1988 March 20. Meeus' positions at 0h of the 19th, 20th
		// and 21st are interpolated to 0h and 12h of the 20th and 0h of the 21st.
		CrdsEquatorial[] venus =
		{
			new CrdsEquatorial(41.73129, 18.44092),
			new CrdsEquatorial(42.25671, 18.63502),
			new CrdsEquatorial(42.78204, 18.82742)
		};
		OrbitalElements2 events = AstronomyMath.FindRiseSetEvents(2447240.5, venus[0], venus[1], venus[2], Place(42.3333, 71.0833), 0.5667);
		double minute = 1.0 / 1440.0;
		Assert.InRange(events.Rise - 2447240.5, 0.51766 - minute, 0.51766 + minute);
		Assert.InRange(events.Transit - 2447240.5, 0.81965 - minute, 0.81965 + minute);
		Assert.InRange(events.Set - 2447240.5, 0.12130 - minute, 0.12130 + minute);
		// Venus, north of the equator, rises north of east and sets north of west.
		Assert.InRange(events.RiseAzimuth, 60.0, 90.0);
		Assert.InRange(events.SetAzimuth, 270.0, 300.0);
	}

	[Fact]
	public void ABodyThatNeverRisesHasNoRiseOrSet()
	{
		CrdsEquatorial south = new CrdsEquatorial(100.0, -60.0);
		OrbitalElements2 events = AstronomyMath.FindRiseSetEvents(2447240.5, south, south, south, Place(42.3333, 71.0833), 0.5667);
		Assert.True(new CalendarDate(events.Rise).IsInfinite());
		Assert.True(new CalendarDate(events.Set).IsInfinite());
		Assert.True(events.TransitAltitude < 0.0);
	}

	[Fact]
	public void DmsKeepsTheSignOfANegativeZeroDegree()
	{
		int units, minutes;
		double seconds;
		bool negative;
		AstronomyMath.DegreesToSignedDms(-0.5, out units, out minutes, out seconds, out negative);
		Assert.Equal(0, units);
		Assert.Equal(30, minutes);
		Assert.Equal(0.0, seconds, 6);
		Assert.True(negative);
		Assert.Equal(-0.5, AstronomyMath.DmsToDegrees(units, minutes, seconds, negative), 9);
		AstronomyMath.DegreesToHms(41.5472125, out units, out minutes, out seconds);
		Assert.Equal(2, units);
		Assert.Equal(46, minutes);
		Assert.Equal(11.331, seconds, 3);
	}

	[Fact]
	public void AzimuthsWrapAtZeroAndThreeHundredSixty()
	{
		CrdsHorizontal west = new CrdsHorizontal { Azimuth = 359.5, Altitude = 0.0 };
		CrdsHorizontal east = new CrdsHorizontal { Azimuth = 0.5, Altitude = 0.0 };
		Assert.Equal(1.0, AstronomyMath.HorizontalAngularSeparation(west, east), 9);
		Assert.Equal(0.0, AstronomyMath.DmsToNormalizedDegrees(360, 0, 0), 9);
		Assert.Equal(359.5, AstronomyMath.NormalizeDegrees(-0.5), 9);
		// -1.4e-14 + 360 rounds to 360.
		Assert.Equal(0.0, AstronomyMath.NormalizeDegrees(125.99999999999997 - 126.0));
		// A star just west of the meridian, north of the zenith, lies just west of north.
		CrdsHorizontal north = AstronomyMath.HourAngleToHorizontal(1.0, 40.0, 80.0);
		Assert.InRange(north.Azimuth, 355.0, 360.0);
	}

	[Fact]
	public void ConstellationOfAPosition()
	{
		// J2000 positions of Vega, Polaris, Betelgeuse and Acrux, precessed to B1875.
		Assert.Equal("Lyr", ConstellationOfJ2000(279.2347, 38.7837));
		Assert.Equal("UMi", ConstellationOfJ2000(37.9546, 89.2641));
		Assert.Equal("Ori", ConstellationOfJ2000(88.7929, 7.4071));
		Assert.Equal("Cru", ConstellationOfJ2000(186.6496, -63.0991));
	}

	[Fact]
	public void InterpolationFindsCrossingsExtremesAndStations()
	{
		// A body moving 13° a day in right ascension passes a fixed one at 0.6 day.
		CrdsEquatorial[] moving = new CrdsEquatorial[5];
		CrdsEquatorial[] fixedPoint = new CrdsEquatorial[5];
		for (int i = 0; i < 5; i++)
		{
			double t = i * 0.25;
			moving[i] = new CrdsEquatorial(NormalizeForTest(350.0 + 13.0 * t + 2.0 * t * t), 5.0 + t);
			fixedPoint[i] = new CrdsEquatorial(359.0, 3.0);
		}
		double separation;
		double time = AstronomyMath.InterpolateEventTime(100.5, moving, fixedPoint, out separation);
		double expected = (-13.0 + System.Math.Sqrt(169.0 + 72.0)) / 4.0;
		Assert.Equal(100.0 + expected, time, 6);
		Assert.Equal(2.0 + expected, separation, 6);
		double extreme;
		Assert.Equal(100.3, AstronomyMath.ParabolicExtremumTime(100.0, 1.09, 1.04, 1.49, out extreme), 9);
		Assert.Equal(1.0, extreme, 9);
		Assert.True(double.IsNaN(AstronomyMath.ParabolicExtremumValue(1.0, 2.0, 3.5)));
		// Right ascension falling, then rising: a station where the motion turns direct.
		bool direct;
		CrdsEquatorial[] station = { new CrdsEquatorial(0.5, 0), new CrdsEquatorial(359.9, 0), new CrdsEquatorial(0.1, 0) };
		time = AstronomyMath.StationTime(100.0, station, out direct);
		Assert.True(direct);
		Assert.InRange(time, 100.5, 101.0);
	}

	private static double NormalizeForTest(double degrees)
	{
		return degrees >= 360.0 ? degrees - 360.0 : degrees;
	}

	private static string ConstellationOfJ2000(double alpha, double delta)
	{
		return AstronomyMath.ConstellationAt(AstronomyMath.PrecessEquatorialBetweenEpochs(2451545.0, 2405889.5, new CrdsEquatorial(alpha, delta)));
	}
}
