using System;
using SelraVia.Core.Coordinates;

/// <summary>
/// Heliocentric ecliptic positions of the major planets, referred to the mean ecliptic and
/// equinox of the date, in degrees and AU. The planets move on Keplerian orbits whose elements
/// change linearly with time (E. M. Standish, JPL, "Keplerian Elements for Approximate Positions
/// of the Major Planets", table for 1800-2050; errors of seconds to a few arcminutes, largest for
/// Jupiter and Saturn); the Earth is the Earth-Moon barycentre less the Moon's share.
/// </summary>
public static class HeliocentricCalculator
{
	/// <summary>
	/// Per planet (Mercury..Pluto, the Earth-Moon barycentre for the Earth): a (AU), e, i, L, ϖ, Ω
	/// (degrees, J2000 ecliptic) at J2000.0 and their rates per Julian century.
	/// </summary>
	private static readonly double[,] Elements = new double[,]
	{
		{ 0.38709927, 0.20563593, 7.00497902, 252.25032350, 77.45779628, 48.33076593,
		  0.00000037, 0.00001906, -0.00594749, 149472.67411175, 0.16047689, -0.12534081 },
		{ 0.72333566, 0.00677672, 3.39467605, 181.97909950, 131.60246718, 76.67984255,
		  0.00000390, -0.00004107, -0.00078890, 58517.81538729, 0.00268329, -0.27769418 },
		{ 1.00000261, 0.01671123, -0.00001531, 100.46457166, 102.93768193, 0.0,
		  0.00000562, -0.00004392, -0.01294668, 35999.37244981, 0.32327364, 0.0 },
		{ 1.52371034, 0.09339410, 1.84969142, -4.55343205, -23.94362959, 49.55953891,
		  0.00001847, 0.00007882, -0.00813131, 19140.30268499, 0.44441088, -0.29257343 },
		{ 5.20288700, 0.04838624, 1.30439695, 34.39644051, 14.72847983, 100.47390909,
		  -0.00011607, -0.00013253, -0.00183714, 3034.74612775, 0.21252668, 0.20469106 },
		{ 9.53667594, 0.05386179, 2.48599187, 49.95424423, 92.59887831, 113.66242448,
		  -0.00125060, -0.00050991, 0.00193609, 1222.49362201, -0.41897216, -0.28867794 },
		{ 19.18916464, 0.04725744, 0.77263783, 313.23810451, 170.95427630, 74.01692503,
		  -0.00196176, -0.00004397, -0.00242939, 428.48202785, 0.40805281, 0.04240589 },
		{ 30.06992276, 0.00859048, 1.77004347, -55.12002969, 44.96476227, 131.78422574,
		  0.00026291, 0.00005105, 0.00035372, 218.45945325, -0.32241464, -0.00508664 },
		{ 39.48211675, 0.24882730, 17.14001206, 238.92903833, 224.06891629, 110.30393684,
		  -0.00031596, 0.00005170, 0.00004818, 145.20780515, -0.04062942, -0.01183482 }
	};

	/// <summary>Mass of the Earth-Moon system over the Moon's mass.</summary>
	private const double EarthMoonMassRatio = 82.300568;

	private const double KilometresPerAU = 149597870.691;

