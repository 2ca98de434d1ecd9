using System;
using SelraVia.Core.Satellites;
using SelraVia.Core.Coordinates;

/// <summary>
/// Provides orbital and positional formulas for satellites.
/// </summary>
public static class OrbitCalculator
{
	#region Variables

	// SGP4: WGS 72
	static double xke = 0.0743669161;
	/// <summary>
	/// Distances are in Earth radii (ke = 1) and time in minutes; xke is the matching gravity
	/// constant for those units.
	/// </summary>
	static double ke = 1.0;
	static double j2 = 1.0826158e-3;
	static double j3 = -2.53881e-6;
	static double j4 = -1.65597e-6;
	/// <summary>
	/// Zonal harmonic terms scaled by ke; with ke = 1 they reduce to 0.5*J2, -0.375*J4 and -J3.
	/// </summary>
	static double k2 = 0.5 * j2 * ke * ke;
	static double k4 = -0.375 * j4 * ke * ke * ke * ke;
	static double a30 = -j3 * ke * ke * ke;

	#region Ellipsoid WGS 72

	/// <summary>
	/// Major semiaxis of the Earth [km]
	/// </summary>
	private static double earthRadius = 6378.1350;

	/// <summary>
	/// Polar flattening of the Earth
	/// </summary>
	private static double flattening = 0.003352779454167505;

	#endregion

	/// <summary>
	/// Radius of the Sun [km]
	/// </summary>
	private static double solarRadius = 696000.0;

	/// <summary>
	/// Full circle [rad]
	/// </summary>
	private const double TwoPi = 2.0 * Math.PI;

	#endregion

	#region SGP4-based methods

