/*
 * Builds the main window in code and wires it to the shared state in AppContext and SkyModel. The
 * constructor translates the controls and binds the toolbar, the status strip and the chart
 * toggles to options in AppContext.Settings. The sky's Julian day flows both ways: the time
 * control sets SkyModel, and SkyModel's date event updates the control, keeps a followed target
 * centred and repaints. Settings changes and telescope events only repaint the chart, and dialogs
 * opened from the menus go through ShowForm, which disposes them.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using SelraVia;
using SelraVia.Core.Coordinates;

/// <summary>
/// The program's main window: the menu, the toolbar with the time and the chart's toggles, the
/// sky chart and the status strip.
/// </summary>
public sealed class MainForm : Form
{
	private MenuStrip mainMenu;
	private ToolStripMenuItem fileMenu;
	private ToolStripMenuItem skyMenu;
	private ToolStripMenuItem objectMenu;
	private ToolStripMenuItem toolsMenu;
	private ToolStripMenuItem telescopeMenu;
	private ToolStripMenuItem settingsMenu;
	private ToolStripMenuItem helpMenu;
	private ToolStrip toolStrip;
	private ToolStripHostItem timeItem;
	private ToolStripButton clockButton;
	private StatusStrip statusStrip;
	private ToolStripStatusLabel statusLabel;
	/// <summary>
	/// Ticks once a second on the UI thread while Run is checked, and each tick steps the time
	/// forward by one time-flow interval.
	/// </summary>
	private Timer clock;

	/// <summary>The sky chart.</summary>
	public SkyView SkyMap;

	/// <summary>The register item, shown by the licence check while the program is not registered.</summary>
	public ToolStripMenuItem Ok;

	public MainForm()
	{
		// The controls must exist before the translator walks them and before the bindings below
		// attach to them.
		InitializeComponent();
		AppContext.Translator.Translate(this);
		AppContext.AddBinding(this.toolStrip, "Visible", AppContext.Settings, "Toolbar");
		AppContext.AddBinding(this.statusStrip, "Visible", AppContext.Settings, "StatusBar");

		TimeDisplayControl time = this.timeItem.GetHostedControl();
		time.SetTimeFormat(DateKind.DateTime);
		time.SetJulianDate(SkyModel.GetJulianDay());
		// Comparing first means an equal date is never set again; if setting the control from
		// OnDateChanged raises this event, the check stops the date from going round in a loop.
		time.AddValueChanged((s, e) => { if (time.GetJulianDate() != SkyModel.GetJulianDay()) SkyModel.SetJulianDay(time.GetJulianDate()); });
		SkyModel.SubscribeDateChanged(this.OnDateChanged);

		// Focus is given on Shown, once the chart is visible and can take it; the event log then
		// opens modally if the option asks for it.
		this.Shown += (s, e) => { this.SkyMap.Focus(); if (AppContext.Settings.ShowEventsOnStart) ShowForm(new EventLogForm()); };
		AppContext.Settings.PropertyChanged += (s, e) => this.SkyMap.Invalidate();
		AppContext.Telescope.OnTelescopeMoving += (ra, dec) => this.SkyMap.Invalidate();
		AppContext.Telescope.OnTelescopeConnected += (s, e) => this.SkyMap.Invalidate();
		AppContext.Telescope.OnTelescopeDisconnected += (s, e) => this.SkyMap.Invalidate();
		// The three telescope events above only repaint the chart, while driver messages appear as
		// a warning box.
		AppContext.Telescope.OnMessageThrown += message => MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}

	/// <summary>Opens an address in the system's browser.</summary>
	public void OpenInInternetBrowser(string url)
	{
		try
		{
			// A failure, such as no handler for the address, is shown to the user and not thrown.
			System.Diagnostics.Process.Start(url);
		}
		catch (Exception e)
		{
			MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}

	/// <summary>Shows a text in the status strip.</summary>
	public void SetText(string text)
	{
		this.statusLabel.Text = text;
	}

	/// <summary>Centres the chart on a position.</summary>
	public void ShowPosition(CrdsEquatorial position)
	{
		this.SkyMap.Renderer.SetCenterEquatorial(position);
		this.SkyMap.Invalidate();
	}

	/// <summary>Opens the information on the selected object.</summary>
	public void ShowObjectInfo()
	{
		MagnitudePoint selected = this.SkyMap.Renderer.GetSelectedObject();
		if (selected != null)
			using (CelestialInfoForm form = new CelestialInfoForm(selected))
				form.ShowDialog(this);
	}

	/// <summary>
	/// Asks for the survey images folder, keeps it in the options and reloads the image list from
	/// it, then repaints the sky.
	/// </summary>
	public void ChooseImagesFolder(object sender, EventArgs e)
	{
		using (FolderBrowserDialog dialog = new FolderBrowserDialog())
		{
			dialog.SelectedPath = AppContext.Settings.DSSImagesPath;
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			AppContext.Settings.DSSImagesPath = dialog.SelectedPath;
		}
		// LoadDssImages only appends, so the images of the old folder go first.
		DssImages.GetImages().Clear();
		DssImages.LoadDssImages();
		this.SkyMap.Invalidate();
	}

	/// <summary>Shows the release notes of a program update file the user picks.</summary>
	private void ShowReleaseNotes()
	{
		using (OpenFileDialog dialog = new OpenFileDialog())
		{
			dialog.Filter = "XML (*.xml)|*.xml";
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			// Load may return null, and then nothing is shown.
			ProgramUpdate update = ProgramUpdate.Load(dialog.FileName);
			if (update != null)
				ShowForm(new AboutForm2(update));
		}
	}

	/// <summary>The time control follows the sky's date, and a followed object stays in the centre.</summary>
	private void OnDateChanged(object sender, EventArgs e)
	{
		this.timeItem.GetHostedControl().SetJulianDate(SkyModel.GetJulianDay());
		this.SkyMap.Renderer.TrackTarget(this.SkyMap.Renderer.GetTargetObject());
		this.SkyMap.Invalidate();
	}

	private void StepTime(int direction)
	{
		// Example: a time flow worth 0.5 days at JD 2451545.0 gives 2451545.5 for direction 1 and
		// 2451544.5 for -1.
		SkyModel.SetJulianDay(SkyModel.GetJulianDay() + direction * SkyModel.GetTimeFlow().ToDays());
	}

	private void ChooseTimeStep()
	{
		using (StretchSettingsDialog dialog = new StretchSettingsDialog(SkyModel.GetTimeFlow()))
			if (dialog.ShowDialog(this) == DialogResult.OK)
				SkyModel.SetTimeFlow(dialog.GetInterval());
	}

	private void FindObject()
	{
		using (ObjectSearchForm form = new ObjectSearchForm(false))
		{
			if (form.ShowDialog(this) != DialogResult.OK || form.GetSelection() == null)
				return;
			// Catalogue stars come from the search without a position.
			MagnitudePoint selection = form.GetSelection();
			// The selection is passed by ref, so the chart goes to whatever UpdatePosition leaves
			// in it for the current date.
			SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref selection);
			this.SkyMap.Renderer.GoToObject(selection, true);
			this.SkyMap.Invalidate();
		}
	}

	private void GoToCoordinates()
	{
		using (CoordinateEditDialog dialog = new CoordinateEditDialog(this.SkyMap.Renderer.GetCenterPoint().Equatorial, true))
			if (dialog.ShowDialog(this) == DialogResult.OK)
				this.ShowPosition(dialog.GetEquatorialCoords());
	}

	private void AddTrack()
	{
		// The dialog opens on the selected object, over one day from the sky's date; for example,
		// JD 2451545.0 to 2451546.0.
		EphemerisOptions options = new EphemerisOptions();
		options.Body = this.SkyMap.Renderer.GetSelectedObject();
		options.StartTime = SkyModel.GetJulianDay();
		options.EndTime = options.StartTime + 1.0;
		using (DateRangeDialog dialog = new DateRangeDialog(options))
		{
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			options = dialog.GetOptions();
			// The track is computed into options before it joins SkyModel.Tracks, and the chart is
			// then repainted to show it.
			SkyModel.UpdateTrack(ref options);
			SkyModel.Tracks.Add(options);
			this.SkyMap.Invalidate();
		}
	}

	private void ChooseLocation()
	{
		using (ObserverLocationForm form = new ObserverLocationForm())
			form.ShowDialog(this);
		// Setting the location raises nothing, so the sky is computed again for the new place.
		SkyModel.SetJulianDay(SkyModel.GetJulianDay());
		// The telescope gets the location even when the dialog was cancelled.
		SetTelescopeLocation();
	}

	/// <summary>Connects the telescope and gives it the observer's place.</summary>
	private void ConnectTelescope()
	{
		AppContext.Telescope.Connect();
		SetTelescopeLocation();
	}

	/// <summary>The driver counts longitude east-positive, the observer west-positive.</summary>
	private static void SetTelescopeLocation()
	{
		Observer location = AppContext.Settings.Location;
		// Example: a site 2.35 degrees east is held as -2.35 and sent as 2.35.
		AppContext.Telescope.SetLocation(location.GetLatitude(), -location.GetLongitude(), location.GetHeight());
	}

	/// <summary>Slews to the selected object, or syncs the telescope on it; positions in degrees.</summary>
	private void AimTelescope(bool sync)
	{
		MagnitudePoint selected = this.SkyMap.Renderer.GetSelectedObject();
		if (selected == null)
			return;
		if (sync)
			AppContext.Telescope.Calibrate(selected.Equatorial.Alpha, selected.Equatorial.Delta);
		else
			AppContext.Telescope.Slew(selected.Equatorial.Alpha, selected.Equatorial.Delta);
	}

	private void Print()
	{
		using (PrintDocument document = new PrintDocument())
		using (PrintDialog dialog = new PrintDialog())
		{
			// The renderer's handler draws each page the document asks for.
			document.PrintPage += this.SkyMap.Renderer.PrintPage;
			dialog.Document = document;
			dialog.UseEXDialog = true;
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			try
			{
				// Only an invalid printer is reported here; other printing errors propagate.
				document.Print();
			}
			catch (InvalidPrinterException e)
			{
				MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
	}

	private void SaveImage()
	{
		using (SaveFileDialog dialog = new SaveFileDialog())
		{
			dialog.Filter = "PNG (*.png)|*.png";
			// Cancel writes nothing, and the rendered image is disposed once it is saved.
			if (dialog.ShowDialog(this) == DialogResult.OK)
				using (System.Drawing.Image image = this.SkyMap.Renderer.RenderToImage())
					image.Save(dialog.FileName, ImageFormat.Png);
		}
	}

	private static void ShowForm(Form form)
	{
		// The using disposes the form once its modal loop ends, and AppContext.MainForm owns it.
		using (form)
			form.ShowDialog(AppContext.MainForm);
	}

	private static ToolStripMenuItem Item(string name, string text, EventHandler click)
	{
		ToolStripMenuItem item = new ToolStripMenuItem(text, null, click);
		item.Name = name;
		return item;
	}

	private static ToolStripMenuItem Menu(string name, string text, params ToolStripItem[] items)
	{
		ToolStripMenuItem menu = new ToolStripMenuItem(text);
		menu.Name = name;
		menu.DropDownItems.AddRange(items);
		return menu;
	}

	/// <summary>A toolbar toggle bound to a boolean option.</summary>
	private static BindableToolStripButton Toggle(string option, string text)
	{
		BindableToolStripButton button = new BindableToolStripButton();
		button.Name = "toggle" + option;
		button.Text = text;
		button.ToolTipText = option;
		button.CheckOnClick = true;
		// The option must name a boolean property of AppContext.Settings; the binding keeps the
		// button's check mark and that option in step.
		AppContext.AddBinding(button, "Checked", AppContext.Settings, option);
		return button;
	}

	/// <summary>
	/// The register item starts hidden. The Object menu's items are enabled only while something is
	/// selected, checked each time the menu opens. The clock runs while Run is checked. The chart
	/// is added first so that, docking in reverse order, the strips take their edges and the chart
	/// fills the rest.
	/// </summary>
	private void InitializeComponent()
	{
		this.SkyMap = new SkyView();
		this.Ok = Item("registerMenuItem", "&Register...", (s, e) => LicenseGuard.ShowActivationForm());
		this.Ok.Visible = false;

		this.fileMenu = Menu("fileMenu", "&File",
			Item("printMenuItem", "&Print...", (s, e) => this.Print()),
			Item("saveImageMenuItem", "&Save image...", (s, e) => this.SaveImage()),
			new ToolStripSeparator(),
			Item("exitMenuItem", "E&xit", (s, e) => this.Close()));
		this.skyMenu = Menu("skyMenu", "S&ky",
			Item("findMenuItem", "&Find...", (s, e) => this.FindObject()),
			Item("goToMenuItem", "&Go to coordinates...", (s, e) => this.GoToCoordinates()),
			Item("followMenuItem", "F&ollow selected", (s, e) => { this.SkyMap.Renderer.TrackTarget(this.SkyMap.Renderer.GetSelectedObject()); this.SkyMap.Invalidate(); }),
			new ToolStripSeparator(),
			Item("timeStepMenuItem", "&Time step...", (s, e) => this.ChooseTimeStep()),
			Item("nowMenuItem", "&Now", (s, e) => SkyModel.SetJulianDay(AppContext.Settings.SystemJulianDay)));
		this.objectMenu = Menu("objectMenu", "&Object",
			Item("infoMenuItem", "&Information...", (s, e) => this.ShowObjectInfo()),
			Item("ephemerisMenuItem", "&Ephemeris...", (s, e) => ShowForm(new EphemerisExportForm(this.SkyMap.Renderer.GetSelectedObject()))),
			Item("trackMenuItem", "&Track...", (s, e) => this.AddTrack()));
		this.objectMenu.DropDownOpening += (s, e) =>
		{
			foreach (ToolStripItem item in this.objectMenu.DropDownItems)
				item.Enabled = this.SkyMap.Renderer.GetSelectedObject() != null;
		};
		this.toolsMenu = Menu("toolsMenu", "&Tools",
			Item("eventsMenuItem", "&Events...", (s, e) => ShowForm(new EventLogForm())),
			Item("rangeReportMenuItem", "Events in a &range...", (s, e) => ShowForm(new TimeRangeReportForm())),
			Item("moonCalendarMenuItem", "&Moon calendar...", (s, e) => ShowForm(new MoonCalendarForm())),
			Item("moonChartMenuItem", "&Jupiter's moons...", (s, e) => ShowForm(new MoonChartForm())),
			Item("tracksMenuItem", "T&racks...", (s, e) => { ShowForm(new ItemListForm2(SkyModel.Tracks)); this.SkyMap.Invalidate(); }),
			Item("imagesMenuItem", "Survey &images...", (s, e) => { ShowForm(new ImageListForm()); this.SkyMap.Invalidate(); }),
			Item("catalogReportMenuItem", "&Catalogue report...", (s, e) => ShowForm(new SkyChartForm())));
		this.telescopeMenu = Menu("telescopeMenu", "Tele&scope",
			Item("telescopeChooseMenuItem", "&Choose...", (s, e) => AppContext.Telescope.ChooseTelescope()),
			Item("telescopeConnectMenuItem", "C&onnect", (s, e) => this.ConnectTelescope()),
			Item("telescopeDisconnectMenuItem", "&Disconnect", (s, e) => AppContext.Telescope.Disconnect()),
			Item("telescopeSetupMenuItem", "&Setup...", (s, e) => AppContext.Telescope.ShowTelescopeOptions()),
			Item("telescopeSlewMenuItem", "S&lew to selected", (s, e) => this.AimTelescope(false)),
			Item("telescopeSyncMenuItem", "S&ync on selected", (s, e) => this.AimTelescope(true)),
			Item("telescopeAbortMenuItem", "&Abort slew", (s, e) => AppContext.Telescope.AbortSlewing()),
			Item("telescopeInfoMenuItem", "&Information...", (s, e) => ShowForm(new TelescopeInfoForm())));
		// Cancel puts the settings back without events, so the sky is repainted after the dialog.
		this.settingsMenu = Menu("settingsMenu", "Se&ttings",
			Item("locationMenuItem", "&Location...", (s, e) => this.ChooseLocation()),
			Item("optionsMenuItem", "&Options...", (s, e) => { ShowForm(new OptionsDialog(AppContext.Settings)); this.SkyMap.Invalidate(); }));
		this.helpMenu = Menu("helpMenu", "&Help",
			Item("aboutMenuItem", "&About...", (s, e) => ShowForm(new AboutForm())),
			Item("releaseNotesMenuItem", "Release &notes...", (s, e) => this.ShowReleaseNotes()),
			this.Ok);
		this.mainMenu = new MenuStrip();
		this.mainMenu.Name = "mainMenu";
		this.mainMenu.Items.AddRange(new ToolStripItem[] { this.fileMenu, this.skyMenu, this.objectMenu, this.toolsMenu, this.telescopeMenu, this.settingsMenu, this.helpMenu });

		this.timeItem = new ToolStripHostItem();
		this.clock = new Timer();
		this.clock.Interval = 1000;
		this.clock.Tick += (s, e) => this.StepTime(1);
		this.clockButton = new ToolStripButton("Run", null, (s, e) => this.clock.Enabled = this.clockButton.Checked);
		this.clockButton.Name = "clockButton";
		this.clockButton.CheckOnClick = true;
		this.toolStrip = new ToolStrip();
		this.toolStrip.Name = "toolStrip";
		this.toolStrip.Items.AddRange(new ToolStripItem[]
		{
			this.timeItem,
			new ToolStripButton("<", null, (s, e) => this.StepTime(-1)) { Name = "stepBackButton" },
			new ToolStripButton("Now", null, (s, e) => SkyModel.SetJulianDay(AppContext.Settings.SystemJulianDay)) { Name = "nowButton" },
			new ToolStripButton(">", null, (s, e) => this.StepTime(1)) { Name = "stepForwardButton" },
			this.clockButton,
			new ToolStripSeparator(),
			Toggle("Ground", "Ground"),
			Toggle("Atmosphere", "Sky"),
			Toggle("ConstellLines", "Lines"),
			Toggle("ConstellLabels", "Names"),
			Toggle("ConstellBorders", "Borders"),
			Toggle("GridEquatorial", "Grid"),
			Toggle("DeepSkies", "Deep sky"),
			Toggle("Satellites", "Satellites")
		});

		this.statusLabel = new ToolStripStatusLabel();
		this.statusLabel.Name = "statusLabel";
		this.statusStrip = new StatusStrip();
		this.statusStrip.Name = "statusStrip";
		this.statusStrip.Items.Add(this.statusLabel);

		this.SkyMap.Dock = DockStyle.Fill;
		this.SkyMap.Name = "skyMap";

		this.ClientSize = new System.Drawing.Size(1000, 700);
		this.Controls.Add(this.SkyMap);
		this.Controls.Add(this.statusStrip);
		this.Controls.Add(this.toolStrip);
		this.Controls.Add(this.mainMenu);
		this.MainMenuStrip = this.mainMenu;
		this.Name = "MainForm";
		this.Text = "SelraVia";
		this.StartPosition = FormStartPosition.CenterScreen;
	}
}
