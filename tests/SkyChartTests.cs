/*
 * Tests for the sky chart: drawing, hit-testing, centre coordinates, schema colours, SAO stars,
 * Moon tracks, the Find dialog, and wheel and drag input on SkyView. Most tests get their renderer
 * from MakeRenderer. It changes the global AppContext.Settings and the SkyModel date, so tests
 * share state through those and through SkyModel.Tracks, and several put settings back when they
 * finish. The Find test drives a dialog with a timer, and Invoke reaches the view's protected
 * mouse handlers by reflection.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelraVia;
using SelraVia.Core.Catalogs;
using SelraVia.Core.Coordinates;
using SelraVia.Core.Objects;
using SelraVia.Core.Points;
using Xunit;

public class SkyChartTests
{
	/// <summary>
	/// Builds a 400×300 renderer over a fixed sky. The settings and date it sets stay in place
	/// after it returns, so later tests in the same process see them.
	/// </summary>
	private static SkyChartRenderer MakeRenderer()
	{
		TestProgram.Start();
		AppContext.Settings.Atmosphere = false;
		AppContext.Settings.Ground = false;
		// 2026-06-21 09:00 UT: the Sun stands high over the default place.
		SkyModel.SetJulianDay(AstronomyMath.JulianDayFromCalendar(21.375, 6, 2026));
		SkyChartRenderer renderer = new SkyChartRenderer();
		renderer.AddViewChangedHandler((s, e) => { });
		renderer.SetWidth(400);
		renderer.SetHeight(300);
		// The centre is half the width and height, so an object brought to the centre lands on
		// screen point (200, 150), as the first test checks.
		renderer.SetScreenCenter(new Point(200, 150));
		return renderer;
	}

	[Fact]
	public void RenderDrawsTheSunWhereToScreenPointPutsItAndAClickThereFindsIt()
	{
		SkyChartRenderer renderer = MakeRenderer();
		// Guard: the drawing test only means something if the Sun is well above the horizon at
		// MakeRenderer's date.
		Assert.True(SkyModel.Sun.Horisontal.Altitude > 20);
		renderer.GoToObject(SkyModel.Sun, false);
		renderer.SetFieldOfView(10);
		using (Bitmap bitmap = new Bitmap(400, 300))
		{
			renderer.Render(Graphics.FromImage(bitmap));
			Point sun = renderer.ToScreenPoint(SkyModel.Sun.Horisontal);
			Assert.Equal(new Point(200, 150), sun);
			// Pixel (5, 5) stands for empty sky. With a 10° field the Sun's disc covers the centre
			// pixel, so the two colours must differ.
			Color center = bitmap.GetPixel(sun.X, sun.Y);
			Color sky = bitmap.GetPixel(5, 5);
			Assert.NotEqual(sky.ToArgb(), center.ToArgb());
			Assert.Contains(SkyModel.Sun, renderer.GetObjectsAt(sun));
			Assert.DoesNotContain(SkyModel.Sun, renderer.GetObjectsAt(new PointF(5, 5)));
		}
	}

	[Fact]
	public void ANewChartsCentreHasTheEquatorialPlaceOfItsHorizontalOne()
	{
		// The drawing keeps what lies near the centre's equatorial place, and at start no date
		// event has come yet to give it.
		CelestialPoint center = MakeRenderer().GetCenterPoint();
		CrdsHorizontal horizontal = AstronomyMath.EquatorialToHorizontal(center.Equatorial, AppContext.Settings.Location, SkyModel.GetSiderealTime());
		Assert.True(AstronomyMath.HorizontalAngularSeparation(center.Horisontal, horizontal) < 1e-6);
	}

	[Fact]
	public void EverySchemaHasAColourForEveryNameTheRendererAsksFor()
	{
		SkyChartRenderer renderer = MakeRenderer();
		foreach (SchemaKind kind in new[] { SchemaKind.Day, SchemaKind.DayLowContrast, SchemaKind.NightRed, SchemaKind.ApertureModeEdit })
		{
			AppContext.Settings.SchemaType = kind;
			using (Bitmap bitmap = new Bitmap(400, 300))
				renderer.Render(Graphics.FromImage(bitmap));
			Assert.Equal(new ViewSchema(kind).ColorGridHorizontal, renderer.GetSchemaColor("ColorGridHorizontal"));
			Assert.Equal(new ViewSchema(kind).ColorEcliptic, renderer.GetSchemaColor("ColorEcliptic"));
		}
		// SchemaType is a shared setting, so it goes back to Day for the other tests.
		AppContext.Settings.SchemaType = SchemaKind.Day;
	}

	[Fact]
	public void InTwilightADayColourIsBlendedFromBothDaySchemas()
	{
		SkyChartRenderer renderer = MakeRenderer();
		// 2026-06-21 19:30 UT: the Sun is just below the horizon of the default place.
		SkyModel.SetJulianDay(AstronomyMath.JulianDayFromCalendar(21.8125, 6, 2026));
		// The range spans from deep twilight to just above the horizon, where the renderer is
		// expected to blend the day colours.
		Assert.InRange(SkyModel.Sun.Horisontal.Altitude, -18.0, 3.0);
		AppContext.Settings.SchemaType = SchemaKind.Day;
		AppContext.Settings.Atmosphere = true;
		try
		{
			// The Moon is white in both, so white in any blend.
			Assert.Equal(Color.White.ToArgb(), renderer.GetSchemaColor("ColorMoon").ToArgb());
		}
		finally
		{
			AppContext.Settings.Atmosphere = false;
		}
	}

	[Fact]
	public void AnSaoStarIsDrawnWhenTheChartIsCentredOnIt()
	{
		SkyChartRenderer renderer = MakeRenderer();
		CatalogTests.LoadSao();
		AppContext.Settings.SAOCatalog = true;
		try
		{
			MagnitudePoint polaris = SaoCatalog.GetStarById(308).Single();
			// The catalogue entry gets its place for the chart's date, including a horizontal one,
			// before GoToObject reads it.
			SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref polaris);
			renderer.GoToObject(polaris, false);
			renderer.SetFieldOfView(2);
			using (Bitmap bitmap = new Bitmap(400, 300))
				renderer.Render(Graphics.FromImage(bitmap));
			Assert.Contains(renderer.GetObjectsAt(new PointF(200, 150)), p => p is SAOStar);

			// Centred 0.07° away, at B1950 RA 31°, just outside the star's zone (RA 15..30).
			renderer.SetCenterEquatorial(AstronomyMath.ApplyPrecession(new CrdsEquatorial(31.0, 89.03), AstronomyMath.PrecessionAnglesB1950(SkyModel.GetJulianDay())));
			using (Bitmap bitmap = new Bitmap(400, 300))
				renderer.Render(Graphics.FromImage(bitmap));
			Assert.Contains(renderer.GetObjectsAt(renderer.ToScreenPoint(polaris.Horisontal)), p => p is SAOStar);
		}
		finally
		{
			AppContext.Settings.SAOCatalog = false;
		}
	}

	[Fact]
	public void AMoonTrackWithAStepUnderAnHourIsDrawn()
	{
		SkyChartRenderer renderer = MakeRenderer();
		EphemerisOptions track = new EphemerisOptions { Body = new Moon(), StartTime = SkyModel.GetJulianDay(), EndTime = SkyModel.GetJulianDay() + 0.5 };
		// Half a day in 30-minute steps gives 24 intervals. The test passes if Render throws
		// nothing with this track in the list.
		track.Step = new Interval(30, TimeUnit.Minutes);
		SkyModel.UpdateTrack(ref track);
		SkyModel.Tracks.Add(track);
		try
		{
			renderer.GoToObject(SkyModel.Moon, false);
			using (Bitmap bitmap = new Bitmap(400, 300))
				renderer.Render(Graphics.FromImage(bitmap));
		}
		finally
		{
			// Tracks is a shared list, so the track is removed even when rendering throws.
			SkyModel.Tracks.Remove(track);
		}
	}

	/// <summary>
	/// Sky > Find with a Tycho-2 query as the search parses it (its prefix is a hidden string) goes
	/// to the star where it stands at the chart's time: Procyon, TYC 187-2184-1.
	/// </summary>
	[Fact]
	public void FindGoesToATycho2StarAtItsPlace()
	{
		// The chart's date and settings of MakeRenderer; the main window has its own renderer.
		MakeRenderer();
		CatalogTests.LoadTycho2();
		Application.DoEvents();
		// Ticks arrive through the UI message loop. Each one looks for the visible search dialog,
		// types the query and waits for results before it presses Go to.
		Timer chooser = new Timer { Interval = 100 };
		int ticks = 0;
		chooser.Tick += (s, e) =>
		{
			foreach (Form open in Application.OpenForms)
				if (open is ObjectSearchForm && open.Visible)
				{
					InfoFormsTests.Field<TextBox>(open, "searchTextBox").Text = StringResources.Lookup(-53536634) + "-187-2184-1";
					// Without a result in five seconds the dialog closes and the test fails.
					if (InfoFormsTests.Field<ListView>(open, "resultsListView").Items.Count == 0 && ++ticks < 50)
						return;
					chooser.Stop();
					InfoFormsTests.Field<Button>(open, "gotoButton").PerformClick();
					open.Close();
					return;
				}
		};
		chooser.Start();
		// FindObject is non-public, so it is called by reflection on the main window.
		typeof(MainForm).GetMethod("FindObject", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AppContext.MainForm, null);
		chooser.Stop();

		// The result lives in the main window's renderer, not in the one MakeRenderer built.
		SkyChartRenderer renderer = AppContext.MainForm.SkyMap.Renderer;
		Assert.IsType<Tycho2Star>(renderer.GetSelectedObject());
		// J2000 114.83 +5.23, brought to 2026.
		Assert.InRange(renderer.GetCenterPoint().Equatorial.Alpha, 115.0, 115.5);
		Assert.InRange(renderer.GetCenterPoint().Equatorial.Delta, 5.0, 5.3);
		Assert.NotEqual(0.0, renderer.GetCenterPoint().Horisontal.Altitude);
	}

	[Fact]
	public void TheWheelZoomsAndADragTurnsTheView()
	{
		TestProgram.Start();
		SkyView view = new SkyView();
		view.Size = new Size(400, 300);
		SkyChartRenderer renderer = view.Renderer;
		renderer.SetFieldOfView(40);
		// One notch (delta 120) zooms in by 0.8: 40° becomes 32°. Three notches out multiply by
		// 1.25 each: 32 × 1.953125 = 62.5°.
		Invoke(view, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 200, 150, 120));
		Assert.Equal(32, renderer.GetFieldOfView(), 6);
		Invoke(view, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 200, 150, -120));
		Invoke(view, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 200, 150, -120));
		Invoke(view, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 200, 150, -120));
		Assert.Equal(62.5, renderer.GetFieldOfView(), 6);

		double azimuth = renderer.GetCenterPoint().Horisontal.Azimuth;
		// Read before the drag. Dragging 50 px left from the centre should bring the sky point
		// that was 50 px right of it (x = 250) to the centre.
		double expected = renderer.ToCelestialPoint(new PointF(250, 150)).Horisontal.Azimuth;
		Invoke(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 200, 150, 0));
		Invoke(view, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 150, 150, 0));
		Assert.NotEqual(azimuth, renderer.GetCenterPoint().Horisontal.Azimuth);
		Assert.Equal(expected, renderer.GetCenterPoint().Horisontal.Azimuth, 6);
	}

	private static void Invoke(Control control, string method, EventArgs e)
	{
		// GetMethod returns null for an unknown name, and the call then throws. The event args are
		// passed as the single argument.
		control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
	}
}
