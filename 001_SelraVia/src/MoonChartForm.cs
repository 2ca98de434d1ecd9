/*
 * Draws a month-long chart of the four Galilean moons into an off-screen bitmap shown in a picture
 * box, with one row of hourly samples per day and each moon's X offset traced as a line. The
 * selected date lives in the hosted date control. The constructor and the previous and next
 * buttons set it to the first of a month, and its value-changed event, like the transit toggle,
 * leads to RedrawDiagram. The bitmap and its Graphics are created once, reused by every redraw and
 * released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraVia.Core.Objects;

public sealed class MoonChartForm : Form
{
	private Graphics Graphics;
	private IContainer components;
	private Panel panel1;
	private PictureBox pBox;
	private Panel panel2;
	private ToolStrip toolStrip1;
	private ToolStripButton toolBtnPrev;
	private ToolStripButton toolBtnNext;
	private ToolStripSeparator toolStripSeparator1;
	private ToolStripButton toolBtnTransit;
	private ToolStripHostItem txtDate;
	private Button btnSave;
	private Button btnOK;

	private const int SampleWigth = 5;			// View width of sampling in pixels
	private double _hSampleWidth = 27;			// Width of sample block in minutes
	private double _SampleHeigth = 25;			// Height of sample blick in minutes
	private double _laxisLeft = 50;				// Width of left axis area
	private double _taxisTop = 60;				// Height of top axis area

	public MoonChartForm()
	{
		InitializeComponent();

		AppContext.Translator.Translate(this);

		MinimumSize = new Size(350, 400);

		// With the defaults the bitmap is 5 × 27 × 2 + 50 = 320 pixels wide and 25 × 32 + 60 = 860
		// high; 32 day rows leave room for a 31-day month plus the closing sample.
		pBox.Width = (int)(SampleWigth * _hSampleWidth * 2 + _laxisLeft);
		pBox.Height = (int)(_SampleHeigth * 32 + _taxisTop);

		// The bitmap has no alpha channel, so a saved image is not transparent.
		pBox.Image = new Bitmap(pBox.Width, pBox.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);

		// This Graphics draws straight into the picture box's bitmap and is kept for the life of
		// the form; RedrawDiagram depends on it.
		Graphics = System.Drawing.Graphics.FromImage(pBox.Image);

		Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

		CalendarDate hereAndNow = AppContext.Settings.UniversalToLocalTime(new CalendarDate(SkyModel.GetJulianDay()));

		// The current UT Julian day is turned into local time so the chart starts on the first of
		// the user's local month, then converted back to UT for the control.
		CalendarDate beginDate = new CalendarDate(1, hereAndNow.GetMonth(), hereAndNow.GetYear());

		txtDate.GetHostedControl().SetJulianDate(AstronomyMath.JulianDayOfDate(AppContext.Settings.LocalToUniversalTime(beginDate)));
		txtDate.GetHostedControl().SetTimeFormat(DateKind.ShortDate);

		// The handler is attached after the first date is set, and the first drawing comes from
		// the explicit RedrawDiagram call below.
		txtDate.GetHostedControl().AddValueChanged(new EventHandler(HandleDateChanged));
		txtDate.GetHostedControl().Refresh();

		RedrawDiagram();
	}

	private void HandleDateChanged(object sender, EventArgs e)
	{
		RedrawDiagram();
	}

    #region Buttons actions

    /// <summary>
    /// Moves the control to the first of the previous month without redrawing; the only redraw path
    /// for a date change is HandleDateChanged, through the control's value-changed event.
    /// </summary>
    private void HandlePrevClick(object sender, EventArgs e)
	{
		CalendarDate hereAndNow = AppContext.Settings.UniversalToLocalTime(new CalendarDate(txtDate.GetHostedControl().GetJulianDate()));
		CalendarDate beginDate = new CalendarDate(1, hereAndNow.GetMonth() - 1, hereAndNow.GetYear());

		txtDate.GetHostedControl().SetJulianDate(AstronomyMath.JulianDayOfDate(AppContext.Settings.LocalToUniversalTime(beginDate)));
	}

	private void HandleNextClick(object sender, EventArgs e)
	{
		CalendarDate hereAndNow = AppContext.Settings.UniversalToLocalTime(new CalendarDate(txtDate.GetHostedControl().GetJulianDate()));
		CalendarDate beginDate = new CalendarDate(1, hereAndNow.GetMonth() + 1, hereAndNow.GetYear());

		txtDate.GetHostedControl().SetJulianDate(AstronomyMath.JulianDayOfDate(AppContext.Settings.LocalToUniversalTime(beginDate)));
	}

	private void HandleResize(object sender, EventArgs e)
	{
		// Centers the picture box in the panel, shifted 10 pixels left: a 335-pixel panel and a
		// 320-pixel box give 15 / 2 - 10 = -3 with integer division.
		pBox.Left = (panel1.Width - pBox.Width) / 2 - 10;
	}

	private void HandleTransitCheckedChanged(object sender, EventArgs e)
	{
		RedrawDiagram();
	}

	private void BtnSave_Click(object sender, EventArgs e)
	{
		SaveFileDialog saveFileDialog = new SaveFileDialog();
		saveFileDialog.Filter = StringResources.Lookup(-53533124);
		if (saveFileDialog.ShowDialog() == DialogResult.OK)
		{
			pBox.Image.Save(saveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
		}
	}

	#endregion

	private void RedrawDiagram()
	{
		CalendarDate hereAndNow = AppContext.Settings.UniversalToLocalTime(new CalendarDate(txtDate.GetHostedControl().GetJulianDate()));

		CalendarDate beginDate = new CalendarDate(1, hereAndNow.GetMonth(), hereAndNow.GetYear());
		double beginDateUt = AstronomyMath.JulianDayOfDate(AppContext.Settings.LocalToUniversalTime(beginDate));
		int days = AstronomyMath.DaysInMonth(beginDate);

		bool isTransit = toolBtnTransit.Checked;

		Color[] planetColor = new Color[4];

		planetColor[0] = Color.FromArgb(255, 128, 0);
		planetColor[1] = Color.FromArgb(0, 128, 0);
		planetColor[2] = Color.FromArgb(0, 128, 255);
		planetColor[3] = Color.FromArgb(255, 0, 128);

		Color gridColor = Color.FromArgb(200, 200, 200);
		Color markerColor = Color.FromArgb(0, 0, 0);
		Color textColor = Color.FromArgb(0, 0, 0);
		Color textColor2 = Color.FromArgb(0, 0, 0);

		Pen[] planetPen = new Pen[4];

		Pen gridPen = new Pen(gridColor);
		Pen markerPen = new Pen(markerColor);
		Pen textPen = new Pen(textColor);
		Pen textPen2 = new Pen(textColor2);

		Font regularFont = new Font(StringResources.Lookup(-53520389), 10, FontStyle.Regular);
		Font boldFont = new Font(StringResources.Lookup(-53520389), 10, FontStyle.Bold);
		Font smallRegularFont = new Font(StringResources.Lookup(-53520389), 8, FontStyle.Regular);

		SizeF textSize = Graphics.MeasureString(StringResources.Lookup(-53538049), regularFont);
		double textHeight = textSize.Height;

		List<PointF>[] points = new List<PointF>[4];

		for (int i = 0; i < 4; i++)
		{
			points[i] = new List<PointF>();
			planetPen[i] = new Pen(planetColor[i]);
		}

		// The same bitmap is reused on every redraw, so clearing it removes the previous chart.
		Graphics.Clear(Color.White);

		// Draw axis line
		Graphics.DrawLine(markerPen, new PointF((float)(pBox.Width / 2.0 - SampleWigth + _laxisLeft / 2), (float)_taxisTop), new PointF((float)(pBox.Width / 2.0 - SampleWigth + _laxisLeft / 2), (float)(_taxisTop + days * _SampleHeigth)));
		// The two axis lines sit SampleWigth pixels either side of the moons' zero line at 320 / 2
		// + 25 = 185, so they fall at x = 180 and 190 and run the full month height.
		Graphics.DrawLine(markerPen, new PointF((float)(pBox.Width / 2.0 + SampleWigth + _laxisLeft / 2), (float)_taxisTop), new PointF((float)(pBox.Width / 2.0 + SampleWigth + _laxisLeft / 2), (float)(_taxisTop + days * _SampleHeigth)));

		StringFormat sfTop = new StringFormat();
		sfTop.Alignment = StringAlignment.Center;
		sfTop.LineAlignment = StringAlignment.Near;

		StringFormat sfBottom = new StringFormat();
		sfBottom.Alignment = StringAlignment.Center;
		sfBottom.LineAlignment = StringAlignment.Far;

		Graphics.DrawString(AppContext.FormatDate(beginDate).Substring(3), boldFont, textPen2.Brush, new RectangleF((float)_laxisLeft, 5, pBox.Width - (float)_laxisLeft, (float)_taxisTop), sfTop);
		Graphics.DrawString(isTransit ? AppContext.Translator.Translate("m71a1t") : AppContext.Translator.Translate("m71a1"), smallRegularFont, textPen.Brush, new RectangleF((float)_laxisLeft, (float)(_taxisTop / 2 - 3), (float)(2 * _hSampleWidth * SampleWigth), (float)(_taxisTop / 2)), sfBottom);
		
		string[] cP = new string[4] { StringResources.Lookup(-53539633), StringResources.Lookup(-53538973), StringResources.Lookup(-53492009), StringResources.Lookup(-53492007) };

		for (int i = 0; i < 4; i++)
		{
			// Legend boxes are spread over the 270-pixel plot in quarters: x = 50 + i / 4 × 270
			// gives 50, 117.5, 185 and 252.5.
			float mcRight = (float)(_laxisLeft + i / 4.0 * 2 * _hSampleWidth * SampleWigth);
			float mcTop = (float)(_taxisTop / 2);

			Graphics.FillRectangle(planetPen[i].Brush, new RectangleF(mcRight, mcTop, 5, 5));
			Graphics.DrawString(cP[i], smallRegularFont, textPen.Brush, new PointF(mcRight + 7, mcTop - 4));
		}

		int i24 = 24;

		// Samples are hourly; the extra 1/24 in the bound makes sure the sample at i = days is
		// still taken when the repeated 1/24 additions drift.
		for (double i = 0; i <= days + 1/24.0; i += 1/24.0)
		{
			CalendarDate date = beginDate + i;

			// i24 starts at 24, so a grid line is drawn at the first sample and after every 24
			// hourly samples, at each midnight.
			if (i24 == 24)
			{
				// Drawing horizontal grind lines, each 24 hours
				Graphics.DrawLine(gridPen, new PointF(2, (float)(_SampleHeigth * i + _taxisTop)), new PointF(pBox.Width, (float)(_SampleHeigth * i + _taxisTop)));

				// The final midnight gets a grid line but no date label, because it belongs to the
				// next month.
				if (i < days)
				{
					// Time markers
					Graphics.DrawString(AppContext.FormatDate(date).Substring(0, 6), regularFont, textPen.Brush, new PointF(2, (float)(_SampleHeigth * i + _taxisTop - textHeight / 2 + _SampleHeigth / 2)));
				}
				i24 = 0;
			}
			i24++;

			// Get the locations for each moon... 
			GalileanMoon[] gResult = MoonPositions.GetGalileanMoonPositionsSimple(beginDateUt + i);

			// ... and save them for later drawing
			for (int j = 0; j < 4; j++)
			{
				PointF p = new PointF();

				// Moons are placed around x = 25 + 320 / 2 = 185, at five pixels per unit of X; an
				// offset of 3 lands at 200, or at 170 when the transit view mirrors it.
				p.X = (int)(_laxisLeft / 2 + pBox.Width / 2.0 + gResult[j].Rectangular.X * SampleWigth * (isTransit ? -1 : 1));
				p.Y = (int)(_SampleHeigth * i + _taxisTop);

				points[j].Add(p);
			}
		}

		// Drawing moon lines / dots
		for (int i = 0; i < 4; i++)
		{
			// Each moon becomes one polyline through all its hourly points, and its pen is
			// released right after, because every pen, font and format here is created anew on
			// each call.
			Graphics.DrawLines(planetPen[i], points[i].ToArray());
			planetPen[i].Dispose();
		}
		gridPen.Dispose();
		markerPen.Dispose();
		textPen.Dispose();
		textPen2.Dispose();
		regularFont.Dispose();
		boldFont.Dispose();
		smallRegularFont.Dispose();
		sfTop.Dispose();
		sfBottom.Dispose();

		// Under Mono the form's Refresh leaves the picture box as it was.
		pBox.Refresh();

	}

    /// <summary>
    /// Releases the resources used by the Form.
    /// </summary>
    /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
			components.Dispose();
		// The Graphics is released before the bitmap it draws into.
		if (disposing)
		{
			Graphics.Dispose();
			pBox.Image.Dispose();
		}

		base.Dispose(disposing);
	}

    
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
	private void InitializeComponent()
	{
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MoonChartForm));
        this.panel1 = new Panel();
        this.pBox = new PictureBox();
        this.panel2 = new Panel();
        this.btnSave = new Button();
        this.btnOK = new Button();
        this.toolStrip1 = new ToolStrip();
        this.toolBtnPrev = new ToolStripButton();
        this.txtDate = new ToolStripHostItem();
        this.toolBtnNext = new ToolStripButton();
        this.toolStripSeparator1 = new ToolStripSeparator();
        this.toolBtnTransit = new ToolStripButton();
        this.panel1.SuspendLayout();
        ((ISupportInitialize)(this.pBox)).BeginInit();
        this.panel2.SuspendLayout();
        this.toolStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                    | AnchorStyles.Left)
                    | AnchorStyles.Right)));
        this.panel1.AutoScroll = true;
        this.panel1.Controls.Add(this.pBox);
        this.panel1.Location = new Point(3, 34);
        this.panel1.Name = "panel1";
        this.panel1.Size = new Size(335, 290);
        this.panel1.TabIndex = 2;
        // 
        // pBox
        // 
        this.pBox.Location = new Point(7, 4);
        this.pBox.Name = "pBox";
        this.pBox.Size = new Size(321, 200);
        this.pBox.TabIndex = 0;
        this.pBox.TabStop = false;
        // 
        // panel2
        // 
        this.panel2.Controls.Add(this.btnSave);
        this.panel2.Controls.Add(this.btnOK);
        this.panel2.Dock = DockStyle.Bottom;
        this.panel2.Location = new Point(0, 327);
        this.panel2.Name = "panel2";
        this.panel2.Size = new Size(342, 39);
        this.panel2.TabIndex = 3;
        // 
        // btnSave
        // 
        this.btnSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.btnSave.Location = new Point(166, 5);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new Size(81, 26);
        this.btnSave.TabIndex = 1;
        this.btnSave.Text = "Save img";
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new EventHandler(this.BtnSave_Click);
        // 
        // btnOK
        // 
        this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.btnOK.DialogResult = DialogResult.OK;
        this.btnOK.Location = new Point(253, 5);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new Size(81, 26);
        this.btnOK.TabIndex = 0;
        this.btnOK.Text = "m49a";
        this.btnOK.UseVisualStyleBackColor = true;
        // 
        // toolStrip1
        // 
        this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
        this.toolStrip1.Items.AddRange(new ToolStripItem[] {
        this.toolBtnPrev,
        this.txtDate,
        this.toolBtnNext,
        this.toolStripSeparator1,
        this.toolBtnTransit});
        this.toolStrip1.Location = new Point(0, 0);
        this.toolStrip1.Name = "toolStrip1";
        this.toolStrip1.RenderMode = ToolStripRenderMode.System;
        this.toolStrip1.Size = new Size(342, 25);
        this.toolStrip1.TabIndex = 16;
        this.toolStrip1.Text = StringResources.Lookup(-53533585);
        // 
        // toolBtnPrev
        // 
        this.toolBtnPrev.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.toolBtnPrev.Image = LocalizedResources.LoadBitmapResource05();
        this.toolBtnPrev.ImageTransparentColor = Color.Magenta;
        this.toolBtnPrev.Name = "toolBtnPrev";
        this.toolBtnPrev.Size = new Size(23, 22);
        this.toolBtnPrev.Click += new EventHandler(this.HandlePrevClick);
        // 
        // txtDate
        // 
        this.txtDate.AutoSize = false;
        this.txtDate.Name = "txtDate";
        this.txtDate.Size = new Size(110, 22);
        this.txtDate.Text = "toolStripControlHost1";
        // 
        // toolBtnNext
        // 
        this.toolBtnNext.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.toolBtnNext.Image = LocalizedResources.LoadBitmapResource04();
        this.toolBtnNext.ImageTransparentColor = Color.Magenta;
        this.toolBtnNext.Name = "toolBtnNext";
        this.toolBtnNext.Size = new Size(23, 22);
        this.toolBtnNext.Click += new EventHandler(this.HandleNextClick);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new Size(6, 25);
        // 
        // toolBtnTransit
        // 
        this.toolBtnTransit.CheckOnClick = true;
        this.toolBtnTransit.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.toolBtnTransit.Image = ((Image)(resources.GetObject("toolBtnTransit.Image")));
        this.toolBtnTransit.ImageTransparentColor = Color.Magenta;
        this.toolBtnTransit.Name = "toolBtnTransit";
        this.toolBtnTransit.Size = new Size(23, 22);
        this.toolBtnTransit.Click += new EventHandler(this.HandleTransitCheckedChanged);
        // 
        // MoonChartForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(342, 366);
        this.Controls.Add(this.toolStrip1);
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.panel1);
        this.Name = "FormAccuracy";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "FormAccuracy";
        this.Resize += new EventHandler(this.HandleResize);
        this.panel1.ResumeLayout(false);
        ((ISupportInitialize)(this.pBox)).EndInit();
        this.panel2.ResumeLayout(false);
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
	}
}
