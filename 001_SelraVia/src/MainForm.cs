using System;
using System.Windows.Forms;

/// <summary>
/// The program's main window: a menu, a status strip and the area that holds the sky view.
/// </summary>
public sealed class MainForm : Form
{
	private MenuStrip mainMenu;
	private ToolStripMenuItem fileMenu;
	private ToolStripMenuItem exitMenuItem;
	private ToolStripMenuItem telescopeMenu;
	private ToolStripMenuItem settingsMenu;
	private ToolStripMenuItem helpMenu;
	private StatusStrip statusStrip;
	private ToolStripStatusLabel statusLabel;
	private Panel skyArea;

	/// <summary>The register item, shown by the licence check while the program is not registered.</summary>
	public ToolStripMenuItem Ok;

	public MainForm()
	{
		InitializeComponent();
		AppContext.Translator.Translate(this);
		AppContext.Settings.PropertyChanged += (s, e) => this.skyArea.Invalidate(true);
		AppContext.Telescope.OnTelescopeMoving += (ra, dec) => this.skyArea.Invalidate(true);
		AppContext.Telescope.OnMessageThrown += message => MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}

	/// <summary>Opens an address in the system's browser.</summary>
	public void OpenInInternetBrowser(string url)
	{
		try
		{
			System.Diagnostics.Process.Start(url);
		}
		catch (Exception e)
		{
			MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}

	/// <summary>Connects the telescope and gives it the observer's place (the driver counts longitude east-positive).</summary>
	private void ConnectTelescope()
	{
		AppContext.Telescope.Connect();
		Observer location = AppContext.Settings.Location;
		AppContext.Telescope.SetLocation(location.GetLatitude(), -location.GetLongitude(), location.GetHeight());
	}

	/// <summary>Shows a text in the status strip.</summary>
	public void SetText(string text)
	{
		this.statusLabel.Text = text;
	}

	/// <summary>
	/// Asks for the survey images folder, keeps it in the options and reloads the image list from
	/// it, then repaints the sky.
	/// </summary>
	public void afy(object sender, EventArgs e)
	{
		using (FolderBrowserDialog dialog = new FolderBrowserDialog())
		{
			dialog.SelectedPath = AppContext.Settings.DSSImagesPath;
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			AppContext.Settings.DSSImagesPath = dialog.SelectedPath;
		}
		// LoadDssImages only appends, so the images of the old folder go first.
		DssImages.GetPages().Clear();
		DssImages.LoadDssImages();
		this.skyArea.Invalidate(true);
	}

	private void InitializeComponent()
	{
		this.mainMenu = new MenuStrip();
		this.fileMenu = new ToolStripMenuItem();
		this.exitMenuItem = new ToolStripMenuItem();
		this.telescopeMenu = new ToolStripMenuItem();
		this.settingsMenu = new ToolStripMenuItem();
		this.helpMenu = new ToolStripMenuItem();
		this.Ok = new ToolStripMenuItem();
		this.statusStrip = new StatusStrip();
		this.statusLabel = new ToolStripStatusLabel();
		this.skyArea = new Panel();
		this.mainMenu.SuspendLayout();
		this.statusStrip.SuspendLayout();
		this.SuspendLayout();

		this.mainMenu.Items.AddRange(new ToolStripItem[] { this.fileMenu, this.telescopeMenu, this.settingsMenu, this.helpMenu });
		this.mainMenu.Name = "mainMenu";

		this.fileMenu.DropDownItems.AddRange(new ToolStripItem[] { this.exitMenuItem });
		this.fileMenu.Name = "fileMenu";
		this.fileMenu.Text = "&File";

		this.exitMenuItem.Name = "exitMenuItem";
		this.exitMenuItem.Text = "E&xit";
		this.exitMenuItem.Click += (s, e) => this.Close();

		this.telescopeMenu.Name = "telescopeMenu";
		this.telescopeMenu.Text = "&Telescope";
		this.telescopeMenu.DropDownItems.Add("&Choose...", null, (s, e) => AppContext.Telescope.ChooseTelescope()).Name = "telescopeChooseMenuItem";
		this.telescopeMenu.DropDownItems.Add("C&onnect", null, (s, e) => this.ConnectTelescope()).Name = "telescopeConnectMenuItem";
		this.telescopeMenu.DropDownItems.Add("&Disconnect", null, (s, e) => AppContext.Telescope.Disconnect()).Name = "telescopeDisconnectMenuItem";
		this.telescopeMenu.DropDownItems.Add("&Setup...", null, (s, e) => AppContext.Telescope.ShowTelescopeOptions()).Name = "telescopeSetupMenuItem";
		this.telescopeMenu.DropDownItems.Add("&Abort slew", null, (s, e) => AppContext.Telescope.AbortSlewing()).Name = "telescopeAbortMenuItem";
		this.telescopeMenu.DropDownItems.Add("&Information...", null, (s, e) => { using (TelescopeInfoForm form = new TelescopeInfoForm()) form.ShowDialog(this); }).Name = "telescopeInfoMenuItem";

		this.settingsMenu.Name = "settingsMenu";
		this.settingsMenu.Text = "&Settings";
		// Cancel puts the settings back without events, so the sky is repainted after the dialog.
		this.settingsMenu.DropDownItems.Add("&Options...", null, (s, e) => { using (OptionsDialog dialog = new OptionsDialog(AppContext.Settings)) dialog.ShowDialog(this); this.skyArea.Invalidate(true); }).Name = "optionsMenuItem";

		this.helpMenu.DropDownItems.AddRange(new ToolStripItem[] { this.Ok });
		this.helpMenu.Name = "helpMenu";
		this.helpMenu.Text = "&Help";

		this.Ok.Name = "registerMenuItem";
		this.Ok.Text = "&Register...";
		this.Ok.Visible = false;
		this.Ok.Click += (s, e) => LicenseGuard.ShowActivationForm();

		this.statusStrip.Items.AddRange(new ToolStripItem[] { this.statusLabel });
		this.statusStrip.Name = "statusStrip";
		this.statusLabel.Name = "statusLabel";

		this.skyArea.Dock = DockStyle.Fill;
		this.skyArea.BackColor = System.Drawing.Color.Black;
		this.skyArea.Name = "skyArea";

		this.ClientSize = new System.Drawing.Size(1000, 700);
		this.Controls.Add(this.skyArea);
		this.Controls.Add(this.statusStrip);
		this.Controls.Add(this.mainMenu);
		this.MainMenuStrip = this.mainMenu;
		this.Name = "MainForm";
		this.Text = "SelraVia";
		this.StartPosition = FormStartPosition.CenterScreen;

		this.mainMenu.ResumeLayout(false);
		this.mainMenu.PerformLayout();
		this.statusStrip.ResumeLayout(false);
		this.statusStrip.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
