/*
 * Collects a date range and a set of event types, then walks the range one day at a time, calling
 * SkyModel.GetEvents for each day. It gathers the results into text that is shown in a
 * TextViewerForm. The checked list holds FlagItem entries, and their flags are ORed into one int
 * mask. While the scan runs, the form is disabled and a progress dialog is shown. The dialog's
 * cancel handler re-enables the form, and the loop treats Enabled becoming true again as the
 * signal to stop and discard the text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public sealed class TimeRangeReportForm : Form
{
    /// <summary>
    /// Created once in the constructor and reused for every run; Dispose releases it separately, as
    /// it is not held in components.
    /// </summary>
    private ProgressDialog progressDialog;

    private System.ComponentModel.IContainer components;
    private GroupBox groupEventTypes;
    private CheckBox checkEventTypes;
    private CheckedListBox checkedListBoxEventTypes;
    private Button btnCancel;
    private Button btnOk;
    private Label lblTo;
    private Label lblFrom;
    private TimeDisplayControl timeTo;
    private TimeDisplayControl timeFrom;

    public TimeRangeReportForm()
    {
        InitializeComponent();
        // Replaces the designer's fixed dates with now and one day later, so a default run scans
        // exactly one day.
        timeFrom.SetJulianDate(SkyModel.GetJulianDay());
        timeTo.SetJulianDate(SkyModel.GetJulianDay() + 1d);

        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53516406)), SelectionFlags.NewMoon));
        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53516695)), SelectionFlags.HalfMoon));
        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53516723)), SelectionFlags.FullMoon));
        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53516756)), SelectionFlags.NoMoon));
        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53516790)), SelectionFlags.NewMoonNS));
        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53516554)), SelectionFlags.FullMoonNS));
        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53516591)), SelectionFlags.NewMoonNS_c));
        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53516621)), SelectionFlags.FullMoonNS_c));
        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53516647)), SelectionFlags.NewMoonLimNS));
        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53517968)), SelectionFlags.FullMoonLimNS));
        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53517993)), SelectionFlags.NewMoonLimNS_c));
        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53518039)), SelectionFlags.FullMoonLimNS_c));
        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53518058)), SelectionFlags.DecNorthMax));
        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53517847)), SelectionFlags.DecSouthMax));
        checkedListBoxEventTypes.Items.Add(new FlagItem(AppContext.Translator.Translate(StringResources.Lookup(-53517878)), SelectionFlags.DecZeroCrossing));
        // The box starts unchecked, so setting it raises CheckedChanged, which checks every item
        // just added.
        checkEventTypes.Checked = true;

        progressDialog = new ProgressDialog(
            AppContext.Translator.Translate(StringResources.Lookup(-53517912)),
            AppContext.Translator.Translate(StringResources.Lookup(-53517934)),
            new EventHandler(Progress_Cancel));
        AppContext.Translator.Translate(this);
    }

    /// <summary>
    /// ShowEventsList watches for the form being re-enabled to abandon its scan; Focus returns
    /// input to this form.
    /// </summary>
    private void Progress_Cancel(object sender, System.EventArgs e)
    {
        progressDialog.Hide();
        Enabled = true;
        Focus();
    }

    private void Ok_Click(object sender, System.EventArgs e)
    {
        // Equal times pass this check; the scan loop then runs zero times and an empty report is
        // shown.
        if (timeFrom.GetJulianDate() > timeTo.GetJulianDate())
        {
            MessageBox.Show(AppContext.Translator.Translate(StringResources.Lookup(-53518213)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        int flags = GetEventTypes();

        // Zero when no item is checked, so a scan would have nothing to look for.
        if (flags == 0)
        {
            MessageBox.Show(AppContext.Translator.Translate(StringResources.Lookup(-53518297)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        ShowEventsList(flags);
    }

    private int GetEventTypes()
    {
        int flags = 0;
        foreach (FlagItem item in checkedListBoxEventTypes.CheckedItems)
        {
            // Each FlagItem adds its SelectionFlags bits; e.g. checked items whose flags are 1 and
            // 4 give a mask of 5.
            flags |= (int)item.EventType;
        }

        return flags;
    }

    private void ShowEventsList(int flags)
    {
        double jd0 = timeFrom.GetJulianDate();
        double jd1 = timeTo.GetJulianDate();

        string nl = "\r\n";
        string str = string.Empty;

        // disable
        Enabled = false;

        // show progress
        progressDialog.Show();

        // processing
        for (double jd = jd0; jd < jd1; jd++)
        {
            // Progress is the share of the range already passed, truncated; e.g. jd0 = 100.5 and
            // jd1 = 103.2 scan 100.5, 101.5 and 102.5, reporting 0, 37 and 74.
            progressDialog.SetProgressValue((int)((jd - jd0) / (jd1 - jd0) * 100));

            // DoEvents lets the progress dialog repaint and lets its cancel button run
            // Progress_Cancel in the middle of the scan.
            Application.DoEvents();

            // event list
            List<LabeledValue> eventsList =
                SkyModel.GetEvents(jd, flags);

            // show
            if (eventsList.Count > 0)
            {
                // date in local time
                CalendarDate tlocal = new CalendarDate(jd);
                // The header date comes from the scanned day value, which keeps jd0's fraction of
                // a day, shown in local time.
                tlocal = AppContext.Settings.UniversalToLocalTime(tlocal);
                str += AppContext.FormatDate(tlocal) + nl;

                foreach (LabeledValue entry in eventsList)
                {
                    CalendarDate tt = new CalendarDate(entry.Value());
                    tt = AppContext.Settings.UniversalToLocalTime(tt);

                    // One line per event: a prefix, then the local time and a separator unless the
                    // event is all-day, then its label.
                    str += StringResources.Lookup(-53518319)
                        + (entry.IsAllDay() ? string.Empty : AppContext.FormatTime(tt) + StringResources.Lookup(-53520415))
                        + entry.Label()
                        + nl;
                }

                str += nl;
            }

            // Progress_Cancel sets Enabled during DoEvents, so seeing it true here stops the scan.
            if (Enabled)
                break;
        }

        // hide
        progressDialog.Hide();

        // Still disabled means the loop finished rather than being cancelled; only then is the
        // report shown, even if it is empty.
        if (!Enabled)
        {
            Enabled = true;

            using (TextViewerForm td = new TextViewerForm(Text, str))
                td.ShowDialog();
        }
    }

    private void CheckEventTypes_CheckedChanged(object sender, EventArgs e)
    {
        // Sets every item to the master box's state, so unchecking the master clears the whole
        // list.
        for (int i = 0; i < checkedListBoxEventTypes.Items.Count; i++)
            checkedListBoxEventTypes.SetItemCheckState(i, checkEventTypes.Checked ? CheckState.Checked : CheckState.Unchecked);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        if (disposing)
        {
            progressDialog.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// btnCancel has no Click handler and relies on its DialogResult, while btnOk runs Ok_Click and
    /// leaves the form open.
    /// </summary>
    private void InitializeComponent()
    {
        groupEventTypes = new GroupBox();
        checkEventTypes = new CheckBox();
        checkedListBoxEventTypes = new CheckedListBox();
        btnCancel = new Button();
        btnOk = new Button();
        lblTo = new Label();
        lblFrom = new Label();
        timeTo = new TimeDisplayControl();
        timeFrom = new TimeDisplayControl();
        groupEventTypes.SuspendLayout();
        SuspendLayout();
        // 
        // groupEventTypes
        // 
        groupEventTypes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        groupEventTypes.Controls.Add(checkEventTypes);
        groupEventTypes.Controls.Add(checkedListBoxEventTypes);
        groupEventTypes.Location = new Point(8, 87);
        groupEventTypes.Name = StringResources.Lookup(-53518312);
        groupEventTypes.Size = new Size(314, 236);
        groupEventTypes.TabIndex = 44;
        groupEventTypes.TabStop = false;
        groupEventTypes.Text = StringResources.Lookup(-53518104);
        // 
        // checkEventTypes
        // 
        checkEventTypes.AutoSize = true;
        checkEventTypes.Location = new Point(10, 19);
        checkEventTypes.Name = StringResources.Lookup(-53518141);
        checkEventTypes.Size = new Size(91, 17);
        checkEventTypes.TabIndex = 37;
        checkEventTypes.Text = StringResources.Lookup(-53518122);
        checkEventTypes.UseVisualStyleBackColor = true;
        checkEventTypes.CheckedChanged += new EventHandler(CheckEventTypes_CheckedChanged);
        // 
        // checkedListBoxEventTypes
        // 
        checkedListBoxEventTypes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        checkedListBoxEventTypes.CheckOnClick = true;
        checkedListBoxEventTypes.FormattingEnabled = true;
        checkedListBoxEventTypes.Location = new Point(10, 43);
        checkedListBoxEventTypes.Name = StringResources.Lookup(-53518155);
        checkedListBoxEventTypes.Size = new Size(295, 169);
        checkedListBoxEventTypes.TabIndex = 38;
        // 
        // btnCancel
        // 
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(174, 332);
        btnCancel.Name = StringResources.Lookup(-53510819);
        btnCancel.Size = new Size(71, 23);
        btnCancel.TabIndex = 43;
        btnCancel.Text = StringResources.Lookup(-53510867);
        btnCancel.UseVisualStyleBackColor = true;
        // 
        // btnOk
        // 
        btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnOk.Location = new Point(251, 332);
        btnOk.Name = StringResources.Lookup(-53526262);
        btnOk.Size = new Size(71, 23);
        btnOk.TabIndex = 42;
        btnOk.Text = StringResources.Lookup(-53526242);
        btnOk.UseVisualStyleBackColor = true;
        btnOk.Click += new EventHandler(Ok_Click);
        // 
        // lblTo
        // 
        lblTo.AutoSize = true;
        lblTo.Location = new Point(12, 51);
        lblTo.Name = StringResources.Lookup(-53518203);
        lblTo.Size = new Size(38, 13);
        lblTo.TabIndex = 41;
        lblTo.Text = StringResources.Lookup(-53518188);
        // 
        // lblFrom
        // 
        lblFrom.AutoSize = true;
        lblFrom.Location = new Point(12, 21);
        lblFrom.Name = StringResources.Lookup(-53517465);
        lblFrom.Size = new Size(44, 13);
        lblFrom.TabIndex = 40;
        lblFrom.Text = StringResources.Lookup(-53517456);
        // 
        // timeTo
        // 
        timeTo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        timeTo.SetTimeFormat(DateKind.DateTime);
        timeTo.SetJulianDate(2455026.289618056);
        timeTo.Location = new Point(175, 47);
        timeTo.Name = StringResources.Lookup(-53517491);
        timeTo.Size = new Size(138, 22);
        timeTo.TabIndex = 39;
        // 
        // timeFrom
        // 
        timeFrom.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        timeFrom.SetTimeFormat(DateKind.DateTime);
        timeFrom.SetJulianDate(2455026.289618056);
        timeFrom.Location = new Point(175, 17);
        timeFrom.Name = StringResources.Lookup(-53517476);
        timeFrom.Size = new Size(138, 22);
        timeFrom.TabIndex = 38;
        // 
        // TimeRangeReportForm
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(331, 364);
        Controls.Add(groupEventTypes);
        Controls.Add(btnCancel);
        Controls.Add(btnOk);
        Controls.Add(lblTo);
        Controls.Add(lblFrom);
        Controls.Add(timeTo);
        Controls.Add(timeFrom);
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new Size(339, 398);
        Name = StringResources.Lookup(-53517527);
        ShowIcon = false;
        ShowInTaskbar = false;
        SizeGripStyle = SizeGripStyle.Show;
        StartPosition = FormStartPosition.CenterScreen;
        Text = StringResources.Lookup(-53517527);
        groupEventTypes.ResumeLayout(false);
        groupEventTypes.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private sealed class FlagItem
    {
        private string _description;
        public SelectionFlags EventType { get; private set; }

        public FlagItem(string description, SelectionFlags eventType)
        {
            _description = description;
            EventType = eventType;
        }

        /// <summary>
        /// CheckedListBox displays items by ToString, so the translated description is what the
        /// user sees.
        /// </summary>
        public override string ToString()
        {
            return _description;
        }
    }
}
