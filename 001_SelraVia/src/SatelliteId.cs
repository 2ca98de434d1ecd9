/// <summary>
/// Phenomena of a planet seen from the Earth, whose times AstronomyMath finds.
/// </summary>
public enum SatelliteId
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
