/*
 * Extends CelestialPoint with a Magnitude value; the constructor sets nothing.
 */
using SelraVia.Core.Points;

public class MagnitudePoint : CelestialPoint
{
    public float Magnitude;

    public MagnitudePoint()
    {

    }
}
