/*
 * Computes apparent positions of eight Saturnian moons for Julian day jd from heliocentric Earth
 * and Saturn coordinates. ComputeSaturnMoons first forms Saturn's geocentric vector and distance.
 * It then builds each moon's longitude, inclination, node and orbit radius from time series. Moons
 * 5 to 8 pass eccentric elements through ComputeOrbitPosition, which fills the same four arrays as
 * the inline formulas for moons 1 to 4. Every moon is then rotated through a fixed plane and
 * Saturn's apparent direction into sky axes, turned so the projected pole lies on +Y, and scaled
 * for perspective.
 */
using System;
using SelraVia.Core.Coordinates;
using SelraVia.Core.Objects;

public static class SaturnMoonCalculator {
  /// <summary>
  /// Returns the apparent diameter in arcseconds. Twice the angle of the moon's radius in km over one
  /// AU in km, divided by the distance in AU. Example: 5150 km gives 2 · 2575 / 1.496e8 ≈
  /// 3.44e-5 rad ≈ 7.10″ at 1 AU, or ≈ 0.79″ at 9 AU. A moonIndex outside 1..8 throws
  /// IndexOutOfRangeException. A distance of zero gives infinity.
  /// </summary>
  public static double SaturnMoonAngularSize(int moonIndex, double distance) {
    // Diameters in km, read at moonIndex - 1 so that moon 1 is the first entry.
    double[] diameters = { 400, 498, 1046, 1120, 1528, 5150, 286, 1460 };
    // Atan2(d / 2, AU) gives the half-angle at 1 AU. Doubling it, converting to degrees and
    // dividing by the distance assumes the angle falls linearly with distance. Multiplying by 3600
    // turns degrees into arcseconds.
    return AstronomyMath.RadiansToDegrees(2 * Math.Atan2(diameters[moonIndex - 1] / 2, 1.49597870691E+08)) / distance * 3600;
  }

