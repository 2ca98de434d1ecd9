/// <summary>
/// Link control that shows an Interval and edits it in a dialog. Cancelling the dialog leaves the
/// value unchanged.
/// </summary>
public sealed class LocationControl : ActionLinkControl
{
    private System.ComponentModel.IContainer components;

    private Interval location;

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
        var window = new StretchSettingsDialog(GetLocation());
        if (window.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            SetLocation(window.GetSettings());
    }

    public Interval GetLocation()
    {
        return this.location;
    }

    /// <summary>
    /// Null is allowed and shows as an empty link.
    /// </summary>
    public void SetLocation(Interval value)
    {
        this.location = value;
        this.InfoLink.Text = this.location != null
                        ? this.location.ToString() : string.Empty;
    }

    /// <summary>
    /// In the designer a fixed sample text is returned. At run time the text is the start of the
    /// interval.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public override string Text
    {
        get
        {
            if (DesignMode)
                return StringResources.Lookup(-53493146);

            Interval current = GetLocation();
            return current != null
                   ? current.GetAmount().ToString()
                   : string.Empty;
        }
    }
}
