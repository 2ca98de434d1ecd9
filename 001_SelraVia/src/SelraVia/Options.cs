/*
 * Holds the program's display, catalog, location, download and interface settings as private
 * fields behind public properties, and reports changes through PropertyChanged. Each Options
 * setter except Ground's and Location's stores the value and calls Invalidate with its own
 * property name. Ground raises the event inline to the same effect, and Location raises nothing.
 * Settings go to and from an XML file through XmlSerializer, or to the registry through
 * RegistrySettings. Loading from XML deserializes a fresh instance and pulls its fields in with
 * Set, which walks the private fields by reflection. The class also converts between universal and
 * local time using the observer's time zone and the summer-time flag, while ProgramUpdate is a
 * separate small XML record of a version string and two string lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SelraVia
{
	/// <summary>
	/// All program settings
	/// </summary>
	public class Options : INotifyPropertyChanged
	{
		/// <summary>
		/// Backing delegate for PropertyChanged. Set leaves it out, so the subscribers stay.
		/// </summary>
		private PropertyChangedEventHandler PropertyChangedEvent;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to build the instance it fills.
		/// The field initializers below therefore supply the value that any setting absent from the
		/// XML file ends up with after loading.
		/// </summary>
		public Options() { }

		/// <summary>
		/// Explicit accessors over PropertyChangedEvent. Synchronized locks on this instance, so
		/// two threads adding or removing handlers at once cannot lose each other's change to the
		/// combined delegate.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.PropertyChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.PropertyChangedEvent -= value;
			}
		}


		// PROPERTIES
		#region program

		private String language = "en-US";

		[OptionCategory]
		public String Language
		{
			get { return language; }
			// Like the other Invalidate-based setters, this raises PropertyChanged on every
			// assignment, even when the new value equals the old one. It stores any value without
			// checking its range or null.
			set { language = value; Invalidate("Language"); }
		}

		#endregion
		#region sky objects

		/// <summary>
		/// These initial values are the defaults for a first run. They are also what a setting
		/// missing from the options file keeps, since deserialization starts from a new instance.
		/// </summary>
		private bool stars = true;
		private bool starsLabels = true;
		private bool starsProperNames = true;
		private bool starsColors = true;
		private bool sun = true;
		private bool sunHalo = true;
		private bool sunLabel = true;
		private bool moon = true;
		private bool moonLabel = true;
		private bool moonTopography = true;
		private bool earthShadow = true;
		private bool planets = true;
		private bool planetLabels = true;
		private bool planetTopography = true;
		private bool planetMoons = true;
		private bool planetMoonLabels = true;
		private bool grsLongitudeAuto = true;
		private decimal grsLongitude = 0;
		private bool satellites = true;
		private bool satellitesLabels = true;
		private bool satellitesEclipsed = false;
		private bool satellitesUseMagFilter = true;
		private int satellitesMagFilter = 7;
		private bool satellitesOrbitalElementsDownload = false;
		private int satellitesOrbitalElementsUpdateInterval = 3;
		/// <summary>
		/// XmlSerializer writes DateTime values as text and reads them back. A first run or a file
		/// without this element uses this fixed start value.
		/// </summary>
		private DateTime satellitesOrbitalElementsDate = new DateTime(2001, 1, 1);


		[OptionCategory("Stars")]
		public bool Stars { get { return stars; } set { stars = value; Invalidate("Stars"); } }

		[OptionCategory("Stars")]
		public bool StarLabels { get { return starsLabels; } set { starsLabels = value; Invalidate("StarLabels"); } }

		[OptionCategory("Stars")]
		public bool StarProperNames { get { return starsProperNames; } set { starsProperNames = value; Invalidate("StarProperNames"); } }

		[OptionCategory("Stars")]
		public bool StarColors { get { return starsColors; } set { starsColors = value; Invalidate("StarColors"); } }

		[OptionCategory("Sun")]
		public bool Sun { get { return sun; } set { sun = value; Invalidate("Sun"); } }

		[OptionCategory("Schemas")]
		public bool SunHalo { get { return sunHalo; } set { sunHalo = value; Invalidate("SunHalo"); } }

		[OptionCategory("Sun")]
		public bool SunLabel { get { return sunLabel; } set { sunLabel = value; Invalidate("SunLabel"); } }

		[OptionCategory("Moon")]
		public bool Moon { get { return moon; } set { moon = value; Invalidate("Moon"); } }

		[OptionCategory("Moon")]
		public bool MoonLabel { get { return moonLabel; } set { moonLabel = value; Invalidate("MoonLabel"); } }

		[OptionCategory("Moon")]
		public bool MoonTopography { get { return moonTopography; } set { moonTopography = value; Invalidate("MoonTopography"); } }

		[OptionCategory("Moon")]
		public bool EarthShadow { get { return earthShadow; } set { earthShadow = value; Invalidate("EarthShadow"); } }


		[OptionCategory("Planets")]
		public bool Planets { get { return planets; } set { planets = value; Invalidate("Planets"); } }

		[OptionCategory("Planets")]
		public bool PlanetLabels { get { return planetLabels; } set { planetLabels = value; Invalidate("PlanetLabels"); } }

		[OptionCategory("Planets")]
		public bool PlanetTopography { get { return planetTopography; } set { planetTopography = value; Invalidate("PlanetTopography"); } }

		[OptionCategory("Planets")]
		public bool PlanetMoons { get { return planetMoons; } set { planetMoons = value; Invalidate("PlanetMoons"); } }

		[OptionCategory("Planets")]
		public bool PlanetMoonLabels { get { return planetMoonLabels; } set { planetMoonLabels = value; Invalidate("PlanetMoonLabels"); } }

		[OptionCategory("Planets")]
		public bool GRSLongitudeAuto { get { return grsLongitudeAuto; } set { grsLongitudeAuto = value; Invalidate("GRSLongitudeAuto"); } }

		[OptionCategory("Planets")]
		public decimal GRSLongitude { get { return grsLongitude; } set { grsLongitude = value; Invalidate("GRSLongitude"); } }

		[OptionCategory("Satellites")]
		public bool Satellites { get { return satellites; } set { satellites = value; Invalidate("Satellites"); } }

		[OptionCategory("Satellites")]
		public bool SatellitesLabels { get { return satellitesLabels; } set { satellitesLabels = value; Invalidate("SatellitesLabels"); } }

		[OptionCategory("Satellites")]
		public bool SatellitesEclipsed { get { return satellitesEclipsed; } set { satellitesEclipsed = value; Invalidate("SatellitesEclipsed"); } }

		[OptionCategory("Satellites")]
		public bool SatellitesUseMagFilter { get { return satellitesUseMagFilter; } set { satellitesUseMagFilter = value; Invalidate("SatellitesUseMagFilter"); } }

		[OptionCategory("Satellites")]
		public int SatellitesMagFilter { get { return satellitesMagFilter; } set { satellitesMagFilter = value; Invalidate("SatellitesMagFilter"); } }

		[OptionCategory("Satellites")]
		public bool SatellitesOrbitalElementsDownload { get { return satellitesOrbitalElementsDownload; } set { satellitesOrbitalElementsDownload = value; Invalidate("SatellitesOrbitalElementsDownload"); } }

		[OptionCategory("Satellites")]
		public int SatellitesOrbitalElementsUpdateInterval { get { return satellitesOrbitalElementsUpdateInterval; } set { satellitesOrbitalElementsUpdateInterval = value; Invalidate("SatellitesOrbitalElementsUpdateInterval"); } }

		[OptionCategory("Satellites")]
		public DateTime SatellitesOrbitalElementsDate { get { return satellitesOrbitalElementsDate; } set { satellitesOrbitalElementsDate = value; Invalidate("SatellitesOrbitalElementsDate"); } }

		private string satellitesOrbitalElementsUri = String.Format(@"http://www.skydata.example/Space/SatellitesTLE.txt");
		[OptionCategory("Satellites")]
		public string SatellitesOrbitalElementsUri { get { return satellitesOrbitalElementsUri; } set { satellitesOrbitalElementsUri = value; Invalidate("SatellitesOrbitalElementsUri"); } }

		/// <summary>
		/// Get-only, so XmlSerializer leaves it out of the file. It returns the same text the field
		/// above starts with, so callers can get that initial value back after the setting has
		/// changed.
		/// </summary>
		public string SatellitesOrbitalElementsUriDefault { get { return @"http://www.skydata.example/Space/SatellitesTLE.txt"; } }

		/// <summary>
		/// The path is built by string concatenation with a backslash separator rather than with
		/// Path.Combine.
		/// </summary>
		private string satellitesOrbitalElementsFile = AppContext.ApplicationPath + @"\Data\SatellitesTLE.txt";
		[OptionCategory("Satellites")]
		public string SatellitesOrbitalElementsFile { get { return satellitesOrbitalElementsFile; } set { satellitesOrbitalElementsFile = value; Invalidate("SatellitesOrbitalElementsFile"); } }

		private bool satellitesOrbitalElementsLoaded = false;
		/// <summary>
		/// XmlIgnore keeps this runtime flag out of the file. Because LoadFromXML copies every
		/// private field from a freshly deserialized instance, a successful load sets the flag back
		/// to false.
		/// </summary>
		[XmlIgnore]
		public bool SatellitesOrbitalElementsLoaded { get { return satellitesOrbitalElementsLoaded; } set { satellitesOrbitalElementsLoaded = value; Invalidate("SatellitesOrbitalElementsLoaded"); } }

		
		#endregion
		#region grids

		private bool gridHorizontal = false;
		private bool gridHorizontalPoles = false;
		private bool gridHorizontalLabels = false;

		private bool gridEquatorial = false;
		private bool gridEquatorialPoles = false;
		private bool gridEquatorialLabels = false;

		private bool ecliptic = true;
		private bool galacticEquator = true;
		private bool milkyWay = false;

		[OptionCategory("Grids")]
		public bool GridHorizontal { get { return gridHorizontal; } set { gridHorizontal = value; Invalidate("GridHorizontal"); } }

		[OptionCategory("Grids")]
		public bool GridHorizontalPoles { get { return gridHorizontalPoles; } set { gridHorizontalPoles = value; Invalidate("GridHorizontalPoles"); } }

		[OptionCategory("Grids")]
		public bool GridHorizontalLabels { get { return gridHorizontalLabels; } set { gridHorizontalLabels = value; Invalidate("GridHorizontalLabels"); } }

		[OptionCategory("Grids")]
		public bool GridEquatorial { get { return gridEquatorial; } set { gridEquatorial = value; Invalidate("GridEquatorial"); } }

		[OptionCategory("Grids")]
		public bool GridEquatorialPoles { get { return gridEquatorialPoles; } set { gridEquatorialPoles = value; Invalidate("GridEquatorialPoles"); } }

		[OptionCategory("Grids")]
		public bool GridEquatorialLabels { get { return gridEquatorialLabels; } set { gridEquatorialLabels = value; Invalidate("GridEquatorialLabels"); } }

		[OptionCategory("Grids")]
		public bool Ecliptic { get { return ecliptic; } set { ecliptic = value; Invalidate("Ecliptic"); } }

		[OptionCategory("Grids")]
		public bool GalacticEquator { get { return galacticEquator; } set { galacticEquator = value; Invalidate("GalacticEquator"); } }

		[OptionCategory("Grids")]
		public bool MilkyWay { get { return milkyWay; } set { milkyWay = value; Invalidate("MilkyWay"); } }

		#endregion
		#region catalogs

		private bool saoCatalog = false;
		private string saoCatalogPath = String.Empty;

		private bool tycho2Catalog = false;
		private string tycho2CatalogPath = String.Empty;

		private bool deepSkyFITS = false;
		private string deepSkyFITSPath = String.Empty;
        private bool deepSkyFITSHideCountour = false;

        /// <summary>
        /// Path.Combine joins the per-user application data folder with a subfolder. The trailing
        /// backslash means a file name can be appended to the value directly.
        /// </summary>
        private string dssImagesPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"SelraVia\");
        private bool dssImagesDisplayAllOnStart = false;

		[OptionCategory("Catalogs")]
		public bool SAOCatalog { get { return saoCatalog; } set { saoCatalog = value; Invalidate("SAOCatalog"); } }

		[OptionCategory("Catalogs")]
		public string SAOCatalogPath { get { return saoCatalogPath; } set { saoCatalogPath = value; Invalidate("SAOCatalogPath"); } }

		[OptionCategory("Catalogs")]
		public bool Tycho2Catalog { get { return tycho2Catalog; } set { tycho2Catalog = value; Invalidate("Tycho2Catalog"); } }

		[OptionCategory("Catalogs")]
		public string Tycho2CatalogPath { get { return tycho2CatalogPath; } set { tycho2CatalogPath = value; Invalidate("Tycho2CatalogPath"); } }

		[OptionCategory("DeepSky")]
		public bool DeepSkyFITS { get { return deepSkyFITS; } set { deepSkyFITS = value; Invalidate("DeepSkyFITS"); } }

		[OptionCategory("DeepSky")]
		public string DeepSkyFITSPath { get { return deepSkyFITSPath; } set { deepSkyFITSPath = value; Invalidate("DeepSkyFITSPath"); } }

        [OptionCategory("DeepSky")]
        public bool DeepSkyFITSHideCountour { get { return deepSkyFITSHideCountour; } set { deepSkyFITSHideCountour = value; Invalidate("DeepSkyFITSHideCountour"); } }

        [OptionCategory("DSS")]
        public string DSSImagesPath { get { return dssImagesPath; } set { dssImagesPath = value; Invalidate("DSSImagesPath"); } }

        [OptionCategory("DSS")]
        public bool DSSImagesDisplayAllOnStart { get { return dssImagesDisplayAllOnStart; } set { dssImagesDisplayAllOnStart = value; Invalidate("DSSImagesDisplayAllOnStart"); } }

		#endregion
		#region asteroids

		private bool asteroids = true;
		private bool asteroidLabels = true;
		private string asteroidsOrbitalElementsFile = AppContext.ApplicationPath + @"\Data\bright_asteroids.dat";
		private string asteroidsOrbitalElementsUri = String.Format(@"http://www.skydata.example/Space/bright_asteroids.dat", DateTime.Now.Year);

		[OptionCategory("Asteroids")]
		public bool Asteroids { get { return asteroids; } set { asteroids = value; Invalidate("Asteroids"); } }

		[OptionCategory("Asteroids")]
		public bool AsteroidLabels { get { return asteroidLabels; } set { asteroidLabels = value; Invalidate("AsteroidLabels"); } }

		[OptionCategory("Asteroids")]
		public string AsteroidsOrbitalElementsFile { get { return asteroidsOrbitalElementsFile; } set { asteroidsOrbitalElementsFile = value; Invalidate("AsteroidsOrbitalElementsFile"); } }

		/// <summary>
		/// Get-only, so it is not serialized. It produces the same text the field above is
		/// initialized with.
		/// </summary>
		public string AsteroidsOrbitalElementsUriDefault { get { return String.Format(@"http://www.skydata.example/Space/bright_asteroids.dat", DateTime.Now.Year); } }

		[OptionCategory("Asteroids")]
		public string AsteroidsOrbitalElementsUri { get { return asteroidsOrbitalElementsUri; } set { asteroidsOrbitalElementsUri = value; Invalidate("AsteroidsOrbitalElementsUri"); } }

		#endregion
		#region comets

		private bool comets = true;
		private bool cometLabels = true;
		private string cometsOrbitalElementsFile = AppContext.ApplicationPath + @"\Data\CometEls.txt";
		private string cometsOrbitalElementsUri = @"https://cgi.minorplanetcenter.net/cgi-bin/mpcheck.cgi?--year=now&raty=d&n=200&arc=0&form=9";

		[OptionCategory("Comets")]
		public bool Comets { get { return comets; } set { comets = value; Invalidate("Comets"); } }

		[OptionCategory("Comets")]
		public bool CometLabels { get { return cometLabels; } set { cometLabels = value; Invalidate("CometLabels"); } }

		[OptionCategory("Comets")]
		public string CometsOrbitalElementsFile { get { return cometsOrbitalElementsFile; } set { cometsOrbitalElementsFile = value; Invalidate("CometsOrbitalElementsFile"); } }

		/// <summary>
		/// Get-only, so it is not serialized. It returns the same text as the field's initial
		/// value.
		/// </summary>
		public string CometsOrbitalElementsUriDefault { get { return @"https://cgi.minorplanetcenter.net/cgi-bin/mpcheck.cgi?--year=now&raty=d&n=200&arc=0&form=9"; } }

		[OptionCategory("Comets")]
		public string CometsOrbitalElementsUri { get { return cometsOrbitalElementsUri; } set { cometsOrbitalElementsUri = value; Invalidate("CometsOrbitalElementsUri"); } }

		#endregion
		#region horizon

		private bool ground = true;
		private bool localHorizon = true;
		private bool directions = true;
		private string localHorizonFile = AppContext.ApplicationPath + @"\Data\horizon.txt";

		[OptionCategory("Horizon")]
		public bool Ground { get { return ground; } set { ground = value; if (PropertyChangedEvent != null)	PropertyChangedEvent(this, new PropertyChangedEventArgs("Ground")); } }

		[OptionCategory("Horizon")]
		public bool LocalHorizon { get { return localHorizon; } set { localHorizon = value; Invalidate("LocalHorizon"); } }

		[OptionCategory("Horizon")]
		public string LocalHorizonFile { get { return localHorizonFile; } set { localHorizonFile = value; Invalidate("LocalHorizonFile"); } }

		[OptionCategory("Horizon")]
		public bool Directions { get { return directions; } set { directions = value; Invalidate("Directions"); } }

		#endregion
		#region constellations

		private bool constellLabels = true;
		private int constellLabelType = 0;
		private bool constellLines = true;
		private bool constellBorders = false;

		[OptionCategory("Constellations")]
		public bool ConstellLabels { get { return constellLabels; } set { constellLabels = value; Invalidate("ConstellLabels"); } }

		[OptionCategory("Constellations")]
		public int ConstellLabelType { get { return constellLabelType; } set { constellLabelType = value; Invalidate("ConstellLabelType"); } }

		[OptionCategory("Constellations")]
		public bool ConstellLines { get { return constellLines; } set { constellLines = value; Invalidate("ConstellLines"); } }

		[OptionCategory("Constellations")]
		public bool ConstellBorders { get { return constellBorders; } set { constellBorders = value; Invalidate("ConstellBorders"); } }

		#endregion
		#region atmosphere

		private bool atmosphere = false;

		[OptionCategory("Schemas")]
		public bool Atmosphere { get { return atmosphere; } set { atmosphere = value; Invalidate("Atmosphere"); } }

		#endregion
		#region location

		private bool summerTime = true;
        private Observer location = new Observer("Ljubljana", 56.3333, -44, +3);

		[OptionCategory("Location")]
        public bool SummerTime { get { return summerTime; } set { summerTime = value; Invalidate("SummerTime"); } }

        /// <summary>
        /// Unlike the other settings, replacing Location raises no PropertyChanged, so listeners
        /// are not told of a new observer. Changes made inside the existing Observer object are not
        /// reported here either.
        /// </summary>
        [OptionCategory]
        public Observer Location { get { return location; } set { location = value; } }


        /// <summary>
        /// Adds both offsets divided by 24, turning hours into day fractions. The zone comes from
        /// Location, and the daylight-saving hours, added only when SummerTime is on, are looked up
        /// for d itself. For example, a zone of +1 plus a summer-time result of 1 adds 2/24 ≈
        /// 0.0833 of a day.
        /// </summary>
        public CalendarDate UniversalToLocalTime(CalendarDate d)
		{
			if (summerTime)
				return (d + AstronomyMath.DaylightSavingHours(d) / 24.0 + this.Location.GetTimeZone() / 24.0);
			else
				return (d + this.Location.GetTimeZone() / 24.0);
		}

		/// <summary>
		/// Reverses UniversalToLocalTime on a new CalendarDate built from d. The zone offset is
		/// removed first, and the daylight-saving hours are then looked up at that partly converted
		/// date, not at the local date.
		/// </summary>
		public CalendarDate LocalToUniversalTime(CalendarDate d)
		{
			CalendarDate dt = new CalendarDate(d);

			if (summerTime)
			{
				dt -= this.Location.GetTimeZone() / 24.0;
				// This order matters. Swapping these two lines would evaluate DaylightSavingHours
				// at the local date instead of the zone-corrected one.
				dt -= AstronomyMath.DaylightSavingHours(dt) / 24.0;
				return dt;
			}
			else
			{
				dt -= this.Location.GetTimeZone() / 24.0;
				return dt;
			}
		}

		/// <summary>
		/// Reads the computer clock and treats it as local time under the configured Location and
		/// SummerTime. It converts that to universal time and returns its Julian day. Being
		/// get-only, it is not serialized.
		/// </summary>
		public double SystemJulianDay
		{
			get
			{
				CalendarDate local = new CalendarDate(System.DateTime.Now);
				CalendarDate ut = LocalToUniversalTime(local);
				return AstronomyMath.JulianDayOfDate(ut);
			}
		}

		#endregion
		#region meteors

		private bool meteors = true;
		private bool meteorsLabels = true;
		private int meteorsLabelsType = 0;
		private bool meteorsOnlyActive = true;

		[OptionCategory("Meteors")]
		public bool Meteors { get { return meteors; } set { meteors = value; Invalidate("Meteors"); } }

		[OptionCategory("Meteors")]
		public bool MeteorsLabels { get { return meteorsLabels; } set { meteorsLabels = value; Invalidate("MeteorsLabels"); } }

		[OptionCategory("Meteors")]
		public int MeteorsLabelsType { get { return meteorsLabelsType; } set { meteorsLabelsType = value; Invalidate("MeteorsLabelsType"); } }

		[OptionCategory("Meteors")]
		public bool MeteorsOnlyActive { get { return meteorsOnlyActive; } set { meteorsOnlyActive = value; Invalidate("MeteorsOnlyActive"); } }

		#endregion
		#region deep sky

		private bool deepSky = true;
		private bool deepSkyLabels = true;

		[OptionCategory("DeepSky")]
		public bool DeepSkies { get { return deepSky; } set { deepSky = value; Invalidate("DeepSkies"); } }

		[OptionCategory("DeepSky")]
		public bool DeepSkyLabels { get { return deepSkyLabels; } set { deepSkyLabels = value; Invalidate("DeepSkyLabels"); } }
		#endregion
		#region sohoLasco

		/// <summary>
		/// Get-only, so it is not serialized. It returns the same text the field below starts with.
		/// </summary>
		public string SunSohoImageUriDefault { get { return @"https://sohoftp.nascom.nasa.gov/data/realtime/c2/512/"; } }

		private string sunSohoImageUri = @"https://sohoftp.nascom.nasa.gov/data/realtime/c2/512/";
		[OptionCategory("Sun")]
		public string SunSohoImageUri { get { return sunSohoImageUri; } set { sunSohoImageUri = value; Invalidate("SunSohoImageUri"); } }

		private bool sunSohoImage = false;
		[OptionCategory("Sun")]
		public bool SunSohoImage { get { return sunSohoImage; } set { sunSohoImage = value; Invalidate("SunSohoImage"); } }

		private bool sunSohoImageDownloaded = false;
		/// <summary>
		/// Excluded from the XML file, and reset to false by a successful LoadFromXML, for the same
		/// reason as SatellitesOrbitalElementsLoaded.
		/// </summary>
		[XmlIgnore]
		public bool SunSohoImageDownloaded { get { return sunSohoImageDownloaded; } set { sunSohoImageDownloaded = value; Invalidate("SunSohoImageDownloaded"); } }

		private DateTime sunSohoImageDate = new DateTime(2000, 1, 1);
		[OptionCategory("Sun")]
		public DateTime SunSohoImageDate { get { return sunSohoImageDate; } set { sunSohoImageDate = value; Invalidate("SunSohoImageDate"); } }

		#endregion
		#region field circle

		/// <summary>
		/// Starts as a new default entry rather than null. The setter below stores whatever it is
		/// given, null included.
		/// </summary>
		private RecordEntry selectedTelescope = new RecordEntry();
		[OptionCategory("FieldCircle")]
		public RecordEntry SelectedTelescope { get { return selectedTelescope; } set { selectedTelescope = value; Invalidate("SelectedTelescope"); } }

		private Eyepiece selectedEyepiece = new Eyepiece();
		[OptionCategory("FieldCircle")]
		public Eyepiece SelectedEyepiece { get { return selectedEyepiece; } set { selectedEyepiece = value; Invalidate("SelectedEyepiece"); } }

		private decimal barlowLens = (decimal)1;
		[OptionCategory("FieldCircle")]
		public decimal BarlowLens { get { return barlowLens; } set { barlowLens = value; Invalidate("BarlowLens"); } }

		#endregion

		#region sky schemas

		/// <summary>
		/// Has no initializer, so it starts at the default value of SchemaKind.
		/// </summary>
		private SchemaKind schemaType;
		[OptionCategory("Schemas")]
		public SchemaKind SchemaType { get { return schemaType; } set { schemaType = value; Invalidate("SchemaType"); } }

		private bool markVariableStars = true;
        [OptionCategory("Schemas")]
        public bool MarkVariableStars { get { return markVariableStars; } set { markVariableStars = value; Invalidate("MarkVariableStars"); } }

		private bool markMultipleStars = true;
        [OptionCategory("Schemas")]
        public bool MarkMultipleStars { get { return markMultipleStars; } set { markMultipleStars = value; Invalidate("MarkMultipleStars"); } }

		private bool legend = true;
		[OptionCategory("Schemas")]
		public bool Legend { get { return legend; } set { legend = value; Invalidate("Legend"); } }

		#endregion
		#region field circle display

		private bool fieldCircle = false;
		private bool fieldCircleLabel = false;

		[OptionCategory("FieldCircle")]
		public bool FieldCircle { get { return fieldCircle; } set { fieldCircle = value; Invalidate("FieldCircle"); } }

		[OptionCategory("FieldCircle")]
		public bool FieldCircleLabel { get { return fieldCircleLabel; } set { fieldCircleLabel = value; Invalidate("FieldCircleLabel"); } }

		#endregion
		#region startup options

		private bool showEventsOnStart = true;
		private bool showEventsOnStartInTray = true;
		private bool checkUpdatesOnStart = false;

		[OptionCategory("Startup")]
		public bool ShowEventsOnStart { get { return showEventsOnStart; } set { showEventsOnStart = value; Invalidate("ShowEventsOnStart"); } }

		[OptionCategory("Startup")]
		public bool ShowEventsOnStartInTray { 
			get { return showEventsOnStartInTray; } 
			set { 
				showEventsOnStartInTray = value; Invalidate("ShowEventsOnStartInTray"); 
			} 
		}

		[OptionCategory("Startup")]
		public bool CheckUpdatesOnStart { get { return checkUpdatesOnStart; } set { checkUpdatesOnStart = value; Invalidate("CheckUpdatesOnStart"); } }

		#endregion
		#region toolbar

		private bool toolbar = true;
		[OptionCategory("Interface")]
        public bool Toolbar { get { return toolbar; } set { toolbar = value; Invalidate("Toolbar"); } }

		private bool statusbar = true;
		[OptionCategory("Interface")]
        public bool StatusBar { get { return statusbar; } set { statusbar = value; Invalidate("StatusBar"); } }

		#endregion
		#region telescope

        private string telescopeID = string.Empty;
		[OptionCategory("ASCOM")]
		public string TelescopeID { get { return telescopeID; } set { telescopeID = value; Invalidate("TelescopeID"); } }

		#endregion

		/// <summary>
		/// This field is private, so XmlSerializer neither writes nor reads it. Set still copies it
		/// like any other private field, so after LoadFromXML it holds the fresh instance's initial
		/// path again.
		/// </summary>
		private string optionsFile = Application.StartupPath + @"\Data\options.xml";

		#region Methods

		/// <summary>
		/// metoda nastavi privatne fiels vseh s privatnimi polji v Options 
		/// </summary>
		public void Set(Options opt)
		{
			// Copies every non-public instance field of this type from opt, so any new backing
			// field is picked up without changes here; the event's subscribers are this
			// instance's own and stay. The values are written straight to the fields, so no
			// PropertyChanged event is raised for them.
			foreach (FieldInfo fi in
				this.GetType().GetFields(
				  BindingFlags.NonPublic | BindingFlags.Instance)
				)
			{
				// nameof keeps the skipped name in step with the delegate field if that field is
				// renamed.
				if (fi.Name != nameof(PropertyChangedEvent))
					fi.SetValue(this, fi.GetValue(opt));
			}
		}

		/// <summary>
		/// Raises PropertyChanged with the given name and does nothing while there are no
		/// subscribers. A listener that matches by property name sees the change only if the string
		/// matches the property's name exactly.
		/// </summary>
		private void Invalidate(string prop)
		{
			if (PropertyChangedEvent != null)
				PropertyChangedEvent(this, new PropertyChangedEventArgs(prop));
		}
		#endregion

		#region xml serialization/deserialization

		/// <summary>
		/// Writes every public read/write property not marked XmlIgnore to optionsFile, replacing
		/// any existing file, in Encoding.Default. Any exception returns false instead of throwing,
		/// whether it comes from building the serializer, from a missing Data folder or from
		/// writing.
		/// </summary>
		public bool SaveToXML()
		{
			try
			{
				XmlSerializer ser = new XmlSerializer(typeof(Options));
				using (TextWriter Filestream = new StreamWriter(optionsFile, false, Encoding.Default))
					ser.Serialize(Filestream, this);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// A setting missing from the file takes the value the freshly built instance started with,
		/// not this instance's current value, because Set copies every field wholesale.
		/// </summary>
		public bool LoadFromXML()
		{
			try
			{
				XmlSerializer ser = new XmlSerializer(typeof(Options));
				// DTD processing is prohibited, so a settings file that declares a DTD fails to
				// load and the method returns false.
				// Deserializes into a separate instance and copies it in only after parsing
				// succeeds. If the file is missing or malformed, the method returns false before
				// Set runs, and this instance keeps its current values.
				using (FileStream Filestream = new FileStream(optionsFile, FileMode.Open))
				using (XmlReader reader = new XmlTextReader(Filestream) { DtdProcessing = DtdProcessing.Prohibit })
					this.Set((Options)ser.Deserialize(reader));
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Saves through RegistrySettings under the registry key from resource 07. This is separate from
		/// optionsFile, which SaveToXML and LoadFromXML use.
		/// </summary>
		public void Save()
		{
			RegistrySettings.WriteObject(this, LocalizedResources.LoadStringResource07());
		}

		/// <summary>
		/// Uses the same registry key as Save() and passes optionName on to
		/// RegistrySettings.WriteObject.
		/// </summary>
		public void Save(string optionName)
		{
			RegistrySettings.WriteObject(this, LocalizedResources.LoadStringResource07(), optionName);
		}

		/// <summary>
		/// Passes this instance itself to RegistrySettings.ReadIntoObject. Unlike LoadFromXML, it
		/// does not go through a separate instance or Set.
		/// </summary>
		public void Load()
		{
            RegistrySettings.ReadIntoObject(this, LocalizedResources.LoadStringResource07());
		}

        #endregion

        #region methods

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so reference-type fields point at the same objects
        /// in both instances. Because the PropertyChangedEvent field is copied too, setters on the
        /// clone notify the original's subscribers.
        /// </summary>
        public Object Clone()
		{
			return this.MemberwiseClone();
		}

		#endregion
	}

	public class ProgramUpdate
	{
		private String programVersion;
		/// <summary>
		/// Both lists start empty, so NewFeatures and FixedBugs are non-null on a new instance.
		/// Their setters still store whatever they are given.
		/// </summary>
		private List<String> newFeatures = new List<string>();
		private List<String> fixedBugs = new List<string>();

		/// <summary>
		/// Public parameterless constructor that XmlSerializer uses to create the instance it
		/// fills.
		/// </summary>
		public ProgramUpdate()
        {
		}

		/// <summary>
		/// Returns null on any failure instead of throwing. Failures include a missing file,
		/// malformed XML, or a DTD, which DtdProcessing.Prohibit rejects, so callers must check the
		/// result for null.
		/// </summary>
		public static ProgramUpdate Load(string file)
		{
			try
			{
				XmlSerializer ser = new XmlSerializer(typeof(ProgramUpdate));
				FileStream Filestream = new FileStream(file, FileMode.Open);
				XmlReader reader = new XmlTextReader(Filestream) { DtdProcessing = DtdProcessing.Prohibit };
				// The cast relies on the root element XmlSerializer writes for ProgramUpdate. A
				// file with another root throws inside Deserialize, and the method then returns
				// null.
				ProgramUpdate updateInfo = (ProgramUpdate)ser.Deserialize(reader);
				reader.Close();
				Filestream.Close();
				return updateInfo;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Overwrites the file with UTF-8 text and returns false instead of throwing on any
		/// failure, including a serializer that cannot be built.
		/// </summary>
		public Boolean Save(string file)
		{
			try
			{
				XmlSerializer ser = new XmlSerializer(typeof(ProgramUpdate));
				TextWriter Filestream = new StreamWriter(file, false, Encoding.UTF8);
				ser.Serialize(Filestream, this);
				Filestream.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}

		public String ProgramVersion
		{
			get { return programVersion; }
			set { programVersion = value; }
		}

		public List<String> NewFeatures
		{
			get { return newFeatures; }
			set { newFeatures = value; }
		}

		public List<String> FixedBugs
		{
			get { return fixedBugs; }
			set { fixedBugs = value; }
		}
	}
}
