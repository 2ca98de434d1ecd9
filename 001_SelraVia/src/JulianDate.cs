/// <summary>
/// Структура для хранения координат
/// </summary>
public struct JulianDate
{
	/// <summary>
	/// These are three doubles, and a default instance holds zero in each.
	/// </summary>
	public double X;
	public double Y;
	public double Z;

}
