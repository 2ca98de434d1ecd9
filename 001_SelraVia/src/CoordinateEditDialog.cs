/*
 * Lets the user view and edit one sky position as equatorial or as horizontal coordinates, and
 * always hands back the equatorial form. The constructor shows the given coordinates and then runs
 * ReadFields once, so both field groups are filled. ReadFields reads whichever group is checked,
 * rebuilds coordinates from it, shows them, and converts them to the other system using the
 * current location and sidereal time. ChangeMode and the OK button both run ReadFields before
 * acting.
 */
using System;
using System.Windows.Forms;

using SelraVia.Core.Coordinates;

public sealed partial class CoordinateEditDialog : Form
{
	private CrdsEquatorial equatorial;
	private CrdsHorizontal horizontal;
	// The signs of declination and altitude, which the degree fields cannot show between -1° and 0°.
	private bool deltaNegative;
	private bool altitudeNegative;
	
	public CoordinateEditDialog(CrdsEquatorial coordinates, bool showToolbar)
	{
		InitializeComponent();
		
		ShowCoordinates((CrdsEquatorial)coordinates.Clone());
		
		TL.Visible = showToolbar;
		// Without the toolbar, the form shrinks by the toolbar's height and the equatorial group
		// stays the one being edited.
		if (!showToolbar) 
		    this.Height -= TL.Height;
					
		ReadFields();
		
		AppContext.Translator.Translate(this);
		TSMIEquatorial.Text = AppContext.Translator.Translate("_MSG_EQUATORIAL_");
		TSMIHorizontal.Text = AppContext.Translator.Translate("_MSG_HORIZONTAL_");
		TSDBtnType.Text = TSMIEquatorial.Text;
	}
	
	public CoordinateEditDialog(CrdsEquatorial coordinates) : this(coordinates, false) {}
	
	public CrdsEquatorial GetEquatorialCoords() {
		return equatorial;
	}
	private void ShowCoordinates(CrdsEquatorial coordinates) {
		
		equatorial = coordinates;
		
		int    units    = 0;
		int    minutes  = 0;
		double seconds  = 0.0d;
		bool   negative = false;
		
		// NumAlphaSec gets the hour part (0 to 23) and NumAlphaHour gets the whole seconds,
		// truncated, so 12.7 s shows as 12.
		AstronomyMath.DegreesToHms(equatorial.Alpha,out units, out minutes, out seconds);
		NumAlphaSec.Value  = (decimal)units;
		NumAlphaMin.Value  = (decimal)minutes;
		NumAlphaHour.Value = (decimal)(int)seconds;

		AstronomyMath.DegreesToSignedDms(equatorial.Delta,out units, out minutes, out seconds, out negative);
		// The sign rides on the degree field NumDeltaSec, whose range is -89 to 89, and is kept
		// apart for a zero degree part.
		NumDeltaSec.Value  = units * (negative ? -1 : 1);
		deltaNegative = negative;
		NumDeltaMin.Value  = minutes;
		NumDeltaDeg.Value  = (decimal)(int)seconds;
	}
	
	private CrdsHorizontal GetHorizontalCoords() {
		return horizontal;
	}
	private void ShowCoordinates(CrdsHorizontal coordinates) {
		
		horizontal = coordinates;
		
		int    units    = 0;
		int    minutes  = 0;
		double seconds  = 0.0d;
		bool   negative = false;
		
		// Azimuth is unsigned: NumAzimuthSec holds the degrees (0 to 359) and NumAzimuthDeg holds
		// the truncated seconds.
		AstronomyMath.DegreesToDms(horizontal.Azimuth,out units, out minutes, out seconds);
		NumAzimuthSec.Value = (decimal)units;
		NumAzimuthMin.Value = (decimal)minutes;
		NumAzimuthDeg.Value = (decimal)(int)seconds;
		
		AstronomyMath.DegreesToSignedDms(horizontal.Altitude,out units, out minutes, out seconds, out negative);
		// This uses the same sign handling as declination: -0°20'00" shows 0 here, with
		// altitudeNegative set.
		NumAltitudeSec.Value = units * (negative ? -1 : 1);
		altitudeNegative = negative;
		NumAltitudeMin.Value = minutes;
		NumAltitudeDeg.Value = (decimal)(int)seconds;
	}
	
