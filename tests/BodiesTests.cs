using SelraVia.Core.Coordinates;
using SelraVia.Core.Satellites;
using Xunit;

/// <summary>
/// Positions of the bodies against the worked examples of Meeus, Astronomical Algorithms (2nd ed.).
/// </summary>
public class BodiesTests
{
	[Fact]
	public void MoonMatchesMeeusExample47a()
	{
		// 1992 April 12, 0h TD.
		CrdsEcliptical moon = MoonPositionCalculator.ComputeEclipticPosition(2448724.5);
		Assert.InRange(moon.Lambda, 133.162655 - 0.00001, 133.162655 + 0.00001);
		Assert.InRange(moon.Beta, -3.229126 - 0.00001, -3.229126 + 0.00001);
		Assert.InRange(moon.Distance, 368409.7 - 0.1, 368409.7 + 0.1);
	}

	[Fact]
	public void PlanetsAndSunMatchMeeusVsop87Values()
	{
		// Example 33.a, 1992 December 20, 0h TD: Venus and the Earth.
		CrdsHeliocentrical venus = HeliocentricCalculator.ComputeHeliocentric(PlanetId.Venus, 2448976.5);
		Assert.InRange(venus.HeliocentricLongitude, 26.11428 - 0.01, 26.11428 + 0.01);
		Assert.InRange(venus.HeliocentricLatitude, -2.62070 - 0.01, -2.62070 + 0.01);
		Assert.InRange(venus.Radius, 0.724603 - 0.00005, 0.724603 + 0.00005);
		CrdsHeliocentrical earth = HeliocentricCalculator.ComputeHeliocentric(PlanetId.Earth, 2448976.5);
		Assert.InRange(earth.HeliocentricLongitude, 88.35704 - 0.005, 88.35704 + 0.005);
		Assert.InRange(earth.Radius, 0.983824 - 0.00005, 0.983824 + 0.00005);
		// Example 25.b, 1992 October 13, 0h TD: the Sun is the Earth seen from the other side.
		earth = HeliocentricCalculator.ComputeHeliocentric(PlanetId.Earth, 2448908.5);
		Assert.InRange(earth.HeliocentricLongitude + 180.0, 199.907372 - 0.005, 199.907372 + 0.005);
		Assert.InRange(earth.HeliocentricLatitude, -0.001, 0.001);
		Assert.InRange(earth.Radius, 0.99760775 - 0.00005, 0.99760775 + 0.00005);
	}

	[Fact]
	public void PlutoMatchesMeeusExample37aBroughtToTheDate()
	{
		// 1992 October 13, 0h TD: l = 232.74071, b = 14.58782 (J2000.0), r = 29.711111 AU; the
		// equinox of the date lies 0.10084 degree (general precession) before J2000.0.
		CrdsEcliptical pluto = PlutoCalculator.ComputeHeliocentricPosition(2448908.5);
		Assert.InRange(pluto.Lambda, 232.74071 - 0.10084 - 0.002, 232.74071 - 0.10084 + 0.002);
		Assert.InRange(pluto.Beta, 14.58782 - 0.002, 14.58782 + 0.002);
		Assert.Equal(29.711111, pluto.Distance, 5);
	}

	[Fact]
	public void TleIsReadFromItsColumns()
	{
		// The test elements of Spacetrack Report No. 3.
		TLE tle = new TLE(
			"1 88888U          80275.98708465  .00073094  13844-3  66816-4 0    8",
			"2 88888  72.8435 115.9689 0086731  52.6988 110.5714 16.05824518  105");
		Assert.Equal("88888", tle.Number);
		Assert.Equal(2444514.48708465, tle.Epoch, 6);
		Assert.Equal(0.66816e-4, tle.BStar, 10);
		Assert.Equal(72.8435, tle.Inclination, 6);
		Assert.Equal(115.9689, tle.LongitudeAscNode, 6);
		Assert.Equal(0.0086731, tle.Eccentricity, 9);
		Assert.Equal(52.6988, tle.ArgumentOfPerigee, 6);
		Assert.Equal(110.5714, tle.MeanAnomaly, 6);
		Assert.Equal(16.05824518, tle.MeanMotion, 8);
	}

	[Fact]
	public void Sgp4MatchesSpacetrackReport3()
	{
		TLE tle = new TLE(
			"1 88888U          80275.98708465  .00073094  13844-3  66816-4 0    8",
			"2 88888  72.8435 115.9689 0086731  52.6988 110.5714 16.05824518  105");
		double[,] expected =
		{
			{ 0.0, 2328.97048951, -5995.22076416, 1719.97067261 },
			{ 360.0, 2456.10705566, -6071.93853760, 1222.89727783 },
			{ 720.0, 2567.56195068, -6112.50384522, 713.96397400 }
		};
		for (int i = 0; i < 3; i++)
		{
			Vector3D position = OrbitCalculator.PropagateSatellite(tle, tle.Epoch + expected[i, 0] / 1440.0);
			Assert.InRange(position.X, expected[i, 1] - 1.0, expected[i, 1] + 1.0);
			Assert.InRange(position.Y, expected[i, 2] - 1.0, expected[i, 2] + 1.0);
			Assert.InRange(position.Z, expected[i, 3] - 1.0, expected[i, 3] + 1.0);
		}
	}

