/// <summary>
/// An action link control holding one Interval. Its button opens a stretch settings dialog seeded
/// with the current interval; on OK the dialog's interval replaces it and the link text is redrawn.
/// Text returns only the interval's amount, is empty when no interval is set, and is a fixed
/// placeholder in design mode.
/// </summary>
public sealed class LocationControl : ActionLinkControl
{
    private System.ComponentModel.IContainer components;

    private Interval interval;

    public LocationControl()
    {
        this.InitializeComponent();
        this.ActionButton.Image = LocalizedResources.LoadBitmapResource26();
        this.AddClicked(this.OnActionClicked);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }

    private void OnActionClicked(object sender, System.EventArgs e)
    {
        var window = new StretchSettingsDialog(GetInterval());
        if (window.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            SetInterval(window.GetInterval());
    }

    public Interval GetInterval()
    {
        return this.interval;
    }

    public void SetInterval(Interval value)
    {
        this.interval = value;
        // The link shows the interval's whole ToString form, not the amount that Text returns; a
        // null interval clears the link.
        this.InfoLink.Text = this.interval != null
                        ? this.interval.ToString() : string.Empty;
    }

    [System.ComponentModel.Browsable(false)]
    public override string Text
    {
        get
        {
            if (DesignMode)
                return StringResources.Lookup(-53493146);

            Interval current = GetInterval();
            return current != null
                   ? current.GetAmount().ToString()
                   : string.Empty;
        }
    }
}
