/// <summary>
/// The precession angles from one epoch to another, as AstronomyMath.PrecessionAnglesBetween
/// gives them.
/// </summary>
public struct JulianDate
{
	/// <summary>
	/// These are three doubles, and a default instance holds zero in each.
	/// </summary>
	public double Zeta;
	public double Z;
	public double Theta;

}
