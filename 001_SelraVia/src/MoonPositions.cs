/*
 * Computes where Jupiter's four Galilean moons appear for a Julian date, and how large a moon
 * looks from a given distance. The detailed method sums sine and cosine series for each moon's
 * longitude, latitude and radius. It then rotates the resulting vectors through a chain of
 * fixed-axis rotations into a frame aligned with a viewing direction and scales them for
 * perspective. It fills Rectangular for the view from the Earth, ShadowRectangular for the view
 * from the Sun, and also ShadowSemiDiameter. The simple method uses a few short formulas and sets
 * only Rectangular.X and Rectangular.Y. All methods are static and keep no state between calls.
 */
using System;
using SelraVia.Core.Coordinates;
using SelraVia.Core.Objects;

/// <summary>
/// Galilean Moons positions calculation
/// </summary>
public static class MoonPositions
{
    /// <summary>
    /// Видимый угловой размер спутника в угловых секундах
    /// </summary>
    public static double GetMoonAngularDiameter(int number, double distance)
    {
        var diams = new[] { 3643, 3122, 5262, 4821 };
        // diams holds diameters in km and 149597870.691 is km per AU, so twice the atan2 gives the
        // full angle at 1 AU. Dividing by the distance in AU and multiplying by 3600 turns it into
        // arcseconds. For example, 3643 km gives about 5.0 arcseconds at 1 AU and about 1.2 at 4.2
        // AU. The number must be 1..4; any other value throws IndexOutOfRangeException.
        return AstronomyMath.RadiansToDegrees(2 * Math.Atan2(diams[number - 1] / 2.0, 149597870.691)) / distance * 3600;
    }