	/// <summary>
	/// Coordinates of a satellite in ECI system (SGP4 model)
	/// </summary>
	/// <param name="tle">Two-line element</param>
	/// <param name="epoch">Epoch</param>
	/// <returns>Satellite position in ECI (km)</returns>
	public static Vector3D PropagateSatellite(TLE tle, double epoch)
	{
		// Convert initial values from standard TLE units to radians and minutes
		var n0 = tle.MeanMotion * TwoPi / 1440.0;
		// Mean motion is given in revolutions per day; multiplying by 2π/1440 gives radians per
		// minute, e.g. 15 rev/day → about 0.0654 rad/min.
		var e0 = tle.Eccentricity;
		var i0 = AstronomyMath.DegreesToRadians(tle.Inclination);
		var bStar = tle.BStar;
		var w0 = AstronomyMath.DegreesToRadians(tle.ArgumentOfPerigee);
		var m0 = AstronomyMath.DegreesToRadians(tle.MeanAnomaly);
		var Q0 = AstronomyMath.DegreesToRadians(tle.LongitudeAscNode);

		// Time since epoch [minutes]
		var tSince = (epoch - tle.Epoch) * 1440.0;

		var tSince2 = tSince * tSince;
		var tSince3 = tSince2 * tSince;
		var tSince4 = tSince3 * tSince;
		var tSince5 = tSince4 * tSince;

		var cos_i0 = Math.Cos(i0);
		// Combines (3cos²i - 1) with β0³; e0 must stay below 1 or the root is undefined.
		var x3thm1OverBeta0 = (3.0 * cos_i0 * cos_i0 - 1.0) / Math.Pow(1.0 - e0 * e0, 1.5);

		var a1 = Math.Pow(xke / n0, 2.0 / 3.0);

		var del1 = 1.5 * k2 / (a1 * a1) * x3thm1OverBeta0;
		var del12 = del1 * del1;
		var del13 = del12 * del1;

		// Corrects the Kepler semi-major axis for the J2 effect, then recomputes the correction
		// from the improved value.
		var a0 = a1 * (1.0 - 1.0 / 3.0 * del1 - del12 - 134.0 / 81.0 * del13);

		var del0 = 1.5 * k2 / (a0 * a0) * x3thm1OverBeta0;

		var n0pp = n0 / (1.0 + del0);
		var a0pp = a0 / (1.0 - del0);
		var a0pp2 = a0pp * a0pp;
		var a0pp4 = a0pp2 * a0pp2;

		// Perigee height above the ellipsoid in km, since a0pp is in Earth radii; the same formula
		// is used in GetPerigeeHeight.
		var perigeeH = (a0pp * (1.0 - e0) - ke) * earthRadius;

		bool isLowPerigee = false;

		// Below 220 km the simplified drag model is used and the d2-d4 and c5 terms are ignored.
		if (perigeeH < 220.0)
			isLowPerigee = true;

		// The density parameter s4 starts at 78 km and q0 at 120 km, both converted to Earth
		// radii.
		var s4 = ke + 78.0 / earthRadius;
		var q0 = ke + 120.0 / earthRadius;
		var qoms24 = Math.Pow(q0 - s4, 4.0);

		// Check for perigee below 156 km
		if (perigeeH <= 98.0)
		{
			// For perigee at or below 98 km, s4 is fixed at 20 km.
			s4 = ke + 20.0 / earthRadius;
			qoms24 = Math.Pow(q0 - s4, 4.0);
		}
		else if (perigeeH > 98.0 && perigeeH < 156.0)
		{
			// Between 98 and 156 km, s4 tracks the perigee height minus 78 km, i.e. perigee radius
			// - 78 km.
			s4 = a0pp * (1.0 - e0) - s4 + ke;
			qoms24 = Math.Pow(q0 - s4, 4.0);
		}

		var cos2_i0 = cos_i0 * cos_i0;
		var cos3_i0 = cos2_i0 * cos_i0;
		var cos4_i0 = cos3_i0 * cos_i0;

		var xi = 1.0 / (a0pp - s4);
		var xi2 = xi * xi;
		var xi3 = xi2 * xi;
		var xi4 = xi3 * xi;
		var xi5 = xi4 * xi;

		var beta = Math.Sqrt(1.0 - e0 * e0);
		var beta2 = beta * beta;
		var beta3 = beta2 * beta;
		var beta4 = beta3 * beta;
		var beta7 = beta4 * beta3;
		var beta8 = beta7 * beta;

		var eta = a0pp * e0 * xi;
		var eta2 = eta * eta;
		var eta3 = eta2 * eta;
		var eta4 = eta3 * eta;

		// Drag coefficient C1
		var c1Coefficient = qoms24 * xi4 * n0pp * Math.Pow(1.0 - eta2, -3.5) *
			(a0pp * (1.0 + 1.5 * eta2 + 4.0 * e0 * eta + e0 * eta3) +
			1.5 * (k2 * xi) / (1.0 - eta2) * (-0.5 + 1.5 * cos2_i0) * (8.0 + 24.0 * eta2 + 3.0 * eta4));

		var c1 = bStar * c1Coefficient;

		var sin_i0 = Math.Sin(i0);

		// Divides by e0, so a circular orbit (e0 = 0) yields an infinite or undefined c3.
		var c3 = qoms24 * xi5 * a30 * n0pp * ke * sin_i0 / (k2 * e0);

		var c4 = 2.0 * n0pp * qoms24 * xi4 * a0pp * beta2 * Math.Pow(1.0 - eta2, -3.5) *
			(2.0 * eta * (1.0 + e0 * eta) + 0.5 * e0 + 0.5 * eta3 - 2.0 * k2 * xi / (a0pp * (1.0 - eta2)) *
				(3.0 * (1.0 - 3.0 * cos2_i0) * (1.0 + 1.5 * eta2 - 2.0 * e0 * eta - 0.5 * e0 * eta3) +
				0.75 * (1.0 - cos2_i0) * (2.0 * eta2 - e0 * eta - e0 * eta3) * Math.Cos(2.0 * w0)));

		var c5 = 2.0 * qoms24 * xi4 * a0pp * beta2 * Math.Pow(1.0 - eta2, -3.5) *
			(1.0 + 2.75 * eta * (eta + e0) + e0 * eta3);

		var c12 = c1 * c1;
		var c13 = c12 * c1;
		var c14 = c13 * c1;

		var d2 = 4.0 * a0pp * xi * c12;
		var d3 = 4.0 / 3.0 * a0pp * xi2 * (17.0 * a0pp + s4) * c13;
		var d4 = 2.0 / 3.0 * a0pp * xi3 * (221.0 * a0pp + 31.0 * s4) * c14;

		// Mean anomaly
		var M = m0 + (1.0 + 3.0 * k2 * (-1.0 + 3.0 * cos2_i0) / (2.0 * a0pp2 * beta3) +
				3.0 * k2 * k2 * (13.0 - 78.0 * cos2_i0 + 137.0 * cos4_i0) / (16.0 * a0pp4 * beta7)) * n0pp * tSince;

		// Argument of perigee
		var w = w0 + (-3.0 * k2 * (1.0 - 5.0 * cos2_i0) / (2.0 * a0pp2 * beta4) +
				3.0 * k2 * k2 * (7.0 - 114.0 * cos2_i0 + 395.0 * cos4_i0) / (16.0 * a0pp4 * beta8) +
				5.0 * k4 * (3.0 - 36.0 * cos2_i0 + 49.0 * cos4_i0) / (4.0 * a0pp4 * beta8)) * n0pp * tSince;

		// Longitude of the ascending node
		var QQ = Q0 + (-3.0 * k2 * cos_i0 / (a0pp2 * beta4) +
				3.0 * k2 * k2 * (4.0 * cos_i0 - 19.0 * cos3_i0) / (2.0 * a0pp4 * beta8) +
				5.0 * k4 * cos_i0 * (3.0 - 7.0 * cos2_i0) / (2.0 * a0pp4 * beta8)) * n0pp * tSince;

		// Drag corrections (omitted for perigee below 220 km)
		double M2, w2;
		if (isLowPerigee)
		{
			M2 = M;
			w2 = w;
		}
		else
		{
			var deltaW = bStar * c3 * Math.Cos(w0) * tSince;
			// Also divides by e0 * eta, which is zero for circular orbits.
			var deltaM = -2.0 / 3.0 * qoms24 * bStar * xi4 * ke / (e0 * eta) *
				(Math.Pow(1.0 + eta * Math.Cos(M), 3.0) - Math.Pow(1.0 + eta * Math.Cos(m0), 3.0));

			M2 = M + deltaW + deltaM;
			// The drag change moved into M2 is taken out of w2, keeping their sum, and thus the
			// mean longitude, unchanged.
			w2 = w - deltaW - deltaM;
		}

		var Q2 = QQ - 10.5 * (n0pp * k2 * cos_i0) / (a0pp2 * beta2) * c1 * tSince2;

		// Secular effects of drag
		double e, a, xl;

		if (isLowPerigee)
		{
			e = e0 - bStar * c4 * tSince;
			// With low perigee, drag on a is only quadratic in tSince: a = a0pp·(1 - c1·t)².
			a = a0pp * Math.Pow(1.0 - c1 * tSince, 2.0);
			xl = M2 + w2 + Q2 + n0pp * (1.5 * c1 * tSince2);
		}
		else
		{
			e = e0 - bStar * c4 * tSince - bStar * c5 * (Math.Sin(M2) - Math.Sin(m0));
			a = a0pp * Math.Pow(1.0 - c1 * tSince - d2 * tSince2 - d3 * tSince3 - d4 * tSince4, 2.0);
			xl = M2 + w2 + Q2 + n0pp * (1.5 * c1 * tSince2 +
				(d2 + 2.0 * c12) * tSince3 + 0.25 * (3.0 * d3 + 12.0 * c1 * d2 + 10.0 * c13) * tSince4 +
				0.2 * (3.0 * d4 + 12.0 * c1 * d3 + 6.0 * d2 * d2 + 30.0 * c12 * d2 + 15.0 * c14) * tSince5);
		}

		// Long periodic effects
		var betaL = Math.Sqrt(1.0 - e * e);

		var axN = e * Math.Cos(w2);
		// Long-period J3 terms; the 1 + cos i denominator vanishes for a 180° inclination.
		var xll = a30 * sin_i0 / (8.0 * k2 * a * betaL * betaL) * (e * Math.Cos(w2)) * (3.0 + 5.0 * cos_i0) / (1.0 + cos_i0);
		var ayNL = a30 * sin_i0 / (4.0 * k2 * a * betaL * betaL);
		var xlt = xl + xll;
		var ayN = e * Math.Sin(w2) + ayNL;

		// Solve Kepler's equation
		var delta = 100.0;
		// Starts the Newton iteration for the eccentric anomaly plus perigee from the mean
		// longitude less the node.
		var epw = xlt - Q2;

		// Stops at a change below 1e-6 rad or after 10 steps, so the result may not be converged
		// for extreme eccentricities.
		for (var iteration = 0; Math.Abs(delta) > 1e-6 && iteration < 10; iteration++)
		{
			delta = (xlt - Q2 - ayN * Math.Cos(epw) + axN * Math.Sin(epw) - epw) /
				(-ayN * Math.Sin(epw) - axN * Math.Cos(epw) + 1.0);
			epw = epw + delta;
		}

		// Short periodic preliminary quantities
		var ecosE = axN * Math.Cos(epw) + ayN * Math.Sin(epw);
		var esinE = axN * Math.Sin(epw) - ayN * Math.Cos(epw);
		var eL = Math.Sqrt(axN * axN + ayN * ayN);
		var pL = a * (1.0 - eL * eL);
		var r = a * (1.0 - ecosE);

		// Argument of latitude from the eccentric anomaly, via its cosine and sine so Atan2 gives
		// the correct quadrant.
		var cosU = a / r * (Math.Cos(epw) - axN + ayN * esinE / (1.0 + Math.Sqrt(1.0 - eL * eL)));
		var sinU = a / r * (Math.Sin(epw) - ayN - axN * esinE / (1.0 + Math.Sqrt(1.0 - eL * eL)));
		var u = Math.Atan2(sinU, cosU);

		var cos2u = Math.Cos(2.0 * u);
		var sin2u = Math.Sin(2.0 * u);

		// Short periodic effects
		var dr = k2 / (2.0 * pL) * (1.0 - cos2_i0) * cos2u;
		var du = -k2 / (4.0 * pL * pL) * (7.0 * cos2_i0 - 1.0) * sin2u;
		var dQ = 3.0 * k2 * cos_i0 / (2.0 * pL * pL) * sin2u;
		var di = 3.0 * k2 * cos_i0 / (2.0 * pL * pL) * sin_i0 * cos2u;

		// Applies the short-period J2 corrections to radius, argument of latitude, node and
		// inclination.
		var rk = r * (1.0 - 1.5 * k2 * Math.Sqrt(1.0 - eL * eL) / (pL * pL) * (3.0 * cos2_i0 - 1.0)) + dr;
		var uk = u + du;
		var Qk = Q2 + dQ;
		var ik = i0 + di;

		var sin_uk = Math.Sin(uk);
		var cos_uk = Math.Cos(uk);

		// Orientation vectors
		var m = new double[] { -Math.Sin(Qk) * Math.Cos(ik), Math.Cos(Qk) * Math.Cos(ik), Math.Sin(ik) };
		var n = new double[] { Math.Cos(Qk), Math.Sin(Qk), 0.0 };

		// Position in kilometers
		var pos = new double[3];
		for (var index = 0; index < 3; index++)
		{
			// Converts from Earth radii to kilometres; with ke = 1 this is just a multiplication
			// by 6378.135.
			pos[index] = rk * (m[index] * sin_uk + n[index] * cos_uk) * earthRadius / ke;
		}

		return new Vector3D(pos[0], pos[1], pos[2]);
	}

