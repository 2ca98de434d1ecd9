using System;
using System.IO;
using System.Windows.Forms;

public static class Program
{
	/// <summary>
	/// Sets the shared objects going in the order the code needs them, runs the licence check and
	/// then the main window.
	/// </summary>
	[STAThread]
	static void Main()
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);

		AppContext.ApplicationPath = Application.StartupPath.TrimEnd(Path.DirectorySeparatorChar);
		AppContext.ApplicationDirectory = AppContext.ApplicationPath + Path.DirectorySeparatorChar;
		AppContext.s_szApplicationPath = AppContext.ApplicationDirectory;

		// The settings' field initialisers read ApplicationPath, so it is set before them.
		AppContext.Settings = new SelraVia.Options();
		AppContext.Settings.Load();

		if (AppContext.Settings.SAOCatalog)
			SaoCatalog.LoadIndex(AppContext.Settings.SAOCatalogPath);
		if (AppContext.Settings.Tycho2Catalog)
			Tycho2Catalog.LoadIndex(AppContext.Settings.Tycho2CatalogPath);
		DssImages.LoadDssImages();

		AppContext.Translator = new Translator();
		// A missing file leaves the built-in texts.
		AppContext.Translator.LoadTranslations(AppContext.ApplicationPath + @"\Data\" + AppContext.Settings.Language + ".txt");

		ProgressForm splash = new ProgressForm();
		splash.Show();
		splash.UpdateProgress(null, AppContext.Translator.Translate("Std_Calc"), 0);
		Application.DoEvents();
		LoadSky();
		splash.OnDone(null, EventArgs.Empty);

		AppContext.Telescope = new ASCOMProxyDLL.ASCOMProxy();
		AppContext.Telescope.TelescopeID = AppContext.Settings.TelescopeID;

		AppContext.MainForm = new MainForm();

		LicenseGuard.CheckLicense();
		// Application.Exit() before Application.Run does nothing, so an expired state ends here.
		if (LicenseGuard.GetLicenseState() == LicenseMode.LICT_EXPIRED)
			return;

		Application.Run(AppContext.MainForm);

		AppContext.Settings.TelescopeID = AppContext.Telescope.TelescopeID;
		AppContext.Settings.Save();
		AppContext.Telescope.Disconnect();
	}

	/// <summary>
	/// Builds the sky: SkyModel first, then its loaders in the order the code needs them (the point
	/// groups and the star catalogue before the rest), then the positions for now. The paths come
	/// from the options where they name them, else from the Data folder.
	/// </summary>
	public static void LoadSky()
	{
		SelraVia.Options settings = AppContext.Settings;
		string data = AppContext.ApplicationPath + @"\Data\";

		SkyModel.Initialize();
		SkyModel.LoadMilkyWay(data + "milkyway.txt");
		SkyModel.LoadStarCatalog(data + "bsc5.dat");
		SkyModel.LoadNameTables(data + "greek.txt");
		SkyModel.LoadNamesById(data + "starnames.txt");
		SkyModel.LoadPairs(data + "conlines.txt");
		SkyModel.LoadConstellations(data + "constellations.txt");
		SkyModel.LoadConstellationBorders(data + "borders.txt");
		SkyModel.LoadMultipleStars(data + "multiple.txt");
		SkyModel.LoadDeepSky(data + "ngc.dat", data + "ic.dat");
		SkyModel.LoadLabels(data + "ngcnames.txt");
		SkyModel.LoadAsteroids(settings.AsteroidsOrbitalElementsFile);
		SkyModel.LoadComets(settings.CometsOrbitalElementsFile);
		SkyModel.LoadMeteors(data + "meteors.txt");
		SkyModel.UpdateSatelliteElements();
		SkyModel.LoadSatellites(settings.SatellitesOrbitalElementsFile, data + "satmag.txt");
		SkyModel.LoadMarsFeatures(data + "marsfeatures.txt");
		SkyModel.LoadMoonFeatures(data + "moonfeatures.txt");
		SkyModel.LoadHorizonProfile(settings.LocalHorizonFile);
		SkyModel.LoadVariableStars(data + "periodic.csv");
		SkyModel.LoadTelescopes(data + "telescopes.txt");
		SkyModel.LoadEyepieces(data + "eyepieces.txt");
		SkyModel.SetJulianDay(settings.SystemJulianDay);
	}
}
