/*
 * Draws a month of lunar phases into one bitmap that a picture box shows, with the date chosen in
 * a date selector hosted in the tool strip. The constructor sizes the bitmap and a Graphics for a
 * 7-column, 6-row grid and draws once. After that, DrawMonth redraws the whole image whenever the
 * selector's value changes. DrawMonth sets weekDayOfFirstDay and draws the grid with DrawPanel,
 * then computes each day's phase and rise/set times and passes them to DrawMoon, which places the
 * cell with GetPosition. The four syzygy fields keep phase times between DrawMoon calls. The
 * prev/next handlers only set the selector's date and draw nothing themselves.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

using SelraVia.Core.Objects;

public sealed class MoonCalendarForm : Form
{
    /// <summary>
    /// Size in pixels of one day cell; moon size, fonts and text positions in DrawMoon are all
    /// derived from it.
    /// </summary>
    private int tabDateW = 96;
    private int tabDateH = 96;

    /// <summary>
    /// Title band height. The constructor adds weekDaysH to it once, so afterwards it is the full
    /// header (50 + 20 = 70) and DrawPanel subtracts weekDaysH again to get the title band.
    /// </summary>
    private int headerH = 50;
    private int weekDaysH = 20;
    /// <summary>
    /// Left margin of the grid inside the bitmap, used by GetPosition and DrawPanel.
    /// </summary>
    private int borderX = 3;

    /// <summary>
    /// Designer layout: the picture box sits in the auto-scrolling panel2, and the bottom panel
    /// holds the save button and a Close button whose DialogResult closes the form when it is shown
    /// modally.
    /// </summary>
    private void InitializeComponent()
    {
        this.tabDate = new System.Windows.Forms.PictureBox();
        this.toolStripMain = new System.Windows.Forms.ToolStrip();
        this.btnPrev = new System.Windows.Forms.ToolStripButton();
        this.dtTime = new ToolStripHostItem();
        this.btnNext = new System.Windows.Forms.ToolStripButton();
        this.panel1 = new System.Windows.Forms.Panel();
        this.button2 = new System.Windows.Forms.Button();
        this.btnSave = new System.Windows.Forms.Button();
        this.panel2 = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)(this.tabDate)).BeginInit();
        this.toolStripMain.SuspendLayout();
        this.panel1.SuspendLayout();
        this.panel2.SuspendLayout();
        this.SuspendLayout();
        // 
        // tabDate
        // 
        this.tabDate.BackColor = System.Drawing.Color.Black;
        this.tabDate.Location = new System.Drawing.Point(3, 3);
        this.tabDate.Name = "tabDate";
        this.tabDate.Size = new System.Drawing.Size(204, 174);
        this.tabDate.TabIndex = 1;
        this.tabDate.TabStop = false;
        // 
        // toolStripMain
        // 
        this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[3] {
            this.btnPrev,
            this.dtTime,
            this.btnNext
        });
        this.toolStripMain.Location = new System.Drawing.Point(0, 0);
        this.toolStripMain.Name = "toolStripMain";
        this.toolStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.toolStripMain.Size = new System.Drawing.Size(426, 25);
        this.toolStripMain.TabIndex = 17;
        this.toolStripMain.Text = "toolStrip1";
        // 
        // btnPrev
        // 
        this.btnPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.btnPrev.Image = LocalizedResources.LoadBitmapResource05();
        this.btnPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnPrev.Name = "btnPrev";
        this.btnPrev.Size = new System.Drawing.Size(23, 22);
        this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
        // 
        // dtTime
        // 
        this.dtTime.AutoSize = false;
        this.dtTime.Name = "dtTime";
        this.dtTime.Size = new System.Drawing.Size(110, 22);
        this.dtTime.Text = "toolStripDateTimeSelector1";
        // 
        // btnNext
        // 
        this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.btnNext.Image = LocalizedResources.LoadBitmapResource04();
        this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnNext.Name = "btnNext";
        this.btnNext.Size = new System.Drawing.Size(23, 22);
        this.btnNext.Click += new System.EventHandler(this.btnNext_Click);

        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.button2);
        this.panel1.Controls.Add(this.btnSave);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panel1.Location = new System.Drawing.Point(0, 284);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(426, 39);
        this.panel1.TabIndex = 18;
        // 
        // button2
        // 
        this.button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | AnchorStyles.Right;
        this.button2.Location = new System.Drawing.Point(250, 5);
        this.button2.Name = "button2";
        this.button2.Size = new System.Drawing.Size(81, 26);
        this.button2.TabIndex = 1;
        this.button2.Text = "Save...";
        this.button2.UseVisualStyleBackColor = true;
        this.button2.Click += new System.EventHandler(this.button2_Click);
        // 
        // btnSave
        // 
        this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnSave.Location = new System.Drawing.Point(337, 5);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new System.Drawing.Size(81, 26);
        this.btnSave.TabIndex = 0;
        this.btnSave.Text = "Close";
        this.btnSave.UseVisualStyleBackColor = true;
        // 
        // panel2
        // 
        this.panel2.AutoScroll = true;
        this.panel2.Controls.Add(this.tabDate);
        this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel2.Location = new System.Drawing.Point(0, 25);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(426, 259);
        this.panel2.TabIndex = 19;
        // 
        // MoonCalendarForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(426, 323);
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.toolStripMain);
        this.Name = "LunarPhaseForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "LunarPhaseForm";
        this.Resize += new System.EventHandler(this.MoonCalendarForm_Resize);
        ((System.ComponentModel.ISupportInitialize)(this.tabDate)).EndInit();
        this.toolStripMain.ResumeLayout(false);
        this.toolStripMain.PerformLayout();
        this.panel1.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #region Components

    private IContainer components;
    private PictureBox tabDate;
    private ToolStrip toolStripMain;
    private ToolStripButton btnPrev;
    private ToolStripHostItem dtTime;
    private ToolStripButton btnNext;
    private Panel panel1;
    private Button button2;
    private Button btnSave;
    private Panel panel2;
    /// <summary>
    /// Graphics over tabDate.Image, created once in the constructor and shared by DrawMonth,
    /// DrawPanel and DrawMoon; it must be recreated if the bitmap is ever replaced.
    /// </summary>
    private Graphics canvas;

    /// <summary>
    /// The canvas and the bitmap are created in the constructor, so they are released here only on
    /// an explicit dispose, together with the designer components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        if (disposing)
        {
            canvas.Dispose();
            tabDate.Image.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region Construction

    /// <summary>
    /// Order matters: headerH must include the weekday row before the picture box height is
    /// computed, and the bitmap must be created after sizing. For example, width = 3*2 + 96*7 = 678
    /// and height = 70 + 96*6 + 3 = 649.
    /// </summary>
    public MoonCalendarForm()
    {
        InitializeComponent();
        AppContext.Translator.Translate(this);

        dtTime.GetHostedControl().SetJulianDate(SkyModel.GetJulianDay());
        dtTime.GetHostedControl().SetTimeFormat(DateKind.Date);
        dtTime.GetHostedControl().AddValueChanged(new EventHandler(MoonCalendarForm_timeSelectionChanged));

        this.headerH = this.weekDaysH + this.headerH;
        tabDate.Width = borderX * 2 + tabDateW * 7;
        tabDate.Height = this.headerH + this.tabDateH * 6 + 3;
        Width = tabDate.Width + 2 * tabDate.Left + 10;

        StartPosition = FormStartPosition.CenterScreen;

        // The bitmap is allocated once at the six-row height; DrawMonth later changes only the
        // picture box height, never the bitmap.
        tabDate.Image = new Bitmap(tabDate.Width, tabDate.Height, PixelFormat.Format32bppRgb);
        canvas = Graphics.FromImage(tabDate.Image);

        canvas.SmoothingMode = SmoothingMode.AntiAlias;
        DrawMonth();
    }
    #endregion

    private void MoonCalendarForm_timeSelectionChanged(object sender, EventArgs e)
    {
        DrawMonth();
    }

    /// <summary>
    /// Rebuilds the whole image for the month containing the selector's date, with the picture box
    /// hidden while drawing.
    /// </summary>
    private void DrawMonth()
    {
        tabDate.Visible = false;

        // The selector holds a universal Julian day. It is converted to local time to pick the
        // first of the month, then back to universal, so currDate + i + 0.5 is noon of day i + 1.
        CalendarDate tempDate = AppContext.Settings.UniversalToLocalTime(new CalendarDate(dtTime.GetHostedControl().GetJulianDate()));
        CalendarDate date = new CalendarDate(1, tempDate.GetMonth(), tempDate.GetYear());
        double currDate = AstronomyMath.JulianDayOfDate(AppContext.Settings.LocalToUniversalTime(date));
        int month = date.GetMonth();
        int year = date.GetYear();
        int daysInMonth = AstronomyMath.DaysInMonth(date);
        weekDayOfFirstDay = AstronomyMath.DayOfWeek(date) - 2;

        // Values below -1 wrap by 7 (for example -2 becomes 5). The -1 offset pairs with
        // GetPosition adding day from 1, so day 1 lands at index weekDayOfFirstDay + 1.
        if (weekDayOfFirstDay < -1)
            weekDayOfFirstDay += 7;
     
        // Number of rows = floor((weekDayOfFirstDay + daysInMonth) / 7) + 1. With offset 5 and 31
        // days: 36 / 7 gives 5, so 6 rows and 70 + 576 + 3 = 649. With offset -1 and 28 days: 27 /
        // 7 gives 3, so 4 rows.
        tabDate.Height = this.headerH + (int)((weekDayOfFirstDay + daysInMonth)/7f) * tabDateH + this.tabDateH + 3;

        MinimumSize = new Size(tabDate.Width+32, 60 + tabDate.Height + panel1.Height);

        Image imgEmptyMoon = SkyChartRenderer.LoadSkyImage("moon-empty.png");
        canvas.Clear(Color.Black);

        DrawPanel(month, year);

        Moon moon = new Moon();
        Sun sun = new Sun();
        MagnitudePoint skyObject;
        // Each day is evaluated at noon. The ref parameter is typed MagnitudePoint, so moon and
        // sun pass through skyObject and their positions are updated in place.
        for (int i = 0; i < daysInMonth; i++)
        {
            OrbitalElements2 point = SkyModel.ComputeRiseSet(currDate + i + 0.5, moon);
            skyObject = moon;
            SkyModel.UpdatePosition(currDate + i + 0.5, ref skyObject);
            skyObject = sun;
            SkyModel.UpdatePosition(currDate + i + 0.5, ref skyObject);

            var elongation = AstronomyMath.SignedAngularSeparation(sun.Equatorial, moon.Equatorial);
            // The constant is the astronomical unit in kilometres, used as the Sun distance next
            // to the Moon's distance.
            var phaseAngle = AstronomyMath.MoonPhaseAngle(elongation, 1.49597870691e+08, moon.Distance);
            var phase = AstronomyMath.IlluminatedFraction(phaseAngle, elongation);

            // Snapping is applied in sequence. Magnitudes within 0.05 of 1 become 1, even for
            // -0.97. Magnitudes under 0.02 become 0. Values near +0.5 or -0.5 keep their sign.
            if (Math.Abs(Math.Abs(phase) - 1) < 0.05)
                phase = 1;

            if (Math.Abs(phase) < 0.02)
                phase = 0;

            if (Math.Abs(phase - 0.5) < 0.05)
                phase = 0.5;

            if (Math.Abs(-phase - 0.5) < 0.05)
                phase = -0.5;

            // Each phase image is disposed right after its cell is drawn; the empty-moon image
            // lasts for the whole loop.
            Image imgMoon = SkyChartRenderer.CreatePhaseImage(phase, Color.Black);
            DrawMoon(currDate + i,i + 1, point, imgEmptyMoon, imgMoon);
            imgMoon.Dispose();
        }
        imgEmptyMoon.Dispose();

        tabDate.Visible = true;
        // Re-centres the picture box for the new height before repainting.
        MoonCalendarForm_Resize(this, new EventArgs());
        this.Refresh();
    }

    /// <summary>
    /// Draws one day cell: background, today's highlight, moon disc, day number, rise/set lines,
    /// and the time of any principal phase falling on that day.
    /// </summary>
    private void DrawMoon(double currDate, int day, OrbitalElements2 point, Image imgEmptyMoon, Image imgMoon)
    {
        Point drawPoint = GetPosition(day);
        // With a 96-pixel cell: moonSize 32, drawn at x offset 96 - 32 - 5 = 59 and y offset 5.
        int moonSize = (int)(tabDateW / 3.0f);
        int moonStartX = tabDateW - moonSize - 5;
        int moonStartY = 5;
       
        Font font = new Font("Arial", tabDateW / 4.0f, FontStyle.Regular);
        Font fontEvents = new Font("Arial", 8, FontStyle.Regular);
        Font fontEvents2 = new Font("Arial", 8, FontStyle.Regular);

        Pen pen = new Pen(Color.FromArgb(100, 100, 100));
        Pen penInMonth = new Pen(Color.FromArgb(91, 142, 142));
        Pen penEvents = new Pen(Color.FromArgb(255, 255, 255));
        StringFormat format = new StringFormat();
        format.Alignment = StringAlignment.Far;

        // Line height for the event rows, counted upward from the cell bottom in multiples of it.
        float sizeTextMinusHeaderH = canvas.MeasureString("text",fontEvents).Height + 4;

        bool currentDay = SkyModel.IsInDay(currDate, SkyModel.GetJulianDay());
        // Clears only the interior so grid lines stay; a highlighted today is then filled over the
        // whole cell.
        canvas.FillRectangle(new Pen(Color.FromArgb(0, 0, 0)).Brush, drawPoint.X + 1, drawPoint.Y + 1, tabDateW - 2, tabDateH - 2);

        if (currentDay)
        {
            Pen penHighlightedDay = new Pen(Color.FromArgb(50, 50, 50));
            canvas.FillRectangle(penHighlightedDay.Brush, drawPoint.X, drawPoint.Y, tabDateW, tabDateH);
            penHighlightedDay.Dispose();
        }
        

        canvas.DrawImage(imgEmptyMoon, drawPoint.X + moonStartX, drawPoint.Y + moonStartY, moonSize, moonSize);
        canvas.DrawImage(imgMoon, drawPoint.X + moonStartX, drawPoint.Y + moonStartY, moonSize, moonSize);
        canvas.DrawEllipse(pen, drawPoint.X + moonStartX, drawPoint.Y + moonStartY, moonSize, moonSize);
        canvas.DrawString(day.ToString(), font, pen.Brush, drawPoint.X + 5, drawPoint.Y + 5);

        bool threeEvents = false;

        // When set is later than rise, rise goes on the second line from the bottom and set on the
        // last; otherwise the two lines swap.
        if (point.Set > point.Rise)
        {
            threeEvents = true;
        }

        CalendarDate rise = new CalendarDate(point.Rise);
        rise = AppContext.Settings.UniversalToLocalTime(rise);

        // An undefined or infinite rise or set time (no event that day) prints as N/A.
        string riseTime = rise.IsUndefined() || rise.IsInfinite() ? "N/A" : AppContext.FormatTime(rise);

        CalendarDate set = new CalendarDate(point.Set);
        set = AppContext.Settings.UniversalToLocalTime(set);
        string setTime = set.IsUndefined() || set.IsInfinite() ? "N/A" : AppContext.FormatTime(set);

        canvas.DrawString(AppContext.Translator.Translate("Rise"), fontEvents, penInMonth.Brush, (drawPoint.X + 5), (drawPoint.Y + (tabDateH - sizeTextMinusHeaderH * (threeEvents ? 2 : 1))));
        canvas.DrawString(riseTime, fontEvents, penInMonth.Brush, (drawPoint.X + tabDateW - 2), (drawPoint.Y + (tabDateH - sizeTextMinusHeaderH * (threeEvents ? 2 : 1))), format);
        canvas.DrawString(AppContext.Translator.Translate("Set"), fontEvents, penInMonth.Brush, (drawPoint.X + 5), (drawPoint.Y + (tabDateH - sizeTextMinusHeaderH * (threeEvents ? 1 : 2))));
        canvas.DrawString(setTime, fontEvents, penInMonth.Brush, (drawPoint.X + tabDateW - 2), (drawPoint.Y + (tabDateH - sizeTextMinusHeaderH * (threeEvents ? 1 : 2))), format);

        // Each phase time is recomputed only when it is more than 14 days from this cell. Days
        // arrive in order, so one computation serves neighbouring cells. The fields start at 0.0,
        // far from any calendar Julian day, so the first cell computes all four.
        if (Math.Abs(syzygyNew - currDate) > 14)
        {
            syzygyNew = AstronomyMath.MoonPhaseTime(currDate, MoonPhase.New);
        };

        if (Math.Abs(syzygyFirstQuarter - currDate) > 14)
        {
            syzygyFirstQuarter = AstronomyMath.MoonPhaseTime(currDate, MoonPhase.FirstQuarter);
        };

        if (Math.Abs(syzygyFull - currDate) > 14)
        {
            syzygyFull = AstronomyMath.MoonPhaseTime(currDate, MoonPhase.Full);
        };

        if (Math.Abs(syzygyThirdQuarter - currDate) > 14)
        {
            syzygyThirdQuarter = AstronomyMath.MoonPhaseTime(currDate, MoonPhase.ThirdQuarter);
        };

        // A phase falling within this day prints its local time right-aligned on the third line
        // from the bottom.
        if (SkyModel.IsInDay(currDate, syzygyNew))
        {
            CalendarDate date = AppContext.Settings.UniversalToLocalTime(new CalendarDate(syzygyNew));
            canvas.DrawString(AppContext.FormatTime(date), fontEvents2, penEvents.Brush, (drawPoint.X + tabDateW - 2), (drawPoint.Y + (tabDateH - sizeTextMinusHeaderH * 3)), format);

        }

        if (SkyModel.IsInDay(currDate, syzygyFirstQuarter))
        {
            CalendarDate date = AppContext.Settings.UniversalToLocalTime(new CalendarDate(syzygyFirstQuarter));


            canvas.DrawString(AppContext.FormatTime(date), fontEvents2, penEvents.Brush, (drawPoint.X + tabDateW - 2), (drawPoint.Y + (tabDateH - sizeTextMinusHeaderH * 3)), format);

        }

        if (SkyModel.IsInDay(currDate, syzygyFull))
        {
            CalendarDate date = AppContext.Settings.UniversalToLocalTime(new CalendarDate(syzygyFull));


            canvas.DrawString(AppContext.FormatTime(date), fontEvents2, penEvents.Brush, (drawPoint.X + tabDateW - 2), (drawPoint.Y + (tabDateH - sizeTextMinusHeaderH * 3)), format);

        }

        if (SkyModel.IsInDay(currDate, syzygyThirdQuarter))
        {
            CalendarDate date = AppContext.Settings.UniversalToLocalTime(new CalendarDate(syzygyThirdQuarter));


            canvas.DrawString(AppContext.FormatTime(date), fontEvents2, penEvents.Brush, (drawPoint.X + tabDateW - 2), (drawPoint.Y + (tabDateH - sizeTextMinusHeaderH * 3)), format);

        }

        font.Dispose();
        fontEvents.Dispose();
        fontEvents2.Dispose();
        pen.Dispose();
        penInMonth.Dispose();
        penEvents.Dispose();
        format.Dispose();
    }

    /// <summary>
    /// Cached Julian days of the nearest new, full and quarter phases, shared across DrawMoon calls
    /// and across redraws.
    /// </summary>
    private double syzygyNew;
    private double syzygyFull;
    private double syzygyFirstQuarter;
    private double syzygyThirdQuarter;

    /// <summary>
    /// Column = (weekDayOfFirstDay + day) % 7 and row = floor of the same sum / 7. For offset 2 and
    /// day 10 the sum is 12: column 5 and row 1, giving X = 3 + 480 = 483 and Y = 70 + 96 = 166.
    /// </summary>
    private Point GetPosition(int day)
    {
        Point ret = new Point()
        {
            X = borderX + ((weekDayOfFirstDay + day) % 7) * tabDateW,
            Y = headerH + (int)((weekDayOfFirstDay + day) / 7.0f) * tabDateH
        };

        return ret;
    }

    /// <summary>
    /// Set by DrawMonth before any cell is positioned; GetPosition depends on it.
    /// </summary>
    private int weekDayOfFirstDay;


    /// <summary>
    /// Draws the grid lines for all six rows regardless of month length, the weekday labels in the
    /// band below the title, and the translated month name with the year centred in the title band.
    /// </summary>
    private void DrawPanel(int month, int year)
    {
        int pWidth = tabDateW;
        int pHeight2 = headerH - this.weekDaysH;
        
        

        Pen pen = new Pen(Color.FromArgb(100, 100, 100));

        for (int i = 0; i <= 8; i++)
        {
            canvas.DrawLine(pen, borderX + i * pWidth, pHeight2, borderX + i * pWidth, headerH + 6 * tabDateH);
        }

        canvas.DrawLine(pen, borderX, pHeight2, borderX + 7 * pWidth, pHeight2);


        for (int i = 0; i <= 7; i++)
        {
            canvas.DrawLine(pen, borderX, headerH + i * tabDateH, borderX + 7 * pWidth, headerH + i * tabDateH);
        }

        Font weekDaysFont = new Font("Arial", 8, FontStyle.Bold);
        Font font = new Font("Arial", 16, FontStyle.Bold);

        Pen penDarkGreen = new Pen(Color.FromArgb(91, 142, 142));
        Pen penWhite = new Pen(Color.FromArgb(200, 200, 200));


        RectangleF rect;



        StringFormat format = new StringFormat();

        format.Alignment = StringAlignment.Center;
        format.LineAlignment = StringAlignment.Center;

        for (int i = 0; i < 7; i++)
        {
            rect = new RectangleF(borderX + pWidth * i, pHeight2, pWidth, weekDaysH);

            canvas.DrawString(AppContext.Translator.Translate(string.Format("WeekDay{0}", i + 1)), weekDaysFont, penDarkGreen.Brush, rect, format);
        }

        rect = new RectangleF(0, 0, tabDate.Width, pHeight2);
        canvas.DrawString(AppContext.Translator.Translate(string.Format("Month{0}", month)) + ", " + year.ToString(), font, penWhite.Brush, rect, format);
        pen.Dispose();
        weekDaysFont.Dispose();
        font.Dispose();
        penDarkGreen.Dispose();
        penWhite.Dispose();
        format.Dispose();
    }

    /// <summary>
    /// Moves the selector to the first of the previous local month, stored back as a universal
    /// Julian day.
    /// </summary>
    private void btnPrev_Click(object sender, EventArgs e)
    {
        CalendarDate tempDate = AppContext.Settings.UniversalToLocalTime(new CalendarDate(dtTime.GetHostedControl().GetJulianDate()));
        CalendarDate date = new CalendarDate(1, tempDate.GetMonth() - 1, tempDate.GetYear());
        dtTime.GetHostedControl().SetJulianDate(AstronomyMath.JulianDayOfDate(AppContext.Settings.LocalToUniversalTime(date)));
    }


    /// <summary>
    /// Same as btnPrev_Click but one month ahead.
    /// </summary>
    private void btnNext_Click(object sender, EventArgs e)
    {
        CalendarDate tempDate = AppContext.Settings.UniversalToLocalTime(new CalendarDate(dtTime.GetHostedControl().GetJulianDate()));
        CalendarDate date = new CalendarDate(1, tempDate.GetMonth() + 1, tempDate.GetYear());
        dtTime.GetHostedControl().SetJulianDate(AstronomyMath.JulianDayOfDate(AppContext.Settings.LocalToUniversalTime(date)));
    }

    /// <summary>
    /// Centres the picture box in panel2. When the panel is shorter than the picture box,
    /// auto-scroll shows a vertical bar, so the box is shifted 10 pixels left; Top then goes
    /// negative.
    /// </summary>
    private void MoonCalendarForm_Resize(object sender, EventArgs e)
    {
        int deltaXCompesate = (panel2.Height < tabDate.Height) ? 10 : 0;


        tabDate.Left = (panel2.Width - tabDate.Width) / 2 - deltaXCompesate;
        tabDate.Top = (panel2.Height - tabDate.Height) / 2;
    }

    /// <summary>
    /// Saves the full bitmap as BMP, including rows below the current month's height.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
        SaveFileDialog dlg = new SaveFileDialog();
        dlg.Filter = "Bitmap (*.bmp)|*.bmp";

        if (dlg.ShowDialog() == DialogResult.OK)
        {
            tabDate.Image.Save((dlg.FileName), ImageFormat.Bmp);
        }
    }
}
