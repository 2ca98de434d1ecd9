/// <summary>
/// Plain holder for six orbital elements. No units or ranges are enforced.
/// </summary>
public sealed class RiseTransitSet {
  public double SemiMajorAxis;
  public double Eccentricity;
  public double Inclination;
  public double NodeLongitude;
  public double PerihelionArgument;
  public double MeanAnomaly;

  public RiseTransitSet() {
  }
}
