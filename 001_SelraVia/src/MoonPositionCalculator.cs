/*
 * Turns a Julian day into the Moon's ecliptic longitude, latitude and distance by summing periodic
 * terms. ComputeEclipticPosition derives five fundamental angles and three extra arguments from
 * Julian centuries. It then walks each table row, forming an argument from that row's integer
 * multiples of the angles. Rows that involve the Sun's anomaly are weighted by EccentricityFactor.
 * Normalize keeps the angles in 0 to 360 degrees. The tables are read-only and no state is kept,
 * so calls do not affect one another.
 */
using System;
using SelraVia.Core.Coordinates;

/// <summary>
/// The Moon's geocentric position after Meeus, Astronomical Algorithms, chapter 47 (the main
/// periodic terms of ELP-2000/82): longitude and latitude in degrees on the mean ecliptic and
/// equinox of the date (without nutation), distance between the centres in km.
/// </summary>
public static class MoonPositionCalculator
{
	/// <summary>Table 47.A: D, M, M', F, the sine coefficient of Σl and the cosine coefficient of Σr.</summary>
	private static readonly int[,] LongitudeDistanceTerms = new int[,]
	{
		{ 0, 0, 1, 0, 6288774, -20905355 }, { 2, 0, -1, 0, 1274027, -3699111 },
		{ 2, 0, 0, 0, 658314, -2955968 }, { 0, 0, 2, 0, 213618, -569925 },
		{ 0, 1, 0, 0, -185116, 48888 }, { 0, 0, 0, 2, -114332, -3149 },
		{ 2, 0, -2, 0, 58793, 246158 }, { 2, -1, -1, 0, 57066, -152138 },
		{ 2, 0, 1, 0, 53322, -170733 }, { 2, -1, 0, 0, 45758, -204586 },
		{ 0, 1, -1, 0, -40923, -129620 }, { 1, 0, 0, 0, -34720, 108743 },
		{ 0, 1, 1, 0, -30383, 104755 }, { 2, 0, 0, -2, 15327, 10321 },
		{ 0, 0, 1, 2, -12528, 0 }, { 0, 0, 1, -2, 10980, 79661 },
		{ 4, 0, -1, 0, 10675, -34782 }, { 0, 0, 3, 0, 10034, -23210 },
		{ 4, 0, -2, 0, 8548, -21636 }, { 2, 1, -1, 0, -7888, 24208 },
		{ 2, 1, 0, 0, -6766, 30824 }, { 1, 0, -1, 0, -5163, -8379 },
		{ 1, 1, 0, 0, 4987, -16675 }, { 2, -1, 1, 0, 4036, -12831 },
		{ 2, 0, 2, 0, 3994, -10445 }, { 4, 0, 0, 0, 3861, -11650 },
		{ 2, 0, -3, 0, 3665, 14403 }, { 0, 1, -2, 0, -2689, -7003 },
		{ 2, 0, -1, 2, -2602, 0 }, { 2, -1, -2, 0, 2390, 10056 },
		{ 1, 0, 1, 0, -2348, 6322 }, { 2, -2, 0, 0, 2236, -9884 },
		{ 0, 1, 2, 0, -2120, 5751 }, { 0, 2, 0, 0, -2069, 0 },
		{ 2, -2, -1, 0, 2048, -4950 }, { 2, 0, 1, -2, -1773, 4130 },
		{ 2, 0, 0, 2, -1595, 0 }, { 4, -1, -1, 0, 1215, -3958 },
		{ 0, 0, 2, 2, -1110, 0 }, { 3, 0, -1, 0, -892, 3258 },
		{ 2, 1, 1, 0, -810, 2616 }, { 4, -1, -2, 0, 759, -1897 },
		{ 0, 2, -1, 0, -713, -2117 }, { 2, 2, -1, 0, -700, 2354 },
		{ 2, 1, -2, 0, 691, 0 }, { 2, -1, 0, -2, 596, 0 },
		{ 4, 0, 1, 0, 549, -1423 }, { 0, 0, 4, 0, 537, -1117 },
		{ 4, -1, 0, 0, 520, -1571 }, { 1, 0, -2, 0, -487, -1739 },
		{ 2, 1, 0, -2, -399, 0 }, { 0, 0, 2, -2, -381, -4421 },
		{ 1, 1, 1, 0, 351, 0 }, { 3, 0, -2, 0, -340, 0 },
		{ 4, 0, -3, 0, 330, 0 }, { 2, -1, 2, 0, 327, 0 },
		{ 0, 2, 1, 0, -323, 1165 }, { 1, 1, -1, 0, 299, 0 },
		{ 2, 0, 3, 0, 294, 0 }, { 2, 0, -1, -2, 0, 8752 }
	};

