using System;
using SelraVia.Core.Coordinates;
using SelraVia.Core.Objects;

/// <summary>
/// The five major moons of Uranus on their mean orbits (JPL mean elements, epoch J2000.0,
/// referred to the Laplace plane, which is close to the planet's equator), seen from the Earth.
/// </summary>
public static class UranusMoonCalc
{
	/// <summary>Equatorial radius of Uranus, km.</summary>
	private const double UranusRadius = 25559.0;

	/// <summary>Layout as in MarsMoonsCalc: a, e, ω, M, i, Ω, n, pole α, pole δ.</summary>
	private static readonly double[,] Elements = new double[,]
	{
		{ 129900.0, 0.0013, 68.312, 311.330, 4.338, 326.438, 254.6906892, 257.311, -15.175 },
		{ 190900.0, 0.0012, 115.349, 39.481, 0.041, 22.394, 142.8356681, 257.311, -15.175 },
		{ 266000.0, 0.0039, 84.709, 12.469, 0.128, 33.485, 86.8688923, 257.311, -15.175 },
		{ 436300.0, 0.0011, 284.400, 24.614, 0.079, 99.771, 41.3514316, 257.311, -15.175 },
		{ 583500.0, 0.0014, 104.400, 283.088, 0.068, 279.771, 26.7394932, 257.311, -15.175 }
	};

	/// <summary>Mean radii, km: Miranda, Ariel, Umbriel, Titania, Oberon.</summary>
	private static readonly double[] Radii = { 235.8, 578.9, 584.7, 788.9, 761.4 };

	/// <summary>
	/// Positions of Miranda, Ariel, Umbriel, Titania and Oberon (Index 1..5) in Uranus radii;
	/// X west and Y north on the sky, Z positive behind the planet.
	/// </summary>
	/// <param name="jd">Julian day, already less the light time.</param>
	/// <param name="uranus">Geocentric ecliptic rectangular position of Uranus (AU).</param>
	public static UranianMoon[] ComputeUranusMoons(double jd, CrdsRectangular uranus)
	{
		UranianMoon[] moons = new UranianMoon[5];
		for (int i = 0; i < 5; i++)
		{
			moons[i] = new UranianMoon();
			moons[i].Index = i + 1;
			moons[i].Rectangular = MarsMoonsCalc.ProjectMoon(Elements, i, jd, uranus, UranusRadius);
		}
		return moons;
	}

	/// <summary>Apparent diameter of moon 1..5 in arcseconds at the given distance from the Earth (AU).</summary>
	public static double GetMoonAngularSize(int index, double distance)
	{
		return 2.0 * Radii[index - 1] / (distance * 149597870.691) * 206264.806;
	}
}
