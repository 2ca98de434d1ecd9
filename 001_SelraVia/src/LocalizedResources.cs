using System.Drawing;

/// <summary>
/// The program's embedded art and fixed texts. The art is missing from the sources, so every bitmap
/// is a blank placeholder; the hidden texts are placeholders made of their resource number.
/// </summary>
public static class LocalizedResources
{
	private static Bitmap Placeholder()
	{
		return new Bitmap(16, 16);
	}

	public static Image GetWarningIcon() { return Placeholder(); }
	public static Bitmap LoadBitmapResource01() { return Placeholder(); }
	public static Bitmap LoadBitmapResource02() { return Placeholder(); }
	public static Bitmap LoadBitmapResource03() { return Placeholder(); }
	public static Bitmap LoadBitmapResource04() { return Placeholder(); }
	public static Bitmap LoadBitmapResource05() { return Placeholder(); }
	public static Bitmap LoadBitmapResource08() { return Placeholder(); }
	public static Bitmap LoadBitmapResource09() { return Placeholder(); }
	public static Bitmap LoadBitmapResource13() { return Placeholder(); }
	public static Bitmap LoadBitmapResource15() { return Placeholder(); }
	public static Bitmap LoadBitmapResource16() { return Placeholder(); }
	public static Bitmap LoadBitmapResource17() { return Placeholder(); }
	public static Bitmap LoadBitmapResource18() { return Placeholder(); }
	public static Bitmap LoadBitmapResource19() { return Placeholder(); }
	public static Bitmap LoadBitmapResource20() { return Placeholder(); }
	public static Bitmap LoadBitmapResource21() { return Placeholder(); }
	public static Bitmap LoadBitmapResource22() { return Placeholder(); }
	public static Bitmap LoadBitmapResource24() { return Placeholder(); }
	public static Bitmap LoadBitmapResource26() { return Placeholder(); }

	/// <summary>Name of a sky image file under images/ (placeholder).</summary>
	public static string LoadStringResource05() { return "05"; }
	/// <summary>Name of a sky image file under images/ (placeholder).</summary>
	public static string LoadStringResource06() { return "06"; }

	/// <summary>The registry key that holds the licence value and the stored options.</summary>
	public static string LoadStringResource07() { return @"HKEY_CURRENT_USER\Software\SelraVia"; }

	/// <summary>The activation site address (placeholder).</summary>
	public static string LoadStringResource08() { return "08"; }
	/// <summary>The program's web address (placeholder).</summary>
	public static string LoadStringResource10() { return "10"; }
}
