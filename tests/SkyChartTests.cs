using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SelraVia;
using Xunit;

public class SkyChartTests
{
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
		renderer.SetScreenCenter(new Point(200, 150));
		return renderer;
	}

	[Fact]
	public void RenderDrawsTheSunWhereToScreenPointPutsItAndAClickThereFindsIt()
	{
		SkyChartRenderer renderer = MakeRenderer();
		Assert.True(SkyModel.Sun.Horisontal.Altitude > 20);
		renderer.GoToObject(SkyModel.Sun, false);
		renderer.SetFieldOfView(10);
		using (Bitmap bitmap = new Bitmap(400, 300))
		{
			renderer.Render(Graphics.FromImage(bitmap));
			Point sun = renderer.ToScreenPoint(SkyModel.Sun.Horisontal);
			Assert.Equal(new Point(200, 150), sun);
			Color center = bitmap.GetPixel(sun.X, sun.Y);
			Color sky = bitmap.GetPixel(5, 5);
			Assert.NotEqual(sky.ToArgb(), center.ToArgb());
			Assert.Contains(SkyModel.Sun, renderer.GetObjectsAt(sun));
			Assert.DoesNotContain(SkyModel.Sun, renderer.GetObjectsAt(new PointF(5, 5)));
		}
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
			Assert.Equal(new ViewSchema(kind).ColorGridHorizontal, renderer.GetSchemaColor("colorGrid"));
			Assert.Equal(new ViewSchema(kind).ColorEcliptic, renderer.GetSchemaColor("colorHorizon"));
		}
		AppContext.Settings.SchemaType = SchemaKind.Day;
	}

	[Fact]
	public void TheWheelZoomsAndADragTurnsTheView()
	{
		TestProgram.Start();
		SkyView view = new SkyView();
		view.Size = new Size(400, 300);
		SkyChartRenderer renderer = view.Renderer;
		renderer.SetFieldOfView(40);
		Invoke(view, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 200, 150, 120));
		Assert.Equal(32, renderer.GetFieldOfView(), 6);
		Invoke(view, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 200, 150, -120));
		Invoke(view, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 200, 150, -120));
		Invoke(view, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 200, 150, -120));
		Assert.Equal(62.5, renderer.GetFieldOfView(), 6);

		double azimuth = renderer.GetCenterPoint().Horisontal.Azimuth;
		double expected = renderer.ToCelestialPoint(new PointF(250, 150)).Horisontal.Azimuth;
		Invoke(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 200, 150, 0));
		Invoke(view, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 150, 150, 0));
		Assert.NotEqual(azimuth, renderer.GetCenterPoint().Horisontal.Azimuth);
		Assert.Equal(expected, renderer.GetCenterPoint().Horisontal.Azimuth, 6);
	}

	private static void Invoke(Control control, string method, EventArgs e)
	{
		control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
	}
}
