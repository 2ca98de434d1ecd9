public struct LibrationAngles
{
    public double Longitude;
    public double Latitude;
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
    public double JulianDay;
    public bool IsValid;
    public EclipseType Kind;
    public Hemisphere Reference;
    public double Magnitude;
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
    public double UmbraRadius;
    public double PenumbraRadius;
}
