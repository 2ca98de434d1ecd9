/// <summary>
/// Names a hemisphere, with a separate value for the equatorial case.
/// </summary>
public enum Hemisphere
{
    Equatorial,
    Northern,
    Southern
}
