/// <summary>
/// The unit of an Interval. The values are the item indexes of StretchSettingsDialog's unit list
/// (degree, arc minute, arc second like hour, minute, second; then day). Hour/Hours and
/// Minute/Minutes are one value each.
/// </summary>
public enum TimeUnit
{
	Hour = 0,
	Hours = 0,
	Minute = 1,
	Minutes = 1,
	Second = 2,
	Day = 3
}
