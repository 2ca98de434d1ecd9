/*
 * Draws a sky chart onto any GDI+ Graphics. Render fills the sky colour and then stacks layers in
 * a fixed order, from Milky Way, grids and constellation features through deep-sky objects, stars,
 * tracks, comets, planets, asteroids, meteors, Sun, Moon and satellites, to selection rings,
 * ground, legend and overlays, so later layers cover earlier ones. Sky positions reach the screen
 * through ToScreenPoint, an azimuthal equidistant projection about centerPoint's horizontal
 * coordinates, and ToHorizontal inverts it for mouse input. Each draw method that places an object
 * adds it to visibleObjects, which Render clears first and GetObjectsAt searches. Colours are read
 * by property name from per-schema ViewSchema objects and, in the Day schema, blended by Sun
 * altitude.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SelraVia;
using SelraVia.Core;
using SelraVia.Core.Catalogs;
using SelraVia.Core.Coordinates;
using SelraVia.Core.Objects;
using SelraVia.Core.Points;

/// <summary>
/// One instance owns one view. Its centre, field, pixel size and selection live in fields that
/// every draw method reads, so PrintPage and RenderToImage reuse the same state at another size.
/// </summary>
public sealed class SkyChartRenderer
{
	/// <summary>
	/// Degrees by which ToScreenPoint and ToHorizontal turn the projected plane about screenCenter.
	/// Both use the same angle, so a point and its inverse agree.
	/// </summary>
	private double viewRotation;
	/// <summary>
	/// Pixel position of the projection origin; ToScreenPoint returns it for the centre point
	/// itself. DrawFieldCircle and DrawWaitMessage centre on viewWidth / 2 and viewHeight / 2
	/// instead, so they line up with it only while it is the middle of the view.
	/// </summary>
	private Point screenCenter;
	/// <summary>
	/// Sky point at the view centre. The projection uses its horizontal coordinates, while culling
	/// by AngularSeparation uses its equatorial ones, so both must describe the same place;
	/// OnDateChanged and the navigation methods keep them in step.
	/// </summary>
	private CelestialPoint centerPoint;
	/// <summary>
	/// Angle in degrees from the centre to the left or right edge: ToScreenPoint maps fieldOfView
	/// degrees to viewWidth / 2 pixels, so the default 90 makes the full width span 180 degrees.
	/// Star limits, grid density, label rules and catalogue choice all switch on this value.
	/// </summary>
	private double fieldOfView;
	private int viewWidth;
	private int viewHeight;
	/// <summary>
	/// When set, Render leaves out the Milky Way, grids, constellation borders and tracks; every
	/// other layer still draws.
	/// </summary>
	private bool skyHidden;
	/// <summary>
	/// Object ringed by DrawSelection; it is set through SelectObject, which also feeds
	/// RecentObjects.
	/// </summary>
	private MagnitudePoint selectedObject;
	/// <summary>
	/// Object the view follows after TrackTarget. DrawSelection gives it a blue ring and skips the
	/// red selection ring when it is also the selected object.
	/// </summary>
	private MagnitudePoint targetObject;
	/// <summary>
	/// Mars and Jupiter textures cut for one central meridian by GetPlanetImage. The whole-degree
	/// meridian is stored in the image Tag and compared on the next call, so a texture is rebuilt
	/// only when that degree changes.
	/// </summary>
	private Image marsImage;
	private Image jupiterImage;
	/// <summary>
	/// Combined delegate behind AddViewChangedHandler and RemoveViewChangedHandler; SelectObject
	/// invokes it directly.
	/// </summary>
	private EventHandler viewChanged;
	/// <summary>
	/// One ViewSchema per SchemaKind, filled in the constructor. GetSchemaColor indexes it by the
	/// current setting and by DayLowContrast, so all four kinds must stay present.
	/// </summary>
	private Dictionary<SchemaKind, ViewSchema> schemas = new Dictionary<SchemaKind, ViewSchema>();
	/// <summary>
	/// Eight horizon points at 45-degree azimuth steps, labelled by DrawDirections.
	/// </summary>
	private CrdsHorizontal[] directions = new CrdsHorizontal[8];
	/// <summary>
	/// Objects passed to SelectObject, each added once by PointComparer equality, in selection
	/// order; 10 is only the starting capacity of the queue.
	/// </summary>
	public Queue<MagnitudePoint> RecentObjects = new Queue<MagnitudePoint>(10);
	/// <summary>
	/// Objects drawn in the last Render, in draw order. GetObjectsAt tests a press against these
	/// only, so an object that was culled or hidden cannot be picked.
	/// </summary>
	private List<MagnitudePoint> visibleObjects = new List<MagnitudePoint>();
	public SkyChartRenderer()
	{
		// Registers OnDateChanged with the sky model, so whenever the date moves the centre keeps
		// its altitude and azimuth and its right ascension and declination are recomputed.
		SkyModel.SubscribeDateChanged(OnDateChanged);
		schemas.Add(SchemaKind.Day, new ViewSchema(SchemaKind.Day));
		schemas.Add(SchemaKind.DayLowContrast, new ViewSchema(SchemaKind.DayLowContrast));
		schemas.Add(SchemaKind.NightRed, new ViewSchema(SchemaKind.NightRed));
		schemas.Add(SchemaKind.ApertureModeEdit, new ViewSchema(SchemaKind.ApertureModeEdit));
		// The view starts with a 90-degree half-width, looking at altitude 0 and azimuth 0.
		fieldOfView = 90.0;
		centerPoint = new CelestialPoint();
		centerPoint.Horisontal.Altitude = 0.0;
		centerPoint.Horisontal.Azimuth = 0.0;
		for (var num = 0; num < 8; num++)
		{
			directions[num] = new CrdsHorizontal();
			directions[num].Altitude = 0.0;
			// Integer arithmetic gives 0, 45, 90 and so on up to 315; the same index later selects
			// the Direction{i} translation key.
			directions[num].Azimuth = num * 360 / 8;
		}
		// The centre's equatorial place, which the drawing reads, comes from its horizontal one at
		// the sky's time; the sky is built before the renderer, so no date event has given it yet.
		OnDateChanged(this, EventArgs.Empty);
	}
	/// <summary>
	/// Marks the true field of the selected telescope, eyepiece and Barlow lens as a circle about
	/// the view middle, with four ticks on its axes and an optional size label. Nothing is drawn
	/// unless the setting is on and both an eyepiece and a telescope are chosen.
	/// </summary>
	private void DrawFieldCircle(Graphics g)
	{
		if (!AppContext.Settings.FieldCircle)
		{
			return;
		}
		if (AppContext.Settings.SelectedEyepiece == null || AppContext.Settings.SelectedTelescope == null)
		{
			return;
		}
		var num = RateCalculator.ComputeFieldOfView(AppContext.Settings.SelectedTelescope, AppContext.Settings.SelectedEyepiece, AppContext.Settings.BarlowLens);
		// Circle diameter in pixels at projection scale. Example: a 0.5-degree field with
		// fieldOfView 1 and viewWidth 800 gives 0.5 / 1 * 800 / 2 = 200 pixels.
		var num2 = (float)(num / GetFieldOfView() * viewWidth / 2.0);
		var pen = new Pen(GetSchemaColor("ColorFieldCircle"));
		var num3 = 10.0;
		var num4 = 4.0;
		// A circle narrower than 10 pixels gets ticks from its edge out to 10 pixels from the
		// middle, so the mark stays visible. A larger circle gets 4-pixel ticks pointing outward
		// from its edge.
		if (num2 < num3)
		{
			g.DrawLine(pen, (float)(viewWidth / 2 - num2 / 2f), (float)(viewHeight / 2), (float)(viewWidth / 2 - num3), (float)(viewHeight / 2));
			g.DrawLine(pen, (float)(viewWidth / 2 + num2 / 2f), (float)(viewHeight / 2), (float)(viewWidth / 2 + num3), (float)(viewHeight / 2));
			g.DrawLine(pen, (float)(viewWidth / 2), (float)(viewHeight / 2 - num2 / 2f), (float)(viewWidth / 2), (float)(viewHeight / 2 - num3));
			g.DrawLine(pen, (float)(viewWidth / 2), (float)(viewHeight / 2 + num2 / 2f), (float)(viewWidth / 2), (float)(viewHeight / 2 + num3));
		}
		else
		{
			g.DrawLine(pen, (float)(viewWidth / 2 - num2 / 2f), (float)(viewHeight / 2), (float)(viewWidth / 2 - num2 / 2f - num4), (float)(viewHeight / 2));
			g.DrawLine(pen, (float)(viewWidth / 2 + num2 / 2f), (float)(viewHeight / 2), (float)(viewWidth / 2 + num2 / 2f + num4), (float)(viewHeight / 2));
			g.DrawLine(pen, (float)(viewWidth / 2), (float)(viewHeight / 2 - num2 / 2f), (float)(viewWidth / 2), (float)(viewHeight / 2 - num2 / 2f - num4));
			g.DrawLine(pen, (float)(viewWidth / 2), (float)(viewHeight / 2 + num2 / 2f), (float)(viewWidth / 2), (float)(viewHeight / 2 + num2 / 2f + num4));
		}
		g.DrawEllipse(pen, viewWidth / 2 - num2 / 2f, viewHeight / 2 - num2 / 2f, num2, num2);
		if (AppContext.Settings.FieldCircleLabel)
		{
			// The field is in degrees, so 3600 times it is handed to the shared formatter as
			// arc-seconds.
			var text = AppContext.FormatArcSeconds(3600.0 * num);
			g.DrawString(text, new Font("Tahoma", 8f, FontStyle.Regular), pen.Brush, viewWidth / 2 + num2 / 2f * 0.7f, viewHeight / 2 + num2 / 2f * 0.7f);
		}
	}
	/// <summary>
	/// Draws up to four reference systems as dashed curves, each under its own setting:
	/// altitude-azimuth circles and meridians, equatorial circles and hour lines, the ecliptic, and
	/// the galactic equator. Every line is walked point by point, and points too far from the
	/// centre are dropped. The first dropped point splits the rest into a second curve, so a line
	/// leaving the view is not joined straight across the gap. The shared lists and flag are
	/// cleared after each line.
	/// </summary>
	private void DrawGrids(Graphics g)
	{
		var list = new List<PointF>();
		var list2 = new List<PointF>();
		// flag turns true at the first dropped point of a line; from then on, kept points go to
		// list2 instead of list.
		var flag = false;
		// Multiple of fieldOfView beyond which grid points are dropped, chosen from the full width
		// 2 * fieldOfView: 1.5 above 50 degrees, 5 under 50 and 10 under 10. Exactly 50 leaves the
		// previous value. Example: fieldOfView 20 gives a width of 40, factor 5 and a cutoff of
		// 100 degrees, so narrow views keep long stretches of each line.
		var num = 1.5;
		if (AppContext.Settings.GridHorizontal)
		{
			var pen = new Pen(GetSchemaColor("ColorGridHorizontal"));
			pen.DashStyle = DashStyle.Dash;
			var font = new Font("Tahoma", 7f, FontStyle.Italic);
			var stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Far;
			stringFormat.LineAlignment = StringAlignment.Far;
			// Rows of HorizontalGrid: 19 values of i, each drawn as one curve through its 25
			// points along j.
			for (var i = 0; i < 19; i++)
			{
				for (var j = 0; j < 25; j++)
				{
					var num2 = AstronomyMath.HorizontalAngularSeparation(SkyModel.HorizontalGrid[i, j].Horisontal, centerPoint.Horisontal);
					if (2.0 * GetFieldOfView() > 50.0)
					{
						num = 1.5;
					}
					if (2.0 * GetFieldOfView() < 50.0)
					{
						num = 5.0;
					}
					if (2.0 * GetFieldOfView() < 10.0)
					{
						num = 10.0;
					}
					// Points at or past the cutoff are never projected; the curve resumes in list2
					// at the next point within it.
					if (num2 >= num * GetFieldOfView())
					{
						flag = true;
						continue;
					}
					// Only points inside the cutoff reach the projection, and each goes to the run
					// chosen by flag.
					var pointF = (PointF)ToScreenPoint(SkyModel.HorizontalGrid[i, j].Horisontal);
					if (!flag)
					{
						list.Add(pointF);
					}
					else
					{
						list2.Add(pointF);
					}
					// Pole marks are small crosses at the j == 0 point of rows 0 and 18, each with
					// a translated label.
					if (AppContext.Settings.GridHorizontalPoles && j == 0)
					{
						g.DrawLine(pen, pointF.X - 3f, pointF.Y, pointF.X + 3f, pointF.Y);
						g.DrawLine(pen, pointF.X, pointF.Y - 3f, pointF.X, pointF.Y + 3f);
						if (i == 0)
						{
							g.DrawString(AppContext.Translator.Translate("Grid_North"), font, pen.Brush, pointF.X, pointF.Y);
						}
						if (i == 18)
						{
							g.DrawString(AppContext.Translator.Translate("Grid_South"), font, pen.Brush, pointF.X, pointF.Y);
						}
					}
				}
				// The two runs are copied into arrays for DrawCurve, which needs at least two
				// points, so a run of a single point is not drawn.
				var array = new PointF[list2.Count];
				var array2 = new PointF[list.Count];
				var num3 = 0;
				if (list2.Count > 0)
				{
					foreach (var item in list2)
					{
						array[num3++] = item;
					}
					if (list2.Count > 1)
					{
						g.DrawCurve(pen, array);
					}
				}
				num3 = 0;
				if (list.Count > 0)
				{
					foreach (var item2 in list)
					{
						array2[num3++] = item2;
					}
					if (list.Count > 1)
					{
						g.DrawCurve(pen, array2);
					}
				}
				// Resetting flag and both lists here starts the next line with an empty first run.
				flag = false;
				list2.Clear();
				list.Clear();
			}
			// Columns of the same grid: 24 values of j, each a curve down the 19 rows. Points at
			// exactly +90 or -90 altitude are left out of these curves.
			for (var j = 0; j < 24; j++)
			{
				for (var i = 0; i < 19; i++)
				{
					var num2 = AstronomyMath.HorizontalAngularSeparation(SkyModel.HorizontalGrid[i, j].Horisontal, centerPoint.Horisontal);
					if (2.0 * GetFieldOfView() > 50.0)
					{
						num = 1.5;
					}
					if (2.0 * GetFieldOfView() < 50.0)
					{
						num = 5.0;
					}
					if (2.0 * GetFieldOfView() < 10.0)
					{
						num = 10.0;
					}
					if (num2 >= num * GetFieldOfView())
					{
						flag = true;
						continue;
					}
					var pointF = (PointF)ToScreenPoint(SkyModel.HorizontalGrid[i, j].Horisontal);
					// Labels go on inner rows only, since i % 18 > 0 skips rows 0 and 18. At
					// fieldOfView 45 or more they appear only on even rows and every fourth
					// column. The altitude text gets a plus sign on rows below 9, and the azimuth
					// text is aligned right and bottom against the same point.
					if (AppContext.Settings.GridHorizontalLabels && i % 18 > 0 && (GetFieldOfView() < 45.0 || (i % 2 == 0 && j % 4 == 0)))
					{
						g.DrawString($"{(int)SkyModel.HorizontalGrid[i, j].Horisontal.Altitude}Deg {((i < 9) ? "+" : string.Empty)}", font, pen.Brush, pointF.X, pointF.Y);
						g.DrawString($"{(int)SkyModel.HorizontalGrid[i, j].Horisontal.Azimuth}Deg", font, pen.Brush, pointF.X, pointF.Y, stringFormat);
					}
					if (!flag)
					{
						if (SkyModel.HorizontalGrid[i, j].Horisontal.Altitude != 90.0 && SkyModel.HorizontalGrid[i, j].Horisontal.Altitude != -90.0)
						{
							list.Add(pointF);
						}
					}
					else if (SkyModel.HorizontalGrid[i, j].Horisontal.Altitude != 90.0 && SkyModel.HorizontalGrid[i, j].Horisontal.Altitude != -90.0)
					{
						list2.Add(pointF);
					}
				}
				var array = new PointF[list2.Count];
				var array2 = new PointF[list.Count];
				var num3 = 0;
				if (list2.Count > 0)
				{
					foreach (var item in list2)
					{
						array[num3++] = item;
					}
					if (list2.Count > 1)
					{
						g.DrawCurve(pen, array);
					}
				}
				num3 = 0;
				if (list.Count > 0)
				{
					foreach (var item2 in list)
					{
						array2[num3++] = item2;
					}
					if (list.Count > 1)
					{
						g.DrawCurve(pen, array2);
					}
				}
				flag = false;
				list2.Clear();
				list.Clear();
			}
		}
		// Equatorial grid: culling compares equatorial coordinates, while the screen point comes
		// from each node's stored horizontal coordinates, so the grid must hold both for the
		// current time.
		if (AppContext.Settings.GridEquatorial)
		{
			var pen2 = new Pen(GetSchemaColor("ColorGridEquatorial"));
			pen2.DashStyle = DashStyle.Dash;
			var font2 = new Font("Tahoma", 7f, FontStyle.Italic);
			var stringFormat2 = new StringFormat();
			stringFormat2.Alignment = StringAlignment.Far;
			stringFormat2.LineAlignment = StringAlignment.Far;
			for (var k = 0; k < 19; k++)
			{
				for (var l = 0; l < 25; l++)
				{
					var num2 = AstronomyMath.AngularSeparation(SkyModel.EquatorialGrid[k, l].Equatorial, centerPoint.Equatorial);
					if (2.0 * GetFieldOfView() > 50.0)
					{
						num = 1.5;
					}
					if (2.0 * GetFieldOfView() < 50.0)
					{
						num = 5.0;
					}
					if (2.0 * GetFieldOfView() < 10.0)
					{
						num = 10.0;
					}
					if (num2 >= num * GetFieldOfView())
					{
						flag = true;
						continue;
					}
					var pointF2 = (PointF)ToScreenPoint(SkyModel.EquatorialGrid[k, l].Horisontal);
					// Same thinning rule as the horizontal labels. Declination is printed as
					// stored, and right ascension is divided by 15 to give hours.
					if (AppContext.Settings.GridEquatorialLabels && k % 18 > 0 && (GetFieldOfView() < 45.0 || (k % 2 == 0 && l % 4 == 0)))
					{
						g.DrawString($"{SkyModel.EquatorialGrid[k, l].Equatorial.Delta}Deg {((k < 9) ? "+" : string.Empty)}", font2, pen2.Brush, pointF2.X, pointF2.Y);
						g.DrawString($"{(SkyModel.EquatorialGrid[k, l].Equatorial.Alpha / 15.0)}{AppContext.Translator.Translate("Hour")}", font2, pen2.Brush, pointF2.X, pointF2.Y, stringFormat2);
					}
					if (!flag)
					{
						list.Add(pointF2);
					}
					else
					{
						list2.Add(pointF2);
					}
				}
				var array = new PointF[list2.Count];
				var array2 = new PointF[list.Count];
				var num3 = 0;
				if (list2.Count > 0)
				{
					foreach (var item3 in list2)
					{
						array[num3++] = item3;
					}
					if (list2.Count > 1)
					{
						g.DrawCurve(pen2, array);
					}
				}
				num3 = 0;
				if (list.Count > 0)
				{
					foreach (var item4 in list)
					{
						array2[num3++] = item4;
					}
					if (list.Count > 1)
					{
						g.DrawCurve(pen2, array2);
					}
				}
				flag = false;
				list2.Clear();
				list.Clear();
			}
			// Hour lines: all 25 columns are walked here, each down the 19 rows, leaving out nodes
			// at declination exactly +90 or -90.
			for (var l = 0; l < 25; l++)
			{
				for (var k = 0; k < 19; k++)
				{
					var num2 = AstronomyMath.AngularSeparation(SkyModel.EquatorialGrid[k, l].Equatorial, centerPoint.Equatorial);
					if (2.0 * GetFieldOfView() > 50.0)
					{
						num = 1.5;
					}
					if (2.0 * GetFieldOfView() < 50.0)
					{
						num = 5.0;
					}
					if (2.0 * GetFieldOfView() < 10.0)
					{
						num = 10.0;
					}
					if (num2 >= num * GetFieldOfView())
					{
						flag = true;
						continue;
					}
					var pointF2 = (PointF)ToScreenPoint(SkyModel.EquatorialGrid[k, l].Horisontal);
					if (!flag)
					{
						if (SkyModel.EquatorialGrid[k, l].Equatorial.Delta != 90.0 && SkyModel.EquatorialGrid[k, l].Equatorial.Delta != -90.0)
						{
							list.Add(pointF2);
						}
					}
					else if (SkyModel.EquatorialGrid[k, l].Equatorial.Delta != 90.0 && SkyModel.EquatorialGrid[k, l].Equatorial.Delta != -90.0)
					{
						list2.Add(pointF2);
					}
					// Celestial pole crosses go at the l == 0 node of rows 0 and 18.
					if (AppContext.Settings.GridEquatorialPoles && l == 0)
					{
						g.DrawLine(pen2, pointF2.X - 3f, pointF2.Y, pointF2.X + 3f, pointF2.Y);
						g.DrawLine(pen2, pointF2.X, pointF2.Y - 3f, pointF2.X, pointF2.Y + 3f);
						if (k == 0)
						{
							g.DrawString(AppContext.Translator.Translate("Grid_NorthPole"), font2, pen2.Brush, pointF2.X, pointF2.Y);
						}
						if (k == 18)
						{
							g.DrawString(AppContext.Translator.Translate("Grid_SouthPole"), font2, pen2.Brush, pointF2.X, pointF2.Y);
						}
					}
				}
				var array = new PointF[list2.Count];
				var array2 = new PointF[list.Count];
				var num3 = 0;
				if (list2.Count > 0)
				{
					foreach (var item5 in list2)
					{
						array[num3++] = item5;
					}
					if (list2.Count > 1)
					{
						g.DrawCurve(pen2, array);
					}
				}
				num3 = 0;
				if (list.Count > 0)
				{
					foreach (var item6 in list)
					{
						array2[num3++] = item6;
					}
					if (list.Count > 1)
					{
						g.DrawCurve(pen2, array2);
					}
				}
				flag = false;
				list2.Clear();
				list.Clear();
			}
		}
		// The ecliptic and the galactic equator are single 25-point lines, with the same cutoff
		// and the same split as the grids.
		if (AppContext.Settings.Ecliptic)
		{
			var pen3 = new Pen(GetSchemaColor("ColorEcliptic"));
			pen3.DashStyle = DashStyle.Dash;
			for (var num4 = 0; num4 < 25; num4++)
			{
				var num2 = AstronomyMath.AngularSeparation(SkyModel.EclipticPoints[num4].Equatorial, centerPoint.Equatorial);
				if (2.0 * GetFieldOfView() > 50.0)
				{
					num = 1.5;
				}
				if (2.0 * GetFieldOfView() < 50.0)
				{
					num = 5.0;
				}
				if (2.0 * GetFieldOfView() < 10.0)
				{
					num = 10.0;
				}
				if (num2 >= num * GetFieldOfView())
				{
					flag = true;
					continue;
				}
				var pointF3 = (PointF)ToScreenPoint(SkyModel.EclipticPoints[num4].Horisontal);
				if (!flag)
				{
					list.Add(pointF3);
				}
				else
				{
					list2.Add(pointF3);
				}
			}
			var array = new PointF[list2.Count];
			var array2 = new PointF[list.Count];
			var num5 = 0;
			if (list2.Count > 0)
			{
				foreach (var item7 in list2)
				{
					array[num5++] = item7;
				}
				if (list2.Count > 1)
				{
					g.DrawCurve(pen3, array);
				}
			}
			num5 = 0;
			if (list.Count > 0)
			{
				foreach (var item8 in list)
				{
					array2[num5++] = item8;
				}
				if (list.Count > 1)
				{
					g.DrawCurve(pen3, array2);
				}
			}
			flag = false;
			list2.Clear();
			list.Clear();
		}
		// Returning here ends DrawGrids, so anything placed after the galactic equator block would
		// be skipped whenever that setting is off.
		if (!AppContext.Settings.GalacticEquator)
		{
			return;
		}
		var pen4 = new Pen(GetSchemaColor("ColorGalacticEquator"));
		pen4.DashStyle = DashStyle.Dash;
		for (var num6 = 0; num6 < 25; num6++)
		{
			var num2 = AstronomyMath.AngularSeparation(SkyModel.GalacticEquatorPoints[num6].Equatorial, centerPoint.Equatorial);
			if (2.0 * GetFieldOfView() > 50.0)
			{
				num = 1.5;
			}
			if (2.0 * GetFieldOfView() < 50.0)
			{
				num = 5.0;
			}
			if (2.0 * GetFieldOfView() < 10.0)
			{
				num = 10.0;
			}
			if (num2 >= num * GetFieldOfView())
			{
				flag = true;
				continue;
			}
			var pointF4 = (PointF)ToScreenPoint(SkyModel.GalacticEquatorPoints[num6].Horisontal);
			if (!flag)
			{
				list.Add(pointF4);
			}
			else
			{
				list2.Add(pointF4);
			}
		}
		var galacticArray = new PointF[list2.Count];
		var galacticArray2 = new PointF[list.Count];
		var num7 = 0;
		if (list2.Count > 0)
		{
			foreach (var item9 in list2)
			{
				galacticArray[num7++] = item9;
			}
			if (list2.Count > 1)
			{
				g.DrawCurve(pen4, galacticArray);
			}
		}
		num7 = 0;
		if (list.Count > 0)
		{
			foreach (var item10 in list)
			{
				galacticArray2[num7++] = item10;
			}
			if (list.Count > 1)
			{
				g.DrawCurve(pen4, galacticArray2);
			}
		}
		flag = false;
		list2.Clear();
		list.Clear();
	}
	/// <summary>
	/// Draws each comet as a dot or as a head-and-tail shape with an optional name, and records it
	/// for hit-testing. Comets are hidden in the Day schema with atmosphere while the Sun is up,
	/// below the horizon when the ground is shown, when GetStarSize gives under one pixel, and at
	/// 1.2 fieldOfView or more from the centre.
	/// </summary>
	private void DrawComets(Graphics g)
	{
		if (!AppContext.Settings.Comets || (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.Atmosphere && SkyModel.Sun.Horisontal.Altitude > 0.0))
		{
			return;
		}
		var pen = new Pen(GetSchemaColor("ColorCometLabel"));
		foreach (var comet in SkyModel.Comets)
		{
			if (AppContext.Settings.Ground && comet.Horisontal.Altitude < 0.0)
			{
				continue;
			}
			var num = GetStarSize(comet.Magnitude);
			if ((int)num <= 0)
			{
				continue;
			}
			var num2 = AstronomyMath.AngularSeparation(comet.Equatorial, centerPoint.Equatorial);
			if (!(num2 >= 1.2 * GetFieldOfView()))
			{
				var point = ToScreenPoint(comet.Horisontal);
				var point2 = ToScreenPoint(comet.Tail.Horisontal);
				// ArcsecondsToPixels works at twice projection scale, so halving ComaSize yields
				// the coma's full size at projection scale.
				var num3 = ArcsecondsToPixels(comet.VisualParameters.ComaSize / 2.0);
				var num4 = AstronomyMath.HorizontalAngularSeparation(comet.Horisontal, comet.Tail.Horisontal);
				// The tail separation in degrees times 1800 is half its size in arc-seconds;
				// through the doubled scale, this gives the tail length in pixels.
				var num5 = ArcsecondsToPixels(num4 * 1800.0);
				// When both coma and tail are under 5 pixels, a dot the size of a magnitude 8 star
				// stands in for the shape.
				if (num3 < 5f && num5 < 5.0)
				{
					num3 = GetStarSize(8f);
					g.FillEllipse(new SolidBrush(GetSchemaColor("ColorComet")), (float)(point.X - num3 / 2.0), (float)(point.Y - num3 / 2.0), num3,
						num3);
				}
				else
				{
					DrawComet(g, point, point2, num3, comet.VisualParameters.TailLength);
				}
				if (AppContext.Settings.CometLabels)
				{
					g.DrawString(comet.Name, ViewSchema.FontCometLabel, pen.Brush, point.X + (float)(num3 / 2f * 0.7),
						(float)(point.Y + num3 / 2f * 0.7));
				}
				visibleObjects.Add(comet);
			}
		}
	}
	/// <summary>
	/// Fills a coma-coloured gradient that fades to transparent. The shape is a teardrop from the
	/// head towards cometEnd when a tail exists and reaches beyond the coma, and a plain circle
	/// otherwise.
	/// </summary>
	private void DrawComet(Graphics graphics, Point origin, Point cometEnd, double cometSize, double tailLength)
	{
		var state = graphics.Save();
		try
		{
			var graphicsPath = new GraphicsPath();
			// A tail is drawn only if tailLength is above 0.0001 and the squared head-to-end
			// distance exceeds the squared coma size, so the end lies outside the coma.
			if (tailLength > 0.0001 && (origin.X - cometEnd.X) * (origin.X - cometEnd.X) + (origin.Y - cometEnd.Y) * (origin.Y - cometEnd.Y) > cometSize * cometSize)
			{
				// The start angle is the tail direction plus 90 degrees, and sweeping 180 degrees
				// from there covers the side of the head away from the tail. Example: a tail
				// straight to the right gives a start of 90 and an arc through 180 to 270, the
				// left half.
				var num = Math.Atan2(cometEnd.Y - origin.Y, cometEnd.X - origin.X) + Math.PI / 2.0;
				graphicsPath.StartFigure();
				graphicsPath.AddArc((float)(origin.X - cometSize / 2.0), (float)(origin.Y - cometSize / 2.0),
					(float)cometSize, (float)cometSize, (float)AstronomyMath.RadiansToDegrees(num), 180f);
				// The last arc point, the tail end and the first arc point close the outline into
				// a point aimed along the tail.
				graphicsPath.AddLines(new PointF[3]
				{
					graphicsPath.PathPoints[graphicsPath.PathPoints.Length - 1],
					cometEnd,
					graphicsPath.PathPoints[0]
				});
				graphicsPath.CloseAllFigures();
			}
			else
			{
				graphicsPath.AddEllipse((float)(origin.X - cometSize / 2.0), (float)(origin.Y - cometSize / 2.0),
					(float)cometSize, (float)cometSize);
			}
			// Every path point gets a fully transparent surround colour, so the fill fades from
			// the coma colour at the head outward.
			var brush = new PathGradientBrush(graphicsPath);
			brush.CenterPoint = origin;
			brush.CenterColor = GetSchemaColor("ColorCometComa");
			var list = new List<Color>();
			for (var num2 = 0; num2 < graphicsPath.PathPoints.Length; num2++)
			{
				list.Add(Color.FromArgb(0, 0, 0, 0));
			}
			brush.SurroundColors = list.ToArray();
			graphics.FillPath(brush, graphicsPath);
			graphicsPath.Dispose();
			brush.Dispose();
		}
		catch
		{
			// On any exception the saved graphics state is restored and the comet is left undrawn.
			graphics.Restore(state);
		}
	}
	/// <summary>
	/// Adds the faint Tycho-2 catalogue stars at narrow fields only, at fieldOfView 1.5 degrees or
	/// less. The catalogue must be loaded and stars switched on, and the stars are not drawn in the
	/// Day schema with atmosphere while the Sun is up.
	/// </summary>
	private void DrawTycho2Stars(Graphics g)
	{
		if (!AppContext.Settings.Tycho2Catalog || !Tycho2Catalog.IsLoaded() || !AppContext.Settings.Stars ||
		    (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.Atmosphere && SkyModel.Sun.Horisontal.Altitude > 0.0) ||
		    fieldOfView > 1.5)
		{
			return;
		}
		// The catalogue is searched around the view centre moved by precession from the current
		// date to Julian day 2451545.0, the J2000.0 epoch, with a radius of 1.2 fieldOfView.
		var precession = AstronomyMath.PrecessionAnglesBetween(SkyModel.GetJulianDay(), 2451545.0);
		var catalogCenter = AstronomyMath.ApplyPrecession(centerPoint.Equatorial, precession);
		var stars = Tycho2Catalog.FindNearby(catalogCenter, GetFieldOfView() * 1.2);
		foreach (var item in stars)
		{
			MagnitudePoint skyObject = item;
			// Each found star is brought to the current date before its horizontal position is
			// used. Horizontal separation then culls again at 1.2 fieldOfView.
			SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref skyObject);
			if (!AppContext.Settings.Ground || !(item.Horisontal.Altitude < 0.0))
			{
				var num = AstronomyMath.HorizontalAngularSeparation(item.Horisontal, centerPoint.Horisontal);
				if (!(num >= GetFieldOfView() * 1.2))
				{
					var point = ToScreenPoint(item.Horisontal);
					DrawTycho2Star(g, item, point);
				}
			}
		}
	}
	/// <summary>
	/// Stars fainter than the limit still get one pixel here, and all of them share the brush for
	/// class A.
	/// </summary>
	private void DrawTycho2Star(Graphics g, Tycho2Star star, Point point)
	{
		var num = GetStarSize(star.Magnitude);
		if (num < 1f)
		{
			num = 1f;
		}
		var brush = GetStarBrush('A');
		g.FillEllipse(brush, point.X - num / 2f, point.Y - num / 2f, num, num);
		visibleObjects.Add(star);
	}
	/// <summary>
	/// Loads a file from the images folder under the application directory. Any failure returns
	/// null, so callers that draw the result need the file to be present.
	/// </summary>
	public static Image LoadSkyImage(string name)
	{
		try
		{
			return Image.FromFile(AppContext.ApplicationDirectory + "/images/" + name);
		}
		catch (Exception)
		{
			return null;
		}
	}
	/// <summary>
	/// Builds a 512-pixel transparent image in which the part of the disc to be shaded is filled
	/// with color; callers lay it over a body image using the same corner points. The sign of phase
	/// picks the half: positive values start from the left half, negative ones from the right. The
	/// half is united with a centred ellipse for magnitudes up to 0.5, has that ellipse cut from it
	/// above 0.5, and is then clipped to the disc.
	/// </summary>
	public static Image CreatePhaseImage(double phase, Color color)
	{
		var image = new Bitmap(512, 512);
		image.MakeTransparent(Color.Transparent);
		var graphics = Graphics.FromImage(image);
		var graphicsPath = new GraphicsPath();
		var graphicsPath2 = new GraphicsPath();
		var graphicsPath3 = new GraphicsPath();
		var pen = new Pen(color);
		graphicsPath3.AddEllipse(0, 0, 512, 512);
		var region = new Region();
		if (phase > 0.0 && phase <= 0.5)
		{
			graphicsPath.AddRectangle(new Rectangle(0, 0, 256, 512));
			graphicsPath2.AddEllipse((float)(phase * 512.0), 0f, (float)(0.5 - phase) * 512f * 2f, 512f);
			region = new Region(graphicsPath);
			var region2 = new Region(graphicsPath2);
			region.Union(region2);
		}
		if (phase > 0.5 && phase <= 1.0)
		{
			graphicsPath.AddRectangle(new Rectangle(0, 0, 256, 512));
			graphicsPath2.AddEllipse((float)(phase * 512.0), 0f, (float)(0.5 - phase) * 512f * 2f, 512f);
			region = new Region(graphicsPath);
			var region2 = new Region(graphicsPath2);
			region.Exclude(region2);
		}
		if (phase > -1.0 && phase <= -0.5)
		{
			graphicsPath.AddRectangle(new Rectangle(256, 0, 256, 512));
			graphicsPath2.AddEllipse((float)(-phase * 512.0), 0f, (float)(0.5 + phase) * 512f * 2f, 512f);
			region = new Region(graphicsPath);
			var region2 = new Region(graphicsPath2);
			region.Exclude(region2);
		}
		// Phase 0 lands here with an ellipse from x 0 of width 512, so the whole disc is filled;
		// DrawPlanetMoon relies on this to darken an eclipsed moon.
		if (phase > -0.5 && phase <= 0.0)
		{
			graphicsPath.AddRectangle(new Rectangle(256, 0, 256, 512));
			graphicsPath2.AddEllipse((float)(-phase * 512.0), 0f, (float)(0.5 + phase) * 512f * 2f, 512f);
			region = new Region(graphicsPath);
			var region2 = new Region(graphicsPath2);
			region.Union(region2);
		}
		// A phase outside these ranges, such as exactly -1, leaves region as the unbounded Region,
		// so the intersection fills the whole disc.
		region.Intersect(graphicsPath3);
		graphics.FillRegion(pen.Brush, region);
		return image;
	}
	/// <summary>
	/// This returns three corners (top-left, top-right, bottom-left) of a square centred on
	/// imageCenter, rotated so its top faces upPoint. The order is the layout DrawImage needs for a
	/// parallelogram.
	/// </summary>
	private PointF[] GetRotatedImagePoints(PointF imageCenter, PointF upPoint, double imageSize, out double Angle)
	{
		var array = new PointF[3];
		// Atan2 gives the screen direction from the centre to upPoint, and adding 90 degrees turns
		// that direction to the top of the square.
		Angle = AstronomyMath.RadiansToDegrees(Math.Atan2(upPoint.Y - imageCenter.Y, upPoint.X - imageCenter.X)) + 90.0;
		// At southern latitudes the square is turned a further 180 degrees.
		if (AppContext.Settings.Location.GetLatitude() < 0.0)
		{
			Angle += 180.0;
		}
		var matrix = new Matrix();
		matrix.RotateAt((float)Angle, imageCenter, MatrixOrder.Prepend);
		array[0] = new PointF((float)(imageCenter.X - imageSize / 2.0), (float)(imageCenter.Y - imageSize / 2.0));
		array[1] = new PointF((float)(imageCenter.X + imageSize / 2.0), (float)(imageCenter.Y - imageSize / 2.0));
		array[2] = new PointF((float)(imageCenter.X - imageSize / 2.0), (float)(imageCenter.Y + imageSize / 2.0));
		// The corners go through a polygon path only to apply the matrix; PathPoints returns them
		// in the same order.
		var graphicsPath = new GraphicsPath();
		graphicsPath.AddPolygon(array);
		graphicsPath.Transform(matrix);
		return graphicsPath.PathPoints;
	}
	/// <summary>
	/// Colour for the unlit part of a disc. By default it is the sky colour at alpha 150, and in
	/// NightRed plain gray. In the Day schema with atmosphere, the alpha rises to 250 while the Sun
	/// is up. In twilight between -19 and 0 degrees it becomes the sky's blue component, but at
	/// least 180. A Sun at exactly 0 keeps 150.
	/// </summary>
	private Color GetPhaseShadowColor()
	{
		var num = 150;
		var color = GetSchemaColor("ColorSky");
		if (AppContext.Settings.SchemaType == SchemaKind.NightRed)
		{
			return Color.Gray;
		}
		if (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.Atmosphere)
		{
			var altitude = SkyModel.Sun.Horisontal.Altitude;
			if (altitude > 0.0)
			{
				num = 250;
			}
			if (altitude > -19.0 && altitude < 0.0)
			{
				num = Math.Max(180, (int)color.B);
			}
		}
		return Color.FromArgb(num, color);
	}
	/// <summary>
	/// Reads a Color property of ViewSchema by name through reflection, so propertyName must match
	/// an existing property exactly. Outside the Day schema, the current schema's value is returned
	/// as it is. In Day with atmosphere, it is blended with the DayLowContrast value by the Sun's
	/// altitude, truncated to whole degrees.
	/// </summary>
	public Color GetSchemaColor(string propertyName)
	{
		var color = (Color)typeof(ViewSchema).GetProperty(propertyName).GetValue(schemas[AppContext.Settings.SchemaType], null);
		if (AppContext.Settings.SchemaType != SchemaKind.Day)
		{
			return color;
		}
		var color2 = (Color)typeof(ViewSchema).GetProperty(propertyName).GetValue(schemas[SchemaKind.DayLowContrast], null);
		if (AppContext.Settings.Atmosphere)
		{
			var num = (int)SkyModel.Sun.Horisontal.Altitude;
			if (num > -19 && num < 4)
			{
				// Twilight blend: ratio runs from near 1 at -18 degrees, which is nearly the Day
				// colour, down to 1 - 22/23 at 3 degrees, which is nearly the low-contrast colour.
				// Example: -8 gives 1 - 11/23, about 0.52.
				var ratio = 1.0 - (num + 19) / 23.0;
				return BlendColors(color2, color, ratio);
			}
			// In daylight, colours also move back towards the Day ones when the Moon is at least
			// as large as the Sun and lies within 8 percent of the sum of their semidiameters (in
			// degrees) from it. The ratio is 1 at exact overlap and falls to 0 at that limit.
			var num2 = AstronomyMath.HorizontalAngularSeparation(SkyModel.Sun.Horisontal, SkyModel.Moon.Horisontal);
			var num3 = (SkyModel.Moon.Semidiameter + SkyModel.Sun.Semidiameter) / 3600.0 * 0.08;
			var flag = num >= 0 && SkyModel.Moon.Semidiameter >= SkyModel.Sun.Semidiameter && num2 <= num3;
			if (flag)
			{
				var ratio2 = Math.Min(1.0, 1.0 - num2 / num3);
				return BlendColors(color2, color, ratio2);
			}
			// Without that overlap, a Sun at 4 degrees or higher gives the low-contrast colour,
			// and a Sun at -19 or lower gives the Day colour.
			if (num >= 4)
			{
				return color2;
			}
			if (num <= -19)
			{
				return color;
			}
		}
		return color;
	}
	/// <summary>
	/// Renders one page by swapping the view size and centre for the page bounds minus one pixel,
	/// then restoring the saved values, so the on-screen view keeps its layout. Because fieldOfView
	/// is kept and maps to half the width, the page shows the same horizontal extent of sky, scaled
	/// to its own width.
	/// </summary>
	public void PrintPage(object sender, PrintPageEventArgs e)
	{
		var num = viewWidth;
		var num2 = viewHeight;
		var point = new Point(screenCenter.X, screenCenter.Y);
		viewWidth = e.PageSettings.Bounds.Width - 1;
		viewHeight = e.PageSettings.Bounds.Height - 1;
		screenCenter.X = viewWidth / 2;
		screenCenter.Y = viewHeight / 2;
		Render(e.Graphics);
		viewWidth = num;
		viewHeight = num2;
		screenCenter = point;
	}
	/// <summary>
	/// Draws the current view into a new bitmap of the view's size; the caller owns the returned
	/// image.
	/// </summary>
	public Image RenderToImage()
	{
		var image = new Bitmap(viewWidth, viewHeight);
		Render(Graphics.FromImage(image));
		return image;
	}
	/// <summary>
	/// Paints the ground as a polygon closed below the view: 31 points on the flat horizon
	/// (altitude 0) around the centre azimuth, plus two corners 10 pixels under the bottom edge.
	/// With LocalHorizon on, a second polygon through the horizon profile is filled first in the
	/// horizon colour. The flat ground then covers whatever of it lies below altitude 0.
	/// </summary>
	private void DrawGround(Graphics g)
	{
		if (!AppContext.Settings.Ground)
		{
			return;
		}
		var array = new CrdsHorizontal[34];
		var array2 = new Point[34];
		var list = new List<Point>();
		array2[0].X = 0;
		array2[0].Y = 2 * screenCenter.Y + 10;
		array2[32].X = 2 * screenCenter.X;
		array2[32].Y = 2 * screenCenter.Y + 10;
		array2[33].X = array2[0].X;
		array2[33].Y = array2[0].Y;
		// Step between horizon samples is 2.1 * fieldOfView / 30, so the 30 steps from point 1 to
		// point 31 cover 2.1 fieldOfView centred on the view azimuth. Example: fieldOfView 90
		// gives 6.3-degree steps and 189 degrees in all.
		var num = (2.0 * GetFieldOfView() + GetFieldOfView() / 10.0) / 30.0;
		array[1].Azimuth = centerPoint.Horisontal.Azimuth - 15.0 * num;
		for (var i = 2; i < 32; i++)
		{
			array[i].Azimuth = array[i - 1].Azimuth + num;
			array[i].Altitude = 0.0;
		}
		for (var j = 1; j < 32; j++)
		{
			var pointF = (PointF)ToScreenPoint(array[j]);
			array2[j].X = (int)pointF.X;
			array2[j].Y = (int)pointF.Y;
		}
		list.Add(array2[0]);
		// HorizonProfile is read once per whole degree of azimuth, from 1.5 fieldOfView plus one
		// degree left of centre to the same distance right, wrapped by NormalizeDegrees.
		for (var k = (int)(-GetFieldOfView() * 1.5 - 1.0); k <= GetFieldOfView() * 1.5 + 1.0; k++)
		{
			var num2 = (int)AstronomyMath.NormalizeDegrees(centerPoint.Horisontal.Azimuth + k);
			var item = ToScreenPoint(SkyModel.HorizonProfile[num2]);
			list.Add(item);
		}
		// Extra points at x 0 and x viewWidth, at the heights of the first and last profile
		// points, carry the profile to both side edges before it drops to the bottom corners.
		list.Insert(1, new Point(0, list[1].Y));
		list.Add(new Point(viewWidth, list[list.Count - 1].Y));
		list.Add(array2[32]);
		list.Add(array2[33]);
		var brush = new SolidBrush(GetSchemaColor("ColorGround"));
		var brush2 = new SolidBrush(GetSchemaColor("ColorHorizon"));
		var brush3 = new SolidBrush(GetSchemaColor("ColorGround"));
		var brush4 = new SolidBrush(GetSchemaColor("ColorHorizon"));
		if (AppContext.Settings.LocalHorizon)
		{
			var graphicsPath = new GraphicsPath();
			graphicsPath.AddPolygon(list.ToArray());
			g.FillPath(brush2, graphicsPath);
			g.DrawPath(new Pen(brush4), graphicsPath);
		}
		var graphicsPath2 = new GraphicsPath();
		graphicsPath2.AddPolygon(array2);
		g.FillPath(brush, graphicsPath2);
		g.DrawPath(new Pen(brush3), graphicsPath2);
	}
	/// <summary>
	/// Writes the eight compass labels on the horizon. Even indices use bold 10-point text and odd
	/// ones 8-point, and labels 1.2 fieldOfView or more from the centre are skipped.
	/// </summary>
	private void DrawDirections(Graphics g)
	{
		if (!AppContext.Settings.Directions)
		{
			return;
		}
		var stringFormat = new StringFormat();
		stringFormat.Alignment = StringAlignment.Center;
		stringFormat.LineAlignment = StringAlignment.Center;
		var font = new Font("Tahoma", 10f, FontStyle.Bold);
		var font2 = new Font("Tahoma", 8f, FontStyle.Regular);
		var brush = new SolidBrush(GetSchemaColor("ColorDirectionLabel"));
		for (var i = 0; i < 8; i++)
		{
			var point = ToScreenPoint(directions[i]);
			var num = AstronomyMath.HorizontalAngularSeparation(directions[i], centerPoint.Horisontal);
			if (!(num >= 1.2 * fieldOfView))
			{
				g.DrawString(AppContext.Translator.Translate($"Direction{i}"), (i % 2 == 0) ? font : font2,
					brush, point, stringFormat);
			}
		}
	}
	/// <summary>
	/// Draws deep-sky objects from the last in the list to the first, so earlier entries end up on
	/// top. Filtering follows DrawComets. Each kept object first gets its picture from
	/// DrawDeepSkyImage, and its outline is suppressed only when that picture was drawn and
	/// DeepSkyFITSHideCountour is on.
	/// </summary>
	private void DrawDeepSkies(Graphics g)
	{
		if (!AppContext.Settings.DeepSkies || (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.Atmosphere && SkyModel.Sun.Horisontal.Altitude > 0.0))
		{
			return;
		}
		for (var num = SkyModel.DeepSkyObjects.Count - 1; num >= 0; num--)
		{
			if (AppContext.Settings.Ground && SkyModel.DeepSkyObjects[num].Horisontal.Altitude < 0.0)
			{
				continue;
			}
			var num2 = GetStarSize(SkyModel.DeepSkyObjects[num].Magnitude);
			if ((int)num2 <= 0)
			{
				continue;
			}
			var num3 = AstronomyMath.AngularSeparation(SkyModel.DeepSkyObjects[num].Equatorial, centerPoint.Equatorial);
			if (!(num3 >= 1.2 * GetFieldOfView()))
			{
				var point = ToScreenPoint(SkyModel.DeepSkyObjects[num].Horisontal);
				// DrawDeepSkyImage sits on the left of the &&, so it is always called, and its
				// picture drawn, whatever the hide setting.
				DrawDeepSky(g, point, SkyModel.DeepSkyObjects[num], DrawDeepSkyImage(g, SkyModel.DeepSkyObjects[num]) && AppContext.Settings.DeepSkyFITSHideCountour);
			}
		}
	}
	/// <summary>
	/// Draws the symbol for the object's type unless hideImage is set, then records the object and
	/// draws its label. Large objects get their scaled outline and small ones a fixed symbol. The
	/// size test uses ArcminutesToPixels, which works at twice projection scale, so 10 means SizeA
	/// spans about 5 pixels on screen. Types marked as already in the catalogue, and any unlisted
	/// type, return before recording, so they are neither labelled nor pickable.
	/// </summary>
	private void DrawDeepSky(Graphics graphics, Point point, DeepSky skyObject, bool hideImage)
	{
		if (!hideImage)
		{
			double num = ArcminutesToPixels(skyObject.SizeA);
			// The light colour is used below a 45-degree field and the dark one at wider fields.
			var pen = new Pen((GetFieldOfView() < 45.0) ? GetSchemaColor("ColorDeepSkyLight") : GetSchemaColor("ColorDeepSkyDark"));
			switch (skyObject.DeepSkyType)
			{
				case DeepSkyType.Galaxy:
					if (num > 10.0)
					{
						DrawDeepSkyOutline(graphics, skyObject, point, pen);
					}
					else
					{
						graphics.DrawEllipse(pen, point.X - 6, point.Y - 2, 12f, 4f);
					}
					break;

				case DeepSkyType.OpenCluster:
					pen.DashStyle = DashStyle.Dot;
					if (num > 10.0)
					{
						DrawDeepSkyOutline(graphics, skyObject, point, pen);
					}
					else
					{
						graphics.DrawEllipse(pen, point.X - 4, point.Y - 4, 8f, 8f);
					}
					break;

				case DeepSkyType.GlobularCluster:
					if (num > 8.0)
					{
						DrawDeepSkyOutline(graphics, skyObject, point, pen);
						graphics.DrawLine(pen, point.X, (float)(point.Y - num / 4.0), point.X,
							(float)(point.Y + num / 4.0));
						graphics.DrawLine(pen, (float)(point.X - num / 4.0), point.Y, (float)(point.X + num / 4.0),
							point.Y);
					}
					else
					{
						graphics.DrawEllipse(pen, point.X - 4, point.Y - 4, 8f, 8f);
						graphics.DrawLine(pen, point.X, point.Y - 3, point.X, point.Y + 3);
						graphics.DrawLine(pen, point.X - 3, point.Y, point.X + 3, point.Y);
					}
					break;

				case DeepSkyType.GalacticNebulaOrSupernovaRemnant:
					if (num > 10.0)
					{
						DrawDeepSkyOutline(graphics, skyObject, point, pen);
					}
					else
					{
						graphics.DrawEllipse(pen, point.X - 4, point.Y - 4, 8f, 8f);
					}
					break;

				case DeepSkyType.PlanetaryNebula:
					if (num < 10.0)
					{
						graphics.DrawEllipse(pen, point.X - 4, point.Y - 4, 8f, 8f);
						graphics.DrawLine(pen, point.X, point.Y - 4, point.X, point.Y - 7);
						graphics.DrawLine(pen, point.X, point.Y + 4, point.X, point.Y + 7);
						graphics.DrawLine(pen, point.X - 4, point.Y, point.X - 7, point.Y);
						graphics.DrawLine(pen, point.X + 4, point.Y, point.X + 7, point.Y);
					}
					else
					{
						DrawDeepSkyOutline(graphics, skyObject, point, pen);
					}
					break;

				// Part-of-galaxy entries get a filled dot in the pen colour at alpha 200.
				case DeepSkyType.PartOfGalaxy:
					pen.Color = Color.FromArgb(200, pen.Color);
					graphics.FillEllipse(pen.Brush, point.X - 3, point.Y - 3, 6f, 6f);
					break;

				case DeepSkyType.Star:
					graphics.FillEllipse(pen.Brush, point.X - 1, point.Y - 1, 2f, 2f);
					break;

				case DeepSkyType.NotFound:
					graphics.DrawLine(pen, point.X - 4, point.Y - 4, point.X + 4, point.Y + 4);
					graphics.DrawLine(pen, point.X - 4, point.Y + 4, point.X + 4, point.Y - 4);
					break;
				case DeepSkyType.ObjectAlreadyInCatalog:
				case DeepSkyType.ICObjectAlreadyInCatalog:
					return;
				default:
					return;
			}
		}
		visibleObjects.Add(skyObject);
		DrawDeepSkyLabel(graphics, point, skyObject);
	}
	/// <summary>
	/// Labels a deep-sky object only when labels are on and fieldOfView is 10 degrees or less.
	/// Messier objects use their Messier number; others use a key chosen by the IC flag, followed
	/// by number, component and letter. A non-IC object whose number is in LabelsById gets that
	/// name appended after an equals sign.
	/// </summary>
	private void DrawDeepSkyLabel(Graphics graphics, Point point, DeepSky skyObject)
	{
		if (!AppContext.Settings.DeepSkyLabels || fieldOfView > 10.0)
		{
			return;
		}
		AppContext.GetObjectNames(skyObject);
		var label = string.Empty;
		if (skyObject.Messier > 0)
		{
			label = "Mess_" + skyObject.Messier.ToString();
		}
		else
		{
			label =
				$"{(skyObject.IC ? "Label0x00" : "Label0x01")}{skyObject.Number}{((skyObject.Component > 0) ? "Com_" + skyObject.Component.ToString() : string.Empty)}{skyObject.Letter}".Trim();
		}
		if (!skyObject.IC && SkyModel.LabelsById.ContainsKey(skyObject.Number))
		{
			label = label + " = " + SkyModel.LabelsById[skyObject.Number];
		}
		graphics.DrawString(label, new Font("Tahoma", 7f), new Pen(GetSchemaColor("ColorDeepSkyLabel")).Brush, point.X + 3.5f,
			point.Y + 3.5f);
	}
	private void DrawDeepSkyOutline(Graphics graphics, DeepSky skyObject, Point point, Pen pen)
	{
		graphics.DrawPath(pen, GetDeepSkyOutline(skyObject, point));
	}
	/// <summary>
	/// Builds the outline used both for drawing and for hit-testing in GetObjectsAt, so what is
	/// drawn is what can be clicked. Sizes are arcminutes at projection scale. With a minor axis,
	/// the shape is turned to the position angle: galaxies are ellipses of SizeA by SizeB, and
	/// other types a rounded square of side SizeA with corner radius a third of it. With only SizeA
	/// the outline is a circle, and with no size a 10-pixel circle.
	/// </summary>
	private GraphicsPath GetDeepSkyOutline(DeepSky skyObject, PointF point)
	{
		var num = skyObject.SizeA / 60.0 / GetFieldOfView() * viewWidth / 2.0;
		var num2 = skyObject.SizeB / 60.0 / GetFieldOfView() * viewWidth / 2.0;
		var graphicsPath = new GraphicsPath();
		if (num2 > 0.0)
		{
			var point2 = ToScreenPoint(SkyModel.CelestialPole.Horisontal);
			// Only the out Angle is used here. It turns the celestial pole direction to screen up,
			// and subtracting PA - 90 then aligns the major axis with the position angle.
			GetRotatedImagePoints(point, point2, num, out var Angle);
			Angle -= skyObject.PA - 90f;
			var matrix = new Matrix();
			matrix.RotateAt((float)Angle, point, MatrixOrder.Prepend);
			if (skyObject.DeepSkyType == DeepSkyType.Galaxy)
			{
				graphicsPath.AddEllipse((float)(point.X - num / 2.0), (float)(point.Y - num2 / 2.0), (float)num,
					(float)num2);
			}
			else
			{
				AppContext.AddRoundedRectangle(graphicsPath, (float)(point.X - num / 2.0), (float)(point.Y - num / 2.0), (float)num,
					(float)num, (float)num / 3f);
			}
			graphicsPath.Transform(matrix);
		}
		else if (num > 0.0)
		{
			graphicsPath.AddEllipse((float)(point.X - num / 2.0), (float)(point.Y - num / 2.0), (float)num,
				(float)num);
		}
		else
		{
			graphicsPath.AddEllipse(point.X - 5f, point.Y - 5f, 10f, 10f);
		}
		return graphicsPath;
	}
	/// <summary>
	/// Draws a stored picture of the object, turned so the celestial pole is up, and returns true
	/// only when one was drawn. It is off in the Day schema with atmosphere unless the Sun is below
	/// -19 degrees. The file name is M plus the Messier number, or IC or NGC plus number, component
	/// and letter; a .fits entry is tried in FitsPreviewCache before a .jpg one.
	/// </summary>
	private bool DrawDeepSkyImage(Graphics graphics, DeepSky deepSky)
	{
		if (!AppContext.Settings.DeepSkyFITS || (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.Atmosphere && SkyModel.Sun.Horisontal.Altitude > -19.0))
		{
			return false;
		}
		var text = string.Empty;
		if (deepSky.Messier > 0)
		{
			text = $"M{deepSky.Messier}";
		}
		else if (deepSky.IC)
		{
			text = $"IC{deepSky.Number}{((deepSky.Component > 0) ? "Com_" + deepSky.Component.ToString() : string.Empty)}{deepSky.Letter}".Trim();
		}
		else
		{
			text = $"NGC{deepSky.Number}{((deepSky.Component > 0) ? "Com_" + deepSky.Component.ToString() : string.Empty)}{deepSky.Letter}".Trim();
		}
		var imgInfo = FitsPreviewCache.GetCachedImage(Path.Combine(AppContext.Settings.DeepSkyFITSPath, text + ".fits"));
		if (imgInfo == null)
		{
			imgInfo = FitsPreviewCache.GetCachedImage(Path.Combine(AppContext.Settings.DeepSkyFITSPath, text + ".jpg"));
		}
		if (imgInfo != null)
		{
			// Picture size is its larger side in degrees at projection scale, so a non-square
			// picture is drawn into a square.
			var num = Math.Max(imgInfo.WidthDegrees, imgInfo.HeightDegrees) / GetFieldOfView() * viewWidth / 2.0;
			// A temporary DeepSky carries the picture centre from its stored coordinates to the
			// current date and a horizontal position.
			MagnitudePoint imageCenter = new DeepSky();
			((DeepSky)imageCenter).Equatorial0 = imgInfo.Center;
			// UpdatePosition takes the variable by ref, so the horizontal coordinates are read
			// from imageCenter after the call.
			SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref imageCenter);
			var point = ToScreenPoint(imageCenter.Horisontal);
			var point2 = ToScreenPoint(SkyModel.CelestialPole.Horisontal);
			var array = GetRotatedImagePoints(point, point2, num, out var Angle);
			try
			{
				var image = Image.FromFile(imgInfo.PreviewPath);
				var imageAttributes = new ImageAttributes();
				var rect = new Rectangle(0, 0, image.Width, image.Height);
				graphics.DrawImage(image, array, rect, GraphicsUnit.Pixel, imageAttributes);
				image.Dispose();
				return true;
			}
			catch
			{
				// Any failure to load or draw the preview returns false, so the outline is drawn
				// instead.
				return false;
			}
		}
		return false;
	}
	/// <summary>
	/// Lays the pictures listed by DssImages under the objects for fields of 20 degrees or less,
	/// using the same size, position and rotation steps as DrawDeepSkyImage. A picture that fails
	/// to load is skipped without a message.
	/// </summary>
	private void DrawDssImages(Graphics g)
	{
		if (fieldOfView > 20.0)
		{
			return;
		}
		// Each listed path is looked up in FitsPreviewCache, and paths it returns nothing for are
		// skipped.
		var imageNames = DssImages.GetImageNames(GetCenterPoint().Equatorial, GetFieldOfView());
		foreach (var path in imageNames)
		{
			var imgInfo = FitsPreviewCache.GetCachedImage(path);
			if (imgInfo != null)
			{
				var num = Math.Max(imgInfo.WidthDegrees, imgInfo.HeightDegrees) / GetFieldOfView() * viewWidth / 2.0;
				MagnitudePoint imageCenter = new DeepSky();
				((DeepSky)imageCenter).Equatorial0 = imgInfo.Center;
				SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref imageCenter);
				var point = ToScreenPoint(imageCenter.Horisontal);
				var point2 = ToScreenPoint(SkyModel.CelestialPole.Horisontal);
				var array = GetRotatedImagePoints(point, point2, num, out var _);
				try
				{
					var image = Image.FromFile(imgInfo.PreviewPath);
					var rect = new Rectangle(0, 0, image.Width, image.Height);
					g.DrawImage(image, array, rect, GraphicsUnit.Pixel, new ImageAttributes());
					image.Dispose();
				}
				catch
				{
				}
			}
		}
	}
	/// <summary>
	/// Draws asteroids with the same filters as comets, each as a dot of the size GetStarSize gives
	/// magnitude 8, so their own magnitudes play no part. Only numbers up to 4 get a disc size.
	/// When that reaches 2 pixels, a picture named by the number is drawn, turned towards the
	/// ecliptic pole, and the label moves out with the larger size.
	/// </summary>
	private void DrawAsteroids(Graphics g)
	{
		if (!AppContext.Settings.Asteroids || (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.Atmosphere && SkyModel.Sun.Horisontal.Altitude > 0.0))
		{
			return;
		}
		var point = ToScreenPoint(SkyModel.EclipticPole.Horisontal);
		foreach (var asteroid in SkyModel.Asteroids)
		{
			if (AppContext.Settings.Ground && asteroid.Horisontal.Altitude < 0.0)
			{
				continue;
			}
			var num = GetStarSize(8f);
			if ((int)num <= 0)
			{
				continue;
			}
			var num2 = AstronomyMath.AngularSeparation(asteroid.Equatorial, centerPoint.Equatorial);
			if (!(num2 >= 1.2 * GetFieldOfView()))
			{
				var point2 = ToScreenPoint(asteroid.Horisontal);
				var num3 = 0.0;
				if (asteroid.Number <= 4)
				{
					// A semidiameter passed through ArcsecondsToPixels comes out as the full
					// diameter in pixels, because the conversion works at twice projection scale.
					num3 = ArcsecondsToPixels(asteroid.Semidiameter);
				}
				if (num3 < 2.0)
				{
					g.FillEllipse(new SolidBrush(GetSchemaColor("ColorAsteroid")),
						(float)(point2.X - num / 2f), (float)(point2.Y - num / 2f), num, num);
				}
				else
				{
					num = (float)num3;
					var points = GetRotatedImagePoints(point2, point, num3, out var _);
					using (var image = LoadSkyImage($"Ast0x{asteroid.Number}.png"))
						g.DrawImage(image, points);
				}
				if (AppContext.Settings.AsteroidLabels)
				{
					var pen = new Pen(GetSchemaColor("ColorAsteroidLabel"));
					g.DrawString(asteroid.Name, ViewSchema.FontAsteroidLabel, pen.Brush,
						(float)(point2.X + num / 2f * 0.7), (float)(point2.Y + num / 2f * 0.7));
				}
				visibleObjects.Add(asteroid);
			}
		}
	}
	/// <summary>
	/// Adds SAO catalogue stars at fields of 5 degrees or less, under the same conditions as the
	/// Tycho-2 stars.
	/// </summary>
	private void DrawSaoStars(Graphics g)
	{
		if (!AppContext.Settings.SAOCatalog || !SaoCatalog.IsLoaded() || !AppContext.Settings.Stars || (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.Atmosphere && SkyModel.Sun.Horisontal.Altitude > 0.0) || fieldOfView > 5.0)
		{
			return;
		}
		// The search centre is precessed to Julian day 2433282.4235, the B1950.0 epoch, and the
		// radius is 1.2 fieldOfView.
		var catalogCenter = AstronomyMath.ApplyPrecession(centerPoint.Equatorial, AstronomyMath.PrecessionAnglesBetween(SkyModel.GetJulianDay(), 2433282.4235));
		// FindStars takes the radius in arc-seconds.
		var stars = SaoCatalog.FindStars(catalogCenter, GetFieldOfView() * 1.2 * 3600.0);
		foreach (var item in stars)
		{
			MagnitudePoint skyObject = item;
			SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref skyObject);
			if (!AppContext.Settings.Ground || !(item.Horisontal.Altitude < 0.0))
			{
				var num = AstronomyMath.HorizontalAngularSeparation(item.Horisontal, centerPoint.Horisontal);
				if (!(num >= GetFieldOfView() * 1.2))
				{
					var point = ToScreenPoint(item.Horisontal);
					DrawSaoStar(g, item, point);
				}
			}
		}
	}
	private void DrawSaoStar(Graphics g, SAOStar star, Point point)
	{
		var num = GetStarSize(star.Magnitude);
		if (num < 1f)
		{
			num = 1f;
		}
		// The brush comes from the first character of the spectral type, so SpType must not be
		// empty.
		var brush = GetStarBrush(star.SpType[0]);
		g.FillEllipse(brush, point.X - num / 2f, point.Y - num / 2f, num, num);
		visibleObjects.Add(star);
	}
	/// <summary>
	/// Fills each of the 11 Milky Way outlines as a polygon when at least one vertex projects
	/// inside the view. The whole layer is hidden in the Day schema with atmosphere unless the Sun
	/// is below -4 degrees.
	/// </summary>
	private void DrawMilkyWay(Graphics g)
	{
		if (!AppContext.Settings.MilkyWay || (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.Atmosphere && SkyModel.Sun.Horisontal.Altitude > -4.0))
		{
			return;
		}
		var pen = new Pen(GetSchemaColor("ColorMilkyWay"));
		// Antialiasing is off for the fill and set back to AntiAlias afterwards, the mode Render
		// set before this call.
		g.SmoothingMode = SmoothingMode.None;
		for (var i = 0; i < 11; i++)
		{
			var list = new List<Point>();
			var flag = false;
			var point = ToScreenPoint(SkyModel.MilkyWay[i][0].Horisontal);
			if (point.X >= 0 && point.X <= GetWidth() && point.Y >= 0 && point.Y <= GetHeight())
			{
				flag = true;
			}
			list.Add(point);
			for (var j = 1; j < SkyModel.MilkyWay[i].Count; j++)
			{
				var point2 = ToScreenPoint(SkyModel.MilkyWay[i][j].Horisontal);
				if (point2.X >= 0 && point2.X <= GetWidth() && point2.Y >= 0 && point2.Y <= GetHeight())
				{
					flag = true;
				}
				list.Add(point2);
			}
			if (flag)
			{
				g.FillPolygon(pen.Brush, list.ToArray(), FillMode.Alternate);
			}
		}
		g.SmoothingMode = SmoothingMode.AntiAlias;
	}
	/// <summary>
	/// Draws the Moon when it is switched on and, with the ground shown, no lower than -1 degree,
	/// and records it. The disc is at least 10 pixels across and turned so the ecliptic pole is up.
	/// The layers go in this order: picture or filled disc, a daylight wash, the phase shadow, the
	/// Earth's shadow, an outline at fields over 45 degrees, surface labels, and the name.
	/// </summary>
	private void DrawMoon(Graphics g)
	{
		if (!AppContext.Settings.Moon || (AppContext.Settings.Ground && SkyModel.Moon.Horisontal.Altitude < -1.0))
		{
			return;
		}
		var num = AstronomyMath.HorizontalAngularSeparation(SkyModel.Moon.Horisontal, GetCenterPoint().Horisontal);
		if (num < 1.2 * GetFieldOfView())
		{
			var point = ToScreenPoint(SkyModel.Moon.Horisontal);
			var point2 = ToScreenPoint(SkyModel.EclipticPole.Horisontal);
			// A semidiameter through ArcsecondsToPixels gives the diameter in pixels.
			var num2 = ArcsecondsToPixels(SkyModel.Moon.Semidiameter);
			if (num2 < 10f)
			{
				num2 = 10f;
			}
			var array = GetRotatedImagePoints(point, point2, num2, out var Angle);
			if (AppContext.Settings.SchemaType == SchemaKind.Day)
			{
				// The Day schema draws a picture named by a localized resource; the other schemas
				// fill a disc in the Moon colour and outline it in the shadow colour.
				var image = LoadSkyImage(LocalizedResources.LoadStringResource06());
				g.DrawImage(image, array);
				image.Dispose();
			}
			else
			{
				g.FillEllipse(new SolidBrush(GetSchemaColor("ColorMoon")), point.X - num2 / 2f,
					point.Y - num2 / 2f, num2, num2);
				g.DrawEllipse(new Pen(GetPhaseShadowColor()), point.X - num2 / 2f, point.Y - num2 / 2f, num2, num2);
			}
			// In the Day schema with atmosphere and the Sun above -4 degrees, a half-transparent
			// white disc 0.5 percent smaller pales the Moon.
			if (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.Atmosphere &&
			    SkyModel.Sun.Horisontal.Altitude > -4.0)
			{
				g.FillEllipse(new SolidBrush(Color.FromArgb(150, 255, 255, 255)),
					point.X - num2 / 2f * 0.995f, point.Y - num2 / 2f * 0.995f,
					num2 * 0.995f, num2 * 0.995f);
			}
			var color = GetPhaseShadowColor();
			var image2 = CreatePhaseImage(SkyModel.Moon.Phase, color);
			g.DrawImage(image2, array);
			image2.Dispose();
			// DrawEarthShadow returns when the size equals 10, so a Moon clamped to the minimum
			// above gets no Earth shadow.
			DrawEarthShadow(g, num2, point);
			if (GetFieldOfView() > 45.0)
			{
				g.DrawEllipse(new Pen(color), point.X - num2 / 2f, point.Y - num2 / 2f, num2, num2);
			}
			DrawMoonTopography(g, point, num2, Angle);
			if (AppContext.Settings.MoonLabel)
			{
				var brush = new SolidBrush(GetSchemaColor("ColorSolarSystemLabel"));
				g.DrawString(AppContext.GetObjectNames(SkyModel.Moon)[0], new Font("Tahoma", 8f), brush, (float)(point.X + num2 / 2f * 0.7),
					(float)(point.Y + num2 / 2f * 0.7));
			}
			visibleObjects.Add(SkyModel.Moon);
		}
	}
	/// <summary>
	/// Shades the Moon with the Earth's penumbra and umbra when three things hold: the Moon is
	/// nearly full (phase magnitude at least 0.999), the anti-solar point is no lower than -1
	/// degree, and the Moon is close enough to that point. The penumbral ring within the disc gets
	/// a bell-shaped gradient and the umbra within the disc a solid translucent fill. Dotted
	/// outlines of both circles are added when EarthShadow is on.
	/// </summary>
	private void DrawEarthShadow(Graphics g, double sizeInPixels, Point point)
	{
		if (!AppContext.Settings.Moon || Math.Abs(SkyModel.Moon.Phase) < 0.999 || sizeInPixels == 10.0)
		{
			return;
		}
		var pen = new Pen(Color.FromArgb(200, 100, 0));
		pen.DashStyle = DashStyle.Dot;
		if (SkyModel.AntiSolarPoint.Horisontal.Altitude >= -1.0)
		{
			var shadow = AstronomyMath.GetShadowGeometry(SkyModel.GetJulianDay());
			// Umbra and penumbra diameters in pixels: each radius is doubled and scaled by the
			// Moon's pixel size and by 6378 / 3476. Example: radius 0.7 on a 100-pixel Moon gives
			// 2 * 0.7 * 100 * 1.835, about 257 pixels.
			var num = 2.0 * shadow.UmbraRadius * sizeInPixels * 6378.0 / 3476.0;
			var num2 = 2.0 * shadow.PenumbraRadius * sizeInPixels * 6378.0 / 3476.0;
			// Nothing is drawn when the Moon's separation from the anti-solar point exceeds its
			// semidiameter in degrees times 1 + PenumbraRadius * 6378 / 1738.
			if (!(AstronomyMath.AngularSeparation(SkyModel.Moon.Equatorial, SkyModel.AntiSolarPoint.Equatorial) > SkyModel.Moon.Semidiameter / 3600.0 * (1.0 + shadow.PenumbraRadius * 6378.0 / 1738.0)))
			{
				var shadowPoint = ToScreenPoint(SkyModel.AntiSolarPoint.Horisontal);
				var graphicsPath = new GraphicsPath();
				var graphicsPath2 = new GraphicsPath();
				var graphicsPath3 = new GraphicsPath();
				graphicsPath2.AddEllipse((float)(shadowPoint.X - num2 / 2.0), (float)(shadowPoint.Y - num2 / 2.0), (float)num2,
					(float)num2);
				graphicsPath3.AddEllipse((float)(shadowPoint.X - num / 2.0), (float)(shadowPoint.Y - num / 2.0), (float)num,
					(float)num);
				graphicsPath.AddEllipse((float)(point.X - sizeInPixels / 2.0),
					(float)(point.Y - sizeInPixels / 2.0), (float)sizeInPixels, (float)sizeInPixels);
				var pathGradientBrush = new PathGradientBrush(graphicsPath2);
				pathGradientBrush.CenterPoint = shadowPoint;
				pathGradientBrush.CenterColor = Color.FromArgb(200, 80, 10, 0);
				pathGradientBrush.SetSigmaBellShape(0.5f, 1f);
				var list = new List<Color>();
				for (var i = 0; i < graphicsPath2.PathPoints.Length; i++)
				{
					list.Add(Color.FromArgb(0, 0, 0, 0));
				}
				pathGradientBrush.SurroundColors = list.ToArray();
				Brush brush = new Pen(Color.FromArgb(200, 80, 10, 0)).Brush;
				var region = new Region(graphicsPath2);
				var region2 = new Region(graphicsPath3);
				// region becomes the penumbral ring (penumbra minus umbra) and region2 the umbra,
				// both clipped to the Moon's disc.
				region.Exclude(region2);
				region.Intersect(graphicsPath);
				region2.Intersect(graphicsPath);
				if (AppContext.Settings.EarthShadow)
				{
					g.DrawEllipse(pen, (float)(shadowPoint.X - num2 / 2.0), (float)(shadowPoint.Y - num2 / 2.0), (float)num2,
						(float)num2);
					g.DrawEllipse(pen, (float)(shadowPoint.X - num / 2.0), (float)(shadowPoint.Y - num / 2.0), (float)num,
						(float)num);
				}
				g.FillRegion(pathGradientBrush, region);
				g.FillRegion(brush, region2);
			}
		}
	}
	/// <summary>
	/// Names lunar features on the disc at fields under 1 degree, only in the Day schema and with
	/// the setting on. Each feature is placed from its longitude and latitude on a disc of the
	/// Moon's pixel radius, turned by the Moon's picture angle. Features whose Kind equals the
	/// compared string appear only at fields of 0.5 degrees or less, and in italics.
	/// </summary>
	private void DrawMoonTopography(Graphics g, Point point, double sizeInPixels, double angle)
	{
		if (GetFieldOfView() >= 1.0 || !AppContext.Settings.MoonTopography || AppContext.Settings.SchemaType != SchemaKind.Day)
		{
			return;
		}
		var list = new List<PointF>();
		for (var i = 0; i < SkyModel.MoonFeatures.Count; i++)
		{
			// x is -sin(longitude) * cos(latitude) * r and y is -sin(latitude) * r, where r is
			// half the disc size, so features near the limb crowd together as on a sphere seen
			// from afar.
			var num = (0.0 - Math.Sin(AstronomyMath.DegreesToRadians(SkyModel.MoonFeatures[i].Longitude))) * sizeInPixels / 2.0 * Math.Cos(AstronomyMath.DegreesToRadians(SkyModel.MoonFeatures[i].Latitude));
			var num2 = (0.0 - Math.Sin(AstronomyMath.DegreesToRadians(SkyModel.MoonFeatures[i].Latitude))) * sizeInPixels / 2.0;
			// The points go through a polygon path so the matrix can turn them all at once; their
			// order still matches MoonFeatures.
			list.Add(new PointF((float)(int)(point.X + num), (float)(int)(point.Y + num2)));
		}
		var matrix = new Matrix();
		matrix.RotateAt((float)angle, point, MatrixOrder.Prepend);
		var graphicsPath = new GraphicsPath();
		graphicsPath.AddPolygon(list.ToArray());
		graphicsPath.Transform(matrix);
		var pathPoints = graphicsPath.PathPoints;
		var brush = new SolidBrush(Color.FromArgb(0, 0, 0));
		for (var j = 0; j < SkyModel.MoonFeatures.Count; j++)
		{
			if (GetFieldOfView() > 0.5 && SkyModel.MoonFeatures[j].Kind == "Point0x00")
			{
				continue;
			}
			var font = new Font("Tahoma", 7f, (SkyModel.MoonFeatures[j].Kind == "Point0x00") ? FontStyle.Italic : FontStyle.Regular);
			var x = pathPoints[j].X;
			var y = pathPoints[j].Y;
			var format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			var width = g.MeasureString(SkyModel.MoonFeatures[j].Name, font).Width;
			// If a centred label would stick out past the left edge of the disc it is set Near,
			// starting at the point and running right. If it would stick out past the right edge
			// it is set Far, so labels stay over the disc.
			if (Math.Pow(x - width / 2f - point.X, 2.0) + Math.Pow(y - point.Y, 2.0) >= sizeInPixels * sizeInPixels / 4.0)
			{
				format.Alignment = StringAlignment.Near;
			}
			else if (Math.Pow(x + width / 2f - point.X, 2.0) + Math.Pow(y - point.Y, 2.0) >= sizeInPixels * sizeInPixels / 4.0)
			{
				format.Alignment = StringAlignment.Far;
			}
			g.DrawString(SkyModel.MoonFeatures[j].Name, font, brush, x, y, format);
		}
	}
	/// <summary>
	/// Adds and removes view-changed handlers under a lock on this instance, since both replace the
	/// combined delegate.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddViewChangedHandler(EventHandler value)
	{
		viewChanged = (EventHandler)Delegate.Combine(viewChanged, value);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveViewChangedHandler(EventHandler value)
	{
		viewChanged = (EventHandler)Delegate.Remove(viewChanged, value);
	}
	public MagnitudePoint GetSelectedObject()
	{
		return selectedObject;
	}
	public MagnitudePoint GetTargetObject()
	{
		return targetObject;
	}
	/// <summary>
	/// Keeps the view fixed in altitude and azimuth as time moves, by recomputing the equatorial
	/// centre from the horizontal one at the new sidereal time.
	/// </summary>
	private void OnDateChanged(object sender, EventArgs e)
	{
		centerPoint.Equatorial = AstronomyMath.HorizontalToEquatorialAt(centerPoint.Horisontal, AppContext.Settings.Location, SkyModel.GetSiderealTime());
	}
	public double GetFieldOfView()
	{
		return fieldOfView;
	}
	/// <summary>
	/// There is no range check: the value reaches GetStarSize, the grid cutoffs and the projection
	/// scale as given, and zero makes the pixel scale infinite.
	/// </summary>
	public void SetFieldOfView(double value)
	{
		fieldOfView = value;
	}
	public int GetWidth()
	{
		return viewWidth;
	}
	public void SetWidth(int value)
	{
		viewWidth = value;
	}
	public int GetHeight()
	{
		return viewHeight;
	}
	public void SetHeight(int value)
	{
		viewHeight = value;
	}
	public Point GetScreenCenter()
	{
		return screenCenter;
	}
	public void SetScreenCenter(Point value)
	{
		screenCenter = value;
	}
	public CelestialPoint GetCenterPoint()
	{
		return centerPoint;
	}
	/// <summary>
	/// Replaces the centre object itself. Its equatorial and horizontal parts are taken as given,
	/// so they must describe the same place at the current time.
	/// </summary>
	public void SetCenterPoint(CelestialPoint value)
	{
		centerPoint = value;
	}
	public bool IsSkyHidden()
	{
		return skyHidden;
	}
	public void SetSkyHidden(bool value)
	{
		skyHidden = value;
	}
	/// <summary>
	/// Draws one full frame. The call order decides overlap: background features first, then stars,
	/// solar-system bodies, selection, ground and overlays. visibleObjects is rebuilt from empty on
	/// each call.
	/// </summary>
	public void Render(Graphics g)
	{
		g.FillRectangle(new SolidBrush(GetSchemaColor("ColorSky")), 0, 0, viewWidth, viewHeight);
		g.SmoothingMode = SmoothingMode.AntiAlias;
		visibleObjects.Clear();
		if (!skyHidden)
		{
			DrawMilkyWay(g);
			DrawGrids(g);
			DrawConstellationBorders(g);
		}
		DrawConstellationLabels(g);
		DrawConstellationLines(g);
		DrawDssImages(g);
		DrawDeepSkies(g);
		DrawStars(g);
		DrawSaoStars(g);
		DrawTycho2Stars(g);
		if (!skyHidden)
		{
			DrawTracks(g);
		}
		DrawComets(g);
		// Planets are drawn from Pluto down to Mars by enum value, so nearer ones cover farther
		// ones; this depends on the PlanetId order between those two values.
		for (var num = (int)PlanetId.Pluto; num >= (int)PlanetId.Mars; num--)
		{
			DrawPlanet(g, num);
		}
		DrawAsteroids(g);
		DrawMeteors(g);
		// Mercury and Venus are drawn before the Sun while their phase magnitude is above 0.5, and
		// after it otherwise. This decides whether the Sun's disc covers them or they cover it.
		if (Math.Abs(SkyModel.Planets[(int)PlanetId.Mercury].Phase) > 0.5)
		{
			DrawPlanet(g, (int)PlanetId.Mercury);
		}
		if (Math.Abs(SkyModel.Planets[(int)PlanetId.Venus].Phase) > 0.5)
		{
			DrawPlanet(g, (int)PlanetId.Venus);
		}
		DrawSun(g);
		if (Math.Abs(SkyModel.Planets[(int)PlanetId.Mercury].Phase) <= 0.5)
		{
			DrawPlanet(g, (int)PlanetId.Mercury);
		}
		if (Math.Abs(SkyModel.Planets[(int)PlanetId.Venus].Phase) <= 0.5)
		{
			DrawPlanet(g, (int)PlanetId.Venus);
		}
		DrawMoon(g);
		DrawSatellites(g);
		DrawSelection(g);
		DrawGround(g);
		DrawDirections(g);
		DrawLegend(g);
		// NightRed adds a black frame that stops one pixel short of the bottom.
		if (AppContext.Settings.SchemaType == SchemaKind.NightRed)
		{
			g.DrawRectangle(Pens.Black, 0, 0, viewWidth, viewHeight - 1);
		}
		DrawFieldCircle(g);
		DrawTelescope(g);
		DrawDistance(g);
	}
	/// <summary>
	/// Returns every recorded object under a press point, in draw order. Deep-sky objects are
	/// tested against their outline path. For the others, separation / fieldOfView * viewWidth is
	/// twice the on-screen distance, so the press must lie within half of num. That is 5 pixels for
	/// the default of 10, or half a body's diameter when that is larger.
	/// </summary>
	public MagnitudePoint[] GetObjectsAt(PointF pressPoint)
	{
		var point = ToHorizontal(pressPoint);
		var list = new List<MagnitudePoint>();
		foreach (var item in visibleObjects)
		{
			var num = 10.0;
			if (item is CelestialBody)
			{
				// A semidiameter through ArcsecondsToPixels is the body's diameter in pixels.
				num = Math.Max(num, ArcsecondsToPixels((item as CelestialBody).Semidiameter));
			}
			if (item is DeepSky)
			{
				var deepSky = item as DeepSky;
				var point2 = ToScreenPoint(deepSky.Horisontal);
				if (GetDeepSkyOutline(deepSky, point2).IsVisible(pressPoint))
				{
					list.Add(item);
				}
			}
			else if (AstronomyMath.HorizontalAngularSeparation(point, item.Horisontal) / fieldOfView * viewWidth < num)
			{
				list.Add(item);
			}
		}
		return list.ToArray();
	}
	/// <summary>
	/// Stores the selection, adds a new object to RecentObjects once, and raises viewChanged with
	/// null arguments. viewChanged is called without a null check, so a handler must be registered
	/// first. A null value clears the selection.
	/// </summary>
	public void SelectObject(MagnitudePoint value)
	{
		selectedObject = value;
		if (value != null && !RecentObjects.Contains(value, new PointComparer()))
		{
			RecentObjects.Enqueue(value);
		}
		viewChanged(this, null);
	}
	/// <summary>
	/// Centres on equatorial coordinates by cloning them and deriving horizontal ones for the
	/// current time and place, then zooms in to a field of at most 1 degree.
	/// </summary>
	public void SetCenterEquatorial(CrdsEquatorial value)
	{
		GetCenterPoint().Equatorial = (CrdsEquatorial)value.Clone();
		GetCenterPoint().Horisontal = AstronomyMath.EquatorialToHorizontal(GetCenterPoint().Equatorial, AppContext.Settings.Location, SkyModel.GetSiderealTime());
		SetFieldOfView(Math.Min(1.0, GetFieldOfView()));
	}
	public void CenterOnObject(MagnitudePoint value)
	{
		GoToObject(value, true);
	}
	/// <summary>
	/// With a value, moves the centre to copies of the object's coordinates and makes the object
	/// the target. With null, it only clears the target and leaves the view where it is.
	/// </summary>
	public void TrackTarget(MagnitudePoint value)
	{
		if (value != null)
		{
			GetCenterPoint().Equatorial = (CrdsEquatorial)value.Equatorial.Clone();
			GetCenterPoint().Horisontal = (CrdsHorizontal)value.Horisontal.Clone();
		}
		targetObject = value;
	}
	/// <summary>
	/// Moves the view onto an object and selects it. With the ground shown and the object at or
	/// below altitude 0, the user is asked first: Yes turns the ground setting off and continues,
	/// No leaves everything unchanged. Tracking is cleared and, with aboutCenter, the field is
	/// limited to 1 degree.
	/// </summary>
	public void GoToObject(MagnitudePoint value, bool aboutCenter)
	{
		var flag = false;
		if (AppContext.Settings.Ground && value.Horisontal.Altitude <= 0.0)
		{
			if (MessageBox.Show(AppContext.Translator.Translate("ObjectBelowHorizonWantContinue"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				AppContext.Settings.Ground = false;
				flag = true;
			}
		}
		else
		{
			flag = true;
		}
		if (flag)
		{
			TrackTarget(null);
			GetCenterPoint().Equatorial = (CrdsEquatorial)value.Equatorial.Clone();
			GetCenterPoint().Horisontal = (CrdsHorizontal)value.Horisontal.Clone();
			if (aboutCenter)
			{
				SetFieldOfView(Math.Min(1.0, GetFieldOfView()));
			}
			SelectObject(value);
		}
	}
	/// <summary>
	/// Rings the selected object with a dashed dark-red circle and the target with a dashed blue
	/// one, each 6 pixels wider than GetObjectSize. The red ring is left out when the selection is
	/// also the target.
	/// </summary>
	private void DrawSelection(Graphics g)
	{
		if (selectedObject != null && targetObject != selectedObject)
		{
			var skyObject = selectedObject;
			var num = GetObjectSize(skyObject);
			var point = ToScreenPoint(skyObject.Horisontal);
			var pen = new Pen(Brushes.DarkRed, 2f);
			pen.DashStyle = DashStyle.Dash;
			g.DrawEllipse(pen, point.X - (num + 6f) / 2f, point.Y - (num + 6f) / 2f, num + 6f, num + 6f);
		}
		if (targetObject != null)
		{
			var skyObject2 = targetObject;
			var num2 = GetObjectSize(skyObject2);
			var point2 = ToScreenPoint(skyObject2.Horisontal);
			var pen2 = new Pen(Color.FromArgb(0, 100, 200), 2f);
			pen2.DashStyle = DashStyle.Dash;
			g.DrawEllipse(pen2, point2.X - (num2 + 6f) / 2f, point2.Y - (num2 + 6f) / 2f, num2 + 6f, num2 + 6f);
		}
	}
	/// <summary>
	/// Writes the translated wait text in the middle of the view over a sky-coloured box the size
	/// of the measured text, so it can be drawn over a previous frame.
	/// </summary>
	public void DrawWaitMessage(Graphics graphics)
	{
		var brush = new SolidBrush(GetSchemaColor("ColorMeasureTool"));
		var font = new Font("Tahoma", 10f, FontStyle.Bold);
		var text = AppContext.Translator.Translate("Std_Calc");
		var layoutRectangle = new RectangleF(viewWidth / 2f - graphics.MeasureString(text, font).Width / 2f,
			viewHeight / 2f - graphics.MeasureString(text, font).Height / 2f,
			graphics.MeasureString(text, font).Width, graphics.MeasureString(text, font).Height);
		graphics.FillRectangle(new SolidBrush(GetSchemaColor("ColorSky")), layoutRectangle);
		graphics.DrawString(text, font, brush, layoutRectangle);
	}
	/// <summary>
	/// Turns a magnitude into a dot diameter in pixels: the limiting magnitude num2 minus the
	/// magnitude. Magnitudes at or below 0 are capped at the size for 0. The limit grows as the
	/// field narrows, and NightRed's limit is one to two magnitudes higher at each step. In Day
	/// with atmosphere during twilight, the limit is scaled by the Sun's depth. Callers skip
	/// objects whose size truncates to 0.
	/// </summary>
	private float GetStarSize(float starMagnitude)
	{
		var num = 0.0;
		var num2 = 5.0;
		// Limits by fieldOfView for the other schemas: 5 above 70, 5.5 from 50 to 70, 6 under 50,
		// 6.5 under 30, 7 under 20, 7.5 under 15, 8 under 10, 9 under 5 and 10 under 2.
		if (AppContext.Settings.SchemaType != SchemaKind.NightRed)
		{
			num2 = 5.0;
			if (fieldOfView <= 90.0)
			{
				num2 = 5.0;
			}
			if (fieldOfView <= 70.0)
			{
				num2 = 5.5;
			}
			if (fieldOfView < 50.0)
			{
				num2 = 6.0;
			}
			if (fieldOfView < 30.0)
			{
				num2 = 6.5;
			}
			if (fieldOfView < 20.0)
			{
				num2 = 7.0;
			}
			if (fieldOfView < 15.0)
			{
				num2 = 7.5;
			}
			if (fieldOfView < 10.0)
			{
				num2 = 8.0;
			}
			if (fieldOfView < 5.0)
			{
				num2 = 9.0;
			}
			if (fieldOfView < 2.0)
			{
				num2 = 10.0;
			}
		}
		else
		{
			// NightRed limits: 6 above 90, 7 above 70, 7.5 from 50 to 70, 8 under 50, 8.5 under
			// 30, 9 under 20, 9.5 under 15, 10 under 10, 11 under 5 and 12 under 2.
			num2 = 6.0;
			if (fieldOfView <= 90.0)
			{
				num2 = 7.0;
			}
			if (fieldOfView <= 70.0)
			{
				num2 = 7.5;
			}
			if (fieldOfView < 50.0)
			{
				num2 = 8.0;
			}
			if (fieldOfView < 30.0)
			{
				num2 = 8.5;
			}
			if (fieldOfView < 20.0)
			{
				num2 = 9.0;
			}
			if (fieldOfView < 15.0)
			{
				num2 = 9.5;
			}
			if (fieldOfView < 10.0)
			{
				num2 = 10.0;
			}
			if (fieldOfView < 5.0)
			{
				num2 = 11.0;
			}
			if (fieldOfView < 2.0)
			{
				num2 = 12.0;
			}
		}
		var altitude = SkyModel.Sun.Horisontal.Altitude;
		var num3 = 1.0;
		if (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.Atmosphere && altitude < 0.0 && altitude > -19.0)
		{
			// Twilight factor is the Sun's depth divided by 19 degrees. Example: fieldOfView 20
			// gives a limit of 6.5; with the Sun at -9.5 the factor is 0.5, so a magnitude 2 star
			// gets 0.5 * 6.5 - 2 = 1.25 pixels instead of 4.5.
			num3 = (0.0 - altitude) / 19.0;
		}
		// Under a 2-degree field every star keeps at least one pixel, even past the limit. Wider
		// fields return 0 for stars fainter than the limit.
		if (fieldOfView < 2.0 && starMagnitude > num2)
		{
			return 1f;
		}
		if (starMagnitude > num2)
		{
			return 0f;
		}
		if (starMagnitude <= num)
		{
			return (float)(num3 * num2 - num);
		}
		var num4 = (float)(num3 * num2 - starMagnitude);
		if (fieldOfView < 2.0 && num4 < 1f)
		{
			return 1f;
		}
		return num4;
	}
	/// <summary>
	/// Converts at viewWidth per fieldOfView, twice the projection's viewWidth / 2 per fieldOfView,
	/// so passing a semidiameter yields a diameter. Example: 900 arc-seconds at fieldOfView 1 and
	/// width 800 gives 200 pixels.
	/// </summary>
	private float ArcsecondsToPixels(double arcseconds)
	{
		return (float)(arcseconds / 3600.0 / fieldOfView * viewWidth);
	}
	/// <summary>
	/// Same doubled scale as ArcsecondsToPixels, for arcminutes.
	/// </summary>
	private float ArcminutesToPixels(double minutes)
	{
		return (float)(minutes / 60.0 / fieldOfView * viewWidth);
	}
	/// <summary>
	/// Size used for selection rings. It is a body's pixel diameter, or half of
	/// ArcminutesToPixels(SizeA) for a deep-sky object (SizeA at projection scale), and never under
	/// 10 pixels.
	/// </summary>
	private float GetObjectSize(MagnitudePoint skyObject)
	{
		var num = 10.0;
		if (skyObject is CelestialBody)
		{
			num = Math.Max(num, ArcsecondsToPixels((skyObject as CelestialBody).Semidiameter));
		}
		else if (skyObject is DeepSky)
		{
			num = ArcminutesToPixels((skyObject as DeepSky).SizeA) / 2f;
		}
		return (float)Math.Max(num, 10.0);
	}
	/// <summary>
	/// Moves from color1 towards color2 by ratio on each channel: 0 gives color1 and 1 gives
	/// color2. Alpha is dropped, so the result is opaque. Example: red channels 200 and 100 at
	/// ratio 0.25 give 200 - 100 * 0.25 = 175.
	/// </summary>
	private Color BlendColors(Color color1, Color color2, double ratio)
	{
		var num = color1.R - color2.R;
		var num2 = color1.G - color2.G;
		var num3 = color1.B - color2.B;
		return Color.FromArgb((int)(color1.R - num * ratio), (int)(color1.G - num2 * ratio),
			(int)(color1.B - num3 * ratio));
	}
	/// <summary>
	/// In NightRed with the legend on, draws a 40-pixel strip along the bottom. It holds a row of
	/// star sizes by magnitude, optional marks for variable and multiple stars, the deep-sky
	/// symbols and a scale bar. num4 is the running x position, and each item advances it by half
	/// its text width on each side plus gaps.
	/// </summary>
	private void DrawLegend(Graphics g)
	{
		if (AppContext.Settings.SchemaType != SchemaKind.NightRed || !AppContext.Settings.Legend)
		{
			return;
		}
		var brush = new SolidBrush(GetSchemaColor("ColorSky"));
		var brush2 = new SolidBrush(Color.Black);
		var font = new Font("Tahoma", 8f, FontStyle.Regular);
		var stringFormat = new StringFormat();
		stringFormat.Alignment = StringAlignment.Center;
		stringFormat.LineAlignment = StringAlignment.Far;
		var num = 40;
		g.FillRectangle(brush, 0, viewHeight - num, viewWidth, num);
		g.DrawLine(new Pen(brush2), 0, viewHeight - num, viewWidth, viewHeight - num);
		var num2 = (float)(viewHeight - num + num * 2.0 / 3.0);
		var num3 = (float)(viewHeight - num + num * 1.0 / 2.0);
		var num4 = 15f;
		var num5 = 25f;
		GetStarSize(0f);
		// Magnitudes 0 to 14 are shown 25 pixels apart until a size of 1 pixel or less is reached.
		// There num4 is moved past the last one drawn and the row stops.
		for (var i = 0; i < 15; i++)
		{
			var num6 = GetStarSize(i);
			if (num6 <= 1f)
			{
				num4 += num5 * (i + 1);
				break;
			}
			var pointF = new PointF((float)(num4 + num5 * i - num6 / 2.0), (float)(num2 - num6 / 2.0));
			var point = new PointF((float)(num4 + num5 * i), num3);
			g.DrawString(i.ToString(), font, brush2, point, stringFormat);
			g.FillEllipse(brush2, pointF.X, pointF.Y, num6, num6);
		}
		var font2 = new Font("Tahoma", 8f, FontStyle.Italic);
		if (AppContext.Settings.MarkVariableStars)
		{
			var text = AppContext.Translator.Translate("MarkVarDes");
			var num7 = 3f;
			// Each marker item advances num4 by half its text width plus 10 to reach its centre,
			// and the following step moves past the rest of the text.
			num4 += (float)(g.MeasureString(text, font2).Width / 2.0) + 10f;
			var pointF2 = new PointF((float)(num4 - num7 / 2.0), (float)(num2 - num7 / 2.0));
			var point2 = new PointF(num4, num3);
			g.DrawString(text, font2, brush2, point2, stringFormat);
			g.FillEllipse(brush2, pointF2.X, pointF2.Y, num7, num7);
			g.DrawEllipse(new Pen(brush2), (float)(pointF2.X - 1.5), (float)(pointF2.Y - 1.5), num7 + 3f, num7 + 3f);
			num4 += num5;
		}
		if (AppContext.Settings.MarkMultipleStars)
		{
			var text2 = AppContext.Translator.Translate("MarkMultDes");
			var num8 = 3f;
			num4 += (float)(g.MeasureString(text2, font2).Width / 2.0) + 10f;
			PointF pointF3 = new PointF(num4, num2);
			var point3 = new PointF(num4, num3);
			g.DrawString(text2, font2, brush2, point3, stringFormat);
			g.FillEllipse(brush2, (float)(pointF3.X - num8 / 2.0), (float)(pointF3.Y - num8 / 2.0), num8, num8);
			g.DrawLine(new Pen(brush2), (float)(pointF3.X - 2.5), pointF3.Y, (float)(pointF3.X + 2.5), pointF3.Y);
			num4 += (float)(g.MeasureString(text2, font2).Width / 2.0) + num5;
		}
		var pen = new Pen(brush2);
		if (AppContext.Settings.DeepSkies)
		{
			var text3 = AppContext.Translator.Translate("Galaxy_Name");
			num4 += (float)(g.MeasureString(text3, font2).Width / 2.0) + 10f;
			PointF pointF4 = new PointF(num4, num2);
			var point4 = new PointF(num4, num3);
			g.DrawString(text3, font2, brush2, point4, stringFormat);
			g.DrawEllipse(pen, pointF4.X - 4.5f, pointF4.Y - 4.5f, 9f, 9f);
			num4 += (float)(g.MeasureString(text3, font2).Width / 2.0);
			var text4 = AppContext.Translator.Translate("PlanetaryNebula_Name");
			num4 += (float)(g.MeasureString(text4, font2).Width / 2.0) + 10f;
			PointF pointF5 = new PointF(num4, num2);
			var point5 = new PointF(num4, num3);
			g.DrawString(text4, font2, brush2, point5, stringFormat);
			g.DrawEllipse(pen, pointF5.X - 4.5f, pointF5.Y - 4.5f, 9f, 9f);
			g.DrawLine(pen, pointF5.X - 4.5f - 2f, pointF5.Y, pointF5.X - 4.5f, pointF5.Y);
			g.DrawLine(pen, pointF5.X + 4.5f, pointF5.Y, pointF5.X + 4.5f + 2f, pointF5.Y);
			g.DrawLine(pen, pointF5.X, pointF5.Y - 4.5f - 2f, pointF5.X, pointF5.Y - 4.5f);
			g.DrawLine(pen, pointF5.X, pointF5.Y + 4.5f, pointF5.X, pointF5.Y + 4.5f + 2f);
			num4 += (float)(g.MeasureString(text4, font2).Width / 2.0);
			var text5 = AppContext.Translator.Translate("GlobularCluster_Name");
			num4 += (float)(g.MeasureString(text5, font2).Width / 2.0) + 10f;
			PointF pointF6 = new PointF(num4, num2);
			var point6 = new PointF(num4, num3);
			g.DrawString(text5, font2, brush2, point6, stringFormat);
			g.DrawEllipse(pen, pointF6.X - 4.5f, pointF6.Y - 4.5f, 9f, 9f);
			g.DrawLine(pen, pointF6.X - 4.5f, pointF6.Y, pointF6.X + 4.5f, pointF6.Y);
			g.DrawLine(pen, pointF6.X, pointF6.Y - 4.5f, pointF6.X, pointF6.Y + 4.5f);
			num4 += (float)(g.MeasureString(text5, font2).Width / 2.0);
			var text6 = AppContext.Translator.Translate("OpenCluster_Name");
			num4 += (float)(g.MeasureString(text6, font2).Width / 2.0) + 10f;
			pen.DashStyle = DashStyle.Dot;
			PointF pointF7 = new PointF(num4, num2);
			var point7 = new PointF(num4, num3);
			g.DrawString(text6, font2, brush2, point7, stringFormat);
			g.DrawEllipse(pen, pointF7.X - 4.5f, pointF7.Y - 4.5f, 9f, 9f);
			num4 += (float)(g.MeasureString(text6, font2).Width / 2.0);
			pen.DashStyle = DashStyle.Solid;
			var text7 = AppContext.Translator.Translate("Nebula_Name");
			num4 += (float)(g.MeasureString(text7, font2).Width / 2.0) + 10f;
			PointF pointF8 = new PointF(num4, num2);
			var point8 = new PointF(num4, num3);
			g.DrawString(text7, font2, brush2, point8, stringFormat);
			g.DrawEllipse(pen, pointF8.X - 6f, pointF8.Y - 2.5f, 12f, 5f);
			num4 += (float)(g.MeasureString(text7, font2).Width / 2.0);
		}
		double num9 = 100.0;
		// The scale bar is drawn only if a 100-pixel bar with a 10-pixel margin fits to the right
		// of num4.
		if (viewWidth - 10.0 - num9 > num4)
		{
			// Angle spanned by 100 pixels, since 2 * fieldOfView covers viewWidth. It is truncated
			// to whole degrees, arcminutes or arc-seconds, and the bar is shortened to match.
			// Example: fieldOfView 30 and width 800 give 7.5 degrees, shown as 7Deg on a 93-pixel
			// bar. fieldOfView 0.5 gives 7.5 arcminutes, shown as 7am on the same length.
			var num10 = 2.0 * fieldOfView * (num9 / viewWidth);
			double num11 = 0.0;
			var label = string.Empty;
			if (num10 >= 1.0)
			{
				num10 = (int)num10;
				num11 = num10 / (2.0 * fieldOfView) * viewWidth;
				label = (int)num10 + "Deg";
			}
			else if (num10 < 1.0 && num10 >= 1.0 / 60.0)
			{
				num10 = (int)(num10 * 60.0);
				num11 = num10 / 60.0 / (2.0 * fieldOfView) * viewWidth;
				label = (int)num10 + "am";
			}
			else if (num10 < 1.0 / 60.0 && num10 >= 1.0 / 3600.0)
			{
				num10 = (int)(num10 * 3600.0);
				num11 = num10 / 3600.0 / (2.0 * fieldOfView) * viewWidth;
				label = (int)num10 + "as";
			}
			// An angle under one arc-second falls through every branch and draws no bar.
			if (num10 >= 1.0)
			{
				g.DrawLine(pen, (float)(viewWidth - 10.0 - num11), num2, (float)(viewWidth - 10.0), num2);
				g.DrawLine(pen, (float)(viewWidth - 10.0 - num11), num2 + 2f, (float)(viewWidth - 10.0 - num11), num2 - 2f);
				g.DrawLine(pen, (float)(viewWidth - 10.0), num2 + 2f, (float)(viewWidth - 10.0), num2 - 2f);
				var labelPoint = new PointF((float)(viewWidth - 10.0 - num11 / 2.0), num3);
				g.DrawString(label, font, brush2, labelPoint, stringFormat);
			}
		}
	}
	/// <summary>
	/// Draws the measuring line between the two points held by the sky model, with ringed dots at
	/// both ends and the angle printed at the end point. Nothing is drawn until both points are
	/// set.
	/// </summary>
	private void DrawDistance(Graphics g)
	{
		if (SkyModel.DistanceStart == null || SkyModel.DistanceEnd == null)
		{
			return;
		}
		var point = (PointF)ToScreenPoint(SkyModel.DistanceStart.Horisontal);
		var pointF = (PointF)ToScreenPoint(SkyModel.DistanceEnd.Horisontal);
		var pen = new Pen(GetSchemaColor("ColorMeasureTool"));
		var separation = AstronomyMath.HorizontalAngularSeparation(SkyModel.DistanceStart.Horisontal, SkyModel.DistanceEnd.Horisontal);
		g.DrawString(AppContext.FormatAngle(separation), new Font("Tahoma", 10f), pen.Brush, pointF);
		g.FillEllipse(pen.Brush, point.X - 1f, point.Y - 1f, 3f, 3f);
		g.FillEllipse(pen.Brush, pointF.X - 1f, pointF.Y - 1f, 3f, 3f);
		g.DrawEllipse(pen, point.X - 3f, point.Y - 3f, 7f, 7f);
		g.DrawEllipse(pen, pointF.X - 3f, pointF.Y - 3f, 7f, 7f);
		g.DrawLine(pen, point, pointF);
	}
	/// <summary>
	/// Draws the Sun within 1.2 fieldOfView of the centre, at least 10 pixels across, and records
	/// it. In the Day schema without atmosphere, with a downloaded image, it draws that image
	/// turned towards the ecliptic pole. Otherwise it draws a filled disc, plus a 128-pixel halo
	/// picture underneath when SunHalo is on in Day with atmosphere and the Sun is above -4
	/// degrees. NightRed adds a black outline.
	/// </summary>
	private void DrawSun(Graphics g)
	{
		if (!AppContext.Settings.Sun)
		{
			return;
		}
		var num = AstronomyMath.HorizontalAngularSeparation(SkyModel.Sun.Horisontal, GetCenterPoint().Horisontal);
		if (!(num >= 1.2 * GetFieldOfView()))
		{
			var point = ToScreenPoint(SkyModel.Sun.Horisontal);
			var num2 = ArcsecondsToPixels(SkyModel.Sun.Semidiameter);
			if (num2 < 10f)
			{
				num2 = 10f;
			}
			if (AppContext.Settings.SunSohoImage && AppContext.Settings.SunSohoImageDownloaded && !AppContext.Settings.Atmosphere && AppContext.Settings.SchemaType == SchemaKind.Day)
			{
				var point2 = (PointF)ToScreenPoint(SkyModel.EclipticPole.Horisontal);
				var array = GetRotatedImagePoints(point, point2, num2, out var _);
				using (var image = LoadSkyImage("SunSohoImage"))
					g.DrawImage(image, array);
			}
			else
			{
				var pen = new Pen(GetSchemaColor("ColorSun"));
				if (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.SunHalo && AppContext.Settings.Atmosphere && SkyModel.Sun.Horisontal.Altitude > -4.0)
				{
					using (var image = LoadSkyImage(LocalizedResources.LoadStringResource05()))
						g.DrawImage(image, point.X - 62, point.Y - 64, 128, 128);
				}
				g.FillEllipse(pen.Brush, (float)(point.X - num2 / 2f), (float)(point.Y - num2 / 2f), num2, num2);
				if (AppContext.Settings.SchemaType == SchemaKind.NightRed)
				{
					g.DrawEllipse(Pens.Black, (float)(point.X - num2 / 2f), (float)(point.Y - num2 / 2f), num2, num2);
				}
			}
			visibleObjects.Add(SkyModel.Sun);
			if (AppContext.Settings.SunLabel)
			{
				var brush = new SolidBrush(GetSchemaColor("ColorSolarSystemLabel"));
				g.DrawString(AppContext.GetObjectNames(SkyModel.Sun)[0], new Font("Tahoma", 8f), brush,
					point.X + (float)(num2 / 2f * 0.7), (float)(point.Y + num2 / 2f * 0.7));
			}
		}
	}
	/// <summary>
	/// Draws one planet by index, as a dot or, from 2 pixels across, as a turned picture with
	/// moons, then a label, and records it. It is skipped when planets are off, in Day with
	/// atmosphere while the Sun is up, below the horizon with the ground shown, or when its
	/// magnitude gives no star size, however large its disc.
	/// </summary>
	private void DrawPlanet(Graphics g, int planet)
	{
		if (!AppContext.Settings.Planets || (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.Atmosphere && SkyModel.Sun.Horisontal.Altitude > 0.0) || (AppContext.Settings.Ground && SkyModel.Planets[planet].Horisontal.Altitude < 0.0))
		{
			return;
		}
		var skyObject = SkyModel.Planets[planet];
		var num = GetStarSize(skyObject.Magnitude);
		if ((int)num <= 0)
		{
			return;
		}
		double num2 = ArcsecondsToPixels(skyObject.Semidiameter);
		var num3 = AstronomyMath.AngularSeparation(skyObject.Equatorial, centerPoint.Equatorial);
		var point = ToScreenPoint(skyObject.Horisontal);
		// The celestial pole direction sets the picture's up via GetRotatedImagePoints, and angle
		// is passed on so moons, rings and labels turn the same way.
		var point2 = ToScreenPoint(SkyModel.CelestialPole.Horisontal);
		var array = GetRotatedImagePoints(point, point2, num2, out var angle);
		if (num2 < 2.0)
		{
			if (num3 > 1.2 * GetFieldOfView())
			{
				return;
			}
			var brush = GetPlanetBrush(planet);
			g.FillEllipse(brush, (float)(point.X - num / 2f), (float)(point.Y - num / 2f), num, num);
		}
		else
		{
			// From here on num holds the disc diameter, which also moves the label out.
			num = (float)num2;
			if (planet == (int)PlanetId.Mars)
			{
				if (!(num3 >= 1.2 * GetFieldOfView()))
				{
					g.DrawImage(GetPlanetImage(planet, ((Mars)skyObject).CentralMeridian, 0.0), array);
					DrawPlanetShading(g, array);
					DrawPlanetTopography(g, point, num2, angle, ((Mars)skyObject).CentralMeridian);
				}
				// Moons are drawn even when the disc itself is culled; each moon method checks its
				// own position against the view.
				for (var i = 0; i < 2; i++)
				{
					DrawPlanetMoon(g, point, num2, angle, ((Mars)skyObject).Moons[i]);
				}
			}
			else if (planet == (int)PlanetId.Jupiter)
			{
				if (!(num3 >= 1.2 * GetFieldOfView()))
				{
					// Jupiter's picture is cut with flattening 0.0625, and its moons and moon
					// shadows use 0.98 of the disc size.
					g.DrawImage(GetPlanetImage(planet, ((Jupiter)skyObject).CentralMeridian2, 0.0625), array);
					DrawPlanetShading(g, array);
					DrawJupiterMoonShadows(g, point, num2 * 0.98, angle);
				}
				for (var j = 0; j < 4; j++)
				{
					DrawPlanetMoon(g, point, num2 * 0.98, angle, ((Jupiter)skyObject).Moons[j]);
				}
			}
			else if (planet == (int)PlanetId.Saturn)
			{
				if (!(num3 >= 1.2 * GetFieldOfView()))
				{
					DrawSaturnRings(g, point, angle, num2, skyObject.Semidiameter, ((Saturn)skyObject).Rings);
				}
				for (var k = 0; k < 8; k++)
				{
					DrawPlanetMoon(g, point, num2, angle, ((Saturn)skyObject).Moons[k]);
				}
			}
			else if (planet == (int)PlanetId.Uranus)
			{
				if (!(num3 >= 1.2 * GetFieldOfView()))
				{
					using (var image = LoadSkyImage($"Planet0x{planet}"))
						g.DrawImage(image, array);
				}
				for (var l = 0; l < 5; l++)
				{
					DrawPlanetMoon(g, point, num2, angle, ((Uranus)skyObject).Moons[l]);
				}
			}
			else
			{
				if (num3 > 1.2 * GetFieldOfView())
				{
					return;
				}
				using (var image = LoadSkyImage($"Planet0x{planet}"))
					g.DrawImage(image, array);
			}
			// Bodies with index 4 or lower also get the phase shadow laid over the picture.
			if (planet <= 4)
			{
				using (var image = CreatePhaseImage(skyObject.Phase, GetPhaseShadowColor()))
					g.DrawImage(image, array);
			}
		}
		if (AppContext.Settings.PlanetLabels)
		{
			var brush2 = new SolidBrush(GetSchemaColor("ColorSolarSystemLabel"));
			g.DrawString(AppContext.GetObjectNames(SkyModel.Planets[planet])[0], new Font("Tahoma", 8f), brush2, (float)(point.X + num / 2f * 0.7), (float)(point.Y + num / 2f * 0.7));
		}
		visibleObjects.Add(skyObject);
	}
	/// <summary>
	/// Lays a radial gradient between the opaque sky colour and a transparent one over a planet
	/// picture, shaped by SetSigmaBellShape(0.3, 1). The gradient path is twice the 512-pixel image
	/// and centred on it, so only its inner part lands in the image, which is drawn through the
	/// same corner points as the planet.
	/// </summary>
	private void DrawPlanetShading(Graphics g, PointF[] points)
	{
		var image = new Bitmap(512, 512);
		image.MakeTransparent(Color.Transparent);
		var graphics = Graphics.FromImage(image);
		var graphicsPath = new GraphicsPath();
		graphicsPath.AddEllipse(-256, -256, 1024, 1024);
		var pathGradientBrush = new PathGradientBrush(graphicsPath);
		pathGradientBrush.CenterPoint = new PointF(256f, 256f);
		pathGradientBrush.CenterColor = Color.FromArgb(255, GetSchemaColor("ColorSky"));
		pathGradientBrush.SetSigmaBellShape(0.3f, 1f);
		var list = new List<Color>();
		for (var i = 0; i < graphicsPath.PathPoints.Length; i++)
		{
			list.Add(Color.FromArgb(0, GetSchemaColor("ColorSky")));
		}
		pathGradientBrush.SurroundColors = list.ToArray();
		graphics.FillEllipse(pathGradientBrush, 0, 0, 512, 512);
		g.DrawImage(image, points);
		image.Dispose();
	}
	/// <summary>
	/// Cuts a 512-pixel disc out of a map strip for the given central meridian, clipped to an
	/// ellipse flattened by the given fraction. Mars and Jupiter results are cached per
	/// whole-degree meridian in marsImage and jupiterImage and handed back without copying, so
	/// callers must not dispose them.
	/// </summary>
	private Image GetPlanetImage(int planet, double centralMeridian, double flattening)
	{
		if (planet == (int)PlanetId.Mars && marsImage != null && (int)centralMeridian == (int)marsImage.Tag)
		{
			return marsImage;
		}
		if (planet == (int)PlanetId.Jupiter && jupiterImage != null && (int)centralMeridian == (int)jupiterImage.Tag)
		{
			return jupiterImage;
		}
		var image = LoadSkyImage($"Planet0x{planet}");
		var image2 = new Bitmap(512, 512);
		image2.MakeTransparent(Color.Transparent);
		var graphics = Graphics.FromImage(image2);
		var graphicsPath = new GraphicsPath();
		// Flattening shortens the ellipse vertically: 0.0625 gives a clip starting at y 16 with
		// height 480.
		graphicsPath.AddEllipse(0, (int)(512.0 * flattening / 2.0), 512,
			512 - (int)(512.0 * flattening));
		graphics.Clip = new Region(graphicsPath);
		// The middle x of the source square is -(2H / 360) * meridian + 2.5H, for map height H.
		// Example: H 512 and meridian 90 give -2.844 * 90 + 1280 = 1024, so the square spans x 768
		// to 1280.
		var pixelsPerDegree = -(image.Height * 2) / 360.0;
		var offset = image.Height * 2.5;
		var point = new Point((int)(pixelsPerDegree * centralMeridian + offset), image.Height / 2);
		var rect = new Rectangle(point.X - image.Size.Height / 2, 0, image.Size.Height, image.Size.Height);
		var rect2 = new Rectangle(0, 0, 512, 512);
		graphics.DrawImage(image, rect2, rect, GraphicsUnit.Pixel);
		image.Dispose();
		graphics.Clip = new Region(rect2);
		image2.Tag = (int)centralMeridian;
		if (planet == (int)PlanetId.Mars)
		{
			marsImage = image2;
		}
		if (planet == (int)PlanetId.Jupiter)
		{
			jupiterImage = image2;
		}
		return image2;
	}
	/// <summary>
	/// Draws the ring pictures in two halves around the planet point, turned by the view angle plus
	/// the rings' position angle. The front picture covers the top half, reaching 1/256 of the size
	/// below the centre, and the back picture covers the bottom half. A positive opening angle
	/// draws back, shadow, front; otherwise the order is front, shadow, back.
	/// </summary>
	private void DrawSaturnRings(Graphics graphics, Point CenterPoint, double Angle, double planetSizeInPixels, double planetApparentSemidiameter, Rings rings)
	{
		var matrix = new Matrix();
		var points = new PointF[3];
		var points2 = new PointF[3];
		matrix.RotateAt((float)(Angle + rings.PositionAngle), CenterPoint, MatrixOrder.Prepend);
		points2[0] = new PointF((int)(CenterPoint.X - planetSizeInPixels / 2.0),
			(int)(CenterPoint.Y - planetSizeInPixels / 2.0));
		points2[1] = new PointF((int)(CenterPoint.X + planetSizeInPixels / 2.0),
			(int)(CenterPoint.Y - planetSizeInPixels / 2.0));
		points2[2] = new PointF((int)(CenterPoint.X - planetSizeInPixels / 2.0),
			(int)(CenterPoint.Y + planetSizeInPixels / 256.0));
		points[0] = new PointF((int)(CenterPoint.X - planetSizeInPixels / 2.0),
			(int)(CenterPoint.Y - planetSizeInPixels / 256.0));
		points[1] = new PointF((int)(CenterPoint.X + planetSizeInPixels / 2.0),
			(int)(CenterPoint.Y - planetSizeInPixels / 256.0));
		points[2] = new PointF((int)(CenterPoint.X - planetSizeInPixels / 2.0),
			(int)(CenterPoint.Y + planetSizeInPixels / 2.0));
		var graphicsPath = new GraphicsPath();
		graphicsPath.AddPolygon(points2);
		graphicsPath.Transform(matrix);
		points2 = graphicsPath.PathPoints;
		var graphicsPath2 = new GraphicsPath();
		graphicsPath2.AddPolygon(points);
		graphicsPath2.Transform(matrix);
		points = graphicsPath2.PathPoints;
		if (rings.OpeningAngle > 0.0)
		{
			using (var image = LoadSkyImage("SaturnRingsBack"))
				graphics.DrawImage(image, points);
			DrawSaturnShadow(graphics, CenterPoint, Angle, planetSizeInPixels, planetApparentSemidiameter, rings);
			using (var image = LoadSkyImage("SaturnRingsFront"))
				graphics.DrawImage(image, points2);
		}
		else
		{
			using (var image = LoadSkyImage("SaturnRingsFront"))
				graphics.DrawImage(image, points2);
			DrawSaturnShadow(graphics, CenterPoint, Angle, planetSizeInPixels, planetApparentSemidiameter, rings);
			using (var image = LoadSkyImage("SaturnRingsBack"))
				graphics.DrawImage(image, points);
		}
	}
	/// <summary>
	/// Draws the ring shadow picture turned by the view angle, plus a further 180 degrees when the
	/// opening angle is negative.
	/// </summary>
	private void DrawSaturnShadow(Graphics graphics, Point CenterPoint, double Angle, double planetSizeInPixels, double planetApparentSemidiameter, Rings rings)
	{
		var matrix = new Matrix();
		var points = new PointF[3];
		// The ring axes are divided by the planet's apparent diameter and multiplied by its pixel
		// size. Example: SemiMajorAxis 40 with semidiameter 10 on a 100-pixel disc gives 200
		// pixels.
		var num = rings.SemiMajorAxis / (planetApparentSemidiameter * 2.0) * planetSizeInPixels;
		var num2 = rings.SemiMinorAxis / (planetApparentSemidiameter * 2.0) * planetSizeInPixels;
		if (rings.OpeningAngle < 0.0)
		{
			Angle += 180.0;
		}
		matrix.RotateAt((float)Angle, CenterPoint, MatrixOrder.Prepend);
		points[0] = new PointF((int)(CenterPoint.X - num / 2.0), (int)(CenterPoint.Y - num2 / 2.0));
		points[1] = new PointF((int)(CenterPoint.X + num / 2.0), (int)(CenterPoint.Y - num2 / 2.0));
		points[2] = new PointF((int)(CenterPoint.X - num / 2.0), (int)(CenterPoint.Y + num2 / 2.0));
		var graphicsPath = new GraphicsPath();
		graphicsPath.AddPolygon(points);
		graphicsPath.Transform(matrix);
		points = graphicsPath.PathPoints;
		using (var image = LoadSkyImage("SaturnShadow"))
			graphics.DrawImage(image, points);
	}
	/// <summary>
	/// Names Mars features at fields under 1/240 degree, which is 15 arc-seconds. Features on the
	/// far side, where the cosine of longitude from the central meridian is negative, are skipped.
	/// Latitude maps linearly to y. Longitude, folded by asin(sin) into -90 to 90 and scaled by
	/// cos(latitude), maps to x, so positions follow the angle rather than its sine.
	/// </summary>
	private void DrawPlanetTopography(Graphics g, Point centerPoint, double planetSizeInPixels, double Angle, double centralMeridian)
	{
		if (!AppContext.Settings.PlanetTopography || GetFieldOfView() >= 0.004166666666666667)
		{
			return;
		}
		var list = new List<PointF>();
		for (var i = 0; i < SkyModel.MarsFeatures.Count; i++)
		{
			var num = AstronomyMath.NormalizeDegrees(SkyModel.MarsFeatures[i].Longitude - centralMeridian);
			var num2 = (0.0 - SkyModel.MarsFeatures[i].Latitude) / 90.0 * planetSizeInPixels / 2.0;
			var num3 = (0.0 - AstronomyMath.RadiansToDegrees(Math.Asin(Math.Sin(AstronomyMath.DegreesToRadians(num))))) / 90.0 * planetSizeInPixels / 2.0 * Math.Cos(AstronomyMath.DegreesToRadians(SkyModel.MarsFeatures[i].Latitude));
			list.Add(new PointF((int)(centerPoint.X + num3), (int)(centerPoint.Y + num2)));
		}
		var matrix = new Matrix();
		matrix.RotateAt((float)Angle, centerPoint, MatrixOrder.Prepend);
		var graphicsPath = new GraphicsPath();
		graphicsPath.AddPolygon(list.ToArray());
		graphicsPath.Transform(matrix);
		var pathPoints = graphicsPath.PathPoints;
		var font = new Font("Tahoma", 7f, FontStyle.Regular);
		var brush = new SolidBrush(Color.FromArgb(255, 220, 170));
		for (var j = 0; j < SkyModel.MarsFeatures.Count; j++)
		{
			font = new Font("Tahoma", 7f, FontStyle.Regular);
			var num4 = AstronomyMath.NormalizeDegrees(SkyModel.MarsFeatures[j].Longitude - centralMeridian);
			if (Math.Cos(AstronomyMath.DegreesToRadians(num4)) < 0.0)
			{
				continue;
			}
			var x = pathPoints[j].X;
			var y = pathPoints[j].Y;
			var format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			var width = g.MeasureString(SkyModel.MarsFeatures[j].Name, font).Width;
			// Same edge alignment as DrawMoonTopography: Near when the left end would leave the
			// disc, Far when the right end would.
			if (Math.Pow(x - width / 2f - centerPoint.X, 2.0) + Math.Pow(y - centerPoint.Y, 2.0) >=
			    planetSizeInPixels * planetSizeInPixels / 4.0)
			{
				format.Alignment = StringAlignment.Near;
			}
			else if (Math.Pow(x + width / 2f - centerPoint.X, 2.0) + Math.Pow(y - centerPoint.Y, 2.0) >=
			         planetSizeInPixels * planetSizeInPixels / 4.0)
			{
				format.Alignment = StringAlignment.Far;
			}
			g.DrawString(SkyModel.MarsFeatures[j].Name, font, brush, x, y, format);
		}
	}
	/// <summary>
	/// Blacks out the shadows that the four Galilean moons cast on Jupiter's disc. Shadow positions
	/// are in planet radii, scaled by half the disc size and turned with the picture.
	/// </summary>
	private void DrawJupiterMoonShadows(Graphics g, Point centerPoint, double planetSizeInPixels, double Angle)
	{
		if (!AppContext.Settings.PlanetMoons)
		{
			return;
		}
		var moons = ((Jupiter)SkyModel.Planets[(int)PlanetId.Jupiter]).Moons;
		var matrix = new Matrix();
		matrix.RotateAt((float)Angle, centerPoint, MatrixOrder.Prepend);
		var points = new PointF[4];
		for (var i = 0; i < 4; i++)
		{
			points[i] = new PointF((float)(centerPoint.X + moons[i].ShadowRectangular.X *
			                                             planetSizeInPixels * 0.5),
				(float)(centerPoint.Y -
				        moons[i].ShadowRectangular.Y * planetSizeInPixels * 0.5));
		}
		var graphicsPath = new GraphicsPath();
		graphicsPath.AddPolygon(points);
		graphicsPath.Transform(matrix);
		var pathPoints = graphicsPath.PathPoints;
		for (var j = 0; j < 4; j++)
		{
			// A shadow counts when its Z is negative and it lies within the disc grown by its own
			// semidiameter. The 1.071374 factor on Y squeezes the test circle into an ellipse. The
			// spot is the disc size times ShadowSemiDiameter.
			if (moons[j].ShadowRectangular.Z < 0.0 &&
			    Math.Pow(moons[j].ShadowRectangular.X, 2.0) + Math.Pow(moons[j].ShadowRectangular.Y * 1.071374, 2.0) <= 1.0 + moons[j].ShadowSemiDiameter)
			{
				var num = planetSizeInPixels * moons[j].ShadowSemiDiameter;
				g.FillEllipse(Brushes.Black, (float)(pathPoints[j].X - num / 2.0),
					(float)(pathPoints[j].Y - num / 2.0), (float)num, (float)num);
			}
		}
	}
	/// <summary>
	/// Draws a Galilean moon at its position in planet radii around the disc, turned with the
	/// picture. It is skipped when it projects outside the view, or when Z is positive and it lies
	/// within the flattened disc. Below 2 pixels it is a grey dot, darker when in Jupiter's shadow;
	/// otherwise it is its picture, overlaid with a dark disc when in shadow.
	/// </summary>
	private void DrawPlanetMoon(Graphics g, Point centerPoint, double planetSizeInPixels, double Angle,
		GalileanMoon galileanMoon)
	{
		if (!AppContext.Settings.PlanetMoons)
		{
			return;
		}
		var matrix = new Matrix();
		matrix.RotateAt((float)Angle, centerPoint, MatrixOrder.Prepend);
		var array = new PointF[3];
		array[0] = new PointF(
			(float)(centerPoint.X + galileanMoon.Rectangular.X * planetSizeInPixels * 0.5),
			(float)(centerPoint.Y - galileanMoon.Rectangular.Y * planetSizeInPixels * 0.5));
		var graphicsPath = new GraphicsPath();
		graphicsPath.AddPolygon(array);
		graphicsPath.Transform(matrix);
		// PathPoints[0] is the moon position after the turn, and it is checked against the view
		// before any size is computed.
		var pointF = graphicsPath.PathPoints[0];
		if (pointF.X < 0f || pointF.X > viewWidth || pointF.Y < 0f || pointF.Y > viewHeight)
		{
			return;
		}
		// The angular size comes from MoonPositions using Jupiter's distance, and
		// ArcsecondsToPixels treats it as a diameter.
		var angularSize = MoonPositions.GetMoonAngularDiameter(galileanMoon.Index, SkyModel.Planets[(int)PlanetId.Jupiter].Ecliptical.Distance);
		double num = ArcsecondsToPixels(angularSize);
		var flag = galileanMoon.Rectangular.Z > 0.0 &&
		           Math.Pow(galileanMoon.Rectangular.X, 2.0) +
		           Math.Pow(galileanMoon.Rectangular.Y * 1.071374, 2.0) <= 1.0;
		if (flag)
		{
			return;
		}
		// flag2 marks the moon as in Jupiter's shadow: its shadow point has positive Z and lies
		// within the flattened disc grown by the shadow semidiameter.
		var flag2 = galileanMoon.ShadowRectangular.Z > 0.0 &&
		            Math.Pow(galileanMoon.ShadowRectangular.X, 2.0) + Math.Pow(galileanMoon.ShadowRectangular.Y * 1.071374, 2.0) <= 1.0 + galileanMoon.ShadowSemiDiameter;
		if (num < 2.0)
		{
			var brush = new SolidBrush(Color.FromArgb(200, 200, 200));
			if (flag2)
			{
				brush = new SolidBrush(Color.FromArgb(50, 50, 50));
			}
			g.FillEllipse(brush, pointF.X - 1f, pointF.Y - 1f, 2f, 2f);
		}
		else
		{
			// The square is built around the unturned position array[0] and then turned with the
			// same matrix, so it lands centred on pointF.
			var matrix2 = new Matrix();
			matrix2.RotateAt((float)Angle, centerPoint, MatrixOrder.Prepend);
			var array2 = new PointF[3];
			array2[0] = new PointF((float)(int)(array[0].X - num / 2.0),
				(float)(int)(array[0].Y - num / 2.0));
			array2[1] = new PointF((float)(int)(array[0].X + num / 2.0),
				(float)(int)(array[0].Y - num / 2.0));
			array2[2] = new PointF((float)(int)(array[0].X - num / 2.0),
				(float)(int)(array[0].Y + num / 2.0));
			var graphicsPath2 = new GraphicsPath();
			graphicsPath2.AddPolygon(array2);
			graphicsPath2.Transform(matrix2);
			array2 = graphicsPath2.PathPoints;
			using (var image = LoadSkyImage($"GalileanMoon{galileanMoon.Index}"))
				g.DrawImage(image, array2);
			if (flag2)
			{
				// Phase 0 makes CreatePhaseImage fill the whole disc, here in translucent black.
				using (var image = CreatePhaseImage(0.0, Color.FromArgb(200, 0, 0, 0)))
					g.DrawImage(image, array2);
			}
		}
		if (AppContext.Settings.PlanetMoonLabels)
		{
			var brush2 = new SolidBrush(GetSchemaColor("ColorSolarSystemLabel"));
			g.DrawString(AppContext.Translator.Translate($"Moon_{galileanMoon.Index}"), new Font("Tahoma", 8f), brush2,
				pointF.X + (float)(num / 2.0 * 0.7), pointF.Y + (float)(num / 2.0 * 0.7));
		}
	}
	/// <summary>
	/// Same steps as the Galilean version, without shadows or flattening. The moon is hidden when Z
	/// is positive and it lies inside the unit disc, drawn as a dot below 2 pixels and otherwise as
	/// the picture for its index, with the angular size taken from Saturn's distance.
	/// </summary>
	private void DrawPlanetMoon(Graphics g, Point centerPoint, double planetSizeInPixels, double Angle,
		SaturnianMoon saturnianMoon)
	{
		if (!AppContext.Settings.PlanetMoons)
		{
			return;
		}
		var matrix = new Matrix();
		matrix.RotateAt((float)Angle, centerPoint, MatrixOrder.Prepend);
		var array = new PointF[3];
		array[0] = new PointF(
			(float)(centerPoint.X + saturnianMoon.Rectangular.X * planetSizeInPixels * 0.5),
			(float)(centerPoint.Y - saturnianMoon.Rectangular.Y * planetSizeInPixels * 0.5));
		var graphicsPath = new GraphicsPath();
		graphicsPath.AddPolygon(array);
		graphicsPath.Transform(matrix);
		var pointF = graphicsPath.PathPoints[0];
		if (pointF.X < 0f || pointF.X > viewWidth || pointF.Y < 0f || pointF.Y > viewHeight)
		{
			return;
		}
		var angularSize = SaturnMoonCalculator.SaturnMoonAngularSize(saturnianMoon.Index, SkyModel.Planets[(int)PlanetId.Saturn].Distance);
		double num = ArcsecondsToPixels(angularSize);
		if (saturnianMoon.Rectangular.Z > 0.0 && Math.Pow(saturnianMoon.Rectangular.X, 2.0) + Math.Pow(saturnianMoon.Rectangular.Y, 2.0) <= 1.0)
		{
			return;
		}
		if (num < 2.0)
		{
			var brush = new SolidBrush(Color.FromArgb(200, 200, 200));
			g.FillEllipse(brush, pointF.X - 1f, pointF.Y - 1f, 2f, 2f);
		}
		else
		{
			var matrix2 = new Matrix();
			matrix2.RotateAt((float)Angle, centerPoint, MatrixOrder.Prepend);
			var array2 = new PointF[3];
			array2[0] = new PointF((float)(int)(array[0].X - num / 2.0), (float)(int)(array[0].Y - num / 2.0));
			array2[1] = new PointF((float)(int)(array[0].X + num / 2.0), (float)(int)(array[0].Y - num / 2.0));
			array2[2] = new PointF((float)(int)(array[0].X - num / 2.0), (float)(int)(array[0].Y + num / 2.0));
			var graphicsPath2 = new GraphicsPath();
			graphicsPath2.AddPolygon(array2);
			graphicsPath2.Transform(matrix2);
			array2 = graphicsPath2.PathPoints;
			using (var image = LoadSkyImage($"SaturnianMoon{saturnianMoon.Index}"))
				g.DrawImage(image, array2);
		}
		if (AppContext.Settings.PlanetMoonLabels)
		{
			var brush2 = new SolidBrush(GetSchemaColor("ColorSolarSystemLabel"));
			g.DrawString(AppContext.Translator.Translate($"S_Moon_{saturnianMoon.Index}"), new Font("Tahoma", 8f), brush2,
				pointF.X + (float)(num / 2.0 * 0.7), pointF.Y + (float)(num / 2.0 * 0.7));
		}
	}
	/// <summary>
	/// Same steps as the Saturnian version, with the picture and label keys for Uranus and the
	/// angular size taken from Uranus' distance.
	/// </summary>
	private void DrawPlanetMoon(Graphics g, Point centerPoint, double planetSizeInPixels, double Angle,
		UranianMoon uranianMoon)
	{
		if (!AppContext.Settings.PlanetMoons)
		{
			return;
		}
		var matrix = new Matrix();
		matrix.RotateAt((float)Angle, centerPoint, MatrixOrder.Prepend);
		var array = new PointF[3];
		array[0] = new PointF(
			(float)(centerPoint.X + uranianMoon.Rectangular.X * planetSizeInPixels * 0.5),
			(float)(centerPoint.Y - uranianMoon.Rectangular.Y * planetSizeInPixels * 0.5));
		var graphicsPath = new GraphicsPath();
		graphicsPath.AddPolygon(array);
		graphicsPath.Transform(matrix);
		var pointF = graphicsPath.PathPoints[0];
		if (pointF.X < 0f || pointF.X > viewWidth || pointF.Y < 0f || pointF.Y > viewHeight)
		{
			return;
		}
		var angularSize = UranusMoonCalc.GetMoonAngularSize(uranianMoon.Index, SkyModel.Planets[(int)PlanetId.Uranus].Distance);
		double num = ArcsecondsToPixels(angularSize);
		if (uranianMoon.Rectangular.Z > 0.0 && Math.Pow(uranianMoon.Rectangular.X, 2.0) + Math.Pow(uranianMoon.Rectangular.Y, 2.0) <= 1.0)
		{
			return;
		}
		if (num < 2.0)
		{
			var brush = new SolidBrush(Color.FromArgb(200, 200, 200));
			g.FillEllipse(brush, pointF.X - 1f, pointF.Y - 1f, 2f, 2f);
		}
		else
		{
			var matrix2 = new Matrix();
			matrix2.RotateAt((float)Angle, centerPoint, MatrixOrder.Prepend);
			var array2 = new PointF[3];
			array2[0] = new PointF((float)(int)(array[0].X - num / 2.0), (float)(int)(array[0].Y - num / 2.0));
			array2[1] = new PointF((float)(int)(array[0].X + num / 2.0), (float)(int)(array[0].Y - num / 2.0));
			array2[2] = new PointF((float)(int)(array[0].X - num / 2.0), (float)(int)(array[0].Y + num / 2.0));
			var graphicsPath2 = new GraphicsPath();
			graphicsPath2.AddPolygon(array2);
			graphicsPath2.Transform(matrix2);
			array2 = graphicsPath2.PathPoints;
			using (var image = LoadSkyImage($"UranianMoon{uranianMoon.Index}"))
				g.DrawImage(image, array2);
		}
		if (AppContext.Settings.PlanetMoonLabels)
		{
			var brush2 = new SolidBrush(GetSchemaColor("ColorSolarSystemLabel"));
			g.DrawString(AppContext.Translator.Translate($"U_Moon_{uranianMoon.Index}"), new Font("Tahoma", 8f), brush2,
				pointF.X + (float)(num / 2.0 * 0.7), pointF.Y + (float)(num / 2.0 * 0.7));
		}
	}
	/// <summary>
	/// Martian moons are always 2-pixel dots with the same visibility tests. num stays 1, so the
	/// label sits just off the dot.
	/// </summary>
	private void DrawPlanetMoon(Graphics g, Point centerPoint, double planetSizeInPixels, double Angle,
		MartianMoon martianMoon)
	{
		if (!AppContext.Settings.PlanetMoons)
		{
			return;
		}
		var matrix = new Matrix();
		matrix.RotateAt((float)Angle, centerPoint, MatrixOrder.Prepend);
		var array = new PointF[3];
		array[0] = new PointF(
			(float)(centerPoint.X + martianMoon.Rectangular.X * planetSizeInPixels * 0.5),
			(float)(centerPoint.Y - martianMoon.Rectangular.Y * planetSizeInPixels * 0.5));
		var graphicsPath = new GraphicsPath();
		graphicsPath.AddPolygon(array);
		graphicsPath.Transform(matrix);
		var pointF = graphicsPath.PathPoints[0];
		if (pointF.X < 0f || pointF.X > viewWidth || pointF.Y < 0f || pointF.Y > viewHeight)
		{
			return;
		}
		var num = 1.0;
		if (martianMoon.Rectangular.Z > 0.0 && Math.Pow(martianMoon.Rectangular.X, 2.0) + Math.Pow(martianMoon.Rectangular.Y, 2.0) <= 1.0)
		{
			return;
		}
		var brush = new SolidBrush(Color.FromArgb(200, 200, 200));
		g.FillEllipse(brush, pointF.X - 1f, pointF.Y - 1f, 2f, 2f);
		if (AppContext.Settings.PlanetMoonLabels)
		{
			var brush2 = new SolidBrush(GetSchemaColor("ColorSolarSystemLabel"));
			g.DrawString(AppContext.Translator.Translate($"M_Moon_{martianMoon.Index}"), new Font("Tahoma", 8f), brush2,
				pointF.X + (float)(num / 2.0 * 0.7), pointF.Y + (float)(num / 2.0 * 0.7));
		}
	}
	/// <summary>
	/// Dot colour for a planet too small for a picture: black in NightRed, dark red in
	/// ApertureModeEdit, otherwise a fixed colour per planet and white for any other index.
	/// </summary>
	private Brush GetPlanetBrush(int planet)
	{
		if (AppContext.Settings.SchemaType == SchemaKind.NightRed)
		{
			return Brushes.Black;
		}
		if (AppContext.Settings.SchemaType == SchemaKind.ApertureModeEdit)
		{
			return Brushes.DarkRed;
		}
		switch (planet)
		{
			case (int)PlanetId.Mercury:
				return Brushes.LightGray;
			case (int)PlanetId.Venus:
				return Brushes.White;
			case (int)PlanetId.Mars:
				return Brushes.DarkRed;
			case (int)PlanetId.Jupiter:
				return Brushes.LightYellow;
			case (int)PlanetId.Saturn:
				return Brushes.LightYellow;
			case (int)PlanetId.Uranus:
				return Brushes.LightGreen;
			case (int)PlanetId.Neptune:
				return Brushes.LightSkyBlue;
			default:
				return Brushes.White;
		}
	}
	/// <summary>
	/// Joins star pairs from LinePairs with dotted lines. A pair is skipped when both stars are
	/// below the horizon with the ground shown. It is drawn only if either star is within 2
	/// fieldOfView of the centre, and dropped when its screen length reaches viewWidth, which keeps
	/// far-off endpoints from throwing long lines across the view.
	/// </summary>
	private void DrawConstellationLines(Graphics g)
	{
		if (!AppContext.Settings.ConstellLines)
		{
			return;
		}
		var pen = new Pen(GetSchemaColor("ColorConstellationLine"));
		pen.DashStyle = DashStyle.Dot;
		PointF p = default;
		PointF p2 = default;
		for (var i = 0; i < SkyModel.LinePairs.Count; i++)
		{
			var keyValuePair = SkyModel.LinePairs[i];
			var key = keyValuePair.Key;
			var num = SkyModel.LinePairs[i].Value;
			var skyObject = SkyModel.Stars[key];
			var skyObject2 = SkyModel.Stars[num];
			if (AppContext.Settings.Ground && skyObject.Horisontal.Altitude < 0.0 && skyObject2.Horisontal.Altitude < 0.0)
			{
				continue;
			}
			var num2 = AstronomyMath.AngularSeparation(skyObject.Equatorial, centerPoint.Equatorial);
			var num3 = AstronomyMath.AngularSeparation(skyObject2.Equatorial, centerPoint.Equatorial);
			if (num2 < 2.0 * GetFieldOfView() || num3 < 2.0 * GetFieldOfView())
			{
				p = ToScreenPoint(skyObject.Horisontal);
				p2 = ToScreenPoint(skyObject2.Horisontal);
				var num4 = Math.Sqrt((p.X - p2.X) * (p.X - p2.X) + (p.Y - p2.Y) * (p.Y - p2.Y));
				if (num4 < viewWidth)
				{
					g.DrawLine(pen, p, p2);
				}
			}
		}
	}
	private void DrawConstellationLabels(Graphics g)
	{
		if (!AppContext.Settings.ConstellLabels)
		{
			return;
		}
		var pen = new Pen(GetSchemaColor("ColorConstellationLabel"));
		// Font size is 800 / fieldOfView points, capped at 32: 8 points at fieldOfView 100, and 32
		// from 25 degrees down.
		var num = (int)(800.0 / fieldOfView);
		if (num > 32)
		{
			num = 32;
		}
		var font = new Font("Tahoma", num);
		foreach (var constell in SkyModel.Constellations)
		{
			if (AppContext.Settings.Ground && constell.Horisontal.Altitude < 0.0)
			{
				continue;
			}
			var num2 = AstronomyMath.AngularSeparation(constell.Equatorial, centerPoint.Equatorial);
			if (num2 < 1.2 * GetFieldOfView())
			{
				var point = ToScreenPoint(constell.Horisontal);
				var text = string.Empty;
				// Label type 1 shows the common name, 2 the catalogue name, and any other value
				// ObjectType; in the first and last cases, '<' is replaced by ' = '.
				switch (AppContext.Settings.ConstellLabelType)
				{
					case 1:
						text = constell.CommonName.Replace("<", " = ");
						break;
					case 2:
						text = constell.CatalogName;
						break;
					default:
						text = constell.ObjectType.Replace("<", " = ");
						break;
				}
				var sizeF = g.MeasureString(text, font);
				g.DrawString(text, font, pen.Brush, point.X - sizeF.Width / 2f,
					point.Y - sizeF.Height / 2f);
			}
		}
	}
	/// <summary>
	/// Draws border segments between consecutive points of ConstellationBorders. A segment is kept
	/// when either end is within 2 fieldOfView of the centre by horizontal separation and its
	/// screen length is under viewWidth, as with constellation lines.
	/// </summary>
	private void DrawConstellationBorders(Graphics g)
	{
		if (!AppContext.Settings.ConstellBorders)
		{
			return;
		}
		var pen = new Pen(GetSchemaColor("ColorConstellationBorder"));
		for (var i = 0; i < SkyModel.ConstellationBorders.Count - 1; i++)
		{
			// IsHighlighted marks a break between border polylines, so no segment joins across it.
			if (SkyModel.ConstellationBorders[i + 1].IsHighlighted || (AppContext.Settings.Ground && SkyModel.ConstellationBorders[i].Horisontal.Altitude < 0.0 && SkyModel.ConstellationBorders[i + 1].Horisontal.Altitude < 0.0))
			{
				continue;
			}
			var num = AstronomyMath.HorizontalAngularSeparation(SkyModel.ConstellationBorders[i].Horisontal, centerPoint.Horisontal);
			var num2 = AstronomyMath.HorizontalAngularSeparation(SkyModel.ConstellationBorders[i + 1].Horisontal, centerPoint.Horisontal);
			if (num < 2.0 * GetFieldOfView() || num2 < 2.0 * GetFieldOfView())
			{
				var point = ToScreenPoint(SkyModel.ConstellationBorders[i].Horisontal);
				var point2 = ToScreenPoint(SkyModel.ConstellationBorders[i + 1].Horisontal);
				var num3 = Math.Sqrt((point.X - point2.X) * (point.X - point2.X) + (point.Y - point2.Y) * (point.Y - point2.Y));
				if (num3 < viewWidth)
				{
					g.DrawLine(pen, point, point2);
				}
			}
		}
	}
	/// <summary>
	/// Draws satellites within 1.2 fieldOfView. It leaves out eclipsed ones unless
	/// SatellitesEclipsed is on, those below the horizon with the ground shown, and, with the
	/// filter on, those fainter than SatellitesMagFilter.
	/// </summary>
	private void DrawSatellites(Graphics g)
	{
		if (!AppContext.Settings.Satellites || (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.Atmosphere && SkyModel.Sun.Horisontal.Altitude > 0.0))
		{
			return;
		}
		foreach (var satellite in SkyModel.Satellites)
		{
			if ((!AppContext.Settings.SatellitesEclipsed && satellite.IsEclipsed) || (AppContext.Settings.Ground && satellite.Horisontal.Altitude < 0.0) || (AppContext.Settings.SatellitesUseMagFilter && satellite.Magnitude > AppContext.Settings.SatellitesMagFilter))
			{
				continue;
			}
			var num = AstronomyMath.HorizontalAngularSeparation(satellite.Horisontal, centerPoint.Horisontal);
			if (!(num >= GetFieldOfView() * 1.2))
			{
				var point = ToScreenPoint(satellite.Horisontal);
				DrawSatellite(g, satellite, point);
			}
		}
	}
	/// <summary>
	/// Draws a 2-pixel dot and, with labels on, the name after '&lt;'. The name uses the eclipsed
	/// colour when the satellite is eclipsed and the constellation-label colour otherwise.
	/// </summary>
	private void DrawSatellite(Graphics g, Satellite sat, Point point)
	{
		var pen = new Pen(GetSchemaColor("ColorConstellationLabel"));
		var pen2 = new Pen(GetSchemaColor("ColorSatelliteLabelEclipsed"));
		var brush = new SolidBrush(GetSchemaColor("ColorSatellite"));
		var font = new Font("Tahoma", 8f);
		g.FillEllipse(brush, point.X - 1, point.Y - 1, 2, 2);
		if (AppContext.Settings.SatellitesLabels)
		{
			g.DrawString("<" + sat.Name, font, sat.IsEclipsed ? pen2.Brush : pen.Brush, point);
		}
		visibleObjects.Add(sat);
	}
	/// <summary>
	/// Draws catalogue stars sized by GetStarSize, culled at 1.2 fieldOfView by equatorial
	/// separation and coloured by spectral class, and records each one with its label. Empty
	/// entries are skipped.
	/// </summary>
	private void DrawStars(Graphics g)
	{
		if (!AppContext.Settings.Stars || (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.Atmosphere && SkyModel.Sun.Horisontal.Altitude > 0.0))
		{
			return;
		}
		foreach (var star in SkyModel.Stars)
		{
			if (star.Empty || (AppContext.Settings.Ground && star.Horisontal.Altitude < 0.0))
			{
				continue;
			}
			var num = GetStarSize(star.Magnitude);
			if ((int)num > 0)
			{
				var num2 = AstronomyMath.AngularSeparation(star.Equatorial, centerPoint.Equatorial);
				if (!(num2 >= 1.2 * fieldOfView))
				{
					var point = ToScreenPoint(star.Horisontal);
					// The class letter is character 2 of SpectralClass, so a non-empty value needs
					// at least three characters; an empty or null one counts as B.
					var spectralClass = (star.SpectralClass != null && star.SpectralClass != string.Empty)
						? star.SpectralClass.Substring(2, 1)[0]
						: 'B';
					var brush = GetStarBrush(spectralClass);
					if (AppContext.Settings.SchemaType == SchemaKind.NightRed)
					{
						// In NightRed each black dot gets a sky-coloured disc one pixel larger
						// underneath, which keeps touching stars apart. With marking on, multiple
						// stars then get a bar and variables a ring.
						g.FillEllipse(new SolidBrush(GetSchemaColor("ColorSky")), (float)(point.X - num / 2f - 0.5),
							(float)(point.Y - num / 2f - 0.5), num + 1f, num + 1f);
					}
					if (AppContext.Settings.SchemaType == SchemaKind.NightRed && AppContext.Settings.MarkMultipleStars && star.MultipleCode != ' ')
					{
						g.DrawLine(new Pen(brush), (float)(point.X - num / 2f - 1f), point.Y,
							(float)(point.X + num / 2f + 1f), point.Y);
					}
					if (AppContext.Settings.SchemaType == SchemaKind.NightRed && AppContext.Settings.MarkVariableStars && star.NameVar != string.Empty)
					{
						g.DrawEllipse(new Pen(brush), (float)(point.X - num / 2f - 1.5),
							(float)(point.Y - num / 2f - 1.5), num + 3f, num + 3f);
					}
					g.FillEllipse(brush, (float)(point.X - num / 2f), (float)(point.Y - num / 2f), num, num);
					visibleObjects.Add(star);
					DrawStarLabel(g, point, star, num);
				}
			}
		}
	}
	/// <summary>
	/// Black in NightRed, dark red in ApertureModeEdit and white without star colours; otherwise a
	/// colour per spectral class letter, with white for unknown letters.
	/// </summary>
	private Brush GetStarBrush(char spectralClass)
	{
		if (AppContext.Settings.SchemaType == SchemaKind.NightRed)
		{
			return Brushes.Black;
		}
		if (AppContext.Settings.SchemaType == SchemaKind.ApertureModeEdit)
		{
			return Brushes.DarkRed;
		}
		if (!AppContext.Settings.StarColors)
		{
			return Brushes.White;
		}
		switch (spectralClass)
		{
			case 'O':
			case 'W':
				return Brushes.LightBlue;
			case 'B':
				return Brushes.LightCyan;
			case 'A':
				return Brushes.White;
			case 'F':
				return Brushes.LightYellow;
			case 'G':
				return Brushes.Yellow;
			case 'K':
				return Brushes.Orange;
			case 'M':
				return Brushes.OrangeRed;
			default:
				return Brushes.White;
		}
	}
	/// <summary>
	/// Chooses one label by priority: a proper name under 45 degrees, then a Bayer or Flamsteed
	/// code under 45, then the first three characters of NameBayerFlamsteed under 10, then the
	/// variable name without its last four characters under 10, and finally a numbered text under
	/// 2. NameBayerFlamsteed must have at least seven characters.
	/// </summary>
	private void DrawStarLabel(Graphics graphics, Point point, Star star, float r)
	{
		if (!AppContext.Settings.StarLabels)
		{
			return;
		}
		var num = 45;
		var num2 = 45;
		var brush = new SolidBrush(GetSchemaColor("ColorStarLabel"));
		var font = new Font("Tahoma", 7f);
		if (AppContext.Settings.StarProperNames && fieldOfView < num && SkyModel.NamesById.ContainsKey(star.HRIndex))
		{
			graphics.DrawString(SkyModel.NamesById[star.HRIndex], font, brush,
				point.X + (float)(r / 2f * 0.7), point.Y + (float)(r / 2f * 0.7));
			return;
		}
		if (fieldOfView < num2 && star.NameBayerFlamsteed[2] != ' ')
		{
			// Characters 3 to 5 are looked up in CodeByName. The code plus character 6 becomes the
			// label, and a miss falls through to the later rules.
			var text = star.NameBayerFlamsteed.Substring(3, 3);
			if (SkyModel.CodeByName.ContainsKey(text))
			{
				text = SkyModel.CodeByName[text] + star.NameBayerFlamsteed[6];
				text = text.Trim();
				graphics.DrawString(text, font, brush, point.X + (float)(r / 2f * 0.7),
					point.Y + (float)(r / 2f * 0.7));
				return;
			}
		}
		if (fieldOfView < 10.0)
		{
			var text2 = star.NameBayerFlamsteed.Substring(0, 3).Trim();
			if (text2 != string.Empty)
			{
				graphics.DrawString(text2, font, brush, point.X + (float)(r / 2f * 0.7),
					point.Y + (float)(r / 2f * 0.7));
				return;
			}
		}
		if (fieldOfView < 10.0 && star.NameVar != string.Empty)
		{
			graphics.DrawString(star.NameVar.Substring(0, star.NameVar.Length - 4), font,
				brush, point.X + (float)(r / 2f * 0.7), point.Y + (float)(r / 2f * 0.7));
		}
		else if (fieldOfView < 2.0)
		{
			var text3 = string.Format("Label0x05", star.HRIndex);
			graphics.DrawString(text3, font, brush, point.X + (float)(r / 2f * 0.7),
				point.Y + (float)(r / 2f * 0.7));
		}
	}
	/// <summary>
	/// Azimuthal equidistant projection about centerPoint. num2 is the angular distance c from the
	/// centre. The point's offsets are scaled by c / sin c, so distance from the centre grows
	/// linearly with c; they are then turned by viewRotation and scaled so that fieldOfView degrees
	/// equal viewWidth / 2 pixels. Example: centre at altitude 0, azimuth 0, a point at azimuth 10,
	/// fieldOfView 45, width 900: c and x are both 10 degrees, giving screenCenter.X + 100.
	/// </summary>
	public Point ToScreenPoint(CrdsHorizontal horisontal)
	{
		var num = horisontal.Azimuth - centerPoint.Horisontal.Azimuth;
		var num2 = AstronomyMath.RadiansToDegrees(Math.Acos(Math.Sin(AstronomyMath.DegreesToRadians(horisontal.Altitude)) * Math.Sin(AstronomyMath.DegreesToRadians(centerPoint.Horisontal.Altitude)) + Math.Cos(AstronomyMath.DegreesToRadians(horisontal.Altitude)) * Math.Cos(AstronomyMath.DegreesToRadians(centerPoint.Horisontal.Altitude)) * Math.Cos(AstronomyMath.DegreesToRadians(num))));
		// The centre itself gives c = 0, and a rounding slip past 1 in the Acos gives NaN; both
		// return screenCenter.
		if (num2 == 0.0 || double.IsNaN(num2))
		{
			return screenCenter;
		}
		var num4 = AstronomyMath.DegreesToRadians(num2) / Math.Sin(AstronomyMath.DegreesToRadians(num2)) * Math.Cos(AstronomyMath.DegreesToRadians(horisontal.Altitude)) *
		           Math.Sin(AstronomyMath.DegreesToRadians(num));
		var num5 = AstronomyMath.DegreesToRadians(num2) / Math.Sin(AstronomyMath.DegreesToRadians(num2)) *
		           (Math.Sin(AstronomyMath.DegreesToRadians(horisontal.Altitude)) * Math.Cos(AstronomyMath.DegreesToRadians(centerPoint.Horisontal.Altitude)) -
		            Math.Cos(AstronomyMath.DegreesToRadians(horisontal.Altitude)) * Math.Sin(AstronomyMath.DegreesToRadians(centerPoint.Horisontal.Altitude)) *
		            Math.Cos(AstronomyMath.DegreesToRadians(num)));
		var num6 = num4 * Math.Cos(AstronomyMath.DegreesToRadians(viewRotation)) + num5 * Math.Sin(AstronomyMath.DegreesToRadians(viewRotation));
		var num7 = num5 * Math.Cos(AstronomyMath.DegreesToRadians(viewRotation)) - num4 * Math.Sin(AstronomyMath.DegreesToRadians(viewRotation));
		num6 = AstronomyMath.RadiansToDegrees(num6) / fieldOfView * viewWidth / 2.0;
		num7 = AstronomyMath.RadiansToDegrees(num7) / fieldOfView * viewWidth / 2.0;
		return new Point((int)(screenCenter.X + num6), (int)(screenCenter.Y - num7));
	}
	/// <summary>
	/// Inverts ToScreenPoint for a pixel. Both offsets are divided by viewWidth so pixels stay
	/// square, the view rotation is undone, and their length num5 is the angular distance c in
	/// radians. Altitude then follows from sin(alt) = y * cos(alt0) * sin c / c + sin(alt0) * cos
	/// c.
	/// </summary>
	public CrdsHorizontal ToHorizontal(PointF point)
	{
		CrdsHorizontal result = default;
		var num = AstronomyMath.DegreesToRadians((point.X - screenCenter.X) * fieldOfView / viewWidth * 2.0);
		var num2 = AstronomyMath.DegreesToRadians(((0.0 - point.Y) + screenCenter.Y) * fieldOfView / viewWidth * 2.0);
		var num3 = num * Math.Cos(AstronomyMath.DegreesToRadians(viewRotation)) - num2 * Math.Sin(AstronomyMath.DegreesToRadians(viewRotation));
		var num4 = num2 * Math.Cos(AstronomyMath.DegreesToRadians(viewRotation)) + num * Math.Sin(AstronomyMath.DegreesToRadians(viewRotation));
		// This is the angular distance from the centre in radians. At the exact screen centre it
		// is 0, where num5/sin(num5) has no value: that point is the centre itself.
		var num5 = Math.Sqrt(num3 * num3 + num4 * num4);
		if (num5 == 0.0)
		{
			return centerPoint.Horisontal;
		}
		var num6 = AstronomyMath.RadiansToDegrees(Math.Asin(num4 * Math.Cos(AstronomyMath.DegreesToRadians(centerPoint.Horisontal.Altitude)) / (num5 / Math.Sin(num5)) + Math.Sin(AstronomyMath.DegreesToRadians(centerPoint.Horisontal.Altitude)) * Math.Cos(num5)));
		result.Altitude = num6;
		// Math.Asin only returns -90 to 90 degrees, so the azimuth has two candidates. A probe
		// point at the found altitude, 90 degrees left or right of the centre azimuth by screen
		// half, is projected, and whether the press lies above it picks the candidate. The choice
		// flips when the centre is below the horizon.
		result.Azimuth = centerPoint.Horisontal.Azimuth + ((point.X >= viewWidth / 2) ? 90 : (-90));
		var num7 = ToScreenPoint(result);
		var flag = point.Y < num7.Y;
		if (centerPoint.Horisontal.Altitude < 0.0)
		{
			flag = !flag;
		}
		// For the far candidate, cos(180 - altitude), the negative of cos(altitude), enters the
		// denominator and 180 degrees is added afterwards; NormalizeDegrees then wraps the azimuth
		// into range.
		var x = flag ? (180.0 - num6) : num6;
		var num8 = centerPoint.Horisontal.Azimuth + AstronomyMath.RadiansToDegrees(Math.Asin(Math.Sin(num5) * num3 / (num5 * Math.Cos(AstronomyMath.DegreesToRadians(x)))));
		if (flag)
		{
			num8 += 180.0;
		}
		num8 = AstronomyMath.NormalizeDegrees(num8);
		result.Altitude = num6;
		result.Azimuth = num8;
		return result;
	}
	/// <summary>
	/// Pairs the horizontal coordinates under a pixel with equatorial ones for the current place
	/// and sidereal time.
	/// </summary>
	public CelestialPoint ToCelestialPoint(PointF point)
	{
		var celestialPoint = new CelestialPoint();
		celestialPoint.Horisontal = ToHorizontal(point);
		celestialPoint.Equatorial = AstronomyMath.HorizontalToEquatorialAt(celestialPoint.Horisontal, AppContext.Settings.Location,
			SkyModel.GetSiderealTime());
		return celestialPoint;
	}
	/// <summary>
	/// Draws each track as dashed segments between consecutive points, keeping a segment when
	/// either end is within 1.2 fieldOfView. Every num-th point gets a dot and, if the track shows
	/// labels, its local time. The last point gets a small square and its time.
	/// </summary>
	private void DrawTracks(Graphics g)
	{
		for (var i = 0; i < SkyModel.Tracks.Count; i++)
		{
			var pen = new Pen(GetSchemaColor("ColorTrack"));
			pen.DashStyle = DashStyle.Dash;
			var font = new Font("Tahoma", 8f, FontStyle.Regular);
			// num is the number of steps between time marks, at least one (the Moon's points are
			// hourly whatever the Step).
			var num = Math.Max(1, (int)(SkyModel.Tracks[i].Step.ToDays() / SkyModel.Tracks[i].StepDays));
			for (var j = 0; j < SkyModel.Tracks[i].Points.Count - 1; j++)
			{
				var num2 = AstronomyMath.HorizontalAngularSeparation(SkyModel.Tracks[i].Points[j].Horisontal, centerPoint.Horisontal);
				var num3 = AstronomyMath.HorizontalAngularSeparation(SkyModel.Tracks[i].Points[j + 1].Horisontal, centerPoint.Horisontal);
				if (num2 < GetFieldOfView() * 1.2 || num3 < GetFieldOfView() * 1.2)
				{
					var point = ToScreenPoint(SkyModel.Tracks[i].Points[j].Horisontal);
					var point2 = ToScreenPoint(SkyModel.Tracks[i].Points[j + 1].Horisontal);
					g.DrawLine(pen, point, point2);
					if (j % num == 0)
					{
						// Point values become calendar dates and are converted from universal to
						// local time before formatting.
						var universalTime = new CalendarDate(SkyModel.Tracks[i].Points[j].Value);
						universalTime = AppContext.Settings.UniversalToLocalTime(universalTime);
						g.FillEllipse(pen.Brush, (float)(point.X - 2.0), (float)(point.Y - 2.0), 4f,
							4f);
						if (SkyModel.Tracks[i].ShowTimeLabels)
						{
							g.DrawString(AppContext.FormatDateTime(universalTime), font, pen.Brush,
								(float)(point.X + 2.0), (float)(point.Y + 2.0));
						}
					}
					if (j == SkyModel.Tracks[i].Points.Count - 2)
					{
						var universalTime2 = new CalendarDate(SkyModel.Tracks[i].Points[j + 1].Value);
						universalTime2 = AppContext.Settings.UniversalToLocalTime(universalTime2);
						g.DrawRectangle(pen, (float)(point2.X - 1.0), (float)(point2.Y - 1.0), 3f, 3f);
						if (SkyModel.Tracks[i].ShowTimeLabels)
						{
							g.DrawString(AppContext.FormatDateTime(universalTime2), font, pen.Brush,
								(float)(point2.X + 2.0), (float)(point2.Y + 2.0));
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Marks where the connected telescope points with a dashed 16-pixel ring and its name. Its
	/// right ascension and declination are converted to horizontal coordinates for the current
	/// place and time.
	/// </summary>
	private void DrawTelescope(Graphics g)
	{
		if (!AppContext.Telescope.Enabled || !AppContext.Telescope.IsConnected)
		{
			return;
		}
		var skyObject = new MagnitudePoint();
		skyObject.Equatorial.Set(AppContext.Telescope.RightAscension, AppContext.Telescope.Declination);
		skyObject.Horisontal = AstronomyMath.EquatorialToHorizontal(skyObject.Equatorial, AppContext.Settings.Location, SkyModel.GetSiderealTime());
		var num = AstronomyMath.HorizontalAngularSeparation(skyObject.Horisontal, centerPoint.Horisontal);
		if (!(num >= GetFieldOfView() * 1.2))
		{
			var point = ToScreenPoint(skyObject.Horisontal);
			var num2 = 16f;
			var pen = new Pen(GetSchemaColor("ColorTelescopeAim"));
			pen.DashStyle = DashStyle.Dash;
			pen.Width = 2f;
			g.DrawEllipse(pen, point.X - num2 / 2f, point.Y - num2 / 2f, num2, num2);
			var font = new Font("Tahoma", 8f);
			g.DrawString(AppContext.Telescope.TelescopeName, font, pen.Brush, point.X + 10, point.Y + 10);
		}
	}
	/// <summary>
	/// Marks each meteor entry with an X, filtered by the active-only setting, the horizon and 1.2
	/// fieldOfView, and records it. Label type 1 shows the code and any other type the name.
	/// </summary>
	private void DrawMeteors(Graphics g)
	{
		if (!AppContext.Settings.Meteors || (AppContext.Settings.SchemaType == SchemaKind.Day && AppContext.Settings.Atmosphere && SkyModel.Sun.Horisontal.Altitude > 0.0))
		{
			return;
		}
		var brush = new SolidBrush(GetSchemaColor("ColorMeteor"));
		var pen = new Pen(brush);
		foreach (var meteor in SkyModel.Meteors)
		{
			if ((AppContext.Settings.MeteorsOnlyActive && !meteor.Active) || (AppContext.Settings.Ground && meteor.Horisontal.Altitude < 0.0))
			{
				continue;
			}
			var num = AstronomyMath.AngularSeparation(meteor.Equatorial, centerPoint.Equatorial);
			if (!(num >= 1.2 * GetFieldOfView()))
			{
				var point = ToScreenPoint(meteor.Horisontal);
				g.DrawLine(pen, point.X - 3, point.Y - 3, point.X + 3, point.Y + 3);
				g.DrawLine(pen, point.X - 3, point.Y + 3, point.X + 3, point.Y - 3);
				if (AppContext.Settings.MeteorsLabels)
				{
					var label = string.Empty;
					switch (AppContext.Settings.MeteorsLabelsType)
					{
						case 1:
							label = meteor.Code;
							break;
						default:
							label = meteor.Name;
							break;
					}
					g.DrawString(label, new Font("Tahoma", 7f), brush, point.X + 5,
						point.Y + 5);
				}
				visibleObjects.Add(meteor);
			}
		}
	}
}
