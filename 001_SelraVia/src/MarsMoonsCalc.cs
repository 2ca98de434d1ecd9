using System;
using SelraVia.Core.Coordinates;
using SelraVia.Core.Objects;

/// <summary>
/// Phobos and Deimos on their mean orbits (JPL mean elements, epoch J2000.0, referred to each
/// moon's Laplace plane), seen from the Earth.
/// </summary>
public static class MarsMoonsCalc
{
	/// <summary>Equatorial radius of Mars, km.</summary>
	private const double MarsRadius = 3396.2;

	/// <summary>
	/// Per moon: a (km), e, ω, M at J2000.0, i, Ω (degrees), mean motion (degrees per day), and the
	/// right ascension and declination of its Laplace-plane pole (J2000.0).
	/// </summary>
	private static readonly double[,] Elements = new double[,]
	{
		{ 9376.0, 0.0151, 150.057, 91.059, 1.075, 207.784, 1128.8447569, 317.671, 52.893 },
		{ 23458.0, 0.0002, 260.729, 325.329, 1.788, 24.525, 285.1618790, 316.657, 53.529 }
	};

	/// <summary>
	/// Positions of the two moons (Index 1 Phobos, 2 Deimos) in Mars radii. X points west and Y
	/// north on the sky, Z away from the Earth (positive behind the planet).
	/// </summary>
	/// <param name="jd">Julian day, already less the light time.</param>
	/// <param name="mars">Geocentric ecliptic rectangular position of Mars (AU).</param>
	public static MartianMoon[] ComputeMarsMoons(double jd, CrdsRectangular mars)
	{
		MartianMoon[] moons = new MartianMoon[2];
		for (int i = 0; i < 2; i++)
		{
			moons[i] = new MartianMoon();
			moons[i].Index = i + 1;
			moons[i].Rectangular = MarsMoonsCalc.ProjectMoon(Elements, i, jd, mars, MarsRadius);
		}
		return moons;
	}

	/// <summary>
	/// Places a moon of a row of mean elements (layout as in Elements) on its orbit and projects
	/// it onto the sky plane through the planet, in planet radii.
	/// </summary>
	internal static CrdsRectangular ProjectMoon(double[,] elements, int row, double jd, CrdsRectangular planet, double planetRadius)
	{
		double a = elements[row, 0], e = elements[row, 1];
		double m = AstronomyMath.DegreesToRadians(elements[row, 3] + elements[row, 6] * (jd - 2451545.0));
		// True anomaly to first order in e, then the position in the Laplace plane.
		double u = AstronomyMath.DegreesToRadians(elements[row, 2]) + m + 2.0 * e * Math.Sin(m);
		double r = a * (1.0 - e * Math.Cos(m));
		double inclination = AstronomyMath.DegreesToRadians(elements[row, 4]), node = AstronomyMath.DegreesToRadians(elements[row, 5]);
		double xp = r * (Math.Cos(u) * Math.Cos(node) - Math.Sin(u) * Math.Sin(node) * Math.Cos(inclination));
		double yp = r * (Math.Cos(u) * Math.Sin(node) + Math.Sin(u) * Math.Cos(node) * Math.Cos(inclination));
		double zp = r * Math.Sin(u) * Math.Sin(inclination);
		// Axes of the plane in equatorial coordinates: its ascending node on the equator, the
		// direction 90 degrees further in the plane, and its pole.
		double poleAlpha = AstronomyMath.DegreesToRadians(elements[row, 7]), poleDelta = AstronomyMath.DegreesToRadians(elements[row, 8]);
		double[] n = { -Math.Sin(poleAlpha), Math.Cos(poleAlpha), 0.0 };
		double[] p = { Math.Cos(poleDelta) * Math.Cos(poleAlpha), Math.Cos(poleDelta) * Math.Sin(poleAlpha), Math.Sin(poleDelta) };
		double[] q = { p[1] * n[2] - p[2] * n[1], p[2] * n[0] - p[0] * n[2], p[0] * n[1] - p[1] * n[0] };
		double[] moon = new double[3];
		for (int k = 0; k < 3; k++)
		{
			moon[k] = xp * n[k] + yp * q[k] + zp * p[k];
		}
		// Line of sight from the Earth to the planet, ecliptic to equatorial (J2000.0 obliquity).
		double obliquity = AstronomyMath.DegreesToRadians(23.4392911);
		double[] s = { planet.X, planet.Y * Math.Cos(obliquity) - planet.Z * Math.Sin(obliquity), planet.Y * Math.Sin(obliquity) + planet.Z * Math.Cos(obliquity) };
		double length = Math.Sqrt(s[0] * s[0] + s[1] * s[1] + s[2] * s[2]);
		for (int k = 0; k < 3; k++)
		{
			s[k] /= length;
		}
		// North on the sky: the celestial pole less its part along the line of sight; west = s × north.
		double[] north = { -s[2] * s[0], -s[2] * s[1], 1.0 - s[2] * s[2] };
		double northLength = Math.Sqrt(north[0] * north[0] + north[1] * north[1] + north[2] * north[2]);
		for (int k = 0; k < 3; k++)
		{
			north[k] /= northLength;
		}
		double[] west = { s[1] * north[2] - s[2] * north[1], s[2] * north[0] - s[0] * north[2], s[0] * north[1] - s[1] * north[0] };
		CrdsRectangular result;
		result.X = (moon[0] * west[0] + moon[1] * west[1] + moon[2] * west[2]) / planetRadius;
		result.Y = (moon[0] * north[0] + moon[1] * north[1] + moon[2] * north[2]) / planetRadius;
		result.Z = (moon[0] * s[0] + moon[1] * s[1] + moon[2] * s[2]) / planetRadius;
		return result;
	}
}
