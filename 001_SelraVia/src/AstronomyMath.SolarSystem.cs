using System;
using SelraVia.Core;
using SelraVia.Core.Coordinates;

/// <summary>
/// The solar-system half of AstronomyMath (J. Meeus, Astronomical Algorithms, 2nd ed.): magnitudes,
/// apparent sizes, light time, phases, libration, eclipses, apsides, planetary phenomena, seasons,
/// planet orientation, Saturn's rings and orbits of small bodies. Angles are in degrees, distances
/// in AU unless a member says km, times are Julian days (UT; event times are brought from TD to UT
/// with an estimate of ΔT).
/// </summary>
public static partial class AstronomyMath
{
	private const double KmPerAU = 149597870.691;
	private const double ArcsecPerRad = 206264.806;
	private const double EarthRadiusKm = 6378.14;
	// Gauss' constant in degrees per day: a body at 1 AU moves 0.9856076686 degrees per day.
	private const double GaussDegreesPerDay = 0.9856076686;
	private const double MeanLunation = 29.530588861;

	private static double AsinDeg(double x) { return RadiansToDegrees(Math.Asin(Math.Max(-1.0, Math.Min(1.0, x)))); }
	private static double AcosDeg(double x) { return RadiansToDegrees(Math.Acos(Math.Max(-1.0, Math.Min(1.0, x)))); }

	/// <summary>Decimal year of a Julian day (close enough for choosing a year or a ΔT).</summary>
	private static double DecimalYear(double julianDay)
	{
		return 2000.0 + (julianDay - 2451544.5) / 365.2425;
	}

	/// <summary>
	/// ΔT = TD − UT in days, from the polynomials of Espenak and Meeus (2006) for 1900–2150 and
	/// the long-term parabola −20 + 32u² seconds elsewhere.
	/// </summary>
	private static double DeltaTDays(double julianDay)
	{
		double y = DecimalYear(julianDay);
		double seconds;
		if (y >= 2005.0 && y < 2050.0)
		{
			double t = y - 2000.0;
			seconds = 62.92 + 0.32217 * t + 0.005589 * t * t;
		}
		else if (y >= 1986.0 && y < 2005.0)
		{
			double t = y - 2000.0;
			seconds = 63.86 + 0.3345 * t - 0.060374 * t * t + 0.0017275 * t * t * t + 0.000651814 * Math.Pow(t, 4) + 0.00002373599 * Math.Pow(t, 5);
		}
		else if (y >= 1961.0 && y < 1986.0)
		{
			double t = y - 1975.0;
			seconds = 45.45 + 1.067 * t - t * t / 260.0 - t * t * t / 718.0;
		}
		else if (y >= 1941.0 && y < 1961.0)
		{
			double t = y - 1950.0;
			seconds = 29.07 + 0.407 * t - t * t / 233.0 + t * t * t / 2547.0;
		}
		else if (y >= 1920.0 && y < 1941.0)
		{
			double t = y - 1920.0;
			seconds = 21.20 + 0.84493 * t - 0.076100 * t * t + 0.0020936 * t * t * t;
		}
		else if (y >= 1900.0 && y < 1920.0)
		{
			double t = y - 1900.0;
			seconds = -2.79 + 1.494119 * t - 0.0598939 * t * t + 0.0061966 * t * t * t - 0.000197 * Math.Pow(t, 4);
		}
		else if (y >= 2050.0 && y < 2150.0)
		{
			double u = (y - 1820.0) / 100.0;
			seconds = -20.0 + 32.0 * u * u - 0.5628 * (2150.0 - y);
		}
		else
		{
			double u = (y - 1820.0) / 100.0;
			seconds = -20.0 + 32.0 * u * u;
		}
		return seconds / 86400.0;
	}

	private static double DynamicalToUniversal(double julianEphemerisDay)
	{
		return julianEphemerisDay - DeltaTDays(julianEphemerisDay);
	}

	#region Magnitudes

	/// <summary>
	/// Apparent magnitude of a major planet from its distance to Earth and to the Sun (AU) and its
	/// phase angle (degrees), Meeus (41.x), the formulas of the Astronomical Almanac 1984.
	/// </summary>
	public static float PlanetaryApparentMagnitude(PlanetId planet, double distance, double sunDistance, double phaseAngle)
	{
		double i = phaseAngle;
		double distanceTerm = 5.0 * Math.Log10(sunDistance * distance);
		double magnitude;
		switch (planet)
		{
			case PlanetId.Mercury:
				magnitude = -0.42 + distanceTerm + 0.0380 * i - 0.000273 * i * i + 0.000002 * i * i * i;
				break;
			case PlanetId.Venus:
				magnitude = -4.40 + distanceTerm + 0.0009 * i + 0.000239 * i * i - 0.00000065 * i * i * i;
				break;
			case PlanetId.Mars:
				magnitude = -1.52 + distanceTerm + 0.016 * i;
				break;
			case PlanetId.Jupiter:
				magnitude = -9.40 + distanceTerm + 0.005 * i;
				break;
			case PlanetId.Saturn:
				// Without the rings; RingApparentMagnitude adds them.
				magnitude = -8.88 + distanceTerm;
				break;
			case PlanetId.Uranus:
				magnitude = -7.19 + distanceTerm;
				break;
			case PlanetId.Neptune:
				magnitude = -6.87 + distanceTerm;
				break;
			case PlanetId.Pluto:
				magnitude = -1.00 + distanceTerm;
				break;
			default:
				magnitude = double.NaN;
				break;
		}
		return (float)magnitude;
	}

	/// <summary>
	/// Saturn's magnitude with its rings (Meeus 41, with B and ΔU of chapter 45). The phase angle
	/// does not enter this formula.
	/// </summary>
	public static float RingApparentMagnitude(double distance, double sunDistance, double phaseAngle, Rings rings)
	{
		double sinB = Sin(Math.Abs(rings.OpeningAngle));
		return (float)(-8.88 + 5.0 * Math.Log10(sunDistance * distance) + 0.044 * Math.Abs(rings.DeltaU) - 2.60 * sinB + 1.25 * sinB * sinB);
	}

	/// <summary>
	/// Magnitude of a minor planet in the H, G system (Meeus 33.14): phase angle in degrees, r from
	/// the Sun and Δ from Earth in AU.
	/// </summary>
	public static double AsteroidApparentMagnitude(AsteroidMagnitudeParameters parameters, double phaseAngle, double sunDistance, double distance)
	{
		double halfTan = Math.Abs(Tan(phaseAngle / 2.0));
		double phi1 = Math.Exp(-3.33 * Math.Pow(halfTan, 0.63));
		double phi2 = Math.Exp(-1.87 * Math.Pow(halfTan, 1.22));
		double g = parameters.SlopeParameter;
		return parameters.AbsoluteMagnitude + 5.0 * Math.Log10(sunDistance * distance) - 2.5 * Math.Log10((1.0 - g) * phi1 + g * phi2);
	}

	/// <summary>
	/// Total magnitude of a comet, m = g + 5 log Δ + 2.5 k log r (Meeus 33.13 with κ = 2.5k, the
	/// form of the Minor Planet Center's comet elements).
	/// </summary>
	public static float CometApparentMagnitude(CometMagnitudeParameters parameters, double sunDistance, double distance)
	{
		return (float)(parameters.TotalMagnitudeSlope + 5.0 * Math.Log10(distance) + 2.5 * parameters.NuclearMagnitudeSlope * Math.Log10(sunDistance));
	}

	/// <summary>
	/// The Moon's apparent visual magnitude from its phase angle in degrees (Allen's formula,
	/// −12.73 at full Moon).
	/// </summary>
	public static double MoonApparentMagnitude(double phaseAngle)
	{
		double i = Math.Abs(phaseAngle);
		return -12.73 + 0.026 * i + 4e-9 * Math.Pow(i, 4);
	}

	#endregion

	#region Sizes, parallax and light time

