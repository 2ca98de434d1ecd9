/// <summary>
/// Дата: год, месяц, день
/// </summary>
public struct BodyRecord
{
	/// <summary>
	/// A default instance holds zero in every field.
	/// </summary>
	public int Number;
	public int Latitude;
	public int Value;
}
