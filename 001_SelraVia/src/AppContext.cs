/// <summary>
/// The program's shared objects, set by Main. It is a global class and shadows System.AppContext.
/// </summary>
public static partial class AppContext
{
	/// <summary>The program's folder, without a trailing separator.</summary>
	public static string ApplicationPath;

	/// <summary>The program's folder, with its trailing separator.</summary>
	public static string ApplicationDirectory;

	/// <summary>The program's folder as the licence code reads it (with its trailing separator).</summary>
	public static string s_szApplicationPath;

	public static Translator Translator;

	public static MainForm MainForm;

	/// <summary>The telescope driver proxy; RA and Dec in degrees.</summary>
	public static ASCOMProxyDLL.IASCOMProxy Telescope;
}
