/// <summary>
/// Kind of eclipse searched for: of the Moon (lunar) or of the Sun (solar).
/// </summary>
public enum ApsisType
{
	Lunar,
	Solar
}
