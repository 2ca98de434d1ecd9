/// <summary>
/// Solar and lunar eclipse kinds; Undefined, being zero, is the default value.
/// </summary>
public enum EclipseType
{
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
