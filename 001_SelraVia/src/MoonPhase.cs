/// <summary>
/// The principal phases of the Moon, in order through the lunation.
/// </summary>
public enum MoonPhase
{
	NewMoon,
	FirstQuarter,
	FullMoon,
	LastQuarter,
	New = NewMoon,
	Full = FullMoon,
	ThirdQuarter = LastQuarter
}
