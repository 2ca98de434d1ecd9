using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SelraVia.Core.Coordinates;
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
			// 2008 September 20, 12h UT: the epoch of the shipped ISS elements. The ISS is then in
			// sunlight, the other two in the Earth's shadow.
			SkyModel.SetJulianDay(2454730.0);
			Assert.Equal(new[] { false, true, true }, SkyModel.Satellites.Select(u => u.IsEclipsed));
			SkyChartRenderer renderer = new SkyChartRenderer();
			renderer.AddViewChangedHandler((s, e) => { });
			renderer.SetWidth(400);
			renderer.SetHeight(300);
			renderer.SetScreenCenter(new System.Drawing.Point(200, 150));
			foreach (Satellite satellite in SkyModel.Satellites)
			{
				Assert.False(double.IsNaN(satellite.Horisontal.Altitude));
				renderer.CenterOnObject(satellite);
				// The centre's equatorial place, which the drawing reads, is where the satellite stands.
				CrdsHorizontal center = AstronomyMath.EquatorialToHorizontal(renderer.GetCenterPoint().Equatorial, settings.Location, SkyModel.GetSiderealTime());
				Assert.True(AstronomyMath.HorizontalAngularSeparation(satellite.Horisontal, center) < 1e-6);
				// Satellites in shadow are drawn only when SatellitesEclipsed asks for them.
				foreach (bool drawEclipsed in new[] { true, false })
				{
					settings.SatellitesEclipsed = drawEclipsed;
					renderer.RenderToImage().Dispose();
					Assert.Equal(drawEclipsed || !satellite.IsEclipsed, renderer.GetObjectsAt(new System.Drawing.PointF(203, 150)).Contains(satellite));
				}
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

	[Fact]
	public void ElementsUpdateRunsWhenAskedAndDueAndAReadReplacesTheList()
	{
		TestProgram.Start();
		SelraVia.Options settings = AppContext.Settings;
		bool download = settings.SatellitesOrbitalElementsDownload;
		DateTime date = settings.SatellitesOrbitalElementsDate;
		string uri = settings.SatellitesOrbitalElementsUri, file = settings.SatellitesOrbitalElementsFile;
		string magnitudes = AppContext.ApplicationPath + @"\Data\satmag.txt";
		string elements = Path.GetTempFileName();
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		using (HttpListener server = new HttpListener())
		{
			// The server has no elements to give: every request gets 404.
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			AsyncCallback answer = null;
			answer = ar =>
			{
				try
				{
					HttpListenerContext context = server.EndGetContext(ar);
					context.Response.StatusCode = 404;
					context.Response.Close();
					server.BeginGetContext(answer, null);
				}
				catch (Exception)
				{
				}
			};
			server.BeginGetContext(answer, null);
			try
			{
				settings.SatellitesOrbitalElementsUri = "http://127.0.0.1:" + port + "/SatellitesTLE.txt";
				settings.SatellitesOrbitalElementsFile = elements;
				DateTime stale = DateTime.Now.AddDays(-settings.SatellitesOrbitalElementsUpdateInterval - 1);
				settings.SatellitesOrbitalElementsDate = stale;
				settings.SatellitesOrbitalElementsDownload = false;
				Assert.True(SkyModel.UpdateSatelliteElements());
				// Due, but the download fails: the stored date stays, so the next start tries again.
				settings.SatellitesOrbitalElementsDownload = true;
				Assert.False(SkyModel.UpdateSatelliteElements());
				Assert.Equal(stale, settings.SatellitesOrbitalElementsDate);
				settings.SatellitesOrbitalElementsDate = DateTime.Now;
				Assert.True(SkyModel.UpdateSatelliteElements());

				// Reading new elements replaces the list instead of adding to it.
				File.WriteAllLines(elements, new[]
				{
					"TEST 88888",
					"1 88888U          80275.98708465  .00073094  13844-3  66816-4 0    8",
					"2 88888  72.8435 115.9689 0086731  52.6988 110.5714 16.05824518  105"
				});
				Assert.True(SkyModel.LoadSatellites(elements, magnitudes));
				Assert.Equal("88888", SkyModel.Satellites.Single().Tle.Number);
			}
			finally
			{
				settings.SatellitesOrbitalElementsDownload = download;
				settings.SatellitesOrbitalElementsDate = date;
				settings.SatellitesOrbitalElementsUri = uri;
				settings.SatellitesOrbitalElementsFile = file;
				SkyModel.LoadSatellites(file, magnitudes);
				File.Delete(elements);
			}
		}
		Assert.Equal(3, SkyModel.Satellites.Count);
	}
}
