/// <summary>
/// The four beginnings of the seasons (northern hemisphere names).
/// </summary>
public enum SeasonId
{
	VernalEquinox,
	SummerSolstice,
	AutumnalEquinox,
	WinterSolstice,
	Spring = VernalEquinox,
	Summer = SummerSolstice,
	Autumn = AutumnalEquinox,
	Winter = WinterSolstice
}