	/// <summary>
	/// A planet's equatorial semidiameter in arcseconds at the distance Δ (AU), from the values at
	/// 1 AU of Meeus chapter 55.
	/// </summary>
	public static double PlanetSemidiameter(PlanetId planet, double distance)
	{
		double atOneAU;
		switch (planet)
		{
			case PlanetId.Mercury: atOneAU = 3.36; break;
			case PlanetId.Venus: atOneAU = 8.41; break;
			case PlanetId.Mars: atOneAU = 4.68; break;
			case PlanetId.Jupiter: atOneAU = 98.44; break;
			case PlanetId.Saturn: atOneAU = 82.73; break;
			case PlanetId.Uranus: atOneAU = 35.02; break;
			case PlanetId.Neptune: atOneAU = 33.50; break;
			case PlanetId.Pluto: atOneAU = 2.07; break;
			default: atOneAU = 0.0; break;
		}
		return atOneAU / distance;
	}

	/// <summary>The Sun's semidiameter in arcseconds at the distance Δ in AU (959.63"/Δ).</summary>
	public static double SunSemidiameter(double distance)
	{
		return 959.63 / distance;
	}

	/// <summary>The Moon's semidiameter in arcseconds at the distance Δ in km (358473400/Δ).</summary>
	public static double MoonSemidiameter(double distance)
	{
		return 358473400.0 / distance;
	}

	/// <summary>The Moon's equatorial horizontal parallax in degrees at the distance Δ in km.</summary>
	public static double MoonHorizontalParallax(double distance)
	{
		return AsinDeg(EarthRadiusKm / distance);
	}

	/// <summary>Light time in days for a distance in AU.</summary>
	public static double LightTimeCorrection(double distance)
	{
		return 0.0057755183 * distance;
	}

	// Diameters (km) of the largest minor planets, by number.
	private static readonly double[] AsteroidDiameters = { 0.0, 939.4, 512.0, 246.6, 525.4, 106.7, 185.2, 199.8, 147.5, 190.0, 434.0 };

	/// <summary>
	/// A minor planet's semidiameter in arcseconds at the distance Δ (AU), for the numbered bodies
	/// whose diameter is known (1–10); 0 for the others.
	/// </summary>
	public static double AsteroidSemidiameter(int number, double distance)
	{
		if (number <= 0 || number >= AsteroidDiameters.Length)
		{
			return 0.0;
		}
		return AsteroidDiameters[number] / 2.0 / (distance * KmPerAU) * ArcsecPerRad;
	}

	#endregion

	#region Phase, elongation and geometry

	/// <summary>
	/// The angle opposite side b in the triangle of sides a, b, c (law of cosines). With the
	/// Sun–body, Sun–Earth and Earth–body distances it is the phase angle.
	/// </summary>
	public static double AngleOppositeSideB(double a, double b, double c)
	{
		return AcosDeg((a * a + c * c - b * b) / (2.0 * a * c));
	}

	/// <summary>
	/// The Moon's phase angle from its geocentric elongation ψ (degrees, either sign), the Earth–Sun
	/// distance R and the Earth–Moon distance Δ in the same unit (Meeus 48.3).
	/// </summary>
	public static double MoonPhaseAngle(double elongation, double sunDistance, double distance)
	{
		double psi = Math.Abs(elongation);
		return Atan2(sunDistance * Sin(psi), distance - sunDistance * Cos(psi));
	}

	/// <summary>
	/// Illuminated fraction (1 + cos i)/2 (Meeus 41.1), signed like the elongation: positive east of
	/// the Sun (waxing), negative west of it.
	/// </summary>
	public static double IlluminatedFraction(double phaseAngle, double elongation)
	{
		double fraction = (1.0 + Cos(phaseAngle)) / 2.0;
		return elongation < 0.0 ? -fraction : fraction;
	}

	/// <summary>The Moon's age in days from the Sun's and the Moon's ecliptic longitudes.</summary>
	public static double MoonAge(CrdsEcliptical sun, CrdsEcliptical moon)
	{
		return NormalizeDegrees(moon.Lambda - sun.Lambda) / 360.0 * MeanLunation;
	}

	/// <summary>
	/// Topocentric ecliptical coordinates (Meeus 40): the geocentric λ, β of a body with horizontal
	/// parallax π (degrees), seen from the observer at Greenwich sidereal time θ0 (degrees) with
	/// the obliquity ε. The distance is kept.
	/// </summary>
	public static CrdsEcliptical TopocentricEcliptical(CrdsEcliptical ecliptical, Observer observer, double siderealTime, double obliquity, double parallax)
	{
		double theta = siderealTime - observer.GetLongitude();
		double rhoSin = observer.RhoSinPhi();
		double rhoCos = observer.RhoCosPhi();
		double sinPi = Sin(parallax);
		double n = Cos(ecliptical.Lambda) * Cos(ecliptical.Beta) - rhoCos * sinPi * Cos(theta);
		double lambda = Atan2(Sin(ecliptical.Lambda) * Cos(ecliptical.Beta) - sinPi * (rhoSin * Sin(obliquity) + rhoCos * Cos(obliquity) * Sin(theta)), n);
		double beta = RadiansToDegrees(Math.Atan(Cos(lambda) * (Sin(ecliptical.Beta) - sinPi * (rhoSin * Cos(obliquity) - rhoCos * Sin(obliquity) * Sin(theta))) / n));
		CrdsEcliptical result = new CrdsEcliptical(NormalizeDegrees(lambda), beta);
		result.Distance = ecliptical.Distance;
		return result;
	}

	/// <summary>
	/// Ecliptic longitude of the apex of Earth's way, the Sun's longitude minus 90 degrees (Sun by
	/// Meeus 25, low accuracy).
	/// </summary>
	public static double ApexLongitude(double julianDay)
	{
		double t = Centuries(julianDay);
		double l0 = 280.46646 + 36000.76983 * t + 0.0003032 * t * t;
		double m = 357.52911 + 35999.05029 * t - 0.0001537 * t * t;
		double c = (1.914602 - 0.004817 * t - 0.000014 * t * t) * Sin(m) + (0.019993 - 0.000101 * t) * Sin(2.0 * m) + 0.000289 * Sin(3.0 * m);
		return NormalizeDegrees(l0 + c - 90.0);
	}

	#endregion

	#region Moon: phases, apsides, libration, eclipses

	// Phase k offsets: new moon, first quarter, full moon, last quarter.
	private static double PhaseOffset(MoonPhase phase)
	{
		if (phase == MoonPhase.FirstQuarter)
		{
			return 0.25;
		}
		if (phase == MoonPhase.FullMoon)
		{
			return 0.5;
		}
		if (phase == MoonPhase.LastQuarter)
		{
			return 0.75;
		}
		return 0.0;
	}

	/// <summary>Nearest lunation number k (with the phase's fraction) to a Julian day.</summary>
	private static double NearestLunation(double julianDay, double offset)
	{
		return Math.Round((julianDay - 2451550.09766) / MeanLunation - offset) + offset;
	}

