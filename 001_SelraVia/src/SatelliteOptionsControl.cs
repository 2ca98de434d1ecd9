/*
 * Options page for satellite display settings. The constructor builds the controls, then ties each
 * one to a named property of the Options object it was given, and two handlers change values in
 * response to the user. One check box drives the Enabled state of the panel under it, and two
 * other settings drive the Enabled state of a limit field and of the orbital element options. The
 * browse handler fills a read-only file box, storing the path relative to the startup folder when
 * it lies inside it. A warning strip at the bottom appears when Options reports the orbital
 * elements as not loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraVia;

public sealed class SatelliteOptionsControl : UserControl
{
  /// <summary>
  /// Kept so the reset link handler can write the default URI into the same Options object the
  /// bindings use.
  /// </summary>
  Options opt;

  public SatelliteOptionsControl(Options o)
  {
    // The controls must exist before the bindings below refer to them.
    initializeComponent();
    Text="IopenCDC";
    opt=o;
    // Each call names a control, one of its properties and an Options property; one Options
    // property can feed more than one control, as Satellites does here.
    AppContext.AddBinding(showSatellitesCheckBox,"Checked",o,"Satellites");
    // The whole panel turns on and off with Satellites.
    AppContext.AddBinding(satellitesPanel,"Enabled",o,"Satellites");
    AppContext.AddBinding(useSatellitesInformation,"Checked",o,"SatellitesLabels");
    AppContext.AddBinding(showCustomCDCBrightnessLimit,"Checked",o,"SatellitesEclipsed");
    // This control has two bindings: its Value follows SatellitesMagFilter, and its Enabled state
    // follows SatellitesUseMagFilter.
    AppContext.AddBinding(customCDCBrightnessLimit,"Value",o,"SatellitesMagFilter");
    AppContext.AddBinding(useBrightnessLimit,"Checked",o,"SatellitesUseMagFilter");
    AppContext.AddBinding(customCDCBrightnessLimit,"Enabled",o,"SatellitesUseMagFilter");
    AppContext.AddBinding(useSatellitesTleForIdentification,"Checked",o,"SatellitesOrbitalElementsDownload");
    // Disabling this panel greys out the URI box, reset link and update interval it holds, while
    // the file box and browse button outside it stay usable.
    AppContext.AddBinding(satelliteOrbitalElementsOption,"Enabled",o,"SatellitesOrbitalElementsDownload");
    AppContext.AddBinding(uriTextBox,"Text",o,"SatellitesOrbitalElementsUri");
    // The Options property name here comes from StringResources rather than a literal.
    AppContext.AddBinding(fileTextBox,"Text",o,StringResources.Lookup(-53512257));
    AppContext.AddBinding(orbitalElementsUpdateInterval,"Value",o,"SatellitesOrbitalElementsUpdateInterval");
    // Read once at construction, so the strip reflects the state when the page was built.
    satellitesNotLoaded.Visible=!o.SatellitesOrbitalElementsLoaded;
  }

  void onResetSatellitesOrbitalElements(object sender, LinkLabelLinkClickedEventArgs e)
  {
    // Only the Options value is written here; the text box is left to its binding.
    opt.SatellitesOrbitalElementsUri=opt.SatellitesOrbitalElementsUriDefault;
  }

  void onSelectSatelliteOrbitalElements(object sender, EventArgs e)
  {
    // using disposes the dialog when the handler ends, whether or not a file was picked; only .txt
    // files are offered.
    using (OpenFileDialog ofn=new OpenFileDialog{Filter="TLE (*.txt)|*.txt"})
    if (ofn.ShowDialog()==DialogResult.OK)
    {
      // A file under the startup folder is stored relative to it; for example
      // "<startup>\Data\SatellitesTLE.txt" becomes "Data\SatellitesTLE.txt". The check includes the
      // trailing separator so a sibling folder sharing the same prefix is not cut.
      if (ofn.FileName.StartsWith(Application.StartupPath+@"\"))
        ofn.FileName=ofn.FileName.Substring(Application.StartupPath.Length+1);
      // Reached only on OK, so cancelling leaves the file name as it was; the box is read-only, so
      // this is the only way a path gets into it from this control.
      fileTextBox.Text=ofn.FileName;
    }
  }

  //--------------------------------------------------------------------

  #region Windows Forms Designer generated code

  private System.ComponentModel.IContainer components;

  /// <summary>
  /// components is disposed only when disposing is true and it was created; base.Dispose runs in
  /// every case.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && components!=null)
      components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// These fields hold the child controls made in initializeComponent; the constructor and handlers
  /// reach them only through these fields.
  /// </summary>
  CheckBox showSatellitesCheckBox;
  Panel satellitesPanel;
  CheckBox showCustomCDCBrightnessLimit;
  CheckBox useBrightnessLimit;
  CheckBox useSatellitesInformation;
  GroupBox satelliteOrbitalElementsGroupBox;
  protected LinkLabel resetUriLinkLabel;
  protected TextBox uriTextBox;
  NumericUpDown orbitalElementsUpdateInterval;
  NumericUpDown customCDCBrightnessLimit;
  Panel satelliteOrbitalElementsOption;
  CheckBox useSatellitesTleForIdentification;
  protected Button browseButton;
  /// <summary>
  /// Holds the chosen TLE file path, relative or absolute as onSelectSatelliteOrbitalElements left
  /// it.
  /// </summary>
  protected TextBox fileTextBox;
  Label satellitesOrbitalElementUriLabel;
  Label satellitesOrbitalElementUriLabel2;
  Label satellitesOrbitalElementUriLabel1;
  /// <summary>
  /// Warning strip made of a picture box and a label, hidden by default.
  /// </summary>
  Panel satellitesNotLoaded;
  PictureBox pictureBox1;
  Label label1;
  Label satellitesReduceInformationSizeLabel;

  /// <summary>
  /// Creates every child control, sets its position, size, text and tab order, nests it in its
  /// container and hooks the two handlers; layout is suspended throughout, so it is computed once
  /// at the end.
  /// </summary>
  private void initializeComponent()
  {
    this.showSatellitesCheckBox = new System.Windows.Forms.CheckBox();
    this.satellitesPanel = new System.Windows.Forms.Panel();
    this.satelliteOrbitalElementsGroupBox = new System.Windows.Forms.GroupBox();
    this.useSatellitesTleForIdentification = new System.Windows.Forms.CheckBox();
    this.browseButton = new System.Windows.Forms.Button();
    this.fileTextBox = new System.Windows.Forms.TextBox();
    this.satellitesOrbitalElementUriLabel = new System.Windows.Forms.Label();
    this.satelliteOrbitalElementsOption = new System.Windows.Forms.Panel();
    this.satellitesOrbitalElementUriLabel2 = new System.Windows.Forms.Label();
    this.satellitesOrbitalElementUriLabel1 = new System.Windows.Forms.Label();
    this.uriTextBox = new System.Windows.Forms.TextBox();
    this.resetUriLinkLabel = new System.Windows.Forms.LinkLabel();
    this.orbitalElementsUpdateInterval = new System.Windows.Forms.NumericUpDown();
    this.customCDCBrightnessLimit = new System.Windows.Forms.NumericUpDown();
    this.useBrightnessLimit = new System.Windows.Forms.CheckBox();
    this.showCustomCDCBrightnessLimit = new System.Windows.Forms.CheckBox();
    this.useSatellitesInformation = new System.Windows.Forms.CheckBox();
    this.satellitesNotLoaded = new System.Windows.Forms.Panel();
    this.pictureBox1 = new System.Windows.Forms.PictureBox();
    this.label1 = new System.Windows.Forms.Label();
    this.satellitesReduceInformationSizeLabel = new System.Windows.Forms.Label();
    // SuspendLayout on each container and BeginInit on the two NumericUpDown boxes and the picture
    // box hold back layout and initialization while properties are set; each is matched by
    // ResumeLayout or EndInit at the end.
    this.satellitesPanel.SuspendLayout();
    this.satelliteOrbitalElementsGroupBox.SuspendLayout();
    this.satelliteOrbitalElementsOption.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)this.orbitalElementsUpdateInterval).BeginInit();
    ((System.ComponentModel.ISupportInitialize)this.customCDCBrightnessLimit).BeginInit();
    this.satellitesNotLoaded.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
    this.SuspendLayout();
    // 
    // showSatellitesCheckBox
    // 
    this.showSatellitesCheckBox.AutoSize = true;
    // Locations are in pixels relative to the parent container; this check box sits directly on
    // the control, above satellitesPanel.
    this.showSatellitesCheckBox.Location = new System.Drawing.Point(10, 10);
    this.showSatellitesCheckBox.Name = "showSatellitesCheckBox";
    this.showSatellitesCheckBox.Size = new System.Drawing.Size(141, 17);
    this.showSatellitesCheckBox.TabIndex = 0;
    this.showSatellitesCheckBox.Text = "Ishowsatellites";
    this.showSatellitesCheckBox.UseVisualStyleBackColor = true;
    // 
    // satellitesPanel
    // 
    this.satellitesPanel.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
    // The children are added here but positioned in their own sections below, with coordinates
    // relative to this panel.
    this.satellitesPanel.Controls.Add(this.satelliteOrbitalElementsGroupBox);
    this.satellitesPanel.Controls.Add(this.customCDCBrightnessLimit);
    this.satellitesPanel.Controls.Add(this.useBrightnessLimit);
    this.satellitesPanel.Controls.Add(this.showCustomCDCBrightnessLimit);
    this.satellitesPanel.Controls.Add(this.useSatellitesInformation);
    this.satellitesPanel.Controls.Add(this.satellitesReduceInformationSizeLabel);
    // The panel starts at y 29, just below the check box at y 10 with height 17, and its 255 pixel
    // height holds the group box, which ends at 73 + 180 = 253.
    this.satellitesPanel.Location = new System.Drawing.Point(0, 29);
    this.satellitesPanel.Name = "satellitesPanel";
    this.satellitesPanel.Size = new System.Drawing.Size(300, 255);
    this.satellitesPanel.TabIndex = 1;
    // 
    // satelliteOrbitalElementsGroupBox
    // 
    this.satelliteOrbitalElementsGroupBox.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
    this.satelliteOrbitalElementsGroupBox.Controls.Add(this.useSatellitesTleForIdentification);
    this.satelliteOrbitalElementsGroupBox.Controls.Add(this.browseButton);
    this.satelliteOrbitalElementsGroupBox.Controls.Add(this.fileTextBox);
    this.satelliteOrbitalElementsGroupBox.Controls.Add(this.satellitesOrbitalElementUriLabel);
    this.satelliteOrbitalElementsGroupBox.Controls.Add(this.satelliteOrbitalElementsOption);
    // Placed below the three check boxes, which end at y 67 (50 + 17).
    this.satelliteOrbitalElementsGroupBox.Location = new System.Drawing.Point(10, 73);
    this.satelliteOrbitalElementsGroupBox.Name = "satelliteOrbitalElementsGroupBox";
    this.satelliteOrbitalElementsGroupBox.Size = new System.Drawing.Size(280, 180);
    this.satelliteOrbitalElementsGroupBox.TabIndex = 4;
    // TabStop false means Tab skips the group box itself; its children still take focus.
    this.satelliteOrbitalElementsGroupBox.TabStop = false;
    this.satelliteOrbitalElementsGroupBox.Text = "Bt06";
    // 
    // useSatellitesTleForIdentification
    // 
    this.useSatellitesTleForIdentification.AutoSize = true;
    // y 65 puts the check box below the file row, which ends at 57 (37 + 20).
    this.useSatellitesTleForIdentification.Location = new System.Drawing.Point(9, 65);
    this.useSatellitesTleForIdentification.Name = "useSatellitesTleForIdentification";
    this.useSatellitesTleForIdentification.Size = new System.Drawing.Size(201, 17);
    this.useSatellitesTleForIdentification.TabIndex = 66;
    this.useSatellitesTleForIdentification.Text = "Iuse all the orbital parameters";
    this.useSatellitesTleForIdentification.UseVisualStyleBackColor = true;
    // 
    // browseButton
    // 
    this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    // The button shows only an image and no text; the bitmap comes from LocalizedResources.
    this.browseButton.Image = LocalizedResources.LoadBitmapResource24();
    this.browseButton.Location = new System.Drawing.Point(250, 34);
    // The Name string differs from the field name; code reaches the button through the field.
    this.browseButton.Name = "satellitesOrbitalElementUriOpen";
    this.browseButton.Size = new System.Drawing.Size(24, 24);
    this.browseButton.TabIndex = 65;
    this.browseButton.UseVisualStyleBackColor = true;
    // This is the only code in this class that sets fileTextBox.Text directly.
    this.browseButton.Click += new System.EventHandler(this.onSelectSatelliteOrbitalElements);
    // 
    // fileTextBox
    // 
    this.fileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
    // A read-only TextBox is normally drawn with the control background color; setting Window
    // keeps it looking like an ordinary field.
    this.fileTextBox.BackColor = System.Drawing.SystemColors.Window;
    this.fileTextBox.Location = new System.Drawing.Point(9, 37);
    this.fileTextBox.Name = "customSatellitesOrbitalElementUri";
    // Read-only, so the user cannot type a path and must use the browse button.
    this.fileTextBox.ReadOnly = true;
    this.fileTextBox.Size = new System.Drawing.Size(237, 20);
    this.fileTextBox.TabIndex = 64;
    // 
    // satellitesOrbitalElementUriLabel
    // 
    this.satellitesOrbitalElementUriLabel.AutoSize = true;
    this.satellitesOrbitalElementUriLabel.Location = new System.Drawing.Point(6, 19);
    this.satellitesOrbitalElementUriLabel.Name = "satellitesOrbitalElementUriLabel";
    this.satellitesOrbitalElementUriLabel.Size = new System.Drawing.Size(101, 13);
    this.satellitesOrbitalElementUriLabel.TabIndex = 63;
    this.satellitesOrbitalElementUriLabel.Text = "Isatelliteorbitalinformation";
    // 
    // satelliteOrbitalElementsOption
    // 
    this.satelliteOrbitalElementsOption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
    this.satelliteOrbitalElementsOption.Controls.Add(this.satellitesOrbitalElementUriLabel2);
    this.satelliteOrbitalElementsOption.Controls.Add(this.satellitesOrbitalElementUriLabel1);
    this.satelliteOrbitalElementsOption.Controls.Add(this.uriTextBox);
    this.satelliteOrbitalElementsOption.Controls.Add(this.resetUriLinkLabel);
    this.satelliteOrbitalElementsOption.Controls.Add(this.orbitalElementsUpdateInterval);
    // x 1 and width 278 fill the 280 pixel wide group box; y 83 places the panel under the check
    // box that enables it.
    this.satelliteOrbitalElementsOption.Location = new System.Drawing.Point(1, 83);
    this.satelliteOrbitalElementsOption.Name = "satelliteOrbitalElementsOption";
    this.satelliteOrbitalElementsOption.Size = new System.Drawing.Size(278, 91);
    this.satelliteOrbitalElementsOption.TabIndex = 62;
    // 
    // satellitesOrbitalElementUriLabel2
    // 
    this.satellitesOrbitalElementUriLabel2.AutoSize = true;
    this.satellitesOrbitalElementUriLabel2.Location = new System.Drawing.Point(5, 34);
    this.satellitesOrbitalElementUriLabel2.Name = "satellitesOrbitalElementUriLabel2";
    this.satellitesOrbitalElementUriLabel2.Size = new System.Drawing.Size(107, 13);
    this.satellitesOrbitalElementUriLabel2.TabIndex = 60;
    this.satellitesOrbitalElementUriLabel2.Text = "Iuseuseruriexplanation";
    // 
    // satellitesOrbitalElementUriLabel1
    // 
    this.satellitesOrbitalElementUriLabel1.AutoSize = true;
    this.satellitesOrbitalElementUriLabel1.Location = new System.Drawing.Point(5, 8);
    this.satellitesOrbitalElementUriLabel1.Name = "satellitesOrbitalElementUriLabel1";
    this.satellitesOrbitalElementUriLabel1.Size = new System.Drawing.Size(113, 13);
    this.satellitesOrbitalElementUriLabel1.TabIndex = 59;
    this.satellitesOrbitalElementUriLabel1.Text = "Iuserorbitalinformation";
    // 
    // uriTextBox
    // 
    this.uriTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
    // Unlike fileTextBox, this box is editable, so a URI can be typed directly.
    this.uriTextBox.BackColor = System.Drawing.SystemColors.Window;
    this.uriTextBox.Location = new System.Drawing.Point(8, 50);
    this.uriTextBox.Name = "satellitesOrbitalElementsUri";
    this.uriTextBox.Size = new System.Drawing.Size(262, 20);
    this.uriTextBox.TabIndex = 56;
    // 
    // resetUriLinkLabel
    // 
    this.resetUriLinkLabel.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
    this.resetUriLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
    this.resetUriLinkLabel.LinkColor = System.Drawing.Color.RoyalBlue;
    this.resetUriLinkLabel.Location = new System.Drawing.Point(11, 71);
    this.resetUriLinkLabel.Name = "defaultSatellitesOrbitalElementsUri";
    this.resetUriLinkLabel.Size = new System.Drawing.Size(262, 13);
    this.resetUriLinkLabel.TabIndex = 57;
    this.resetUriLinkLabel.TabStop = true;
    this.resetUriLinkLabel.Text = "Ime.xml";
    // Right-aligned text keeps the link at the right edge as the anchored label widens.
    this.resetUriLinkLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // Clicking the link resets SatellitesOrbitalElementsUri to its default through
    // onResetSatellitesOrbitalElements.
    this.resetUriLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.onResetSatellitesOrbitalElements);
    // 
    // orbitalElementsUpdateInterval
    // 
    this.orbitalElementsUpdateInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.orbitalElementsUpdateInterval.Location = new System.Drawing.Point(196, 5);
    // With Maximum 10 and the default Minimum of 0, the box accepts 0 to 10 in steps of 1; setting
    // Value outside that range throws ArgumentOutOfRangeException.
    this.orbitalElementsUpdateInterval.Maximum = new decimal(new int[] {10, 0, 0, 0});
    this.orbitalElementsUpdateInterval.Name = "brightnessThreshold";
    this.orbitalElementsUpdateInterval.Size = new System.Drawing.Size(49, 20);
    this.orbitalElementsUpdateInterval.TabIndex = 58;
    // The starting value of 1 lies within 0 to 10; BeginInit above lets Maximum and Value be set
    // in either order.
    this.orbitalElementsUpdateInterval.Value = new decimal(new int[] {1, 0, 0, 0});
    // 
    // customCDCBrightnessLimit
    // 
    this.customCDCBrightnessLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.customCDCBrightnessLimit.Location = new System.Drawing.Point(205, 49);
    // The same 0 to 10 range applies to the brightness limit; with no decimal places set, it steps
    // in whole numbers.
    this.customCDCBrightnessLimit.Maximum = new decimal(new int[] {10, 0, 0, 0});
    this.customCDCBrightnessLimit.Name = "customCDCBrightnessLimit";
    this.customCDCBrightnessLimit.Size = new System.Drawing.Size(51, 20);
    this.customCDCBrightnessLimit.TabIndex = 2;
    // 
    // useBrightnessLimit
    // 
    this.useBrightnessLimit.AutoSize = true;
    // Shares row y 50 with customCDCBrightnessLimit at y 49, so the check box and the number it
    // enables line up.
    this.useBrightnessLimit.Location = new System.Drawing.Point(10, 50);
    this.useBrightnessLimit.Name = "useBrightnessLimit";
    this.useBrightnessLimit.Size = new System.Drawing.Size(122, 17);
    this.useBrightnessLimit.TabIndex = 3;
    this.useBrightnessLimit.Text = "Iusebrightnesslimit";
    this.useBrightnessLimit.UseVisualStyleBackColor = true;
    // 
    // showCustomCDCBrightnessLimit
    // 
    this.showCustomCDCBrightnessLimit.AutoSize = true;
    // The three check boxes in satellitesPanel stack at y 4, 27 and 50, 23 pixels apart.
    this.showCustomCDCBrightnessLimit.Location = new System.Drawing.Point(10, 27);
    this.showCustomCDCBrightnessLimit.Name = "showCustomCDCBrightnessLimit";
    this.showCustomCDCBrightnessLimit.Size = new System.Drawing.Size(145, 17);
    this.showCustomCDCBrightnessLimit.TabIndex = 2;
    this.showCustomCDCBrightnessLimit.Text = "Ishowcustombrightnesslimit";
    this.showCustomCDCBrightnessLimit.UseVisualStyleBackColor = true;
    // 
    // useSatellitesInformation
    // 
    this.useSatellitesInformation.AutoSize = true;
    this.useSatellitesInformation.Location = new System.Drawing.Point(10, 4);
    this.useSatellitesInformation.Name = "useSatellitesInformation";
    this.useSatellitesInformation.Size = new System.Drawing.Size(90, 17);
    this.useSatellitesInformation.TabIndex = 1;
    this.useSatellitesInformation.Text = "Iusesatellites";
    this.useSatellitesInformation.UseVisualStyleBackColor = true;
    // 
    // satellitesNotLoaded
    // 
    this.satellitesNotLoaded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
    this.satellitesNotLoaded.Controls.Add(this.pictureBox1);
    this.satellitesNotLoaded.Controls.Add(this.label1);
    // At y 325 with height 20 it ends at 345, inside the 350 pixel control and below
    // satellitesPanel, which ends at 284.
    this.satellitesNotLoaded.Location = new System.Drawing.Point(8, 325);
    this.satellitesNotLoaded.Name = "satellitesNotLoaded";
    this.satellitesNotLoaded.Size = new System.Drawing.Size(284, 20);
    this.satellitesNotLoaded.TabIndex = 65;
    // Hidden here; the constructor shows it when the orbital elements are not loaded.
    this.satellitesNotLoaded.Visible = false;
    // 
    // pictureBox1
    // 
    this.pictureBox1.Image = LocalizedResources.GetWarningIcon();
    this.pictureBox1.Location = new System.Drawing.Point(3, 1);
    this.pictureBox1.Name = "pictureBox1";
    this.pictureBox1.Size = new System.Drawing.Size(16, 16);
    this.pictureBox1.TabIndex = 64;
    this.pictureBox1.TabStop = false;
    // 
    // label1
    // 
    this.label1.AutoSize = true;
    this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
    this.label1.Location = new System.Drawing.Point(21, 3);
    this.label1.Name = "label1";
    this.label1.Size = new System.Drawing.Size(187, 13);
    this.label1.TabIndex = 63;
    this.label1.Text = "Isatellitesnotloadedyet";
    // 
    // satellitesReduceInformationSizeLabel
    // 
    this.satellitesReduceInformationSizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.satellitesReduceInformationSizeLabel.AutoSize = true;
    this.satellitesReduceInformationSizeLabel.Location = new System.Drawing.Point(257, 51);
    this.satellitesReduceInformationSizeLabel.Name = "satellitesReduceInformationSizeLabel";
    this.satellitesReduceInformationSizeLabel.Size = new System.Drawing.Size(15, 13);
    this.satellitesReduceInformationSizeLabel.TabIndex = 64;
    // The V label sits to the right of customCDCBrightnessLimit, which ends at x 256 (205 + 51).
    this.satellitesReduceInformationSizeLabel.Text = "V";
    // 
    // SatellitesOptions
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    // Added to the control directly, not to satellitesPanel, so the strip stays enabled when
    // Satellites turns the panel off.
    this.Controls.Add(this.satellitesNotLoaded);
    this.Controls.Add(this.satellitesPanel);
    this.Controls.Add(this.showSatellitesCheckBox);
    this.Name = "SatellitesOptions";
    this.Size = new System.Drawing.Size(300, 350);
    // ResumeLayout(false) turns layout back on without running it, and PerformLayout then lays out
    // each container once.
    this.satellitesPanel.ResumeLayout(false);
    this.satellitesPanel.PerformLayout();
    this.satelliteOrbitalElementsGroupBox.ResumeLayout(false);
    this.satelliteOrbitalElementsGroupBox.PerformLayout();
    this.satelliteOrbitalElementsOption.ResumeLayout(false);
    this.satelliteOrbitalElementsOption.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)this.orbitalElementsUpdateInterval).EndInit();
    ((System.ComponentModel.ISupportInitialize)this.customCDCBrightnessLimit).EndInit();
    this.satellitesNotLoaded.ResumeLayout(false);
    this.satellitesNotLoaded.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
    this.ResumeLayout(false);
    // The control's own layout runs last, after all of its children have been initialized.
    this.PerformLayout();
  }
  #endregion
}
