/// <summary>
/// The Moon's apsides: nearest to (perigee) and farthest from (apogee) the Earth.
/// </summary>
public enum ConjunctionKind
{
	Perigee,
	Apogee
}
