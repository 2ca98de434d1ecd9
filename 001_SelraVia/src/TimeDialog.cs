/*
 * A date and time picker edits a moment stored as a Julian day in m_JulianDay. The constructor
 * hides the time row for date-only kinds, and for month/year it also hides the day field. It then
 * fills the month list, stores the given day and shows it as local calendar fields. Every edit
 * runs OnFieldChanged, which clamps the day range and rebuilds the Julian day from all fields.
 * ShowAt places the dialog under a control and closes it on an outside click or when the owner
 * form activates.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.ComponentModel;

  public sealed class TimeDialog : Form
  {
    private double m_JulianDay;
    private IContainer components;
    private LinkLabel linkNow;
    private GroupBox groupBox1;
    private ComboBox cboDateMonth;
    private Label lblYear;
    private Label lblMonth;
    private Label lblDay;
    private NumericUpDown numDateDay;
    private NumericUpDown numDateYear;
    private Button btnCancel;
    private Button btnOk;
    private Panel pnlRA;
    private Label label5;
    private Label label4;
    private Label label3;
    private NumericUpDown numRAS;
    private NumericUpDown numRAM;
    private NumericUpDown numRAH;
    private Panel panel1;

    public TimeDialog(double jd) : this(jd, DateKind.DateTime)
    {
    }
    public TimeDialog(double jd, DateKind kind)
    {
      this.InitializeComponent();
      // The hidden hour, minute and second fields still receive values from ResetDisplay and still
      // count in OnFieldChanged.
      if ((kind == DateKind.Date) || (kind == DateKind.MonthYear))
      {
        this.pnlRA.Visible = false;
        this.groupBox1.Height = 85;
        this.Height = 175;
        if (kind == DateKind.MonthYear)
        {
          this.lblDay.Visible = false;
          this.numDateDay.Visible = false;
          this.lblMonth.Location = this.lblDay.Location;
          // The month list moves to the day field's spot but keeps its right edge. With the
          // designer values, 75 + 61 = 136, so it starts at 7 with a width of 129.
          int rightEdge = this.cboDateMonth.Left + this.cboDateMonth.Width;
          this.cboDateMonth.Location = this.numDateDay.Location;
          this.cboDateMonth.Width = rightEdge - this.cboDateMonth.Left;
        }
      }
      // Order matters. Filling the month list selects index 0, which raises OnFieldChanged and stores a
      // value built from default fields. SetJulianDay must follow to replace it, and ResetDisplay
      // needs all 12 items before it sets SelectedIndex.
      this.LocalizeControls(kind);
      this.SetJulianDay(jd);
      this.ResetDisplay();
    }

    /// <summary>
    /// Returns whatever SetJulianDay or OnFieldChanged last stored, which is universal time.
    /// </summary>
    public double GetJulianDay()
    {
      return m_JulianDay;
    }

    private void SetJulianDay(double value)
    {
      this.m_JulianDay = value;
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
    }

    private void lnkNow_LinkClicked(object sender,
        LinkLabelLinkClickedEventArgs e)
    {
      // Each control change in ResetDisplay rewrites m_JulianDay again through OnFieldChanged.
      this.SetJulianDay(AppContext.Settings.SystemJulianDay);
      this.ResetDisplay();
    }

    private void ResetDisplay()
    {
      // The date is read once, before any control changes. Each change below raises OnFieldChanged, which
      // overwrites the stored Julian day.
      CalendarDate when = AppContext.Settings.UniversalToLocalTime(new
           CalendarDate(this.GetJulianDay()));
      // The year goes first, so the day limit set with the month already knows whether February
      // has 29 days. Index 0 is month 1.
      this.numDateYear.Value = (decimal)when.GetYear();
      this.cboDateMonth.SelectedIndex = when.GetMonth()
          - 1;
      // The day is set after the month, so Maximum already fits. The cast drops any fraction,
      // because the time of day is shown by the three fields that follow.
      this.numDateDay.Value = (int)when.GetDay();
      this.numRAH.Value = (decimal)when.GetHour();
      this.numRAM.Value = (decimal)when.GetMinute();
      this.numRAS.Value = (decimal)when.GetSecond();
    }

    private void LocalizeControls(DateKind kind)
    {
      AppContext.Translator.Translate(this);
      this.lblDay.Text = AppContext.Translator.Translate(StringResources.Lookup(-53531124));
      this.lblMonth.Text = AppContext.Translator.Translate(StringResources.Lookup(-53531111));
      this.lblYear.Text = AppContext.Translator.Translate(StringResources.Lookup(-53530892));
      this.label3.Text = AppContext.Translator.Translate(StringResources.Lookup(-53530944));
      this.label4.Text = AppContext.Translator.Translate(StringResources.Lookup(-53530913));
      this.label5.Text = AppContext.Translator.Translate(StringResources.Lookup(-53530956));
      this.cboDateMonth.Items.Clear();
      // Each of the 12 items is a format built from a kind-dependent prefix and the month number,
      // then translated, so index i stands for month i + 1.
      string prefix = kind == DateKind.MonthYear ? StringResources.Lookup(-53530983) : StringResources.Lookup(-53530995);
      for (int month = 1; month <= 12; month++)
      {
        this.cboDateMonth.Items.Add(AppContext.Translator.Translate(string.Format(StringResources.Lookup(-53540518), prefix, month)));
      }
      this.cboDateMonth.SelectedIndex = 0;
    }

    public DialogResult ShowAt(Control parent)
    {
      Form parentForm = parent.FindForm();
      // Activating the owner form means the user went back to it, so the dialog closes. The
      // handler is removed once ShowDialog returns.
      parentForm.Activated += OwnerForm_Activated;
      this.MouseDown += ClickOutside;
      this.Text = string.Empty;
      base.ControlBox = false;
      base.MaximizeBox = false;
      base.MinimizeBox = false;
      base.ShowIcon = false;
      base.ShowInTaskbar = false;
      base.SizeGripStyle = SizeGripStyle.Show;
      base.TopMost = true;
      // Capture sends mouse-downs outside the window to this form, which lets ClickOutside see
      // them.
      this.Capture = true;
      base.StartPosition = FormStartPosition.Manual;
      // The parent's lower-left corner in screen coordinates puts the dialog directly below the
      // parent.
      Point point = parent.PointToScreen(new Point(0,
          parent.Height));
      this.Left = point.X;
      this.Top = point.Y;
      DialogResult result = base.ShowDialog();
      parentForm.Activated -= OwnerForm_Activated;
      return result;
    }

    private void ClickOutside(object sender, MouseEventArgs e)
    {
      // Cursor.Position is in screen coordinates, so the client rectangle is converted to screen
      // coordinates before the test.
      if (base.RectangleToScreen(base.ClientRectangle).Contains(Cursor.Position))
      {
        return;
      }
      base.Close();
    }

    private void OwnerForm_Activated(object sender, EventArgs e)
    {
      base.Close();
    }

    private void OnFieldChanged(object sender, EventArgs e)
    {
      // The range update runs first so that a clamped day is the one read below.
      this.UpdateSelectedDateDayRange();
      CalendarDate date = new CalendarDate();
      // Example: day 15 at 18:30:00 gives 15 + 0.75 + 0.0208333 = 15.7708333, a fractional day.
      date.SetDay(Convert.ToInt32(this.numDateDay.Value) + Convert.ToInt32(this.numRAH.Value) / 24.0
          + Convert.ToInt32(this.numRAM.Value) / 1440.0 + Convert.ToInt32(this.numRAS.Value) / 86400.0);
      date.SetMonth(this.cboDateMonth.SelectedIndex + 1);
      date.SetYear(Convert.ToInt32(this.numDateYear.Value));
      // The fields hold local time, and this converts back to universal time, mirroring
      // ResetDisplay.
      date = AppContext.Settings.LocalToUniversalTime(date);
      this.SetJulianDay(AstronomyMath.JulianDayOfDate(date));
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.linkNow = new LinkLabel();
      this.groupBox1 = new GroupBox();
      this.panel1 = new Panel();
      this.lblDay = new Label();
      this.numDateYear = new NumericUpDown();
      this.cboDateMonth = new ComboBox();
      this.numDateDay = new NumericUpDown();
      this.lblYear = new Label();
      this.lblMonth = new Label();
      this.pnlRA = new Panel();
      this.numRAS = new NumericUpDown();
      this.numRAM = new NumericUpDown();
      this.numRAH = new NumericUpDown();
      this.label5 = new Label();
      this.label4 = new Label();
      this.label3 = new Label();
      this.btnCancel = new Button();
      this.btnOk = new Button();
      this.groupBox1.SuspendLayout();
      this.panel1.SuspendLayout();
      ((ISupportInitialize)this.numDateYear).BeginInit();
      ((ISupportInitialize)this.numDateDay).BeginInit();
      this.pnlRA.SuspendLayout();
      ((ISupportInitialize)this.numRAS).BeginInit();
      ((ISupportInitialize)this.numRAM).BeginInit();
      ((ISupportInitialize)this.numRAH).BeginInit();
      base.SuspendLayout();
      this.linkNow.ActiveLinkColor = SystemColors.ControlText;
      this.linkNow.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
      this.linkNow.LinkBehavior = LinkBehavior.HoverUnderline;
      this.linkNow.AutoSize = true;
      this.linkNow.Font = new Font("Microsoft Sans Serif",
          8.25F, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
      this.linkNow.LinkColor = Color.RoyalBlue;
      this.linkNow.Location = new Point(8, 114);
      this.linkNow.Name = "linkNow";
      this.linkNow.Size = new System.Drawing.Size(0x57, 13);
      this.linkNow.TabIndex = 0x1a;
      this.linkNow.TabStop = true;
      this.linkNow.Text = "Go to current date";
      this.linkNow.LinkClicked += lnkNow_LinkClicked;
      this.groupBox1.Controls.Add(this.panel1);
      this.groupBox1.Controls.Add(this.pnlRA);
      this.groupBox1.Controls.Add(this.linkNow);
      this.groupBox1.Location = new Point(12, 12);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(0xda, 0x87);
      this.groupBox1.TabIndex = 0x1d;
      this.groupBox1.TabStop = false;
      this.panel1.Controls.Add(this.lblDay);
      this.panel1.Controls.Add(this.numDateYear);
      this.panel1.Controls.Add(this.cboDateMonth);
      this.panel1.Controls.Add(this.numDateDay);
      this.panel1.Controls.Add(this.lblYear);
      this.panel1.Controls.Add(this.lblMonth);
      this.panel1.Location = new Point(4, 17);
      this.panel1.Name = "pnlDateTime";
      this.panel1.Size = new System.Drawing.Size(0xd0, 0x2f);
      this.panel1.TabIndex = 0x21;
      this.lblDay.AutoSize = true;
      this.lblDay.Location = new Point(4, 5);
      this.lblDay.Name = "lblA";
      this.lblDay.Size = new System.Drawing.Size(0x22, 13);
      this.lblDay.TabIndex = 15;
      this.lblDay.Text = "Date";
      this.numDateYear.Location = new Point(0x8f, 0x15);
      this.numDateYear.Maximum = new decimal(new int[] { 0x270f, 0, 0, 0 });
      this.numDateYear.Minimum = new decimal(new int[] { 0xbb8, 0, 0, int.MinValue });
      this.numDateYear.Name = "numDay";
      this.numDateYear.Size = new System.Drawing.Size(0x3e, 20);
      this.numDateYear.TabIndex = 10;
      this.numDateYear.ValueChanged += OnFieldChanged;
      this.cboDateMonth.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cboDateMonth.FormattingEnabled = true;
      this.cboDateMonth.Location = new Point(0x4b, 20);
      this.cboDateMonth.Name = "cboDateMonth";
      this.cboDateMonth.Size = new System.Drawing.Size(0x3d, 0x15);
      this.cboDateMonth.TabIndex = 0x1b;
      this.cboDateMonth.SelectedIndexChanged += OnFieldChanged;
      this.numDateDay.Location = new Point(7, 0x15);
      this.numDateDay.Maximum = new decimal(new int[] { 0x1f, 0, 0, 0 });
      this.numDateDay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numDateDay.Name = "numYear";
      this.numDateDay.Size = new System.Drawing.Size(0x3e, 20);
      this.numDateDay.TabIndex = 8;
      this.numDateDay.Value = new decimal(new int[] { 1, 0, 0, 0 });
      this.numDateDay.ValueChanged += OnFieldChanged;
      this.lblYear.AutoSize = true;
      this.lblYear.Location = new Point(140, 5);
      this.lblYear.Name = "lblB";
      this.lblYear.Size = new System.Drawing.Size(0x19, 13);
      this.lblYear.TabIndex = 0x11;
      this.lblYear.Text = "Day";
      this.lblMonth.AutoSize = true;
      this.lblMonth.Location = new Point(0x4a, 5);
      this.lblMonth.Name = "lblA";
      this.lblMonth.Size = new System.Drawing.Size(40, 13);
      this.lblMonth.TabIndex = 0x10;
      this.lblMonth.Text = "Month";
      this.pnlRA.Controls.Add(this.label5);
      this.pnlRA.Controls.Add(this.label4);
      this.pnlRA.Controls.Add(this.label3);
      this.pnlRA.Controls.Add(this.numRAH);
      this.pnlRA.Controls.Add(this.numRAM);
      this.pnlRA.Controls.Add(this.numRAS);
      this.pnlRA.Location = new Point(4, 0x40);
      this.pnlRA.Name = "pnlRA";
      this.pnlRA.Size = new System.Drawing.Size(0xd0, 0x2f);
      this.pnlRA.TabIndex = 0x21;
      this.numRAS.Location = new Point(0x8e, 0x16);
      this.numRAS.Maximum = new decimal(new int[] { 0x3b, 0, 0, 0 });
      this.numRAS.Name = "numRAS";
      this.numRAS.Size = new System.Drawing.Size(0x3e, 20);
      this.numRAS.TabIndex = 0x24;
      this.numRAS.ValueChanged += OnFieldChanged;
      this.numRAM.Location = new Point(0x4a, 0x16);
      this.numRAM.Maximum = new decimal(new int[] { 0x3b, 0, 0, 0 });
      this.numRAM.Name = "numRAM";
      this.numRAM.Size = new System.Drawing.Size(0x3e, 20);
      this.numRAM.TabIndex = 0x23;
      this.numRAM.ValueChanged += OnFieldChanged;
      this.numRAH.Location = new Point(6, 0x16);
      this.numRAH.Maximum = new decimal(new int[] { 0x17, 0, 0, 0 });
      this.numRAH.Name = "numRAH";
      this.numRAH.Size = new System.Drawing.Size(0x3e, 20);
      this.numRAH.TabIndex = 0x22;
      this.numRAH.ValueChanged += OnFieldChanged;
      this.label5.AutoSize = true;
      this.label5.Location = new Point(0x8b, 6);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(0x33, 13);
      this.label5.TabIndex = 0x27;
      this.label5.Text = "Seconds";
      this.label4.AutoSize = true;
      this.label4.Location = new Point(0x49, 6);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(0x2e, 13);
      this.label4.TabIndex = 0x26;
      this.label4.Text = "Minute";
      this.label3.AutoSize = true;
      this.label3.Location = new Point(3, 6);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(0x23, 13);
      this.label3.TabIndex = 0x25;
      this.label3.Text = "Hours";
      this.btnCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Location = new Point(0x52, 0x9e);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(0x47, 0x17);
      this.btnCancel.TabIndex = 0x20;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnOk.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
      this.btnOk.Location = new Point(0x9f, 0x9e);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(0x47, 0x17);
      this.btnOk.TabIndex = 0x1f;
      this.btnOk.Text = "&Ok";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += btnOk_Click;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(0xf6, 0xc0);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.groupBox1);
      base.FormBorderStyle = FormBorderStyle.FixedDialog;
      base.MaximizeBox = false;
      base.MinimizeBox = false;
      this.Name = "DateTimePicker";
      base.ShowInTaskbar = false;
      base.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Date and Time";
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((ISupportInitialize)this.numDateYear).EndInit();
      ((ISupportInitialize)this.numDateDay).EndInit();
      this.pnlRA.ResumeLayout(false);
      this.pnlRA.PerformLayout();
      ((ISupportInitialize)this.numRAS).EndInit();
      ((ISupportInitialize)this.numRAM).EndInit();
      ((ISupportInitialize)this.numRAH).EndInit();
      base.ResumeLayout(false);
    }

    /// <summary>
    /// The day maximum is 31, 30 for April, June, September and November, and 29 or 28 for February
    /// by the Gregorian leap rule. A lower Maximum also pulls Value down, which raises OnFieldChanged
    /// again.
    /// </summary>
    private void UpdateSelectedDateDayRange()
    {
      bool isLeapYear = AstronomyMath.IsGregorianLeapYear(Convert.ToInt32(this.numDateYear.Value));
      int month = this.cboDateMonth.SelectedIndex + 1;
      // Example: year 2023 at index 1 is month 2, which is not a leap year, so maxDay ends at 28.
      int maxDay = 0x1f;
      if (isLeapYear && (month == 2))
      {
        maxDay = 0x1d;
      }
      if (!isLeapYear && (month == 2))
      {
        maxDay = 0x1c;
      }
      if (month == 4)
      {
        maxDay = 30;
      }
      if (month == 6)
      {
        maxDay = 30;
      }
      if (month == 9)
      {
        maxDay = 30;
      }
      if (month == 11)
      {
        maxDay = 30;
      }
      this.numDateDay.Maximum = maxDay;
    }
  }
