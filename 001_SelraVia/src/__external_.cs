public struct LibrationAngles
{
    public double First;
    public double Second;
}

public delegate void MessageCallback(bool success, string message);

public enum EclipseType
{
    /// <summary>
    /// Undefined is 0, so a default EclipseResult has this kind.
    /// </summary>
    Undefined,
    SolarNoncentral,
    SolarPartial,
    SolarCentralTotal,
    SolarCentralAnnular,
    SolarCentralAnnularTotal,
    LunarUmbralTotal,
    LunarUmbralPartial,
    LunarPenumbral
}

public struct EclipseResult
{
    public double Magnitude;
    public bool IsValid;
    public EclipseType Kind;
    public Hemisphere Reference;
    public double Duration;
}

public enum Hemisphere
{
    /// <summary>
    /// Equatorial is 0, so a default EclipseResult.Reference reads Equatorial.
    /// </summary>
    Equatorial,
    Northern,
    Southern
}

public struct ShadowGeometry
{
    public double X;
    public double Y;
}
