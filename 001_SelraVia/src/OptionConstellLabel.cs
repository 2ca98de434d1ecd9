/*
 * An options page binds its check boxes and type panel to properties of an Options object through
 * AppContext.AddBinding. The three radio buttons map to the integer ConstellLabelType by hand: the
 * constructor reads it once to pick a button, and rb_CheckChanged writes it back. A
 * latitude/longitude pair that prints with hemisphere letters and a CelestialPoint subtype with a
 * highlight flag sit alongside.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using SelraVia;
using SelraVia.Core.Points;

public sealed class ConstellationOptionsView : UserControl
{
  private IContainer components;
  private CheckBox chkShowConstellLabel;
  private RadioButton rbAbbreviatedLabel;
  private RadioButton rbFullLabel;
  private RadioButton rbScientificLabel;
  private Panel pnlType;
  private CheckBox chkAlwaysShowLabel;
  private CheckBox chkShowSnowflake;
  private Options m_Settings;

  public ConstellationOptionsView(Options settings)
  {
    this.InitializeComponent();
    this.m_Settings = settings;
    this.Text = "Constellation";
    AppContext.AddBinding(this.chkShowConstellLabel, "Checked", settings, "ConstellLabels");
    // Binding Enabled to the same property greys out the type buttons whenever labels are turned
    // off.
    AppContext.AddBinding(this.pnlType, "Enabled", settings, "ConstellLabels");
    AppContext.AddBinding(this.chkAlwaysShowLabel, "Checked", settings, StringResources.Lookup(-53512452));
    AppContext.AddBinding(this.chkShowSnowflake, "Checked", settings, StringResources.Lookup(-53512504));
    // Setting Checked raises rb_CheckChanged, which writes through m_Settings, so m_Settings must
    // be assigned first. An unexpected value such as 5 selects Abbreviated and is rewritten as 0.
    switch (settings.ConstellLabelType)
    {
      case 1:
        this.rbFullLabel.Checked = true;
        break;
      case 2:
        this.rbScientificLabel.Checked = true;
        break;
      default:
        this.rbAbbreviatedLabel.Checked = true;
        break;
    }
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
    this.chkShowConstellLabel = new CheckBox();
    this.rbAbbreviatedLabel = new RadioButton();
    this.rbFullLabel = new RadioButton();
    this.rbScientificLabel = new RadioButton();
    this.pnlType = new Panel();
    this.chkAlwaysShowLabel = new CheckBox();
    this.chkShowSnowflake = new CheckBox();
    this.pnlType.SuspendLayout();
    base.SuspendLayout();
    this.chkShowConstellLabel.AutoSize = true;
    this.chkShowConstellLabel.Location = new Point(10, 10);
    this.chkShowConstellLabel.Name = "chkShowConstellLabel";
    this.chkShowConstellLabel.Size = new Size(116, 0x11);
    this.chkShowConstellLabel.TabIndex = 0;
    this.chkShowConstellLabel.Text = "Show Constellation Labels";
    this.chkShowConstellLabel.UseVisualStyleBackColor = true;
    this.rbAbbreviatedLabel.AutoSize = true;
    this.rbAbbreviatedLabel.Location = new Point(23, 3);
    this.rbAbbreviatedLabel.Name = "rbAbbreviatedLabel";
    this.rbAbbreviatedLabel.Size = new Size(90, 0x11);
    this.rbAbbreviatedLabel.TabIndex = 1;
    this.rbAbbreviatedLabel.TabStop = true;
    this.rbAbbreviatedLabel.Text = "Abbreviated";
    this.rbAbbreviatedLabel.UseVisualStyleBackColor = true;
    this.rbAbbreviatedLabel.CheckedChanged += new EventHandler(this.rb_CheckChanged);
    this.rbFullLabel.AutoSize = true;
    this.rbFullLabel.Location = new Point(23, 0x1a);
    this.rbFullLabel.Name = "rbFullLabel";
    this.rbFullLabel.Size = new Size(0x52, 0x11);
    this.rbFullLabel.TabIndex = 2;
    this.rbFullLabel.TabStop = true;
    this.rbFullLabel.Text = "Full Name";
    this.rbFullLabel.UseVisualStyleBackColor = true;
    this.rbFullLabel.CheckedChanged += new EventHandler(this.rb_CheckChanged);
    this.rbScientificLabel.AutoSize = true;
    this.rbScientificLabel.Location = new Point(23, 0x31);
    this.rbScientificLabel.Name = "rbScientificLabel";
    this.rbScientificLabel.Size = new Size(0xa7, 0x11);
    this.rbScientificLabel.TabIndex = 3;
    this.rbScientificLabel.TabStop = true;
    this.rbScientificLabel.Text = "Scientific Name (Always Western)";
    this.rbScientificLabel.UseVisualStyleBackColor = true;
    this.rbScientificLabel.CheckedChanged += new EventHandler(this.rb_CheckChanged);
	// type panel
    this.pnlType.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
    this.pnlType.Controls.Add(this.rbAbbreviatedLabel);
    this.pnlType.Controls.Add(this.rbScientificLabel);
    this.pnlType.Controls.Add(this.rbFullLabel);
    this.pnlType.Location = new Point(3, 30);
    this.pnlType.Name = "pnlType";
    this.pnlType.Size = new Size(294, 70);
    this.pnlType.TabIndex = 4;
    this.chkAlwaysShowLabel.AutoSize = true;
    this.chkAlwaysShowLabel.Location = new Point(10, 108);
    this.chkAlwaysShowLabel.Name = "chkAlwaysShowLabel";
    this.chkAlwaysShowLabel.Size = new Size(0x6e, 0x11);
    this.chkAlwaysShowLabel.TabIndex = 5;
    this.chkAlwaysShowLabel.Text = "Always Show Labels";
    this.chkAlwaysShowLabel.UseVisualStyleBackColor = true;
    this.chkShowSnowflake.AutoSize = true;
    this.chkShowSnowflake.Location = new Point(10, 0x83);
    this.chkShowSnowflake.Name = "chkShowSnowflake";
    this.chkShowSnowflake.Size = new Size(0x7c, 0x11);
    this.chkShowSnowflake.TabIndex = 6;
    this.chkShowSnowflake.Text = "Show Snowflake At The Zenith";
    this.chkShowSnowflake.UseVisualStyleBackColor = true;
    base.AutoScaleDimensions = new SizeF(6f, 13f);
    base.AutoScaleMode = AutoScaleMode.Font;
    base.Controls.Add(this.chkShowSnowflake);
    base.Controls.Add(this.chkAlwaysShowLabel);
    base.Controls.Add(this.pnlType);
    base.Controls.Add(this.chkShowConstellLabel);
    base.Name = "OptionsConstellationPage";
    base.Size = new Size(300, 300);
    this.pnlType.ResumeLayout(false);
    this.pnlType.PerformLayout();
    base.ResumeLayout(false);
    base.PerformLayout();
  }

  /// <summary>
  /// Both the button being cleared and the one being set raise this event. Reading all three
  /// buttons instead of sender makes every call store the value of whichever button is checked now.
  /// </summary>
  private void rb_CheckChanged(object sender, EventArgs e)
  {
    if (this.rbAbbreviatedLabel.Checked)
    {
      this.m_Settings.ConstellLabelType = 0;
    }
    if (this.rbFullLabel.Checked)
    {
      this.m_Settings.ConstellLabelType = 1;
    }
    if (this.rbScientificLabel.Checked)
    {
      this.m_Settings.ConstellLabelType = 2;
    }
  }
}

public struct SkyPosition
{
    public double Latitude;
    public double Longitude;
    public override string ToString()
    {
      // Example: latitude -33.5 and longitude 151.2 print as [33.50°S, 151.20°E]. Zero counts as N
      // or E.
      return string.Format("[{0:N2}°{1}, {2:N2}°{3}]",
        Math.Abs(Latitude), (Latitude < 0) ? "S" : "N",
        Math.Abs(Longitude), (Longitude < 0) ? "W" : "E");
    }
}

public sealed class MarkedPoint : CelestialPoint
{
  public bool IsHighlighted;
  public MarkedPoint()
  {
  }
}