	/// <summary>Table 47.B: D, M, M', F and the sine coefficient of Σb.</summary>
	private static readonly int[,] LatitudeTerms = new int[,]
	{
		{ 0, 0, 0, 1, 5128122 }, { 0, 0, 1, 1, 280602 }, { 0, 0, 1, -1, 277693 },
		{ 2, 0, 0, -1, 173237 }, { 2, 0, -1, 1, 55413 }, { 2, 0, -1, -1, 46271 },
		{ 2, 0, 0, 1, 32573 }, { 0, 0, 2, 1, 17198 }, { 2, 0, 1, -1, 9266 },
		{ 0, 0, 2, -1, 8822 }, { 2, -1, 0, -1, 8216 }, { 2, 0, -2, -1, 4324 },
		{ 2, 0, 1, 1, 4200 }, { 2, 1, 0, -1, -3359 }, { 2, -1, -1, 1, 2463 },
		{ 2, -1, 0, 1, 2211 }, { 2, -1, -1, -1, 2065 }, { 0, 1, -1, -1, -1870 },
		{ 4, 0, -1, -1, 1828 }, { 0, 1, 0, 1, -1794 }, { 0, 0, 0, 3, -1749 },
		{ 0, 1, -1, 1, -1565 }, { 1, 0, 0, 1, -1491 }, { 0, 1, 1, 1, -1475 },
		{ 0, 1, 1, -1, -1410 }, { 0, 1, 0, -1, -1344 }, { 1, 0, 0, -1, -1335 },
		{ 0, 0, 3, 1, 1107 }, { 4, 0, 0, -1, 1021 }, { 4, 0, -1, 1, 833 },
		{ 0, 0, 1, -3, 777 }, { 4, 0, -2, 1, 671 }, { 2, 0, 0, -3, 607 },
		{ 2, 0, 2, -1, 596 }, { 2, -1, 1, -1, 491 }, { 2, 0, -2, 1, -451 },
		{ 0, 0, 3, -1, 439 }, { 2, 0, 2, 1, 422 }, { 2, 0, -3, -1, 421 },
		{ 2, 1, -1, 1, -366 }, { 2, 1, 0, 1, -351 }, { 4, 0, 0, 1, 331 },
		{ 2, -1, 1, 1, 315 }, { 2, -2, 0, -1, 302 }, { 0, 0, 1, 3, -283 },
		{ 2, 1, 1, -1, -229 }, { 1, 1, 0, -1, 223 }, { 1, 1, 0, 1, 223 },
		{ 0, 1, -2, -1, -220 }, { 2, 1, -1, -1, -220 }, { 1, 0, 1, 1, -185 },
		{ 2, -1, -2, -1, 181 }, { 0, 1, 2, 1, -177 }, { 4, 0, -2, -1, 176 },
		{ 4, -1, -1, -1, 166 }, { 1, 0, 1, -1, -164 }, { 4, 0, 1, -1, 132 },
		{ 1, 0, -1, -1, -119 }, { 4, -1, 0, -1, 115 }, { 2, -2, 0, 1, 107 }
	};