	#endregion

	#region ECI / Horizontal Methods

	/// <summary>
	/// Observer position in ECI system
	/// </summary>
	/// <param name="observer">Observer</param>
	/// <param name="st">Sidereal time</param>
	/// <returns>Observer position in ECI (km)</returns>
	public static Vector3D GetObserverPosition(Observer observer, double st)
	{
		// Convert geodetic position to radians
		var geo_lon = -AstronomyMath.DegreesToRadians(observer.GetLongitude());
		var geo_lat = AstronomyMath.DegreesToRadians(observer.GetLatitude());
		var height = observer.GetHeight() / 1000.0;

		// Earth rotation is taken into account
		var sidereal = (AstronomyMath.DegreesToRadians(st) + geo_lon) % TwoPi;

		var sin_lat = Math.Sin(geo_lat);
		var cos_lat = Math.Cos(geo_lat);

		// Ellipsoid terms: 1/sqrt(1 - (2f - f²)·sin²φ); temp2 scales by (1 - f)² for the polar
		// component.
		var temp = 1.0 / Math.Sqrt(1.0 + flattening * (flattening - 2) * sin_lat * sin_lat);
		var temp2 = (1.0 - flattening) * (1.0 - flattening) * temp;

		var tmpX = (earthRadius * temp + height) * cos_lat;
		var x = tmpX * Math.Cos(sidereal);
		var y = tmpX * Math.Sin(sidereal);

		var temp3 = (earthRadius * temp2 + height) * sin_lat;

		return new Vector3D(x, y, temp3);
	}

