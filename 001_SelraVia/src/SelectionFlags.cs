/// <summary>
/// The event groups of SkyModel.GetEvents, one bit each. The members, in the order the range
/// report lists them, take the groups in the order GetEvents checks them; the comments say which
/// group each bit selects. All fifteen bits together are 32767 (the event log passes 65535).
/// </summary>
[System.Flags]
public enum SelectionFlags
{
	/// <summary>Moon phases.</summary>
	NewMoon = 1,
	/// <summary>Lunar perigee and apogee.</summary>
	HalfMoon = 2,
	/// <summary>Extremes of the Moon's libration.</summary>
	FullMoon = 16,
	/// <summary>Conjunctions of the Moon with the planets.</summary>
	NoMoon = 4,
	/// <summary>Conjunctions of the Moon with the highlighted stars.</summary>
	NewMoonNS = 8,
	/// <summary>Planet conjunctions, oppositions and greatest elongations.</summary>
	FullMoonNS = 32,
	/// <summary>Stationary points of the planets.</summary>
	NewMoonNS_c = 64,
	/// <summary>Magnitude extremes of the planets.</summary>
	FullMoonNS_c = 128,
	/// <summary>Equinoxes and solstices.</summary>
	NewMoonLimNS = 256,
	/// <summary>The Earth's perihelion and aphelion.</summary>
	FullMoonLimNS = 512,
	/// <summary>Solar and lunar eclipses.</summary>
	NewMoonLimNS_c = 1024,
	/// <summary>Maxima of the variable stars of SkyModel.VariableStars.</summary>
	FullMoonLimNS_c = 2048,
	/// <summary>Meteor shower begin, maximum and end.</summary>
	DecNorthMax = 4096,
	/// <summary>Asteroid conjunctions and oppositions.</summary>
	DecSouthMax = 8192,
	/// <summary>Comet perihelia.</summary>
	DecZeroCrossing = 16384
}
