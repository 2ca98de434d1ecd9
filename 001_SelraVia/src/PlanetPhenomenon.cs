/// <summary>
/// Phenomena of a planet seen from the Earth, whose times AstronomyMath finds.
/// </summary>
public enum PlanetPhenomenon
{
	InferiorConjunction,
	SuperiorConjunction,
	GreatestEasternElongation,
	GreatestWesternElongation,
	Opposition,
	Conjunction,
	Perihelion,
	Aphelion,
	EasternElongation = GreatestEasternElongation,
	WesternElongation = GreatestWesternElongation
}
