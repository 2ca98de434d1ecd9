/*
 * Shows the program's name and version from a ProgramUpdate, its new features and fixed bugs in a
 * read-only text box, and a checkbox for checking updates at start. The checkbox is loaded from
 * AppContext.Settings in the constructor and written back, with a save, only when the form closes
 * with a changed value. The link and the extra button both open the same address.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraVia;

public sealed class AboutForm2 : Form
{
	private System.ComponentModel.IContainer components;

	private Label label1;

	protected LinkLabel websiteLink;

	private TextBox textBoxInfo;

	private Button buttonOK;

	private Button buttonOpenPreviousVersion;

	private Label labelInfo;

	private PictureBox pictureBox;

	private CheckBox checkBoxCheckUpdatesOnStart;

	public AboutForm2(ProgramUpdate programUpdate)
	{
		this.InitializeComponent();
		this.checkBoxCheckUpdatesOnStart.Checked = AppContext.Settings.CheckUpdatesOnStart;

		// Инициализируем локализованный текст.
		AppContext.Translator.Translate(this);
		this.pictureBox.Image = AppContext.MainForm.Icon.ToBitmap();
		this.labelInfo.Text = (System.Windows.Forms.Application.ProductName + " v" + programUpdate.ProgramVersion);
		this.websiteLink.Text = LocalizedResources.LoadStringResource10();
		string text = string.Empty;
		// With features A and B and no bugs, the text is the translated header, then tab-dash
		// lines for A and B, then one empty line. A section with no items adds nothing, so with
		// neither the box is empty.
		if (programUpdate.NewFeatures.Count > 0)
		{
			text += (AppContext.Translator.Translate("NewFeatures") + System.Environment.NewLine);
			foreach (string feature in programUpdate.NewFeatures)
			{
				text = ((text + "\t- ") + feature + System.Environment.NewLine);
			}
			text += System.Environment.NewLine;
		}
		if (programUpdate.FixedBugs.Count > 0)
		{
			text = (text + AppContext.Translator.Translate("FixedBugs") + System.Environment.NewLine);
			foreach (string bug in programUpdate.FixedBugs)
			{
				text = ((text + "\t- ") + bug + System.Environment.NewLine);
			}
		}
		this.textBoxInfo.Text = text;

		// Обновляем локализованный текст.
		AppContext.Translator.Translate(this);
	}

	private void websiteLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		AppContext.MainForm.OpenInInternetBrowser(LocalizedResources.LoadStringResource10());
	}

	private void buttonOpenPreviousVersion_Click(object sender, EventArgs e)
	{
		this.Close();
		// The handler never reads its event args, so passing null is harmless.
		this.websiteLink_LinkClicked(sender, null);
	}

	private void AboutForm2_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (AppContext.Settings.CheckUpdatesOnStart != this.checkBoxCheckUpdatesOnStart.Checked)
		{
			AppContext.Settings.CheckUpdatesOnStart = this.checkBoxCheckUpdatesOnStart.Checked;
			AppContext.Settings.Save();
		}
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
		this.label1 = new Label();
		this.websiteLink = new LinkLabel();
		this.textBoxInfo = new TextBox();
		this.buttonOK = new Button();
		this.buttonOpenPreviousVersion = new Button();
		this.labelInfo = new Label();
		this.pictureBox = new PictureBox();
		this.checkBoxCheckUpdatesOnStart = new CheckBox();
		((System.ComponentModel.ISupportInitialize)this.pictureBox).BeginInit();
		this.SuspendLayout();

		this.label1.AutoSize = true;
		this.label1.Font = new Font(StringResources.Lookup(-53519007), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
		this.label1.Location = new Point(8, 9);
		this.label1.Name = StringResources.Lookup(-53487488);
		this.label1.Size = new Size(201, 13);
		this.label1.TabIndex = 0;
		this.label1.Text = StringResources.Lookup(-53487460);

		this.websiteLink.ActiveLinkColor = SystemColors.ControlText;
		this.websiteLink.AutoSize = true;
		this.websiteLink.LinkColor = Color.RoyalBlue;
		this.websiteLink.Location = new Point(8, 28);
		this.websiteLink.Name = StringResources.Lookup(-53486769);
		this.websiteLink.Size = new Size(97, 13);
		this.websiteLink.TabIndex = 54;
		this.websiteLink.TabStop = true;
		this.websiteLink.Text = StringResources.Lookup(-53486754);
		this.websiteLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.websiteLink_LinkClicked);

		this.textBoxInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.textBoxInfo.Location = new Point(11, 68);
		this.textBoxInfo.Multiline = true;
		this.textBoxInfo.Name = StringResources.Lookup(-53486799);
		this.textBoxInfo.ReadOnly = true;
		this.textBoxInfo.ScrollBars = ScrollBars.Vertical;
		this.textBoxInfo.Size = new Size(368, 255);
		this.textBoxInfo.TabIndex = 55;

		this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.buttonOK.DialogResult = DialogResult.OK;
		this.buttonOK.Location = new Point(312, 331);
		this.buttonOK.Name = StringResources.Lookup(-53520496);
		this.buttonOK.Size = new Size(67, 25);
		this.buttonOK.TabIndex = 56;
		this.buttonOK.Text = StringResources.Lookup(-53520799);
		this.buttonOK.UseVisualStyleBackColor = true;

		this.buttonOpenPreviousVersion.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.buttonOpenPreviousVersion.AutoSize = true;
		this.buttonOpenPreviousVersion.Location = new Point(215, 331);
		this.buttonOpenPreviousVersion.Name = StringResources.Lookup(-53486836);
		this.buttonOpenPreviousVersion.Size = new Size(91, 25);
		this.buttonOpenPreviousVersion.TabIndex = 57;
		this.buttonOpenPreviousVersion.Text = StringResources.Lookup(-53486822);
		this.buttonOpenPreviousVersion.UseVisualStyleBackColor = true;
		this.buttonOpenPreviousVersion.Click += new EventHandler(this.buttonOpenPreviousVersion_Click);

		this.labelInfo.AutoSize = true;
		this.labelInfo.Font = new Font(StringResources.Lookup(-53520389), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 204);
		this.labelInfo.Location = new Point(9, 49);
		this.labelInfo.Name = StringResources.Lookup(-53532843);
		this.labelInfo.Size = new Size(84, 16);
		this.labelInfo.TabIndex = 58;
		this.labelInfo.Text = StringResources.Lookup(-53486607);

		this.pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.pictureBox.Location = new Point(347, 9);
		this.pictureBox.Name = StringResources.Lookup(-53486654);
		this.pictureBox.Size = new Size(32, 32);
		this.pictureBox.TabIndex = 59;
		this.pictureBox.TabStop = false;

		this.checkBoxCheckUpdatesOnStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.checkBoxCheckUpdatesOnStart.AutoSize = true;
		this.checkBoxCheckUpdatesOnStart.Location = new Point(11, 336);
		this.checkBoxCheckUpdatesOnStart.Name = StringResources.Lookup(-53533693);
		this.checkBoxCheckUpdatesOnStart.Size = new Size(91, 17);
		this.checkBoxCheckUpdatesOnStart.TabIndex = 60;
		this.checkBoxCheckUpdatesOnStart.Text = StringResources.Lookup(-53533666);
		this.checkBoxCheckUpdatesOnStart.UseVisualStyleBackColor = true;

		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(392, 366);
		this.Controls.Add(this.checkBoxCheckUpdatesOnStart);
		this.Controls.Add(this.pictureBox);
		this.Controls.Add(this.labelInfo);
		this.Controls.Add(this.buttonOpenPreviousVersion);
		this.Controls.Add(this.buttonOK);
		this.Controls.Add(this.textBoxInfo);
		this.Controls.Add(this.websiteLink);
		this.Controls.Add(this.label1);
		this.MinimumSize = new Size(400, 300);
		this.Name = StringResources.Lookup(-53486640);
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = StringResources.Lookup(-53486640);
		this.FormClosing += new FormClosingEventHandler(this.AboutForm2_FormClosing);
		((System.ComponentModel.ISupportInitialize)this.pictureBox).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