	public static CrdsHeliocentrical ComputeHeliocentric(PlanetId planet, double jd)
	{
		double t = (jd - 2451545.0) / 36525.0;
		int p = (int)planet - 1;
		double a = Elements[p, 0] + Elements[p, 6] * t;
		double e = Elements[p, 1] + Elements[p, 7] * t;
		double i = AstronomyMath.DegreesToRadians(Elements[p, 2] + Elements[p, 8] * t);
		double l = Elements[p, 3] + Elements[p, 9] * t;
		double perihelion = Elements[p, 4] + Elements[p, 10] * t;
		double node = AstronomyMath.DegreesToRadians(Elements[p, 5] + Elements[p, 11] * t);
		double omega = AstronomyMath.DegreesToRadians(perihelion) - node;
		double m = AstronomyMath.DegreesToRadians(Normalize(l - perihelion));

		// Kepler's equation by Newton's method.
		double eccentricAnomaly = m + e * Math.Sin(m);
		for (int k = 0; k < 30; k++)
		{
			double step = (eccentricAnomaly - e * Math.Sin(eccentricAnomaly) - m) / (1.0 - e * Math.Cos(eccentricAnomaly));
			eccentricAnomaly -= step;
			if (Math.Abs(step) < 1e-12)
			{
				break;
			}
		}
		double xOrbit = a * (Math.Cos(eccentricAnomaly) - e);
		double yOrbit = a * Math.Sqrt(1.0 - e * e) * Math.Sin(eccentricAnomaly);

		double cosW = Math.Cos(omega), sinW = Math.Sin(omega);
		double cosN = Math.Cos(node), sinN = Math.Sin(node);
		double cosI = Math.Cos(i), sinI = Math.Sin(i);
		double x = (cosW * cosN - sinW * sinN * cosI) * xOrbit + (-sinW * cosN - cosW * sinN * cosI) * yOrbit;
		double y = (cosW * sinN + sinW * cosN * cosI) * xOrbit + (-sinW * sinN + cosW * cosN * cosI) * yOrbit;
		double z = (sinW * sinI) * xOrbit + (cosW * sinI) * yOrbit;

		CrdsHeliocentrical result = ToDateEcliptic(x, y, z, jd);
		if (planet == PlanetId.Earth)
		{
			// The barycentre lies 1/82.3 of the way from the Earth to the Moon.
			CrdsEcliptical moon = MoonPositionCalculator.ComputeEclipticPosition(jd);
			double r = moon.Distance / KilometresPerAU / EarthMoonMassRatio;
			double lambda = AstronomyMath.DegreesToRadians(moon.Lambda), beta = AstronomyMath.DegreesToRadians(moon.Beta);
			double lon = AstronomyMath.DegreesToRadians(result.HeliocentricLongitude), lat = AstronomyMath.DegreesToRadians(result.HeliocentricLatitude);
			x = result.Radius * Math.Cos(lat) * Math.Cos(lon) - r * Math.Cos(beta) * Math.Cos(lambda);
			y = result.Radius * Math.Cos(lat) * Math.Sin(lon) - r * Math.Cos(beta) * Math.Sin(lambda);
			z = result.Radius * Math.Sin(lat) - r * Math.Sin(beta);
			result.Radius = Math.Sqrt(x * x + y * y + z * z);
			result.HeliocentricLongitude = Normalize(AstronomyMath.RadiansToDegrees(Math.Atan2(y, x)));
			result.HeliocentricLatitude = AstronomyMath.RadiansToDegrees(Math.Asin(z / result.Radius));
		}
		return result;
	}

	/// <summary>
	/// Turns a rectangular position on the J2000.0 ecliptic (AU) into spherical coordinates on the
	/// mean ecliptic and equinox of jd (Meeus, Astronomical Algorithms, 21.5).
	/// </summary>
	internal static CrdsHeliocentrical ToDateEcliptic(double x, double y, double z, double jd)
	{
		double t = (jd - 2451545.0) / 36525.0;
		double r = Math.Sqrt(x * x + y * y + z * z);
		double lambda0 = Math.Atan2(y, x);
		double beta0 = Math.Asin(z / r);
		double eta = AstronomyMath.DegreesToRadians((47.0029 * t - 0.03302 * t * t + 0.000060 * t * t * t) / 3600.0);
		double pi = AstronomyMath.DegreesToRadians(174.876384 + (-869.8089 * t + 0.03536 * t * t) / 3600.0);
		double p = AstronomyMath.DegreesToRadians((5029.0966 * t + 1.11113 * t * t - 0.000006 * t * t * t) / 3600.0);
		double a = Math.Cos(eta) * Math.Cos(beta0) * Math.Sin(pi - lambda0) - Math.Sin(eta) * Math.Sin(beta0);
		double b = Math.Cos(beta0) * Math.Cos(pi - lambda0);
		double c = Math.Cos(eta) * Math.Sin(beta0) + Math.Sin(eta) * Math.Cos(beta0) * Math.Sin(pi - lambda0);
		CrdsHeliocentrical result;
		result.HeliocentricLongitude = Normalize(AstronomyMath.RadiansToDegrees(p + pi - Math.Atan2(a, b)));
		result.HeliocentricLatitude = AstronomyMath.RadiansToDegrees(Math.Asin(c));
		result.Radius = r;
		return result;
	}

	internal static double Normalize(double degrees)
	{
		degrees %= 360.0;
		return degrees < 0.0 ? degrees + 360.0 : degrees;
	}
}