	private void ReadFields()
	{			
		if (TSMIEquatorial.Checked)
		{
			// The field roles match ShowCoordinates: NumAlphaSec is hours, NumAlphaHour is
			// seconds, and NumDeltaSec is signed degrees.
			int h  = (int)NumAlphaSec.Value; int m  = (int)NumAlphaMin.Value;		double s  = (int)NumAlphaHour.Value;
			int d  = (int)NumDeltaSec.Value; int mD = (int)NumDeltaMin.Value; int sD = (int)NumDeltaDeg.Value;
			
			CrdsEquatorial crds = new CrdsEquatorial();
			
			crds.Alpha = AstronomyMath.HmsToDegrees(h, m, s);
			// A negative degree field gives a negative value, and at zero degrees the stored flag
			// decides. For -0°30'15", d is 0 and deltaNegative is true, so the value stays
			// negative.
			crds.Delta = AstronomyMath.DmsToDegrees(Math.Abs(d), mD, sD, (d<0 || (d==0 && deltaNegative)));
			
			ShowCoordinates(crds);
			
			// The horizontal result depends on the sidereal time read at this moment, so it shifts
			// with the clock.
			ShowCoordinates(AstronomyMath.EquatorialToHorizontal(GetEquatorialCoords(),AppContext.Settings.Location,SkyModel.GetSiderealTime()));
		}
		if (TSMIHorizontal.Checked)
		{
			int d  = (int)NumAltitudeSec.Value; int m = (int)NumAltitudeMin.Value; int s = (int)NumAltitudeDeg.Value;
			int azD = (int)NumAzimuthSec.Value; int azM = (int)NumAzimuthMin.Value; double azS = (int)NumAzimuthDeg.Value;
			
			CrdsHorizontal crdsHor = new CrdsHorizontal();
			
			crdsHor.Altitude = AstronomyMath.DmsToDegrees(Math.Abs(d), m, s, (d<0 || (d==0 && altitudeNegative)));
			crdsHor.Azimuth  = AstronomyMath.DmsToNormalizedDegrees(azD, azM, azS);
			
			ShowCoordinates(crdsHor);
			
			// Converting back also replaces the equatorial field, which GetEquatorialCoords
			// returns after OK in horizontal mode.
			ShowCoordinates(AstronomyMath.HorizontalToEquatorialAt(GetHorizontalCoords(),AppContext.Settings.Location,SkyModel.GetSiderealTime()));
		}
	}
	
	void BtnOKClick(object sender, EventArgs e) 
	{
		ReadFields();
		DialogResult = DialogResult.OK;
	}
	
	void ChangeMode(object sender, EventArgs e) 
	{
		// Clicking the item that is already checked does nothing, so the fields are not read
		// again.
		if ((sender as ToolStripMenuItem).Checked) return;
		
		// The group still shown is read first, so what was typed there fills the other group.
		ReadFields();
		
		TSMIEquatorial.Checked = false;
		TSMIHorizontal.Checked = false;
		
		if (sender ==  TSMIEquatorial)
		{
			TSMIEquatorial.Checked = true;
			GrpEquatorial.Visible  = true;
			GrpHorizontal.Visible  = false;
			TSDBtnType.Text = TSMIEquatorial.Text;
			TSDBtnType.Image = LocalizedResources.LoadBitmapResource15();
		}
		if (sender ==  TSMIHorizontal)
		{
			TSMIHorizontal.Checked = true;
			GrpHorizontal.Visible = true;
			GrpEquatorial.Visible = false;
			TSDBtnType.Text = TSMIHorizontal.Text;
			TSDBtnType.Image = LocalizedResources.LoadBitmapResource16();
		}	
	}
}