	/// <summary>
	/// Line of sight vector
	/// </summary>
	/// <param name="observer">Observer position in ECI</param>
	/// <param name="satellite">Satellite position in ECI</param>
	/// <returns>Line of sight vector</returns>
	public static Vector3D LineOfSight(Vector3D observer, Vector3D satellite)
	{
		// Satellite minus observer, so the vector points from the observer toward the satellite.
		return satellite - observer;
	}

	/// <summary>
	/// Topocentric horizontal coordinates
	/// </summary>
	/// <param name="observer">Observer</param>
	/// <param name="lineOfSight">Vector of the line of sight</param>
	/// <param name="st">Sidereal time</param>
	/// <returns>Horizontal coordinates</returns>
	public static CrdsHorizontal ToHorizontal(Observer observer, Vector3D lineOfSight, double st)
	{
		// lineOfSight length
		var length = lineOfSight.Length();

		// Local sidereal angle
		var siderealAngle = (AstronomyMath.DegreesToRadians(st) + AstronomyMath.DegreesToRadians(-observer.GetLongitude())) % TwoPi;

		// Trigonometric functions
		var sin_geo_lat = Math.Sin(AstronomyMath.DegreesToRadians(observer.GetLatitude()));
		var cos_geo_lat = Math.Cos(AstronomyMath.DegreesToRadians(observer.GetLatitude()));
		var sin_sidereal = Math.Sin(siderealAngle);
		var cos_sidereal = Math.Cos(siderealAngle);

		// Topocentric components
		var S = sin_geo_lat * cos_sidereal * lineOfSight.X + sin_geo_lat * sin_sidereal * lineOfSight.Y - cos_geo_lat * lineOfSight.Z;
		var E = -sin_sidereal * lineOfSight.X + cos_sidereal * lineOfSight.Y;
		var Z = cos_geo_lat * cos_sidereal * lineOfSight.X + cos_geo_lat * sin_sidereal * lineOfSight.Y + sin_geo_lat * lineOfSight.Z;

		// Atan gives only -90°..90°; adding π when S > 0 and 2π when negative moves the azimuth
		// into 0..360°, measured from north through east. S = 0 makes -E/S infinite.
		var azimuth = Math.Atan(-E / S);

		if (S > 0.0)
			azimuth += Math.PI;

		if (azimuth < 0.0)
			azimuth += TwoPi;

		// Z / length is the sine of the altitude; a zero-length vector gives NaN.
		var altitude = Math.Asin(Z / length);

		return new CrdsHorizontal { Altitude = AstronomyMath.RadiansToDegrees(altitude), Azimuth = AstronomyMath.RadiansToDegrees(azimuth) };
	}

