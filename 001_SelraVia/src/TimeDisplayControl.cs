/// <summary>
/// An action link control that shows a Julian date as a local date, a time, or both. Its button
/// opens a time dialog seeded with the current date and format. On OK the new Julian day is stored,
/// value-changed subscribers are notified, and the link text is rebuilt from Text. Changing the
/// format only rebuilds the text.
/// </summary>
public sealed class TimeDisplayControl : ActionLinkControl
{
    private double julianDate;
    private DateKind timeFormat;
    private System.EventHandler valueChanged;

    public TimeDisplayControl()
    {
        this.InitializeComponent();
        this.ActionButton.Image = LocalizedResources.LoadBitmapResource01();
        this.AddClicked(this.OnActionClicked);
    }

    private void ShowTimeDialog()
    {
        var window = new TimeDialog(GetJulianDate(), GetTimeFormat());
        if (window.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            SetJulianDate(window.GetJulianDay());
    }

    [System.ComponentModel.Browsable(false)]
    public override string Text
    {
        get
        {
            if (DesignMode)
            {
                switch (GetTimeFormat())
                {
                case DateKind.Date :
                    return StringResources.Lookup(-53491851);
                case DateKind.Time :
                    return StringResources.Lookup(-53491897);
                default :
                    return StringResources.Lookup(-53533620);
                }
            }

            // The stored Julian date is treated as universal time and shown as local time; any
            // format other than Date or Time shows both.
            CalendarDate date
                = AppContext.Settings.UniversalToLocalTime(new CalendarDate(this.julianDate));

            switch (GetTimeFormat())
            {
            case DateKind.Date :
                return AppContext.FormatDate(date);

            case DateKind.Time :
                return AppContext.FormatTime(date);

            default :
                return AppContext.FormatDateTime(date);
            }
        }
    }

    public double GetJulianDate()
    {
        return this.julianDate;
    }

    public void SetJulianDate(double value)
    {
        // Handlers run before the link text is rebuilt, so they still see the old text, and they
        // are notified on every set, even when the value is the same.
        this.julianDate = value;
        if (this.valueChanged != null)
            this.valueChanged.Invoke(this, new System.EventArgs());
        this.InfoLink.Text = Text;
    }

    public DateKind GetTimeFormat()
    {
        return this.timeFormat;
    }

    public void SetTimeFormat(DateKind value)
    {
        this.timeFormat = value;
        this.InfoLink.Text = Text;
    }

    /// <summary>
    /// Synchronized locks on this instance while the handler is combined; RemoveValueChanged does
    /// the same.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddValueChanged(System.EventHandler handler)
    {
        this.valueChanged += handler;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveValueChanged(System.EventHandler handler)
    {
        this.valueChanged -= handler;
    }

    private void InitializeComponent ()
    {
        this.SuspendLayout();
        this.AutoScaleDimensions
            = new System.Drawing.SizeF(6f, 13f);
                            this.Name = StringResources.Lookup(-53491888);
                            this.ResumeLayout(
                               false);
        this.PerformLayout();
    }

    private void OnActionClicked (object sender,
                                      System.EventArgs e)
    {
        this.ShowTimeDialog();
    }
}
