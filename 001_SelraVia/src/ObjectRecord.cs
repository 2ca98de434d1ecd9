/// <summary>
/// A named feature on a planet's or the Moon's surface: name, kind and planetographic
/// latitude and longitude in degrees.
/// </summary>
public class ObjectRecord
{
	public string Name;
	public string Kind;
	public double Latitude;
	public double Longitude;

	public ObjectRecord()
	{
	}
}
