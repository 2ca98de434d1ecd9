/*
 * Provides a settings panel where the user picks a telescope, an eyepiece and a Barlow factor, and
 * sees a field-of-view summary for that combination. Each choice is written straight back into the
 * shared options object and then the summary list is rebuilt from those options, so the list
 * always follows what options currently hold. The small two-value struct alongside it is not used
 * by the panel.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// Plain mutable pair of doubles; as a struct it is copied on assignment, so Set on a copy leaves
/// the original unchanged.
/// </summary>
public struct Vector2
{
	public double X;
	public double Y;

	public void Set( double aX, double aY )
	{
		X = aX;
		Y = aY;
	}
}

/// <summary>
/// The options object passed to the constructor is held and changed directly; the panel keeps no
/// separate copy of the selections.
/// </summary>
public sealed class OpticsSettingsControl : System.Windows.Forms.UserControl
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.ListView lvFieldOfView;
	private System.Windows.Forms.ColumnHeader chName;
	private System.Windows.Forms.ColumnHeader chValue;
	private System.Windows.Forms.Panel pnCustomHorizon;
	private System.Windows.Forms.GroupBox gbEquipment;
	private System.Windows.Forms.Label lblEyepiece;
	private System.Windows.Forms.ComboBox cbTelescopes;
	private System.Windows.Forms.Label lblTelescope;
	private System.Windows.Forms.ComboBox cbEyepieces;
	private System.Windows.Forms.CheckBox cbShowLights;
	private System.Windows.Forms.CheckBox cbCustomHorizon;
	private System.Windows.Forms.Label lblBarlowSuffix;
	private System.Windows.Forms.NumericUpDown nudBarlowLens;
	private System.Windows.Forms.Label lblBarlowLens;
	private SelraVia.Options options;

	/// <summary>
	/// The order matters here. Controls must exist before they are filled. The list groups must
	/// exist before RebuildFovInfo looks them up by key.
	/// </summary>
	public OpticsSettingsControl(SelraVia.Options aOptions)
	{
		Text = StringResources.Lookup(-53537274);
		options = aOptions;

		InitializeComponent();

		cbTelescopes.Items.AddRange(SkyModel.Telescopes.ToArray());
		cbEyepieces.Items.AddRange(SkyModel.Eyepieces.ToArray());
		// Setting SelectedItem can raise SelectedIndexChanged, which writes the same entry back
		// into options and rebuilds the list.
		cbTelescopes.SelectedItem = aOptions.SelectedTelescope;
		cbEyepieces.SelectedItem  = aOptions.SelectedEyepiece;
		// A stored entry that is missing from the model list but has a non-empty name is added as
		// an extra item so it can still be shown as selected; an empty name leaves the box
		// unselected.
		if( cbTelescopes.SelectedItem == null && aOptions.SelectedTelescope.GetName() != string.Empty )
		{ cbTelescopes.Items.Add(aOptions.SelectedTelescope); cbTelescopes.SelectedItem = aOptions.SelectedTelescope; }
		if( cbEyepieces.SelectedItem == null && aOptions.SelectedEyepiece.GetName() != string.Empty )
		{ cbEyepieces.Items.Add(aOptions.SelectedEyepiece); cbEyepieces.SelectedItem = aOptions.SelectedEyepiece; }
		// The designer limits this field to 1–5, so a stored value outside that range makes this
		// setter throw. A value other than the default 2 fires ValueChanged.
		nudBarlowLens.Value = aOptions.BarlowLens;

		AppContext.AddBinding(cbShowLights, StringResources.Lookup(-53518498), aOptions, StringResources.Lookup(-53514159));
		// This binding links the panel to the checkbox control rather than to options, so the
		// panel follows the checkbox's state.
		AppContext.AddBinding(pnCustomHorizon, StringResources.Lookup(-53518533), cbShowLights, StringResources.Lookup(-53518498));
		AppContext.AddBinding(cbCustomHorizon, StringResources.Lookup(-53518498), aOptions, StringResources.Lookup(-53514205));

		// The first argument of each group is the key that RebuildFovInfo later uses to choose a
		// group for each row.
		lvFieldOfView.Groups.Add(new ListViewGroup(StringResources.Lookup(-53538354), AppContext.Translator.Translate(StringResources.Lookup(-53538338))));
		lvFieldOfView.Groups.Add(new ListViewGroup(StringResources.Lookup(-53538423), AppContext.Translator.Translate(StringResources.Lookup(-53538402))));
		lvFieldOfView.Groups.Add(new ListViewGroup(StringResources.Lookup(-53514159), AppContext.Translator.Translate(StringResources.Lookup(-53538738))));
		RebuildFovInfo();
	}

	protected override void Dispose(bool disposing)
	{ if( disposing && (components != null) ) { components.Dispose(); } base.Dispose(disposing); }

	private void InitializeComponent()
	{
		this.lvFieldOfView = new System.Windows.Forms.ListView();
		this.chName = new System.Windows.Forms.ColumnHeader();
		this.chValue = new System.Windows.Forms.ColumnHeader();
		this.pnCustomHorizon = new System.Windows.Forms.Panel();
		this.gbEquipment = new System.Windows.Forms.GroupBox();
		this.lblBarlowSuffix = new System.Windows.Forms.Label();
		this.nudBarlowLens = new System.Windows.Forms.NumericUpDown();
		this.lblBarlowLens = new System.Windows.Forms.Label();
		this.lblEyepiece = new System.Windows.Forms.Label();
		this.cbTelescopes = new System.Windows.Forms.ComboBox();
		this.lblTelescope = new System.Windows.Forms.Label();
		this.cbEyepieces = new System.Windows.Forms.ComboBox();
		this.cbCustomHorizon = new System.Windows.Forms.CheckBox();
		this.cbShowLights = new System.Windows.Forms.CheckBox();
		this.pnCustomHorizon.SuspendLayout();
		this.gbEquipment.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudBarlowLens)).BeginInit();
		this.SuspendLayout();
		// 
		// lvFieldOfView
		// 
		this.lvFieldOfView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
		this.lvFieldOfView.BackColor = System.Drawing.SystemColors.Window;
		this.lvFieldOfView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.chName,
			this.chValue});
		this.lvFieldOfView.FullRowSelect = true;
		this.lvFieldOfView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
		this.lvFieldOfView.Location = new System.Drawing.Point(3, 143);
		this.lvFieldOfView.MultiSelect = false;
		this.lvFieldOfView.Name = StringResources.Lookup(-53537210);
		this.lvFieldOfView.Size = new System.Drawing.Size(279, 104);
		this.lvFieldOfView.TabIndex = 0;
		this.lvFieldOfView.UseCompatibleStateImageBehavior = false;
		this.lvFieldOfView.View = System.Windows.Forms.View.Details;
		// 
		// chName
		// 
		this.chName.Text = "";
		this.chName.Width = 165;
		// 
		// chValue
		// 
		this.chValue.Text = "";
		this.chValue.Width = 100;
		// 
		// pnCustomHorizon
		// 
		this.pnCustomHorizon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
		this.pnCustomHorizon.Controls.Add(this.gbEquipment);
		this.pnCustomHorizon.Controls.Add(this.lvFieldOfView);
		this.pnCustomHorizon.Controls.Add(this.cbCustomHorizon);
		this.pnCustomHorizon.Location = new System.Drawing.Point(7, 30);
		this.pnCustomHorizon.Name = StringResources.Lookup(-53537198);
		this.pnCustomHorizon.Size = new System.Drawing.Size(285, 252);
		this.pnCustomHorizon.TabIndex = 11;
		// 
		// gbEquipment
		// 
		this.gbEquipment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
		this.gbEquipment.Controls.Add(this.lblBarlowSuffix);
		this.gbEquipment.Controls.Add(this.nudBarlowLens);
		this.gbEquipment.Controls.Add(this.lblBarlowLens);
		this.gbEquipment.Controls.Add(this.lblEyepiece);
		this.gbEquipment.Controls.Add(this.cbTelescopes);
		this.gbEquipment.Controls.Add(this.lblTelescope);
		this.gbEquipment.Controls.Add(this.cbEyepieces);
		this.gbEquipment.Location = new System.Drawing.Point(3, 25);
		this.gbEquipment.Name = StringResources.Lookup(-53537239);
		this.gbEquipment.Size = new System.Drawing.Size(279, 112);
		this.gbEquipment.TabIndex = 3;
		this.gbEquipment.TabStop = false;
		this.gbEquipment.Text = StringResources.Lookup(-53537274);
		// 
		// lblBarlowSuffix
		// 
		this.lblBarlowSuffix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.lblBarlowSuffix.AutoSize = true;
		this.lblBarlowSuffix.Location = new System.Drawing.Point(258, 85);
		this.lblBarlowSuffix.Name = StringResources.Lookup(-53537261);
		this.lblBarlowSuffix.Size = new System.Drawing.Size(14, 13);
		this.lblBarlowSuffix.TabIndex = 10;
		this.lblBarlowSuffix.Text = StringResources.Lookup(-53537050);
		// 
		// nudBarlowLens
		// 
		this.nudBarlowLens.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.nudBarlowLens.Location = new System.Drawing.Point(211, 82);
		this.nudBarlowLens.Maximum = new decimal(new int[] {
			5,
			0,
			0,
			0});
		this.nudBarlowLens.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
		this.nudBarlowLens.Name = StringResources.Lookup(-53537042);
		this.nudBarlowLens.Size = new System.Drawing.Size(45, 20);
		this.nudBarlowLens.TabIndex = 9;
		this.nudBarlowLens.Value = new decimal(new int[] {
			2,
			0,
			0,
			0});
		this.nudBarlowLens.ValueChanged += new System.EventHandler(this.nudBarlowLens_ValueChanged);
		// 
		// lblBarlowLens
		// 
		this.lblBarlowLens.AutoSize = true;
		this.lblBarlowLens.Location = new System.Drawing.Point(14, 84);
		this.lblBarlowLens.Name = StringResources.Lookup(-53537026);
		this.lblBarlowLens.Size = new System.Drawing.Size(101, 13);
		this.lblBarlowLens.TabIndex = 8;
		this.lblBarlowLens.Text = StringResources.Lookup(-53537078);
		// 
		// lblEyepiece
		// 
		this.lblEyepiece.AutoSize = true;
		this.lblEyepiece.Location = new System.Drawing.Point(14, 53);
		this.lblEyepiece.Name = StringResources.Lookup(-53537107);
		this.lblEyepiece.Size = new System.Drawing.Size(54, 13);
		this.lblEyepiece.TabIndex = 3;
		this.lblEyepiece.Text = StringResources.Lookup(-53537089);
		// 
		// cbTelescopes
		// 
		this.cbTelescopes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.cbTelescopes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbTelescopes.FormattingEnabled = true;
		this.cbTelescopes.Location = new System.Drawing.Point(75, 20);
		this.cbTelescopes.Name = StringResources.Lookup(-53537137);
		this.cbTelescopes.Size = new System.Drawing.Size(181, 21);
		this.cbTelescopes.Sorted = true;
		this.cbTelescopes.TabIndex = 0;
		this.cbTelescopes.SelectedIndexChanged += new System.EventHandler(this.cbTelescopes_SelectedIndexChanged);
		// 
		// lblTelescope
		// 
		this.lblTelescope.AutoSize = true;
		this.lblTelescope.Location = new System.Drawing.Point(14, 23);
		this.lblTelescope.Name = StringResources.Lookup(-53537128);
		this.lblTelescope.Size = new System.Drawing.Size(60, 13);
		this.lblTelescope.TabIndex = 2;
		this.lblTelescope.Text = StringResources.Lookup(-53538443);
		// 
		// cbEyepieces
		// 
		this.cbEyepieces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.cbEyepieces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbEyepieces.FormattingEnabled = true;
		this.cbEyepieces.Location = new System.Drawing.Point(75, 50);
		this.cbEyepieces.Name = StringResources.Lookup(-53538492);
		this.cbEyepieces.Size = new System.Drawing.Size(181, 21);
		this.cbEyepieces.Sorted = true;
		this.cbEyepieces.TabIndex = 1;
		this.cbEyepieces.SelectedIndexChanged += new System.EventHandler(this.cbEyepieces_SelectedIndexChanged);
		// 
		// cbCustomHorizon
		// 
		this.cbCustomHorizon.AutoSize = true;
		this.cbCustomHorizon.Location = new System.Drawing.Point(3, 3);
		this.cbCustomHorizon.Name = StringResources.Lookup(-53538474);
		this.cbCustomHorizon.Size = new System.Drawing.Size(111, 17);
		this.cbCustomHorizon.TabIndex = 12;
		this.cbCustomHorizon.Text = StringResources.Lookup(-53538528);
		this.cbCustomHorizon.UseVisualStyleBackColor = true;
		// 
		// cbShowLights
		// 
		this.cbShowLights.AutoSize = true;
		this.cbShowLights.Location = new System.Drawing.Point(10, 10);
		this.cbShowLights.Name = StringResources.Lookup(-53538502);
		this.cbShowLights.Size = new System.Drawing.Size(114, 17);
		this.cbShowLights.TabIndex = 10;
		this.cbShowLights.Text = StringResources.Lookup(-53538543);
		this.cbShowLights.UseVisualStyleBackColor = true;
		// 
		// OpticsSettingsControl
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.pnCustomHorizon);
		this.Controls.Add(this.cbShowLights);
		this.Name = StringResources.Lookup(-53538326);
		this.Size = new System.Drawing.Size(300, 300);
		this.pnCustomHorizon.ResumeLayout(false);
		this.pnCustomHorizon.PerformLayout();
		this.gbEquipment.ResumeLayout(false);
		this.gbEquipment.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.nudBarlowLens)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	/// <summary>
	/// Each handler stores the new choice in options before rebuilding, because RebuildFovInfo
	/// reads only from options and not from the controls.
	/// </summary>
	private void cbTelescopes_SelectedIndexChanged(object sender, EventArgs e)
	{
		options.SelectedTelescope = cbTelescopes.SelectedItem as RecordEntry;
		RebuildFovInfo();
	}

	private void cbEyepieces_SelectedIndexChanged(object sender, EventArgs e)
	{
		options.SelectedEyepiece = cbEyepieces.SelectedItem as Eyepiece;
		RebuildFovInfo();
	}

	private void nudBarlowLens_ValueChanged(object sender, EventArgs e)
	{
		options.BarlowLens = nudBarlowLens.Value;
		RebuildFovInfo();
	}

	/// <summary>
	/// BeginUpdate and EndUpdate hold off repainting while the rows are replaced. If either
	/// selection has an empty name, the list is left empty after Clear.
	/// </summary>
	private void RebuildFovInfo()
	{
		lvFieldOfView.BeginUpdate();
		lvFieldOfView.Items.Clear();
		if( options.SelectedTelescope.GetName() != string.Empty && options.SelectedEyepiece.GetName() != string.Empty )
		{
			lvFieldOfView.Items.Add(new ListViewItem(new string[] { AppContext.Translator.Translate(StringResources.Lookup(-53538757)), options.SelectedTelescope.GetApertureMM().ToString() }, 0, lvFieldOfView.Groups[StringResources.Lookup(-53538354)]));
			lvFieldOfView.Items.Add(new ListViewItem(new string[] { AppContext.Translator.Translate(StringResources.Lookup(-53538563)), options.SelectedTelescope.GetFocalLengthMM().ToString() }, 0, lvFieldOfView.Groups[StringResources.Lookup(-53538354)]));
			lvFieldOfView.Items.Add(new ListViewItem(new string[] { AppContext.Translator.Translate(StringResources.Lookup(-53538640)), options.SelectedTelescope.GetFstop().ToString() }, 0, lvFieldOfView.Groups[StringResources.Lookup(-53538354)]));
			lvFieldOfView.Items.Add(new ListViewItem(new string[] { AppContext.Translator.Translate(StringResources.Lookup(-53537931)), options.SelectedTelescope.GetFieldOfViewRawDeg().ToString(StringResources.Lookup(-53538005), SkyModel.InvariantFormat) }, 0, lvFieldOfView.Groups[StringResources.Lookup(-53538354)]));
			lvFieldOfView.Items.Add(new ListViewItem(new string[] { AppContext.Translator.Translate(StringResources.Lookup(-53537987)), options.SelectedTelescope.GetMagnification().ToString(StringResources.Lookup(-53537807), SkyModel.InvariantFormat) }, 0, lvFieldOfView.Groups[StringResources.Lookup(-53538354)]));
			lvFieldOfView.Items.Add(new ListViewItem(new string[] { AppContext.Translator.Translate(StringResources.Lookup(-53537798)), StringResources.Lookup(-53537861) + options.SelectedTelescope.GetFieldOfViewDeg().ToString(StringResources.Lookup(-53538005), SkyModel.InvariantFormat) }, 0, lvFieldOfView.Groups[StringResources.Lookup(-53538354)]));

			lvFieldOfView.Items.Add(new ListViewItem(new string[] { AppContext.Translator.Translate(StringResources.Lookup(-53537908)), options.SelectedEyepiece.GetFocalLengthMM().ToString(SkyModel.InvariantFormat) }, 0, lvFieldOfView.Groups[StringResources.Lookup(-53538423)]));

			// The field of view is multiplied by 3600 before it is formatted as arc seconds, so a
			// result of 0.5 becomes 1800. The Barlow factor is passed into both calculations.
			lvFieldOfView.Items.Add(new ListViewItem(new string[] { AppContext.Translator.Translate(StringResources.Lookup(-53538240)), AppContext.FormatArcSeconds(3600d * RateCalculator.ComputeFieldOfView(options.SelectedTelescope, options.SelectedEyepiece, options.BarlowLens)) }, 0, lvFieldOfView.Groups[StringResources.Lookup(-53514159)]));
			lvFieldOfView.Items.Add(new ListViewItem(new string[] { AppContext.Translator.Translate(StringResources.Lookup(-53538297)), RateCalculator.ComputeMagnification(options.SelectedTelescope, options.SelectedEyepiece, options.BarlowLens).ToString(StringResources.Lookup(-53538049)) }, 0, lvFieldOfView.Groups[StringResources.Lookup(-53514159)]));
		}
		lvFieldOfView.EndUpdate();
	}
}
