/// <summary>
/// Дата: год, месяц, день
/// </summary>
public struct BodyRecord
{
	/// <summary>
	/// A default instance holds zero for year, month and day.
	/// </summary>
	public int Year;
	public int Month;
	public int Day;
}