	/// <summary>
	/// Apparent stellar magnitude
	/// </summary>
	/// <param name="nominalMagnitude">Nominal magnitude</param>
	/// <param name="distance">Distance to the satellite (km)</param>
	/// <returns>Apparent stellar magnitude</returns>
	public static float ApparentMagnitude(float nominalMagnitude, double distance)
	{
		// 2.5·log10(d²) equals 5·log10(d); e.g. at 1000 km it adds 15, so magnitude = nominal -
		// 0.75.
		return (float)(nominalMagnitude - 15.75 + 2.5 * Math.Log10(distance * distance));
	}

	#endregion

	#region SGP4 Formulas

	/// <summary>
	/// Satellite perigee height
	/// </summary>
	/// <param name="tle">Two-line element</param>
	/// <returns>Perigee (km)</returns>
	public static double GetPerigeeHeight(TLE tle)
	{
		var n0 = tle.MeanMotion * TwoPi / 1440.0;
		var e0 = tle.Eccentricity;
		var i0 = AstronomyMath.DegreesToRadians(tle.Inclination);
		var cos_i0 = Math.Cos(i0);

		var x3thm1OverBeta0 = (3.0 * cos_i0 * cos_i0 - 1.0) / Math.Pow(1.0 - e0 * e0, 1.5);

		var a1 = Math.Pow(xke / n0, 2.0 / 3.0);
		var del1 = 1.5 * k2 / (a1 * a1) * x3thm1OverBeta0;
		var del12 = del1 * del1;
		var del13 = del12 * del1;

		var a0 = a1 * (1.0 - 1.0 / 3.0 * del1 - del12 - 134.0 / 81.0 * del13);
		var del0 = 1.5 * k2 / (a0 * a0) * x3thm1OverBeta0;

		var a0pp = a0 / (1.0 - del0);
		var rp = (a0pp * (1.0 - e0) - ke) * earthRadius;

		return rp;
	}