    /// <summary>
    /// ПОЛОЖЕНИЕ ГАЛИЛЕЕВЫХ СПУТНИКОВ ЮПИТЕРА
    /// </summary>
    /// <param name="JD">JD времени</param>
    /// <param name="t">Поправка времени в сутках</param>
    /// <param name="helioEarth">Гелиоцентрические координаты Земли</param>
    /// <param name="helioJupiter">Гелиоцентрические координаты Юпитера</param>
    public static GalileanMoon[] GetGalileanMoonPositions(double JD, double t, CrdsHeliocentrical helioEarth, CrdsHeliocentrical helioJupiter)
    {
        // The four objects are created first so that both passes of the final loop write into the
        // same instances. Index runs 1..4 while the array slots run 0..3.
        var moons = new GalileanMoon[4];
        for (var i = 0; i < 4; i++)
        {
            //ГАЛИЛЕЕВЫ СПУТНИКИ ЮПИТЕРА
            moons[i] = new GalileanMoon { Index = i + 1 };
        }
        // Every series below is linear in d, so t shifts all of them at once. For example, JD
        // 2443010.5 with t = 0 gives d = 10, and f[1] = 106.07719 + 2034.8895579 degrees.
        var d = JD - 2443000.5 - t;

        // These arrays, and dm, w, dl, lon, lat and p, have five slots and use only indices 1..4.
        // Slot 0 stays zero.
        var cl = new double[5];
        var f = new double[5];
        // The f values are in degrees and are not normalized, so for large d they can reach many
        // thousands of degrees. Only sines and cosines of them are taken, and sin and cos are
        // periodic.
        f[1] = 106.07719 + 203.48895579 * d;
        f[2] = 175.73161 + 101.374724735 * d;
        f[3] = 120.55883 + 50.317609207 * d;
        f[4] = 84.44459 + 21.571071177 * d;

        // cl is f in radians, left unnormalized. f itself stays in degrees because lon below adds
        // the degree-valued dl to it.
        for (var j = 0; j < 5; j++)
        {
            cl[j] = AstronomyMath.DegreesToRadians(f[j]);
        }

        var dm = new double[5];
        // Unlike f and w, the dm angles pass through NormalizeDegrees before conversion. This does
        // not change any sine or cosine taken of them.
        dm[1] = AstronomyMath.DegreesToRadians(AstronomyMath.NormalizeDegrees(97.0881 + 0.16138586 * d));
        dm[2] = AstronomyMath.DegreesToRadians(AstronomyMath.NormalizeDegrees(154.8663 + 0.04726307 * d));
        dm[3] = AstronomyMath.DegreesToRadians(AstronomyMath.NormalizeDegrees(188.184 + 0.00712734 * d));
        dm[4] = AstronomyMath.DegreesToRadians(AstronomyMath.NormalizeDegrees(335.2868 + 0.00184 * d));

        var w = new double[5];
        // The w angles decrease with d, because each rate is negative.
        w[1] = AstronomyMath.DegreesToRadians(312.3346 - 0.13279386 * d);
        w[2] = AstronomyMath.DegreesToRadians(100.4411 - 0.03263064 * d);
        w[3] = AstronomyMath.DegreesToRadians(119.1942 - 0.00717703 * d);
        w[4] = AstronomyMath.DegreesToRadians(322.6186 - 0.00175934 * d);

        // h is in degrees and is added inside ll's angle before conversion, so ll carries these
        // two periodic terms.
        var h = 0.33033 * Math.Sin(AstronomyMath.DegreesToRadians(163.679 + 0.0010512 * d)) + 0.03439 * Math.Sin(AstronomyMath.DegreesToRadians(34.486 - 0.0161731 * d));
        var ls = AstronomyMath.DegreesToRadians(199.6766 + 0.1737919 * d);
        var lk = AstronomyMath.DegreesToRadians(316.5182 - 0.00000208 * d);
        var ll = AstronomyMath.DegreesToRadians(30.23756 + 0.0830925701 * d + h);
        var mm = AstronomyMath.DegreesToRadians(31.97853 + 0.0334597339 * d);
        // omega is a fixed angle that does not depend on d.
        var omega = AstronomyMath.DegreesToRadians(13.469942);

        var dl = new double[5];
        // Each dl sum is in degrees. Every moon's series mixes angles of other moons (cl, dm, w),
        // so all of those arrays must be filled before any of these sums.
        dl[1] =
            0.47259 * Math.Sin(2 * (cl[1] - cl[2])) +
            -0.03478 * Math.Sin(dm[3] - dm[4]) +
            0.01081 * Math.Sin(cl[2] - 2 * cl[3] + dm[3]) +
            0.00738 * Math.Sin(ls) +
            0.00713 * Math.Sin(cl[2] - 2 * cl[3] + dm[2]) +
            -0.00674 * Math.Sin(dm[1] + dm[3] - 2 * omega - 2 * ll) +
            0.00666 * Math.Sin(cl[2] - 2 * cl[3] + dm[4]) +
            0.00445 * Math.Sin(cl[1] - dm[3]) +
            -0.00354 * Math.Sin(cl[1] - cl[2]) +
            -0.00317 * Math.Sin(2 * lk - 2 * omega) +
            0.00265 * Math.Sin(cl[1] - dm[4]) +
            -0.00186 * Math.Sin(ll) +
            0.00162 * Math.Sin(dm[2] - dm[3]) +
            0.00158 * Math.Sin(4 * (cl[1] - cl[2])) +
            -0.00155 * Math.Sin(cl[1] - cl[3]) +
            -0.00138 * Math.Sin(lk + w[3] - 2 * omega - 2 * ll) +
            -0.00115 * Math.Sin(2 * (cl[1] - 2 * cl[2] + w[2])) +
            0.00089 * Math.Sin(dm[2] - dm[4]) +
            0.00085 * Math.Sin(cl[1] + dm[3] - 2 * omega - 2 * ll) +
            0.00083 * Math.Sin(w[2] - w[3]) +
            0.00053 * Math.Sin(lk - w[2]);
        dl[2] =
            1.06476 * Math.Sin(2 * (cl[2] - cl[3])) +
            0.04256 * Math.Sin(cl[1] - 2 * cl[2] + dm[3]) +
            0.03581 * Math.Sin(cl[2] - dm[3]) +
            0.02395 * Math.Sin(cl[1] - 2 * cl[2] + dm[4]) +
            0.01984 * Math.Sin(cl[2] - dm[4]) +
            -0.01778 * Math.Sin(ls) +
            0.01654 * Math.Sin(cl[2] - dm[2]) +
            0.01334 * Math.Sin(cl[2] - 2 * cl[3] + dm[2]) +
            0.01294 * Math.Sin(dm[3] - dm[4]) +
            -0.01142 * Math.Sin(cl[2] - cl[3]) +
            -0.01057 * Math.Sin(ll) +
            -0.00775 * Math.Sin(2 * (lk - omega)) +
            0.00524 * Math.Sin(2 * (cl[1] - cl[2])) +
            -0.0046 * Math.Sin(cl[1] - cl[3]) +
            0.00316 * Math.Sin(lk - 2 * ll + w[3] - 2 * omega) +
            -0.00203 * Math.Sin(dm[1] + dm[3] - 2 * omega - 2 * ll) +
            0.00146 * Math.Sin(lk - w[3]) +
            -0.00145 * Math.Sin(2 * ll) +
            0.00125 * Math.Sin(lk - w[4]) +
            -0.00115 * Math.Sin(cl[1] - 2 * cl[3] + dm[3]) +
            -0.00094 * Math.Sin(2 * (cl[2] - w[2])) +
            0.00086 * Math.Sin(2 * (cl[1] - 2 * cl[2] + w[2])) +
            -0.00086 * Math.Sin(5 * mm - 2 * ll + AstronomyMath.DegreesToRadians(52.225)) +
            -0.00078 * Math.Sin(cl[2] - cl[4]) +
            -0.00064 * Math.Sin(3 * cl[3] - 7 * cl[4] + 4 * dm[4]) +
            0.00064 * Math.Sin(dm[1] - dm[4]) +
            -0.00063 * Math.Sin(cl[1] - 2 * cl[3] + dm[4]) +
            0.00058 * Math.Sin(w[3] - w[4]) +
            0.00056 * Math.Sin(2 * (lk - omega - ll)) +
            0.00056 * Math.Sin(2 * (cl[2] - cl[4])) +
            0.00055 * Math.Sin(2 * (cl[1] - cl[3])) +
            0.00052 * Math.Sin(3 * cl[3] - 7 * cl[4] + dm[3] + 3 * dm[4]) +
            -0.00043 * Math.Sin(cl[1] - dm[3]) +
            0.00041 * Math.Sin(5 * (cl[2] - cl[3])) +
            0.00041 * Math.Sin(dm[4] - omega) +
            0.00032 * Math.Sin(w[2] - w[3]) +
            0.00032 * Math.Sin(2 * (cl[3] - ll - omega));
        dl[3] =
            0.1649 * Math.Sin(cl[3] - dm[3]) +
            0.09081 * Math.Sin(cl[3] - dm[4]) +
            -0.06907 * Math.Sin(cl[2] - cl[3]) +
            0.03784 * Math.Sin(dm[3] - dm[4]) +
            0.01846 * Math.Sin(2 * (cl[3] - cl[4])) +
            -0.0134 * Math.Sin(ll) +
            -0.01014 * Math.Sin(2 * (lk - omega)) +
            0.00704 * Math.Sin(cl[2] - 2 * cl[3] + dm[3]) +
            -0.0062 * Math.Sin(cl[2] - 2 * cl[3] + dm[2]) +
            -0.00541 * Math.Sin(cl[3] - cl[4]) +
            0.00381 * Math.Sin(cl[2] - 2 * cl[3] + dm[4]) +
            0.00235 * Math.Sin(lk - w[3]) +
            0.00198 * Math.Sin(lk - w[4]) +
            0.00176 * Math.Sin(ls) +
            0.0013 * Math.Sin(3 * (cl[3] - cl[4])) +
            0.00125 * Math.Sin(cl[1] - cl[3]) +
            -0.00119 * Math.Sin(5 * mm - 2 * ll + AstronomyMath.DegreesToRadians(52.225)) +
            0.00109 * Math.Sin(cl[1] - cl[2]) +
            -0.001 * Math.Sin(3 * cl[3] - 7 * cl[4] + 4 * dm[4]) +
            0.00091 * Math.Sin(w[3] - w[4]) +
            0.0008 * Math.Sin(3 * cl[3] - 7 * cl[4] + dm[3] + 3 * dm[4]) +
            -0.00075 * Math.Sin(2 * cl[2] - 3 * cl[3] + dm[3]) +
            0.00072 * Math.Sin(dm[1] + dm[3] - 2 * omega - 2 * ll) +
            0.00069 * Math.Sin(dm[4] - omega) +
            -0.00058 * Math.Sin(2 * cl[3] - 3 * cl[4] + dm[4]) +
            -0.00057 * Math.Sin(cl[3] - 2 * cl[4] + dm[4]) +
            0.00056 * Math.Sin(cl[3] + dm[3] - 2 * omega - 2 * ll) +
            -0.00052 * Math.Sin(cl[2] - 2 * cl[3] + dm[1]) +
            -0.0005 * Math.Sin(dm[2] - dm[3]) +
            0.00048 * Math.Sin(cl[3] - 2 * cl[4] + dm[3]) +
            -0.00045 * Math.Sin(2 * cl[2] - 3 * cl[3] + dm[4]) +
            -0.00041 * Math.Sin(dm[2] - dm[4]) +
            -0.00038 * Math.Sin(2 * ll) +
            -0.00037 * Math.Sin(dm[3] - dm[4] + w[3] - w[4]) +
            -0.00032 * Math.Sin(3 * cl[3] - 7 * cl[4] + 2 * dm[3] + 2 * dm[4]) +
            0.0003 * Math.Sin(4 * (cl[3] - cl[4])) +
            0.00029 * Math.Sin(cl[3] + dm[4] - 2 * omega - 2 * ll) +
            -0.00028 * Math.Sin(w[3] + lk - 2 * omega - 2 * ll) +
            0.00026 * Math.Sin(cl[3] - omega - ll) +
            0.00024 * Math.Sin(cl[2] - 3 * cl[3] + 2 * cl[4]) +
            0.00021 * Math.Sin(cl[3] - omega - ll) +
            -0.00021 * Math.Sin(cl[3] - dm[2]) +
            0.00017 * Math.Sin(2 * (cl[3] - dm[3]));
        // A term in 5 * mm - 2 * ll plus a fixed 52.225 degrees appears in dl[2], dl[3] and dl[4],
        // each time with its own amplitude.
        dl[4] =
            0.84287 * Math.Sin(cl[4] - dm[4]) +
            0.03431 * Math.Sin(dm[4] - dm[3]) +
            -0.03305 * Math.Sin(2 * (lk - omega)) +
            -0.03211 * Math.Sin(ll) +
            -0.01862 * Math.Sin(cl[4] - dm[3]) +
            0.01186 * Math.Sin(lk - w[4]) +
            0.00623 * Math.Sin(cl[4] + dm[4] - 2 * ll - 2 * omega) +
            0.00387 * Math.Sin(2 * (cl[4] - dm[4])) +
            -0.00284 * Math.Sin(5 * mm - 2 * ll + AstronomyMath.DegreesToRadians(52.225)) +
            -0.00234 * Math.Sin(2 * (lk - dm[4])) +
            -0.00223 * Math.Sin(cl[3] - cl[4]) +
            -0.00208 * Math.Sin(cl[4] - omega) +
            0.00178 * Math.Sin(lk + w[4] - 2 * dm[4]) +
            0.00134 * Math.Sin(dm[4] - omega) +
            0.00125 * Math.Sin(2 * (cl[4] - ll - omega)) +
            -0.00117 * Math.Sin(2 * ll) +
            -0.00112 * Math.Sin(2 * (cl[3] - cl[4])) +
            0.00107 * Math.Sin(3 * cl[3] - 7 * cl[4] + 4 * dm[4]) +
            0.00102 * Math.Sin(cl[4] - ll - omega) +
            0.00096 * Math.Sin(2 * cl[4] - lk - w[4]) +
            0.00087 * Math.Sin(2 * (lk - w[4])) +
            -0.00085 * Math.Sin(3 * cl[3] - 7 * cl[4] + dm[3] + 3 * dm[4]) +
            0.00085 * Math.Sin(cl[3] - 2 * cl[4] + dm[4]) +
            -0.00081 * Math.Sin(2 * (cl[4] - lk)) +
            0.00071 * Math.Sin(cl[4] + dm[4] - 2 * omega - 3 * ll) +
            0.00061 * Math.Sin(cl[1] - cl[4]) +
            -0.00056 * Math.Sin(lk - w[3]) +
            -0.00054 * Math.Sin(cl[3] - 2 * cl[4] + dm[3]) +
            0.00051 * Math.Sin(cl[2] - cl[4]) +
            0.00042 * Math.Sin(2 * (lk - ll - omega)) +
            0.00039 * Math.Sin(2 * (dm[4] - w[4])) +
            0.00036 * Math.Sin(lk + omega - dm[4] - w[4]) +
            0.00035 * Math.Sin(2 * mm - ll + AstronomyMath.DegreesToRadians(188.37)) +
            -0.00035 * Math.Sin(cl[4] - dm[4] + 2 * omega - 2 * lk) +
            -0.00032 * Math.Sin(cl[4] + dm[4] - 2 * omega - ll) +
            0.0003 * Math.Sin(2 * mm - 2 * ll + AstronomyMath.DegreesToRadians(149.15)) +
            0.00029 * Math.Sin(3 * cl[3] - 7 * cl[4] + 2 * dm[3] + 2 * dm[4]) +
            0.00028 * Math.Sin(cl[4] - dm[4] + 2 * lk - 2 * omega) +
            -0.00028 * Math.Sin(2 * (cl[4] - w[4])) +
            -0.00027 * Math.Sin(dm[3] - dm[4] + w[3] - w[4]) +
            -0.00026 * Math.Sin(5 * mm - 3 * ll + AstronomyMath.DegreesToRadians(188.37)) +
            0.00025 * Math.Sin(w[4] - w[3]) +
            -0.00025 * Math.Sin(cl[2] - 3 * cl[3] + 2 * cl[4]) +
            -0.00023 * Math.Sin(3 * (cl[3] - cl[4])) +
            0.00021 * Math.Sin(2 * cl[4] - 2 * omega - 3 * ll) +
            -0.00021 * Math.Sin(2 * cl[3] - 3 * cl[4] + dm[4]) +
            0.00019 * Math.Sin(cl[4] - dm[4] - ll) +
            -0.00019 * Math.Sin(2 * cl[4] - dm[3] - dm[4]) +
            -0.00018 * Math.Sin(cl[4] - dm[4] + ll) +
            -0.00016 * Math.Sin(cl[4] + dm[3] - 2 * omega - 2 * ll);

        // lon[j] is f plus dl, normalized and converted to radians.
        var lon = new double[5];
        for (var j = 0; j < 5; j++)
        {
            lon[j] = AstronomyMath.DegreesToRadians(AstronomyMath.NormalizeDegrees(f[j] + dl[j]));
            // dl is converted in place only after lon has used it in degrees. The latitude series
            // below scale dl by factors such as 1.9927 and add it to radian angles, so reversing
            // these two lines would mix degrees and radians in lon.
            dl[j] = AstronomyMath.DegreesToRadians(dl[j]);
        }

        var lat = new double[5];
        // The latitudes are built from the longitudes before the shift de is added below. Moving
        // that shift above this block would change every latitude.
        lat[1] = Math.Atan(
            0.0006393 * Math.Sin(lon[1] - w[1]) +
            0.0001825 * Math.Sin(lon[1] - w[2]) +
            0.0000329 * Math.Sin(lon[1] - w[3]) +
            -0.0000311 * Math.Sin(lon[1] - lk) +
            0.0000093 * Math.Sin(lon[1] - w[4]) +
            0.0000075 * Math.Sin(3 * lon[1] - 4 * cl[2] - 1.9927 * dl[1] + w[2]) +
            0.0000046 * Math.Sin(lon[1] + lk - 2 * omega - 2 * ll));
        lat[2] = Math.Atan(
            0.0081004 * Math.Sin(lon[2] - w[2]) +
            0.0004512 * Math.Sin(lon[2] - w[3]) +
            -0.0003284 * Math.Sin(lon[2] - lk) +
            0.000116 * Math.Sin(lon[2] - w[4]) +
            0.0000272 * Math.Sin(cl[1] - 2 * cl[3] + 1.0146 * dl[2] + w[2]) +
            -0.0000144 * Math.Sin(lon[2] - w[1]) +
            0.0000143 * Math.Sin(lon[2] + lk - 2 * omega - 2 * ll) +
            0.0000035 * Math.Sin(lon[2] - lk + ll) +
            -0.0000028 * Math.Sin(cl[1] - 2 * cl[3] + 1.0146 * dl[2] + w[3]));
        lat[3] = Math.Atan(
            0.0032402 * Math.Sin(lon[3] - w[3]) +
            -0.0016911 * Math.Sin(lon[3] - lk) +
            0.0006847 * Math.Sin(lon[3] - w[4]) +
            -0.0002797 * Math.Sin(lon[3] - w[2]) +
            0.0000321 * Math.Sin(lon[3] + lk - 2 * omega - 2 * ll) +
            0.0000051 * Math.Sin(lon[3] - lk + ll) +
            -0.0000045 * Math.Sin(lon[3] - lk - ll) +
            -0.0000045 * Math.Sin(lon[3] + lk - 2 * omega) +
            0.0000037 * Math.Sin(lon[3] + lk - 2 * omega - 3 * ll) +
            0.000003 * Math.Sin(2 * cl[2] - 3 * lon[3] + 4.03 * dl[3] + w[2]) +
            -0.0000021 * Math.Sin(2 * cl[2] - 3 * lon[3] + 4.03 * dl[3] + w[3]));
        lat[4] = Math.Atan(
            -0.0076579 * Math.Sin(lon[4] - lk) +
            0.0044134 * Math.Sin(lon[4] - w[4]) +
            -0.0005112 * Math.Sin(lon[4] - w[3]) +
            0.0000773 * Math.Sin(lon[4] + lk - 2 * omega - 2 * ll) +
            0.0000104 * Math.Sin(lon[4] - lk + ll) +
            -0.0000102 * Math.Sin(lon[4] - lk - ll) +
            0.0000088 * Math.Sin(lon[4] + lk - 2 * omega - 3 * ll) +
            -0.0000038 * Math.Sin(lon[4] + lk - 2 * omega - ll));

        /*Радиусы-векторы спутников в радиусах*/
        var p = new double[5];
        // Each radius is a base value times 1 plus small cosine terms. The absolute amplitudes for
        // p[1] add up to 0.0042413, so p[1] stays within about 0.43% of 5.90569.
        p[1] = 5.90569 * (1.0 + (-0.0041339 * Math.Cos(2 * (cl[1] - cl[2])) +
                 -0.0000387 * Math.Cos(cl[1] - dm[3]) +
                 -0.0000214 * Math.Cos(cl[1] - dm[4]) +
                 0.0000170 * Math.Cos(cl[1] - cl[2]) +
                 -0.0000131 * Math.Cos(4 * (cl[1] - cl[2])) +
                 0.0000106 * Math.Cos(cl[1] - cl[3]) +
                 -0.0000066 * Math.Cos(cl[1] + dm[3] - 2 * omega - 2 * ll)));
        p[2] = 9.39657 * (1.0 + (0.0093848 * Math.Cos(cl[1] - cl[2]) +
                 -0.0003116 * Math.Cos(cl[2] - dm[3]) +
                 -0.0001744 * Math.Cos(cl[2] - dm[4]) +
                 -0.0001442 * Math.Cos(cl[2] - dm[2]) +
                 0.0000553 * Math.Cos(cl[2] - cl[3]) +
                 0.0000523 * Math.Cos(cl[1] - cl[3]) +
                 -0.0000290 * Math.Cos(2 * (cl[1] - cl[2])) +
                 0.0000164 * Math.Cos(2 * (cl[2] - w[2])) +
                 0.0000107 * Math.Cos(cl[1] - 2 * cl[3] + dm[3]) +
                 -0.0000102 * Math.Cos(cl[2] - dm[1]) +
                 -0.0000091 * Math.Cos(2 * (cl[1] - cl[3]))));
        p[3] = 14.98832 * (1.0 + (-0.0014388 * Math.Cos(cl[3] - dm[3]) +
                 -0.0007919 * Math.Cos(cl[3] - dm[4]) +
                 0.0006342 * Math.Cos(cl[2] - cl[3]) +
                 -0.0001761 * Math.Cos(2 * (cl[3] - cl[4])) +
                 0.0000294 * Math.Cos(cl[3] - cl[4]) +
                 -0.0000156 * Math.Cos(3 * (cl[3] - cl[4])) +
                 0.0000156 * Math.Cos(cl[1] - cl[3]) +
                 -0.0000153 * Math.Cos(cl[1] - cl[2]) +
                 0.0000070 * Math.Cos(2 * cl[2] - 3 * cl[3] + dm[3]) +
                 -0.0000051 * Math.Cos(cl[3] + dm[3] - 2 * omega - 2 * ll)));
        p[4] = 26.36273 * (1.0 + (-0.0073546 * Math.Cos(cl[4] - dm[4]) +
                 0.0001621 * Math.Cos(cl[4] - dm[3]) +
                 0.0000974 * Math.Cos(cl[3] - cl[4]) +
                 -0.0000543 * Math.Cos(cl[4] + dm[4] - 2 * omega - 2 * ll) +
                 -0.0000271 * Math.Cos(2 * (cl[4] - dm[4])) +
                 0.0000182 * Math.Cos(cl[4] - omega) +
                 0.0000177 * Math.Cos(2 * (cl[3] - cl[4])) +
                 -0.0000167 * Math.Cos(2 * cl[4] - lk - w[4]) +
                 0.0000167 * Math.Cos(lk - w[4]) +
                 -0.0000155 * Math.Cos(2 * (cl[4] - omega - ll)) +
                 0.0000142 * Math.Cos(2 * (cl[4] - lk)) +
                 0.0000105 * Math.Cos(cl[1] - cl[4]) +
                 0.0000092 * Math.Cos(cl[2] - cl[4]) +
                 -0.0000089 * Math.Cos(cl[4] - omega - ll) +
                 -0.0000062 * Math.Cos(cl[4] + dm[4] - 2 * omega - 3 * ll) +
                 0.0000048 * Math.Cos(2 * (cl[4] - w[4]))));

        // ds is taken from JD alone, without t. de grows quadratically in ds: for example, ds =
        // 0.5 gives 0.6983313 + 0.0000772 = 0.6984085 degrees before conversion.
        var ds = (JD - 2433282.423) / 36525;
        var de = AstronomyMath.DegreesToRadians(1.3966626 * ds + 0.0003088 * ds * ds);

        for (var j = 0; j < 5; j++)
        {
            // The shift goes onto lon and lk alike, so the difference lon - lk used below does
            // not depend on de. Only the later node rotation sees it.
            lon[j] += de;
        }
        lk += de;

        // e is a fixed-axis tilt in radians that grows slowly with dt. The next loop uses it as a
        // rotation about the x axis.
        var dt = (JD - 2415020.5) / 36525;
        var e = AstronomyMath.DegreesToRadians(3.120262 + 0.0006 * dt);
        var x1 = new double[6];
        var y1 = new double[6];
        var z1 = new double[6];
        // Each moon is placed in a frame whose x axis lies along lk. p sets the length and lat
        // lifts the vector out of the plane, so every vector has length p[j].
        for (var j = 1; j <= 4; j++)
        {
            x1[j] = p[j] * Math.Cos(lon[j] - lk) * Math.Cos(lat[j]);
            y1[j] = p[j] * Math.Sin(lon[j] - lk) * Math.Cos(lat[j]);
            z1[j] = p[j] * Math.Sin(lat[j]);
        }
        // Slot 5 is not a moon but a unit vector along the z axis. It is carried through every
        // rotation so that the roll step can read where that axis ends up on the sky and derive the roll
        // angle ax.
        x1[5] = 0;
        y1[5] = 0;
        z1[5] = 1;
        var x2 = new double[6];
        var y2 = new double[6];
        var z2 = new double[6];
        // Rotation about the x axis by e. Slot 5 goes through it along with the moons.
        for (var j = 1; j <= 5; j++)
        {
            x2[j] = x1[j];
            y2[j] = y1[j] * Math.Cos(e) - z1[j] * Math.Sin(e);
            z2[j] = y1[j] * Math.Sin(e) + z1[j] * Math.Cos(e);
        }
        var x3 = new double[6];
        var y3 = new double[6];
        var z3 = new double[6];
        // Node and inclination are cubic polynomials in centuries from JD 2451545.
        var dt1 = (JD - 2451545) / 36525;
        var td = dt1 * dt1;
        var td1 = td * dt1;
        var node = 100.464407 + 1.0209774 * dt1 + 0.00040315 * td + 0.000000404 * td1;
        node = AstronomyMath.DegreesToRadians(node);
        var inclination = 1.303267 - 0.0054965 * dt1 + 0.00000466 * td + 0.000000002 * td1;
        inclination = AstronomyMath.DegreesToRadians(inclination);
        // The rotation angle uses lk after de was added to it, so de enters the result only here.
        var x = lk - node;
        // This loop and the rotation loops below run from 5 down to 1. Each step writes only its
        // own index, so the direction of the loop does not affect the result.
        for (var j = 5; j >= 1; j--)
        {
            x3[j] = x2[j] * Math.Cos(x) - y2[j] * Math.Sin(x);
            y3[j] = x2[j] * Math.Sin(x) + y2[j] * Math.Cos(x);
            z3[j] = z2[j];
        }
        var x4 = new double[6];
        var y4 = new double[6];
        var z4 = new double[6];
        // Rotation about the x axis by the inclination.
        for (var j = 5; j >= 1; j--)
        {
            x4[j] = x3[j];
            y4[j] = y3[j] * Math.Cos(inclination) - z3[j] * Math.Sin(inclination);
            z4[j] = y3[j] * Math.Sin(inclination) + z3[j] * Math.Cos(inclination);
        }
        var x5 = new double[6];
        var y5 = new double[6];
        var z5 = new double[6];
        // Rotation about the z axis by node. This ends the fixed rotations that both passes share.
        for (var j = 5; j >= 1; j--)
        {
            x5[j] = x4[j] * Math.Cos(node) - y4[j] * Math.Sin(node);
            y5[j] = x4[j] * Math.Sin(node) + y4[j] * Math.Cos(node);
            z5[j] = z4[j];
        }

        // The loop runs twice with the same moon vectors. Pass 0 includes the Earth's heliocentric
        // radius and fills Rectangular; pass 1 sets r to zero and fills ShadowRectangular.
        for (var rad = 0; rad <= 1; rad ++)
        {
            // r is the only thing that differs between the two passes.
            double r;
            if (rad == 0)
            {
                r = helioEarth.Radius;
            }
            else
            {
                r = 0.0;
            }
            // dx, dy and dz are Jupiter's heliocentric rectangular position plus r times a
            // vector at the Earth's longitude + 180 degrees, with -latitude in dz, i.e. Jupiter
            // seen from the Earth. With r = 0 only the Jupiter term is left (the view from the Sun).
            var dx = helioJupiter.Radius * Math.Cos(AstronomyMath.DegreesToRadians(helioJupiter.HeliocentricLatitude)) * Math.Cos(AstronomyMath.DegreesToRadians(helioJupiter.HeliocentricLongitude)) +
                     r * Math.Cos(AstronomyMath.DegreesToRadians(helioEarth.HeliocentricLongitude + 180));
            var dy = helioJupiter.Radius * Math.Cos(AstronomyMath.DegreesToRadians(helioJupiter.HeliocentricLatitude)) * Math.Sin(AstronomyMath.DegreesToRadians(helioJupiter.HeliocentricLongitude)) +
                     r * Math.Sin(AstronomyMath.DegreesToRadians(helioEarth.HeliocentricLongitude + 180));
            var dz = helioJupiter.Radius * Math.Sin(AstronomyMath.DegreesToRadians(helioJupiter.HeliocentricLatitude)) + r * Math.Sin(AstronomyMath.DegreesToRadians(-helioEarth.HeliocentricLatitude));
            // dx2 is the length of that vector in AU. The perspective scaling uses it.
            var dx2 = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            // az and a1 are the longitude and latitude of (dx, dy, dz) in radians. Because a1
            // comes from Atan, it stays within plus or minus 90 degrees.
            var az = Math.Atan2(dy, dx);
            var a1 = Math.Atan(dz / Math.Sqrt(dx * dx + dy * dy));
            // x3, y3 and z3 are reused as scratch space. Their earlier contents are not read again
            // once x5..z5 exist. After this rotation, y3 is the component along the horizontal
            // direction of (dx, dy, dz).
            for (var j = 5; j >= 1; j--)
            {
                x3[j] = x5[j] * Math.Sin(az) - y5[j] * Math.Cos(az);
                y3[j] = x5[j] * Math.Cos(az) + y5[j] * Math.Sin(az);
                z3[j] = z5[j];
            }
            
            var sx1 = new double[6];
            var sy1 = new double[6];
            var sz1 = new double[6];
            // After this rotation, sy1 is the component along the unit vector of (dx, dy, dz), and
            // it later becomes Z. sx1 and sz1 are the two components across that line of sight.
            for (var j = 5; j >= 1; j--)
            {
                sx1[j] = x3[j];
                sy1[j] = z3[j] * Math.Sin(a1) + y3[j] * Math.Cos(a1);
                sz1[j] = z3[j] * Math.Cos(a1) - y3[j] * Math.Sin(a1);
            }
            // ax is chosen so that rotating slot 5 by it gives X = 0 and Y ≥ 0. The projected
            // z-axis marker therefore lies along +Y.
            var ax = Math.Atan2(sx1[5], sz1[5]);
            // sx[j] takes its values from slot j + 1, which drops slot 5.
            var sx = new CrdsRectangular[4];
            for (var j = 0; j <= 3; j++)
            {
                sx[j].X = sx1[j + 1] * Math.Cos(ax) - sz1[j + 1] * Math.Sin(ax);
                sx[j].Y = sx1[j + 1] * Math.Sin(ax) + sz1[j + 1] * Math.Cos(ax);
                sx[j].Z = sy1[j + 1];
            }
            var m = new double[] { 17295, 21819, 27558, 36548 };
            for (var j = 0; j <= 3; j++)
            {
                // The rotations keep each vector's length at p, so |X| ≤ p[j + 1] and the square
                // root's argument stays in 0..1 apart from rounding. The term grows with |Z| and
                // is divided by the per-moon m[j].
                sx[j].X = sx[j].X + Math.Abs(sx[j].Z) / m[j] * Math.Sqrt(1 - Math.Pow((sx[j].X / p[j + 1]), 2));
            }
            for (var k = 0; k <= 3; k++)
            {
                // When Z is positive the factor is below 1, and when Z is negative it is above 1.
                // For example, dx2 = 5 and Z = 10 give 5 / (5 + 10 / 2095) ≈ 0.99905. Z is not
                // scaled.
                var perspective = dx2 / (dx2 + sx[k].Z / 2095);
                sx[k].X = sx[k].X * perspective;
                sx[k].Y = sx[k].Y * perspective;
            }
            // Pass 0 writes Rectangular and pass 1 writes ShadowRectangular. The values come from
            // the same moon vectors and differ only through dx, dy and dz.
            for (var k = 0; k <= 3; k++)
            {
                if (rad == 0)
                {
                    moons[k].Rectangular.X = sx[k].X;
                    moons[k].Rectangular.Y = sx[k].Y;
                    moons[k].Rectangular.Z = sx[k].Z;
                }
                else
                {
                    moons[k].ShadowRectangular.X = sx[k].X;
                    moons[k].ShadowRectangular.Y = sx[k].Y;
                    moons[k].ShadowRectangular.Z = sx[k].Z;
                }
            }
        }
        var r1 = new double[] { 1821, 1561, 2631, 2410 };
        /*радиус юпитера*/
        var r2 = 71492;
        // Jupiter's radius vector is converted to km, and each moon's fixed orbital distance is
        // subtracted from it. With a radius of 5.2 AU the first entry is about 777,487,128 km.
        var sx2 = new[]
        {
            helioJupiter.Radius * 149597870.691 - 421800,
            helioJupiter.Radius * 149597870.691 - 671100,
            helioJupiter.Radius * 149597870.691 - 1070400,
            helioJupiter.Radius * 149597870.691 - 1882700
        };
        // Each moon's fixed distance minus Jupiter's radius. For example, 421800 - 71492 = 350308.
        var mx1 = new double[]
        {
            421800 - r2,
            671100 - r2,
            1070400 - r2,
            1882700 - r2
        };
        var rsun = 695500;
        // The shadow size comes from similar triangles between the Sun's and the moon's radii.
        // tipDistance is the distance from the moon to the shadow cone's tip, and shadowRadius is the cone's radius
        // at distance mx1. The result is divided by r2, so ShadowSemiDiameter is in Jupiter radii.
        for (var k = 0; k <= 3; k++)
        {
            // The result depends only on Jupiter's radius vector and fixed constants, not on
            // where each moon is in its orbit.
            var tipDistance = (r1[k] * sx2[k]) / (rsun - r1[k]) - mx1[k];
            // Continuing the example: 1821 × 1,690,700 / 2,041,008 gives a shadowRadius of about
            // 1,508 km. Divided by 71492 that gives a ShadowSemiDiameter of about 0.021.
            var shadowRadius = (r1[k] * tipDistance) / (mx1[k] + tipDistance);
            moons[k].ShadowSemiDiameter = shadowRadius / r2;
        }
        
        return moons;
    }

