/// <summary>
/// A celestial point that also carries one numeric value alongside its position.
/// </summary>
public sealed class AnnotatedPoint : SelraVia.Core.Points.CelestialPoint
{
    public double Value;
}
