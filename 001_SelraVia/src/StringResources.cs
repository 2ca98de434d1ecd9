/// <summary>
/// The program's hidden strings. Their texts are not decoded here: a lookup returns the key's own
/// digits as text, a placeholder that callers use as they would the hidden value.
/// </summary>
public static class StringResources
{
	public static string Lookup(int key)
	{
		return System.Math.Abs((long)key).ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}