  /// <summary>
  /// Returns a new array of eight moons with Index 1 to 8, X and Y in the plane of the sky and Z
  /// along the line of sight. earth and saturn must describe the same moment as jd.
  /// </summary>
  public static SaturnianMoon[] ComputeSaturnMoons(double jd, CrdsHeliocentrical earth, CrdsHeliocentrical saturn) {
    // Adding Earth's radius at longitude + 180 and at minus its latitude subtracts Earth's
    // heliocentric vector, so geoX, geoY and geoZ point from Earth to Saturn.
    double geoX = saturn.Radius * Math.Cos(AstronomyMath.DegreesToRadians(saturn.HeliocentricLatitude)) *
                  Math.Cos(AstronomyMath.DegreesToRadians(saturn.HeliocentricLongitude)) + earth.Radius *
                  Math.Cos(AstronomyMath.DegreesToRadians(earth.HeliocentricLongitude + 180));
    double geoY = saturn.Radius * Math.Cos(AstronomyMath.DegreesToRadians(saturn.HeliocentricLatitude)) *
                  Math.Sin(AstronomyMath.DegreesToRadians(saturn.HeliocentricLongitude)) + earth.Radius *
                  Math.Sin(AstronomyMath.DegreesToRadians(earth.HeliocentricLongitude + 180));
    double geoZ = saturn.Radius * Math.Sin(AstronomyMath.DegreesToRadians(saturn.HeliocentricLatitude)) +
                  earth.Radius * Math.Sin(AstronomyMath.DegreesToRadians(-earth.HeliocentricLatitude));
    // Earth–Saturn distance, in the unit of the two radii. It is used only by the perspective
    // scaling at the end.
    double distance = Math.Sqrt(geoX * geoX + geoY * geoY + geoZ * geoZ);
    CrdsEcliptical saturnEcliptical = new CrdsEcliptical();
    // Saturn's geocentric ecliptic longitude and latitude in degrees. Atan2 keeps the longitude in
    // the right quadrant, and Atan of z over the in-plane length keeps the latitude within ±90°.
    saturnEcliptical.Set(AstronomyMath.RadiansToDegrees(Math.Atan2(geoY, geoX)),
      AstronomyMath.RadiansToDegrees(Math.Atan(geoZ / Math.Sqrt(geoX * geoX + geoY * geoY))));
    // Moves Saturn's direction between jd and JD 2433282.4235, the epoch that t3 also counts years
    // from. This puts it in the same frame as the moon vectors built below, which the final
    // rotations depend on.
    saturnEcliptical = AstronomyMath.PrecessEclipticalBetweenEpochs(jd, 2433282.4235, saturnEcliptical);
    // t1, t4, t6 and t10 are days from different reference Julian days. Dividing by 365.25 gives
    // years and by 36525 gives centuries. t3 is a fractional year number counted from the
    // precession epoch.
    double t1 = jd - 2411093;
    double t2 = t1 / 365.25;
    double t3 = (jd - 2433282.423) / 365.25 + 1950;
    double t4 = jd - 2411368;
    double t5 = t4 / 365.25;
    double t6 = jd - 2415020;
    double t7 = t6 / 36525;
    double t8 = t6 / 365.25;
    double t9 = (jd - 2442000.5) / 365.25;
    double t10 = jd - 2409786;
    double t11 = t10 / 36525;
    // Shared angle arguments in degrees, each linear in one time argument. Several moons read the
    // same entries: w[3] feeds moons 5, 6 and 7; w[4] feeds moons 5, 6 and 8; w[5] feeds moons 6,
    // 7 and 8.
    double[] w = new double[9];
    w[0] = 5.095 * (t3 - 1866.39);
    w[1] = 74.4 + 32.39 * t2;
    w[2] = 134.3 + 92.62 * t2;
    w[3] = 42 - 0.5118 * t5;
    w[4] = 276.59 + 0.5118 * t5;
    w[5] = 267.2635 + 1222.1136 * t7;
    w[6] = 175.4762 + 1221.5515 * t7;
    w[7] = 2.4891 + 0.002435 * t7;
    w[8] = 113.35 - 0.2597 * t7;
    // A fixed tilt of 28.0817° and node of 168.8112°. The projection loop rotates every moon by
    // this pair, and ComputeOrbitPosition measures elements against the same pair.
    double sinIncl = Math.Sin(AstronomyMath.DegreesToRadians(28.0817));
    double cosIncl = Math.Cos(AstronomyMath.DegreesToRadians(28.0817));
    double sinNode = Math.Sin(AstronomyMath.DegreesToRadians(168.8112));
    double cosNode = Math.Cos(AstronomyMath.DegreesToRadians(168.8112));
    // Used only in the moon-6 longitude correction. It falls by 0.000346 per Julian century of t7.
    double eccentricityFactor = 0.05589 - 0.000346 * t7;
    // Per-moon results indexed 1..8, so index 0 stays unused. lambda is the longitude, gamma the
    // inclination and omega the node, all in degrees; radius is the orbit radius.
    double[] lambda = new double [9];
    double[] radius = new double [9];
    double[] gamma = new double [9];
    double[] omega = new double [9];
    // For moon 1, the mean longitude carries libration terms in w[0]. Subtracting the periapsis
    // gives the mean anomaly m1, and c1 is the equation of centre in degrees. Example: at m1 + c1
    // = 0 the radius is 3.06879 / 1.01905 ≈ 3.0114.
    double l1 = 127.64 + 381.994497 * t1 - 43.57 * Math.Sin(AstronomyMath.DegreesToRadians(w[0])) - 0.72 *
                Math.Sin(AstronomyMath.DegreesToRadians(3 * w[0])) - 0.02144 *
                Math.Sin(AstronomyMath.DegreesToRadians(5 * w[0]));
    double p1 = 106.1 + 365.549 * t2;
    double m1 = l1 - p1;
    double c1 = 2.18287 * Math.Sin(AstronomyMath.DegreesToRadians(m1)) + 0.025988 *
                Math.Sin(AstronomyMath.DegreesToRadians(2 * m1)) + 0.00043 *
                Math.Sin(AstronomyMath.DegreesToRadians(3 * m1));
    lambda[1] = l1 + c1;
    radius[1] = 3.06879 / (1 + 0.01905 * Math.Cos(AstronomyMath.DegreesToRadians(m1 + c1)));
    // Moons 1, 2 and 4 get a fixed inclination and a node that moves linearly with t2; moon 3
    // below does too.
    gamma[1] = 1.563;
    omega[1] = 54.5 - 365.072 * t2;
    double l2 = 200.317 + 262.7319002 * t1 + 0.25667 * Math.Sin(AstronomyMath.DegreesToRadians(w[1])) +
                0.20883 * Math.Sin(AstronomyMath.DegreesToRadians(w[2]));
    double p2 = 309.107 + 123.44121 * t2;
    double m2 = l2 - p2;
    double c2 = 0.55577 * Math.Sin(AstronomyMath.DegreesToRadians(m2)) + 0.00168 *
                Math.Sin(AstronomyMath.DegreesToRadians(2 * m2));
    lambda[2] = l2 + c2;
    radius[2] = 3.94118 / (1 + 0.00485 * Math.Cos(AstronomyMath.DegreesToRadians(m2 + c2)));
    gamma[2] = 0.0262;
    omega[2] = 348 - 151.95 * t2;
    // Moon 3 is treated as circular: its longitude has no equation of centre and its radius is
    // constant.
    lambda[3] = 285.306 + 190.69791226 * t1 + 2.063 * Math.Sin(AstronomyMath.DegreesToRadians(w[0])) +
                0.03409 * Math.Sin(AstronomyMath.DegreesToRadians(3 * w[0])) + 0.001015 *
                Math.Sin(AstronomyMath.DegreesToRadians(5 * w[0]));
    radius[3] = 4.880998;
    gamma[3] = 1.0976;
    omega[3] = 111.33 - 72.2441 * t2;
    double l4 = 254.712 + 131.53493193 * t1 - 0.0215 * Math.Sin(AstronomyMath.DegreesToRadians(w[1])) -
                0.01733 * Math.Sin(AstronomyMath.DegreesToRadians(w[2]));
    double p4 = 174.8 + 30.82 * t2;
    double m4 = l4 - p4;
    double c4 = 0.24717 * Math.Sin(AstronomyMath.DegreesToRadians(m4)) + 0.00033 *
                Math.Sin(AstronomyMath.DegreesToRadians(2 * m4));
    lambda[4] = l4 + c4;
    radius[4] = 6.24871 / (1 + 0.002157 * Math.Cos(AstronomyMath.DegreesToRadians(m4 + c4)));
    gamma[4] = 0.0139;
    omega[4] = 232 - 30.27 * t2;
    double p5 = 342.7 + 10.057 * t2;
    // Moon 5's eccentricity and periapsis come from adding two vectors, 0.000265 at angle p5 and
    // 0.001 at w[4]. The sum's length is e5 and its direction is pi5. Aligned angles give
    // 0.001265; opposite ones give 0.000735.
    double sinTerm5 = 0.000265 * Math.Sin(AstronomyMath.DegreesToRadians(p5)) + 0.001 *
                      Math.Sin(AstronomyMath.DegreesToRadians(w[4]));
    double cosTerm5 = 0.000265 * Math.Cos(AstronomyMath.DegreesToRadians(p5)) + 0.001 *
                      Math.Cos(AstronomyMath.DegreesToRadians(w[4]));
    double e5 = Math.Sqrt(sinTerm5 * sinTerm5 + cosTerm5 * cosTerm5);
    double pi5 = AstronomyMath.RadiansToDegrees(Math.Atan2(sinTerm5, cosTerm5));
    double n5 = 345 - 10.057 * t2;
    double l5 = 359.244 + 79.6900472 * t1 + 0.086754 * Math.Sin(AstronomyMath.DegreesToRadians(n5));
    double gamma5 = 28.0362 + 0.346898 * Math.Cos(AstronomyMath.DegreesToRadians(n5)) + 0.0193 *
                    Math.Cos(AstronomyMath.DegreesToRadians(w[3]));
    double omega5 = 168.8034 + 0.736936 * Math.Sin(AstronomyMath.DegreesToRadians(n5)) + 0.041 *
                    Math.Sin(AstronomyMath.DegreesToRadians(w[3]));
    double a5 = 8.725924;
    // Writes lambda[5], gamma[5], omega[5] and radius[5] in the same form the inline formulas give
    // moons 1 to 4, so the projection loop handles all moons alike.
    ComputeOrbitPosition(e5, l5, pi5, omega5, gamma5, a5, out lambda[5], out gamma[5], out omega[5], out radius[5]);
    double l6 = 261.1582 + 22.57697855 * t4 + 0.074025 * Math.Sin(AstronomyMath.DegreesToRadians(w[3]));
    double i6 = 27.45141 + 0.295999 * Math.Cos(AstronomyMath.DegreesToRadians(w[3]));
    double omega6 = 168.66925 + 0.628808 * Math.Sin(AstronomyMath.DegreesToRadians(w[3]));
    double sinTerm6 = Math.Sin(AstronomyMath.DegreesToRadians(w[7])) *
                      Math.Sin(AstronomyMath.DegreesToRadians(omega6 - w[8]));
    double cosTerm6 = Math.Cos(AstronomyMath.DegreesToRadians(w[7])) * Math.Sin(AstronomyMath.DegreesToRadians(i6)) -
                      Math.Sin(AstronomyMath.DegreesToRadians(w[7])) * Math.Cos(AstronomyMath.DegreesToRadians(i6)) *
                      Math.Cos(AstronomyMath.DegreesToRadians(omega6 - w[8]));
    double g0 = 102.8623;
    // psi6 and s6 are the direction and length of the (sinTerm6, cosTerm6) vector built from w[7],
    // w[8] and moon 6's inclination and node. Both feed later periodic terms.
    double psi6 = AstronomyMath.RadiansToDegrees(Math.Atan2(sinTerm6, cosTerm6));
    double s6 = Math.Sqrt(sinTerm6 * sinTerm6 + cosTerm6 * cosTerm6);
    double g6 = w[4] - omega6 - psi6;
    double w6 = 0;
    int iteration;
    // Exactly three passes: each new w6 shifts g6, and the shifted g6 changes the next w6. The
    // 0.37515 amplitude keeps each step small.
    for (iteration = 0; iteration < 3; iteration++) {
      w6 = w[4] + 0.37515 * (Math.Sin(AstronomyMath.DegreesToRadians(2 * g6)) -
                             Math.Sin(AstronomyMath.DegreesToRadians(2 * g0)));
      g6 = w6 - omega6 - psi6;
    }
    // Uses g6 after the third pass. Because of the difference with g0, the correction is zero when
    // g6 equals g0, as it is for w6 in the loop.
    double e6 = 0.029092 + 0.00019048 * (Math.Cos(AstronomyMath.DegreesToRadians(2 * g6)) -
                                         Math.Cos(AstronomyMath.DegreesToRadians(2 * g0)));
    double q6 = 2 * (w[5] - w6);
    double sinTheta6 = Math.Sin(AstronomyMath.DegreesToRadians(i6)) *
                       Math.Sin(AstronomyMath.DegreesToRadians(omega6 - w[8]));
    double cosTheta6 = Math.Cos(AstronomyMath.DegreesToRadians(w[7])) * Math.Sin(AstronomyMath.DegreesToRadians(i6)) *
                       Math.Cos(AstronomyMath.DegreesToRadians(omega6 - w[8])) -
                       Math.Sin(AstronomyMath.DegreesToRadians(w[7])) * Math.Cos(AstronomyMath.DegreesToRadians(i6));
    double theta6 = AstronomyMath.RadiansToDegrees(Math.Atan2(sinTheta6, cosTheta6)) + w[8];
    // q6 = 2·(w[5] − w6) drives the final eccentricity, periapsis and longitude terms. e6Final and
    // w6Final go to ComputeOrbitPosition, while h6 uses e6.
    double e6Final = e6 + 0.002778797 * e6 * Math.Cos(AstronomyMath.DegreesToRadians(q6));
    double w6Final = w6 + 0.159215 * Math.Sin(AstronomyMath.DegreesToRadians(q6));
    double u6 = 2 * w[5] - 2 * theta6 + psi6;
    double h6 = 0.9375 * e6 * e6 * Math.Sin(AstronomyMath.DegreesToRadians(q6)) + 0.1875 * s6 * s6 *
                Math.Sin(2 * AstronomyMath.DegreesToRadians(w[5] - theta6));
    double l6Final = l6 - 0.254744 * (eccentricityFactor * Math.Sin(AstronomyMath.DegreesToRadians(w[6])) + 0.75 *
                                      eccentricityFactor * eccentricityFactor *
                                      Math.Sin(AstronomyMath.DegreesToRadians(2 * w[6])) + h6);
    double gamma6 = i6 + 0.031843 * s6 * Math.Cos(AstronomyMath.DegreesToRadians(u6));
    // i6 stays near 27.45°, so its sine is about 0.46 and the divisor is far from zero.
    double omega6Final = omega6 + 0.031843 * s6 * Math.Sin(AstronomyMath.DegreesToRadians(u6)) /
                         Math.Sin(AstronomyMath.DegreesToRadians(i6));
    double a6 = 20.216193;
    ComputeOrbitPosition(e6Final, l6Final, w6Final, omega6Final, gamma6, a6, out lambda[6], out gamma[6], out omega[6], out radius[6]);
    // Moon 7's own arguments are linear in t6, t8 or t9; argD and argG are fixed offsets of argC
    // and argF.
    double argA = 92.39 + 0.5621071 * t6;
    double argB = 148.19 - 19.18 * t8;
    double argC = 184.8 - 35.41 * t9;
    double argD = argC - 7.5;
    double argE = 176 + 12.22 * t8;
    double argF = 8 + 24.44 * t8;
    double argG = argF + 5;
    double w7Mean = 69.898 - 18.67088 * t8;
    double q7 = 2 * (w7Mean - w[5]);
    double node7 = 94.9 - 2.292 * t8;
    // a7 and e7 vary with these arguments instead of being constants as for moons 5 and 6.
    double a7 = 24.50601 - 0.08686 * Math.Cos(AstronomyMath.DegreesToRadians(argA)) - 0.00166 *
                Math.Cos(AstronomyMath.DegreesToRadians(argB + argA)) + 0.00175 *
                Math.Cos(AstronomyMath.DegreesToRadians(argB - argA));
    double e7 = 0.103458 - 0.004099 * Math.Cos(AstronomyMath.DegreesToRadians(argA)) - 0.000167 *
                Math.Cos(AstronomyMath.DegreesToRadians(argB + argA)) + 0.000235 *
                Math.Cos(AstronomyMath.DegreesToRadians(argB - argA)) + 0.02303 *
                Math.Cos(AstronomyMath.DegreesToRadians(argB)) - 0.00212 *
                Math.Cos(AstronomyMath.DegreesToRadians(2 * argB)) + 0.000151 *
                Math.Cos(AstronomyMath.DegreesToRadians(3 * argB)) + 0.00013 *
                Math.Cos(AstronomyMath.DegreesToRadians(q7));
    double w7 = w7Mean + 0.15648 * Math.Sin(AstronomyMath.DegreesToRadians(node7)) - 0.4457 *
                Math.Sin(AstronomyMath.DegreesToRadians(argA)) - 0.2657 *
                Math.Sin(AstronomyMath.DegreesToRadians(argB + argA)) - 0.3573 *
                Math.Sin(AstronomyMath.DegreesToRadians(argB - argA)) - 12.872 *
                Math.Sin(AstronomyMath.DegreesToRadians(argB)) + 1.668 *
                Math.Sin(AstronomyMath.DegreesToRadians(2 * argB)) - 0.2419 *
                Math.Sin(AstronomyMath.DegreesToRadians(3 * argB)) - 0.07 *
                Math.Sin(AstronomyMath.DegreesToRadians(q7));
    // The mean-motion term uses t6 in days, while the arguments inside the sines come from t8 and
    // t9 in years.
    double l7 = 177.047 + 16.91993829 * t6 + 0.15648 * Math.Sin(AstronomyMath.DegreesToRadians(node7)) + 9.142 *
                Math.Sin(AstronomyMath.DegreesToRadians(argA)) + 0.007 *
                Math.Sin(AstronomyMath.DegreesToRadians(2 * argA)) - 0.014 *
                Math.Sin(AstronomyMath.DegreesToRadians(3 * argA)) + 0.2275 *
                Math.Sin(AstronomyMath.DegreesToRadians(argB + argA)) + 0.2112 *
                Math.Sin(AstronomyMath.DegreesToRadians(argB - argA)) - 0.26 *
                Math.Sin(AstronomyMath.DegreesToRadians(argB)) - 0.0098 *
                Math.Sin(AstronomyMath.DegreesToRadians(2 * argB)) - 0.013 *
                Math.Sin(AstronomyMath.DegreesToRadians(argE)) + 0.017 *
                Math.Sin(AstronomyMath.DegreesToRadians(argF)) - 0.0303 *
                Math.Sin(AstronomyMath.DegreesToRadians(q7));
    double gamma7 = 27.3347 + 0.643486 * Math.Cos(AstronomyMath.DegreesToRadians(node7)) + 0.315 *
                    Math.Cos(AstronomyMath.DegreesToRadians(w[3])) + 0.018 *
                    Math.Cos(AstronomyMath.DegreesToRadians(argC)) - 0.018 *
                    Math.Cos(AstronomyMath.DegreesToRadians(argG));
    double omega7 = 168.6812 + 1.40136 * Math.Cos(AstronomyMath.DegreesToRadians(node7)) + 0.68599 *
                    Math.Sin(AstronomyMath.DegreesToRadians(w[3])) - 0.0392 *
                    Math.Sin(AstronomyMath.DegreesToRadians(argG)) + 0.0366 *
                    Math.Sin(AstronomyMath.DegreesToRadians(argD));
    ComputeOrbitPosition(e7, l7, w7, omega7, gamma7, a7, out lambda[7], out gamma[7], out omega[7], out radius[7]);
    // The same expression as the first two terms of l6, without its w[3] term; moon 8 uses it in
    // d8f.
    double titanLongitude = 261.1582 + 22.57697855 * t4;
    double f8a = 91.796 + 0.562 * t7;
    double f8b = 4.367 - 0.195 * t7;
    double f8c = 146.819 - 3.198 * t7;
    double f8d = 60.47 + 1.521 * t7;
    double f8e = 205.055 - 2.091 * t7;
    // For moon 8, the mean elements are polynomials in t11 centuries. d8a to d8l then combine them
    // with the f8 angles into the arguments of the periodic terms.
    double e8Mean = 0.028298 + 0.001156 * t11;
    double w8Mean = 352.91 + 11.71 * t11;
    double l8Mean = 76.3852 + 4.53795125 * t10;
    double gamma8Mean = 18.4602 - 0.9518 * t11 - 0.072 * t11 * t11 + 0.0054 * t11 * t11 * t11;
    double omega8Mean = 143.198 - 3.919 * t11 + 0.116 * t11 * t11 + 0.008 * t11 * t11 * t11;
    double d8a = l8Mean - w8Mean;
    double d8b = w8Mean - omega8Mean - f8b;
    double d8c = w8Mean - omega8Mean - f8d;
    double d8d = w[5] - f8a;
    double d8e = f8a - f8c;
    double d8f = titanLongitude - w[4];
    double d8g = w[4] - f8e;
    double d8h = 2 * (d8a + d8b - d8d - d8e);
    double d8i = d8a + d8c - d8f - d8g;
    double d8j = d8a + 2 * (d8b - d8d - d8e);
    double d8k = d8f + d8g - d8c;
    double d8l = 2 * (d8d + d8e);
    double a8 = 58.935028 + 0.004638 * Math.Cos(AstronomyMath.DegreesToRadians(d8h)) + 0.058222 *
                Math.Cos(AstronomyMath.DegreesToRadians(d8i));
    double e8 = e8Mean - 0.0014097 * Math.Cos(AstronomyMath.DegreesToRadians(d8c - d8g)) + 0.0003733 *
                Math.Cos(AstronomyMath.DegreesToRadians(d8l - 2 * d8b)) + 0.000118 *
                Math.Cos(AstronomyMath.DegreesToRadians(d8j)) + 0.0002408 *
                Math.Cos(AstronomyMath.DegreesToRadians(d8a)) + 0.0003849 *
                Math.Cos(AstronomyMath.DegreesToRadians(d8a + d8i)) + 0.000619 *
                Math.Cos(AstronomyMath.DegreesToRadians(d8k));
    double deltaW8 = 0.08077 * Math.Sin(AstronomyMath.DegreesToRadians(d8c - d8g)) + 0.02139 *
                     Math.Sin(AstronomyMath.DegreesToRadians(d8l - 2 * d8b)) - 0.00676 *
                     Math.Sin(AstronomyMath.DegreesToRadians(d8j)) + 0.0138 *
                     Math.Sin(AstronomyMath.DegreesToRadians(d8a)) + 0.01632 *
                     Math.Sin(AstronomyMath.DegreesToRadians(d8a + d8i)) + 0.03547 *
                     Math.Sin(AstronomyMath.DegreesToRadians(d8k));
    // deltaW8 is divided by e8Mean, about 0.0283, which magnifies it. The 0.08077 term alone can
    // move w8 by about 0.08077 / 0.0283 ≈ 2.85°.
    double w8 = w8Mean + deltaW8 / e8Mean;
    double l8 = l8Mean - 0.04299 * Math.Sin(AstronomyMath.DegreesToRadians(d8i)) - 0.00789 *
                Math.Sin(AstronomyMath.DegreesToRadians(d8h)) - 0.06312 *
                Math.Sin(AstronomyMath.DegreesToRadians(d8d)) - 0.00295 *
                Math.Sin(AstronomyMath.DegreesToRadians(2 * d8d)) - 0.02231 *
                Math.Sin(AstronomyMath.DegreesToRadians(d8l)) + 0.0065 *
                Math.Sin(AstronomyMath.DegreesToRadians(d8l + f8b));
    double gamma8 = gamma8Mean + 0.04204 * Math.Cos(AstronomyMath.DegreesToRadians(d8l + f8b)) + 0.00235 *
                    Math.Cos(AstronomyMath.DegreesToRadians(d8a + d8c + d8f + d8g + f8d)) + 0.0036 *
                    Math.Cos(AstronomyMath.DegreesToRadians(d8i + f8d));
    double deltaOmega8 = 0.04204 * Math.Sin(AstronomyMath.DegreesToRadians(d8l + f8b)) + 0.00235 *
                         Math.Sin(AstronomyMath.DegreesToRadians(d8a + d8c + d8f + d8g + f8d)) + 0.00358 *
                         Math.Sin(AstronomyMath.DegreesToRadians(d8i + f8d));
    // gamma8Mean stays near 18°, so the sine in the divisor is far from zero.
    double omega8 = omega8Mean + deltaOmega8 / Math.Sin(AstronomyMath.DegreesToRadians(gamma8Mean));
    ComputeOrbitPosition(e8, l8, w8, omega8, gamma8, a8, out lambda[8], out gamma[8], out omega[8], out radius[8]);
    // Size 10: indices 1..8 hold the moons, index 9 holds a unit vector along the frame's z axis,
    // and index 0 is unused.
    double[] orbitX = new double [10];
    double[] orbitY = new double [10];
    double[] orbitZ = new double [10];
    // Places each moon in a frame whose x-y plane is the fixed plane, with x at longitude
    // 168.8112. argLatitude is the angle along the orbit from the node, nodeOffset is the node
    // from that x axis, and gamma is the tilt.
    for (int moon = 1; moon <= 8; moon++) {
      double argLatitude = lambda[moon] - omega[moon];
      double nodeOffset = omega[moon] - 168.8112;
      orbitX[moon] = radius[moon] * (Math.Cos(AstronomyMath.DegreesToRadians(argLatitude)) *
                                     Math.Cos(AstronomyMath.DegreesToRadians(nodeOffset)) -
                                     Math.Sin(AstronomyMath.DegreesToRadians(argLatitude)) *
                                     Math.Cos(AstronomyMath.DegreesToRadians(gamma[moon])) *
                                     Math.Sin(AstronomyMath.DegreesToRadians(nodeOffset)));
      orbitY[moon] = radius[moon] * (Math.Sin(AstronomyMath.DegreesToRadians(argLatitude)) *
                                     Math.Cos(AstronomyMath.DegreesToRadians(nodeOffset)) *
                                     Math.Cos(AstronomyMath.DegreesToRadians(gamma[moon])) +
                                     Math.Cos(AstronomyMath.DegreesToRadians(argLatitude)) *
                                     Math.Sin(AstronomyMath.DegreesToRadians(nodeOffset)));
      orbitZ[moon] = radius[moon] * Math.Sin(AstronomyMath.DegreesToRadians(argLatitude)) *
                     Math.Sin(AstronomyMath.DegreesToRadians(gamma[moon]));
    }
    // The unit pole vector goes through the same rotations as the moons, so its projected
    // direction later sets poleAngle.
    orbitX[9] = 0;
    orbitY[9] = 0;
    orbitZ[9] = 1;
    double[] skyX = new double [10];
    double[] skyY = new double [10];
    double[] skyZ = new double [10];
    // Rotates each vector by 28.0817° about x and 168.8112° about z, then by Saturn's longitude
    // and latitude. skyY becomes the component along the Earth-to-Saturn direction, and skyX and
    // skyZ span the sky plane. Positive skyY lies beyond Saturn.
    for (int j = 1; j <= 9; j++) {
      double x1 = orbitX[j];
      double y1 = cosIncl * orbitY[j] - sinIncl * orbitZ[j];
      double z1 = sinIncl * orbitY[j] + cosIncl * orbitZ[j];
      double x2 = cosNode * x1 - sinNode * y1;
      double y2 = sinNode * x1 + cosNode * y1;
      double z2 = z1;
      double x3 = x2 * Math.Sin(AstronomyMath.DegreesToRadians(saturnEcliptical.Lambda)) -
                  y2 * Math.Cos(AstronomyMath.DegreesToRadians(saturnEcliptical.Lambda));
      double y3 = x2 * Math.Cos(AstronomyMath.DegreesToRadians(saturnEcliptical.Lambda)) +
                  y2 * Math.Sin(AstronomyMath.DegreesToRadians(saturnEcliptical.Lambda));
      double z3 = z2;
      skyX[j] = x3;
      skyY[j] = y3 * Math.Cos(AstronomyMath.DegreesToRadians(saturnEcliptical.Beta)) +
                z3 * Math.Sin(AstronomyMath.DegreesToRadians(saturnEcliptical.Beta));
      skyZ[j] = z3 * Math.Cos(AstronomyMath.DegreesToRadians(saturnEcliptical.Beta)) -
                y3 * Math.Sin(AstronomyMath.DegreesToRadians(saturnEcliptical.Beta));
    }
    // Rotating by poleAngle puts the projected pole on +Y. With skyX = k·sin a and skyZ = k·cos a,
    // the pole's X becomes 0 and its Y becomes k, so Y runs along the projected pole and X along
    // the equator.
    double poleAngle = Math.Atan2(skyX[9], skyZ[9]);
    SaturnianMoon[] moons = new SaturnianMoon [8];
    // Per-moon divisors for the X correction below; a larger value makes that correction smaller.
    double[] radiusFactors = { 20947, 23715, 26382, 29876, 35313, 53800, 59222, 91820 };
    for (int index = 0; index < 8; index++) {
      moons[index] = new SaturnianMoon();
      moons[index].Index = index + 1;
      moons[index].Rectangular.X = skyX[index + 1] * Math.Cos(poleAngle) - skyZ[index + 1] * Math.Sin(poleAngle);
      moons[index].Rectangular.Y = skyX[index + 1] * Math.Sin(poleAngle) + skyZ[index + 1] * Math.Cos(poleAngle);
      moons[index].Rectangular.Z = skyY[index + 1];
      // Adds |Z| / factor · sqrt(1 − (X/r)²), where r is the orbit radius. The term is largest at
      // X = 0 and zero at X = ±r. Example: Z = 3, factor 20947 and X = 0 add about 0.000143.
      moons[index].Rectangular.X += Math.Abs(moons[index].Rectangular.Z) / radiusFactors[index] * Math.Sqrt(1 -
                                    Math.Pow(moons[index].Rectangular.X / radius[index + 1], 2));
      // Scales X and Y for perspective, using Z relative to the geocentric distance. This must run
      // after the correction above, because both steps modify X.
      moons[index].Rectangular.X *= (distance / (distance + moons[index].Rectangular.Z / 2475));
      // Z / 2475 must be in the distance unit. Example: distance 9 and Z = 20 give 9 / 9.00808 ≈
      // 0.9991, so Y shrinks by about 0.09%.
      moons[index].Rectangular.Y *= (distance / (distance + moons[index].Rectangular.Z / 2475));
    }
    return moons;
  }

