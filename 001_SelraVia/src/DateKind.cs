/// <summary>
/// What a time control or the time dialog shows. DateTime, DateAndTime and Local are one value
/// (date and time, in local time), the default of a new control; ShortDate is Date (the date alone).
/// </summary>
public enum DateKind
{
	DateTime = 0,
	DateAndTime = 0,
	Local = 0,
	Date = 1,
	Time = 2,
	MonthYear = 3,
	ShortDate = 1
}