	/// <summary>
	/// Time (UT) of the given phase of the Moon nearest to the Julian day (Meeus 49).
	/// </summary>
	public static double MoonPhaseTime(double julianDay, MoonPhase phase)
	{
		double offset = PhaseOffset(phase);
		double k = NearestLunation(julianDay, offset);
		double t = k / 1236.85;
		double t2 = t * t, t3 = t2 * t, t4 = t3 * t;
		double jde = 2451550.09766 + MeanLunation * k + 0.00015437 * t2 - 0.000000150 * t3 + 0.00000000073 * t4;
		double e = 1.0 - 0.002516 * t - 0.0000074 * t2;
		double m = 2.5534 + 29.10535670 * k - 0.0000014 * t2 - 0.00000011 * t3;
		double mp = 201.5643 + 385.81693528 * k + 0.0107582 * t2 + 0.00001238 * t3 - 0.000000058 * t4;
		double f = 160.7108 + 390.67050284 * k - 0.0016118 * t2 - 0.00000227 * t3 + 0.000000011 * t4;
		double omega = 124.7746 - 1.56375588 * k + 0.0020672 * t2 + 0.00000215 * t3;
		double correction;
		if (offset == 0.0 || offset == 0.5)
		{
			bool isNew = offset == 0.0;
			correction = (isNew ? -0.40720 : -0.40614) * Sin(mp)
				+ (isNew ? 0.17241 : 0.17302) * e * Sin(m)
				+ (isNew ? 0.01608 : 0.01614) * Sin(2 * mp)
				+ (isNew ? 0.01039 : 0.01043) * Sin(2 * f)
				+ (isNew ? 0.00739 : 0.00734) * e * Sin(mp - m)
				+ (isNew ? -0.00514 : -0.00515) * e * Sin(mp + m)
				+ (isNew ? 0.00208 : 0.00209) * e * e * Sin(2 * m)
				- 0.00111 * Sin(mp - 2 * f)
				- 0.00057 * Sin(mp + 2 * f)
				+ 0.00056 * e * Sin(2 * mp + m)
				- 0.00042 * Sin(3 * mp)
				+ 0.00042 * e * Sin(m + 2 * f)
				+ 0.00038 * e * Sin(m - 2 * f)
				- 0.00024 * e * Sin(2 * mp - m)
				- 0.00017 * Sin(omega)
				- 0.00007 * Sin(mp + 2 * m)
				+ 0.00004 * Sin(2 * mp - 2 * f)
				+ 0.00004 * Sin(3 * m)
				+ 0.00003 * Sin(mp + m - 2 * f)
				+ 0.00003 * Sin(2 * mp + 2 * f)
				- 0.00003 * Sin(mp + m + 2 * f)
				+ 0.00003 * Sin(mp - m + 2 * f)
				- 0.00002 * Sin(mp - m - 2 * f)
				- 0.00002 * Sin(3 * mp + m)
				+ 0.00002 * Sin(4 * mp);
		}
		else
		{
			correction = -0.62801 * Sin(mp)
				+ 0.17172 * e * Sin(m)
				- 0.01183 * e * Sin(mp + m)
				+ 0.00862 * Sin(2 * mp)
				+ 0.00804 * Sin(2 * f)
				+ 0.00454 * e * Sin(mp - m)
				+ 0.00204 * e * e * Sin(2 * m)
				- 0.00180 * Sin(mp - 2 * f)
				- 0.00070 * Sin(mp + 2 * f)
				- 0.00040 * Sin(3 * mp)
				- 0.00034 * e * Sin(2 * mp - m)
				+ 0.00032 * e * Sin(m + 2 * f)
				+ 0.00032 * e * Sin(m - 2 * f)
				- 0.00028 * e * e * Sin(mp + 2 * m)
				+ 0.00027 * e * Sin(2 * mp + m)
				- 0.00017 * Sin(omega)
				- 0.00005 * Sin(mp - m - 2 * f)
				+ 0.00004 * Sin(2 * mp + 2 * f)
				- 0.00004 * Sin(mp + m + 2 * f)
				+ 0.00004 * Sin(mp - 2 * m)
				+ 0.00003 * Sin(mp + m - 2 * f)
				+ 0.00003 * Sin(3 * m)
				+ 0.00002 * Sin(2 * mp - 2 * f)
				+ 0.00002 * Sin(mp - m + 2 * f)
				- 0.00002 * Sin(3 * mp + m);
			double w = 0.00306 - 0.00038 * e * Cos(m) + 0.00026 * Cos(mp) - 0.00002 * Cos(mp - m) + 0.00002 * Cos(mp + m) + 0.00002 * Cos(2 * f);
			correction += offset == 0.25 ? w : -w;
		}
		// Planetary arguments A1..A14 with their coefficients.
		double[] a0 = { 299.77, 251.88, 251.83, 349.42, 84.66, 141.74, 207.14, 154.84, 34.52, 207.19, 291.34, 161.72, 239.56, 331.55 };
		double[] a1 = { 0.107408, 0.016321, 26.651886, 36.412478, 18.206239, 53.303771, 2.453732, 7.306860, 27.261239, 0.121824, 1.844379, 24.198154, 25.513099, 3.592518 };
		double[] coefficients = { 325, 165, 164, 126, 110, 62, 60, 56, 47, 42, 40, 37, 35, 23 };
		for (int i = 0; i < a0.Length; i++)
		{
			double argument = a0[i] + a1[i] * k - (i == 0 ? 0.009173 * t2 : 0.0);
			correction += coefficients[i] * 1e-6 * Sin(argument);
		}
		return DynamicalToUniversal(jde + correction);
	}

	// Meeus table 50.A, perigee: coefficient, multiples of D, M, F, and the T factor of the coefficient.
	private static readonly double[,] PerigeeTerms =
	{
		{ -1.6769, 2, 0, 0, 0 }, { 0.4589, 4, 0, 0, 0 }, { -0.1856, 6, 0, 0, 0 }, { 0.0883, 8, 0, 0, 0 },
		{ -0.0773, 2, -1, 0, 0.00019 }, { 0.0502, 0, 1, 0, -0.00013 }, { -0.0460, 10, 0, 0, 0 }, { 0.0422, 4, -1, 0, -0.00011 },
		{ -0.0256, 6, -1, 0, 0 }, { 0.0253, 12, 0, 0, 0 }, { 0.0237, 1, 0, 0, 0 }, { 0.0162, 8, -1, 0, 0 },
		{ -0.0145, 14, 0, 0, 0 }, { 0.0129, 0, 0, 2, 0 }, { -0.0112, 3, 0, 0, 0 }, { -0.0104, 10, -1, 0, 0 },
		{ 0.0086, 16, 0, 0, 0 }, { 0.0069, 12, -1, 0, 0 }, { 0.0066, 5, 0, 0, 0 }, { -0.0053, 2, 0, 2, 0 },
		{ -0.0052, 18, 0, 0, 0 }, { -0.0046, 14, -1, 0, 0 }, { -0.0041, 7, 0, 0, 0 }, { 0.0040, 2, 1, 0, 0 },
		{ 0.0032, 20, 0, 0, 0 }, { -0.0032, 1, 1, 0, 0 }, { 0.0031, 16, -1, 0, 0 }, { -0.0029, 4, 1, 0, 0 },
		{ 0.0027, 9, 0, 0, 0 }, { 0.0027, 4, 0, 2, 0 }, { -0.0027, 2, -2, 0, 0 }, { 0.0024, 4, -2, 0, 0 },
		{ -0.0021, 6, -2, 0, 0 }, { -0.0021, 22, 0, 0, 0 }, { -0.0021, 18, -1, 0, 0 }, { 0.0019, 6, 1, 0, 0 },
		{ -0.0018, 11, 0, 0, 0 }, { -0.0014, 8, 1, 0, 0 }, { -0.0014, 4, 0, -2, 0 }, { -0.0014, 6, 0, 2, 0 },
		{ 0.0014, 3, 1, 0, 0 }, { -0.0014, 5, 1, 0, 0 }, { 0.0013, 13, 0, 0, 0 }, { 0.0013, 20, -1, 0, 0 },
		{ 0.0011, 3, 2, 0, 0 }, { -0.0011, 4, -2, 2, 0 }, { -0.0010, 1, 2, 0, 0 }, { -0.0009, 22, -1, 0, 0 },
		{ -0.0008, 0, 0, 4, 0 }, { 0.0008, 6, 0, -2, 0 }, { 0.0008, 2, 1, -2, 0 }, { 0.0007, 0, 2, 0, 0 },
		{ 0.0007, 0, -1, 2, 0 }, { 0.0007, 2, 0, 4, 0 }, { -0.0006, 0, -2, 2, 0 }, { -0.0006, 2, 2, -2, 0 },
		{ 0.0006, 24, 0, 0, 0 }, { 0.0005, 4, 0, -4, 0 }, { 0.0005, 2, 2, 0, 0 }, { -0.0004, 1, -1, 0, 0 }
	};

