using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SelraVia.Core.Objects;
using SelraVia.Core.Satellites;
using Xunit;

public class SatelliteTests
{
	[Fact]
	public void PerigeeAndApogeeHeightsOfAKnownOrbit()
	{
		// The deep-space test elements of Spacetrack Report No. 3: n = 2.28537848 rev/day gives
		// a = 24346.1 km (Kepler's third law, WGS-72 mu = 398600.8 km^3/s^2), so with e = 0.7318036
		// and R = 6378.135 km the perigee is 151.4 km and the apogee 35784.6 km above the Earth.
		TLE tle = new TLE(
			"1 88888U          80230.29629788  .01431103  00000-0  14311-1 0    9",
			"2 88888  46.7916 230.4354 7318036  47.4722  10.4117  2.28537848    6");
		Assert.InRange(OrbitCalculator.GetPerigeeHeight(tle), 151.4 - 5.0, 151.4 + 5.0);
		Assert.InRange(OrbitCalculator.GetApogeeHeight(tle), 35784.6 - 5.0, 35784.6 + 5.0);
	}

	[Fact]
	public void ShippedSatellitesAreDrawnLitOrInShadowAndShowTheirInfo()
	{
		TestProgram.Start();
		SelraVia.Options settings = AppContext.Settings;
		bool ground = settings.Ground, eclipsed = settings.SatellitesEclipsed;
		double jd = SkyModel.GetJulianDay();
		try
		{
			settings.Ground = false;
			settings.SatellitesEclipsed = true;
			// 2008 September 20, 12h UT: the epoch of the shipped ISS elements.
			SkyModel.SetJulianDay(2454730.0);
			Assert.Equal(3, SkyModel.Satellites.Count);
			SkyChartRenderer renderer = new SkyChartRenderer();
			renderer.AddViewChangedHandler((s, e) => { });
			renderer.SetWidth(400);
			renderer.SetHeight(300);
			renderer.SetScreenCenter(new System.Drawing.Point(200, 150));
			foreach (Satellite satellite in SkyModel.Satellites)
			{
				Assert.False(double.IsNaN(satellite.Horisontal.Altitude));
				renderer.CenterOnObject(satellite);
				renderer.RenderToImage().Dispose();
				Assert.Contains(satellite, renderer.GetObjectsAt(new System.Drawing.PointF(203, 150)));
				using (CelestialInfoForm form = new CelestialInfoForm(satellite))
				{
				}
			}
		}
		finally
		{
			settings.Ground = ground;
			settings.SatellitesEclipsed = eclipsed;
			SkyModel.SetJulianDay(jd);
		}
	}
}