	[Fact]
	public void PlanetMoonsKeepTheirOrbitalRadii()
	{
		// Uranus and Mars as seen from the Earth in 2024 (geocentric ecliptic, AU).
		CrdsRectangular uranus = new CrdsRectangular { X = 11.9, Y = 14.6, Z = -0.1 };
		CrdsRectangular mars = new CrdsRectangular { X = -0.5, Y = -1.2, Z = 0.02 };
		double[] uranusRadii = { 129900.0, 190900.0, 266000.0, 436300.0, 583500.0 };
		for (double jd = 2460310.5; jd < 2460330.5; jd += 0.7)
		{
			SelraVia.Core.Objects.UranianMoon[] moons = UranusMoonCalc.ComputeUranusMoons(jd, uranus);
			for (int i = 0; i < 5; i++)
			{
				double r = System.Math.Sqrt(moons[i].Rectangular.X * moons[i].Rectangular.X + moons[i].Rectangular.Y * moons[i].Rectangular.Y + moons[i].Rectangular.Z * moons[i].Rectangular.Z);
				Assert.InRange(r, uranusRadii[i] / 25559.0 * 0.99, uranusRadii[i] / 25559.0 * 1.01);
			}
			SelraVia.Core.Objects.MartianMoon[] phobosDeimos = MarsMoonsCalc.ComputeMarsMoons(jd, mars);
			Assert.InRange(System.Math.Abs(phobosDeimos[0].Rectangular.X), 0.0, 9376.0 * 1.02 / 3396.2);
			Assert.InRange(System.Math.Abs(phobosDeimos[1].Rectangular.X), 0.0, 23458.0 * 1.01 / 3396.2);
		}
		// Titania is about 0.11 arcsecond across at 19.1 AU.
		Assert.InRange(UranusMoonCalc.GetMoonAngularSize(4, 19.1), 0.110, 0.118);
	}

	[Fact]
	public void GalileanMoonsMatchMeeusExample44b()
	{
		// 1992 December 16, 0h UT; light time from the Earth-Jupiter distance. The example uses
		// VSOP87 for the Earth and Jupiter; with the approximate elements the view from the Earth
		// turns by about 0.05 degree, which moves X by up to 0.025 radius for Callisto.
		double jd = 2448972.50068;
		CrdsHeliocentrical earth = HeliocentricCalculator.ComputeHeliocentric(PlanetId.Earth, jd);
		CrdsHeliocentrical jupiter = HeliocentricCalculator.ComputeHeliocentric(PlanetId.Jupiter, jd);
		double lightTime = 0.0;
		for (int i = 0; i < 2; i++)
		{
			jupiter = HeliocentricCalculator.ComputeHeliocentric(PlanetId.Jupiter, jd - lightTime);
			lightTime = 0.0057755183 * Distance(earth, jupiter);
		}
		SelraVia.Core.Objects.GalileanMoon[] moons = MoonPositions.GetGalileanMoonPositions(jd, lightTime, earth, jupiter);
		double[,] expected = { { -3.4502, 0.2137 }, { 7.4418, 0.2752 }, { 1.2011, 0.5900 }, { 7.0720, 1.0291 } };
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(i + 1, moons[i].Index);
			Assert.InRange(moons[i].Rectangular.X, expected[i, 0] - 0.03, expected[i, 0] + 0.03);
			Assert.InRange(moons[i].Rectangular.Y, expected[i, 1] - 0.01, expected[i, 1] + 0.01);
		}
	}

	[Fact]
	public void MoonDiscSizesAreFullDiameters()
	{
		// The sky chart draws these as the discs' widths. Io (3643 km) is 1.20 arcseconds across at
		// 4.2 AU, Titan (5150 km) 0.79 at 9 AU.
		Assert.InRange(MoonPositions.GetMoonAngularDiameter(1, 4.2), 1.19, 1.20);
		Assert.InRange(SaturnMoonCalculator.SaturnMoonAngularSize(6, 9.0), 0.785, 0.795);
	}

	[Fact]
	public void IapetusMovesSmoothlyHourByHour()
	{
		// Iapetus (59 Saturn radii, 79 days) moves about 0.2 radius an hour. Its node term divided by
		// the sine of a fast argument instead of the inclination's made it jump on 2024 January 14.
		SelraVia.Core.Objects.SaturnianMoon previous = null;
		for (double jd = 2460310.5; jd < 2460340.5; jd += 1 / 24.0)
		{
			CrdsHeliocentrical earth = HeliocentricCalculator.ComputeHeliocentric(PlanetId.Earth, jd);
			CrdsHeliocentrical saturn = HeliocentricCalculator.ComputeHeliocentric(PlanetId.Saturn, jd);
			SelraVia.Core.Objects.SaturnianMoon iapetus = SaturnMoonCalculator.ComputeSaturnMoons(jd, earth, saturn)[7];
			if (previous != null)
			{
				double dx = iapetus.Rectangular.X - previous.Rectangular.X, dy = iapetus.Rectangular.Y - previous.Rectangular.Y;
				Assert.InRange(System.Math.Sqrt(dx * dx + dy * dy), 0.0, 0.25);
			}
			previous = iapetus;
		}
	}

	private static double Distance(CrdsHeliocentrical a, CrdsHeliocentrical b)
	{
		double la = a.HeliocentricLongitude * System.Math.PI / 180.0, ba = a.HeliocentricLatitude * System.Math.PI / 180.0;
		double lb = b.HeliocentricLongitude * System.Math.PI / 180.0, bb = b.HeliocentricLatitude * System.Math.PI / 180.0;
		double x = b.Radius * System.Math.Cos(bb) * System.Math.Cos(lb) - a.Radius * System.Math.Cos(ba) * System.Math.Cos(la);
		double y = b.Radius * System.Math.Cos(bb) * System.Math.Sin(lb) - a.Radius * System.Math.Cos(ba) * System.Math.Sin(la);
		double z = b.Radius * System.Math.Sin(bb) - a.Radius * System.Math.Sin(ba);
		return System.Math.Sqrt(x * x + y * y + z * z);
	}
}
