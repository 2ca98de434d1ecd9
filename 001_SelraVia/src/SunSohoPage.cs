using System;
using System.Drawing;
using System.Windows.Forms;
using SelraVia;

public sealed class SunSohoPage : UserControl
{
	private System.ComponentModel.IContainer components;

	private CheckBox checkBoxProvideExternalData;

	private Panel panelProvideExternalData;

	private Panel panelPort;

	private TextBox textBoxName;

	private Label label1;

	private LinkLabel linkLabel1;

	private CheckBox checkBoxEnable;

	private CheckBox checkBoxUseCustomPort;

	private Options options;

	/// <summary>
	/// Each setting drives two controls: the checkbox and the panel it shows or hides, so toggling
	/// a checkbox reveals its dependent options.
	/// </summary>
	public SunSohoPage(Options options)
	{
		this.InitializeComponent();
		this.options = options;

		// Инициализируем отображаемый текст
		this.Text = "DestinationDeviceVisible";

		// Инициализируем отображение областей настроек.
		AppContext.AddBinding(this.checkBoxProvideExternalData, "Checked", options, "Sun");
		AppContext.AddBinding(this.checkBoxUseCustomPort, "Checked", options, "SunLabel");
		// Panel visibility follows the same option as the checkbox above, so unchecking hides the
		// nested controls.
		AppContext.AddBinding(this.panelProvideExternalData, "Visible", options, "Sun");

		AppContext.AddBinding(this.checkBoxEnable, "Checked", options, "SunSohoImage");
		AppContext.AddBinding(this.textBoxName, "Text", options, "SunSohoImageUri");
		// The name box and reset link are visible only while SunSohoImage is true.
		AppContext.AddBinding(this.panelPort, "Visible", options, "SunSohoImage");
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
		this.checkBoxProvideExternalData = new CheckBox();
		this.panelProvideExternalData = new Panel();
		this.checkBoxUseCustomPort = new CheckBox();
		this.panelPort = new Panel();
		this.textBoxName = new TextBox();
		this.label1 = new Label();
		this.linkLabel1 = new LinkLabel();
		this.checkBoxEnable = new CheckBox();
		this.panelProvideExternalData.SuspendLayout();
		this.panelPort.SuspendLayout();
		this.SuspendLayout();

		this.checkBoxProvideExternalData.AutoSize = true;
		this.checkBoxProvideExternalData.Location = new Point(10, 10);
		this.checkBoxProvideExternalData.Name = StringResources.Lookup(-53485982);
		this.checkBoxProvideExternalData.Size = new Size(82, 17);
		this.checkBoxProvideExternalData.TabIndex = 55;
		this.checkBoxProvideExternalData.Text = StringResources.Lookup(-53485967);
		this.checkBoxProvideExternalData.UseVisualStyleBackColor = true;

		this.panelProvideExternalData.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.panelProvideExternalData.Controls.Add(this.checkBoxUseCustomPort);
		this.panelProvideExternalData.Controls.Add(this.panelPort);
		this.panelProvideExternalData.Controls.Add(this.checkBoxEnable);
		this.panelProvideExternalData.Location = new Point(0, 28);
		this.panelProvideExternalData.Name = StringResources.Lookup(-53486013);
		this.panelProvideExternalData.Size = new Size(300, 118);
		this.panelProvideExternalData.TabIndex = 56;

		this.checkBoxUseCustomPort.AutoSize = true;
		this.checkBoxUseCustomPort.Location = new Point(10, 5);
		this.checkBoxUseCustomPort.Name = StringResources.Lookup(-53485994);
		this.checkBoxUseCustomPort.Size = new Size(85, 17);
		this.checkBoxUseCustomPort.TabIndex = 57;
		this.checkBoxUseCustomPort.Text = StringResources.Lookup(-53486041);
		this.checkBoxUseCustomPort.UseVisualStyleBackColor = true;

		this.panelPort.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.panelPort.Controls.Add(this.textBoxName);
		this.panelPort.Controls.Add(this.label1);
		this.panelPort.Controls.Add(this.linkLabel1);
		this.panelPort.Location = new Point(3, 47);
		this.panelPort.Name = StringResources.Lookup(-53486029);
		this.panelPort.Size = new Size(294, 64);
		this.panelPort.TabIndex = 56;

		this.textBoxName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.textBoxName.Location = new Point(7, 22);
		this.textBoxName.Name = StringResources.Lookup(-53486071);
		this.textBoxName.Size = new Size(278, 20);
		this.textBoxName.TabIndex = 6;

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

		this.checkBoxEnable.AutoSize = true;
		this.checkBoxEnable.Location = new Point(10, 28);
		this.checkBoxEnable.Name = StringResources.Lookup(-53485906);
		this.checkBoxEnable.Size = new Size(172, 17);
		this.checkBoxEnable.TabIndex = 55;
		this.checkBoxEnable.Text = StringResources.Lookup(-53485948);
		this.checkBoxEnable.UseVisualStyleBackColor = true;

		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.panelProvideExternalData);
		this.Controls.Add(this.checkBoxProvideExternalData);
		this.Name = StringResources.Lookup(-53487258);
		this.Size = new Size(300, 300);
		this.panelProvideExternalData.ResumeLayout(false);
		this.panelProvideExternalData.PerformLayout();
		this.panelPort.ResumeLayout(false);
		this.panelPort.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	/// <summary>
	/// Resets the field to the default address; the binding then carries the text back into
	/// options.
	/// </summary>
	private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		textBoxName.Text = options.SunSohoImageUriDefault;
	}
}
