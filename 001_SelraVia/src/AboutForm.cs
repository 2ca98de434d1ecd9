/*
 * Fills an About dialog when it is built: a logo, the product name, a three-part version string,
 * license and website text, and a Credits tab loaded from a COPYING file next to the executable.
 * Links clicked on the website label or inside the credits text go to the main form's browser
 * opener, and the OK button closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public sealed class AboutForm : Form
{
	private IContainer components;
	private Button btnOK;
	private TabControl tabControl1;
	private TabPage tabPageOne;
	private Label lblProductName;
	private Label lblVersion;
	private PictureBox logo;
	private Label lblLicenseValue;
	private LinkLabel lblProductInternet;
	private TabPage tabPageTwo;
	private RichTextBox rtxtCredits;

	public AboutForm()
	{
		InitializeComponent();

		logo.Image = SkyChartRenderer.LoadSkyImage("SkyV1.Ribbon.apply.png");
		lblProductName.Text = Application.ProductName;

		string[] version = Application.ProductVersion.Split('.');
		lblVersion.Text = string.Format(StringResources.Lookup(-53493349), version[0], version[1], version[2], StringResources.Lookup(-53493645));

		lblLicenseValue.Text = StringResources.Lookup(-53493695);
		lblProductInternet.Text = LocalizedResources.LoadStringResource10();

		// Load COPYING file for the credits
		try
		{
			// Any exception while loading leaves the Credits tab empty, and the link handler is
			// then never attached.
			rtxtCredits.LoadFile(Path.Combine(Application.StartupPath, "COPYING"));
			rtxtCredits.LinkClicked += HandleLinkClicked;
		}
		catch (Exception exception)
		{
		}
	}

    /// <summary>
    /// Releases the resources used by the Form.
    /// </summary>
    /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
			components.Dispose();

		base.Dispose(disposing);
	}

    
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
	private void InitializeComponent()
	{
        this.btnOK = new Button();
        this.tabControl1 = new TabControl();
        this.tabPageOne = new TabPage();
        this.lblProductName = new Label();
        this.lblVersion = new Label();
        this.logo = new PictureBox();
        this.lblLicenseValue = new Label();
        this.lblProductInternet = new LinkLabel();
        this.tabPageTwo = new TabPage();
        this.rtxtCredits = new RichTextBox();
        this.tabControl1.SuspendLayout();
        this.tabPageOne.SuspendLayout();
        ((ISupportInitialize)(this.logo)).BeginInit();
        this.tabPageTwo.SuspendLayout();
        this.SuspendLayout();
        // 
        // btnOK
        // 
        this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.btnOK.Location = new Point(340, 215);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new Size(78, 25);
        this.btnOK.TabIndex = 54;
        this.btnOK.Text = "OK";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new EventHandler(this.HandleOkClick);
        // 
        // tabControl1
        // 
        this.tabControl1.Controls.Add(this.tabPageOne);
        this.tabControl1.Controls.Add(this.tabPageTwo);
        this.tabControl1.Location = new Point(6, 3);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new Size(415, 206);
        this.tabControl1.TabIndex = 56;
        // 
        // tabPageOne
        // 
        this.tabPageOne.Controls.Add(this.lblProductName);
        this.tabPageOne.Controls.Add(this.lblVersion);
        this.tabPageOne.Controls.Add(this.logo);
        this.tabPageOne.Controls.Add(this.lblLicenseValue);
        this.tabPageOne.Controls.Add(this.lblProductInternet);
        this.tabPageOne.Location = new Point(4, 22);
        this.tabPageOne.Name = "tabPageOne";
        this.tabPageOne.Padding = new Padding(3);
        this.tabPageOne.Size = new Size(407, 180);
        this.tabPageOne.TabIndex = 0;
        this.tabPageOne.Text = StringResources.Lookup(-53493479);
        this.tabPageOne.UseVisualStyleBackColor = true;
        // 
        // lblProductName
        // 
        this.lblProductName.AutoSize = true;
        this.lblProductName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
        this.lblProductName.Location = new Point(6, 136);
        this.lblProductName.Name = StringResources.Lookup(-53493267);
        this.lblProductName.Size = new Size(110, 13);
        this.lblProductName.TabIndex = 55;
        this.lblProductName.Text = StringResources.Lookup(-53493267);
        // 
        // lblVersion
        // 
        this.lblVersion.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        this.lblVersion.Location = new Point(253, 136);
        this.lblVersion.Name = StringResources.Lookup(-53532843);
        this.lblVersion.Size = new Size(148, 13);
        this.lblVersion.TabIndex = 56;
        this.lblVersion.Text = StringResources.Lookup(-53532843);
        this.lblVersion.TextAlign = ContentAlignment.TopRight;
        // 
        // logo
        // 
        this.logo.Dock = DockStyle.Top;
        this.logo.Location = new Point(3, 3);
        this.logo.Name = "logo";
        this.logo.Size = new Size(401, 120);
        this.logo.TabIndex = 54;
        this.logo.TabStop = false;
        // 
        // lblLicenseValue
        // 
        this.lblLicenseValue.AutoSize = true;
        this.lblLicenseValue.Location = new Point(6, 156);
        this.lblLicenseValue.Name = StringResources.Lookup(-53493298);
        this.lblLicenseValue.Size = new Size(61, 13);
        this.lblLicenseValue.TabIndex = 57;
        this.lblLicenseValue.Text = StringResources.Lookup(-53493298);
        // 
        // lblProductInternet
        // 
        this.lblProductInternet.ActiveLinkColor = SystemColors.ControlText;
        this.lblProductInternet.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        this.lblProductInternet.LinkColor = Color.RoyalBlue;
        this.lblProductInternet.Location = new Point(208, 156);
        this.lblProductInternet.Name = "lblProductInternet";
        this.lblProductInternet.Size = new Size(193, 13);
        this.lblProductInternet.TabIndex = 58;
        this.lblProductInternet.TabStop = true;
        this.lblProductInternet.Text = "linkLabel1";
        this.lblProductInternet.TextAlign = ContentAlignment.TopRight;
        this.lblProductInternet.LinkClicked += new LinkLabelLinkClickedEventHandler(this.GoToProductWebsite);
        // 
        // tabPageTwo
        // 
        this.tabPageTwo.Controls.Add(this.rtxtCredits);
        this.tabPageTwo.Location = new Point(4, 22);
        this.tabPageTwo.Name = "tabPageTwo";
        this.tabPageTwo.Padding = new Padding(3);
        this.tabPageTwo.Size = new Size(407, 180);
        this.tabPageTwo.TabIndex = 1;
        this.tabPageTwo.Text = "Credits";
        this.tabPageTwo.UseVisualStyleBackColor = true;
        // 
        // rtxtCredits
        // 
        this.rtxtCredits.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                    | AnchorStyles.Left)
                    | AnchorStyles.Right)));
        this.rtxtCredits.BackColor = SystemColors.Window;
        this.rtxtCredits.BorderStyle = BorderStyle.FixedSingle;
        this.rtxtCredits.Location = new Point(3, 3);
        this.rtxtCredits.Name = "rtxtCredits";
        this.rtxtCredits.ReadOnly = true;
        this.rtxtCredits.ScrollBars = RichTextBoxScrollBars.Vertical;
        this.rtxtCredits.Size = new Size(401, 174);
        this.rtxtCredits.TabIndex = 1;
        this.rtxtCredits.Text = "";
        // 
        // AboutForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(426, 248);
        this.Controls.Add(this.tabControl1);
        this.Controls.Add(this.btnOK);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FormAbout";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringResources.Lookup(-53493479);
        this.tabControl1.ResumeLayout(false);
        this.tabPageOne.ResumeLayout(false);
        this.tabPageOne.PerformLayout();
        ((ISupportInitialize)(this.logo)).EndInit();
        this.tabPageTwo.ResumeLayout(false);
        this.ResumeLayout(false);
	}

	private void GoToProductWebsite(object sender, LinkLabelLinkClickedEventArgs e)
	{
		AppContext.MainForm.OpenInInternetBrowser(lblProductInternet.Text);
	}

	private void HandleOkClick(object sender, EventArgs e)
	{
		Close();
	}

	private static void HandleLinkClicked(object sender, LinkClickedEventArgs e)
	{
		AppContext.MainForm.OpenInInternetBrowser(e.LinkText);
	}
}
