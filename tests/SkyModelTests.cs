using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SelraVia.Core.Coordinates;
using SelraVia.Core.Objects;
using Xunit;

/// <summary>
/// SkyModel as the start sets it up (Program.LoadSky). It holds one date at a time, so each test sets
/// the date it needs. The dates of the examples are passed as they are given (TD): the positions
/// take the Julian day as it comes. The observer is the options' default, 56.33° N, 44° E.
/// </summary>
public class SkyModelTests
{
	[Fact]
	public void EachLoaderReadsItsShippedFile()
	{
		TestProgram.Start();
		Assert.Equal(7264, SkyModel.Stars.Count);
		Assert.Contains(SkyModel.Stars, s => !s.Empty);
		Assert.NotEmpty(SkyModel.CodeByName);
		Assert.NotEmpty(SkyModel.NamesById);
		Assert.NotEmpty(SkyModel.LinePairs);
		Assert.Equal(89, SkyModel.Constellations.Count);
		Assert.NotEmpty(SkyModel.ConstellationBorders);
		Assert.NotEmpty(SkyModel.MultipleStars);
		Assert.NotEmpty(SkyModel.DeepSkyObjects);
		Assert.NotEmpty(SkyModel.LabelsById);
		Assert.NotEmpty(SkyModel.Asteroids);
		Assert.NotEmpty(SkyModel.Comets);
		Assert.NotEmpty(SkyModel.Meteors);
		Assert.NotEmpty(SkyModel.Satellites);
		Assert.NotEmpty(SkyModel.MarsFeatures);
		Assert.NotEmpty(SkyModel.MoonFeatures);
		Assert.NotEmpty(SkyModel.VariableStars);
		Assert.NotEmpty(SkyModel.Telescopes);
		Assert.NotEmpty(SkyModel.Eyepieces);
		Assert.All(SkyModel.MilkyWay, g => Assert.NotNull(g));
	}

	[Fact]
	public void SetJulianDayPutsSunMoonAndVenusWhereMeeusDoes()
	{
		TestProgram.Start();
		// Equatorial0 is the geocentric apparent place. Example 25.b, 1992 October 13, 0h TD: the Sun
		// at 13h13m30.749s, -7°47'01.74".
		SkyModel.SetJulianDay(2448908.5);
		AssertNear(198.378121, -7.783817, SkyModel.Sun.Equatorial0, 0.0002);
		// Example 47.a, 1992 April 12, 0h TD: the Moon at 134.688470°, +13.768368°.
		SkyModel.SetJulianDay(2448724.5);
		AssertNear(134.688470, 13.768368, SkyModel.Moon.Equatorial0, 0.0001);
		// Example 33.a, 1992 December 20, 0h TD: Venus at 21h04m41.454s, -18°53'16.84", seen where
		// it was the light time τ = 0.0052612 day before.
		SkyModel.SetJulianDay(2448976.5);
		Planet venus = SkyModel.Planets[2];
		AssertNear(316.172725, -18.888011, venus.Equatorial0, 0.003);
		double longitude = HeliocentricCalculator.ComputeHeliocentric(PlanetId.Venus, 2448976.5 - 0.0052612).HeliocentricLongitude;
		Assert.Equal(longitude, venus.Heliocentrical.HeliocentricLongitude, 5);
	}

	[Fact]
	public void MoonIsSeenFromTheObserver()
	{
		TestProgram.Start();
		// Meeus 40.2 and 40.3 from the geocentric place: on 1992 April 12, 0h the Moon is low in
		// the west of the default place and parallax moves it by about 0.5° in right ascension.
		SkyModel.SetJulianDay(2448724.5);
		Moon moon = SkyModel.Moon;
		Observer place = AppContext.Settings.Location;
		double rad = Math.PI / 180.0, sinPi = 6378.14 / moon.Distance;
		double h = (SkyModel.GetSiderealTime() - place.Longitude - moon.Equatorial0.Alpha) * rad, d = moon.Equatorial0.Delta * rad;
		double shift = Math.Atan2(-place.RhoCosPhi() * sinPi * Math.Sin(h), Math.Cos(d) - place.RhoCosPhi() * sinPi * Math.Cos(h));
		double delta = Math.Atan2((Math.Sin(d) - place.RhoSinPhi() * sinPi) * Math.Cos(shift), Math.Cos(d) - place.RhoCosPhi() * sinPi * Math.Cos(h));
		AssertNear(moon.Equatorial0.Alpha + shift / rad, delta / rad, moon.Equatorial, 0.00001);
	}