	private static readonly double[,] ApogeeTerms =
	{
		{ 0.4392, 2, 0, 0, 0 }, { 0.0684, 4, 0, 0, 0 }, { 0.0456, 0, 1, 0, -0.00011 }, { 0.0426, 2, -1, 0, -0.00011 },
		{ 0.0212, 0, 0, 2, 0 }, { -0.0189, 1, 0, 0, 0 }, { 0.0144, 6, 0, 0, 0 }, { 0.0113, 4, -1, 0, 0 },
		{ 0.0047, 2, 0, 2, 0 }, { 0.0036, 1, 1, 0, 0 }, { 0.0035, 8, 0, 0, 0 }, { 0.0034, 6, -1, 0, 0 },
		{ -0.0034, 2, 0, -2, 0 }, { 0.0022, 2, -2, 0, 0 }, { -0.0017, 3, 0, 0, 0 }, { 0.0013, 4, 0, 2, 0 },
		{ 0.0011, 8, -1, 0, 0 }, { 0.0010, 4, -2, 0, 0 }, { 0.0009, 10, 0, 0, 0 }, { 0.0007, 3, 1, 0, 0 },
		{ 0.0006, 0, 2, 0, 0 }, { 0.0005, 2, 1, 0, 0 }, { 0.0005, 2, 2, 0, 0 }, { 0.0004, 6, 0, 2, 0 },
		{ 0.0004, 6, -2, 0, 0 }, { 0.0004, 10, -1, 0, 0 }, { -0.0004, 5, 0, 0, 0 }, { -0.0004, 4, 0, -2, 0 },
		{ 0.0003, 0, 1, 2, 0 }, { 0.0003, 12, 0, 0, 0 }, { 0.0003, 2, -1, 2, 0 }, { -0.0003, 1, -1, 0, 0 }
	};

	// Parallax terms (arcseconds, cosines): coefficient, D, M, F, T factor.
	private static readonly double[,] PerigeeParallaxTerms =
	{
		{ 63.224, 2, 0, 0, 0 }, { -6.990, 4, 0, 0, 0 }, { 2.834, 2, -1, 0, -0.0071 }, { 1.927, 6, 0, 0, 0 },
		{ -1.263, 1, 0, 0, 0 }, { -0.702, 8, 0, 0, 0 }, { 0.696, 0, 1, 0, -0.0017 }, { -0.690, 0, 0, 2, 0 },
		{ -0.629, 4, -1, 0, 0.0016 }, { -0.392, 2, 0, -2, 0 }, { 0.297, 10, 0, 0, 0 }, { 0.260, 6, -1, 0, 0 },
		{ 0.201, 3, 0, 0, 0 }, { -0.161, 2, 1, 0, 0 }, { 0.157, 1, 1, 0, 0 }, { -0.138, 12, 0, 0, 0 },
		{ -0.127, 8, -1, 0, 0 }, { 0.104, 2, 0, 2, 0 }, { 0.104, 2, -2, 0, 0 }, { -0.079, 5, 0, 0, 0 },
		{ 0.068, 14, 0, 0, 0 }, { 0.067, 10, -1, 0, 0 }, { 0.054, 4, 1, 0, 0 }, { -0.038, 12, -1, 0, 0 },
		{ -0.038, 4, -2, 0, 0 }, { 0.037, 7, 0, 0, 0 }, { -0.037, 4, 0, 2, 0 }, { -0.035, 16, 0, 0, 0 },
		{ -0.030, 3, 1, 0, 0 }, { 0.029, 1, -1, 0, 0 }, { -0.025, 6, 1, 0, 0 }, { 0.023, 0, 2, 0, 0 },
		{ 0.023, 14, -1, 0, 0 }, { -0.023, 2, 2, 0, 0 }, { 0.022, 6, -2, 0, 0 }, { -0.021, 2, -1, -2, 0 },
		{ -0.020, 9, 0, 0, 0 }, { 0.019, 18, 0, 0, 0 }, { 0.017, 6, 0, 2, 0 }, { 0.014, 0, -1, 2, 0 },
		{ -0.014, 16, -1, 0, 0 }, { 0.013, 4, 0, -2, 0 }, { 0.012, 8, 1, 0, 0 }, { 0.011, 11, 0, 0, 0 },
		{ 0.010, 5, 1, 0, 0 }, { -0.010, 20, 0, 0, 0 }
	};

	private static readonly double[,] ApogeeParallaxTerms =
	{
		{ -9.147, 2, 0, 0, 0 }, { -0.841, 1, 0, 0, 0 }, { 0.697, 0, 0, 2, 0 }, { -0.656, 0, 1, 0, 0.0016 },
		{ 0.355, 4, 0, 0, 0 }, { 0.159, 2, -1, 0, 0 }, { 0.127, 1, 1, 0, 0 }, { 0.065, 4, -1, 0, 0 },
		{ 0.052, 6, 0, 0, 0 }, { 0.043, 2, 1, 0, 0 }, { 0.031, 2, 0, 2, 0 }, { -0.023, 2, 0, -2, 0 },
		{ 0.022, 2, -2, 0, 0 }, { 0.019, 2, 2, 0, 0 }, { -0.016, 0, 2, 0, 0 }, { 0.014, 6, -1, 0, 0 },
		{ 0.010, 8, 0, 0, 0 }
	};

	private static double SumTerms(double[,] terms, double d, double m, double f, double t, bool sine)
	{
		double sum = 0.0;
		for (int i = 0; i < terms.GetLength(0); i++)
		{
			double argument = terms[i, 1] * d + terms[i, 2] * m + terms[i, 3] * f;
			double coefficient = terms[i, 0] + terms[i, 4] * t;
			sum += coefficient * (sine ? Sin(argument) : Cos(argument));
		}
		return sum;
	}

	/// <summary>
	/// Time (UT) of the Moon's perigee or apogee nearest to the Julian day (Meeus 50); distance
	/// receives the Earth–Moon distance at that moment in km.
	/// </summary>
	public static double MoonApsisTime(double julianDay, ConjunctionKind kind, out double distance)
	{
		bool perigee = kind == ConjunctionKind.Perigee;
		double offset = perigee ? 0.0 : 0.5;
		double k = Math.Round((julianDay - 2451534.6698) / 27.55454989 - offset) + offset;
		double t = k / 1325.55;
		double t2 = t * t, t3 = t2 * t, t4 = t3 * t;
		double jde = 2451534.6698 + 27.55454989 * k - 0.0006691 * t2 - 0.000001098 * t3 + 0.0000000052 * t4;
		double d = 171.9179 + 335.9106046 * k - 0.0100383 * t2 - 0.00001156 * t3 + 0.000000055 * t4;
		double m = 347.3477 + 27.1577721 * k - 0.0008130 * t2 - 0.0000010 * t3;
		double f = 316.6109 + 364.5287911 * k - 0.0125053 * t2 - 0.0000148 * t3;
		jde += SumTerms(perigee ? PerigeeTerms : ApogeeTerms, d, m, f, t, true);
		double parallax = (perigee ? 3629.215 : 3245.251) + SumTerms(perigee ? PerigeeParallaxTerms : ApogeeParallaxTerms, d, m, f, t, false);
		distance = EarthRadiusKm / Math.Sin(parallax / ArcsecPerRad);
		return DynamicalToUniversal(jde);
	}

