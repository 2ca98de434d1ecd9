partial class CoordinateEditDialog
{
	/// <summary>
	/// Designer variable used to keep track of non-visual components.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.ToolStrip TL;
	private System.Windows.Forms.ToolStripDropDownButton TSDBtnType;
	private System.Windows.Forms.ToolStripMenuItem TSMIEquatorial;
	private System.Windows.Forms.ToolStripMenuItem TSMIHorizontal;
	private System.Windows.Forms.Panel PnlMain;
	private System.Windows.Forms.GroupBox GrpEquatorial;
	private System.Windows.Forms.Label LblAlpha;
	private System.Windows.Forms.Label LblDelta;
	private System.Windows.Forms.NumericUpDown NumDeltaDeg;
	private System.Windows.Forms.NumericUpDown NumDeltaMin;
	private System.Windows.Forms.NumericUpDown NumDeltaSec;
	private System.Windows.Forms.NumericUpDown NumAlphaHour;
	private System.Windows.Forms.NumericUpDown NumAlphaMin;
	private System.Windows.Forms.NumericUpDown NumAlphaSec;
	private System.Windows.Forms.Label LblAlphaHour;
	private System.Windows.Forms.Label LblAlphaMin;
	private System.Windows.Forms.Label LblAlphaSec;
	private System.Windows.Forms.Label LblDeltaDeg;
	private System.Windows.Forms.Label LblDeltaMin;
	private System.Windows.Forms.Label LblDeltaSec;
	private System.Windows.Forms.GroupBox GrpHorizontal;
	private System.Windows.Forms.Label LblAzimuth;
	private System.Windows.Forms.Label LblAltitude;
	private System.Windows.Forms.NumericUpDown NumAltitudeDeg;
	private System.Windows.Forms.NumericUpDown NumAltitudeMin;
	private System.Windows.Forms.NumericUpDown NumAltitudeSec;
	private System.Windows.Forms.NumericUpDown NumAzimuthDeg;
	private System.Windows.Forms.NumericUpDown NumAzimuthMin;
	private System.Windows.Forms.NumericUpDown NumAzimuthSec;
	private System.Windows.Forms.Label LblAzimuthDeg;
	private System.Windows.Forms.Label LblAzimuthMin;
	private System.Windows.Forms.Label LblAzimuthSec;
	private System.Windows.Forms.Label LblAltitudeDeg;
	private System.Windows.Forms.Label LblAltitudeMin;
	private System.Windows.Forms.Label LblAltitudeSec;
	private System.Windows.Forms.Button BtnOK;
	private System.Windows.Forms.Button BtnCancel;
	
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing) {
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// This method is required for Windows Forms designer support.
	/// Do not change the method contents inside the source code editor.
	/// The Forms designer might not be able to load this method if it was changed manually.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoordinateEditDialog));
		this.TL = new System.Windows.Forms.ToolStrip();
		this.TSDBtnType = new System.Windows.Forms.ToolStripDropDownButton();
		this.TSMIEquatorial = new System.Windows.Forms.ToolStripMenuItem();
		this.TSMIHorizontal = new System.Windows.Forms.ToolStripMenuItem();
		this.PnlMain = new System.Windows.Forms.Panel();
		this.BtnOK = new System.Windows.Forms.Button();
		this.BtnCancel = new System.Windows.Forms.Button();
		this.GrpEquatorial = new System.Windows.Forms.GroupBox();
		this.LblAlpha = new System.Windows.Forms.Label();
		this.LblDelta = new System.Windows.Forms.Label();
		this.NumDeltaDeg = new System.Windows.Forms.NumericUpDown();
		this.NumDeltaMin = new System.Windows.Forms.NumericUpDown();
		this.NumDeltaSec = new System.Windows.Forms.NumericUpDown();
		this.NumAlphaHour = new System.Windows.Forms.NumericUpDown();
		this.NumAlphaMin = new System.Windows.Forms.NumericUpDown();
		this.NumAlphaSec = new System.Windows.Forms.NumericUpDown();
		this.LblAlphaHour = new System.Windows.Forms.Label();
		this.LblAlphaMin = new System.Windows.Forms.Label();
		this.LblAlphaSec = new System.Windows.Forms.Label();
		this.LblDeltaDeg = new System.Windows.Forms.Label();
		this.LblDeltaMin = new System.Windows.Forms.Label();
		this.LblDeltaSec = new System.Windows.Forms.Label();
		this.GrpHorizontal = new System.Windows.Forms.GroupBox();
		this.LblAzimuth = new System.Windows.Forms.Label();
		this.LblAltitude = new System.Windows.Forms.Label();
		this.NumAltitudeDeg = new System.Windows.Forms.NumericUpDown();
		this.NumAltitudeMin = new System.Windows.Forms.NumericUpDown();
		this.NumAltitudeSec = new System.Windows.Forms.NumericUpDown();
		this.NumAzimuthDeg = new System.Windows.Forms.NumericUpDown();
		this.NumAzimuthMin = new System.Windows.Forms.NumericUpDown();
		this.NumAzimuthSec = new System.Windows.Forms.NumericUpDown();
		this.LblAzimuthDeg = new System.Windows.Forms.Label();
		this.LblAzimuthMin = new System.Windows.Forms.Label();
		this.LblAzimuthSec = new System.Windows.Forms.Label();
		this.LblAltitudeDeg = new System.Windows.Forms.Label();
		this.LblAltitudeMin = new System.Windows.Forms.Label();
		this.LblAltitudeSec = new System.Windows.Forms.Label();
		this.TL.SuspendLayout();
		this.PnlMain.SuspendLayout();
		this.GrpEquatorial.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.NumDeltaDeg)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.NumDeltaMin)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.NumDeltaSec)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAlphaHour)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAlphaMin)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAlphaSec)).BeginInit();
		this.GrpHorizontal.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.NumAltitudeDeg)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAltitudeMin)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAltitudeSec)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAzimuthDeg)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAzimuthMin)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAzimuthSec)).BeginInit();
		this.SuspendLayout();
		// 
		// TL
		// 
		this.TL.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.TL.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
								this.TSDBtnType});
		resources.ApplyResources(this.TL, "TL");
		this.TL.Name = "TL";
		this.TL.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
		// 
		// TSDBtnType
		// 
		this.TSDBtnType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
								this.TSMIEquatorial,
								this.TSMIHorizontal});
		this.TSDBtnType.Image = LocalizedResources.LoadBitmapResource15();
		resources.ApplyResources(this.TSDBtnType, "TSDBtnType");
		this.TSDBtnType.Name = "TSDBtnType";
		// 
		// TSMIEquatorial
		// 
		this.TSMIEquatorial.Checked = true;
		this.TSMIEquatorial.CheckState = System.Windows.Forms.CheckState.Checked;
		this.TSMIEquatorial.Name = "TSMIEquatorial";
		resources.ApplyResources(this.TSMIEquatorial, "TSMIEquatorial");
		this.TSMIEquatorial.Click += new System.EventHandler(this.ChangeMode);
		// 
		// TSMIHorizontal
		// 
		this.TSMIHorizontal.Name = "TSMIHorizontal";
		resources.ApplyResources(this.TSMIHorizontal, "TSMIHorizontal");
		this.TSMIHorizontal.Click += new System.EventHandler(this.ChangeMode);
		// 
		// PnlMain
		// 
		this.PnlMain.Controls.Add(this.BtnOK);
		this.PnlMain.Controls.Add(this.BtnCancel);
		this.PnlMain.Controls.Add(this.GrpEquatorial);
		this.PnlMain.Controls.Add(this.GrpHorizontal);
		resources.ApplyResources(this.PnlMain, "PnlMain");
		this.PnlMain.Name = "PnlMain";
		// 
		// BtnOK
		// 
		resources.ApplyResources(this.BtnOK, "BtnOK");
		this.BtnOK.Name = "BtnOK";
		this.BtnOK.UseVisualStyleBackColor = true;
		this.BtnOK.Click += new System.EventHandler(this.BtnOKClick);
		// 
		// BtnCancel
		// 
		resources.ApplyResources(this.BtnCancel, "BtnCancel");
		this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.BtnCancel.Name = "BtnCancel";
		this.BtnCancel.UseVisualStyleBackColor = true;
		// 
		// GrpEquatorial
		// 
		this.GrpEquatorial.Controls.Add(this.LblAlpha);
		this.GrpEquatorial.Controls.Add(this.LblDelta);
		this.GrpEquatorial.Controls.Add(this.NumDeltaDeg);
		this.GrpEquatorial.Controls.Add(this.NumDeltaMin);
		this.GrpEquatorial.Controls.Add(this.NumDeltaSec);
		this.GrpEquatorial.Controls.Add(this.NumAlphaHour);
		this.GrpEquatorial.Controls.Add(this.NumAlphaMin);
		this.GrpEquatorial.Controls.Add(this.NumAlphaSec);
		this.GrpEquatorial.Controls.Add(this.LblAlphaHour);
		this.GrpEquatorial.Controls.Add(this.LblAlphaMin);
		this.GrpEquatorial.Controls.Add(this.LblAlphaSec);
		this.GrpEquatorial.Controls.Add(this.LblDeltaDeg);
		this.GrpEquatorial.Controls.Add(this.LblDeltaMin);
		this.GrpEquatorial.Controls.Add(this.LblDeltaSec);
		resources.ApplyResources(this.GrpEquatorial, "GrpEquatorial");
		this.GrpEquatorial.Name = "GrpEquatorial";
		this.GrpEquatorial.TabStop = false;
		// 
		// LblAlpha
		// 
		resources.ApplyResources(this.LblAlpha, "LblAlpha");
		this.LblAlpha.Name = "LblAlpha";
		// 
		// LblDelta
		// 
		resources.ApplyResources(this.LblDelta, "LblDelta");
		this.LblDelta.Name = "LblDelta";
		// 
		// NumDeltaDeg
		// 
		resources.ApplyResources(this.NumDeltaDeg, "NumDeltaDeg");
		this.NumDeltaDeg.Maximum = new decimal(new int[] {
								59,
								0,
								0,
								0});
		this.NumDeltaDeg.Name = "NumDeltaDeg";
		// 
		// NumDeltaMin
		// 
		resources.ApplyResources(this.NumDeltaMin, "NumDeltaMin");
		this.NumDeltaMin.Maximum = new decimal(new int[] {
								59,
								0,
								0,
								0});
		this.NumDeltaMin.Name = "NumDeltaMin";
		// 
		// NumDeltaSec
		// 
		resources.ApplyResources(this.NumDeltaSec, "NumDeltaSec");
		this.NumDeltaSec.Maximum = new decimal(new int[] {
								89,
								0,
								0,
								0});
		this.NumDeltaSec.Minimum = new decimal(new int[] {
								89,
								0,
								0,
								-2147483648});
		this.NumDeltaSec.Name = "NumDeltaSec";
		// 
		// NumAlphaHour
		// 
		resources.ApplyResources(this.NumAlphaHour, "NumAlphaHour");
		this.NumAlphaHour.Maximum = new decimal(new int[] {
								59,
								0,
								0,
								0});
		this.NumAlphaHour.Name = "NumAlphaHour";
		// 
		// NumAlphaMin
		// 
		resources.ApplyResources(this.NumAlphaMin, "NumAlphaMin");
		this.NumAlphaMin.Maximum = new decimal(new int[] {
								59,
								0,
								0,
								0});
		this.NumAlphaMin.Name = "NumAlphaMin";
		// 
		// NumAlphaSec
		// 
		resources.ApplyResources(this.NumAlphaSec, "NumAlphaSec");
		this.NumAlphaSec.Maximum = new decimal(new int[] {
								23,
								0,
								0,
								0});
		this.NumAlphaSec.Name = "NumAlphaSec";
		// 
		// LblAlphaHour
		// 
		resources.ApplyResources(this.LblAlphaHour, "LblAlphaHour");
		this.LblAlphaHour.Name = "LblAlphaHour";
		// 
		// LblAlphaMin
		// 
		resources.ApplyResources(this.LblAlphaMin, "LblAlphaMin");
		this.LblAlphaMin.Name = "LblAlphaMin";
		// 
		// LblAlphaSec
		// 
		resources.ApplyResources(this.LblAlphaSec, "LblAlphaSec");
		this.LblAlphaSec.Name = "LblAlphaSec";
		// 
		// LblDeltaDeg
		// 
		resources.ApplyResources(this.LblDeltaDeg, "LblDeltaDeg");
		this.LblDeltaDeg.Name = "LblDeltaDeg";
		// 
		// LblDeltaMin
		// 
		resources.ApplyResources(this.LblDeltaMin, "LblDeltaMin");
		this.LblDeltaMin.Name = "LblDeltaMin";
		// 
		// LblDeltaSec
		// 
		resources.ApplyResources(this.LblDeltaSec, "LblDeltaSec");
		this.LblDeltaSec.Name = "LblDeltaSec";
		// 
		// GrpHorizontal
		// 
		this.GrpHorizontal.Controls.Add(this.LblAzimuth);
		this.GrpHorizontal.Controls.Add(this.LblAltitude);
		this.GrpHorizontal.Controls.Add(this.NumAltitudeDeg);
		this.GrpHorizontal.Controls.Add(this.NumAltitudeMin);
		this.GrpHorizontal.Controls.Add(this.NumAltitudeSec);
		this.GrpHorizontal.Controls.Add(this.NumAzimuthDeg);
		this.GrpHorizontal.Controls.Add(this.NumAzimuthMin);
		this.GrpHorizontal.Controls.Add(this.NumAzimuthSec);
		this.GrpHorizontal.Controls.Add(this.LblAzimuthDeg);
		this.GrpHorizontal.Controls.Add(this.LblAzimuthMin);
		this.GrpHorizontal.Controls.Add(this.LblAzimuthSec);
		this.GrpHorizontal.Controls.Add(this.LblAltitudeDeg);
		this.GrpHorizontal.Controls.Add(this.LblAltitudeMin);
		this.GrpHorizontal.Controls.Add(this.LblAltitudeSec);
		resources.ApplyResources(this.GrpHorizontal, "GrpHorizontal");
		this.GrpHorizontal.Name = "GrpHorizontal";
		this.GrpHorizontal.TabStop = false;
		// 
		// LblAzimuth
		// 
		resources.ApplyResources(this.LblAzimuth, "LblAzimuth");
		this.LblAzimuth.Name = "LblAzimuth";
		// 
		// LblAltitude
		// 
		resources.ApplyResources(this.LblAltitude, "LblAltitude");
		this.LblAltitude.Name = "LblAltitude";
		// 
		// NumAltitudeDeg
		// 
		resources.ApplyResources(this.NumAltitudeDeg, "NumAltitudeDeg");
		this.NumAltitudeDeg.Maximum = new decimal(new int[] {
								59,
								0,
								0,
								0});
		this.NumAltitudeDeg.Name = "NumAltitudeDeg";
		// 
		// NumAltitudeMin
		// 
		resources.ApplyResources(this.NumAltitudeMin, "NumAltitudeMin");
		this.NumAltitudeMin.Maximum = new decimal(new int[] {
								59,
								0,
								0,
								0});
		this.NumAltitudeMin.Name = "NumAltitudeMin";
		// 
		// NumAltitudeSec
		// 
		resources.ApplyResources(this.NumAltitudeSec, "NumAltitudeSec");
		this.NumAltitudeSec.Maximum = new decimal(new int[] {
								89,
								0,
								0,
								0});
		this.NumAltitudeSec.Minimum = new decimal(new int[] {
								89,
								0,
								0,
								-2147483648});
		this.NumAltitudeSec.Name = "NumAltitudeSec";
		// 
		// NumAzimuthDeg
		// 
		resources.ApplyResources(this.NumAzimuthDeg, "NumAzimuthDeg");
		this.NumAzimuthDeg.Maximum = new decimal(new int[] {
								59,
								0,
								0,
								0});
		this.NumAzimuthDeg.Name = "NumAzimuthDeg";
		// 
		// NumAzimuthMin
		// 
		resources.ApplyResources(this.NumAzimuthMin, "NumAzimuthMin");
		this.NumAzimuthMin.Maximum = new decimal(new int[] {
								59,
								0,
								0,
								0});
		this.NumAzimuthMin.Name = "NumAzimuthMin";
		// 
		// NumAzimuthSec
		// 
		resources.ApplyResources(this.NumAzimuthSec, "NumAzimuthSec");
		this.NumAzimuthSec.Maximum = new decimal(new int[] {
								359,
								0,
								0,
								0});
		this.NumAzimuthSec.Name = "NumAzimuthSec";
		// 
		// LblAzimuthDeg
		// 
		resources.ApplyResources(this.LblAzimuthDeg, "LblAzimuthDeg");
		this.LblAzimuthDeg.Name = "LblAzimuthDeg";
		// 
		// LblAzimuthMin
		// 
		resources.ApplyResources(this.LblAzimuthMin, "LblAzimuthMin");
		this.LblAzimuthMin.Name = "LblAzimuthMin";
		// 
		// LblAzimuthSec
		// 
		resources.ApplyResources(this.LblAzimuthSec, "LblAzimuthSec");
		this.LblAzimuthSec.Name = "LblAzimuthSec";
		// 
		// LblAltitudeDeg
		// 
		resources.ApplyResources(this.LblAltitudeDeg, "LblAltitudeDeg");
		this.LblAltitudeDeg.Name = "LblAltitudeDeg";
		// 
		// LblAltitudeMin
		// 
		resources.ApplyResources(this.LblAltitudeMin, "LblAltitudeMin");
		this.LblAltitudeMin.Name = "LblAltitudeMin";
		// 
		// LblAltitudeSec
		// 
		resources.ApplyResources(this.LblAltitudeSec, "LblAltitudeSec");
		this.LblAltitudeSec.Name = "LblAltitudeSec";
		// 
		// CoordinateEditDialog
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.PnlMain);
		this.Controls.Add(this.TL);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "frDataInput";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.TL.ResumeLayout(false);
		this.TL.PerformLayout();
		this.PnlMain.ResumeLayout(false);
		this.GrpEquatorial.ResumeLayout(false);
		this.GrpEquatorial.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.NumDeltaDeg)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.NumDeltaMin)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.NumDeltaSec)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAlphaHour)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAlphaMin)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAlphaSec)).EndInit();
		this.GrpHorizontal.ResumeLayout(false);
		this.GrpHorizontal.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.NumAltitudeDeg)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAltitudeMin)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAltitudeSec)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAzimuthDeg)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAzimuthMin)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.NumAzimuthSec)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
