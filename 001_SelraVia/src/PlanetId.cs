/// <summary>
/// Major planets numbered from the Sun outwards, as SkyModel.Planets indexes them.
/// </summary>
public enum PlanetId
{
	Mercury = 1,
	Venus = 2,
	Earth = 3,
	Mars = 4,
	Jupiter = 5,
	Saturn = 6,
	Uranus = 7,
	Neptune = 8,
	Pluto = 9
}