	/// <summary>
	/// The Moon's libration in longitude and latitude in degrees, optical plus physical (Meeus 53),
	/// from its apparent ecliptic position and the nutation in longitude Δψ in degrees.
	/// </summary>
	public static LibrationAngles MoonLibration(double julianDay, CrdsEcliptical moon, double nutationLongitude)
	{
		double t = Centuries(julianDay);
		double t2 = t * t, t3 = t2 * t, t4 = t3 * t;
		double inclination = 1.54242;
		double f = 93.2720950 + 483202.0175233 * t - 0.0036539 * t2 - t3 / 3526000.0 + t4 / 863310000.0;
		double omega = 125.0445479 - 1934.1362891 * t + 0.0020754 * t2 + t3 / 467441.0 - t4 / 60616000.0;
		double d = 297.8501921 + 445267.1114034 * t - 0.0018819 * t2 + t3 / 545868.0 - t4 / 113065000.0;
		double m = 357.5291092 + 35999.0502909 * t - 0.0001536 * t2 + t3 / 24490000.0;
		double mp = 134.9633964 + 477198.8675055 * t + 0.0087414 * t2 + t3 / 69699.0 - t4 / 14712000.0;
		double e = 1.0 - 0.002516 * t - 0.0000074 * t2;
		double w = moon.Lambda - nutationLongitude - omega;
		double a = Atan2(Sin(w) * Cos(moon.Beta) * Cos(inclination) - Sin(moon.Beta) * Sin(inclination), Cos(w) * Cos(moon.Beta));
		double opticalLongitude = Wrap180(a - f);
		double opticalLatitude = AsinDeg(-Sin(w) * Cos(moon.Beta) * Sin(inclination) - Sin(moon.Beta) * Cos(inclination));
		double k1 = 119.75 + 131.849 * t;
		double k2 = 72.56 + 20.186 * t;
		double rho = -0.02752 * Cos(mp) - 0.02245 * Sin(f) + 0.00684 * Cos(mp - 2 * f) - 0.00293 * Cos(2 * f) - 0.00085 * Cos(2 * f - 2 * d)
			- 0.00054 * Cos(mp - 2 * d) - 0.00020 * Sin(mp + f) - 0.00020 * Cos(mp + 2 * f) - 0.00020 * Cos(mp - f) + 0.00014 * Cos(mp + 2 * f - 2 * d);
		double sigma = -0.02816 * Sin(mp) + 0.02244 * Cos(f) - 0.00682 * Sin(mp - 2 * f) - 0.00279 * Sin(2 * f) - 0.00083 * Sin(2 * f - 2 * d)
			+ 0.00069 * Sin(mp - 2 * d) + 0.00040 * Cos(mp + f) - 0.00025 * Sin(2 * mp) - 0.00023 * Sin(mp + 2 * f) + 0.00020 * Cos(mp - f)
			+ 0.00019 * Sin(mp - f) + 0.00013 * Sin(mp + 2 * f - 2 * d) - 0.00010 * Cos(mp - 3 * f);
		double tau = 0.02520 * e * Sin(m) + 0.00473 * Sin(2 * mp - 2 * f) - 0.00467 * Sin(mp) + 0.00396 * Sin(k1) + 0.00276 * Sin(2 * mp - 2 * d)
			+ 0.00196 * Sin(omega) - 0.00183 * Cos(mp - f) + 0.00115 * Sin(mp - 2 * d) - 0.00096 * Sin(mp - d) + 0.00046 * Sin(2 * f - 2 * d)
			- 0.00039 * Sin(mp - f) - 0.00032 * Sin(mp - m - d) + 0.00027 * Sin(2 * mp - m - 2 * d) + 0.00023 * Sin(k2) - 0.00014 * Sin(2 * d)
			+ 0.00014 * Cos(2 * mp - 2 * f) - 0.00012 * Sin(mp - 2 * f) - 0.00012 * Sin(2 * mp) + 0.00011 * Sin(2 * mp - 2 * m - 2 * d);
		LibrationAngles result = default(LibrationAngles);
		result.Longitude = opticalLongitude - tau + (rho * Cos(a) + sigma * Sin(a)) * Tan(opticalLatitude);
		result.Latitude = opticalLatitude + sigma * Cos(a) - rho * Sin(a);
		return result;
	}

	/// <summary>
	/// Looks at the new Moon (Solar) or full Moon (Lunar) nearest to the Julian day and tells
	/// whether it brings an eclipse, its kind, time of maximum (UT) and magnitude (Meeus 54).
	/// Reference is the hemisphere the shadow axis (solar) or the Moon (lunar) passes.
	/// </summary>
	public static EclipseResult FindEclipse(double julianDay, ApsisType kind)
	{
		bool solar = kind == ApsisType.Solar;
		double k = NearestLunation(julianDay, solar ? 0.0 : 0.5);
		double t = k / 1236.85;
		double t2 = t * t, t3 = t2 * t, t4 = t3 * t;
		EclipseResult result = default(EclipseResult);
		double f = 160.7108 + 390.67050284 * k - 0.0016118 * t2 - 0.00000227 * t3 + 0.000000011 * t4;
		if (Math.Abs(Sin(f)) > 0.36)
		{
			return result;
		}
		double jde = 2451550.09766 + MeanLunation * k + 0.00015437 * t2 - 0.000000150 * t3 + 0.00000000073 * t4;
		double m = 2.5534 + 29.10535670 * k - 0.0000014 * t2 - 0.00000011 * t3;
		double mp = 201.5643 + 385.81693528 * k + 0.0107582 * t2 + 0.00001238 * t3 - 0.000000058 * t4;
		double omega = 124.7746 - 1.56375588 * k + 0.0020672 * t2 + 0.00000215 * t3;
		double e = 1.0 - 0.002516 * t - 0.0000074 * t2;
		double f1 = f - 0.02665 * Sin(omega);
		double a1 = 299.77 + 0.107408 * k - 0.009173 * t2;
		jde += (solar ? -0.4075 : -0.4065) * Sin(mp) + (solar ? 0.1721 : 0.1727) * e * Sin(m)
			+ 0.0161 * Sin(2 * mp) - 0.0097 * Sin(2 * f1) + 0.0073 * e * Sin(mp - m) - 0.0050 * e * Sin(mp + m)
			- 0.0023 * Sin(mp - 2 * f1) + 0.0021 * e * Sin(2 * m) + 0.0012 * Sin(mp + 2 * f1) + 0.0006 * e * Sin(2 * mp + m)
			- 0.0004 * Sin(3 * mp) - 0.0003 * e * Sin(m + 2 * f1) + 0.0003 * Sin(a1) - 0.0002 * e * Sin(m - 2 * f1)
			- 0.0002 * e * Sin(2 * mp - m) - 0.0002 * Sin(omega);
		double p = 0.2070 * e * Sin(m) + 0.0024 * e * Sin(2 * m) - 0.0392 * Sin(mp) + 0.0116 * Sin(2 * mp) - 0.0073 * e * Sin(mp + m) + 0.0067 * e * Sin(mp - m) + 0.0118 * Sin(2 * f1);
		double q = 5.2207 - 0.0048 * e * Cos(m) + 0.0020 * e * Cos(2 * m) - 0.3299 * Cos(mp) - 0.0060 * e * Cos(mp + m) + 0.0041 * e * Cos(mp - m);
		double w = Math.Abs(Cos(f1));
		double gamma = (p * Cos(f1) + q * Sin(f1)) * (1.0 - 0.0048 * w);
		double u = 0.0059 + 0.0046 * e * Cos(m) - 0.0182 * Cos(mp) + 0.0004 * Cos(2 * mp) - 0.0005 * Cos(m + mp);
		double absGamma = Math.Abs(gamma);
		result.JulianDay = DynamicalToUniversal(jde);
		result.Reference = gamma > 0.0 ? Hemisphere.Northern : (gamma < 0.0 ? Hemisphere.Southern : Hemisphere.Equatorial);
		if (solar)
		{
			if (absGamma > 1.5433 + u)
			{
				return result;
			}
			result.IsValid = true;
			if (absGamma < 0.9972)
			{
				if (u < 0.0)
				{
					result.Kind = EclipseType.SolarCentralTotal;
				}
				else if (u > 0.0047 || u >= 0.00464 * Math.Sqrt(1.0 - gamma * gamma))
				{
					result.Kind = EclipseType.SolarCentralAnnular;
				}
				else
				{
					result.Kind = EclipseType.SolarCentralAnnularTotal;
				}
				result.Magnitude = 1.0;
			}
			else if (absGamma < 0.9972 + Math.Abs(u))
			{
				result.Kind = EclipseType.SolarNoncentral;
				result.Magnitude = 1.0;
			}
			else
			{
				result.Kind = EclipseType.SolarPartial;
				result.Magnitude = (1.5433 + u - absGamma) / (0.5461 + 2.0 * u);
			}
		}
		else
		{
			double penumbral = (1.5573 + u - absGamma) / 0.5450;
			double umbral = (1.0128 - u - absGamma) / 0.5450;
			if (penumbral <= 0.0)
			{
				return result;
			}
			result.IsValid = true;
			if (umbral >= 1.0)
			{
				result.Kind = EclipseType.LunarUmbralTotal;
				result.Magnitude = umbral;
			}
			else if (umbral > 0.0)
			{
				result.Kind = EclipseType.LunarUmbralPartial;
				result.Magnitude = umbral;
			}
			else
			{
				result.Kind = EclipseType.LunarPenumbral;
				result.Magnitude = penumbral;
			}
		}
		return result;
	}