  /// <summary>
  /// Turns one moon's eccentric elements, in degrees, into the longitude, inclination, node and
  /// radius that the projection loop reads. center is a series in e up to e⁵ in radians, so radius
  /// adds it to the radian mean anomaly and longitude converts it to degrees.
  /// </summary>
  private static void ComputeOrbitPosition(double eccentricity, double meanLongitude, double periapsisLongitude,
    double nodeLongitude, double inclination, double semiMajorAxis, out double longitude,
    out double gammaResult, out double omegaResult, out double radius) {
    double meanAnomaly = meanLongitude - periapsisLongitude;
    double e2 = eccentricity * eccentricity;
    double e3 = e2 * eccentricity;
    double e4 = e3 * eccentricity;
    double e5 = e4 * eccentricity;
    double center = (2 * eccentricity - 0.25 * e3 + 0.0520833333 * e5) *
                    Math.Sin(AstronomyMath.DegreesToRadians(meanAnomaly)) + (1.25 * e2 - 0.458333333 * e4) *
                    Math.Sin(AstronomyMath.DegreesToRadians(2 * meanAnomaly)) + (1.083333333 * e3 - 0.671875 * e5) *
                    Math.Sin(AstronomyMath.DegreesToRadians(3 * meanAnomaly)) + 1.072917 * e4 *
                    Math.Sin(AstronomyMath.DegreesToRadians(4 * meanAnomaly)) + 1.142708 * e5 *
                    Math.Sin(AstronomyMath.DegreesToRadians(5 * meanAnomaly));
    // Conic radius a(1 − e²)/(1 + e·cos v). Example: a = 20.216193 and e = 0.029 give ≈ 19.63 at v
    // = 0 and ≈ 20.80 at v = 180°.
    radius = semiMajorAxis * (1 - e2) / (1 + eccentricity * Math.Cos(AstronomyMath.DegreesToRadians(meanAnomaly) + center));
    // Re-expresses inclination and node against the fixed 28.0817° and 168.8112° pair. The
    // (sinTerm, cosTerm) vector has the sine of the new inclination as its length, and its angle
    // is the new node's offset from 168.8112°.
    double nodeOffset = nodeLongitude - 168.8112;
    double sinIncl = Math.Sin(AstronomyMath.DegreesToRadians(28.0817));
    double cosIncl = Math.Cos(AstronomyMath.DegreesToRadians(28.0817));
    double sinTerm = Math.Sin(AstronomyMath.DegreesToRadians(inclination)) *
                     Math.Sin(AstronomyMath.DegreesToRadians(nodeOffset));
    double cosTerm = cosIncl * Math.Sin(AstronomyMath.DegreesToRadians(inclination)) *
                     Math.Cos(AstronomyMath.DegreesToRadians(nodeOffset)) - sinIncl *
                     Math.Cos(AstronomyMath.DegreesToRadians(inclination));
    // Asin of a length of at most 1, so gammaResult lies in 0..90°.
    gammaResult = AstronomyMath.RadiansToDegrees(Math.Asin(Math.Sqrt(sinTerm * sinTerm + cosTerm * cosTerm)));
    double omegaOffset = AstronomyMath.RadiansToDegrees(Math.Atan2(sinTerm, cosTerm));
    omegaResult = 168.8112 + omegaOffset;
    double psiCos = cosIncl * Math.Sin(AstronomyMath.DegreesToRadians(inclination)) - sinIncl *
                    Math.Cos(AstronomyMath.DegreesToRadians(inclination)) *
                    Math.Cos(AstronomyMath.DegreesToRadians(nodeOffset));
    double psi = AstronomyMath.RadiansToDegrees(Math.Atan2(sinIncl * Math.Sin(AstronomyMath.DegreesToRadians(nodeOffset)), psiCos));
    // Shifting by omegaOffset − nodeOffset − psi pairs the longitude with omegaResult instead of
    // nodeLongitude. ComputeSaturnMoons subtracts omega[moon] from it to get the angle along the
    // orbit.
    longitude = meanLongitude + AstronomyMath.RadiansToDegrees(center) + omegaOffset - nodeOffset - psi;
  }
}
