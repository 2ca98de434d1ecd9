/*
 * Holds the program's sky state in static fields and recomputes it for one moment at a time.
 * Loader methods fill the catalogues from fixed-width or separated text files, and each reports
 * success as a bool. Initialize must run first, because it creates the planet list, grid points
 * and icons that later calls index into. SetJulianDay then caches the date-dependent quantities,
 * stores Earth's heliocentric position in Planets[3], recomputes positions through UpdatePosition
 * and raises the date-changed event. GetEvents and ComputeRiseSet run UpdatePosition on copies or
 * new objects for other dates, UpdateTrack moves a track's own body, and SearchObjectsOfTypes
 * scans the loaded lists by name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using SelraVia.Core;
using SelraVia.Core.Catalogs;
using SelraVia.Core.Coordinates;
using SelraVia.Core.Objects;
using SelraVia.Core.Points;
using SelraVia.Core.Satellites;

public static class SkyModel
{
	/// <summary>
	/// SetJulianDay computes these seven values together for currentJulianDay. UpdatePosition reads
	/// them instead of recomputing when it is asked for exactly that Julian day, so none of them
	/// may be changed apart from the others.
	/// </summary>
	private static double currentJulianDay;
	private static double currentSiderealTime;
	private static JulianDate currentPrecession;
	private static JulianDate currentPrecessionB1950;
	private static double currentNutationLongitude;
	/// <summary>
	/// Stored divided by 3600, the same scale UpdatePosition uses on its uncached path.
	/// </summary>
	private static double currentNutationObliquity;
	private static double currentObliquity;
	/// <summary>
	/// SubscribeDateChanged and UnsubscribeDateChanged build this invocation list. SetJulianDay
	/// raises it with a null sender once every position has been recomputed.
	/// </summary>
	private static EventHandler dateChanged;
	/// <summary>
	/// Entry n-1 holds the star whose HRIndex is n. LoadStarCatalog adds an Empty placeholder for
	/// blank records so the slots stay aligned, and GetEvents relies on this alignment when it
	/// reads HighlightedStarIndices.
	/// </summary>
	public static List<Star> Stars = new List<Star>();
	public static Sun Sun = new Sun();
	public static Moon Moon = new Moon();
	/// <summary>
	/// Initialize fills this list with ten entries whose list index equals the Planet index given
	/// to UpdatePosition. Entry 3 carries Earth's heliocentric position, set in SetJulianDay, and
	/// UpdateAllPositions never moves entries 0 and 3.
	/// </summary>
	public static List<Planet> Planets = new List<Planet>();
	public static List<DeepSky> DeepSkyObjects = new List<DeepSky>();
	public static List<Asteroid> Asteroids = new List<Asteroid>();
	public static List<Comet> Comets = new List<Comet>();
	public static List<Meteor> Meteors = new List<Meteor>();
	public static List<Satellite> Satellites = new List<Satellite>();
	/// <summary>
	/// Filled by LoadVariableStars. GetEvents reads each record's epoch and period to place maxima.
	/// </summary>
	public static List<ArcRecord> VariableStars = new List<ArcRecord>();
	/// <summary>
	/// Rows run from declination (or altitude) 90 down to -90 in steps of 10, and columns from 0 to
	/// 360 in steps of 15, which gives 19 by 25 points. Column 24 repeats column 0 at 360.
	/// Initialize creates each CelestialPoint and UpdateAllPositions refills the values.
	/// </summary>
	public static CelestialPoint[,] HorizontalGrid = new CelestialPoint[19, 25];
	public static CelestialPoint[,] EquatorialGrid = new CelestialPoint[19, 25];
	/// <summary>
	/// Both arrays hold 25 points at longitude 0, 15, ..., 360 degrees. Initialize creates them and
	/// UpdateAllPositions sets them for the date.
	/// </summary>
	public static CelestialPoint[] EclipticPoints = new CelestialPoint[25];
	public static CelestialPoint[] GalacticEquatorPoints = new CelestialPoint[25];
	public static CelestialPoint EclipticPole = new CelestialPoint();
	public static CelestialPoint CelestialPole = new CelestialPoint();
	/// <summary>
	/// ApexPoint and AntiApexPoint lie 180 degrees apart on the ecliptic. AntiSolarPoint is
	/// refreshed only while the Moon is almost fully lit.
	/// </summary>
	public static CelestialPoint ApexPoint = new CelestialPoint();
	public static CelestialPoint AntiApexPoint = new CelestialPoint();
	public static CelestialPoint AntiSolarPoint = new CelestialPoint();
	/// <summary>
	/// Optional ends of a measured distance. They stay null until set elsewhere, and
	/// UpdateAllPositions refreshes only the ones that are set.
	/// </summary>
	public static CelestialPoint DistanceStart;
	public static CelestialPoint DistanceEnd;
	/// <summary>
	/// Zero-based index pairs, converted by LoadPairs from the one-based numbers in its file.
	/// </summary>
	public static List<KeyValuePair<int, int>> LinePairs = new List<KeyValuePair<int, int>>();
	public static List<CatalogObject> Constellations = new List<CatalogObject>();
	public static List<MarkedPoint> ConstellationBorders = new List<MarkedPoint>();
	public static List<MultipleStar> MultipleStars = new List<MultipleStar>();
	/// <summary>
	/// There are eleven groups. LoadMilkyWay accepts only keys 0 to 10 and UpdateAllPositions
	/// loops over all eleven, so each slot must be filled before a date is set.
	/// </summary>
	public static List<CelestialPoint>[] MilkyWay = new List<CelestialPoint>[11];
	/// <summary>
	/// One entry per whole degree of azimuth from 0 to 359. LoadHorizonProfile fills every entry,
	/// interpolating linearly between the points in its file.
	/// </summary>
	public static CrdsHorizontal[] HorizonProfile = new CrdsHorizontal[360];
	/// <summary>
	/// UpdateAllPositions recomputes only the horizontal coordinates of stored track points. Their
	/// equatorial coordinates are set once, by UpdateTrack.
	/// </summary>
	public static List<EphemerisOptions> Tracks = new List<EphemerisOptions>();
	public static List<ObjectRecord> MarsFeatures = new List<ObjectRecord>();
	public static List<ObjectRecord> MoonFeatures = new List<ObjectRecord>();
	/// <summary>
	/// Both dictionaries are keyed by the second field of each line read by LoadNameTables.
	/// CodeByName maps to the first field and DescriptionByName to the third.
	/// </summary>
	public static Dictionary<string, string> CodeByName = new Dictionary<string, string>();
	public static Dictionary<string, string> DescriptionByName = new Dictionary<string, string>();
	/// <summary>
	/// Both dictionaries are keyed by the integer in the first field of their files.
	/// </summary>
	public static Dictionary<int, string> NamesById = new Dictionary<int, string>();
	public static Dictionary<int, string> LabelsById = new Dictionary<int, string>();
	public static List<RecordEntry> Telescopes = new List<RecordEntry>();
	public static List<Eyepiece> Eyepieces = new List<Eyepiece>();
	/// <summary>
	/// One-based positions in Stars of the stars tested for close approaches of the Moon. GetEvents
	/// subtracts 1 before indexing.
	/// </summary>
	public static int[] HighlightedStarIndices = new int[]
	{
		553,
		1165,
		1457,
		2473,
		2777,
		3982,
		5056,
		5530,
		6134,
		7264
	};
	/// <summary>
	/// Icons keyed by the Name of each object type, loaded in Initialize.
	/// </summary>
	public static ImageList ObjectImages = new ImageList();
	/// <summary>
	/// Defaults to one minute. It is only stored here and handed out by GetTimeFlow and
	/// SetTimeFlow.
	/// </summary>
	private static Interval timeFlow = new Interval(1.0, TimeUnit.Minutes);
	/// <summary>
	/// Initialize sets its decimal separator from resources and empties the group separator, so
	/// catalogue numbers parse the same under any system culture. The loaders that parse with it
	/// therefore need Initialize to have run.
	/// </summary>
	public static NumberFormatInfo InvariantFormat = new NumberFormatInfo();
	public static CatalogObject FindConstellation(string name)
	{
		CatalogObject result;
		// Compares case-insensitively by lowercasing both sides, and the first match wins. When
		// nothing matches, a new empty CatalogObject is returned instead of null. A null name
		// throws on ToLower.
		foreach (CatalogObject current in SkyModel.Constellations)
		{
			if (name.ToLower() == current.CatalogName.ToLower())
			{
				result = current;
				return result;
			}
		}
		result = new CatalogObject();
		return result;
	}
	public static CatalogObject FindConstellationAt(CrdsEquatorial position)
	{
		// The position is precessed from the current model date to Julian day 2405889.5, and
		// ConstellationAt receives coordinates referred to that fixed epoch. An empty answer
		// yields an empty CatalogObject, as in FindConstellation.
		CrdsEquatorial precessed = AstronomyMath.PrecessEquatorialBetweenEpochs(SkyModel.GetJulianDay(), 2405889.5, position);
		string constellation = AstronomyMath.ConstellationAt(precessed);
		CatalogObject result;
		if (constellation == string.Empty)
		{
			result = new CatalogObject();
		}
		else
		{
			// First throws if no constellation has exactly this catalog name, so the constellations
			// must cover every name ConstellationAt can return.
			result = SkyModel.Constellations.Where((CatalogObject u) => constellation == u.CatalogName).First<CatalogObject>();
		}
		return result;
	}
	public static MagnitudePoint[] SearchObjects(string query)
	{
		// Searches every supported type. The order of this list does not affect the result,
		// because SearchObjectsOfTypes only tests membership with Contains and always scans types
		// in its own fixed order.
		return SkyModel.SearchObjectsOfTypes(query, new List<Type>
		{
			typeof(Sun),
			typeof(Moon),
			typeof(Planet),
			typeof(Star),
			typeof(DeepSky),
			typeof(Asteroid),
			typeof(Comet),
			typeof(Meteor),
			typeof(Satellite)
		}.ToArray());
	}
	public static MagnitudePoint[] SearchObjectsOfTypes(string query, Type[] types)
	{
		List<MagnitudePoint> list = new List<MagnitudePoint>();
		// The query is lowercased and trimmed. The two loops then replace each occurrence of two
		// resource strings with a third until none remain, and the result is trimmed again. A
		// query that ends up empty returns an empty array, so whitespace-only input finds nothing.
		query = query.ToLower().Trim();
		while (query.Contains(StringResources.Lookup(-53536595)))
		{
			query = query.Replace(StringResources.Lookup(-53536595), StringResources.Lookup(-53520415));
		}
		while (query.Contains(StringResources.Lookup(-53536587)))
		{
			query = query.Replace(StringResources.Lookup(-53536587), StringResources.Lookup(-53520415));
		}
		query = query.Trim();
		MagnitudePoint[] result;
		if (query == string.Empty)
		{
			result = list.ToArray();
		}
		else
		{
			// The Sun, the Moon and the planets match on their first name only, by substring.
			// These steps add entries without the 50-entry check that the later loops apply.
			if (types.Contains(typeof(Sun)) && AppContext.GetObjectNames(SkyModel.Sun)[0].ToLower().Contains(query) && !list.Contains(SkyModel.Sun))
			{
				list.Add(SkyModel.Sun);
			}
			if (types.Contains(typeof(Moon)) && AppContext.GetObjectNames(SkyModel.Moon)[0].ToLower().Contains(query) && !list.Contains(SkyModel.Moon))
			{
				list.Add(SkyModel.Moon);
			}
			if (types.Contains(typeof(Planet)))
			{
				foreach (Planet current in SkyModel.Planets)
				{
					if (AppContext.GetObjectNames(current)[0].ToLower().Contains(query) && !list.Contains(current))
					{
						list.Add(current);
					}
				}
			}
			// The SAO lookup needs the catalogue loaded and the query to start with a resource
			// prefix. The number is read from the fourth character on, so the prefix is taken as
			// three characters long. A number that does not parse skips this step, and every star
			// returned for a parsed number is added.
			if (SaoCatalog.IsLoaded() && types.Contains(typeof(Star)) && query.StartsWith(StringResources.Lookup(-53536580)))
			{
				long saoNumber = -1L;
				if (long.TryParse(query.Substring(3), out saoNumber))
				{
					List<SAOStar> saoStars = SaoCatalog.GetStarById(saoNumber);
					foreach (SAOStar saoStar in saoStars)
					{
						list.Add(saoStar);
					}
				}
			}
			if (Tycho2Catalog.IsLoaded() && types.Contains(typeof(Star)))
			{
				// Spaces become hyphens, so either separator works. After the resource prefix,
				// part 1 is the region, an optional part 2 is the number, and an optional part 3
				// is a one-character component. Missing parts leave number 0 and component '0'.
				// For example, the parts prefix, 12, 345, 2 give region 12, number 345 and
				// component '2'. A part 3 longer than one character skips the Tycho-2 step.
				string normalized = query.Replace(' ', '-');
				string[] parts = normalized.Split(new char[]
				{
					'-'
				});
				if (parts.Length >= 2 && parts[0].Trim() == StringResources.Lookup(-53536634))
				{
					int region = 0;
					int number = 0;
					char component = '0';
					if (int.TryParse(parts[1], out region) && (parts.Length < 3 || int.TryParse(parts[2], out number)))
					{
						bool validComponent = true;
						if (parts.Length == 4)
						{
							if (parts[3].Length != 1)
							{
								validComponent = false;
							}
							else
							{
								component = parts[3][0];
							}
						}
						if (validComponent)
						{
							List<Tycho2Star> tychoStars = Tycho2Catalog.GetFilteredStars(region, number, component);
							foreach (Tycho2Star tychoStar in tychoStars)
							{
								list.Add(tychoStar);
								if (list.Count == 50)
								{
									result = list.ToArray();
									return result;
								}
							}
						}
					}
				}
			}
			// Stars match on any of their names, fetched with the second argument false. The
			// Contains check keeps a star with several matching names from being added twice. As
			// in the Tycho-2 loop, each loop from here on returns as soon as the list reaches 50
			// entries.
			if (types.Contains(typeof(Star)))
			{
				foreach (Star star in SkyModel.Stars)
				{
					string[] names = AppContext.GetObjectNames(star, false);
					for (int i = 0; i < names.Length; i++)
					{
						string name = names[i];
						if (name.ToLower().Contains(query) && !list.Contains(star))
						{
							list.Add(star);
						}
						if (list.Count == 50)
						{
							result = list.ToArray();
							return result;
						}
					}
				}
			}
			if (types.Contains(typeof(DeepSky)))
			{
				foreach (DeepSky deepSky in SkyModel.DeepSkyObjects)
				{
					string[] names = AppContext.GetObjectNames(deepSky);
					for (int i = 0; i < names.Length; i++)
					{
						string name = names[i];
						if (name.ToLower().Contains(query) && !list.Contains(deepSky))
						{
							list.Add(deepSky);
						}
						if (list.Count == 50)
						{
							result = list.ToArray();
							return result;
						}
					}
				}
			}
			// Asteroids, comets and meteors match on their first name only.
			if (types.Contains(typeof(Asteroid)))
			{
				foreach (Asteroid asteroid in SkyModel.Asteroids)
				{
					string name = AppContext.GetObjectNames(asteroid)[0];
					if (name.ToLower().Contains(query) && !list.Contains(asteroid))
					{
						list.Add(asteroid);
					}
					if (list.Count == 50)
					{
						result = list.ToArray();
						return result;
					}
				}
			}
			if (types.Contains(typeof(Comet)))
			{
				foreach (Comet comet in SkyModel.Comets)
				{
					string name = AppContext.GetObjectNames(comet)[0];
					if (name.ToLower().Contains(query) && !list.Contains(comet))
					{
						list.Add(comet);
					}
					if (list.Count == 50)
					{
						result = list.ToArray();
						return result;
					}
				}
			}
			if (types.Contains(typeof(Meteor)))
			{
				foreach (Meteor meteor in SkyModel.Meteors)
				{
					string name = AppContext.GetObjectNames(meteor)[0];
					if (name.ToLower().Contains(query) && !list.Contains(meteor))
					{
						list.Add(meteor);
					}
					if (list.Count == 50)
					{
						result = list.ToArray();
						return result;
					}
				}
			}
			// Satellites match on any of their names, like stars and deep-sky objects.
			if (types.Contains(typeof(Satellite)))
			{
				foreach (Satellite satellite in SkyModel.Satellites)
				{
					string[] names = AppContext.GetObjectNames(satellite, false);
					for (int i = 0; i < names.Length; i++)
					{
						string name = names[i];
						if (name.ToLower().Contains(query) && !list.Contains(satellite))
						{
							list.Add(satellite);
						}
						if (list.Count == 50)
						{
							result = list.ToArray();
							return result;
						}
					}
				}
			}
			result = list.ToArray();
		}
		return result;
	}
	/// <summary>
	/// Recomputes the position of body for julianDay in place: the object behind the reference is
	/// changed, not replaced. Each kind of body has its own branch, and every branch sets
	/// horizontal coordinates for AppContext.Settings.Location.
	/// </summary>
	public static void UpdatePosition(double julianDay, ref MagnitudePoint body)
	{
		double jd = julianDay;
		double siderealTime = 0.0;
		JulianDate precession;
		JulianDate precessionB1950;
		double nutationLongitude = 0.0;
		double nutationObliquity = 0.0;
		double obliquity = 0.0;
		CrdsHeliocentrical earth;
		// When julianDay equals the model date, the values cached by SetJulianDay and Earth's
		// position in Planets[3] are reused. Otherwise everything is computed for julianDay.
		// Equality must be exact, so a date that differs by any fraction takes the slower path.
		// The type branches below are separate if statements, not else-if, so a body that passes
		// several type tests runs through each matching branch.
		if (julianDay == SkyModel.GetJulianDay())
		{
			jd = SkyModel.currentJulianDay;
			siderealTime = SkyModel.currentSiderealTime;
			precession = SkyModel.currentPrecession;
			precessionB1950 = SkyModel.currentPrecessionB1950;
			nutationLongitude = SkyModel.currentNutationLongitude;
			nutationObliquity = SkyModel.currentNutationObliquity;
			obliquity = SkyModel.currentObliquity;
			earth = SkyModel.Planets[3].Heliocentrical;
		}
		else
		{
			jd = julianDay;
			siderealTime = AstronomyMath.GreenwichMeanSiderealTime(jd);
			precession = AstronomyMath.PrecessionAnglesJ2000(jd);
			precessionB1950 = AstronomyMath.PrecessionAnglesB1950(jd);
			nutationLongitude = AstronomyMath.NutationInLongitude(jd);
			// Divided by 3600 to match the value cached by SetJulianDay.
			nutationObliquity = AstronomyMath.NutationInObliquity(jd) / 3600.0;
			obliquity = AstronomyMath.TrueObliquity(jd);
			earth = HeliocentricCalculator.ComputeHeliocentric(PlanetId.Earth, jd);
		}
		if (body is Star)
		{
			// The catalogue position Equatorial0 is precessed to the date. Nutation and annual
			// aberration are then both computed from that precessed position and added together.
			Star star = body as Star;
			star.Equatorial = AstronomyMath.ApplyPrecession(star.Equatorial0, precession);
			star.Equatorial += AstronomyMath.ApplyNutation(star.Equatorial, nutationLongitude, nutationObliquity, obliquity) + AstronomyMath.ApplyAnnualAberration(star.Equatorial, jd, earth.HeliocentricLongitude, obliquity);
			star.Horisontal = AstronomyMath.EquatorialToHorizontal(star.Equatorial, AppContext.Settings.Location, siderealTime);
		}
		if (body is Sun)
		{
			Sun sun = body as Sun;
			// The geocentric Sun is Earth's heliocentric position turned around: longitude plus
			// 180 degrees, latitude negated, same radius. The FK5, nutation and aberration
			// corrections follow in that order. Equatorial0 stays geocentric, and Equatorial
			// receives the topocentric parallax.
			sun.Ecliptical.Set(earth.HeliocentricLongitude + 180.0, -earth.HeliocentricLatitude, earth.Radius);
			sun.Ecliptical += AstronomyMath.Fk5Correction(sun.Ecliptical, jd);
			sun.Ecliptical += AstronomyMath.ApplyNutationEcliptical(nutationLongitude) + AstronomyMath.ApplyAnnualAberrationEcliptical(sun.Ecliptical, jd, earth.HeliocentricLongitude);
			sun.Rectangular = AstronomyMath.EclipticalToRectangular(sun.Ecliptical, obliquity, sun.Ecliptical.Distance);
			sun.Equatorial0 = AstronomyMath.EclipticalToEquatorial(sun.Ecliptical, obliquity);
			sun.Distance = sun.Ecliptical.Distance;
			sun.Equatorial = sun.Equatorial0 + AstronomyMath.ApplyTopocentricParallax(sun.Equatorial0, sun.Distance, siderealTime, AppContext.Settings.Location);
			sun.Horisontal = AstronomyMath.EquatorialToHorizontal(sun.Equatorial, AppContext.Settings.Location, siderealTime);
		}
		if (body is Moon)
		{
			Moon moon = body as Moon;
			// The Moon's ecliptical position plus nutation in longitude gives the geocentric
			// Equatorial0. The observer's parallax is then applied inline below, not through
			// ApplyTopocentricParallax.
			moon.Ecliptical = MoonPositionCalculator.ComputeEclipticPosition(jd);
			moon.Ecliptical += AstronomyMath.ApplyNutationEcliptical(nutationLongitude);
			moon.Equatorial0 = AstronomyMath.EclipticalToEquatorial(moon.Ecliptical, obliquity);
			moon.Distance = moon.Ecliptical.Distance;
			double hourAngle = AstronomyMath.LocalHourAngle(siderealTime, AppContext.Settings.Location.GetLongitude(), moon.Equatorial0.Alpha);
			// Distance divided by 6378.14 expresses the Moon's distance in Earth equatorial radii,
			// the unit that RhoCosPhi and RhoSinPhi share in the parallax formulas below.
			double distanceInRadii = moon.Distance / 6378.14;
			// deltaAlpha is the parallax shift in right ascension. With an hour angle of 0 the
			// sine term is zero, so deltaAlpha is 0 and only declination is shifted.
			double deltaAlpha = AstronomyMath.RadiansToDegrees(Math.Atan(AppContext.Settings.Location.RhoCosPhi() * Math.Sin(AstronomyMath.DegreesToRadians(hourAngle)) / (distanceInRadii * Math.Cos(AstronomyMath.DegreesToRadians(moon.Equatorial0.Delta)) - AppContext.Settings.Location.RhoCosPhi() * Math.Cos(AstronomyMath.DegreesToRadians(hourAngle)))));
			double topocentricHourAngle = hourAngle + deltaAlpha;
			moon.Equatorial.Set(moon.Equatorial0.Alpha - deltaAlpha, AstronomyMath.RadiansToDegrees(Math.Atan(Math.Cos(AstronomyMath.DegreesToRadians(topocentricHourAngle)) * (distanceInRadii * Math.Sin(AstronomyMath.DegreesToRadians(moon.Equatorial0.Delta)) - AppContext.Settings.Location.RhoSinPhi()) / (distanceInRadii * Math.Cos(AstronomyMath.DegreesToRadians(moon.Equatorial0.Delta)) * Math.Cos(AstronomyMath.DegreesToRadians(hourAngle)) - AppContext.Settings.Location.RhoCosPhi()))));
			moon.Horisontal = AstronomyMath.EquatorialToHorizontal(moon.Equatorial, AppContext.Settings.Location, siderealTime);
		}
		// Index 9 goes through the separate branch below, which takes its ecliptic position from
		// PlutoCalculator.ComputeHeliocentricPosition rather than from HeliocentricCalculator.
		if (body is Planet && (body as Planet).Index != 9)
		{
			// The position is found twice. The first pass at jd gives the distance, and the second
			// pass at jd minus the light time for that distance gives the planet where its light
			// left it. Rectangular is the Earth-to-planet vector from the heliocentric difference.
			Planet planet = body as Planet;
			planet.Heliocentrical = HeliocentricCalculator.ComputeHeliocentric((PlanetId)planet.Index, jd);
			planet.Rectangular = AstronomyMath.HeliocentricVectorDifference(planet.Heliocentrical, earth);
			planet.Distance = AstronomyMath.VectorLength(planet.Rectangular);
			double lightTime = AstronomyMath.LightTimeCorrection(planet.Distance);
			planet.Heliocentrical = HeliocentricCalculator.ComputeHeliocentric((PlanetId)planet.Index, jd - lightTime);
			planet.Rectangular = AstronomyMath.HeliocentricVectorDifference(planet.Heliocentrical, earth);
			planet.Distance = AstronomyMath.VectorLength(planet.Rectangular);
			planet.Ecliptical = AstronomyMath.RectangularToEcliptical(planet.Rectangular);
			// From this line on, Ecliptical.Distance holds the heliocentric radius, which the
			// phase-angle and magnitude calls read. Distance keeps the distance from Earth.
			planet.Ecliptical.Distance = planet.Heliocentrical.Radius;
			planet.Ecliptical += AstronomyMath.ApplyAnnualAberrationEcliptical(planet.Ecliptical, jd, earth.HeliocentricLongitude) + AstronomyMath.Fk5Correction(planet.Ecliptical, jd) + AstronomyMath.ApplyNutationEcliptical(nutationLongitude);
			planet.Equatorial0 = AstronomyMath.EclipticalToEquatorial(planet.Ecliptical, obliquity);
			planet.Equatorial = planet.Equatorial0 + AstronomyMath.ApplyTopocentricParallax(planet.Equatorial0, planet.Distance, siderealTime, AppContext.Settings.Location);
			planet.Horisontal = AstronomyMath.EquatorialToHorizontal(planet.Equatorial, AppContext.Settings.Location, siderealTime);
			// The phase angle comes from the three sides of the Sun-Earth-planet triangle: the Sun
			// distance, Earth's radius vector and the Earth distance.
			planet.PhaseAngle = AstronomyMath.AngleOppositeSideB(planet.Ecliptical.Distance, earth.Radius, planet.Distance);
			// Saturn's magnitude depends on its ring geometry, so Rings is computed first and
			// passed into the magnitude call.
			if (planet is Saturn)
			{
				(planet as Saturn).Rings = AstronomyMath.ComputeRingGeometry(jd, planet.Ecliptical, planet.Distance, planet.Heliocentrical, obliquity);
				planet.Magnitude = AstronomyMath.RingApparentMagnitude(planet.Distance, planet.Ecliptical.Distance, planet.PhaseAngle, (planet as Saturn).Rings);
			}
			else
			{
				planet.Magnitude = AstronomyMath.PlanetaryApparentMagnitude((PlanetId)planet.Index, planet.Distance, planet.Ecliptical.Distance, planet.PhaseAngle);
			}
		}
		if (body is Planet && (body as Planet).Index == 9)
		{
			Planet planet = body as Planet;
			// A rectangular position derived from Earth's heliocentric one is built as in the Sun
			// branch, with the FK5 correction but no nutation or aberration. Pluto's Equatorial0
			// and Distance then come from it and from Pluto's rectangular position, with the same
			// two-pass light-time step as the other planets.
			CrdsEcliptical earthEcliptical = default(CrdsEcliptical);
			earthEcliptical.Set(earth.HeliocentricLongitude + 180.0, -earth.HeliocentricLatitude, earth.Radius);
			earthEcliptical += AstronomyMath.Fk5Correction(earthEcliptical, jd);
			CrdsRectangular earthRectangular = AstronomyMath.EclipticalToRectangular(earthEcliptical, obliquity, earthEcliptical.Distance);
			planet.Ecliptical = PlutoCalculator.ComputeHeliocentricPosition(jd);
			planet.Rectangular = AstronomyMath.EclipticalToRectangular(planet.Ecliptical, obliquity, planet.Ecliptical.Distance);
			planet.Equatorial0 = AstronomyMath.RectangularToEquatorial(earthRectangular, planet.Rectangular);
			planet.Distance = AstronomyMath.DistanceBetween(earthRectangular, planet.Rectangular);
			double lightTime = AstronomyMath.LightTimeCorrection(planet.Distance);
			planet.Ecliptical = PlutoCalculator.ComputeHeliocentricPosition(jd - lightTime);
			planet.Rectangular = AstronomyMath.EclipticalToRectangular(planet.Ecliptical, obliquity, planet.Ecliptical.Distance);
			planet.Equatorial0 = AstronomyMath.RectangularToEquatorial(earthRectangular, planet.Rectangular);
			planet.Distance = AstronomyMath.DistanceBetween(earthRectangular, planet.Rectangular);
			planet.Equatorial = planet.Equatorial0 + AstronomyMath.ApplyTopocentricParallax(planet.Equatorial0, planet.Distance, siderealTime, AppContext.Settings.Location);
			planet.Horisontal = AstronomyMath.EquatorialToHorizontal(planet.Equatorial, AppContext.Settings.Location, siderealTime);
			planet.PhaseAngle = AstronomyMath.AngleOppositeSideB(planet.Ecliptical.Distance, earth.Radius, planet.Distance);
			planet.Magnitude = AstronomyMath.PlanetaryApparentMagnitude((PlanetId)planet.Index, planet.Distance, planet.Ecliptical.Distance, planet.PhaseAngle);
		}
		if (body is DeepSky)
		{
			DeepSky deepSky = body as DeepSky;
			// Handled like a Star: the catalogue position is precessed, then nutation and
			// aberration are added.
			deepSky.Equatorial = AstronomyMath.ApplyPrecession(deepSky.Equatorial0, precession);
			deepSky.Equatorial += AstronomyMath.ApplyNutation(deepSky.Equatorial, nutationLongitude, nutationObliquity, obliquity) + AstronomyMath.ApplyAnnualAberration(deepSky.Equatorial, jd, earth.HeliocentricLongitude, obliquity);
			deepSky.Horisontal = AstronomyMath.EquatorialToHorizontal(deepSky.Equatorial, AppContext.Settings.Location, siderealTime);
		}
		if (body is Asteroid)
		{
			Asteroid asteroid = body as Asteroid;
			// ComputeEllipticalState is given OrbElements0 and jd, and its result drives the
			// position. Unlike the planets, there is no light-time second pass. Equatorial0 is the
			// direction from the Earth-derived rectangular position, and nutation and aberration
			// are both computed from Equatorial0 and added together.
			CrdsEcliptical earthEcliptical = default(CrdsEcliptical);
			CrdsRectangular earthRectangular = default(CrdsRectangular);
			CrdsRectangular asteroidRectangular = default(CrdsRectangular);
			earthEcliptical.Set(earth.HeliocentricLongitude + 180.0, -earth.HeliocentricLatitude, earth.Radius);
			earthEcliptical += AstronomyMath.Fk5Correction(earthEcliptical, jd);
			earthRectangular = AstronomyMath.EclipticalToRectangular(earthEcliptical, obliquity, earthEcliptical.Distance);
			OrbitalElements orbitalElements = asteroid.OrbElements0;
			orbitalElements = AstronomyMath.ComputeEllipticalState(orbitalElements, jd);
			asteroidRectangular = AstronomyMath.OrbitalPositionRectangular(orbitalElements, obliquity);
			asteroid.DistanceFromSun = orbitalElements.RadiusVector;
			asteroid.DistanceFromEarth = AstronomyMath.DistanceBetween(earthRectangular, asteroidRectangular);
			asteroid.Equatorial0 = AstronomyMath.RectangularToEquatorial(earthRectangular, asteroidRectangular);
			asteroid.Equatorial = asteroid.Equatorial0 + AstronomyMath.ApplyNutation(asteroid.Equatorial0, nutationLongitude, nutationObliquity, obliquity) + AstronomyMath.ApplyAnnualAberration(asteroid.Equatorial0, jd, earth.HeliocentricLongitude, obliquity);
			asteroid.Horisontal = AstronomyMath.EquatorialToHorizontal(asteroid.Equatorial, AppContext.Settings.Location, siderealTime);
			// The phase angle and magnitude use DistanceFromSun from the advanced elements and
			// DistanceFromEarth. The magnitude is narrowed to float.
			asteroid.PhaseAngle = AstronomyMath.AngleOppositeSideB(asteroid.DistanceFromSun, earth.Radius, asteroid.DistanceFromEarth);
			asteroid.Magnitude = (float)AstronomyMath.AsteroidApparentMagnitude(asteroid.MagParameters, asteroid.PhaseAngle, asteroid.DistanceFromSun, asteroid.DistanceFromEarth);
		}
		if (body is Comet)
		{
			Comet comet = body as Comet;
			CrdsEcliptical earthEcliptical = default(CrdsEcliptical);
			CrdsRectangular earthRectangular = default(CrdsRectangular);
			CrdsRectangular cometRectangular = default(CrdsRectangular);
			CrdsRectangular tailRectangular = default(CrdsRectangular);
			earthEcliptical.Set(earth.HeliocentricLongitude + 180.0, -earth.HeliocentricLatitude, earth.Radius);
			earthEcliptical += AstronomyMath.Fk5Correction(earthEcliptical, jd);
			earthRectangular = AstronomyMath.EclipticalToRectangular(earthEcliptical, obliquity, earthEcliptical.Distance);
			OrbitalElements orbitalElements = comet.OrbElements0;
			// An eccentricity below 1 uses the elliptical solution, and anything at 1 or above
			// uses the parabolic one. This matches LoadComets, which sets SemiMajorAxis only when
			// e is below 1.
			if (orbitalElements.Eccentricity < 1.0)
			{
				orbitalElements = AstronomyMath.ComputeEllipticalState(orbitalElements, jd);
			}
			else
			{
				orbitalElements = AstronomyMath.ComputeParabolicState(orbitalElements, jd);
			}
			cometRectangular = AstronomyMath.OrbitalPositionRectangular(orbitalElements, obliquity);
			comet.Equatorial0 = AstronomyMath.RectangularToEquatorial(earthRectangular, cometRectangular);
			comet.DistanceFromSun = orbitalElements.RadiusVector;
			comet.DistanceFromEarth = AstronomyMath.DistanceBetween(earthRectangular, cometRectangular);
			comet.Equatorial = comet.Equatorial0 + AstronomyMath.ApplyNutation(comet.Equatorial0, nutationLongitude, nutationObliquity, obliquity) + AstronomyMath.ApplyAnnualAberration(comet.Equatorial0, jd, earth.HeliocentricLongitude, obliquity);
			comet.VisualParameters = AstronomyMath.ComputeCometVisualParameters(comet.MagParameters, comet.DistanceFromSun, comet.DistanceFromEarth);
			// The tail point uses the same advanced elements with the radius vector lengthened by
			// TailLength. For example, RadiusVector 1.2 and TailLength 0.1 give a tail point at
			// radius 1.3 at the same orbital angle.
			orbitalElements.RadiusVector += comet.VisualParameters.TailLength;
			tailRectangular = AstronomyMath.OrbitalPositionRectangular(orbitalElements, obliquity);
			comet.Tail.Equatorial = AstronomyMath.RectangularToEquatorial(earthRectangular, tailRectangular);
			comet.Horisontal = AstronomyMath.EquatorialToHorizontal(comet.Equatorial, AppContext.Settings.Location, siderealTime);
			comet.Tail.Horisontal = AstronomyMath.EquatorialToHorizontal(comet.Tail.Equatorial, AppContext.Settings.Location, siderealTime);
			comet.Magnitude = AstronomyMath.CometApparentMagnitude(comet.MagParameters, comet.DistanceFromSun, comet.DistanceFromEarth);
		}
		if (body is Meteor)
		{
			Meteor meteor = body as Meteor;
			// The window is built in the calendar year of jd. One that crosses 31 December ends in
			// the next year, or began in the previous one when jd is before its end.
			int year = new CalendarDate(jd).GetYear();
			// Example: a shower that begins in month 12 and ends in month 1, seen at a jd in month
			// 1 of year Y on or before the end day. The year drops to Y-1, so the window runs from
			// the begin day in Y-1 to the end day in Y, and a maximum in month 1 lands in Y. Later
			// in year Y, the window starts in month 12 of Y instead.
			if (meteor.EndDate_Month < meteor.BeginDate_Month && jd <= AstronomyMath.JulianDayFromCalendar(meteor.EndDate_Day, meteor.EndDate_Month, year))
			{
				year--;
			}
			double beginDate = AstronomyMath.JulianDayFromCalendar(meteor.BeginDate_Day, meteor.BeginDate_Month, year);
			double endDate = AstronomyMath.JulianDayFromCalendar(meteor.EndDate_Day, meteor.EndDate_Month, (meteor.EndDate_Month < meteor.BeginDate_Month) ? (year + 1) : year);
			double maxDate = AstronomyMath.JulianDayFromCalendar(meteor.MaxDate_Day, meteor.MaxDate_Month, (meteor.MaxDate_Month < meteor.BeginDate_Month) ? (year + 1) : year);
			// The radiant is first precessed from Equatorial0. Only inside the window does it
			// drift, linearly in days from the maximum: 3 days after maximum with
			// RadiantDrift.Alpha 1.0 moves right ascension by +3, and days before maximum move it
			// backwards. Outside the window Active is false and the precessed radiant is kept.
			meteor.Equatorial = AstronomyMath.ApplyPrecession(meteor.Equatorial0, precession);
			if (jd >= beginDate && jd <= endDate)
			{
				meteor.Active = true;
				meteor.Equatorial.Set(meteor.Equatorial.Alpha + (jd - maxDate) * meteor.RadiantDrift.Alpha, meteor.Equatorial.Delta + (jd - maxDate) * meteor.RadiantDrift.Delta);
			}
			else
			{
				meteor.Active = false;
			}
			meteor.Equatorial += AstronomyMath.ApplyNutation(meteor.Equatorial, nutationLongitude, nutationObliquity, obliquity) + AstronomyMath.ApplyAnnualAberration(meteor.Equatorial, jd, earth.HeliocentricLongitude, obliquity);
			meteor.Horisontal = AstronomyMath.EquatorialToHorizontal(meteor.Equatorial, AppContext.Settings.Location, siderealTime);
		}
		if (body is Satellite)
		{
			// The observer and satellite positions are vectors from OrbitCalculator. Horizontal
			// coordinates come first and equatorial ones are derived from them, the reverse of the
			// other branches.
			Vector3D observerPosition = OrbitCalculator.GetObserverPosition(AppContext.Settings.Location, siderealTime);
			Satellite satellite = body as Satellite;
			satellite.PositionGeocentric = OrbitCalculator.PropagateSatellite(satellite.Tle, jd);
			satellite.PositionTopocentric = OrbitCalculator.LineOfSight(observerPosition, satellite.PositionGeocentric);
			satellite.Horisontal = OrbitCalculator.ToHorizontal(AppContext.Settings.Location, satellite.PositionTopocentric, siderealTime);
			satellite.Equatorial = AstronomyMath.HorizontalToEquatorialAt(satellite.Horisontal, AppContext.Settings.Location, siderealTime);
		}
		if (body is SAOStar)
		{
			SAOStar saoStar = body as SAOStar;
			// Proper motion, computed from jd, is added to the catalogue position before
			// precessing with the B1950 rotation, not the J2000 one used for Star.
			saoStar.Equatorial = saoStar.Equatorial0 + AstronomyMath.ApplyProperMotion(jd, saoStar.ProperMotion.Alpha, saoStar.ProperMotion.Delta);
			saoStar.Equatorial = AstronomyMath.ApplyPrecession(saoStar.Equatorial, precessionB1950);
			saoStar.Equatorial += AstronomyMath.ApplyNutation(saoStar.Equatorial, nutationLongitude, nutationObliquity, obliquity) + AstronomyMath.ApplyAnnualAberration(saoStar.Equatorial, jd, earth.HeliocentricLongitude, obliquity);
			saoStar.Horisontal = AstronomyMath.EquatorialToHorizontal(saoStar.Equatorial, AppContext.Settings.Location, siderealTime);
		}
		if (body is Tycho2Star)
		{
			Tycho2Star tycho2Star = body as Tycho2Star;
			// Alpha and Delta are reset from Equatorial0 first, because the next line precesses
			// Equatorial itself. Without the reset, each call would start from the previous call's
			// corrected position.
			tycho2Star.Equatorial.Alpha = tycho2Star.Equatorial0.Alpha;
			tycho2Star.Equatorial.Delta = tycho2Star.Equatorial0.Delta;
			tycho2Star.Equatorial = AstronomyMath.ApplyPrecession(tycho2Star.Equatorial, precession);
			tycho2Star.Equatorial += AstronomyMath.ApplyNutation(tycho2Star.Equatorial, nutationLongitude, nutationObliquity, obliquity) + AstronomyMath.ApplyAnnualAberration(tycho2Star.Equatorial, jd, earth.HeliocentricLongitude, obliquity);
			tycho2Star.Horisontal = AstronomyMath.EquatorialToHorizontal(tycho2Star.Equatorial, AppContext.Settings.Location, siderealTime);
		}
	}
	/// <summary>
	/// Moves everything to the current model date. The Sun comes first because the Moon, planets
	/// and satellites read its coordinates, and the Moon comes before the apex point, which uses
	/// Moon.Parallax.
	/// </summary>
	private static void UpdateAllPositions()
	{
		MagnitudePoint point = SkyModel.Sun;
		SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref point);
		SkyModel.Sun.Semidiameter = AstronomyMath.SunSemidiameter(SkyModel.Sun.Distance);
		point = SkyModel.Moon;
		SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref point);
		SkyModel.Moon.Semidiameter = AstronomyMath.MoonSemidiameter(SkyModel.Moon.Distance);
		SkyModel.Moon.Elongation = AstronomyMath.SignedAngularSeparation(SkyModel.Sun.Equatorial, SkyModel.Moon.Equatorial);
		// Earth's radius vector in AU times 149597870.691 gives kilometres, the unit of
		// Moon.Distance.
		SkyModel.Moon.PhaseAngle = AstronomyMath.MoonPhaseAngle(SkyModel.Moon.Elongation, SkyModel.Planets[3].Heliocentrical.Radius * 149597870.691, SkyModel.Moon.Distance);
		SkyModel.Moon.Parallax = AstronomyMath.MoonHorizontalParallax(SkyModel.Moon.Distance);
		SkyModel.Moon.Phase = AstronomyMath.IlluminatedFraction(SkyModel.Moon.PhaseAngle, SkyModel.Moon.Elongation);
		// The anti-solar point is refreshed only when the absolute illuminated fraction exceeds
		// 0.999; otherwise it keeps its last value. It is the Sun's Equatorial0 reflected (right
		// ascension minus 180, declination negated) and then shifted by the Moon's parallax for
		// the observer.
		if (Math.Abs(SkyModel.Moon.Phase) > 0.999)
		{
			CrdsEquatorial antiSolar = default(CrdsEquatorial);
			antiSolar.Set(SkyModel.Sun.Equatorial0.Alpha - 180.0, -SkyModel.Sun.Equatorial0.Delta);
			double hourAngle = AstronomyMath.LocalHourAngle(SkyModel.currentSiderealTime, AppContext.Settings.Location.GetLongitude(), antiSolar.Alpha);
			SkyModel.AntiSolarPoint.Equatorial = antiSolar + AstronomyMath.ApplyParallaxCorrection(antiSolar, SkyModel.Moon.Parallax, hourAngle, AppContext.Settings.Location.RhoCosPhi(), AppContext.Settings.Location.RhoSinPhi());
			hourAngle = AstronomyMath.LocalHourAngle(SkyModel.currentSiderealTime, AppContext.Settings.Location.GetLongitude(), SkyModel.AntiSolarPoint.Equatorial.Alpha);
			SkyModel.AntiSolarPoint.Horisontal = AstronomyMath.HourAngleToHorizontal(hourAngle, AppContext.Settings.Location.GetLatitude(), SkyModel.AntiSolarPoint.Equatorial.Delta);
		}
		// Planets 1 to 9 are moved, skipping 3, Earth's holder, which SetJulianDay sets. Entry 0
		// is not updated here.
		for (int i = 1; i <= 9; i++)
		{
			if (i != 3)
			{
				Planet planet = SkyModel.Planets[i];
				point = planet;
				SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref point);
				// Elongation is measured from the Sun's topocentric Equatorial, so the Sun must
				// already be current.
				planet.Elongation = AstronomyMath.SignedAngularSeparation(SkyModel.Sun.Equatorial, planet.Equatorial);
				planet.Phase = AstronomyMath.IlluminatedFraction(planet.PhaseAngle, planet.Elongation);
				planet.Semidiameter = AstronomyMath.PlanetSemidiameter((PlanetId)planet.Index, planet.Distance);
				if (planet is Mars)
				{
					Mars mars = planet as Mars;
					mars.CentralMeridian = AstronomyMath.MarsCentralMeridian(SkyModel.currentJulianDay, mars.Equatorial0, mars.Distance);
					// Moon systems are computed for the model date minus the planet's light time,
					// to match the delayed planet position found in UpdatePosition. Jupiter's call
					// receives the light time as its own argument instead.
					mars.Moons = MarsMoonsCalc.ComputeMarsMoons(SkyModel.currentJulianDay - AstronomyMath.LightTimeCorrection(mars.Distance), mars.Rectangular);
				}
				if (planet is Jupiter)
				{
					Jupiter jupiter = planet as Jupiter;
					jupiter.CentralMeridian2 = AstronomyMath.JupiterCentralMeridianLongitude(SkyModel.currentJulianDay, 2);
					// Depending on GRSLongitudeAuto, the longitude is either computed for the date
					// or taken from settings.
					jupiter.GRSLongitude = (AppContext.Settings.GRSLongitudeAuto ? AstronomyMath.GreatRedSpotLongitude(SkyModel.currentJulianDay) : (double)AppContext.Settings.GRSLongitude);
					jupiter.Moons = MoonPositions.GetGalileanMoonPositions(SkyModel.currentJulianDay, AstronomyMath.LightTimeCorrection(jupiter.Distance), SkyModel.Planets[3].Heliocentrical, jupiter.Heliocentrical);
				}
				if (planet is Saturn)
				{
					Saturn saturn = planet as Saturn;
					saturn.Moons = SaturnMoonCalculator.ComputeSaturnMoons(SkyModel.currentJulianDay - AstronomyMath.LightTimeCorrection(saturn.Distance), SkyModel.Planets[3].Heliocentrical, saturn.Heliocentrical);
				}
				if (planet is Uranus)
				{
					Uranus uranus = planet as Uranus;
					uranus.Moons = UranusMoonCalc.ComputeUranusMoons(SkyModel.currentJulianDay - AstronomyMath.LightTimeCorrection(uranus.Distance), uranus.Rectangular);
				}
			}
		}
		for (int i = 0; i < SkyModel.Stars.Count; i++)
		{
			Star star = SkyModel.Stars[i];
			point = star;
			// Placeholder records from LoadStarCatalog carry no position and are skipped.
			if (!star.Empty)
			{
				SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref point);
			}
		}
		for (int i = 0; i < SkyModel.DeepSkyObjects.Count; i++)
		{
			DeepSky deepSky = SkyModel.DeepSkyObjects[i];
			point = deepSky;
			SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref point);
		}
		for (int i = 0; i < SkyModel.Asteroids.Count; i++)
		{
			Asteroid asteroid = SkyModel.Asteroids[i];
			point = asteroid;
			SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref point);
			asteroid.Semidiameter = AstronomyMath.AsteroidSemidiameter(asteroid.Number, asteroid.DistanceFromEarth);
		}
		for (int i = 0; i < SkyModel.Comets.Count; i++)
		{
			Comet comet = SkyModel.Comets[i];
			point = comet;
			SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref point);
			// The comet's semidiameter is half the coma size produced by the visual parameters in
			// UpdatePosition.
			comet.Semidiameter = comet.VisualParameters.ComaSize / 2.0;
		}
		for (int i = 0; i < SkyModel.Meteors.Count; i++)
		{
			Meteor meteor = SkyModel.Meteors[i];
			point = meteor;
			SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref point);
		}
		for (int i = 0; i < SkyModel.Satellites.Count; i++)
		{
			Satellite satellite = SkyModel.Satellites[i];
			point = satellite;
			SkyModel.UpdatePosition(SkyModel.GetJulianDay(), ref point);
			// The Sun's geocentric rectangular position is scaled from AU to kilometres so that it
			// shares units with the satellite vectors.
			Vector3D sunVector = new Vector3D(SkyModel.Sun.Rectangular.X * 149597870.691, SkyModel.Sun.Rectangular.Y * 149597870.691, SkyModel.Sun.Rectangular.Z * 149597870.691);
			// SSOAngle is the angle, in degrees, between the negated topocentric vector and
			// sunVector minus the topocentric vector.
			satellite.SSOAngle = AstronomyMath.RadiansToDegrees((-satellite.PositionTopocentric).Angle(sunVector - satellite.PositionTopocentric));
			satellite.Range = satellite.PositionTopocentric.Length();
			satellite.Magnitude = OrbitCalculator.ApparentMagnitude(satellite.StdMag, satellite.Range);
			satellite.IsEclipsed = OrbitCalculator.IsOccluded(satellite.PositionGeocentric, sunVector);
		}
		// Row r has declination 90 - 10r and column c has right ascension 15c, so row 9, column 4
		// is declination 0, right ascension 60. The horizontal grid gets the same numbers as
		// altitude and azimuth and needs no conversion.
		int row = 0;
		int declination = 90;
		while (row < 19)
		{
			int column = 0;
			int rightAscension = 0;
			while (column < 25)
			{
				SkyModel.EquatorialGrid[row, column].Equatorial.Set((double)rightAscension, (double)declination);
				SkyModel.EquatorialGrid[row, column].Horisontal = AstronomyMath.EquatorialToHorizontal(SkyModel.EquatorialGrid[row, column].Equatorial, AppContext.Settings.Location, SkyModel.currentSiderealTime);
				SkyModel.HorizontalGrid[row, column].Horisontal.Altitude = (double)declination;
				SkyModel.HorizontalGrid[row, column].Horisontal.Azimuth = (double)rightAscension;
				column++;
				rightAscension += 15;
			}
			row++;
			declination -= 10;
		}
		// Ecliptic longitude 15i at latitude 0, converted with the true obliquity of the date.
		// Point 24, at 360 degrees, closes the circle on point 0.
		for (int i = 0; i <= 24; i++)
		{
			CrdsEcliptical ecliptical = default(CrdsEcliptical);
			ecliptical.Set((double)i * 15.0, 0.0);
			SkyModel.EclipticPoints[i].Equatorial = AstronomyMath.EclipticalToEquatorial(ecliptical, SkyModel.currentObliquity);
			SkyModel.EclipticPoints[i].Horisontal = AstronomyMath.EquatorialToHorizontal(SkyModel.EclipticPoints[i].Equatorial, AppContext.Settings.Location, SkyModel.currentSiderealTime);
		}
		CrdsEcliptical polePosition = default(CrdsEcliptical);
		// The pole is placed at 89.999 degrees in the observer's hemisphere. A positive latitude
		// picks north, and zero or negative picks south.
		polePosition.Set(0.0, (AppContext.Settings.Location.GetLatitude() > 0.0) ? 89.999 : -89.999);
		SkyModel.EclipticPole.Equatorial = AstronomyMath.EclipticalToEquatorial(polePosition, SkyModel.currentObliquity);
		SkyModel.EclipticPole.Horisontal = AstronomyMath.EquatorialToHorizontal(SkyModel.EclipticPole.Equatorial, AppContext.Settings.Location, SkyModel.currentSiderealTime);
		SkyModel.CelestialPole.Equatorial.Set(0.0, (AppContext.Settings.Location.GetLatitude() > 0.0) ? 89.999 : -89.999);
		SkyModel.CelestialPole.Horisontal = AstronomyMath.EquatorialToHorizontal(SkyModel.CelestialPole.Equatorial, AppContext.Settings.Location, SkyModel.currentSiderealTime);
		for (int i = 0; i <= 24; i++)
		{
			// Galactic longitude 15i on the galactic equator. The converted position is then
			// rotated with the B1950 precession angles.
			Vector2 galactic = default(Vector2);
			galactic.Set((double)(i * 15), 0.0);
			SkyModel.GalacticEquatorPoints[i].Equatorial = AstronomyMath.GalacticToEquatorial(galactic);
			SkyModel.GalacticEquatorPoints[i].Equatorial = AstronomyMath.ApplyPrecession(SkyModel.GalacticEquatorPoints[i].Equatorial, SkyModel.currentPrecessionB1950);
			SkyModel.GalacticEquatorPoints[i].Horisontal = AstronomyMath.EquatorialToHorizontal(SkyModel.GalacticEquatorPoints[i].Equatorial, AppContext.Settings.Location, SkyModel.currentSiderealTime);
		}
		// Label positions start from Position each time, not from the previous Equatorial, so
		// corrections never build up.
		for (int i = 0; i < SkyModel.Constellations.Count; i++)
		{
			SkyModel.Constellations[i].Equatorial = AstronomyMath.ApplyPrecession(SkyModel.Constellations[i].Position, SkyModel.currentPrecession);
			SkyModel.Constellations[i].Equatorial += AstronomyMath.ApplyNutation(SkyModel.Constellations[i].Equatorial, SkyModel.currentNutationLongitude, SkyModel.currentNutationObliquity, SkyModel.currentObliquity) + AstronomyMath.ApplyAnnualAberration(SkyModel.Constellations[i].Equatorial, SkyModel.currentJulianDay, SkyModel.Planets[3].Heliocentrical.HeliocentricLongitude, SkyModel.currentObliquity);
			SkyModel.Constellations[i].Horisontal = AstronomyMath.EquatorialToHorizontal(SkyModel.Constellations[i].Equatorial, AppContext.Settings.Location, SkyModel.currentSiderealTime);
		}
		for (int i = 0; i < SkyModel.ConstellationBorders.Count; i++)
		{
			// Border points keep their catalogue Equatorial unchanged. Only the horizontal result
			// of the corrected position is stored.
			CrdsEquatorial markedPosition = AstronomyMath.ApplyPrecession(SkyModel.ConstellationBorders[i].Equatorial, SkyModel.currentPrecession);
			markedPosition += AstronomyMath.ApplyNutation(markedPosition, SkyModel.currentNutationLongitude, SkyModel.currentNutationObliquity, SkyModel.currentObliquity) + AstronomyMath.ApplyAnnualAberration(markedPosition, SkyModel.currentJulianDay, SkyModel.Planets[3].Heliocentrical.HeliocentricLongitude, SkyModel.currentObliquity);
			SkyModel.ConstellationBorders[i].Horisontal = AstronomyMath.EquatorialToHorizontal(markedPosition, AppContext.Settings.Location, SkyModel.currentSiderealTime);
		}
		// The apex longitude is made topocentric with the Moon's parallax, then its latitude is
		// forced back to 0 so it stays on the ecliptic. The anti-apex sits 180 degrees from that
		// corrected longitude, without a topocentric step of its own.
		double longitude = AstronomyMath.ApexLongitude(SkyModel.currentJulianDay);
		CrdsEcliptical apex = AstronomyMath.TopocentricEcliptical(new CrdsEcliptical(longitude, 0.0), AppContext.Settings.Location, SkyModel.currentSiderealTime, SkyModel.currentObliquity, SkyModel.Moon.Parallax);
		apex.Beta = 0.0;
		SkyModel.ApexPoint.Equatorial = AstronomyMath.EclipticalToEquatorial(apex, SkyModel.currentObliquity);
		SkyModel.ApexPoint.Horisontal = AstronomyMath.EquatorialToHorizontal(SkyModel.ApexPoint.Equatorial, AppContext.Settings.Location, SkyModel.currentSiderealTime);
		SkyModel.AntiApexPoint.Equatorial = AstronomyMath.EclipticalToEquatorial(new CrdsEcliptical(apex.Lambda + 180.0, 0.0), SkyModel.currentObliquity);
		SkyModel.AntiApexPoint.Horisontal = AstronomyMath.EquatorialToHorizontal(SkyModel.AntiApexPoint.Equatorial, AppContext.Settings.Location, SkyModel.currentSiderealTime);
		for (int i = 0; i < 11; i++)
		{
			// MilkyWay entries must have been created by LoadMilkyWay. A null slot throws
			// here.
			for (int k = 0; k < SkyModel.MilkyWay[i].Count; k++)
			{
				CrdsEquatorial groupPosition = AstronomyMath.ApplyPrecession(SkyModel.MilkyWay[i][k].Equatorial, SkyModel.currentPrecession);
				groupPosition += AstronomyMath.ApplyNutation(groupPosition, SkyModel.currentNutationLongitude, SkyModel.currentNutationObliquity, SkyModel.currentObliquity) + AstronomyMath.ApplyAnnualAberration(groupPosition, SkyModel.currentJulianDay, SkyModel.Planets[3].Heliocentrical.HeliocentricLongitude, SkyModel.currentObliquity);
				SkyModel.MilkyWay[i][k].Horisontal = AstronomyMath.EquatorialToHorizontal(groupPosition, AppContext.Settings.Location, SkyModel.currentSiderealTime);
			}
		}
		// Only horizontal coordinates are recomputed here. The equatorial track points come from
		// UpdateTrack.
		for (int i = 0; i < SkyModel.Tracks.Count; i++)
		{
			for (int k = 0; k < SkyModel.Tracks[i].Points.Count; k++)
			{
				SkyModel.Tracks[i].Points[k].Horisontal = AstronomyMath.EquatorialToHorizontal(SkyModel.Tracks[i].Points[k].Equatorial, AppContext.Settings.Location, SkyModel.currentSiderealTime);
			}
		}
		if (SkyModel.DistanceStart != null)
		{
			SkyModel.DistanceStart.Horisontal = AstronomyMath.EquatorialToHorizontal(SkyModel.DistanceStart.Equatorial, AppContext.Settings.Location, SkyModel.currentSiderealTime);
		}
		if (SkyModel.DistanceEnd != null)
		{
			SkyModel.DistanceEnd.Horisontal = AstronomyMath.EquatorialToHorizontal(SkyModel.DistanceEnd.Equatorial, AppContext.Settings.Location, SkyModel.currentSiderealTime);
		}
	}
	/// <summary>
	/// Each MultipleStar is assumed to have three entries in vertices. The catalogue position is
	/// corrected each time and only Horisontal is stored.
	/// </summary>
	public static void UpdateMultipleStars()
	{
		// Uses the cached date values, so the result reflects the last SetJulianDay. SetJulianDay
		// does not call this method itself.
		for (int i = 0; i < SkyModel.MultipleStars.Count; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				CrdsEquatorial crdsEquatorial = AstronomyMath.ApplyPrecession(SkyModel.MultipleStars[i].vertices[j].Equatorial, SkyModel.currentPrecession);
				crdsEquatorial += AstronomyMath.ApplyNutation(crdsEquatorial, SkyModel.currentNutationLongitude, SkyModel.currentNutationObliquity, SkyModel.currentObliquity) + AstronomyMath.ApplyAnnualAberration(crdsEquatorial, SkyModel.currentJulianDay, SkyModel.Planets[3].Heliocentrical.HeliocentricLongitude, SkyModel.currentObliquity);
				SkyModel.MultipleStars[i].vertices[j].Horisontal = AstronomyMath.EquatorialToHorizontal(crdsEquatorial, AppContext.Settings.Location, SkyModel.currentSiderealTime);
			}
		}
	}
	/// <summary>
	/// Rebuilds the track from StartTime to EndTime inclusive. A Moon track always uses a step of
	/// 1/24 day (one hour), whatever step was set. The body is moved through each date
	/// and is left at the last one.
	/// </summary>
	public static void UpdateTrack(ref EphemerisOptions track)
	{
		track.Points.Clear();
		track.StepDays = track.Step.ToDays();
		if (track.Body is Moon)
		{
			track.StepDays = 0.041666666666666664;
		}
		// Example: StartTime 10.0, EndTime 11.0 and a step of 0.25 day give points at 10.0, 10.25,
		// 10.5, 10.75 and 11.0. A Moon track over the same span steps by one hour instead.
		double jd = track.StartTime;
		while (jd <= track.EndTime)
		{
			SkyModel.UpdatePosition(jd, ref track.Body);
			AnnotatedPoint annotatedPoint = new AnnotatedPoint();
			annotatedPoint.Value = jd;
			// Only the coordinate values are written into a new AnnotatedPoint, so later moves of
			// the body leave stored points alone. Value holds the sample's Julian day.
			annotatedPoint.Equatorial.Alpha = track.Body.Equatorial.Alpha;
			annotatedPoint.Equatorial.Delta = track.Body.Equatorial.Delta;
			annotatedPoint.Horisontal = AstronomyMath.EquatorialToHorizontal(annotatedPoint.Equatorial, AppContext.Settings.Location, SkyModel.currentSiderealTime);
			track.Points.Add(annotatedPoint);
			jd += track.StepDays;
		}
	}
	public static OrbitalElements2 ComputeRiseSet(double julianDay, MagnitudePoint body)
	{
		// The body is deep-cloned so that sampling other times leaves the shared object, and its
		// current-date position, untouched.
		MagnitudePoint point = ObjectCloner.DeepClone<MagnitudePoint>(body);
		// Reference altitude handed to FindRiseSetEvents: 0.8333 for the Sun, 0.7 for the Moon and
		// 0.5667 for anything else.
		double altitude = 0.5667;
		if (point is Sun)
		{
			altitude = 0.8333;
		}
		if (point is Moon)
		{
			altitude = 0.7;
		}
		CrdsEquatorial[] positions = new CrdsEquatorial[3];
		double[] times = new double[3];
		// The start is local midnight: the Julian day is turned into local time, the day is
		// truncated to a whole number, and the result is turned back to universal time. Positions
		// are then taken at that midnight, 12 hours later and 24 hours later, the three positions
		// given to FindRiseSetEvents.
		CalendarDate date = new CalendarDate(julianDay);
		date = AppContext.Settings.UniversalToLocalTime(date);
		date.SetDay(Math.Floor(date.GetDay()));
		date = AppContext.Settings.LocalToUniversalTime(date);
		times[0] = AstronomyMath.JulianDayOfDate(date);
		times[1] = times[0] + 0.5;
		times[2] = times[0] + 1.0;
		int index = 0;
		while (index < 3)
		{
			SkyModel.UpdatePosition(times[index], ref point);
			// A copy: the Moon's position is updated in place, which left all three samples equal.
			positions[index] = (CrdsEquatorial)point.Equatorial.Clone();
			index++;
		}
		point = null;
		return AstronomyMath.FindRiseSetEvents(times[0], positions[0], positions[1], positions[2], AppContext.Settings.Location, altitude);
	}
	public static JulianDate GetPrecessionRotation()
	{
		return SkyModel.currentPrecession;
	}
	public static JulianDate GetPrecessionRotationB1950()
	{
		return SkyModel.currentPrecessionB1950;
	}
	public static double GetNutationLongitude()
	{
		return SkyModel.currentNutationLongitude;
	}
	/// <summary>
	/// Synchronized on a static method locks on the SkyModel type, so concurrent subscribe and
	/// unsubscribe calls cannot lose each other's changes to dateChanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void SubscribeDateChanged(EventHandler handler)
	{
		SkyModel.dateChanged = (EventHandler)Delegate.Combine(SkyModel.dateChanged, handler);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void UnsubscribeDateChanged(EventHandler handler)
	{
		SkyModel.dateChanged = (EventHandler)Delegate.Remove(SkyModel.dateChanged, handler);
	}
	public static double GetJulianDay()
	{
		return SkyModel.currentJulianDay;
	}
	/// <summary>
	/// All cached values and Earth's heliocentric position must be stored before
	/// UpdateAllPositions, because every UpdatePosition call it makes asks for exactly this Julian
	/// day and reads them. Planets must already hold entry 3, so Initialize has to run first.
	/// </summary>
	public static void SetJulianDay(double julianDay)
	{
		SkyModel.currentJulianDay = julianDay;
		SkyModel.currentSiderealTime = AstronomyMath.GreenwichMeanSiderealTime(SkyModel.currentJulianDay);
		SkyModel.currentPrecession = AstronomyMath.PrecessionAnglesJ2000(SkyModel.currentJulianDay);
		SkyModel.currentPrecessionB1950 = AstronomyMath.PrecessionAnglesB1950(SkyModel.currentJulianDay);
		SkyModel.currentNutationLongitude = AstronomyMath.NutationInLongitude(SkyModel.currentJulianDay);
		SkyModel.currentNutationObliquity = AstronomyMath.NutationInObliquity(SkyModel.currentJulianDay) / 3600.0;
		SkyModel.currentObliquity = AstronomyMath.TrueObliquity(SkyModel.currentJulianDay);
		SkyModel.Planets[3].Heliocentrical = HeliocentricCalculator.ComputeHeliocentric(PlanetId.Earth, SkyModel.currentJulianDay);
		SkyModel.UpdateAllPositions();
		// Handlers run after all positions are current, with a null sender and empty arguments.
		if (SkyModel.dateChanged != null)
		{
			SkyModel.dateChanged(null, new EventArgs());
		}
	}
	public static CalendarDate GetLocalDate()
	{
		return AppContext.Settings.UniversalToLocalTime(new CalendarDate(SkyModel.currentJulianDay));
	}
	public static double GetSiderealTime()
	{
		return SkyModel.currentSiderealTime;
	}
	public static Interval GetTimeFlow()
	{
		return SkyModel.timeFlow;
	}
	public static void SetTimeFlow(Interval interval)
	{
		SkyModel.timeFlow = interval;
	}
	public static void Initialize()
	{
		SkyModel.InvariantFormat.NumberDecimalSeparator = StringResources.Lookup(-53514711);
		SkyModel.InvariantFormat.NumberGroupSeparator = string.Empty;
		// Planets are added in index order so that list index equals Planet index. Mars, Jupiter,
		// Saturn and Uranus get their own types at indices 4 to 7, which UpdateAllPositions tests
		// to compute their moons.
		SkyModel.Planets.Add(new Planet(0));
		SkyModel.Planets.Add(new Planet(1));
		SkyModel.Planets.Add(new Planet(2));
		SkyModel.Planets.Add(new Planet(3));
		SkyModel.Planets.Add(new Mars());
		SkyModel.Planets.Add(new Jupiter());
		SkyModel.Planets.Add(new Saturn());
		SkyModel.Planets.Add(new Uranus());
		SkyModel.Planets.Add(new Planet(8));
		SkyModel.Planets.Add(new Planet(9));
		for (int i = 0; i <= 18; i++)
		{
			for (int j = 0; j <= 24; j++)
			{
				SkyModel.EquatorialGrid[i, j] = new CelestialPoint();
				SkyModel.HorizontalGrid[i, j] = new CelestialPoint();
			}
		}
		for (int j = 0; j <= 24; j++)
		{
			SkyModel.EclipticPoints[j] = new CelestialPoint();
			SkyModel.GalacticEquatorPoints[j] = new CelestialPoint();
		}
		// Each object type name maps to a 16 by 16 icon. The planet types share one bitmap, as do
		// the three star types.
		SkyModel.ObjectImages.ColorDepth = ColorDepth.Depth32Bit;
		SkyModel.ObjectImages.TransparentColor = Color.Transparent;
		SkyModel.ObjectImages.ImageSize = new Size(16, 16);
		SkyModel.ObjectImages.Images.Add(typeof(Asteroid).Name, LocalizedResources.LoadBitmapResource08());
		SkyModel.ObjectImages.Images.Add(typeof(Comet).Name, LocalizedResources.LoadBitmapResource09());
		SkyModel.ObjectImages.Images.Add(typeof(Star).Name, LocalizedResources.LoadBitmapResource21());
		SkyModel.ObjectImages.Images.Add(typeof(Planet).Name, LocalizedResources.LoadBitmapResource19());
		SkyModel.ObjectImages.Images.Add(typeof(Mars).Name, LocalizedResources.LoadBitmapResource19());
		SkyModel.ObjectImages.Images.Add(typeof(Jupiter).Name, LocalizedResources.LoadBitmapResource19());
		SkyModel.ObjectImages.Images.Add(typeof(Saturn).Name, LocalizedResources.LoadBitmapResource19());
		SkyModel.ObjectImages.Images.Add(typeof(Uranus).Name, LocalizedResources.LoadBitmapResource19());
		SkyModel.ObjectImages.Images.Add(typeof(Sun).Name, LocalizedResources.LoadBitmapResource22());
		SkyModel.ObjectImages.Images.Add(typeof(Moon).Name, LocalizedResources.LoadBitmapResource18());
		SkyModel.ObjectImages.Images.Add(typeof(DeepSky).Name, LocalizedResources.LoadBitmapResource13());
		SkyModel.ObjectImages.Images.Add(typeof(Meteor).Name, LocalizedResources.LoadBitmapResource17());
		SkyModel.ObjectImages.Images.Add(typeof(SAOStar).Name, LocalizedResources.LoadBitmapResource21());
		SkyModel.ObjectImages.Images.Add(typeof(Tycho2Star).Name, LocalizedResources.LoadBitmapResource21());
		SkyModel.ObjectImages.Images.Add(typeof(Satellite).Name, LocalizedResources.LoadBitmapResource20());
	}
	public static List<LabeledValue> GetEvents(double julianDay, int eventFlags)
	{
		// dayStart is local midnight of the given day expressed in universal time, worked out as
		// in ComputeRiseSet. An event is kept only if IsInDay places it in the 24 hours that
		// follow.
		List<LabeledValue> list = new List<LabeledValue>();
		CalendarDate date = new CalendarDate(julianDay);
		date = AppContext.Settings.UniversalToLocalTime(date);
		date.SetDay(Math.Floor(date.GetDay()));
		date = AppContext.Settings.LocalToUniversalTime(date);
		double dayStart = AstronomyMath.JulianDayOfDate(date);
		// The Moon is sampled at quarter days (five points, 0 to 1) and the Sun at half days
		// (three points). The planet arrays use index 1 to 9 without 3. The slot for index 0 is
		// never filled.
		CrdsEquatorial[] moonEquatorial = new CrdsEquatorial[5];
		CrdsEcliptical[] moonEcliptical = new CrdsEcliptical[5];
		CrdsEquatorial[,] planetEquatorial = new CrdsEquatorial[10, 5];
		CrdsEquatorial[,] planetEquatorial0 = new CrdsEquatorial[10, 5];
		double[,] planetMagnitudes = new double[10, 5];
		CrdsEquatorial[] sunEquatorial = new CrdsEquatorial[3];
		Moon moon = new Moon();
		MagnitudePoint point = moon;
		for (int i = 0; i < 5; i++)
		{
			SkyModel.UpdatePosition(dayStart + (double)i / 4.0, ref point);
			moonEcliptical[i] = moon.Ecliptical;
			// A copy: the Moon's position is updated in place.
			moonEquatorial[i] = (CrdsEquatorial)moon.Equatorial.Clone();
		}
		Sun sun = new Sun();
		point = sun;
		// Sun samples are the geocentric Equatorial0 at dayStart, +0.5 and +1.0, the same instants
		// as the three elongations in the asteroid step.
		for (int i = 0; i < 3; i++)
		{
			SkyModel.UpdatePosition(dayStart + (double)i / 2.0, ref point);
			sunEquatorial[i] = sun.Equatorial0;
		}
		for (int i = 1; i <= 9; i++)
		{
			if (i != 3)
			{
				// A fresh Planet is created for each index, so the model's own planets keep their
				// current positions. Five quarter-day samples record topocentric and geocentric
				// positions and magnitude.
				point = new Planet(i);
				for (int j = 0; j < 5; j++)
				{
					SkyModel.UpdatePosition(dayStart + (double)j / 4.0, ref point);
					planetEquatorial[i, j] = point.Equatorial;
					planetEquatorial0[i, j] = (point as Planet).Equatorial0;
					planetMagnitudes[i, j] = point.Magnitude;
				}
			}
		}
		// Each bit of eventFlags enables one group: 1 Moon phases, 2 Moon perigee and apogee, 16
		// libration extremes, 4 Moon near planets, 8 Moon near listed stars, 32 planet
		// conjunctions, oppositions and elongations, 64 stations, 128 planet magnitudes, 256
		// equinoxes and solstices, 512 Earth perihelion and aphelion, 1024 eclipses, 2048
		// variable-star maxima, 4096 meteor-shower dates, 8192 asteroid conjunctions and
		// oppositions, 16384 comet perihelia. Groups run in this order, but the list is sorted at
		// the end.
		if (Convert.ToBoolean(eventFlags & 1))
		{
			// Each phase time is computed from dayStart and kept only if it falls inside the day.
			double newMoon = AstronomyMath.MoonPhaseTime(dayStart, MoonPhase.NewMoon);
			if (SkyModel.IsInDay(dayStart, newMoon))
			{
				list.Add(new LabeledValue(newMoon, AppContext.Translator.Translate(StringResources.Lookup(-53536632))));
			}
			double firstQuarter = AstronomyMath.MoonPhaseTime(dayStart, MoonPhase.FirstQuarter);
			if (SkyModel.IsInDay(dayStart, firstQuarter))
			{
				list.Add(new LabeledValue(firstQuarter, AppContext.Translator.Translate(StringResources.Lookup(-53535902))));
			}
			double fullMoon = AstronomyMath.MoonPhaseTime(dayStart, MoonPhase.FullMoon);
			if (SkyModel.IsInDay(dayStart, fullMoon))
			{
				list.Add(new LabeledValue(fullMoon, AppContext.Translator.Translate(StringResources.Lookup(-53535933))));
			}
			double lastQuarter = AstronomyMath.MoonPhaseTime(dayStart, MoonPhase.LastQuarter);
			if (SkyModel.IsInDay(dayStart, lastQuarter))
			{
				list.Add(new LabeledValue(lastQuarter, AppContext.Translator.Translate(StringResources.Lookup(-53535964))));
			}
		}
		if (Convert.ToBoolean(eventFlags & 2))
		{
			double perigeeValue = 0.0;
			double apogeeValue = 0.0;
			// The distance at each apsis comes back through the out parameter and is formatted in
			// kilometres into the label.
			double perigee = AstronomyMath.MoonApsisTime(dayStart, ConjunctionKind.Perigee, out perigeeValue);
			if (SkyModel.IsInDay(dayStart, perigee))
			{
				list.Add(new LabeledValue(perigee, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53535942)), AppContext.FormatKilometers(perigeeValue))));
			}
			double apogee = AstronomyMath.MoonApsisTime(dayStart, ConjunctionKind.Apogee, out apogeeValue);
			if (SkyModel.IsInDay(dayStart, apogee))
			{
				list.Add(new LabeledValue(apogee, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53535972)), AppContext.FormatKilometers(apogeeValue))));
			}
		}
		if (Convert.ToBoolean(eventFlags & 16))
		{
			// Libration at dayStart, +0.5 and +1.0 uses Moon ecliptical samples 0, 2 and 4, which
			// match those times. A parabola through the three values gives the time and value of
			// the extreme. The sign of the value picks one of two labels, and the label shows its
			// absolute value.
			LibrationAngles libration0 = AstronomyMath.MoonLibration(dayStart, moonEcliptical[0], AstronomyMath.NutationInLongitude(dayStart));
			LibrationAngles libration1 = AstronomyMath.MoonLibration(dayStart + 0.5, moonEcliptical[2], AstronomyMath.NutationInLongitude(dayStart + 0.5));
			LibrationAngles libration2 = AstronomyMath.MoonLibration(dayStart + 1.0, moonEcliptical[4], AstronomyMath.NutationInLongitude(dayStart + 1.0));
			double longitudeExtreme = 0.0;
			double latitudeExtreme = 0.0;
			double longitudeTime = AstronomyMath.ParabolicExtremumTime(dayStart, libration0.Longitude, libration1.Longitude, libration2.Longitude, out longitudeExtreme);
			string longitudeText = (longitudeExtreme < 0.0) ? AppContext.Translator.Translate(StringResources.Lookup(-53535786)) : AppContext.Translator.Translate(StringResources.Lookup(-53535753));
			if (SkyModel.IsInDay(dayStart, longitudeTime))
			{
				list.Add(new LabeledValue(longitudeTime, string.Format(longitudeText, AppContext.FormatAngle(Math.Abs(longitudeExtreme)))));
			}
			double latitudeTime = AstronomyMath.ParabolicExtremumTime(dayStart, libration0.Latitude, libration1.Latitude, libration2.Latitude, out latitudeExtreme);
			string latitudeText = (latitudeExtreme < 0.0) ? AppContext.Translator.Translate(StringResources.Lookup(-53535853)) : AppContext.Translator.Translate(StringResources.Lookup(-53535823));
			if (SkyModel.IsInDay(dayStart, latitudeTime))
			{
				list.Add(new LabeledValue(latitudeTime, string.Format(latitudeText, AppContext.FormatAngle(Math.Abs(latitudeExtreme)))));
			}
		}
		if (Convert.ToBoolean(eventFlags & 4))
		{
			// The Moon's five quarter-day samples and each planet's five samples go to
			// InterpolateEventTime around midday. This loop covers indices 1 to 8 without 3.
			for (int i = 1; i < 9; i++)
			{
				if (i != 3)
				{
					double separation = 0.0;
					double midDay = dayStart + 0.5;
					CrdsEquatorial[] moonPositions = new CrdsEquatorial[]
					{
						moonEquatorial[0],
						moonEquatorial[1],
						moonEquatorial[2],
						moonEquatorial[3],
						moonEquatorial[4]
					};
					double eventTime = AstronomyMath.InterpolateEventTime(midDay, moonPositions, new CrdsEquatorial[]
					{
						planetEquatorial[i, 0],
						planetEquatorial[i, 1],
						planetEquatorial[i, 2],
						planetEquatorial[i, 3],
						planetEquatorial[i, 4]
					}, out separation);
					if (SkyModel.IsInDay(dayStart, eventTime))
					{
						string text = string.Empty;
						// An absolute separation above 0.25 picks one of two texts by the sign of
						// the separation; 0.25 or less picks a third text. The label shows the
						// absolute separation and the planet's names joined by a resource
						// separator.
						if (Math.Abs(separation) > 0.25)
						{
							if (separation < 0.0)
							{
								text = AppContext.Translator.Translate(StringResources.Lookup(-53536131));
							}
							if (separation >= 0.0)
							{
								text = AppContext.Translator.Translate(StringResources.Lookup(-53536167));
							}
						}
						else
						{
							text = AppContext.Translator.Translate(StringResources.Lookup(-53536251));
						}
						list.Add(new LabeledValue(eventTime, string.Format(text, AppContext.FormatAngle(Math.Abs(separation)), string.Join(StringResources.Lookup(-53525490), AppContext.GetObjectNames(SkyModel.Planets[i])))));
					}
				}
			}
		}
		if (Convert.ToBoolean(eventFlags & 8))
		{
			int[] starNumbers = SkyModel.HighlightedStarIndices;
			for (int i = 0; i < starNumbers.Length; i++)
			{
				int starNumber = starNumbers[i];
				// HighlightedStarIndices hold one-based positions, so index minus 1 reads Stars.
				// The star is cloned and moved once to dayStart, and that position is repeated for
				// all five samples, so the star counts as fixed over the day.
				point = ObjectCloner.DeepClone<Star>(SkyModel.Stars[starNumber - 1]);
				SkyModel.UpdatePosition(dayStart, ref point);
				CrdsEquatorial starPosition = point.Equatorial;
				double separation = 0.0;
				double midDay = dayStart + 0.5;
				CrdsEquatorial[] moonPositions = new CrdsEquatorial[]
				{
					moonEquatorial[0],
					moonEquatorial[1],
					moonEquatorial[2],
					moonEquatorial[3],
					moonEquatorial[4]
				};
				double eventTime = AstronomyMath.InterpolateEventTime(midDay, moonPositions, new CrdsEquatorial[]
				{
					starPosition,
					starPosition,
					starPosition,
					starPosition,
					starPosition
				}, out separation);
				if (SkyModel.IsInDay(dayStart, eventTime))
				{
					string text = string.Empty;
					if (Math.Abs(separation) > 0.25)
					{
						if (separation < 0.0)
						{
							text = AppContext.Translator.Translate(StringResources.Lookup(-53536032));
						}
						if (separation >= 0.0)
						{
							text = AppContext.Translator.Translate(StringResources.Lookup(-53536053));
						}
					}
					else
					{
						text = AppContext.Translator.Translate(StringResources.Lookup(-53536078));
					}
					string[] names = AppContext.GetObjectNames(point);
					string starName = names[0];
					// A second name, when present, is appended between two resource strings.
					if (names.Length > 1)
					{
						starName = string.Concat(new string[]
						{
							starName,
							StringResources.Lookup(-53536097),
							names[1],
							StringResources.Lookup(-53537434)
						});
					}
					list.Add(new LabeledValue(eventTime, string.Format(text, AppContext.FormatAngle(Math.Abs(separation)), starName)));
				}
				point = null;
			}
		}
		if (Convert.ToBoolean(eventFlags & 32))
		{
			for (int i = 1; i <= 9; i++)
			{
				// Indices 1 and 2 get inferior and superior conjunctions and greatest elongations.
				// Indices 4 to 9 get conjunction and opposition, and index 3 gets neither.
				if (i < 3)
				{
					double eastElongation = 0.0;
					double westElongation = 0.0;
					double inferiorConjunction = AstronomyMath.PlanetPhenomenonTime(dayStart, (PlanetId)i, SatelliteId.InferiorConjunction);
					double superiorConjunction = AstronomyMath.PlanetPhenomenonTime(dayStart, (PlanetId)i, SatelliteId.SuperiorConjunction);
					double eastElongationTime = AstronomyMath.PlanetPhenomenonTimeAndElongation(dayStart, (PlanetId)i, SatelliteId.GreatestEasternElongation, out eastElongation);
					double westElongationTime = AstronomyMath.PlanetPhenomenonTimeAndElongation(dayStart, (PlanetId)i, SatelliteId.GreatestWesternElongation, out westElongation);
					if (SkyModel.IsInDay(dayStart, inferiorConjunction))
					{
						list.Add(new LabeledValue(inferiorConjunction, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53537426)), AppContext.GetObjectNames(SkyModel.Planets[i])[0])));
					}
					if (SkyModel.IsInDay(dayStart, superiorConjunction))
					{
						list.Add(new LabeledValue(superiorConjunction, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53537464)), AppContext.GetObjectNames(SkyModel.Planets[i])[0])));
					}
					if (SkyModel.IsInDay(dayStart, eastElongationTime))
					{
						list.Add(new LabeledValue(eastElongationTime, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53537494)), AppContext.GetObjectNames(SkyModel.Planets[i])[0], AppContext.FormatAngle(eastElongation))));
					}
					if (SkyModel.IsInDay(dayStart, westElongationTime))
					{
						list.Add(new LabeledValue(westElongationTime, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53537526)), AppContext.GetObjectNames(SkyModel.Planets[i])[0], AppContext.FormatAngle(westElongation))));
					}
				}
				if (i > 3)
				{
					double conjunction = AstronomyMath.PlanetPhenomenonTime(dayStart, (PlanetId)i, SatelliteId.Conjunction);
					double opposition = AstronomyMath.PlanetPhenomenonTime(dayStart, (PlanetId)i, SatelliteId.Opposition);
					if (SkyModel.IsInDay(dayStart, conjunction))
					{
						list.Add(new LabeledValue(conjunction, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53537302)), AppContext.GetObjectNames(SkyModel.Planets[i])[0])));
					}
					if (SkyModel.IsInDay(dayStart, opposition))
					{
						list.Add(new LabeledValue(opposition, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53537331)), AppContext.GetObjectNames(SkyModel.Planets[i])[0])));
					}
				}
			}
		}
		if (Convert.ToBoolean(eventFlags & 64))
		{
			for (int i = 1; i <= 9; i++)
			{
				if (i != 3)
				{
					bool direct;
					// Stations use the geocentric Equatorial0 samples at 0, 0.5 and 1 day. The
					// direct flag picks which resource string is formatted into the label key
					// before translation.
					CrdsEquatorial[] positions = new CrdsEquatorial[]
					{
						planetEquatorial0[i, 0],
						planetEquatorial0[i, 2],
						planetEquatorial0[i, 4]
					};
					double stationTime = AstronomyMath.StationTime(dayStart, positions, out direct);
					string motion = direct ? StringResources.Lookup(-53537368) : StringResources.Lookup(-53537371);
					if (SkyModel.IsInDay(dayStart, stationTime))
					{
						list.Add(new LabeledValue(stationTime, string.Format(AppContext.Translator.Translate(string.Format(StringResources.Lookup(-53537346), motion)), string.Join(StringResources.Lookup(-53525490), AppContext.GetObjectNames(SkyModel.Planets[i])))));
					}
				}
			}
		}
		if (Convert.ToBoolean(eventFlags & 128))
		{
			// Covers indices 1, 2, 4, 5 and 6 only. A NaN from ParabolicExtremumValue adds
			// nothing; any other value adds an all-day entry at midday.
			for (int i = 1; i <= 6; i++)
			{
				if (i != 3)
				{
					double magnitude = AstronomyMath.ParabolicExtremumValue(planetMagnitudes[i, 0], planetMagnitudes[i, 2], planetMagnitudes[i, 4]);
					if (!double.IsNaN(magnitude))
					{
						list.Add(new LabeledValue(dayStart + 0.5, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53537391)), AppContext.GetObjectNames(SkyModel.Planets[i])[0], AppContext.FormatMagnitude(magnitude)), true));
					}
				}
			}
		}
		if (Convert.ToBoolean(eventFlags & 256))
		{
			// Each season time is computed from dayStart and added if it falls inside the day.
			double vernalEquinox = AstronomyMath.SeasonJulianDay(dayStart, SeasonId.VernalEquinox);
			double summerSolstice = AstronomyMath.SeasonJulianDay(dayStart, SeasonId.SummerSolstice);
			double autumnalEquinox = AstronomyMath.SeasonJulianDay(dayStart, SeasonId.AutumnalEquinox);
			double winterSolstice = AstronomyMath.SeasonJulianDay(dayStart, SeasonId.WinterSolstice);
			if (SkyModel.IsInDay(dayStart, vernalEquinox))
			{
				list.Add(new LabeledValue(vernalEquinox, AppContext.Translator.Translate(StringResources.Lookup(-53537685))));
			}
			if (SkyModel.IsInDay(dayStart, summerSolstice))
			{
				list.Add(new LabeledValue(summerSolstice, AppContext.Translator.Translate(StringResources.Lookup(-53537713))));
			}
			if (SkyModel.IsInDay(dayStart, autumnalEquinox))
			{
				list.Add(new LabeledValue(autumnalEquinox, AppContext.Translator.Translate(StringResources.Lookup(-53537757))));
			}
			if (SkyModel.IsInDay(dayStart, winterSolstice))
			{
				list.Add(new LabeledValue(winterSolstice, AppContext.Translator.Translate(StringResources.Lookup(-53537785))));
			}
		}
		if (Convert.ToBoolean(eventFlags & 512))
		{
			double perihelion = AstronomyMath.EarthApsisTime(dayStart, SatelliteId.Perihelion);
			double aphelion = AstronomyMath.EarthApsisTime(dayStart, SatelliteId.Aphelion);
			if (SkyModel.IsInDay(dayStart, perihelion))
			{
				list.Add(new LabeledValue(perihelion, AppContext.Translator.Translate(StringResources.Lookup(-53537765))));
			}
			if (SkyModel.IsInDay(dayStart, aphelion))
			{
				list.Add(new LabeledValue(aphelion, AppContext.Translator.Translate(StringResources.Lookup(-53537541))));
			}
		}
		if (Convert.ToBoolean(eventFlags & 1024))
		{
			EclipseResult solarEclipse = AstronomyMath.FindEclipse(dayStart, ApsisType.Solar);
			EclipseResult lunarEclipse = AstronomyMath.FindEclipse(dayStart, ApsisType.Lunar);
			// An eclipse is listed only if IsValid and inside the day. The label key is a resource
			// prefix plus the kind name in lowercase, and lunar entries add a second translated
			// text built the same way from Reference.
			if (solarEclipse.IsValid && SkyModel.IsInDay(dayStart, solarEclipse.JulianDay))
			{
				list.Add(new LabeledValue(solarEclipse.JulianDay, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53537575) + solarEclipse.Kind.ToString().ToLower()), AppContext.FormatNumber(solarEclipse.Magnitude))));
			}
			if (lunarEclipse.IsValid && SkyModel.IsInDay(dayStart, lunarEclipse.JulianDay))
			{
				list.Add(new LabeledValue(lunarEclipse.JulianDay, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53537575) + lunarEclipse.Kind.ToString().ToLower()), AppContext.FormatNumber(lunarEclipse.Magnitude), AppContext.Translator.Translate(StringResources.Lookup(-53537604) + lunarEclipse.Reference.ToString().ToLower()))));
			}
		}
		if (Convert.ToBoolean(eventFlags & 2048))
		{
			foreach (ArcRecord current in SkyModel.VariableStars)
			{
				// RoundUpToStep places a maximum from the star's Epoch and Period relative to
				// dayStart, and it is reported only if it falls inside the day.
				double eventTime = AstronomyMath.RoundUpToStep(current.Epoch, current.Period, dayStart);
				if (SkyModel.IsInDay(dayStart, eventTime))
				{
					list.Add(new LabeledValue(eventTime, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53537634)), AppContext.FormatMagnitude(current.MagnitudeAtMaximum), current.Name)));
				}
			}
		}
		if (Convert.ToBoolean(eventFlags & 4096))
		{
			// The local calendar date at midday is compared with each shower's begin, maximum and
			// end day and month. Each match adds one all-day entry.
			CalendarDate localDate = AppContext.Settings.UniversalToLocalTime(new CalendarDate(dayStart + 0.5));
			int day = (int)localDate.GetDay();
			int month = localDate.GetMonth();
			foreach (Meteor current in SkyModel.Meteors)
			{
				if (current.BeginDate_Month == month && current.BeginDate_Day == day)
				{
					list.Add(new LabeledValue(dayStart + 0.5, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53536901)), AppContext.GetObjectNames(current)[0]), true));
				}
				if (current.MaxDate_Month == month && current.MaxDate_Day == day)
				{
					list.Add(new LabeledValue(dayStart + 0.5, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53536988)), AppContext.GetObjectNames(current)[0]), true));
				}
				if (current.EndDate_Month == month && current.EndDate_Day == day)
				{
					list.Add(new LabeledValue(dayStart + 0.5, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53537021)), AppContext.GetObjectNames(current)[0]), true));
				}
			}
		}
		if (Convert.ToBoolean(eventFlags & 8192))
		{
			foreach (Asteroid current in SkyModel.Asteroids)
			{
				// Each asteroid is deep-cloned so the model's copy does not move. Its geocentric
				// Equatorial0 at the three half-day times is compared with the Sun's samples at
				// the same times, and the elongation extremes around midday give conjunction and
				// opposition times.
				point = ObjectCloner.DeepClone<MagnitudePoint>(current);
				double[] elongations = new double[]
				{
					0.0,
					0.0,
					0.0
				};
				int j = 0;
				while (j < 3)
				{
					SkyModel.UpdatePosition(dayStart + (double)j / 2.0, ref point);
					elongations[j] = AstronomyMath.AngularSeparation(sunEquatorial[j], (point as Asteroid).Equatorial0);
					j++;
				}
				double opposition = AstronomyMath.ElongationExtremumTime(dayStart + 0.5, elongations, SatelliteId.Opposition);
				double conjunction = AstronomyMath.ElongationExtremumTime(dayStart + 0.5, elongations, SatelliteId.Conjunction);
				if (SkyModel.IsInDay(dayStart, conjunction))
				{
					list.Add(new LabeledValue(conjunction, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53536798)), AppContext.GetObjectNames(current)[0])));
				}
				if (SkyModel.IsInDay(dayStart, opposition))
				{
					list.Add(new LabeledValue(opposition, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53536817)), AppContext.GetObjectNames(current)[0])));
				}
				point = null;
			}
		}
		if (Convert.ToBoolean(eventFlags & 16384))
		{
			foreach (Comet current in SkyModel.Comets)
			{
				// The next perihelion is computed from the catalogue elements without moving the
				// comet.
				double perihelionTime = AstronomyMath.NextPerihelionPassage(dayStart, current.OrbElements0);
				if (SkyModel.IsInDay(dayStart, perihelionTime))
				{
					list.Add(new LabeledValue(perihelionTime, string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53536855)), AppContext.GetObjectNames(current)[0])));
				}
			}
		}
		// ResultComparer puts timed events in time order and every all-day entry after them.
		list.Sort(new SkyModel.ResultComparer());
		return list;
	}
	public static bool IsInDay(double dayStart, double julianDay)
	{
		// Half-open interval: dayStart itself is inside and dayStart + 1 is not. With dayStart
		// 100.5, 101.49 counts and 101.5 belongs to the next day.
		return julianDay >= dayStart && julianDay < dayStart + 1.0;
	}
	public static bool LoadStarCatalog(string path)
	{
		// Each line is one fixed-width record, and HRIndex is its one-based line number. Records
		// are appended to Stars, so loading twice adds them again. Any parse error ends the load
		// with false and keeps the records read so far.
		int index = 0;
		bool result;
		try
		{
			string text = string.Empty;
			StreamReader streamReader = new StreamReader(path, Encoding.Default);
			while (text != null && !streamReader.EndOfStream)
			{
				text = streamReader.ReadLine();
				// Short lines are padded with spaces to 197 characters so every fixed column read
				// below exists.
				if (text.Length < 197)
				{
					text += new string(' ', 197 - text.Length);
				}
				Star star = new Star();
				star.HRIndex = index + 1;
				// A blank at column 94 marks a record without a position. It still takes a slot,
				// marked Empty, so Stars stays aligned with HRIndex.
				if (text[94] == ' ')
				{
					star.Empty = true;
					SkyModel.Stars.Add(star);
					index++;
				}
				else
				{
					star.NameBayerFlamsteed = text.Substring(4, 10);
					// The SAO number in columns 31 to 36 is read only if column 36 is not blank.
					if (text[36] != ' ')
					{
						star.NameSAO = Convert.ToInt64(text.Substring(31, 6));
					}
					star.NameVar = string.Empty;
					string variableName = text.Substring(51, 8);
					// Two layouts of the eight-character field at columns 51 to 58 are accepted.
					// Two non-blank characters, a blank and a non-blank fourth character keep the
					// first six characters. A 'V' followed by three non-blank characters, the
					// third not '?', and a blank fifth keeps all eight. Anything else leaves
					// NameVar empty.
					if (variableName[0] != ' ' && variableName[1] != ' ' && variableName[2] == ' ' && variableName[3] != ' ')
					{
						star.NameVar = variableName.Substring(0, 6);
					}
					if (variableName[0] == 'V' && variableName[1] != ' ' && variableName[2] != ' ' && variableName[3] != ' ' && variableName[3] != '?' && variableName[4] == ' ')
					{
						star.NameVar = variableName;
					}
					star.MultipleCode = text[43];
					// Right ascension is hours, minutes and seconds at columns 75, 77 and 79.
					// Declination takes its sign from column 83 and its degrees, minutes and
					// seconds from columns 84, 86 and 88.
					star.Equatorial0.Alpha = AstronomyMath.HmsToDegrees(Convert.ToInt32(text.Substring(75, 2)), Convert.ToInt32(text.Substring(77, 2)), Convert.ToDouble(text.Substring(79, 4), SkyModel.InvariantFormat));
					star.Equatorial0.Delta = AstronomyMath.DmsToDegrees(Convert.ToInt32(text.Substring(84, 2)), Convert.ToInt32(text.Substring(86, 2)), (double)Convert.ToInt32(text.Substring(88, 2)), text[83] == '-');
					star.SpectralClass = text.Substring(127, 20).TrimEnd(new char[0]);
					star.Magnitude = Convert.ToSingle(text.Substring(102, 5), SkyModel.InvariantFormat);
					index++;
					SkyModel.Stars.Add(star);
				}
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadNameTables(string path)
	{
		string[] array = new string[3];
		bool result;
		try
		{
			string text = string.Empty;
			// The file is read as UTF-16 and both tables are cleared first. Each kept line is
			// code;name;description keyed by name, so a repeated name makes Add throw and the load
			// return false with the tables partly filled. Blank lines and lines starting with the
			// StringResources marker are skipped.
			StreamReader streamReader = new StreamReader(path, Encoding.Unicode);
			SkyModel.CodeByName.Clear();
			SkyModel.DescriptionByName.Clear();
			while (text != null && !streamReader.EndOfStream)
			{
				text = streamReader.ReadLine().Trim();
				if (!text.StartsWith(StringResources.Lookup(-53517709)) && !(text == string.Empty))
				{
					array = text.Split(new char[]
					{
						';'
					});
					SkyModel.CodeByName.Add(array[1].Trim(), array[0].Trim());
					SkyModel.DescriptionByName.Add(array[1].Trim(), array[2].Trim());
				}
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadNamesById(string path)
	{
		string text = string.Empty;
		string[] array = new string[2];
		bool result;
		try
		{
			// The table is cleared, then filled from id;name lines. An id that is not an integer,
			// or that appears twice, fails the whole load.
			StreamReader streamReader = new StreamReader(path, Encoding.Default);
			SkyModel.NamesById.Clear();
			while (text != null && !streamReader.EndOfStream)
			{
				text = streamReader.ReadLine().Trim();
				if (!text.StartsWith(StringResources.Lookup(-53517709)) && !(text == string.Empty))
				{
					array = text.Split(new char[]
					{
						';'
					});
					int key = Convert.ToInt32(array[0]);
					SkyModel.NamesById.Add(key, array[1].Trim());
				}
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadPairs(string path)
	{
		string text = string.Empty;
		string[] array = new string[2];
		bool result;
		try
		{
			StreamReader streamReader = new StreamReader(path, Encoding.Default);
			while (text != null && !streamReader.EndOfStream)
			{
				text = streamReader.ReadLine();
				array = text.Split(new char[]
				{
					','
				});
				int key = Convert.ToInt32(array[0]) - 1;
				int value = Convert.ToInt32(array[1]) - 1;
				SkyModel.LinePairs.Add(new KeyValuePair<int, int>(key, value));
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadConstellations(string path)
	{
		string text = string.Empty;
		string[] array = new string[7];
		bool result;
		try
		{
			// Read as UTF-16, with seven semicolon-separated fields per line. The last two fields
			// are Position, parsed with InvariantFormat. FindConstellation and FindConstellationAt
			// match against CatalogName.
			StreamReader streamReader = new StreamReader(path, Encoding.Unicode);
			SkyModel.Constellations.Clear();
			while (text != null && !streamReader.EndOfStream)
			{
				CatalogObject catalogObject = new CatalogObject();
				text = streamReader.ReadLine().Trim();
				if (!text.StartsWith(StringResources.Lookup(-53517709)) && !(text == string.Empty))
				{
					array = text.Split(new char[]
					{
						';'
					});
					catalogObject.CatalogName = array[0].Trim();
					catalogObject.ObjectType = array[1].Trim();
					catalogObject.Notes = array[2].Trim();
					catalogObject.CommonName = array[3].Trim();
					catalogObject.Constellation = array[4].Trim();
					catalogObject.Position.Set(Convert.ToDouble(array[5], SkyModel.InvariantFormat), Convert.ToDouble(array[6], SkyModel.InvariantFormat));
					SkyModel.Constellations.Add(catalogObject);
				}
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadConstellationBorders(string path)
	{
		string text = string.Empty;
		string[] array = new string[3];
		bool result;
		try
		{
			StreamReader streamReader = new StreamReader(path, Encoding.Default);
			while (text != null && !streamReader.EndOfStream)
			{
				text = streamReader.ReadLine().Trim();
				if (!(text == string.Empty) && !text.StartsWith(StringResources.Lookup(-53517709)))
				{
					array = text.Split(new char[]
					{
						';'
					});
					MarkedPoint markedPoint = new MarkedPoint();
					// A first field equal to the StringResources marker sets IsHighlighted. Right
					// ascension in the file is in hours and is multiplied by 15, so 1.5 hours
					// becomes 22.5 degrees.
					markedPoint.IsHighlighted = (array[0].Trim() == StringResources.Lookup(-53536882));
					markedPoint.Equatorial.Alpha = 15.0 * Convert.ToDouble(array[1].Trim(), SkyModel.InvariantFormat);
					markedPoint.Equatorial.Delta = Convert.ToDouble(array[2].Trim(), SkyModel.InvariantFormat);
					SkyModel.ConstellationBorders.Add(markedPoint);
				}
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadMultipleStars(string path)
	{
		string text = string.Empty;
		string[] array = new string[7];
		bool result;
		try
		{
			StreamReader streamReader = new StreamReader(path, Encoding.Default);
			while (text != null && !streamReader.EndOfStream)
			{
				text = streamReader.ReadLine().Trim();
				if (!(text == string.Empty) && !text.StartsWith(StringResources.Lookup(-53517709)))
				{
					array = text.Split(new char[]
					{
						';'
					});
					// Each line holds three vertices, each a right ascension in hours (times 15)
					// and a declination in degrees. UpdateMultipleStars reads exactly these three.
					MultipleStar multipleStar = new MultipleStar();
					multipleStar.label = array[0].Trim();
					multipleStar.vertices[0].Equatorial.Alpha = Convert.ToDouble(array[1].Trim(), SkyModel.InvariantFormat) * 15.0;
					multipleStar.vertices[0].Equatorial.Delta = Convert.ToDouble(array[2].Trim(), SkyModel.InvariantFormat);
					multipleStar.vertices[1].Equatorial.Alpha = Convert.ToDouble(array[3].Trim(), SkyModel.InvariantFormat) * 15.0;
					multipleStar.vertices[1].Equatorial.Delta = Convert.ToDouble(array[4].Trim(), SkyModel.InvariantFormat);
					multipleStar.vertices[2].Equatorial.Alpha = Convert.ToDouble(array[5].Trim(), SkyModel.InvariantFormat) * 15.0;
					multipleStar.vertices[2].Equatorial.Delta = Convert.ToDouble(array[6].Trim(), SkyModel.InvariantFormat);
					SkyModel.MultipleStars.Add(multipleStar);
				}
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadDeepSky(string ngcPath, string icPath)
	{
		bool result;
		try
		{
			string text = string.Empty;
			// Pass 0 reads ngcPath and pass 1 reads icPath, setting IC on the second. No lines are
			// skipped, and each line needs a numeric object number in columns 0 to 3.
			for (int i = 0; i < 2; i++)
			{
				StreamReader streamReader = new StreamReader((i == 0) ? ngcPath : icPath, Encoding.Default);
				while (text != null && !streamReader.EndOfStream)
				{
					text = streamReader.ReadLine();
					DeepSky deepSky = new DeepSky();
					deepSky.IC = (i > 0);
					deepSky.Number = Convert.ToInt32(text.Substring(0, 4).Trim());
					deepSky.Letter = text.Substring(4, 1).Trim();
					string component = text.Substring(5, 1).Trim();
					if (component != string.Empty)
					{
						deepSky.Component = Convert.ToInt32(text.Substring(5, 1).Trim());
					}
					string typeCode = text.Substring(10, 2).Trim();
					if (!(typeCode == string.Empty))
					{
						deepSky.DeepSkyType = (DeepSkyType)Convert.ToInt32(typeCode);
						// Records with no type code, or whose type marks them as already in a
						// catalogue, are parsed but not added.
						if (deepSky.DeepSkyType != DeepSkyType.ICObjectAlreadyInCatalog && deepSky.DeepSkyType != DeepSkyType.ObjectAlreadyInCatalog)
						{
							deepSky.Equatorial0.Alpha = AstronomyMath.HmsToDegrees(Convert.ToInt32(text.Substring(20, 2)), Convert.ToInt32(text.Substring(23, 2)), Convert.ToDouble(text.Substring(26, 4), SkyModel.InvariantFormat));
							deepSky.Equatorial0.Delta = AstronomyMath.DmsToDegrees(Convert.ToInt32(text.Substring(32, 2)), Convert.ToInt32(text.Substring(35, 2)), (double)Convert.ToInt32(text.Substring(38, 2)), text[31] == '-');
							string magnitude = text.Substring(50, 4).Trim();
							string sizeA = text.Substring(61, 7).Trim();
							string sizeB = text.Substring(67, 6).Trim();
							string positionAngle = text.Substring(74, 3).Trim();
							string identifiers = text.Substring(96, 16).Trim();
							// When the identifier field starts with the resource prefix, the
							// Messier number is read from its third character on.
							if (identifiers.StartsWith(StringResources.Lookup(-53535740)))
							{
								deepSky.Messier = Convert.ToInt32(identifiers.Substring(2));
							}
							// A missing magnitude defaults to 15.
							if (magnitude == string.Empty)
							{
								deepSky.Magnitude = 15f;
							}
							else
							{
								deepSky.Magnitude = Convert.ToSingle(magnitude, SkyModel.InvariantFormat);
							}
							if (sizeA != string.Empty)
							{
								deepSky.SizeA = Convert.ToSingle(sizeA, SkyModel.InvariantFormat);
							}
							if (sizeB != string.Empty)
							{
								deepSky.SizeB = Convert.ToSingle(sizeB, SkyModel.InvariantFormat);
							}
							if (positionAngle != string.Empty)
							{
								deepSky.PA = Convert.ToSingle(positionAngle.Trim());
							}
							SkyModel.DeepSkyObjects.Add(deepSky);
						}
					}
				}
				streamReader.Close();
			}
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadLabels(string path)
	{
		string text = string.Empty;
		string[] array = new string[2];
		bool result;
		try
		{
			StreamReader streamReader = new StreamReader(path, Encoding.Default);
			// The table is cleared, then filled from id;label lines. A duplicate or non-integer id
			// fails the load.
			SkyModel.LabelsById.Clear();
			while (text != null && !streamReader.EndOfStream)
			{
				text = streamReader.ReadLine().Trim();
				if (!text.StartsWith(StringResources.Lookup(-53517709)) && !(text == string.Empty))
				{
					array = text.Split(new char[]
					{
						';'
					});
					SkyModel.LabelsById.Add(Convert.ToInt32(array[0].Trim()), array[1].Trim());
				}
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadAsteroids(string path)
	{
		string text = string.Empty;
		bool result;
		try
		{
			StreamReader streamReader = new StreamReader(path, Encoding.Default);
			while (text != null && !streamReader.EndOfStream)
			{
				text = streamReader.ReadLine();
				Asteroid asteroid = new Asteroid();
				// The number in columns 0 to 6 is optional. The name in columns 7 to 45 is trimmed
				// of ')' at both ends and then of blanks.
				if (text.Substring(0, 7).Trim() != string.Empty)
				{
					asteroid.Number = Convert.ToInt32(text.Substring(0, 7).Trim());
				}
				asteroid.Name = text.Substring(7, 39).Trim(new char[]
				{
					')'
				}).Trim();
				int year = Convert.ToInt32(text.Substring(47, 4).Trim());
				int month = Convert.ToInt32(text.Substring(52, 2).Trim());
				double day = Convert.ToDouble(text.Substring(55, 4).Trim(), SkyModel.InvariantFormat);
				// Year, month and fractional day are combined into the Julian day used as the
				// mean-anomaly epoch.
				asteroid.OrbElements0.MeanAnomalyEpoch = AstronomyMath.JulianDayOfDate(new CalendarDate(day, month, year));
				asteroid.OrbElements0.MeanAnomaly = Convert.ToDouble(text.Substring(59, 9).Trim(), SkyModel.InvariantFormat);
				asteroid.OrbElements0.SemiMajorAxis = Convert.ToDouble(text.Substring(68, 10).Trim(), SkyModel.InvariantFormat);
				asteroid.OrbElements0.Eccentricity = Convert.ToDouble(text.Substring(78, 9).Trim(), SkyModel.InvariantFormat);
				asteroid.OrbElements0.PerihelionArgument = Convert.ToDouble(text.Substring(87, 9).Trim(), SkyModel.InvariantFormat);
				asteroid.OrbElements0.NodeLongitude = Convert.ToDouble(text.Substring(96, 9).Trim(), SkyModel.InvariantFormat);
				asteroid.OrbElements0.Inclination = Convert.ToDouble(text.Substring(105, 9).Trim(), SkyModel.InvariantFormat);
				// These two values feed AsteroidApparentMagnitude in UpdatePosition.
				asteroid.MagParameters.AbsoluteMagnitude = Convert.ToDouble(text.Substring(114, 7).Trim(), SkyModel.InvariantFormat);
				asteroid.MagParameters.SlopeParameter = Convert.ToDouble(text.Substring(121, 6).Trim(), SkyModel.InvariantFormat);
				SkyModel.Asteroids.Add(asteroid);
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadComets(string path)
	{
		bool result;
		try
		{
			string text = string.Empty;
			StreamReader streamReader = new StreamReader(path, Encoding.Default);
			while (text != null && !streamReader.EndOfStream)
			{
				text = streamReader.ReadLine();
				Comet comet = new Comet();
				comet.Name = text.Substring(0, 47).Trim();
				int year = Convert.ToInt32(text.Substring(47, 4).Trim());
				int month = Convert.ToInt32(text.Substring(52, 2).Trim());
				double day = Convert.ToDouble(text.Substring(55, 7).Trim(), SkyModel.InvariantFormat);
				// The epoch is taken as the moment of zero mean anomaly, and the perihelion
				// distance comes from columns 62 to 71. When e is below 1, the semi-major axis
				// follows as q / (1 - e), so q = 0.5 and e = 0.9 give 5.0. Orbits with e at or
				// above 1 keep their default SemiMajorAxis and use ComputeParabolicState.
				comet.OrbElements0.MeanAnomalyEpoch = AstronomyMath.JulianDayOfDate(new CalendarDate(day, month, year));
				comet.OrbElements0.MeanAnomaly = 0.0;
				comet.OrbElements0.Eccentricity = Convert.ToDouble(text.Substring(78, 9).Trim(), SkyModel.InvariantFormat);
				comet.OrbElements0.PerihelionDistance = Convert.ToDouble(text.Substring(62, 10).Trim(), SkyModel.InvariantFormat);
				if (comet.OrbElements0.Eccentricity < 1.0)
				{
					comet.OrbElements0.SemiMajorAxis = comet.OrbElements0.PerihelionDistance / (1.0 - comet.OrbElements0.Eccentricity);
				}
				comet.OrbElements0.PerihelionArgument = Convert.ToDouble(text.Substring(87, 9).Trim(), SkyModel.InvariantFormat);
				comet.OrbElements0.NodeLongitude = Convert.ToDouble(text.Substring(96, 9).Trim(), SkyModel.InvariantFormat);
				comet.OrbElements0.Inclination = Convert.ToDouble(text.Substring(105, 9).Trim(), SkyModel.InvariantFormat);
				comet.MagParameters.TotalMagnitudeSlope = Convert.ToDouble(text.Substring(114, 7).Trim(), SkyModel.InvariantFormat);
				// The last field runs from column 121 to the end of the line.
				comet.MagParameters.NuclearMagnitudeSlope = Convert.ToDouble(text.Substring(121).Trim(), SkyModel.InvariantFormat);
				SkyModel.Comets.Add(comet);
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadMeteors(string path)
	{
		bool result;
		try
		{
			string text = string.Empty;
			StreamReader streamReader = new StreamReader(path, Encoding.Default);
			while (text != null && !streamReader.EndOfStream)
			{
				Meteor meteor = new Meteor();
				// Fixed columns are read after trimming the line. Begin, end and maximum are day
				// and month only; UpdatePosition picks the year for each date, and GetEvents
				// compares day and month alone.
				text = streamReader.ReadLine().Trim();
				if (!text.StartsWith(StringResources.Lookup(-53517709)) && !(text == string.Empty))
				{
					meteor.Code = text.Substring(0, 3);
					meteor.Name = text.Substring(4, 21).Trim();
					meteor.BeginDate_Day = Convert.ToInt16(text.Substring(25, 2).Trim());
					meteor.BeginDate_Month = Convert.ToInt16(text.Substring(28, 2).Trim());
					meteor.EndDate_Day = Convert.ToInt16(text.Substring(33, 2).Trim());
					meteor.EndDate_Month = Convert.ToInt16(text.Substring(36, 2).Trim());
					meteor.MaxDate_Day = Convert.ToInt16(text.Substring(39, 2).Trim());
					meteor.MaxDate_Month = Convert.ToInt16(text.Substring(42, 2).Trim());
					meteor.SolarLongitude = Convert.ToDouble(text.Substring(45, 6).Trim(), SkyModel.InvariantFormat);
					meteor.Equatorial0.Alpha = Convert.ToDouble(text.Substring(52, 5).Trim(), SkyModel.InvariantFormat);
					meteor.Equatorial0.Delta = Convert.ToDouble(text.Substring(58, 5).Trim(), SkyModel.InvariantFormat);
					meteor.RadiantDrift.Alpha = Convert.ToDouble(text.Substring(63, 7).Trim(), SkyModel.InvariantFormat);
					meteor.RadiantDrift.Delta = Convert.ToDouble(text.Substring(70, 7).Trim(), SkyModel.InvariantFormat);
					meteor.Velocity = Convert.ToDouble(text.Substring(78, 4).Trim(), SkyModel.InvariantFormat);
					meteor.Rating = Convert.ToDouble(text.Substring(83, 4).Trim(), SkyModel.InvariantFormat);
					SkyModel.Meteors.Add(meteor);
				}
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	/// <summary>
	/// The element file is read as three-line records: name, then two element lines. A trailing
	/// partial record passes null into TLE. The magnitude file is then matched on its first five
	/// characters against each satellite number, and the first match is updated. The list is emptied
	/// once the elements file is open, so reading again after a download replaces it.
	/// </summary>
	public static bool LoadSatellites(string elementsPath, string magnitudesPath)
	{
		bool result;
		try
		{
			StreamReader streamReader = new StreamReader(elementsPath, Encoding.Default);
			SkyModel.Satellites.Clear();
			while (!streamReader.EndOfStream)
			{
				string name = streamReader.ReadLine();
				string line = streamReader.ReadLine();
				string line2 = streamReader.ReadLine();
				Satellite satellite = new Satellite(name.Trim(), new TLE(line, line2));
				SkyModel.Satellites.Add(satellite);
			}
			streamReader.Close();
			streamReader = new StreamReader(magnitudesPath, Encoding.Default);
			while (!streamReader.EndOfStream)
			{
				string record = streamReader.ReadLine();
				// Only the first satellite whose Tle.Number equals the first five characters is
				// updated, and lines with no matching satellite are ignored. Name is replaced from
				// columns 6 to 21, and blank numeric fields keep their previous values.
				string number = record.Substring(0, 5);
				if (SkyModel.Satellites.Exists((Satellite u) => number == u.Tle.Number))
				{
					Satellite satellite = (from u in SkyModel.Satellites
					where number == u.Tle.Number
					select u).First<Satellite>();
					string stdMag = record.Substring(37, 4).Trim();
					string length = record.Substring(22, 4).Trim();
					string width = record.Substring(27, 4).Trim();
					string depth = record.Substring(32, 4).Trim();
					satellite.Name = record.Substring(6, 16).Trim();
					if (stdMag != string.Empty)
					{
						satellite.StdMag = Convert.ToSingle(stdMag, SkyModel.InvariantFormat);
					}
					if (length != string.Empty)
					{
						satellite.Length = Convert.ToDouble(length, SkyModel.InvariantFormat);
					}
					if (width != string.Empty)
					{
						satellite.Width = Convert.ToDouble(width, SkyModel.InvariantFormat);
					}
					if (depth != string.Empty)
					{
						satellite.Depth = Convert.ToDouble(depth, SkyModel.InvariantFormat);
					}
				}
			}
			streamReader.Close();
			// Set only after both files have been read.
			AppContext.Settings.SatellitesOrbitalElementsLoaded = true;
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadMarsFeatures(string path)
	{
		string text = string.Empty;
		string[] array = new string[3];
		bool result;
		try
		{
			StreamReader streamReader = new StreamReader(path, Encoding.Default);
			while (text != null && !streamReader.EndOfStream)
			{
				text = streamReader.ReadLine().Trim();
				if (!text.StartsWith(StringResources.Lookup(-53517709)) && !(text == string.Empty))
				{
					array = text.Split(new char[]
					{
						';'
					});
					ObjectRecord objectRecord = new ObjectRecord();
					objectRecord.Name = array[0].Trim();
					// Fields are name;latitude;longitude. Longitude is normalised with
					// NormalizeDegrees, and latitude is kept as read.
					objectRecord.Longitude = AstronomyMath.NormalizeDegrees(Convert.ToDouble(array[2].Trim(), SkyModel.InvariantFormat));
					objectRecord.Latitude = Convert.ToDouble(array[1].Trim(), SkyModel.InvariantFormat);
					SkyModel.MarsFeatures.Add(objectRecord);
				}
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadMoonFeatures(string path)
	{
		string text = string.Empty;
		string[] array = new string[4];
		bool result;
		try
		{
			StreamReader streamReader = new StreamReader(path, Encoding.Default);
			while (text != null && !streamReader.EndOfStream)
			{
				text = streamReader.ReadLine().Trim();
				if (!text.StartsWith(StringResources.Lookup(-53517709)) && !(text == string.Empty))
				{
					array = text.Split(new char[]
					{
						';'
					});
					ObjectRecord objectRecord = new ObjectRecord();
					// Fields are kind;name;longitude;latitude, taken as read with no normalising.
					objectRecord.Kind = array[0].Trim();
					objectRecord.Name = array[1].Trim();
					objectRecord.Longitude = Convert.ToDouble(array[2].Trim(), SkyModel.InvariantFormat);
					objectRecord.Latitude = Convert.ToDouble(array[3].Trim(), SkyModel.InvariantFormat);
					SkyModel.MoonFeatures.Add(objectRecord);
				}
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadHorizonProfile(string path)
	{
		string text = string.Empty;
		bool result;
		try
		{
			StreamReader streamReader = new StreamReader(path, Encoding.Default);
			// Every azimuth first gets altitude 0, so any stretch left untouched has a defined
			// value.
			for (int i = 0; i < 360; i++)
			{
				SkyModel.HorizonProfile[i] = default(CrdsHorizontal);
				SkyModel.HorizonProfile[i].Azimuth = (double)i;
			}
			int previousAzimuth = 0;
			double previousAltitude = 0.0;
			int azimuth = 0;
			double altitude = 0.0;
			while (text != null && !streamReader.EndOfStream)
			{
				text = streamReader.ReadLine();
				text = text.Trim();
				// Blank lines and lines starting with either of two StringResources markers are
				// skipped. The first space-separated token is the azimuth, truncated to an
				// integer, and the last token is the altitude.
				if (text.Length != 0 && !text.StartsWith(StringResources.Lookup(-53536874)) && !text.StartsWith(StringResources.Lookup(-53517709)))
				{
					string[] array = text.Split(new char[]
					{
						' '
					});
					azimuth = (int)Convert.ToDouble(array[0].Trim(), SkyModel.InvariantFormat);
					altitude = Convert.ToDouble(array[array.Length - 1].Trim(), SkyModel.InvariantFormat);
					SkyModel.HorizonProfile[azimuth].Altitude = altitude;
					SkyModel.HorizonProfile[azimuth].Azimuth = (double)azimuth;
					// Azimuths from the previous point up to this one are filled by linear
					// interpolation: points 0 at altitude 2 and 10 at altitude 4 give azimuth 5
					// the altitude 3. Before the first point, the previous point is azimuth 0 at
					// altitude 0. Points are expected in rising azimuth, and an azimuth of 360 or
					// more indexes outside the array and fails the load.
					for (int j = previousAzimuth; j < azimuth; j++)
					{
						double interpolated = previousAltitude + (altitude - previousAltitude) * (double)(j - previousAzimuth) / (double)(azimuth - previousAzimuth);
						SkyModel.HorizonProfile[j].Altitude = interpolated;
						SkyModel.HorizonProfile[j].Azimuth = (double)j;
					}
					previousAltitude = altitude;
					previousAzimuth = azimuth;
				}
			}
			streamReader.Close();
			// The last stretch wraps to 360 using the altitude at azimuth 0, so the profile
			// closes. A last point of 350 at altitude 1, with azimuth 0 at altitude 2, gives
			// azimuth 355 the altitude 1.5.
			azimuth = 360;
			altitude = SkyModel.HorizonProfile[0].Altitude;
			for (int k = previousAzimuth; k < azimuth; k++)
			{
				double interpolated = previousAltitude + (altitude - previousAltitude) * (double)(k - previousAzimuth) / (double)(azimuth - previousAzimuth);
				SkyModel.HorizonProfile[k].Altitude = interpolated;
				SkyModel.HorizonProfile[k].Azimuth = (double)k;
			}
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadMilkyWay(string path)
	{
		bool result;
		try
		{
			StreamReader streamReader = new StreamReader(path, Encoding.Default);
			// Once the file is open, all eleven groups are recreated before reading, so
			// UpdateAllPositions finds lists even if a later line fails. Each line is
			// group;alpha;delta, and alpha is stored as read, unlike the border and multiple-star
			// files, which multiply by 15.
			for (int i = 0; i < 11; i++)
			{
				SkyModel.MilkyWay[i] = new List<CelestialPoint>();
			}
			string text = string.Empty;
			while (text != null && !streamReader.EndOfStream)
			{
				text = streamReader.ReadLine();
				string[] array = text.Split(new char[]
				{
					';'
				});
				int key = Convert.ToInt32(array[0].Trim());
				double alpha = Convert.ToDouble(array[1].Trim(), SkyModel.InvariantFormat);
				double delta = Convert.ToDouble(array[2].Trim(), SkyModel.InvariantFormat);
				CelestialPoint item = new CelestialPoint();
				item.Equatorial.Alpha = alpha;
				item.Equatorial.Delta = delta;
				SkyModel.MilkyWay[key].Add(item);
			}
			streamReader.Close();
		}
		catch
		{
			result = false;
			return result;
		}
		result = true;
		return result;
	}
	public static bool LoadVariableStars(string path)
	{
		bool result;
		try
		{
			// Opened with StreamReader's default encoding instead of Encoding.Default. Fields are
			// comma-separated: name, type, maximum and minimum magnitude, epoch, period. Lines
			// with any of the last four blank are skipped, and a line with fewer than six fields
			// fails the load.
			StreamReader streamReader = new StreamReader(path);
			while (!streamReader.EndOfStream)
			{
				string text = streamReader.ReadLine().Trim();
				if (!(text == string.Empty) && !text.StartsWith(StringResources.Lookup(-53517709)))
				{
					string[] array = text.Split(new char[]
					{
						','
					});
					if (!(array[2].Trim() == string.Empty) && !(array[3].Trim() == string.Empty) && !(array[4].Trim() == string.Empty) && !(array[5].Trim() == string.Empty))
					{
						ArcRecord variableStar = new ArcRecord();
						variableStar.Name = array[0].Trim();
						variableStar.Type = array[1].Trim();
						variableStar.MagnitudeAtMaximum = Convert.ToDouble(array[2].Trim(), SkyModel.InvariantFormat);
						variableStar.MagnitudeAtMinimum = Convert.ToDouble(array[3].Trim(), SkyModel.InvariantFormat);
						variableStar.Epoch = Convert.ToDouble(array[4].Trim(), SkyModel.InvariantFormat);
						variableStar.Period = Convert.ToDouble(array[5].Trim(), SkyModel.InvariantFormat);
						SkyModel.VariableStars.Add(variableStar);
					}
				}
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadTelescopes(string path)
	{
		bool result;
		try
		{
			StreamReader streamReader = new StreamReader(path);
			while (!streamReader.EndOfStream)
			{
				string text = streamReader.ReadLine();
				RecordEntry recordEntry = new RecordEntry();
				// Name in columns 0 to 31, aperture in 32 to 35, and focal length from 36 to the
				// end of the line, both as integers.
				recordEntry.SetName(text.Substring(0, 32).Trim());
				recordEntry.SetAperture(Convert.ToInt32(text.Substring(32, 4).Trim()));
				recordEntry.SetFocalLength(Convert.ToInt32(text.Substring(36).Trim()));
				SkyModel.Telescopes.Add(recordEntry);
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool LoadEyepieces(string path)
	{
		bool result;
		try
		{
			StreamReader streamReader = new StreamReader(path);
			while (!streamReader.EndOfStream)
			{
				string text = streamReader.ReadLine();
				Eyepiece eyepiece = new Eyepiece();
				// Name in columns 0 to 31 and focal length in 32 to 35, parsed with
				// InvariantFormat.
				eyepiece.SetName(text.Substring(0, 32).Trim());
				eyepiece.SetFocalLength(Convert.ToDouble(text.Substring(32, 4).Trim(), SkyModel.InvariantFormat));
				SkyModel.Eyepieces.Add(eyepiece);
			}
			streamReader.Close();
			result = true;
		}
		catch
		{
			result = false;
		}
		return result;
	}
	public static bool UpdateSatelliteElements()
	{
		bool result;
		try
		{
			// Returns true without downloading when downloads are off, or when no more than
			// SatellitesOrbitalElementsUpdateInterval days have passed since the last download:
			// with an interval of 7, a file 3 days old is kept. Otherwise the resource prefix is
			// added to the address if missing, the file is downloaded over
			// SatellitesOrbitalElementsFile, and the date is saved in settings. The file is not
			// read here; LoadSatellites must run for the new elements to reach Satellites. A
			// failed download returns false with the date unchanged.
			if (!AppContext.Settings.SatellitesOrbitalElementsDownload)
			{
				result = true;
			}
			else
			{
				if ((DateTime.Now - AppContext.Settings.SatellitesOrbitalElementsDate).TotalDays <= AppContext.Settings.SatellitesOrbitalElementsUpdateInterval)
				{
					result = true;
				}
				else
				{
					string uri = AppContext.Settings.SatellitesOrbitalElementsUri;
					if (!uri.StartsWith(StringResources.Lookup(-53536866)))
					{
						uri = StringResources.Lookup(-53536866) + uri;
					}
					Uri address = new Uri(uri);
					WebClient webClient = new WebClient();
					webClient.DownloadFile(address, AppContext.Settings.SatellitesOrbitalElementsFile);
					AppContext.Settings.SatellitesOrbitalElementsDate = DateTime.Now;
					AppContext.Settings.Save(StringResources.Lookup(-53512388));
					AppContext.Settings.SatellitesOrbitalElementsLoaded = true;
					result = true;
				}
			}
		}
		catch
		{
			result = false;
		}
		return result;
	}
	private sealed class ResultComparer : IComparer<LabeledValue>
	{
		/// <summary>
		/// All-day entries sort after timed ones and compare equal to each other, and timed entries
		/// are ordered by Value. Because List.Sort is not stable, all-day entries may change their
		/// relative order.
		/// </summary>
		public int Compare(LabeledValue a, LabeledValue b)
		{
			int result;
			if (a.IsAllDay() && !b.IsAllDay())
			{
				result = 1;
			}
			else
			{
				if (b.IsAllDay() && !a.IsAllDay())
				{
					result = -1;
				}
				else
				{
					if (a.IsAllDay() && b.IsAllDay())
					{
						result = 0;
					}
					else
					{
						if (a.Value() > b.Value())
						{
							result = 1;
						}
						else
						{
							if (a.Value() < b.Value())
							{
								result = -1;
							}
							else
							{
								result = 0;
							}
						}
					}
				}
			}
			return result;
		}
	}
}
