/// <summary>
/// The sky colour schemes. The renderer, ViewSchema and RadioOptionsPanel name the same four values
/// differently: Day is ViewSchema's default (black) set, shown at night and the first radio button;
/// DayLowContrast is White, the blue daylight sky Day blends into; NightRed is Press, the printable
/// black-on-white set with legend and star marks (second radio, Fenberex); ApertureModeEdit is Dark,
/// the dark-red night-vision set (third radio, Http).
/// </summary>
public enum SchemaKind
{
	Day = 0,
	DayLowContrast = 1,
	NightRed = 2,
	ApertureModeEdit = 3,

	White = DayLowContrast,
	Press = NightRed,
	Dark = ApertureModeEdit,
	Fenberex = NightRed,
	Http = ApertureModeEdit
}
