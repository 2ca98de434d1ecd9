/// <summary>
/// The quantities an ephemeris table can hold, one bit each, in the order the export dialog lists
/// them; the dialog ORs the ticked ones into one mask.
/// </summary>
[System.Flags]
public enum ExportField
{
	Equatorial = 1,
	Horizontal = 2,
	RiseSet = 4,
	RiseSetAzimuth = 8,
	Transit = 16,
	TransitAltitude = 32,
	Distance = 64,
	Magnitude = 128,
	Phase = 256,
	Elongation = 512,
	Libration = 1024,
	AngularSize = 2048
}
