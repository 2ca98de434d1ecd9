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

	/// <summary>The program's settings, loaded by Main.</summary>
	public static SelraVia.Options Settings;

	public static Translator Translator;

	public static MainForm MainForm;

	/// <summary>The telescope the program drives, through the ASCOM proxy; Main makes it.</summary>
	public static ASCOMProxyDLL.IASCOMProxy Telescope;

	/// <summary>
	/// Adds a rectangle with rounded corners of the given radius to a path, as one closed figure.
	/// </summary>
	public static void AddRoundedRectangle(System.Drawing.Drawing2D.GraphicsPath path, float x, float y, float width, float height, float radius)
	{
		float d = radius * 2f;
		path.StartFigure();
		path.AddArc(x, y, d, d, 180f, 90f);
		path.AddArc(x + width - d, y, d, d, 270f, 90f);
		path.AddArc(x + width - d, y + height - d, d, d, 0f, 90f);
		path.AddArc(x, y + height - d, d, d, 90f, 90f);
		path.CloseFigure();
	}
}