	/// <summary>
	/// Longitude is the mean longitude plus the summed terms and is normalized; latitude is the
	/// bare sum; Distance is filled in after construction.
	/// </summary>
	public static CrdsEcliptical ComputeEclipticPosition(double jd)
	{
		// Julian centuries since JD 2451545.0, e.g. jd 2451545.0 gives t = 0 and jd 2488070.0
		// gives t = 1.
		double t = (jd - 2451545.0) / 36525.0;
		// Powers are computed once and shared by every polynomial below.
		double t2 = t * t, t3 = t2 * t, t4 = t3 * t;
		// Mean longitude, mean elongation, the Sun's and the Moon's mean anomalies and the Moon's
		// argument of latitude (47.1 to 47.5).
		double l = Normalize(218.3164477 + 481267.88123421 * t - 0.0015786 * t2 + t3 / 538841.0 - t4 / 65194000.0);
		double d = Normalize(297.8501921 + 445267.1114034 * t - 0.0018819 * t2 + t3 / 545868.0 - t4 / 113065000.0);
		double m = Normalize(357.5291092 + 35999.0502909 * t - 0.0001536 * t2 + t3 / 24490000.0);
		double mm = Normalize(134.9633964 + 477198.8675055 * t + 0.0087414 * t2 + t3 / 69699.0 - t4 / 14712000.0);
		double f = Normalize(93.2720950 + 483202.0175233 * t - 0.0036539 * t2 - t3 / 3526000.0 + t4 / 863310000.0);
		// a1, a2 and a3 feed only the additive terms after the two loops, never the table rows.
		double a1 = Normalize(119.75 + 131.849 * t);
		double a2 = Normalize(53.09 + 479264.290 * t);
		double a3 = Normalize(313.45 + 481266.484 * t);
		// Terms with the Sun's anomaly are scaled for the decreasing eccentricity of the Earth's orbit.
		double e = 1.0 - 0.002516 * t - 0.0000074 * t2;

		// Units follow the tables: sumL and sumB in millionths of a degree, sumR in thousandths of
		// a kilometre.
		double sumL = 0.0, sumR = 0.0, sumB = 0.0;
		for (int i = 0; i < LongitudeDistanceTerms.GetLength(0); i++)
		{
			// Columns 0 to 3 are the multiples of D, M, M' and F. Multiples up to 4 can push the
			// argument past 360 degrees, which the sine and cosine absorb.
			double argument = AstronomyMath.DegreesToRadians(LongitudeDistanceTerms[i, 0] * d + LongitudeDistanceTerms[i, 1] * m + LongitudeDistanceTerms[i, 2] * mm + LongitudeDistanceTerms[i, 3] * f);
			// The factor depends only on the M column, so it is shared by the longitude and
			// distance terms of the same row.
			double factor = EccentricityFactor(LongitudeDistanceTerms[i, 1], e);
			sumL += LongitudeDistanceTerms[i, 4] * factor * Math.Sin(argument);
			// Rows with a zero in column 5 add nothing to the distance, and the last row, with a
			// zero sine coefficient, adds only to it.
			sumR += LongitudeDistanceTerms[i, 5] * factor * Math.Cos(argument);
		}
		for (int i = 0; i < LatitudeTerms.GetLength(0); i++)
		{
			double argument = AstronomyMath.DegreesToRadians(LatitudeTerms[i, 0] * d + LatitudeTerms[i, 1] * m + LatitudeTerms[i, 2] * mm + LatitudeTerms[i, 3] * f);
			// The same eccentricity weighting applies to latitude rows with a nonzero M multiple.
			sumB += LatitudeTerms[i, 4] * EccentricityFactor(LatitudeTerms[i, 1], e) * Math.Sin(argument);
		}
		// Venus, Jupiter and the flattening of the Earth.
		sumL += 3958.0 * Math.Sin(AstronomyMath.DegreesToRadians(a1)) + 1962.0 * Math.Sin(AstronomyMath.DegreesToRadians(l - f)) + 318.0 * Math.Sin(AstronomyMath.DegreesToRadians(a2));
		sumB += -2235.0 * Math.Sin(AstronomyMath.DegreesToRadians(l)) + 382.0 * Math.Sin(AstronomyMath.DegreesToRadians(a3)) + 175.0 * Math.Sin(AstronomyMath.DegreesToRadians(a1 - f))
			+ 175.0 * Math.Sin(AstronomyMath.DegreesToRadians(a1 + f)) + 127.0 * Math.Sin(AstronomyMath.DegreesToRadians(l - mm)) - 115.0 * Math.Sin(AstronomyMath.DegreesToRadians(l + mm));

		// Dividing by 1e6 turns the sums into degrees. Latitude stays a small signed angle, so it
		// is not wrapped.
		CrdsEcliptical result = new CrdsEcliptical(Normalize(l + sumL / 1000000.0), sumB / 1000000.0);
		// The cosine sum shifts a mean distance of 385000.56 km. For example, the first row alone
		// at full cosine gives 385000.56 - 20905.355 = 364095.205 km.
		result.Distance = 385000.56 + sumR / 1000.0;
		return result;
	}

	/// <summary>
	/// Returns the weight for a row whose M multiple is multipleOfM.
	/// </summary>
	private static double EccentricityFactor(int multipleOfM, double e)
	{
		int n = Math.Abs(multipleOfM);
		// A multiple of 0 gives 1, ±1 gives e and ±2 gives e². At t = 1, e = 1 - 0.002516 -
		// 0.0000074 = 0.9974766.
		return n == 0 ? 1.0 : (n == 1 ? e : e * e);
	}

	private static double Normalize(double degrees)
	{
		// The C# remainder keeps the sign of the dividend, so -30 stays -30 and 725 becomes 5.
		degrees %= 360.0;
		// Negative remainders are shifted up, e.g. -30 becomes 330, so the result lies from 0 up
		// to 360.
		return degrees < 0.0 ? degrees + 360.0 : degrees;
	}
}
