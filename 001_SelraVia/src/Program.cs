using System;
using System.IO;
using System.Windows.Forms;

static class Program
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

		AppContext.Translator = new Translator();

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
}
