/*
 * Lets the user place an observer on a 512×256 world map by clicking or dragging, by typing
 * degrees, minutes and seconds, or by picking a named entry, all edits landing in the cloned
 * Observer held in iLoc. UpdateDialog pushes iLoc into the controls with iDontHandleEvents raised,
 * so the events it triggers do not write back, while OnFieldChanged reads the controls into iLoc.
 * The map's paint handler shades night from the sun's position and marks the observer, and
 * AcceptLocation stores iLoc and the summer-time flag in the settings.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Linq;

public sealed partial class ObserverLocationForm : Form
{
	/// <summary>
	/// Helper class to define the GMT time zones, loosely followed by countries having this official offset.
	/// </summary>
	private sealed partial class TimeZoneItem
	{
		/// <summary>
		/// Offset from UTC in hours; half and three-quarter hours are fractions, such as -3.5 for
		/// the -3:30 entry.
		/// </summary>
		private readonly double
			_offset;
		private readonly string
			_description;

		public TimeZoneItem(double offset, string description)
		{
			_offset = offset;
			_description = description;
		}

		public override string ToString()
		{
			return GetDescription();
		}
	}

	#region Control event handlers

	private void MoveMap(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		if (e.Button == System.Windows.Forms.MouseButtons.Left) {
			PointMap(sender, e);
		}
	}

	private void PaintMap(object sender, System.Windows.Forms.PaintEventArgs e)
	{
		e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

		// The time zone is turned from hours to degrees at 15 per hour, so a +2 zone takes 30
		// degrees off the sidereal time.
		double lst = AstronomyMath.LocalHourAngle(
			           SkyModel.GetSiderealTime() - iLoc.GetTimeZone() * 15d, iLoc.GetLongitude(),
			           SkyModel.Sun.Equatorial.Alpha);

		DrawMapLocation(e.Graphics, SkyModel.Sun.Equatorial0.Delta, lst);
		DrawMapPoint(e.Graphics);
	}

	private void PointMap(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		if (e.Button == System.Windows.Forms.MouseButtons.Left) {
			double x = e.X;
			double y = e.Y;

			// Clamping keeps a drag past the map edge on the border instead of giving out-of-range
			// angles.
			if (x < 0.0) {
				x = 0.0;
			}
			if (x > 512.0) {
				x = 512.0;
			}
			if (y < 0.0) {
				y = 0.0;
			}
			if (y > 256.0) {
				y = 256.0;
			}

			// Pixel to degrees with west positive: x 256, y 64 give longitude 0 and latitude 45.
			double x1 = 180.0 - (360.0 / 512.0) * x;
			double y1 = 90.0 - (180.0 / 256.0) * y;

			// The edges are pulled in by one arcsecond, so 180 becomes 179°59'59" and UpdateDialog
			// stays within the 179 and 89 degree spinner maximums.
			if (x1 == -180.0) {
				x1 += 1.0 / 3600.0;
			}
			if (x1 == 180.0) {
				x1 -= 1.0 / 3600.0;
			}
			if (y1 == -90.0) {
				y1 += 1.0 / 3600.0;
			}
			if (y1 == 90.0) {
				y1 -= 1.0 / 3600.0;
			}

			iLoc.SetLatitude(y1);
			iLoc.SetLongitude(x1);
			iLoc.SetName("Cartographic location");
			UpdateDialog();
			iMap.Invalidate();
		}
	}

	/// <summary>
	/// User changes data
	/// </summary>
	private void OnFieldChanged(object sender, System.EventArgs e)
	{
		if (iDontHandleEvents) {
			return;
		}

		// For example, 51°30'00" gives 51.5; East and South make the value negative.
		double Latitude = (double)degNS.Value + (double)minNS.Value / 60.0 + (double)secNS.Value / 3600.0;
		double Longitude = (double)degEW.Value + (double)minEW.Value / 60.0 + (double)secEW.Value / 3600.0;

		if (eRadio.Checked) {
			Longitude = -Longitude;
		}
		if (sRadio.Checked) {
			Latitude = -Latitude;
		}

		iLoc.SetLatitude(Latitude);
		iLoc.SetLongitude(Longitude);
		// Setting this text also renames iLoc, through OnNameTextChanged.
		label30.Text = "Cartographic location";
		if (cbGMT.SelectedItem != null) {
			iLoc.SetTimeZone(((TimeZoneItem)cbGMT.SelectedItem).GetOffset());
		}

		iMap.Invalidate();
	}

	private void ShowTown(object sender, LinkLabelLinkClickedEventArgs e)
	{
		locationPicker.SelectEntry(iLoc);
		if (locationPicker.ShowDialog() == DialogResult.OK) {
			iLoc = locationPicker.GetSelectedEntry();
			UpdateDialog();
		}
	}

	private void AcceptLocation(object sender, System.EventArgs e)
	{
		// Saves the two options it sets; the stored location is the dialog's working copy, not a
		// fresh clone.
		AppContext.Settings.Location = iLoc;
		AppContext.Settings.SummerTime = summerTimeCheckBox.Checked;
		AppContext.Settings.Save("Location");
		AppContext.Settings.Save("SummerTime");
	}

	/// <summary>
	/// Typing in town find
	/// </summary>
	private void OnNameTextChanged(object sender, System.EventArgs e)
	{
		iLoc.SetName(label30.Text);
	}

	private bool CheckGmtZone(TimeZoneItem onTimeZone)
	{
		return onTimeZone.GetOffset() == iLoc.GetTimeZone();
	}

	#region Support for user operations

	/// <summary>
	/// Updates the whole dialog
	/// </summary>
	private void UpdateDialog()
	{
		// Without this flag, each control set below would re-enter OnFieldChanged and rebuild iLoc
		// from half-updated fields.
		iDontHandleEvents = true;
		label30.Text = iLoc.GetName();

		double Latitude = iLoc.GetLatitude();
		double Longitude = iLoc.GetLongitude();
		// Zero longitude shows as East and zero latitude as North.
		if (Longitude <= 0.0) {
			eRadio.Checked = true;
		} else {
			wRadio.Checked = true;
		}
		if (Latitude >= 0.0) {
			nRadio.Checked = true;
		} else {
			sRadio.Checked = true;
		}
		Latitude = Math.Abs(Latitude);
		Longitude = Math.Abs(Longitude);

		double val = Longitude;
		// Splits by truncation: 12.5125 gives 12°, then 0.5125×60 = 30.75 gives 30', then 0.75×60
		// = 45 gives 45"; any remaining fraction of a second is dropped.
		degEW.Value = (int)val;
		val = (val - (int)val) * 60.0;
		minEW.Value = (int)val;
		val = (val - (int)val) * 60.0;
		secEW.Value = (int)val;

		val = Latitude;
		degNS.Value = (int)val;
		val = (val - (int)val) * 60.0;
		minNS.Value = (int)val;
		val = (val - (int)val) * 60.0;
		secNS.Value = (int)val;

		// The observer's zone must equal one listed offset exactly, or First finds no entry.
		cbGMT.SelectedItem = cbGMT.Items.OfType<TimeZoneItem>().First(onTimeZone => CheckGmtZone(onTimeZone));

		iDontHandleEvents = false;
		iMap.Invalidate();
	}

	/// <summary>
	/// Draws the night shading and the sun position
	/// </summary>
	private void DrawMapLocation(Graphics onGraphics, double LAT, double RA)
	{
		double DtoR = Math.PI / 180.0;
		double x1, y1;
		const double HorMid = 90;
		const double VerMid = 180;

		GraphicsPath gp1 = new GraphicsPath();

		// The path's ends run along the left and right map edges in an order set by the sign of
		// LAT, and FillPath closes the figure.
		if (LAT >= 0.0f) {
			gp1.AddLine(0, 256, 0, 0);
		} else {
			gp1.AddLine(0, 0, 0, 256);
		}

		for (int d1 = -180; d1 <= 180; d1++) {
			x1 = d1 + RA;
			// Latitude where the sun sits on the horizon for this column, from tan(lat) =
			// -cos(hour angle) / tan(declination), found for this degree and the next to draw one
			// segment.
			y1 = -System.Math.Cos(x1 * DtoR) / System.Math.Tan(LAT * DtoR);
			y1 = System.Math.Atan(y1) / DtoR;
			y1 = HorMid - (int)System.Math.Round(y1);
			x1 += 1;
			double y2 = -System.Math.Cos(x1 * DtoR) / System.Math.Tan(LAT * DtoR);
			y2 = System.Math.Atan(y2) / DtoR;
			y2 = HorMid - (int)System.Math.Round(y2);

			float xnew1 = (float)((VerMid + d1) / 360.0 * 512.0);
			float ynew1 = (float)(y1 / 180.0 * 256.0);
			float xnew2 = (float)((VerMid + d1 + 1.0) / 360.0 * 512.0);
			float ynew2 = (float)(y2 / 180.0 * 256.0);
			gp1.AddLine(xnew1, ynew1, xnew2, ynew2);
		}

		if (LAT >= 0.0f) {
			gp1.AddLine(512, 0, 512, 256);
		} else {
			gp1.AddLine(512, 256, 512, 0);
		}

		PointF p1 = new PointF();
		// Sun marker x: RA -30 gives (180+30)/360×512 ≈ 298.7; values past the right edge wrap
		// back by one map width.
		p1.X = (float)((VerMid - (int)System.Math.Round(RA)) / 360.0 * 512.0);
		p1.Y = (float)((HorMid - (int)System.Math.Round(LAT)) / 180.0 * 256.0);
		if (p1.X > 512) {
			p1.X -= 512;
		}

		// Prepare and draw circle around the point

		float sr = 10.0f;

		// The orange disc is filled before the semi-transparent black shade, so the shade can
		// darken it.
		onGraphics.FillEllipse(Brushes.Orange, (float)(p1.X - sr / 2.0f), (float)(p1.Y - sr / 2.0f), sr, sr);
		using (gp1)
		using (Pen useOpacity = new Pen(Color.FromArgb(100, 0, 0, 0)))
		using (Pen yellow = new Pen(Brushes.Yellow, 1.0f))
		using (Brush shade = useOpacity.Brush) {
			onGraphics.DrawEllipse(yellow, (float)(p1.X - sr / 2.0f), (float)(p1.Y - sr / 2.0f), sr, sr);
			onGraphics.FillPath(shade, gp1);
		}
	}

	/// <summary>
	/// Draws point on map
	/// </summary>
	private void DrawMapPoint(Graphics onGraphics)
	{
		double dx, dy;
		// The inverse of the mapping in PointMap, with brown lines through the point marking its
		// latitude and longitude.
		dx = (180.0f - iLoc.GetLongitude()) / 360.0f * 512.0f;
		dy = (90.0f - iLoc.GetLatitude()) / 180.0f * 256.0f;
		onGraphics.DrawEllipse(Pens.Red, (float)dx - 5, (float)dy - 5, 10, 10);
		onGraphics.DrawLine(Pens.Brown, (float)dx, 0f, (float)dx, 256);
		onGraphics.DrawLine(Pens.Brown, 0, (float)dy, 512, (float)dy);
	}
	#endregion
	#endregion
}
