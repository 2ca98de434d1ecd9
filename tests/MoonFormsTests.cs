using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The Moon calendar and the Jupiter-moon chart, read back from the images they draw.
/// </summary>
public class MoonFormsTests
{
	[Fact]
	public void CalendarMarksThePrincipalPhasesOfJanuary2024()
	{
		TestProgram.Start();
		var form = new MoonCalendarForm();
		// 2024 January 15, 12h UT; the calendar shows the local month holding it.
		Find<ToolStripHostItem>(form).GetHostedControl().SetJulianDate(2460325.0);
		var image = (Bitmap)Find<PictureBox>(form).Image;

		// Published phases (UT): last quarter Jan 4 03:30, new Moon Jan 11 11:57, first quarter
		// Jan 18 03:52, full Moon Jan 25 17:54. Their times are written in white, and only they are.
		// January 1 is a Monday, the first column; cells are 96 pixels below a 70-pixel header.
		var marked = new List<int>();
		for (int day = 1; day <= 31; day++)
		{
			Point cell = new Point(3 + (day - 1) % 7 * 96, 70 + (day - 1) / 7 * 96);
			bool white = false;
			for (int x = cell.X + 1; x < cell.X + 95 && !white; x++)
				for (int y = cell.Y + 1; y < cell.Y + 95 && !white; y++)
				{
					Color c = image.GetPixel(x, y);
					white = c.R > 230 && c.G > 230 && c.B > 230;
				}
			if (white)
				marked.Add(day);
		}
		Assert.Equal(new[] { 4, 11, 18, 25 }, marked);

		// The phase disc (centre 75, 21 in the cell) is dark at the new Moon and lit at the full.
		Assert.True(image.GetPixel(3 + 3 * 96 + 75, 70 + 96 + 21).R < 50);
		Assert.True(image.GetPixel(3 + 3 * 96 + 75, 70 + 3 * 96 + 21).R > 150);
		form.Dispose();
	}

	[Fact]
	public void CalendarRiseAndSetAreWhereTheMoonCrossesTheHorizon()
	{
		TestProgram.Start();
		// 2024 January 1-7 at the default place; near the last quarter the Moon rises about an hour
		// later each night, so one local day (January 3) has no rise.
		Observer place = AppContext.Settings.Location;
		var noRise = new List<int>();
		for (int day = 1; day <= 7; day++)
		{
			double midnight = AstronomyMath.JulianDayOfDate(AppContext.Settings.LocalToUniversalTime(new CalendarDate(day, 1, 2024)));
			OrbitalElements2 events = SkyModel.ComputeRiseSet(midnight + 0.5, new SelraVia.Core.Objects.Moon());
			foreach (double jd in new[] { events.Rise, events.Set })
			{
				if (jd == 0.0)
					continue;
				Assert.InRange(jd, midnight, midnight + 1.0);
				MagnitudePoint moon = new SelraVia.Core.Objects.Moon();
				SkyModel.UpdatePosition(jd, ref moon);
				double altitude = AstronomyMath.EquatorialToHorizontal(moon.Equatorial, place, AstronomyMath.GreenwichMeanSiderealTime(jd)).Altitude;
				Assert.InRange(altitude, -0.7 - 0.3, -0.7 + 0.3);
			}
			if (events.Rise == 0.0)
				noRise.Add(day);
		}
		Assert.Equal(new[] { 3 }, noRise);
	}

	[Fact]
	public void ChartDrawsIoWhereMoonPositionsAndMeeusPutIt()
	{
		TestProgram.Start();
		var form = new MoonChartForm();
		// Meeus example 44.a: 1992 December 16, 0h UT, Io at X = -3.44 Jupiter radii.
		double jd = 2448972.5;
		Find<ToolStripHostItem>(form).GetHostedControl().SetJulianDate(jd);
		var image = (Bitmap)Find<PictureBox>(form).Image;

		double begin = AstronomyMath.JulianDayOfDate(AppContext.Settings.LocalToUniversalTime(new CalendarDate(1, 12, 1992)));
		double hours = Math.Round((jd - begin) * 24.0);
		Assert.Equal(jd, begin + hours / 24.0, 6);
		// The quick theory agrees with the example to a few hundredths of a radius.
		double io = MoonPositions.GetGalileanMoonPositionsSimple(jd)[0].Rectangular.X;
		Assert.InRange(io, -3.44 - 0.03, -3.44 + 0.03);

		// Hourly samples 25/24 pixel apart below a 60-pixel header; 5 pixels per radius from the
		// centre line at 25 + 320/2. The chart's own precision is a pixel, 0.2 radius.
		int row = (int)(25 * hours / 24.0 + 60);
		double expected = 25 + 160 + io * 5;
		var orange = Enumerable.Range(0, image.Width).Where(x =>
		{
			Color c = image.GetPixel(x, row);
			return c.R > 200 && c.G > c.B + 60 && c.B < 180;
		}).ToList();
		Assert.Contains(orange, x => Math.Abs(x - expected) <= 2);
		Assert.Contains(orange, x => Math.Abs(x - (25 + 160 - 3.44 * 5)) <= 2);
		form.Dispose();
	}

	[Fact]
	public void NextAndPreviousMonthCrossTheYearEnd()
	{
		TestProgram.Start();
		var forms = new Form[] { new MoonCalendarForm(), new MoonChartForm() };
		foreach (Form form in forms)
		{
			TimeDisplayControl time = Find<ToolStripHostItem>(form).GetHostedControl();
			ToolStrip strip = Find<ToolStrip>(form);
			var prev = (ToolStripButton)strip.Items[0];
			var next = (ToolStripButton)strip.Items[2];
			time.SetJulianDate(AstronomyMath.JulianDayOfDate(AppContext.Settings.LocalToUniversalTime(new CalendarDate(15.5, 12, 2026))));

			next.PerformClick();
			AssertLocalFirst(time, 1, 2027);
			prev.PerformClick();
			AssertLocalFirst(time, 12, 2026);
			prev.PerformClick();
			AssertLocalFirst(time, 11, 2026);
			form.Dispose();
		}
	}

	private static void AssertLocalFirst(TimeDisplayControl time, int month, int year)
	{
		CalendarDate local = AppContext.Settings.UniversalToLocalTime(new CalendarDate(time.GetJulianDate()));
		Assert.Equal(new[] { year, month }, new[] { local.GetYear(), local.GetMonth() });
		Assert.Equal(1.0, local.GetDay(), 6);
	}

	private static T Find<T>(Control parent) where T : class
	{
		foreach (Control child in parent.Controls)
		{
			var strip = child as ToolStrip;
			if (typeof(T) == typeof(ToolStripHostItem) && strip != null)
				return strip.Items.OfType<T>().FirstOrDefault();
			T found = child as T ?? Find<T>(child);
			if (found != null)
				return found;
		}
		return null;
	}
}
