/*
 * Groups two double values: an absolute magnitude and a slope parameter.
 */
namespace SelraVia.Core {
    public struct AsteroidMagnitudeParameters {
        public double AbsoluteMagnitude;
        public double SlopeParameter;
    }

}
