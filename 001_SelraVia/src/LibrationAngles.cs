/// <summary>
/// Holds a pair of libration angles, one in longitude and one in latitude.
/// </summary>
public struct LibrationAngles
{
    public double Longitude;
    public double Latitude;
}
