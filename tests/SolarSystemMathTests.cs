using SelraVia.Core;
using SelraVia.Core.Coordinates;
using Xunit;

/// <summary>
/// AstronomyMath's solar-system half against the worked examples of J. Meeus, Astronomical
/// Algorithms (2nd ed.). Event times come back in UT, so the examples' TD values are compared with
/// a tolerance that covers ΔT.
/// </summary>
public class SolarSystemMathTests
{
	[Fact]
	public void MoonPhaseTimeIsTheNearestPhase()
	{
		// Example 49.a: new Moon of 1977 February, JDE 2443192.65118 (ΔT about 48 s).
		Assert.Equal(2443192.65118, AstronomyMath.MoonPhaseTime(2443185.0, MoonPhase.NewMoon), 3);
		Assert.Equal(2443192.65118, AstronomyMath.MoonPhaseTime(2443205.0, MoonPhase.New), 3);
		Assert.Equal(2443192.65118 + 29.5, AstronomyMath.MoonPhaseTime(2443212.0, MoonPhase.NewMoon), 0);
		// Example 49.b: the first last quarter of 2044, JDE 2467636.49186 (ΔT about 88 s).
		Assert.Equal(2467636.49186, AstronomyMath.MoonPhaseTime(2467640.0, MoonPhase.LastQuarter), 2);
	}

	[Fact]
	public void SeasonJulianDayGivesTheSolsticeOfTheYear()
	{
		// Example 27.a: June solstice of 1962, JDE 2437837.39245 (ΔT about 34 s).
		Assert.Equal(2437837.39245, AstronomyMath.SeasonJulianDay(2437700.0, SeasonId.SummerSolstice), 3);
	}

	[Fact]
	public void PhaseAngleAndIlluminatedFractionOfTheMoon()
	{
		// Example 48.a: ψ = 110.7929°, R = 149971520 km, Δ = 368410 km give i = 69.0756°, k = 0.6786.
		double i = AstronomyMath.ContactPositionAngle(110.7929, 149971520.0, 368410.0);
		Assert.Equal(69.0756, i, 3);
		Assert.Equal(0.6786, AstronomyMath.IlluminatedFraction(i, 110.7929), 4);
		// West of the Sun the fraction keeps its size and takes the elongation's sign.
		Assert.Equal(-0.6786, AstronomyMath.IlluminatedFraction(i, -110.7929), 4);
	}

	[Fact]
	public void PlanetMagnitudes()
	{
		// Example 41.a: Venus on 1992 December 20, Δ = 0.910947, r = 0.724604, i = 72.96°; the
		// Astronomical Almanac's expression (Meeus 41) gives m = -4.2.
		Assert.Equal(-4.2, AstronomyMath.PlanetaryApparentMagnitude(PlanetId.Venus, 0.910947, 0.724604, 72.96), 1);
	}

	[Fact]
	public void OrbitStates()
	{
		// Example 30.a: e = 0.1, M = 5° give E = 5.554589°.
		OrbitalElements elements = new OrbitalElements();
		elements.SemiMajorAxis = 1.0;
		elements.Eccentricity = 0.1;
		elements.MeanAnomaly = 5.0;
		elements.MeanAnomalyEpoch = 2451545.0;
		OrbitalElements state = AstronomyMath.ComputeEllipticalState(elements, 2451545.0);
		Assert.Equal(5.554589, state.EccentricAnomaly, 6);
		Assert.Equal(1.0 - 0.1 * System.Math.Cos(5.554589 * System.Math.PI / 180.0), state.RadiusVector, 6);
		// Example 34.a: parabolic orbit, q = 0.921326 AU, 138.4783 days after perihelion: r = 2.364192 AU.
		OrbitalElements parabola = new OrbitalElements();
		parabola.PerihelionDistance = 0.921326;
		parabola.MeanAnomalyEpoch = 2451545.0;
		Assert.Equal(2.364192, AstronomyMath.ComputeParabolicState(parabola, 2451545.0 + 138.4783).RadiusVector, 5);
	}

	[Fact]
	public void MoonLibrationAndApogee()
	{
		// Example 53.a: 1992 April 12 0h TD, λ = 133.167265°, β = -3.229126°, Δψ = 0.004610°:
		// total libration l = -1.23°, b = +4.20°.
		LibrationAngles libration = AstronomyMath.MoonLibration(2448724.5, new CrdsEcliptical(133.167265, -3.229126), 0.004610);
		Assert.Equal(-1.23, libration.Longitude, 2);
		Assert.Equal(4.20, libration.Latitude, 2);
		// Example 50.a: apogee of 1988 October, JDE 2447442.3543, parallax 3240.679" (405,980 km).
		double distance;
		Assert.Equal(2447442.3543, AstronomyMath.EclipseMaximumTime(2447435.0, ConjunctionKind.Apogee, out distance), 2);
		Assert.Equal(6378.14 / System.Math.Sin(3240.679 / 206264.806), distance, 0);
	}

	[Fact]
	public void EclipsesAtTheNearestSyzygy()
	{
		// Example 54.a: partial solar eclipse of 1993 May 21, JDE 2449129.0979, magnitude 0.740,
		// γ = +1.1348.
		EclipseResult solar = AstronomyMath.uw(2449129.0, ApsisType.Solar);
		Assert.True(solar.IsValid);
		Assert.Equal(EclipseType.SolarPartial, solar.Kind);
		Assert.Equal(Hemisphere.Northern, solar.Reference);
		Assert.Equal(2449129.0979, solar.JulianDay, 2);
		Assert.Equal(0.740, solar.Magnitude, 3);
		// Example 54.b: penumbral lunar eclipse of 1973 June 15, magnitude 0.4625.
		EclipseResult lunar = AstronomyMath.uw(2441849.0, ApsisType.Lunar);
		Assert.Equal(EclipseType.LunarPenumbral, lunar.Kind);
		Assert.Equal(0.4625, lunar.Magnitude, 3);
		// The full Moon of 1993 August 2 brings none.
		Assert.False(AstronomyMath.uw(2449201.0, ApsisType.Lunar).IsValid);
	}

	[Fact]
	public void JupiterCentralMeridian()
	{
		// Example 43.a: 1992 December 16 at 0h UT, ω1 = 268.06°, ω2 = 72.74°.
		Assert.InRange(AstronomyMath.JupiterCentralMeridianLongitude(2448972.5, 1), 267.96, 268.16);
		Assert.InRange(AstronomyMath.JupiterCentralMeridianLongitude(2448972.5, 2), 72.64, 72.84);
	}

	[Fact]
	public void PlanetaryPhenomenaNearestTheDate()
	{
		// Example 36.a: Mercury's inferior conjunction nearest 1993 October 1, JDE 2449297.6453.
		Assert.Equal(2449297.6453, AstronomyMath.SatelliteEventTime(2449262.0, PlanetId.Mercury, SatelliteId.InferiorConjunction), 1);
		// Venus' greatest eastern elongation of 2020 March 24, 46.1°.
		double elongation;
		double time = AstronomyMath.SatelliteEventTimeAndOffset(2458930.0, PlanetId.Venus, SatelliteId.EasternElongation, out elongation);
		Assert.Equal(2458933.4, time, 0);
		Assert.Equal(46.1, elongation, 1);
	}
}
