/*
 * Copies the setup of Program.Main into AppContext once, guarded by started: it sets the paths,
 * settings and translator, loads the sky, then creates the telescope proxy and the main form.
 */
using System.IO;

/// <summary>
/// Sets up AppContext the way Program.Main does, once for all tests.
/// </summary>
static class TestProgram
{
	private static bool started;

	public static void Start()
	{
		if (started)
			return;
		started = true;
		string folder = Path.GetDirectoryName(typeof(AppContext).Assembly.Location);
		AppContext.ApplicationPath = folder;
		AppContext.ApplicationDirectory = folder + Path.DirectorySeparatorChar;
		AppContext.s_szApplicationPath = AppContext.ApplicationDirectory;
		AppContext.Settings = new SelraVia.Options();
		AppContext.Translator = new Translator();
		Program.LoadSky();
		AppContext.Telescope = new ASCOMProxyDLL.ASCOMProxy();
		AppContext.MainForm = new MainForm();
	}
}