	[Fact]
	public void UpdatePositionPlacesAShippedStarAsteroidAndComet()
	{
		TestProgram.Start();
		// The shipped numbers are whole (the files' decimal separator is a hidden string), so the
		// references are computed from the same rounded entries with XEphem's libastro (PyEphem
		// 4.1): apparent geocentric places, elements referred to the equinox of the date. SkyModel
		// places small bodies without light time, which moves these two by up to 0.0035°.
		// Regulus (HR 3982, 10h08m22s +11°58'02" J2000) on 2026 June 21, 0h TD.
		AssertNear(152.445117, 11.838028, Updated(SkyModel.Stars[3981], 2461212.5).Equatorial, 0.0002);
		// Ceres (a = 3 AU, e = 0, M = 334° on 2022 August 9) 100 days later.
		AssertNear(169.855089, 14.703083, Updated(SkyModel.Asteroids[0], 2459900.5).Equatorial, 0.005);
		// Halley as shipped is a parabola (q = 1 AU, perihelion 1986 February 23): 109.6157 days on,
		// W = 4 in Barker's equation gives s = 1, so v = 90° and r = 2 AU.
		Comet halley = (Comet)Updated(SkyModel.Comets[0], 2446484.5 + 4.0 / 0.03649116245);
		Assert.Equal(2.0, halley.DistanceFromSun, 6);
		AssertNear(184.388392, -11.929109, halley.Equatorial, 0.005);
	}

	[Fact]
	public void MeteorShowerIsActiveAcrossTheYearEnd()
	{
		TestProgram.Start();
		// The shipped Quadrantids: 28 December to 12 January, maximum 4 January, radiant drifting
		// 1° a day in right ascension.
		Meteor quadrantids = SkyModel.Meteors.First(m => m.Name == "Quadrantids");
		Meteor atMaximum = (Meteor)Updated(quadrantids, 2461044.5);
		Meteor before = (Meteor)Updated(quadrantids, 2461039.5);
		Assert.True(atMaximum.Active);
		Assert.True(before.Active);
		Assert.Equal(-5.0, before.Equatorial.Alpha - atMaximum.Equatorial.Alpha, 1);
		Assert.False(((Meteor)Updated(quadrantids, 2461060.5)).Active);
	}

	[Fact]
	public void ComputeRiseSetOfTheSunAtGreenwich()
	{
		TestProgram.Start();
		Observer saved = AppContext.Settings.Location;
		AppContext.Settings.Location = new Observer("Greenwich", 51.4769, 0.0, 0);
		try
		{
			// 2026 June 21: sunrise 03:43, transit 12:02, sunset 20:21 UT (04:43 and 21:21 BST).
			double day = 2461212.5;
			OrbitalElements2 events = SkyModel.ComputeRiseSet(day + 0.5, SkyModel.Sun);
			Assert.InRange(events.Rise, day + (3.0 + 42.8 / 60.0 - 2.0 / 60.0) / 24.0, day + (3.0 + 42.8 / 60.0 + 2.0 / 60.0) / 24.0);
			Assert.InRange(events.Transit, day + (12.0 + 1.8 / 60.0 - 2.0 / 60.0) / 24.0, day + (12.0 + 1.8 / 60.0 + 2.0 / 60.0) / 24.0);
			Assert.InRange(events.Set, day + (20.0 + 20.8 / 60.0 - 2.0 / 60.0) / 24.0, day + (20.0 + 20.8 / 60.0 + 2.0 / 60.0) / 24.0);
		}
		finally
		{
			AppContext.Settings.Location = saved;
		}
	}

	[Fact]
	public void GetEventsListsTheFullMoonAndTheSolsticeOnTheirDays()
	{
		TestProgram.Start();
		// Full Moon 2024 September 18, 02:34 UT; June solstice 2026 June 21, 08:24 UT. The labels
		// are hidden strings and stay their placeholders.
		AssertEvent(2460571.6072, Text(-53535933), SkyModel.GetEvents(2460571.6, 1));
		AssertEvent(2461212.8504, Text(-53537713), SkyModel.GetEvents(2461212.8, 256));
	}

