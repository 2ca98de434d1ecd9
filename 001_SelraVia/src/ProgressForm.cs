/*
 * Splash window whose status label and progress bar stay hidden and only hold values, while the
 * picture box's Paint handler draws the status text, a progress bar and a border over the splash
 * image. UpdateProgress matches ProgressHandler and stores the status and percent, then
 * invalidates the picture box so the new values get painted. OnDone matches EventHandler and
 * closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// Splash Form
/// </summary>
public sealed class ProgressForm : Form
{
	/// <summary>
	/// Progress Updater Delegate
	/// </summary>
	/// <param name="status">Status message</param>
	/// <param name="progress">Progress [0..100]</param>
	public delegate void ProgressHandler(object sender, string status, int progress);

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.PictureBox pictureBox;
	private System.Windows.Forms.Label statusLabel;
	private System.Windows.Forms.ProgressBar progressBar;
	private Label copyrightLabel;

	/// <summary>
	/// Basic Constructor
	/// </summary>
	public ProgressForm()
	{
		InitializeComponent();
		this.pictureBox.Image = SkyChartRenderer.LoadSkyImage("Splash.png");
	}

	/// <summary>
	/// Sets the notification
	/// </summary>
	/// <param name="percent">Visible progress</param>
	public void UpdateProgress(object sender, string status, int percent)
	{
		statusLabel.Text = status;
		// The progress bar keeps its default 0..100 range, and ProgressBar.Value throws for any
		// value outside it.
		progressBar.Value = percent;
		// The real controls are hidden, so a repaint is the only way the new values appear.
		pictureBox.Invalidate();
	}

	/// <summary>
	/// Closes the splash form
	/// </summary>
	public void OnDone(object sender, EventArgs e)
	{
		this.Close();
	}

	private void pictureBox_Paint(object sender, PaintEventArgs e)
	{
		// Stuff
		var babyBlue = Color.FromArgb(203, 237, 251);
		// The brush and pen are created on every paint and disposed at its end.
		var textBrush = new SolidBrush(babyBlue);
		var linePen = new Pen(textBrush);

		var marginY = 6;
		var marginX = 8;

		// Text
		e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
		e.Graphics.DrawString(statusLabel.Text, statusLabel.Font, textBrush, new PointF(10f, 120f));
		e.Graphics.SmoothingMode = SmoothingMode.None;

		// Progress bar
		e.Graphics.DrawRectangle(linePen, new Rectangle(marginX - 1, 150 - marginY * 2 - 3, 400 - marginX * 2 + 1, marginY + 2));
		// Fill width is 385 pixels times Value / Maximum, so 50 of 100 gives 192.5 pixels. The
		// fill starts 2 pixels inside the outline drawn at x 7, y 135.
		e.Graphics.FillRectangle(textBrush, new RectangleF(marginX + 1, 150 - marginY * 2 - 1,
			(400 - marginX * 2 + 1) * (float)((double)progressBar.Value / progressBar.Maximum), marginY - 1));
		// Borders
		e.Graphics.DrawRectangle(linePen, 1, 1, 397, 147);
		linePen.Dispose();
		textBrush.Dispose();
	}

	/// <summary>
	/// Disposes Splash Form
	/// </summary>
	/// <param name="disposing">True if called from Dispose</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Initializes Splash Form
	/// </summary>
	private void InitializeComponent()
	{
		this.pictureBox = new System.Windows.Forms.PictureBox();
		this.statusLabel = new System.Windows.Forms.Label();
		this.progressBar = new System.Windows.Forms.ProgressBar();
		this.copyrightLabel = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
		this.SuspendLayout();
		// 
		// pictureBox
		// 
		this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pictureBox.Location = new System.Drawing.Point(0, 0);
		this.pictureBox.Name = "pictureBox";
		this.pictureBox.Size = new System.Drawing.Size(400, 150);
		this.pictureBox.TabIndex = 5;
		this.pictureBox.TabStop = false;
		this.pictureBox.UseWaitCursor = true;
		this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
		// 
		// statusLabel
		// 
		this.statusLabel.AutoSize = true;
		this.statusLabel.BackColor = System.Drawing.Color.Transparent;
		this.statusLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this.statusLabel.ForeColor = System.Drawing.Color.White;
		this.statusLabel.Location = new System.Drawing.Point(9, 115);
		this.statusLabel.Name = "statusLabel";
		this.statusLabel.Size = new System.Drawing.Size(110, 12);
		this.statusLabel.TabIndex = 7;
		this.statusLabel.Text = "Initializing Application";
		this.statusLabel.UseWaitCursor = true;
		this.statusLabel.Visible = false;
		// 
		// progressBar
		// 
		this.progressBar.Location = new System.Drawing.Point(12, 96);
		this.progressBar.Name = "progressBar";
		this.progressBar.Size = new System.Drawing.Size(376, 16);
		this.progressBar.Step = 1;
		this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
		this.progressBar.TabIndex = 6;
		this.progressBar.UseWaitCursor = true;
		this.progressBar.Visible = false;
		// 
		// copyrightLabel
		// 
		this.copyrightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.copyrightLabel.BackColor = System.Drawing.Color.Transparent;
		this.copyrightLabel.ForeColor = System.Drawing.Color.White;
		this.copyrightLabel.Location = new System.Drawing.Point(131, 115);
		this.copyrightLabel.Name = "label1";
		this.copyrightLabel.Size = new System.Drawing.Size(256, 13);
		this.copyrightLabel.TabIndex = 8;
		this.copyrightLabel.Text = "Copyright © 2007-2013 SelraVia";
		this.copyrightLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.copyrightLabel.UseWaitCursor = true;
		this.copyrightLabel.Visible = false;
		// 
		// ProgressForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.Black;
		this.ClientSize = new System.Drawing.Size(400, 150);
		this.ControlBox = false;
		this.Controls.Add(this.statusLabel);
		this.Controls.Add(this.progressBar);
		this.Controls.Add(this.copyrightLabel);
		this.Controls.Add(this.pictureBox);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SplashForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "SplashForm";
		this.TopMost = true;
		this.UseWaitCursor = true;
		((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion
}
