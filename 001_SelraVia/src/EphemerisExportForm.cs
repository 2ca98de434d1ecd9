/*
 * Tabulates a chosen sky object's ephemeris between two Julian dates at a fixed step and shows the
 * result as text in a modal viewer. The constructor seeds the pickers and calls UpdateObjectList,
 * which rebuilds the checkable list of quantities to suit the object's type; choosing another
 * object reruns it. Clicking calculate validates the inputs, ORs the checked items' fields into
 * one integer through GetSettingsType, and passes it to CalculateObjectInfo. CalculateObjectInfo
 * builds a header and then one row per step, with every column and cell guarded by IsSettingsType
 * in the same field order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelraVia.Core.Catalogs;
using SelraVia.Core.Objects;

public sealed partial class EphemerisExportForm : Form
{
	#region Fields

	private System.ComponentModel.IContainer components;
	private Label objectLabel;
	private Label endLabel;
	private Label beginLabel;
	/// <summary>
	/// Current item is the object being tabulated; it drives both the quantity list and the
	/// calculation.
	/// </summary>
	private ItemPicker spaceObjectBox;
	/// <summary>
	/// End of the range, placed beside the end label.
	/// </summary>
	private TimeDisplayControl jdTime2;
	/// <summary>
	/// Start of the range, placed beside the begin label.
	/// </summary>
	private TimeDisplayControl jdTime1;
	private Button cancelButton;
	private Button calculateButton;
	private Label intervalLabel;
	private GroupBox quantitiesGroupBox;
	private CheckBox selectUnselectAllButton;
	/// <summary>
	/// Each entry is a CheckItem whose field is ORed into the settings mask when checked.
	/// </summary>
	private CheckedListBox objectsBox;
	/// <summary>
	/// Supplies the step that CalculateObjectInfo converts to days.
	/// </summary>
	private LocationControl parametersBox;

	#endregion Fields

	#region Constructors

	public EphemerisExportForm(MagnitudePoint spaceObject)
	{
		//
		// The InitializeComponent() call is required for Windows Forms designer support.
		//
		InitializeComponent();

		// Begin defaults to SkyModel's current Julian day and end to one day later, replacing the
		// fixed date the layout code sets.
		jdTime1.SetJulianDate(SkyModel.GetJulianDay());
		jdTime2.SetJulianDate(SkyModel.GetJulianDay() + 1);

		// The picker receives the result of ObjectCloner.DeepClone rather than the caller's
		// instance; CalculateObjectInfo later passes the picker's item by ref to
		// SkyModel.UpdatePosition.
		spaceObjectBox.SetCurrentItem(ObjectCloner.DeepClone<MagnitudePoint>(spaceObject));

		// Default step of one hour; with the default one-day range this gives rows one hour apart.
		parametersBox.SetInterval(
			new Interval(
				1.0,
				TimeUnit.Hour
				)
			);

		// Translation runs once the controls exist, and the quantity list is built last because it
		// reads the picker's current item.
		AppContext.Translator.Translate(this);
		UpdateObjectList();
	}

	#endregion Constructors

	#region Public Methods

	/// <summary>
	///     Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// Owned components are released only on an explicit dispose; the base form is disposed in
		// both cases.
		if (disposing)
		{
			if ((null != components))
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	#endregion Public Methods

	#region Methods

	/// <summary>
	/// Placeholder values set here, such as the null interval, null item and fixed dates, are
	/// replaced by the constructor. Cancel closes the dialog through its DialogResult alone, while
	/// calculate needs the Click handler.
	/// </summary>
	private void InitializeComponent()
	{
		objectLabel = new Label();
		endLabel = new Label();
		beginLabel = new Label();
		cancelButton = new Button();
		calculateButton = new Button();
		intervalLabel = new Label();
		quantitiesGroupBox = new GroupBox();
		selectUnselectAllButton = new CheckBox();
		objectsBox = new CheckedListBox();
		parametersBox = new LocationControl();
		spaceObjectBox = new ItemPicker();
		jdTime2 = new TimeDisplayControl();
		jdTime1 = new TimeDisplayControl();
		quantitiesGroupBox.SuspendLayout();
		SuspendLayout();
		//
		// objectLabel
		//
		objectLabel.AutoSize = true;
		objectLabel.Location = new Point(19, 15);
		objectLabel.Name = StringResources.Lookup(-53534673);
		objectLabel.Size = new Size(38, 13);
		objectLabel.TabIndex = 11;
		objectLabel.Text = StringResources.Lookup(-53520418);
		//
		// endLabel
		//
		endLabel.AutoSize = true;
		endLabel.Location = new Point(19, 74);
		endLabel.Name = StringResources.Lookup(-53518203);
		endLabel.Size = new Size(50, 13);
		endLabel.TabIndex = 10;
		endLabel.Text = StringResources.Lookup(-53534657);
		//
		// beginLabel
		//
		beginLabel.AutoSize = true;
		beginLabel.Location = new Point(19, 44);
		beginLabel.Name = StringResources.Lookup(-53517465);
		beginLabel.Size = new Size(58, 13);
		beginLabel.TabIndex = 9;
		beginLabel.Text = StringResources.Lookup(-53534708);
		//
		// cancelButton
		//
		cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new Point(158, 308);
		cancelButton.Name = StringResources.Lookup(-53510819);
		cancelButton.Size = new Size(71, 23);
		cancelButton.TabIndex = 36;
		cancelButton.Text = StringResources.Lookup(-53517702);
		cancelButton.UseVisualStyleBackColor = true;
		//
		// calculateButton
		//
		calculateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		calculateButton.Location = new Point(236, 308);
		calculateButton.Name = StringResources.Lookup(-53526262);
		calculateButton.Size = new Size(71, 23);
		calculateButton.TabIndex = 35;
		calculateButton.Text = StringResources.Lookup(-53526242);
		calculateButton.UseVisualStyleBackColor = true;
		calculateButton.Click += new EventHandler(calculateButton_Click);
		//
		// intervalLabel
		//
		intervalLabel.AutoSize = true;
		intervalLabel.Location = new Point(19, 104);
		intervalLabel.Name = StringResources.Lookup(-53534689);
		intervalLabel.Size = new Size(68, 13);
		intervalLabel.TabIndex = 9;
		intervalLabel.Text = StringResources.Lookup(-53534483);
		//
		// quantitiesGroupBox
		//
		quantitiesGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		quantitiesGroupBox.Controls.Add(selectUnselectAllButton);
		quantitiesGroupBox.Controls.Add(objectsBox);
		quantitiesGroupBox.Location = new Point(12, 128);
		quantitiesGroupBox.Name = StringResources.Lookup(-53534471);
		quantitiesGroupBox.Size = new Size(295, 168);
		quantitiesGroupBox.TabIndex = 37;
		quantitiesGroupBox.TabStop = false;
		quantitiesGroupBox.Text = StringResources.Lookup(-53534508);
		//
		// selectUnselectAllButton
		//
		selectUnselectAllButton.AutoSize = true;
		selectUnselectAllButton.Checked = true;
		selectUnselectAllButton.CheckState = CheckState.Checked;
		selectUnselectAllButton.Location = new Point(10, 19);
		selectUnselectAllButton.Name = StringResources.Lookup(-53518141);
		selectUnselectAllButton.Size = new Size(71, 17);
		selectUnselectAllButton.TabIndex = 37;
		selectUnselectAllButton.Text = StringResources.Lookup(-53541618);
		selectUnselectAllButton.UseVisualStyleBackColor = true;
		selectUnselectAllButton.CheckedChanged += new EventHandler(selectUnselectAllButton_CheckedChanged);
		//
		// objectsBox
		//
		objectsBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		objectsBox.CheckOnClick = true;
		objectsBox.FormattingEnabled = true;
		objectsBox.Location = new Point(10, 43);
		objectsBox.Name = StringResources.Lookup(-53534547);
		objectsBox.Size = new Size(276, 109);
		objectsBox.TabIndex = 38;
		//
		// parametersBox
		//
		parametersBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		parametersBox.Location = new Point(161, 100);
		parametersBox.Name = StringResources.Lookup(-53534536);
		parametersBox.Size = new Size(138, 22);
		parametersBox.TabIndex = 39;
		parametersBox.SetInterval(null);
		//
		// spaceObjectBox
		//
		spaceObjectBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		spaceObjectBox.Location = new Point(161, 11);
		spaceObjectBox.Name = StringResources.Lookup(-53534582);
		spaceObjectBox.SetSolarSystemOnly(false);
		spaceObjectBox.SetCurrentItem(null);
		spaceObjectBox.Size = new Size(138, 22);
		spaceObjectBox.TabIndex = 8;
		spaceObjectBox.AddChanged(new EventHandler(spaceObjectBox_OnSpaceObjectChanged));
		//
		// jdTime2
		//
		jdTime2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		jdTime2.SetTimeFormat(DateKind.DateTime);
		jdTime2.SetJulianDate(2455026.289618056);
		jdTime2.Location = new Point(161, 70);
		jdTime2.Name = StringResources.Lookup(-53517491);
		jdTime2.Size = new Size(138, 22);
		jdTime2.TabIndex = 7;
		//
		// jdTime1
		//
		jdTime1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		jdTime1.SetTimeFormat(DateKind.DateTime);
		jdTime1.SetJulianDate(2455026.289618056);
		jdTime1.Location = new Point(161, 40);
		jdTime1.Name = StringResources.Lookup(-53517476);
		jdTime1.Size = new Size(138, 22);
		jdTime1.TabIndex = 6;
		//
		// EphemerisExportForm
		//
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(319, 342);
		Controls.Add(parametersBox);
		Controls.Add(quantitiesGroupBox);
		Controls.Add(intervalLabel);
		Controls.Add(cancelButton);
		Controls.Add(calculateButton);
		Controls.Add(objectLabel);
		Controls.Add(endLabel);
		Controls.Add(beginLabel);
		Controls.Add(spaceObjectBox);
		Controls.Add(jdTime2);
		Controls.Add(jdTime1);
		MaximizeBox = false;
		MinimizeBox = false;
		MinimumSize = new Size(327, 376);
		Name = StringResources.Lookup(-53534566);
		ShowIcon = false;
		ShowInTaskbar = false;
		SizeGripStyle = SizeGripStyle.Show;
		StartPosition = FormStartPosition.CenterScreen;
		Text = StringResources.Lookup(-53533834);
		quantitiesGroupBox.ResumeLayout(false);
		quantitiesGroupBox.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}

	/// <summary>
	/// Always adds six quantities, then adds others by type, all checked. For example, a Moon gets
	/// Distance, Magnitude, Phase, Libration and AngularSize, eleven items in total; a Star gets
	/// only Magnitude, seven in total.
	/// </summary>
	private void UpdateObjectList()
	{
		// BeginUpdate and EndUpdate suppress repainting while the list is cleared and refilled.
		objectsBox.BeginUpdate();

		objectsBox.Items.Clear();

		var spaceObject = spaceObjectBox.GetCurrentItem();

		objectsBox.Items.Add(
			new CheckItem(AppContext.Translator.Translate(StringResources.Lookup(-53533873)), ExportField.Equatorial),
			true);
		objectsBox.Items.Add(
			new CheckItem(AppContext.Translator.Translate(StringResources.Lookup(-53533901)), ExportField.Horizontal),
			true);
		objectsBox.Items.Add(
			new CheckItem(AppContext.Translator.Translate(StringResources.Lookup(-53533721)), ExportField.RiseSet),
			true);
		objectsBox.Items.Add(
			new CheckItem(AppContext.Translator.Translate(StringResources.Lookup(-53533702)),
				ExportField.RiseSetAzimuth), true);
		objectsBox.Items.Add(
			new CheckItem(AppContext.Translator.Translate(StringResources.Lookup(-53533791)),
				ExportField.Transit), true);
		objectsBox.Items.Add(
			new CheckItem(AppContext.Translator.Translate(StringResources.Lookup(-53533820)),
				ExportField.TransitAltitude), true);

		// A null item matches none of these type tests, so it gets both Distance and Magnitude.
		if (!(spaceObject is Star) && !(spaceObject is SAOStar) && !(spaceObject is Tycho2Star) &&
		    !(spaceObject is DeepSky))
		{
			objectsBox.Items.Add(
				new CheckItem(AppContext.Translator.Translate(StringResources.Lookup(-53534110)),
					ExportField.Distance), true);
		}
		if (!(spaceObject is Sun))
		{
			objectsBox.Items.Add(
				new CheckItem(AppContext.Translator.Translate(StringResources.Lookup(-53534144)),
					ExportField.Magnitude), true);
		}
		if (spaceObject is Moon || spaceObject is Planet)
		{
			objectsBox.Items.Add(
				new CheckItem(AppContext.Translator.Translate(StringResources.Lookup(-53534175)), ExportField.Phase),
				true);
		}
		if (spaceObject is Planet || spaceObject is Asteroid || spaceObject is Comet)
		{
			objectsBox.Items.Add(
				new CheckItem(AppContext.Translator.Translate(StringResources.Lookup(-53534150)),
					ExportField.Elongation), true);
		}
		if (spaceObject is Moon)
		{
			objectsBox.Items.Add(
				new CheckItem(AppContext.Translator.Translate(StringResources.Lookup(-53534182)),
					ExportField.Libration), true);
		}
		if (spaceObject is Sun || spaceObject is Moon || spaceObject is Planet)
		{
			objectsBox.Items.Add(
				new CheckItem(AppContext.Translator.Translate(StringResources.Lookup(-53533958)),
					ExportField.AngularSize), true);
		}
		objectsBox.EndUpdate();
	}

	/// <summary>
	/// ORs the field of every checked item; with nothing checked the result is zero, which the
	/// calculate handler rejects.
	/// </summary>
	private int GetSettingsType()
	{
		var settings = 0;
		foreach (CheckItem o in objectsBox.CheckedItems)
		{
			settings |= (int)o.GetField();
		}

		return settings;
	}

	/// <summary>
	/// Forces every listed item to the master box's state; checking items one by one does not
	/// change the master box.
	/// </summary>
	private void selectUnselectAllButton_CheckedChanged(object sender, EventArgs e)
	{
		for (var i = 0; i < objectsBox.Items.Count; i++)
		{
			objectsBox.SetItemCheckState(i, selectUnselectAllButton.Checked ? CheckState.Checked : CheckState.Unchecked);
		}
	}

	private void spaceObjectBox_OnSpaceObjectChanged(object sender, EventArgs e)
	{
		UpdateObjectList();
	}

	/// <summary>
	/// Checks run in order (object chosen, begin not after end, span of at least one hour, at least
	/// one quantity), and the first failure shows a warning and stops.
	/// </summary>
	private void calculateButton_Click(object sender, EventArgs e)
	{
		if (spaceObjectBox.GetCurrentItem() == null)
		{
			MessageBox.Show(AppContext.Translator.Translate(StringResources.Lookup(-53534047)),
				Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}

		if (jdTime1.GetJulianDate() > jdTime2.GetJulianDate())
		{
			MessageBox.Show(AppContext.Translator.Translate(StringResources.Lookup(-53518213)),
				Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}

		// One hour is 1/24 day, about 0.0417; a span from 2460000.0 to 2460000.03 is 0.03 days and
		// is refused.
		if (jdTime2.GetJulianDate() - jdTime1.GetJulianDate() < 1.0 / 24.0)
		{
			MessageBox.Show(AppContext.Translator.Translate(StringResources.Lookup(-53534080)),
				Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}

		var settings = GetSettingsType();
		if (0 == settings)
		{
			MessageBox.Show(AppContext.Translator.Translate(StringResources.Lookup(-53486235)),
				Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}

		CalculateObjectInfo(settings);
	}

	/// <summary>
	/// Builds the header, then steps jd from the begin date by the chosen interval, recomputing the
	/// object and the Sun each step and emitting one row per step.
	/// </summary>
	private void CalculateObjectInfo(int settings)
	{
		var timeBegin = jdTime1.GetJulianDate();
		var timeEnd = jdTime2.GetJulianDate();

		// Begin and end are converted to local time here only for the title.
		var destinationTimeBegin = new CalendarDate(timeBegin);
		var timeBeginStr = AppContext.FormatDateTime(
			AppContext.Settings.UniversalToLocalTime(destinationTimeBegin));
		var destinationTimeEnd = new CalendarDate(timeEnd);
		var timeEndStr = AppContext.FormatDateTime(
			AppContext.Settings.UniversalToLocalTime(destinationTimeEnd));

		var interval = parametersBox.GetInterval().ToDays();
		var so = spaceObjectBox.GetCurrentItem();

		var sun = new Sun();

		// spaceObject2 refers to the same Sun as sun and is passed to UpdatePosition each step;
		// elongation then reads sun.Equatorial.
		MagnitudePoint spaceObject2 = sun;

		var spaceObjectInfos = new ExportDocument();

		// Columns are added in a fixed order that the row cells below follow exactly; adding or
		// moving a field means changing both places, or the cells fall under the wrong captions.
		var columns = new ExportTable();
		columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53486252)), -19);
		if (IsSettingsType(settings, ExportField.RiseSet))
		{
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53486288)), -7);
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53486320)), -7);
		}
		if (IsSettingsType(settings, ExportField.Transit))
		{
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53486095)), -7);
		}
		if (IsSettingsType(settings, ExportField.Equatorial))
		{
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53486126)), -12);
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53486160)), -13);
		}
		if (IsSettingsType(settings, ExportField.Horizontal))
		{
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53486191)), 6);
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53486478)), 6);
		}
		if (IsSettingsType(settings, ExportField.RiseSetAzimuth))
		{
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53486498)), 7);
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53486585)), 7);
		}
		if (IsSettingsType(settings, ExportField.TransitAltitude))
		{
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53486355)), 7);
		}
		if (IsSettingsType(settings, ExportField.Phase))
		{
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53486378)), 6);
		}
		if (IsSettingsType(settings, ExportField.Magnitude))
		{
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53486415)), 6);
		}
		if (IsSettingsType(settings, ExportField.AngularSize))
		{
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53486436)), 7);
		}
		if (IsSettingsType(settings, ExportField.Elongation))
		{
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53485759)), 9);
		}
		if (IsSettingsType(settings, ExportField.Distance))
		{
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53485777)), 11);
		}
		if (IsSettingsType(settings, ExportField.Libration))
		{
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53485813)), 11);
			columns.AddColumn(AppContext.Translator.Translate(StringResources.Lookup(-53485576)), 11);
		}
		spaceObjectInfos.SetHeader(columns);

		// The strict test keeps the end date out of the table. With a one-day span and a one-hour
		// step, rows start at the begin date and advance by 1/24 day.
		double jd = timeBegin;
		while (jd < timeEnd)
		{
			CalendarDate destinationTime = AppContext.Settings.UniversalToLocalTime(
				new CalendarDate(jd));

			// Position is recomputed at jd before any quantity is read.
			SkyModel.UpdatePosition(jd, ref so);
			SkyModel.UpdatePosition(jd, ref spaceObject2);

			double distance = 0.0;
			double phase = 0.0;
			double phaseAngle = 0.0;
			// Elongation is computed for every object, though only some types offer its column.
			double elongation = AstronomyMath.SignedAngularSeparation(sun.Equatorial, so.Equatorial);
			double brightness = 0.0;
			double angularSize = 0.0;

			// Rise, transit and set for this step come from one call and feed the rise/set,
			// transit, azimuth and altitude cells.
			OrbitalElements2 riseSet = SkyModel.ComputeRiseSet(jd, so);
			LibrationAngles libration = default(LibrationAngles);

			// Each type block fills only what it has; all other quantities stay at zero, and
			// libration stays at its default unless the object is the Moon.
			if (so is Moon)
			{
				Moon moon = so as Moon;

				distance = moon.Distance;
				phaseAngle = AstronomyMath.MoonPhaseAngle(elongation, 1.49597870691e+08, distance);
				phase = AstronomyMath.IlluminatedFraction(phaseAngle, elongation);
				brightness = AstronomyMath.MoonApparentMagnitude(phaseAngle);
				angularSize = AstronomyMath.MoonSemidiameter(distance) * 2.0;

				double nutation = AstronomyMath.NutationInLongitude(jd);
				libration = AstronomyMath.MoonLibration(jd, moon.Ecliptical, nutation);
			}

			if (so is Planet)
			{
				Planet planet = so as Planet;

				distance = planet.Distance;
				phaseAngle = planet.PhaseAngle;
				phase = AstronomyMath.IlluminatedFraction(phaseAngle, elongation);
				brightness = planet.Magnitude;
				angularSize = AstronomyMath.PlanetSemidiameter((PlanetId)planet.Index, distance) * 2.0;
			}

			if (so is Sun)
			{
				// For the Sun, the distance comes from the helper sun updated at the same jd.
				distance = sun.Distance;
				angularSize = AstronomyMath.SunSemidiameter(distance) * 2.0;
			}

			if (so is Asteroid)
			{
				Asteroid asteroid = so as Asteroid;

				distance = asteroid.DistanceFromEarth;
				phaseAngle = asteroid.PhaseAngle;
				brightness = asteroid.Magnitude;
			}

			if (so is Comet)
			{
				Comet comet = so as Comet;

				distance = comet.DistanceFromEarth;
				brightness = comet.Magnitude;
			}

			if (so is Star)
			{
				brightness = ((Star)so).Magnitude;
			}

			if (so is SAOStar)
			{
				brightness = ((SAOStar)so).Magnitude;
			}

			if (so is Tycho2Star)
			{
				brightness = ((Tycho2Star)so).Magnitude;
			}

			if (so is DeepSky)
			{
				brightness = ((DeepSky)so).Magnitude;
			}

			// Each row begins with the step time converted to local time.
			LineBuffer spaceObjectInfo = new LineBuffer();

			spaceObjectInfo.Add(AppContext.FormatDateTime(destinationTime));
			if (IsSettingsType(settings, ExportField.RiseSet))
			{
				CalendarDate rise = new CalendarDate(riseSet.Rise);
				rise = AppContext.Settings.UniversalToLocalTime(rise);
				// Undefined or infinite events show a fixed looked-up string instead of a time.
				string riseString = rise.IsUndefined() || rise.IsInfinite()
					? StringResources.Lookup(-53514512)
					: AppContext.FormatTime(rise);
				spaceObjectInfo.Add(riseString);

				CalendarDate set = new CalendarDate(riseSet.Set);
				set = AppContext.Settings.UniversalToLocalTime(set);
				string setString = set.IsUndefined() || set.IsInfinite()
					? StringResources.Lookup(-53514512)
					: AppContext.FormatTime(set);
				spaceObjectInfo.Add(setString);
			}

			if (IsSettingsType(settings, ExportField.Transit))
			{
				CalendarDate transit = new CalendarDate(riseSet.Transit);
				transit = AppContext.Settings.UniversalToLocalTime(transit);
				string transitString = transit.IsUndefined() || transit.IsInfinite()
					? StringResources.Lookup(-53514512)
					: AppContext.FormatTime(transit);
				spaceObjectInfo.Add(transitString);
			}

			if (IsSettingsType(settings, ExportField.Equatorial))
			{
				// Every occurrence of one looked-up string is removed from the formatted
				// coordinate; the rise and set azimuths below are left as formatted.
				string ra = AppContext.FormatRightAscension(so.Equatorial.Alpha).Replace(StringResources.Lookup(-53520415), string.Empty);
				spaceObjectInfo.Add(ra);

				string de = AppContext.FormatDeclination(so.Equatorial.Delta).Replace(StringResources.Lookup(-53520415), string.Empty);
				spaceObjectInfo.Add(de);
			}

			if (IsSettingsType(settings, ExportField.Horizontal))
			{
				string az = AppContext.FormatAngle(so.Horisontal.Azimuth).Replace(StringResources.Lookup(-53520415), string.Empty);
				spaceObjectInfo.Add(az);

				string alt = AppContext.FormatAltitude(so.Horisontal.Altitude).Replace(StringResources.Lookup(-53520415), string.Empty);
				spaceObjectInfo.Add(alt);
			}

			if (IsSettingsType(settings, ExportField.RiseSetAzimuth))
			{
				string riseAzimuth = AppContext.FormatAngle(riseSet.RiseAzimuth);
				spaceObjectInfo.Add(riseAzimuth);

				string setAzimuth = AppContext.FormatAngle(riseSet.SetAzimuth);
				spaceObjectInfo.Add(setAzimuth);
			}

			if (IsSettingsType(settings, ExportField.TransitAltitude))
			{
				string transitAltitude = AppContext.FormatAltitude(riseSet.TransitAltitude);
				spaceObjectInfo.Add(transitAltitude);
			}

			if (IsSettingsType(settings, ExportField.Phase))
			{
				string phaseString = AppContext.FormatPercent(phase);
				spaceObjectInfo.Add(phaseString);
			}

			if (IsSettingsType(settings, ExportField.Magnitude))
			{
				string brightnessString = AppContext.FormatMagnitude(brightness);
				spaceObjectInfo.Add(brightnessString);
			}

			if (IsSettingsType(settings, ExportField.AngularSize))
			{
				// Moon and Sun sizes are shown in arcminutes, all others in arcseconds.
				string angularSizeString = (so is Moon || so is Sun)
					? AppContext.FormatArcMinutes(angularSize)
					: AppContext.FormatArcSeconds(angularSize);
				spaceObjectInfo.Add(angularSizeString);
			}

			if (IsSettingsType(settings, ExportField.Elongation))
			{
				string elongationString = AppContext.FormatElongation(elongation);
				spaceObjectInfo.Add(elongationString);
			}

			if (IsSettingsType(settings, ExportField.Distance))
			{
				// Moon distance is shown in kilometres, other objects through the general distance
				// format.
				string distanceString = so is Moon
					? AppContext.FormatKilometers(distance)
					: AppContext.FormatDistance(distance);
				spaceObjectInfo.Add(distanceString);
			}

			if (IsSettingsType(settings, ExportField.Libration))
			{
				string librationLongitudeString =
					AppContext.FormatLibrationLongitude(libration.Longitude);
				spaceObjectInfo.Add(librationLongitudeString);

				string librationLatitudeString =
					AppContext.FormatLibrationLatitude(libration.Latitude);
				spaceObjectInfo.Add(librationLatitudeString);
			}
			spaceObjectInfos.AddRow(spaceObjectInfo);

			jd = jd + interval;
		}

		// Title arguments are the object's first name, the local begin and end strings, and the
		// observer location.
		String titleFormat = AppContext.Translator.Translate(StringResources.Lookup(-53485650));
		String title = string.Format(titleFormat,
			AppContext.GetObjectNames(so)[0],
			timeBeginStr,
			timeEndStr,
			AppContext.Settings.Location.ToDisplayString());
		spaceObjectInfos.SetCaption(title);
		// The viewer is shown modally and disposed when closed.
		using (TextViewerForm objectInformationForm = new TextViewerForm(Text, spaceObjectInfos.GetText()))
			objectInformationForm.ShowDialog();
	}

	/// <summary>
	/// Convert.ToBoolean on an int is true for any nonzero value, so this tests whether the field's
	/// bits are set in the mask; fields are told apart only if their values share no bits.
	/// </summary>
	private bool IsSettingsType(int settings, ExportField objectType)
	{
		return Convert.ToBoolean(settings & (int)objectType);
	}

	#endregion Methods

	#region Nested Classes

	private sealed partial class LineBuffer
	{
		/// <summary>
		/// Cell texts of one row, in column order.
		/// </summary>
		private List<string> values = new List<string>();

		public LineBuffer()
		{
		}
	}

	private sealed partial class ExportTable
	{
		/// <summary>
		/// Column captions, parallel to widths.
		/// </summary>
		private List<string> captions = new List<string>();
		/// <summary>
		/// Widths as passed to AddColumn, some negative and some positive.
		/// </summary>
		private List<int> widths = new List<int>();
		private int spacing = 1;

		public ExportTable()
		{
		}
	}

	private sealed partial class ExportDocument
	{
		/// <summary>
		/// Rows added one per step, in time order.
		/// </summary>
		private List<LineBuffer> rows = new List<LineBuffer>();
		/// <summary>
		/// Replaced by SetHeader before any row is added.
		/// </summary>
		private ExportTable header = new ExportTable();
		private string caption = string.Empty;

		public ExportDocument()
		{
		}
	}

	private sealed partial class CheckItem
	{
		#region Fields

		/// <summary>
		/// Text shown in the list, returned by ToString.
		/// </summary>
		private string name;
		/// <summary>
		/// Field ORed into the settings mask when the item is checked.
		/// </summary>
		private ExportField value;

		#endregion Fields

		#region Constructors

		public CheckItem(string name, ExportField value)
		{
			this.name = name;
			this.value = value;
		}

		#endregion Constructors

		/// <summary>
		/// The list box displays items through ToString, so this supplies the visible caption.
		/// </summary>
		public override string ToString()
		{
			return name;
		}
	}

	#endregion Nested Classes
}