	/// <summary>
	/// Radii of Earth's umbra and penumbra at the Moon's distance, in Earth equatorial radii, for
	/// the Julian day (Meeus 54: σ = 0.7403 − u, ρ = 1.2848 + u).
	/// </summary>
	public static ShadowGeometry GetShadowGeometry(double julianDay)
	{
		double k = (julianDay - 2451550.09766) / MeanLunation;
		double t = k / 1236.85;
		double e = 1.0 - 0.002516 * t - 0.0000074 * t * t;
		double m = 2.5534 + 29.10535670 * k;
		double mp = 201.5643 + 385.81693528 * k + 0.0107582 * t * t;
		double u = 0.0059 + 0.0046 * e * Cos(m) - 0.0182 * Cos(mp) + 0.0004 * Cos(2 * mp) - 0.0005 * Cos(m + mp);
		ShadowGeometry result = default(ShadowGeometry);
		result.UmbraRadius = 0.7403 - u;
		result.PenumbraRadius = 1.2848 + u;
		return result;
	}

	/// <summary>
	/// Carrington's number of the synodic solar rotation in progress at the Julian day (Meeus 29:
	/// rotation C starts at 2398140.2270 + 27.2752316 C).
	/// </summary>
	public static int CarringtonRotationNumber(double julianDay)
	{
		return (int)Math.Floor((julianDay - 2398140.2270) / 27.2752316);
	}

	#endregion

	#region Sun and Earth: seasons and apsides

	private static readonly double[,] SeasonTerms =
	{
		{ 485, 324.96, 1934.136 }, { 203, 337.23, 32964.467 }, { 199, 342.08, 20.186 }, { 182, 27.85, 445267.112 },
		{ 156, 73.14, 45036.886 }, { 136, 171.52, 22518.443 }, { 77, 222.54, 65928.934 }, { 74, 296.72, 3034.906 },
		{ 70, 243.58, 9037.513 }, { 58, 119.81, 33718.147 }, { 52, 297.17, 150.678 }, { 50, 21.02, 2281.226 },
		{ 45, 247.54, 29929.562 }, { 44, 325.15, 31555.956 }, { 29, 60.93, 4443.417 }, { 18, 155.12, 67555.328 },
		{ 17, 288.79, 4562.452 }, { 16, 198.04, 62894.029 }, { 14, 199.76, 31436.921 }, { 12, 95.39, 14577.848 },
		{ 12, 287.11, 31931.756 }, { 12, 320.81, 34777.259 }, { 9, 227.73, 1222.114 }, { 8, 15.45, 16859.074 }
	};

	/// <summary>
	/// Time (UT) of the equinox or solstice of the calendar year that contains the Julian day
	/// (Meeus 27, years 1000–3000).
	/// </summary>
	public static double SeasonJulianDay(double julianDay, SeasonId season)
	{
		double y = (Math.Floor(DecimalYear(julianDay)) - 2000.0) / 1000.0;
		double y2 = y * y, y3 = y2 * y, y4 = y3 * y;
		double jde0;
		if (season == SeasonId.VernalEquinox)
		{
			jde0 = 2451623.80984 + 365242.37404 * y + 0.05169 * y2 - 0.00411 * y3 - 0.00057 * y4;
		}
		else if (season == SeasonId.SummerSolstice)
		{
			jde0 = 2451716.56767 + 365241.62603 * y + 0.00325 * y2 + 0.00888 * y3 - 0.00030 * y4;
		}
		else if (season == SeasonId.AutumnalEquinox)
		{
			jde0 = 2451810.21715 + 365242.01767 * y - 0.11575 * y2 + 0.00337 * y3 + 0.00078 * y4;
		}
		else
		{
			jde0 = 2451900.05952 + 365242.74049 * y - 0.06223 * y2 - 0.00823 * y3 + 0.00032 * y4;
		}
		double t = Centuries(jde0);
		double w = 35999.373 * t - 2.47;
		double deltaLambda = 1.0 + 0.0334 * Cos(w) + 0.0007 * Cos(2.0 * w);
		double s = 0.0;
		for (int i = 0; i < SeasonTerms.GetLength(0); i++)
		{
			s += SeasonTerms[i, 0] * Cos(SeasonTerms[i, 1] + SeasonTerms[i, 2] * t);
		}
		return DynamicalToUniversal(jde0 + 0.00001 * s / deltaLambda);
	}

	/// <summary>
	/// Time of Earth's perihelion or aphelion nearest to the Julian day: the mean time of Meeus 38,
	/// then the least or greatest distance of the Earth's centre from the Sun within five days of
	/// it (the Moon moves the Earth's apsides by up to some days).
	/// </summary>
	public static double EarthApsisTime(double julianDay, SatelliteId kind)
	{
		double sign = kind == SatelliteId.Perihelion ? -1.0 : 1.0;
		double offset = kind == SatelliteId.Perihelion ? 0.0 : 0.5;
		double k = Math.Round((julianDay - 2451547.507) / 365.2596358 - offset) + offset;
		double meanTime = 2451547.507 + 365.2596358 * k + 0.0000000156 * k * k;
		const double step = 0.125;
		double bestTime = meanTime;
		double best = double.MinValue;
		for (double time = meanTime - 5.0; time <= meanTime + 5.0; time += step)
		{
			double value = sign * HeliocentricCalculator.ComputeHeliocentric(PlanetId.Earth, time).Radius;
			if (value > best)
			{
				best = value;
				bestTime = time;
			}
		}
		double y1 = sign * HeliocentricCalculator.ComputeHeliocentric(PlanetId.Earth, bestTime - step).Radius;
		double y3 = sign * HeliocentricCalculator.ComputeHeliocentric(PlanetId.Earth, bestTime + step).Radius;
		double c = y1 + y3 - 2.0 * best;
		return bestTime + (c != 0.0 ? step * (y1 - y3) / (2.0 * c) : 0.0);
	}

	#endregion

	#region Planetary phenomena

	// Mean daily motions of the planets in degrees (index = PlanetId), for the mean synodic motion.
	private static readonly double[] MeanMotions = { 0.0, 4.0923344, 1.6021303, 0.9856091, 0.5240321, 0.0830868, 0.0334704, 0.0117313, 0.0059810, 0.0039756 };

	/// <summary>
	/// Signed elongation of a planet from the Sun in degrees (positive east), from the
	/// heliocentric positions of the planet and the Earth.
	/// </summary>
	private static double PlanetElongation(int planet, double julianDay)
	{
		CrdsHeliocentrical earth = HeliocentricCalculator.ComputeHeliocentric(PlanetId.Earth, julianDay);
		CrdsRectangular body = HeliocentricVectorDifference(HeliocentricCalculator.ComputeHeliocentric((PlanetId)planet, julianDay), earth);
		double sunX = -earth.Radius * Cos(earth.HeliocentricLatitude) * Cos(earth.HeliocentricLongitude);
		double sunY = -earth.Radius * Cos(earth.HeliocentricLatitude) * Sin(earth.HeliocentricLongitude);
		double sunZ = -earth.Radius * Sin(earth.HeliocentricLatitude);
		double angle = AcosDeg((body.X * sunX + body.Y * sunY + body.Z * sunZ) / (VectorLength(body) * earth.Radius));
		double side = Wrap180(Atan2(body.Y, body.X) - Atan2(sunY, sunX));
		return side < 0.0 ? -angle : angle;
	}

	/// <summary>Geocentric longitude of a planet minus that of the Sun, in (−180, 180].</summary>
	private static double LongitudeFromSun(int planet, double julianDay)
	{
		CrdsHeliocentrical earth = HeliocentricCalculator.ComputeHeliocentric(PlanetId.Earth, julianDay);
		CrdsRectangular body = HeliocentricVectorDifference(HeliocentricCalculator.ComputeHeliocentric((PlanetId)planet, julianDay), earth);
		return Wrap180(Atan2(body.Y, body.X) - (earth.HeliocentricLongitude + 180.0));
	}

	/// <summary>
	/// Time (UT) of the phenomenon of a planet nearest to the Julian day: conjunctions with the Sun
	/// and greatest elongations of Mercury and Venus, conjunction and opposition of the others.
	/// </summary>
	public static double PlanetPhenomenonTime(double julianDay, PlanetId planet, SatelliteId kind)
	{
		double elongation;
		return PlanetPhenomenonTimeAndElongation(julianDay, planet, kind, out elongation);
	}

