/*
 * Sun settings page built from nested panels whose visibility follows Options. panelSun follows
 * Sun and holds the label checkbox, the SOHO image checkbox and panelSunSohoImage with the address
 * box and reset link. All state goes through AppContext.AddBinding except the link, which writes
 * the default address into the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraVia;

public sealed class SunSohoPage : UserControl
{
	private System.ComponentModel.IContainer components;

	private CheckBox checkBoxSun;

	private Panel panelSun;

	private Panel panelSunSohoImage;

	private TextBox textBoxSunSohoImageUri;

	private Label label1;

	private LinkLabel linkLabel1;

	private CheckBox checkBoxSunSohoImage;

	private CheckBox checkBoxSunLabel;

	private Options options;

	public SunSohoPage(Options options)
	{
		this.InitializeComponent();
		this.options = options;

		// Инициализируем отображаемый текст
		this.Text = "DestinationDeviceVisible";

		// Инициализируем отображение областей настроек.
		AppContext.AddBinding(this.checkBoxSun, "Checked", options, "Sun");
		AppContext.AddBinding(this.checkBoxSunLabel, "Checked", options, "SunLabel");
		// Since Sun also hides panelSun, clearing it hides the image panel too, whatever
		// SunSohoImage holds.
		AppContext.AddBinding(this.panelSun, "Visible", options, "Sun");

		AppContext.AddBinding(this.checkBoxSunSohoImage, "Checked", options, "SunSohoImage");
		AppContext.AddBinding(this.textBoxSunSohoImageUri, "Text", options, "SunSohoImageUri");
		// The address box and reset link are visible only while SunSohoImage is true.
		AppContext.AddBinding(this.panelSunSohoImage, "Visible", options, "SunSohoImage");
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.checkBoxSun = new CheckBox();
		this.panelSun = new Panel();
		this.checkBoxSunLabel = new CheckBox();
		this.panelSunSohoImage = new Panel();
		this.textBoxSunSohoImageUri = new TextBox();
		this.label1 = new Label();
		this.linkLabel1 = new LinkLabel();
		this.checkBoxSunSohoImage = new CheckBox();
		this.panelSun.SuspendLayout();
		this.panelSunSohoImage.SuspendLayout();
		this.SuspendLayout();

		this.checkBoxSun.AutoSize = true;
		this.checkBoxSun.Location = new Point(10, 10);
		this.checkBoxSun.Name = StringResources.Lookup(-53485982);
		this.checkBoxSun.Size = new Size(82, 17);
		this.checkBoxSun.TabIndex = 55;
		this.checkBoxSun.Text = StringResources.Lookup(-53485967);
		this.checkBoxSun.UseVisualStyleBackColor = true;

		this.panelSun.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.panelSun.Controls.Add(this.checkBoxSunLabel);
		this.panelSun.Controls.Add(this.panelSunSohoImage);
		this.panelSun.Controls.Add(this.checkBoxSunSohoImage);
		this.panelSun.Location = new Point(0, 28);
		this.panelSun.Name = StringResources.Lookup(-53486013);
		this.panelSun.Size = new Size(300, 118);
		this.panelSun.TabIndex = 56;

		this.checkBoxSunLabel.AutoSize = true;
		this.checkBoxSunLabel.Location = new Point(10, 5);
		this.checkBoxSunLabel.Name = StringResources.Lookup(-53485994);
		this.checkBoxSunLabel.Size = new Size(85, 17);
		this.checkBoxSunLabel.TabIndex = 57;
		this.checkBoxSunLabel.Text = StringResources.Lookup(-53486041);
		this.checkBoxSunLabel.UseVisualStyleBackColor = true;

		this.panelSunSohoImage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.panelSunSohoImage.Controls.Add(this.textBoxSunSohoImageUri);
		this.panelSunSohoImage.Controls.Add(this.label1);
		this.panelSunSohoImage.Controls.Add(this.linkLabel1);
		this.panelSunSohoImage.Location = new Point(3, 47);
		this.panelSunSohoImage.Name = StringResources.Lookup(-53486029);
		this.panelSunSohoImage.Size = new Size(294, 64);
		this.panelSunSohoImage.TabIndex = 56;

		this.textBoxSunSohoImageUri.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.textBoxSunSohoImageUri.Location = new Point(7, 22);
		this.textBoxSunSohoImageUri.Name = StringResources.Lookup(-53486071);
		this.textBoxSunSohoImageUri.Size = new Size(278, 20);
		this.textBoxSunSohoImageUri.TabIndex = 6;

		this.label1.AutoSize = true;
		this.label1.Location = new Point(4, 6);
		this.label1.Name = StringResources.Lookup(-53485849);
		this.label1.Size = new Size(98, 13);
		this.label1.TabIndex = 53;
		this.label1.Text = StringResources.Lookup(-53485827);

		this.linkLabel1.ActiveLinkColor = SystemColors.ControlText;
		this.linkLabel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.linkLabel1.LinkColor = Color.RoyalBlue;
		this.linkLabel1.Location = new Point(118, 46);
		this.linkLabel1.Name = StringResources.Lookup(-53485877);
		this.linkLabel1.Size = new Size(170, 13);
		this.linkLabel1.TabIndex = 52;
		this.linkLabel1.TabStop = true;
		this.linkLabel1.Text = StringResources.Lookup(-53519437);
		this.linkLabel1.TextAlign = ContentAlignment.TopRight;
		this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);

		this.checkBoxSunSohoImage.AutoSize = true;
		this.checkBoxSunSohoImage.Location = new Point(10, 28);
		this.checkBoxSunSohoImage.Name = StringResources.Lookup(-53485906);
		this.checkBoxSunSohoImage.Size = new Size(172, 17);
		this.checkBoxSunSohoImage.TabIndex = 55;
		this.checkBoxSunSohoImage.Text = StringResources.Lookup(-53485948);
		this.checkBoxSunSohoImage.UseVisualStyleBackColor = true;

		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.panelSun);
		this.Controls.Add(this.checkBoxSun);
		this.Name = StringResources.Lookup(-53487258);
		this.Size = new Size(300, 300);
		this.panelSun.ResumeLayout(false);
		this.panelSun.PerformLayout();
		this.panelSunSohoImage.ResumeLayout(false);
		this.panelSunSohoImage.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Changes only the text box; options is not set directly here.
		textBoxSunSohoImageUri.Text = options.SunSohoImageUriDefault;
	}
}