	[Fact]
	public void GetEventsListsTheMoonsConjunctionsAndNoneWhereItStandsOpposite()
	{
		TestProgram.Start();
		// The Moon (topocentric) passes Neptune on 2026 December 17, 22:36 UT, and Saturn on
		// December 18, 09:24 UT, both north of them: local (UT+3) December 18 holds the two, the
		// day before neither.
		List<LabeledValue> events = SkyModel.GetEvents(2461393.0, 4);
		Assert.Equal(2, events.Count);
		AssertEvent(2461392.442, Text(-53536167), events, 0.01);
		AssertEvent(2461392.892, Text(-53536167), events, 0.01);
		Assert.Empty(SkyModel.GetEvents(2461392.0, 4));
		// 2027 January 3, 17:37 UT: 9° south of Venus, late in the local day, far from the samples' middle.
		AssertEvent(2461409.234, Text(-53536131), SkyModel.GetEvents(2461409.0, 4), 0.01);
		// On January 12 the Moon stands opposite Mars in right ascension: no conjunction.
		Assert.Empty(SkyModel.GetEvents(2461418.0, 4));
	}

	[Fact]
	public void GetEventsNamesVenusInferiorConjunction()
	{
		TestProgram.Start();
		// 2020 June 3, about 18h UT, Venus passed between the Sun and the Earth.
		List<LabeledValue> events = SkyModel.GetEvents(2459004.25, 32);
		AssertEvent(2459004.25, string.Format(Text(-53537426), "Venus"), events, 0.1);
		Assert.DoesNotContain(events, e => e.Label() == string.Format(Text(-53537464), "Venus"));
	}

	[Fact]
	public void EventsSortByTimeWithDayLongOnesLast()
	{
		Type type = typeof(SkyModel).GetNestedType("ResultComparer", BindingFlags.NonPublic);
		IComparer<LabeledValue> comparer = (IComparer<LabeledValue>)Activator.CreateInstance(type);
		LabeledValue early = new LabeledValue(1.0, "a"), late = new LabeledValue(2.0, "b"), allDay = new LabeledValue(1.5, "c", true);
		List<LabeledValue> list = new List<LabeledValue> { allDay, late, early };
		list.Sort(comparer);
		Assert.Equal(new[] { early, late, allDay }, list);
		Assert.Equal(0, comparer.Compare(allDay, allDay));
	}

	[Fact]
	public void SearchObjectsOfTypesFindsAnObjectByName()
	{
		TestProgram.Start();
		// Any case, any part of a name, and only among the types asked for.
		Assert.Equal(new MagnitudePoint[] { SkyModel.Comets[0] }, SkyModel.SearchObjectsOfTypes("HALLEY", new[] { typeof(Comet) }));
		Assert.Contains(SkyModel.Stars[3981], SkyModel.SearchObjectsOfTypes("alp leo", new[] { typeof(Star) }));
		Assert.Empty(SkyModel.SearchObjectsOfTypes("halley", new[] { typeof(Star), typeof(Asteroid) }));
	}

	[Fact]
	public void SaturnMoonsMatchMeeusExample46a()
	{
		TestProgram.Start();
		// 1999 September 18, 0h UT (JDE 2451439.50074): X and Y of Mimas, Enceladus, Tethys and
		// Dione in Saturn radii.
		SkyModel.SetJulianDay(2451439.50074);
		SaturnianMoon[] moons = ((Saturn)SkyModel.Planets[6]).Moons;
		double[,] expected = { { 3.102, -0.204 }, { 3.823, 0.318 }, { 4.027, -1.061 }, { -5.365, -1.148 } };
		for (int i = 0; i < 4; i++)
		{
			Assert.InRange(moons[i].Rectangular.X, expected[i, 0] - 0.01, expected[i, 0] + 0.01);
			Assert.InRange(moons[i].Rectangular.Y, expected[i, 1] - 0.01, expected[i, 1] + 0.01);
		}
	}

	private static MagnitudePoint Updated(MagnitudePoint body, double julianDay)
	{
		MagnitudePoint copy = ObjectCloner.DeepClone<MagnitudePoint>(body);
		SkyModel.UpdatePosition(julianDay, ref copy);
		return copy;
	}

	private static string Text(int key)
	{
		return AppContext.Translator.Translate(StringResources.Lookup(key));
	}

	private static void AssertEvent(double julianDay, string label, List<LabeledValue> events, double tolerance = 2.0 / 1440.0)
	{
		Assert.Contains(events, e => e.Label() == label && Math.Abs(e.Value() - julianDay) < tolerance);
	}

	private static void AssertNear(double alpha, double delta, CrdsEquatorial position, double tolerance)
	{
		Assert.InRange(position.Alpha, alpha - tolerance, alpha + tolerance);
		Assert.InRange(position.Delta, delta - tolerance, delta + tolerance);
	}
}