	/// <summary>
	/// As PlanetPhenomenonTime; elongation receives the planet's elongation from the Sun at that
	/// moment in degrees (0 at conjunction, 180 at opposition).
	/// </summary>
	public static double PlanetPhenomenonTimeAndElongation(double julianDay, PlanetId planet, SatelliteId kind, out double elongation)
	{
		int index = (int)planet;
		CrdsHeliocentrical earth = HeliocentricCalculator.ComputeHeliocentric(PlanetId.Earth, julianDay);
		CrdsHeliocentrical body = HeliocentricCalculator.ComputeHeliocentric(planet, julianDay);
		// The heliocentric angle planet minus Earth at which the phenomenon happens on circular
		// orbits; the mean synodic motion gives the nearest such time, which is then refined.
		double target;
		bool isElongation = false;
		bool east = false;
		if (kind == SatelliteId.InferiorConjunction || kind == SatelliteId.Opposition)
		{
			target = 0.0;
		}
		else if (kind == SatelliteId.SuperiorConjunction || kind == SatelliteId.Conjunction)
		{
			target = 180.0;
		}
		else
		{
			isElongation = true;
			east = kind == SatelliteId.GreatestEasternElongation;
			double theta = AcosDeg(body.Radius / earth.Radius);
			target = east ? -theta : theta;
		}
		double synodicRate = MeanMotions[index] - MeanMotions[3];
		double phase = body.HeliocentricLongitude - earth.HeliocentricLongitude;
		double time = julianDay - Wrap180(phase - target) / synodicRate;
		if (isElongation)
		{
			// The greatest elongation lies within a few weeks of that time: sample daily and
			// refine the largest value with a parabola through its neighbours.
			double sign = east ? 1.0 : -1.0;
			double best = double.MinValue;
			double bestTime = time;
			for (int day = -30; day <= 30; day++)
			{
				double value = sign * PlanetElongation(index, time + day);
				if (value > best)
				{
					best = value;
					bestTime = time + day;
				}
			}
			double y1 = sign * PlanetElongation(index, bestTime - 1.0);
			double y3 = sign * PlanetElongation(index, bestTime + 1.0);
			double c = y1 + y3 - 2.0 * best;
			time = bestTime + (c != 0.0 ? (y1 - y3) / (2.0 * c) : 0.0);
		}
		else
		{
			// Newton's method on the geocentric longitude difference from the Sun.
			double longitudeTarget = (kind == SatelliteId.Opposition) ? 180.0 : 0.0;
			for (int i = 0; i < 10; i++)
			{
				double g = Wrap180(LongitudeFromSun(index, time) - longitudeTarget);
				double slope = Wrap180(LongitudeFromSun(index, time + 0.5) - longitudeTarget) - Wrap180(LongitudeFromSun(index, time - 0.5) - longitudeTarget);
				if (slope == 0.0)
				{
					break;
				}
				double step = g / slope;
				time -= step;
				if (Math.Abs(step) < 1e-5)
				{
					break;
				}
			}
		}
		elongation = Math.Abs(PlanetElongation(index, time));
		return time;
	}

	/// <summary>
	/// Time of the greatest (Opposition) or least (Conjunction) elongation from three elongations
	/// taken half a day apart, the middle one at middleTime (Meeus 3.4 on a parabola); NaN when the
	/// extreme of that kind is not within the three values.
	/// </summary>
	public static double ElongationExtremumTime(double middleTime, double[] elongations, SatelliteId kind)
	{
		double a = elongations[1] - elongations[0];
		double b = elongations[2] - elongations[1];
		double c = b - a;
		bool wantMaximum = kind == SatelliteId.Opposition;
		if (c == 0.0 || (wantMaximum ? c > 0.0 : c < 0.0))
		{
			return double.NaN;
		}
		double n = -(a + b) / (2.0 * c);
		if (Math.Abs(n) > 1.0)
		{
			return double.NaN;
		}
		return middleTime + n * 0.5;
	}

	#endregion

	#region Planet orientation and rings

	/// <summary>
	/// Longitude of Jupiter's central meridian in System I or II (Meeus 43, low accuracy, with the
	/// correction for the phase), for a Julian day in UT.
	/// </summary>
	public static double JupiterCentralMeridianLongitude(double julianDay, int system)
	{
		double d = julianDay + DeltaTDays(julianDay) - 2451545.0;
		double v = 172.74 + 0.00111588 * d;
		double m = 357.529 + 0.9856003 * d;
		double n = 20.020 + 0.0830853 * d + 0.329 * Sin(v);
		double j = 66.115 + 0.9025179 * d - 0.329 * Sin(v);
		double a = 1.915 * Sin(m) + 0.020 * Sin(2.0 * m);
		double b = 5.555 * Sin(n) + 0.168 * Sin(2.0 * n);
		double k = j + a - b;
		double r = 1.00014 - 0.01671 * Cos(m) - 0.00014 * Cos(2.0 * m);
		double jr = 5.20872 - 0.25208 * Cos(n) - 0.00611 * Cos(2.0 * n);
		double delta = Math.Sqrt(jr * jr + r * r - 2.0 * jr * r * Cos(k));
		double psi = AsinDeg(r / delta * Sin(k));
		double omega = system == 1
			? 210.98 + 877.8169088 * (d - delta / 173.0) + psi - b
			: 187.23 + 870.1869088 * (d - delta / 173.0) + psi - b;
		// Correction for the phase: the meridian through the centre of the lit disc.
		double phaseCorrection = 57.3 * Sin(psi / 2.0) * Sin(psi / 2.0);
		return NormalizeDegrees(omega - Math.Sign(psi) * phaseCorrection);
	}

	/// <summary>
	/// Longitude (System II) of Jupiter's Great Red Spot: a linear drift from a measured position
	/// (about 35° at the start of 2023, drifting some 15° a year).
	/// </summary>
	public static double GreatRedSpotLongitude(double julianDay)
	{
		return NormalizeDegrees(35.0 + 0.0411 * (julianDay - 2459945.5));
	}

	/// <summary>
	/// Longitude of the central meridian of Mars (areographic, west) from its geocentric J2000-ish
	/// equatorial position and distance, with the IAU pole and rotation (Meeus 42 quantities).
	/// </summary>
	public static double MarsCentralMeridian(double julianDay, CrdsEquatorial position, double distance)
	{
		double d = julianDay + DeltaTDays(julianDay) - 2451545.0 - LightTimeCorrection(distance);
		double t = d / 36525.0;
		double poleAlpha = 317.68143 - 0.1061 * t;
		double poleDelta = 52.88650 - 0.0609 * t;
		double w = 176.630 + 350.89198226 * d;
		// Unit vectors: pole, node of Mars' equator on Earth's equator, 90° east of the node, and
		// the direction from Mars to Earth.
		double px = Cos(poleDelta) * Cos(poleAlpha), py = Cos(poleDelta) * Sin(poleAlpha), pz = Sin(poleDelta);
		double nx = -Sin(poleAlpha), ny = Cos(poleAlpha), nz = 0.0;
		double mx = py * nz - pz * ny, my = pz * nx - px * nz, mz = px * ny - py * nx;
		double ux = -Cos(position.Delta) * Cos(position.Alpha), uy = -Cos(position.Delta) * Sin(position.Alpha), uz = -Sin(position.Delta);
		double theta = Atan2(ux * mx + uy * my + uz * mz, ux * nx + uy * ny + uz * nz);
		return NormalizeDegrees(w - theta);
	}