	/// <summary>
	/// Satellite apogee height
	/// </summary>
	/// <param name="tle">Two-line element</param>
	/// <returns>Apogee (km)</returns>
	public static double GetApogeeHeight(TLE tle)
	{
		// Uses apogee/perigee = (1 + e)/(1 - e), applied to the orbit radii.
		return (GetPerigeeHeight(tle) + earthRadius) / (1.0 - tle.Eccentricity) * (1.0 + tle.Eccentricity) - earthRadius;
	}

	#endregion

	#region Shadow Methods

	/// <summary>
	/// Checks whether the Earth hides the Sun from the satellite
	/// </summary>
	/// <param name="satellite">Satellite position</param>
	/// <param name="sun">Sun position</param>
	/// <returns>True if the satellite is in the Earth's umbra</returns>
	public static bool IsOccluded(Vector3D satellite, Vector3D sun)
	{
		// Vector of a satellite-to-Sun line
		var satelliteToSun = sun - satellite;

		// Vector of a satellite-to-Earth line
		var satelliteToEarth = -satellite;

		// Apparent radius of the Earth
		var earthAngularRadius = Math.Asin(earthRadius / satellite.Length());

		// Apparent radius of the Sun
		var sunAngularRadius = Math.Asin(solarRadius / satelliteToSun.Length());

		// The angle between the Earth and the Sun
		var angle = satelliteToEarth.Angle(satelliteToSun);

		// There is no shadow
		if (angle > (earthAngularRadius + sunAngularRadius))
			return false;

		// Satellite is in the shade
		if (angle < (earthAngularRadius - sunAngularRadius))
			return true;

		// Satellite is in the penumbra zone
		return false;
	}

	#endregion
}
