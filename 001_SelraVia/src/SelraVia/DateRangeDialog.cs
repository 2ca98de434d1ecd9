/*
 * Collects the settings for an ephemeris run in a fixed-size modal dialog: an object from the
 * picker, start and end Julian dates, a step interval and a time-label flag. Each constructor
 * builds the controls, then LoadOptions fills them, either from a passed EphemerisOptions or with
 * defaults running from SkyModel.GetJulianDay() to one day later at a one-hour step.
 * OkButton_Click validates the entries and writes them into the options object, creating one if
 * none was given. It then closes with DialogResult.OK, and the caller reads the result through
 * GetOptions. Cancel closes without touching the options.
 */
namespace SelraVia {
using System;
// System.AppContext would hide the program's own AppContext inside this namespace.
using AppContext = global::AppContext;
using System.Windows.Forms;
using System.ComponentModel;


public sealed class DateRangeDialog : Form {

/// <summary>
/// Releases the components container only on an explicit dispose (disposing true), then lets the
/// base Form dispose the rest.
/// </summary>
protected override void Dispose (bool disposing)
{
	if (disposing && this.components != null)
	{
		this.components.Dispose ();
	}
	base.Dispose (disposing);
}
private IContainer components;
private Label startLabel;
private Label endLabel;
private Label objectLabel;
private CheckBox activeCheckBox;
private Label stepLabel;
private Button cancelButton;
private Button okButton;
private GroupBox stepGroupBox;
/// <summary>
/// With no options, OK creates a fresh EphemerisOptions, so GetOptions stays null until the user
/// confirms.
/// </summary>
public DateRangeDialog ()
{
	this.InitializeComponent ();
	this.options = null;
	this.LoadOptions ();
}
/// <summary>
/// The given object is kept by reference: its values fill the controls, and a successful OK
/// overwrites its fields in place, so the caller's own instance changes.
/// </summary>
public DateRangeDialog (EphemerisOptions options)
{
	this.InitializeComponent ();
	this.options = options;
	this.LoadOptions ();
}
/// <summary>
/// Preselects item only when it is a CelestialBody; other MagnitudePoint types leave the picker
/// empty, and OK then refuses until one is chosen. LoadOptions runs with null options, so the
/// preselection survives while the times and step get defaults.
/// </summary>
public DateRangeDialog (MagnitudePoint item)
{
	this.InitializeComponent ();
	this.options = null;
	if (item is CelestialBody)
	{
		this.objectPicker.SetCurrentItem (item);
	}
	this.LoadOptions ();
}
private ItemPicker objectPicker;
private TimeDisplayControl endTimeControl;
private TimeDisplayControl startTimeControl;
private LocationControl stepControl;
/// <summary>
/// Null until the second constructor supplies it or OK creates one; this is the object GetOptions
/// hands back.
/// </summary>
EphemerisOptions options;
/// <summary>
/// Creates and lays out the controls inside a SuspendLayout/ResumeLayout pair; the time and step
/// values set here are placeholders that LoadOptions overwrites in every constructor.
/// </summary>
private void InitializeComponent ()
{
	this.startLabel = new Label ();
	this.endLabel = new Label ();
	this.objectLabel = new Label ();
	this.activeCheckBox = new CheckBox ();
	this.stepLabel = new Label ();
	this.cancelButton = new Button ();
	this.okButton = new Button ();
	this.stepGroupBox = new GroupBox ();
	this.objectPicker = new ItemPicker ();
	this.endTimeControl = new TimeDisplayControl ();
	this.startTimeControl = new TimeDisplayControl ();
	this.stepControl = new LocationControl ();
	this.stepGroupBox.SuspendLayout ();
	this.SuspendLayout ();
	this.startLabel.AutoSize = true;
	this.startLabel.Location = new System.Drawing.Point (18, 54);
	this.startLabel.Name = StringResources.Lookup (-53517465);
	this.startLabel.Size = new System.Drawing.Size (44, 13);
	this.startLabel.TabIndex = 3;
	this.startLabel.Text = StringResources.Lookup (-53517456);
	this.endLabel.AutoSize = true;
	this.endLabel.Location = new System.Drawing.Point (18, 84);
	this.endLabel.Name = StringResources.Lookup (-53518203);
	this.endLabel.Size = new System.Drawing.Size (38, 13);
	this.endLabel.TabIndex = 4;
	this.endLabel.Text = StringResources.Lookup (-53518188);
	this.objectLabel.AutoSize = true;
	this.objectLabel.Location = new System.Drawing.Point (18, 16);
	this.objectLabel.Name = StringResources.Lookup (-53534673);
	this.objectLabel.Size = new System.Drawing.Size (45, 13);
	this.objectLabel.TabIndex = 5;
	this.objectLabel.Text = StringResources.Lookup (-53490201);
	this.activeCheckBox.AutoSize = true;
	this.activeCheckBox.Checked = true;
	this.activeCheckBox.CheckState = CheckState.Checked;
	this.activeCheckBox.Location = new System.Drawing.Point (21, 125);
	this.activeCheckBox.Name = StringResources.Lookup (-53490192);
	this.activeCheckBox.Size = new System.Drawing.Size (129, 17);
	this.activeCheckBox.TabIndex = 6;
	this.activeCheckBox.Text = StringResources.Lookup (-53490237);
	this.activeCheckBox.UseVisualStyleBackColor = true;
	// The handler is wired before LoadOptions assigns Checked, so restored options also update the
	// step group's Enabled state.
	this.activeCheckBox.CheckedChanged += new System.EventHandler (this.ActiveCheckBox_CheckedChanged);
	this.stepLabel.AutoSize = true;
	this.stepLabel.Location = new System.Drawing.Point (7, 28);
	this.stepLabel.Name = StringResources.Lookup (-53490262);
	this.stepLabel.Size = new System.Drawing.Size (90, 13);
	this.stepLabel.TabIndex = 9;
	this.stepLabel.Text = StringResources.Lookup (-53490298);
	this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
	// With DialogResult set, clicking Cancel closes the modal dialog without running any handler,
	// so the options stay unchanged.
	this.cancelButton.DialogResult = DialogResult.Cancel;
	this.cancelButton.Location = new System.Drawing.Point (115, 201);
	this.cancelButton.Name = StringResources.Lookup (-53510819);
	this.cancelButton.Size = new System.Drawing.Size (71, 23);
	this.cancelButton.TabIndex = 34;
	this.cancelButton.Text = StringResources.Lookup (-53510867);
	this.cancelButton.UseVisualStyleBackColor = true;
	this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
	// OK has no DialogResult of its own; OkButton_Click sets it only after validation passes, so
	// invalid input keeps the dialog open.
	this.okButton.Location = new System.Drawing.Point (193, 201);
	this.okButton.Name = StringResources.Lookup (-53526262);
	this.okButton.Size = new System.Drawing.Size (71, 23);
	this.okButton.TabIndex = 33;
	this.okButton.Text = StringResources.Lookup (-53526242);
	this.okButton.UseVisualStyleBackColor = true;
	this.okButton.Click += new System.EventHandler (this.OkButton_Click);
	this.stepGroupBox.Controls.Add (this.stepControl);
	this.stepGroupBox.Controls.Add (this.stepLabel);
	this.stepGroupBox.Location = new System.Drawing.Point (11, 127);
	this.stepGroupBox.Name = StringResources.Lookup (-53490589);
	this.stepGroupBox.Size = new System.Drawing.Size (252, 62);
	this.stepGroupBox.TabIndex = 35;
	this.stepGroupBox.TabStop = false;
	this.objectPicker.Location = new System.Drawing.Point (115, 12);
	this.objectPicker.Name = StringResources.Lookup (-53534582);
	this.objectPicker.SetSolarSystemOnly (true);
	this.objectPicker.SetCurrentItem (null);
	this.objectPicker.Size = new System.Drawing.Size (138, 22);
	this.objectPicker.TabIndex = 2;
	this.endTimeControl.SetTimeFormat (DateKind.Local);
	this.endTimeControl.SetJulianDate (2.455026289618056E+006);
	this.endTimeControl.Location = new System.Drawing.Point (115, 81);
	this.endTimeControl.Name = StringResources.Lookup (-53517491);
	this.endTimeControl.Size = new System.Drawing.Size (138, 22);
	this.endTimeControl.TabIndex = 1;
	this.startTimeControl.SetTimeFormat (DateKind.Local);
	this.startTimeControl.SetJulianDate (2.455026289618056E+006);
	this.startTimeControl.Location = new System.Drawing.Point (115, 51);
	this.startTimeControl.Name = StringResources.Lookup (-53517476);
	this.startTimeControl.Size = new System.Drawing.Size (138, 22);
	this.startTimeControl.TabIndex = 0;
	this.stepControl.Location = new System.Drawing.Point (103, 23);
	this.stepControl.Name = StringResources.Lookup (-53490574);
	this.stepControl.Size = new System.Drawing.Size (138, 22);
	this.stepControl.TabIndex = 10;
	this.stepControl.SetInterval (null);
	this.AutoScaleDimensions = new System.Drawing.SizeF (6, 13);
	this.AutoScaleMode = AutoScaleMode.Font;
	this.ClientSize = new System.Drawing.Size (274, 235);
	this.Controls.Add (this.activeCheckBox);
	this.Controls.Add (this.stepGroupBox);
	this.Controls.Add (this.cancelButton);
	this.Controls.Add (this.okButton);
	this.Controls.Add (this.objectLabel);
	this.Controls.Add (this.endLabel);
	this.Controls.Add (this.startLabel);
	this.Controls.Add (this.objectPicker);
	this.Controls.Add (this.endTimeControl);
	this.Controls.Add (this.startTimeControl);
	this.FormBorderStyle = FormBorderStyle.FixedDialog;
	this.MaximizeBox = false;
	this.MinimizeBox = false;
	this.Name = StringResources.Lookup (-53490624);
	this.ShowIcon = false;
	this.ShowInTaskbar = false;
	this.StartPosition = FormStartPosition.CenterScreen;
	this.Text = StringResources.Lookup (-53490624);
	this.stepGroupBox.ResumeLayout (false);
	this.stepGroupBox.PerformLayout ();
	this.ResumeLayout (false);
	this.PerformLayout ();
}
private void ActiveCheckBox_CheckedChanged (object sender, EventArgs e)
{
	// The step interval can be edited only while the checkbox is ticked, but OK reads its value
	// either way.
	this.stepGroupBox.Enabled = this.activeCheckBox.Checked;
}
public EphemerisOptions GetOptions ()
{
	// Returns null when the dialog was built without options and closed without a successful OK.
	return this.options;
}
private void OkButton_Click (object sender, EventArgs e)
{
	// The checks run in order and stop at the first failure. Each failure shows a translated
	// warning and leaves the dialog open.
	if (this.objectPicker.GetCurrentItem () == null)
	{
		MessageBox.Show (
		        AppContext.Translator.Translate (StringResources.Lookup (-53534047)),
		        Application.ProductName, 
		        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}
	else if (this.startTimeControl.GetJulianDate () > this.endTimeControl.GetJulianDate ())
	{
		// Reached when start is later than end; equal dates pass this test but are rejected by the
		// minimum-span check that follows.
		MessageBox.Show (
		        AppContext.Translator.Translate (StringResources.Lookup (-53518213)),
		        Application.ProductName, 
		        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}
	else if (this.endTimeControl.GetJulianDate () - this.startTimeControl.GetJulianDate () < 0.041666666666666664)
	{
		// Reached when the span is under 0.041666…, which is 1/24 of a day, or one hour in Julian
		// days. For example, end minus start of 0.03 is rejected, while 0.05 passes.
		MessageBox.Show (
		        AppContext.Translator.Translate (StringResources.Lookup (-53534080)),
		        Application.ProductName, 
		        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}
	else
	{
		// Creating options only on a valid OK keeps GetOptions null after a cancel.
		if (this.options == null)
		{
			this.options = new EphemerisOptions ();
		}
		this.options.StartTime = this.startTimeControl.GetJulianDate ();
		this.options.EndTime = this.endTimeControl.GetJulianDate ();
		this.options.Step = this.stepControl.GetInterval ();
		this.options.Body = ObjectCloner.DeepClone<MagnitudePoint> (this.objectPicker.GetCurrentItem ());
		this.options.ShowTimeLabels = this.activeCheckBox.Checked;
		// This result is what the caller of ShowDialog sees; Close then ends the modal loop.
		this.DialogResult = DialogResult.OK;
		this.Close ();
	}
}
/// <summary>
/// Must run after InitializeComponent, since it translates and fills controls created there.
/// </summary>
private void LoadOptions ()
{
	// Translation of the form's texts runs first, whether or not options were given.
	AppContext.Translator.Translate (this);
	if (this.options != null)
	{
		this.stepControl.SetInterval (this.options.Step);
		this.startTimeControl.SetJulianDate (this.options.StartTime);
		this.endTimeControl.SetJulianDate (this.options.EndTime);
		this.objectPicker.SetCurrentItem (this.options.Body);
		// Assigning Checked fires ActiveCheckBox_CheckedChanged when the value changes, so a false
		// ShowTimeLabels also disables the step group.
		this.activeCheckBox.Checked = this.options.ShowTimeLabels;
	}
	else
	{
		// Defaults are a one-hour step and a one-day range starting at SkyModel.GetJulianDay();
		// the checkbox keeps its designer state of checked, and the picker keeps any item set by
		// the constructor.
		this.stepControl.SetInterval (new Interval (1.0, TimeUnit.Hours));
		this.startTimeControl.SetJulianDate (SkyModel.GetJulianDay ());
		this.endTimeControl.SetJulianDate (SkyModel.GetJulianDay () + 1.0);
	}
}
}

}