	/// <summary>
	/// Saturn's ring geometry (Meeus 45): apparent λ, β (the Distance of the ecliptical argument is
	/// not used), distance Δ in AU, heliocentric l, b, r and the obliquity ε. The axes of the outer
	/// ring edge are in arcseconds.
	/// </summary>
	public static Rings ComputeRingGeometry(double julianDay, CrdsEcliptical ecliptical, double distance, CrdsHeliocentrical heliocentric, double obliquity)
	{
		double t = Centuries(julianDay);
		double i = 28.075216 - 0.012998 * t + 0.000004 * t * t;
		double omega = 169.508470 + 1.394681 * t + 0.000412 * t * t;
		double lambda = ecliptical.Lambda, beta = ecliptical.Beta;
		Rings rings = default(Rings);
		rings.OpeningAngle = AsinDeg(Sin(i) * Cos(beta) * Sin(lambda - omega) - Cos(i) * Sin(beta));
		rings.SemiMajorAxis = 375.35 / distance;
		rings.SemiMinorAxis = rings.SemiMajorAxis * Sin(Math.Abs(rings.OpeningAngle));
		double n = 113.6655 + 0.8771 * t;
		double r = heliocentric.Radius;
		double l1 = heliocentric.HeliocentricLongitude - 0.01759 / r;
		double b1 = heliocentric.HeliocentricLatitude - 0.000764 * Cos(heliocentric.HeliocentricLongitude - n) / r;
		double u1 = Atan2(Sin(i) * Sin(b1) + Cos(i) * Cos(b1) * Sin(l1 - omega), Cos(b1) * Cos(l1 - omega));
		double u2 = Atan2(Sin(i) * Sin(beta) + Cos(i) * Cos(beta) * Sin(lambda - omega), Cos(beta) * Cos(lambda - omega));
		rings.DeltaU = Math.Abs(Wrap180(u1 - u2));
		// Position angle of the ring's (Saturn's) north pole.
		double lambda0 = omega - 90.0, beta0 = 90.0 - i;
		double alpha0 = Atan2(Sin(lambda0) * Cos(obliquity) - Tan(beta0) * Sin(obliquity), Cos(lambda0));
		double delta0 = AsinDeg(Sin(beta0) * Cos(obliquity) + Cos(beta0) * Sin(obliquity) * Sin(lambda0));
		double alpha = Atan2(Sin(lambda) * Cos(obliquity) - Tan(beta) * Sin(obliquity), Cos(lambda));
		double delta = AsinDeg(Sin(beta) * Cos(obliquity) + Cos(beta) * Sin(obliquity) * Sin(lambda));
		rings.PositionAngle = Atan2(Cos(delta0) * Sin(alpha0 - alpha), Sin(delta0) * Cos(delta) - Cos(delta0) * Sin(delta) * Cos(alpha0 - alpha));
		return rings;
	}

	#endregion

	#region Orbits of small bodies

	/// <summary>
	/// Brings elliptical elements to the Julian day: mean anomaly from the one at MeanAnomalyEpoch
	/// and the mean motion 0.9856076686°/a^1.5, then Kepler's equation (Meeus 30) for the
	/// eccentric and true anomalies and the radius vector.
	/// </summary>
	public static OrbitalElements ComputeEllipticalState(OrbitalElements elements, double julianDay)
	{
		double a = elements.SemiMajorAxis;
		double e = elements.Eccentricity;
		double n = GaussDegreesPerDay / (a * Math.Sqrt(a));
		double m = NormalizeDegrees(elements.MeanAnomaly + n * (julianDay - elements.MeanAnomalyEpoch));
		double mRad = DegreesToRadians(m);
		double eccentric = mRad;
		for (int i = 0; i < 50; i++)
		{
			double step = (eccentric - e * Math.Sin(eccentric) - mRad) / (1.0 - e * Math.Cos(eccentric));
			eccentric -= step;
			if (Math.Abs(step) < 1e-12)
			{
				break;
			}
		}
		elements.MeanAnomaly = m;
		elements.EccentricAnomaly = RadiansToDegrees(eccentric);
		elements.TrueAnomaly = NormalizeDegrees(RadiansToDegrees(2.0 * Math.Atan(Math.Sqrt((1.0 + e) / (1.0 - e)) * Math.Tan(eccentric / 2.0))));
		elements.RadiusVector = a * (1.0 - e * Math.Cos(eccentric));
		elements.MeanAnomalyEpoch = julianDay;
		return elements;
	}

	/// <summary>
	/// Brings parabolic elements to the Julian day (Meeus 34): PerihelionDistance q and the
	/// perihelion time in MeanAnomalyEpoch give the true anomaly and the radius vector.
	/// </summary>
	public static OrbitalElements ComputeParabolicState(OrbitalElements elements, double julianDay)
	{
		double q = elements.PerihelionDistance;
		double w = 0.03649116245 / (q * Math.Sqrt(q)) * (julianDay - elements.MeanAnomalyEpoch);
		double y = Math.Pow(w / 2.0 + Math.Sqrt(w * w / 4.0 + 1.0), 1.0 / 3.0);
		double s = y - 1.0 / y;
		elements.TrueAnomaly = RadiansToDegrees(2.0 * Math.Atan(s));
		elements.RadiusVector = q * (1.0 + s * s);
		return elements;
	}

	/// <summary>
	/// Heliocentric rectangular coordinates (AU) from the state of an orbit: the orbital plane is
	/// turned by ω, i and Ω onto the ecliptic, then by ε onto the equator (ε = 0 keeps ecliptic
	/// coordinates).
	/// </summary>
	public static CrdsRectangular OrbitalPositionRectangular(OrbitalElements elements, double obliquity)
	{
		double r = elements.RadiusVector;
		double u = elements.PerihelionArgument + elements.TrueAnomaly;
		double node = elements.NodeLongitude;
		double i = elements.Inclination;
		double x = r * (Cos(node) * Cos(u) - Sin(node) * Sin(u) * Cos(i));
		double y = r * (Sin(node) * Cos(u) + Cos(node) * Sin(u) * Cos(i));
		double z = r * Sin(u) * Sin(i);
		CrdsRectangular result = default(CrdsRectangular);
		result.X = x;
		result.Y = y * Cos(obliquity) - z * Sin(obliquity);
		result.Z = y * Sin(obliquity) + z * Cos(obliquity);
		return result;
	}

	/// <summary>
	/// The first perihelion passage at or after the Julian day; for orbits that are not closed, the
	/// one perihelion passage.
	/// </summary>
	public static double NextPerihelionPassage(double julianDay, OrbitalElements elements)
	{
		double a = elements.SemiMajorAxis;
		if (elements.Eccentricity >= 1.0 || a <= 0.0)
		{
			return elements.MeanAnomalyEpoch;
		}
		double n = GaussDegreesPerDay / (a * Math.Sqrt(a));
		double period = 360.0 / n;
		double perihelion = elements.MeanAnomalyEpoch - elements.MeanAnomaly / n;
		return perihelion + Math.Ceiling((julianDay - perihelion) / period) * period;
	}

	/// <summary>
	/// Coma diameter (arcseconds), tail length (AU) and nucleus diameter (km) of a comet from its
	/// magnitude parameters and distances r, Δ (AU). The coma and tail follow the empirical
	/// relations log D(10³ km) = −0.0033H² − 0.07H + 3.25 and log L(10⁶ km) = −0.0075H² − 0.19H + 2.10
	/// on the heliocentric magnitude H = g + 2.5k log r; the nucleus is the size that would give the
	/// absolute magnitude g alone, by the minor-planet relation D = 1329/√p · 10^(−g/5) with an albedo p
	/// of 0.04 (an upper bound, since the coma adds light).
	/// </summary>
	public static CometVisualParameters ComputeCometVisualParameters(CometMagnitudeParameters parameters, double sunDistance, double distance)
	{
		double h = parameters.TotalMagnitudeSlope + 2.5 * parameters.NuclearMagnitudeSlope * Math.Log10(sunDistance);
		double comaKm = 1000.0 * Math.Pow(10.0, -0.0033 * h * h - 0.07 * h + 3.25);
		double tailKm = 1e6 * Math.Pow(10.0, -0.0075 * h * h - 0.19 * h + 2.10);
		CometVisualParameters result = default(CometVisualParameters);
		result.ComaSize = comaKm / (distance * KmPerAU) * ArcsecPerRad;
		result.TailLength = tailKm / KmPerAU;
		result.NuclearSize = 1329.0 / Math.Sqrt(0.04) * Math.Pow(10.0, -parameters.TotalMagnitudeSlope / 5.0);
		return result;
	}

	#endregion
}
