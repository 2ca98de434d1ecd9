/// <summary>
/// Umbra and penumbra radii of a shadow, in the caller's unit.
/// </summary>
public struct ShadowGeometry
{
    public double UmbraRadius;
    public double PenumbraRadius;
}
