using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class ObserverLocationForm : Form
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.GroupBox latGroup;
	private System.Windows.Forms.Label label33;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.NumericUpDown degNS;
	private System.Windows.Forms.RadioButton sRadio;
	private System.Windows.Forms.NumericUpDown minNS;
	private System.Windows.Forms.RadioButton nRadio;
	private System.Windows.Forms.NumericUpDown secNS;
	private System.Windows.Forms.Label label32;
	private System.Windows.Forms.GroupBox iLocation;
	private System.Windows.Forms.LinkLabel iTown;
	private System.Windows.Forms.TextBox label30;
	private System.Windows.Forms.Label label31;
	public System.Windows.Forms.CheckBox summerTimeCheckBox;
	private System.Windows.Forms.Button label34;
	private System.Windows.Forms.GroupBox gbLocTime;
	private System.Windows.Forms.ComboBox cbGMT;
	private System.Windows.Forms.GroupBox longGroup;
	private System.Windows.Forms.NumericUpDown degEW;
	private System.Windows.Forms.RadioButton wRadio;
	private System.Windows.Forms.NumericUpDown minEW;
	private System.Windows.Forms.RadioButton eRadio;
	private System.Windows.Forms.NumericUpDown secEW;
	private System.Windows.Forms.Label label20;
	private System.Windows.Forms.PictureBox iMap;
	private System.Windows.Forms.Button Button1;
	private Observer iLoc;
	private bool iDontHandleEvents;
	private readonly ItemPickerForm locationPicker = new ItemPickerForm();

	public ObserverLocationForm()
	{
		InitializeComponent();
		AppContext.Translator.Translate(this);
		Image mapBitmap = Image.FromFile(AppContext.ApplicationDirectory + @"baseshad.png");
		iMap.Image = mapBitmap;
		cbGMT.Items.Add(new TimeZoneItem(-12.0, "-12 International Date Line"));
		cbGMT.Items.Add(new TimeZoneItem(-11.0, "-11 American Samoa"));
		cbGMT.Items.Add(new TimeZoneItem(-10.0, "-10 Hawaii, Aleutians"));
		cbGMT.Items.Add(new TimeZoneItem(-9.0, "-9 Alaska"));
		cbGMT.Items.Add(new TimeZoneItem(-8.0, "-8 PST"));
		cbGMT.Items.Add(new TimeZoneItem(-7.0, "-7 MST"));
		cbGMT.Items.Add(new TimeZoneItem(-6.0, "-6 CST, Chile Easter Island"));
		cbGMT.Items.Add(new TimeZoneItem(-5.0, "-5 EST, Cuba, Peru, Colombia"));
		cbGMT.Items.Add(new TimeZoneItem(-4.0, "-4 AST, Brazil"));
		cbGMT.Items.Add(new TimeZoneItem(-3.5, "-3:30 Newfoundland"));
		cbGMT.Items.Add(new TimeZoneItem(-3.0, "-3 Brazil"));
		cbGMT.Items.Add(new TimeZoneItem(-2.0, "-2 Mid-Atlantic"));
		cbGMT.Items.Add(new TimeZoneItem(-1.0, "-1 Azores"));
		cbGMT.Items.Add(new TimeZoneItem(-0.75, "-0:45"));
		cbGMT.Items.Add(new TimeZoneItem(0.0, "+0 UTC"));
		cbGMT.Items.Add(new TimeZoneItem(1.0, "+1 Europe"));
		cbGMT.Items.Add(new TimeZoneItem(2.0, "+2 South Africa"));
		cbGMT.Items.Add(new TimeZoneItem(3.0, "+3 Russia, Saudi Arabia"));
		cbGMT.Items.Add(new TimeZoneItem(3.5, "+3:30 Iran"));
		cbGMT.Items.Add(new TimeZoneItem(4.0, "+4 Seychelles Is."));
		cbGMT.Items.Add(new TimeZoneItem(4.5, "+4:30 Afghanistan"));
		cbGMT.Items.Add(new TimeZoneItem(5.0, "+5 Pakistan"));
		cbGMT.Items.Add(new TimeZoneItem(5.5, "+5:30 India"));
		cbGMT.Items.Add(new TimeZoneItem(5.75, "+5:45 Nepal"));
		cbGMT.Items.Add(new TimeZoneItem(6.0, "+6 Kazakhstan"));
		cbGMT.Items.Add(new TimeZoneItem(6.5, "+6:30 Myanmar"));
		cbGMT.Items.Add(new TimeZoneItem(7.0, "+7 Thailand, Vietnam"));
		cbGMT.Items.Add(new TimeZoneItem(7.5, "+7:30 North Korea Standard Time"));
		cbGMT.Items.Add(new TimeZoneItem(8.0, "+8 China, Singapore"));
		cbGMT.Items.Add(new TimeZoneItem(9.0, "+9 Japan, Korea"));
		cbGMT.Items.Add(new TimeZoneItem(9.5, "+9:30 Australia (Northern Territory)"));
		cbGMT.Items.Add(new TimeZoneItem(10.0, "+10 Australia (Eastern)"));
		cbGMT.Items.Add(new TimeZoneItem(11.0, "+11 New Caledonia, Solomon Is."));
		cbGMT.Items.Add(new TimeZoneItem(12.0, "+12 New Zealand"));
		iLoc = (Observer)AppContext.Settings.Location.Clone();
		summerTimeCheckBox.Checked = AppContext.Settings.SummerTime;
		UpdateDialog();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) {
			components.Dispose();
		}
		// The map image and the town picker are the form's own; the picture box disposes neither.
		if (disposing) {
			iMap.Image.Dispose();
			locationPicker.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		latGroup = new System.Windows.Forms.GroupBox();
		label33 = new System.Windows.Forms.Label();
		label2 = new System.Windows.Forms.Label();
		label1 = new System.Windows.Forms.Label();
		degNS = new System.Windows.Forms.NumericUpDown();
		sRadio = new System.Windows.Forms.RadioButton();
		minNS = new System.Windows.Forms.NumericUpDown();
		nRadio = new System.Windows.Forms.RadioButton();
		secNS = new System.Windows.Forms.NumericUpDown();
		label32 = new System.Windows.Forms.Label();
		iLocation = new System.Windows.Forms.GroupBox();
		iTown = new System.Windows.Forms.LinkLabel();
		label30 = new System.Windows.Forms.TextBox();
		label31 = new System.Windows.Forms.Label();
		summerTimeCheckBox = new System.Windows.Forms.CheckBox();
		label34 = new System.Windows.Forms.Button();
		gbLocTime = new System.Windows.Forms.GroupBox();
		label20 = new System.Windows.Forms.Label();
		cbGMT = new System.Windows.Forms.ComboBox();
		longGroup = new System.Windows.Forms.GroupBox();
		degEW = new System.Windows.Forms.NumericUpDown();
		wRadio = new System.Windows.Forms.RadioButton();
		minEW = new System.Windows.Forms.NumericUpDown();
		eRadio = new System.Windows.Forms.RadioButton();
		secEW = new System.Windows.Forms.NumericUpDown();
		iMap = new System.Windows.Forms.PictureBox();
		Button1 = new System.Windows.Forms.Button();
		latGroup.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)degNS).BeginInit();
		((System.ComponentModel.ISupportInitialize)minNS).BeginInit();
		((System.ComponentModel.ISupportInitialize)secNS).BeginInit();
		iLocation.SuspendLayout();
		gbLocTime.SuspendLayout();
		longGroup.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)degEW).BeginInit();
		((System.ComponentModel.ISupportInitialize)minEW).BeginInit();
		((System.ComponentModel.ISupportInitialize)secEW).BeginInit();
		((System.ComponentModel.ISupportInitialize)iMap).BeginInit();
		this.SuspendLayout();			
		
		// 
		// latGroup
		// 
		latGroup.Controls.Add(label33);
		latGroup.Controls.Add(label2);
		latGroup.Controls.Add(label1);
		latGroup.Controls.Add(degNS);
		latGroup.Controls.Add(sRadio);
		latGroup.Controls.Add(minNS);
		latGroup.Controls.Add(nRadio);
		latGroup.Controls.Add(secNS);
		latGroup.Location = new System.Drawing.Point(8, 285);
		latGroup.Name = "latGroup";
		latGroup.Size = new System.Drawing.Size(252, 79);
		latGroup.TabIndex = 22;
		latGroup.TabStop = false;
		latGroup.Text = "Latitude";			

		// 
		// label33
		// 
		label33.AutoSize = true;
		label33.Location = new System.Drawing.Point(132, 30);
		label33.Name = "label33";
		label33.Size = new System.Drawing.Size(51, 13);
		label33.TabIndex = 10;
		label33.Text = "seconds ('')";			

		// 
		// label2
		// 
		label2.AutoSize = true;
		label2.Location = new System.Drawing.Point(69, 30);
		label2.Name = "label2";
		label2.Size = new System.Drawing.Size(46, 13);
		label2.TabIndex = 9;
		label2.Text = "minutes (\')";			
		
		// 
		// label1
		// 
		label1.AutoSize = true;
		label1.Location = new System.Drawing.Point(6, 30);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(50, 13);
		label1.TabIndex = 8;
		label1.Text = "degrees (°)";		

		// 
		// degNS
		// 
		degNS.Location = new System.Drawing.Point(9, 48);
		degNS.Maximum = new decimal(new int[] {
			89,
			0,
			0,
			0});
		degNS.Name = "degNS";
		degNS.Size = new System.Drawing.Size(57, 20);
		degNS.TabIndex = 1;
		degNS.ValueChanged += new System.EventHandler(OnFieldChanged);			

		// 
		// sRadio
		// 
		sRadio.AutoSize = true;
		sRadio.Location = new System.Drawing.Point(198, 51);
		sRadio.Name = "s";
		sRadio.Size = new System.Drawing.Size(49, 17);
		sRadio.TabIndex = 5;
		sRadio.Text = "South";
		sRadio.UseVisualStyleBackColor = true;
		sRadio.CheckedChanged += new System.EventHandler(OnFieldChanged);			

		// 
		// minNS
		// 
		minNS.Location = new System.Drawing.Point(72, 48);
		minNS.Maximum = new decimal(new int[] {
			59,
			0,
			0,
			0});
		minNS.Name = "minNS";
		minNS.Size = new System.Drawing.Size(57, 20);
		minNS.TabIndex = 2;
		minNS.ValueChanged += new System.EventHandler(OnFieldChanged);			

		// 
		// nRadio
		// 
		nRadio.AutoSize = true;
		nRadio.Checked = true;
		nRadio.Location = new System.Drawing.Point(198, 28);
		nRadio.Name = "n";
		nRadio.Size = new System.Drawing.Size(47, 17);
		nRadio.TabIndex = 4;
		nRadio.TabStop = true;
		nRadio.Text = "North";
		nRadio.UseVisualStyleBackColor = true;
		nRadio.CheckedChanged += new System.EventHandler(OnFieldChanged);			

		// 
		// secNS
		// 
		secNS.Location = new System.Drawing.Point(135, 48);
		secNS.Maximum = new decimal(new int[] {
			59,
			0,
			0,
			0});
		secNS.Name = "secNS";
		secNS.Size = new System.Drawing.Size(57, 20);
		secNS.TabIndex = 3;
		secNS.ValueChanged += new System.EventHandler(OnFieldChanged);			

		// 
		// label32
		// 
		label32.AutoSize = true;
		label32.Location = new System.Drawing.Point(69, 30);
		label32.Name = "label32";
		label32.Size = new System.Drawing.Size(46, 13);
		label32.TabIndex = 12;
		label32.Text = "minutes (\')";			

		// 
		// iLocation
		// 
		iLocation.Controls.Add(iTown);
		iLocation.Controls.Add(label30);
		iLocation.Location = new System.Drawing.Point(8, 370);
		iLocation.Name = "iLocation";
		iLocation.Size = new System.Drawing.Size(252, 79);
		iLocation.TabIndex = 24;
		iLocation.TabStop = false;
		iLocation.Text = "Location name";			

		// 
		// iTown
		// 
		iTown.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
		iTown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		iTown.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
		iTown.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		iTown.LinkColor = System.Drawing.Color.RoyalBlue;
		iTown.Location = new System.Drawing.Point(94, 55);
		iTown.Name = "iTown";
		iTown.Size = new System.Drawing.Size(149, 18);
		iTown.TabIndex = 12;
		iTown.TabStop = true;
		iTown.Text = "Set location by name";
		iTown.TextAlign = System.Drawing.ContentAlignment.TopRight;
		iTown.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(ShowTown);			

		// 
		// label30
		// 
		label30.Location = new System.Drawing.Point(9, 28);
		label30.Name = "label30";
		label30.Size = new System.Drawing.Size(234, 20);
		label30.TabIndex = 9;
		label30.TextChanged += new System.EventHandler(OnNameTextChanged);			

		// 
		// label31
		// 
		label31.AutoSize = true;
		label31.Location = new System.Drawing.Point(6, 30);
		label31.Name = "label31";
		label31.Size = new System.Drawing.Size(50, 13);
		label31.TabIndex = 11;
		label31.Text = "degrees (°)";
		// 
		// summerTimeCheckBox
		// 

		summerTimeCheckBox.AutoSize = true;
		summerTimeCheckBox.Location = new System.Drawing.Point(9, 54);
		summerTimeCheckBox.Name = "isChkBox";
		summerTimeCheckBox.Size = new System.Drawing.Size(154, 17);
		summerTimeCheckBox.TabIndex = 21;
		summerTimeCheckBox.Text = "Currently in summer time?";
		summerTimeCheckBox.UseVisualStyleBackColor = true;
		
		// 
		// label34
		// 
		label34.DialogResult = System.Windows.Forms.DialogResult.OK;
		label34.Location = new System.Drawing.Point(446, 457);
		label34.Name = "label34";
		label34.Size = new System.Drawing.Size(79, 26);
		label34.TabIndex = 26;
		label34.Text = "Accept";
		label34.UseVisualStyleBackColor = true;
		label34.Click += new System.EventHandler(AcceptLocation);			

		// 
		// gbLocTime
		// 
		gbLocTime.Controls.Add(summerTimeCheckBox);
		gbLocTime.Controls.Add(cbGMT);
		gbLocTime.Location = new System.Drawing.Point(272, 370);
		gbLocTime.Name = "gbLocTime";
		gbLocTime.Size = new System.Drawing.Size(252, 79);
		gbLocTime.TabIndex = 25;
		gbLocTime.TabStop = false;
		gbLocTime.Text = "Location time offset";			

		// 
		// label20
		// 
		label20.AutoSize = true;
		label20.Location = new System.Drawing.Point(132, 30);
		label20.Name = "label20";
		label20.Size = new System.Drawing.Size(51, 13);
		label20.TabIndex = 13;
		label20.Text = "seconds ('')";			

		// 
		// cbGMT
		// 
		cbGMT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		cbGMT.FormattingEnabled = true;
		cbGMT.Location = new System.Drawing.Point(9, 27);
		cbGMT.Name = "cbGMT";
		cbGMT.Size = new System.Drawing.Size(234, 21);
		cbGMT.TabIndex = 17;
		cbGMT.SelectedIndexChanged += new System.EventHandler(OnFieldChanged);			

		// 
		// longGroup
		// 
		longGroup.Controls.Add(label20);
		longGroup.Controls.Add(label32);
		longGroup.Controls.Add(label31);
		longGroup.Controls.Add(degEW);
		longGroup.Controls.Add(wRadio);
		longGroup.Controls.Add(minEW);
		longGroup.Controls.Add(eRadio);
		longGroup.Controls.Add(secEW);
		longGroup.Location = new System.Drawing.Point(272, 285);
		longGroup.Name = "longGroup";
		longGroup.Size = new System.Drawing.Size(252, 79);
		longGroup.TabIndex = 23;
		longGroup.TabStop = false;
		longGroup.Text = "Longitude";			

		// 
		// degEW
		// 
		degEW.Location = new System.Drawing.Point(9, 48);
		degEW.Maximum = new decimal(new int[] {
			179,
			0,
			0,
			0});
		degEW.Name = "degEW";
		degEW.Size = new System.Drawing.Size(57, 20);
		degEW.TabIndex = 1;
		degEW.ValueChanged += new System.EventHandler(OnFieldChanged);			

		// 
		// wRadio
		// 
		wRadio.AutoSize = true;
		wRadio.Location = new System.Drawing.Point(198, 51);
		wRadio.Name = "wRadio";
		wRadio.Size = new System.Drawing.Size(47, 17);
		wRadio.TabIndex = 5;
		wRadio.Text = "West";
		wRadio.UseVisualStyleBackColor = true;
		wRadio.CheckedChanged += new System.EventHandler(OnFieldChanged);			

		// 
		// minEW
		// 
		minEW.Location = new System.Drawing.Point(72, 48);
		minEW.Maximum = new decimal(new int[] {
			59,
			0,
			0,
			0});
		minEW.Name = "minEW";
		minEW.Size = new System.Drawing.Size(57, 20);
		minEW.TabIndex = 2;
		minEW.ValueChanged += new System.EventHandler(OnFieldChanged);			

		// 
		// eRadio
		// 
		eRadio.AutoSize = true;
		eRadio.Checked = true;
		eRadio.Location = new System.Drawing.Point(198, 28);
		eRadio.Name = "eRadio";
		eRadio.Size = new System.Drawing.Size(47, 17);
		eRadio.TabIndex = 4;
		eRadio.TabStop = true;
		eRadio.Text = "East";
		eRadio.UseVisualStyleBackColor = true;
		eRadio.CheckedChanged += new System.EventHandler(OnFieldChanged);			

		// 
		// secEW
		// 
		secEW.Location = new System.Drawing.Point(135, 48);
		secEW.Maximum = new decimal(new int[] {
			59,
			0,
			0,
			0});
		secEW.Name = "secEW";
		secEW.Size = new System.Drawing.Size(57, 20);
		secEW.TabIndex = 3;
		secEW.ValueChanged += new System.EventHandler(OnFieldChanged);			

		// 
		// iMap
		// 
		iMap.BackColor = System.Drawing.SystemColors.Control;
		iMap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		iMap.Cursor = System.Windows.Forms.Cursors.Cross;
		iMap.ErrorImage = null;
		iMap.InitialImage = null;
		iMap.Location = new System.Drawing.Point(8, 9);
		iMap.Margin = new System.Windows.Forms.Padding(0);
		iMap.Name = "iMap";
		iMap.Size = new System.Drawing.Size(516, 260);
		iMap.TabIndex = 21;
		iMap.TabStop = false;
		iMap.MouseMove += new System.Windows.Forms.MouseEventHandler(MoveMap);	
		iMap.MouseDown += new System.Windows.Forms.MouseEventHandler(PointMap);		
		iMap.Paint += new System.Windows.Forms.PaintEventHandler(PaintMap);			

		// 
		// Button1
		// 
		Button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		Button1.Location = new System.Drawing.Point(361, 457);
		Button1.Name = "Button1";
		Button1.Size = new System.Drawing.Size(79, 26);
		Button1.TabIndex = 27;
		Button1.Text = "Cancel";
		Button1.UseVisualStyleBackColor = true;
		// 
		// ObserverLocationForm
		// 
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		ClientSize = new System.Drawing.Size(533, 490);
		this.Controls.Add(latGroup);
		this.Controls.Add(iLocation);
		this.Controls.Add(label34);
		this.Controls.Add(gbLocTime);
		this.Controls.Add(longGroup);
		this.Controls.Add(iMap);
		this.Controls.Add(Button1);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "LocationSelector";
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		Text = "LocationSelector";
		latGroup.ResumeLayout(false);
		latGroup.PerformLayout();
		((System.ComponentModel.ISupportInitialize)degNS).EndInit();
		((System.ComponentModel.ISupportInitialize)minNS).EndInit();
		((System.ComponentModel.ISupportInitialize)secNS).EndInit();
		iLocation.ResumeLayout(false);
		iLocation.PerformLayout();
		gbLocTime.ResumeLayout(false);
		gbLocTime.PerformLayout();
		longGroup.ResumeLayout(false);
		longGroup.PerformLayout();
		((System.ComponentModel.ISupportInitialize)degEW).EndInit();
		((System.ComponentModel.ISupportInitialize)minEW).EndInit();
		((System.ComponentModel.ISupportInitialize)secEW).EndInit();
		((System.ComponentModel.ISupportInitialize)iMap).EndInit();
		this.ResumeLayout(false);
	}
}
