/// <summary>
/// Rise, transit and set of a body in one day (Julian days), the rise and set azimuths and the
/// transit altitude (degrees), as AstronomyMath.FindRiseSetEvents gives them.
/// </summary>
public sealed class OrbitalElements2 {
  public double Rise;
  public double Transit;
  public double Set;
  public double TransitAltitude;
  public double RiseAzimuth;
  public double SetAzimuth;

  public OrbitalElements2() {
  }
}