    /// <summary>
    /// Needs only jd and has no time correction. It sets only Rectangular.X and Rectangular.Y, and
    /// leaves Index and the other fields at their defaults.
    /// </summary>
    public static GalileanMoon[] GetGalileanMoonPositionsSimple(double jd)
    {
        // All angles below are in degrees and grow linearly with d, which counts days from JD
        // 2451545.0.
        var d = jd - 2451545.0;
        var v = 172.74 + 0.00111588 * d;
        var m = 357.529 + 0.9856003 * d;
        // The 0.329-degree term in v is added to n and subtracted from j, and it also enters f
        // below.
        var n = 20.02 + 0.0830853 * d + 0.329 * Math.Sin(AstronomyMath.DegreesToRadians(v));
        var j = 66.115 + 0.9025179 * d - 0.329 * Math.Sin(AstronomyMath.DegreesToRadians(v));
        var a = 1.915 * Math.Sin(AstronomyMath.DegreesToRadians(m)) + 0.02 * Math.Sin(AstronomyMath.DegreesToRadians(2 * m));
        var h = 5.555 * Math.Sin(AstronomyMath.DegreesToRadians(n)) + 0.168 * Math.Sin(AstronomyMath.DegreesToRadians(2 * n));
        // k is the angle used in the law of cosines two lines below. a and h shift it by up to
        // about 2 and 6 degrees.
        var k = j + a - h;
        var s = 1.00014 - 0.01671 * Math.Cos(AstronomyMath.DegreesToRadians(m)) - 0.00014 * Math.Cos(AstronomyMath.DegreesToRadians(2 * m));
        var s1 = 5.20872 - 0.25208 * Math.Cos(AstronomyMath.DegreesToRadians(n)) - 0.00611 * Math.Cos(AstronomyMath.DegreesToRadians(2 * n));
        // c is the third side of a triangle whose other sides are s and s1 with the angle k
        // between them. For example, s = 1 and s1 = 5.2 give c = 4.2 at k = 0 and c = 6.2 at k =
        // 180.
        var c = Math.Sqrt(s1 * s1 + s * s - 2 * s1 * s * Math.Cos(AstronomyMath.DegreesToRadians(k)));
        // psi is the angle at Jupiter between the Sun and the Earth, in degrees. Asin needs s /
        // c * sin(k) to stay within ±1.
        var psi = AstronomyMath.RadiansToDegrees(Math.Asin(s / c * Math.Sin(AstronomyMath.DegreesToRadians(k))));
        var f = 34.35 + 0.083091 * d + 0.329 * Math.Sin(AstronomyMath.DegreesToRadians(v)) + h;
        var sunDeclination = 3.12 * Math.Sin(AstronomyMath.DegreesToRadians(f + 42.8));
        // el is a tilt angle in degrees. Its sine scales the Y offsets below, so the orbits
        // project as narrow ellipses.
        var el = sunDeclination - 2.22 * Math.Sin(AstronomyMath.DegreesToRadians(psi)) * Math.Cos(AstronomyMath.DegreesToRadians(f + 22)) - 1.3 * ((s1 - c) / c) * Math.Sin(AstronomyMath.DegreesToRadians(f - 100.5));

        // Every moon angle, and also OMEGA1 and OMEGA2, uses the same adjusted day count d - c /
        // 173. psi - h is added to each moon angle.
        var nus = new double[4];
        nus[0] = 163.8067 + 203.4058643 * (d - c / 173) + psi - h;
        nus[1] = 358.4108 + 101.2916334 * (d - c / 173) + psi - h;
        nus[2] = 5.7129 + 50.2345179 * (d - c / 173) + psi - h;
        nus[3] = 224.8151 + 21.4879801 * (d - c / 173) + psi - h;
        var OMEGA1 = 331.18 + 50.310482 * (d - c / 173);
        var OMEGA2 = 87.40 + 21.569231 * (d - c / 173);

        var p = new double[4];
        // The radii are in Jupiter radii and computed from the uncorrected nus. The sine
        // corrections of nus below must stay after this block.
        p[0] = 5.9073 - 0.0244 * Math.Cos(AstronomyMath.DegreesToRadians(2 * (nus[0] - nus[1])));
        p[1] = 9.3991 - 0.0882 * Math.Cos(AstronomyMath.DegreesToRadians(2 * (nus[1] - nus[2])));
        p[2] = 14.9924 - 0.0216 * Math.Cos(AstronomyMath.DegreesToRadians(OMEGA1));
        p[3] = 26.3699 - 0.1935 * Math.Cos(AstronomyMath.DegreesToRadians(OMEGA2));

        // The sine corrections use the same angles as the radius terms above. Their sizes run from
        // 0.165 to 1.065 degrees.
        nus[0] += 0.473 * Math.Sin(AstronomyMath.DegreesToRadians(2 * (nus[0] - nus[1])));
        nus[1] += 1.065 * Math.Sin(AstronomyMath.DegreesToRadians(2 * (nus[1] - nus[2])));
        nus[2] += 0.165 * Math.Sin(AstronomyMath.DegreesToRadians(OMEGA1));
        nus[3] += 0.841 * Math.Sin(AstronomyMath.DegreesToRadians(OMEGA2));

        var moons = new GalileanMoon[4];
        for (var i = 0; i < 4; i++)
        {
            moons[i] = new GalileanMoon();
            // X uses the full radius. Y is scaled by sin(el), so it stays small: with el = 3
            // degrees, Callisto at p ≈ 26.37 has |Y| ≤ about 1.38.
            moons[i].Rectangular.X = p[i] * Math.Sin(AstronomyMath.DegreesToRadians(nus[i]));
            moons[i].Rectangular.Y = -p[i] * Math.Cos(AstronomyMath.DegreesToRadians(nus[i])) * Math.Sin(AstronomyMath.DegreesToRadians(el));
        }

        return moons;
    }
}
