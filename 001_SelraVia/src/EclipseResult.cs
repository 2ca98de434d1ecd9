/// <summary>
/// Carries an eclipse's Julian day, validity flag, kind, hemisphere and magnitude together.
/// </summary>
public struct EclipseResult
{
    public double JulianDay;
    public bool IsValid;
    public EclipseType Kind;
    public Hemisphere Reference;
    public double Magnitude;
}
