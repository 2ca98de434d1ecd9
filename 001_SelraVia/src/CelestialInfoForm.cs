/*
 * Builds a Windows Forms window that shows an HTML page of facts about one sky object. The
 * constructor computes rise, transit and set times once, then tests the object against each
 * supported runtime type. For each match it calls AddHeader and then a run of SetFlipper calls,
 * each passing translated label text and, usually, a formatted value. Event times come from
 * SkyModel or AstronomyMath as UT Julian days, are wrapped in CalendarDate, shifted to local time
 * through AppContext.Settings, and formatted by AppContext. At the end, the template, the
 * stylesheet and the accumulated _html are merged with string.Format and given to the embedded
 * browser control.
 */
#pragma warning disable 1591

using System.Windows.Forms;
using SelraVia.Core.Objects;
using SelraVia.Core.Catalogs;

/// <summary>
/// Окно с информацией о выбранном небесном объекте
/// </summary>
public sealed partial class CelestialInfoForm : Form
{
    /// <summary>
    /// Accumulates the markup that the final string.Format inserts as the row area. It starts
    /// empty, so an object that matches none of the type tests still produces a valid page with no
    /// rows. The constructor is the only shown place that assigns the page, so anything appended
    /// here after that assignment is not displayed.
    /// </summary>
    string _html = string.Empty;
    /// <summary>
    /// Page template read from the string resources when the instance is created. Field
    /// initializers run before the constructor body, so it is ready by the time of the final
    /// string.Format. Because it is used as a format string with two arguments, it may refer only
    /// to {0} and {1}. Any literal brace in it, for example in inline style or script, must be
    /// doubled, or string.Format throws FormatException.
    /// </summary>
    string _templateFormat = StringResources.Lookup(-53520868);
    /// <summary>
    /// The stylesheet is passed to string.Format as an argument, not as part of the format string,
    /// so the braces of its CSS rules are copied as they are and need no escaping.
    /// </summary>
    string _templateCss = StringResources.Lookup(-53522129);

	/// <summary>
	/// Fills the whole page in one pass from the chosen object. The type checks below are
	/// independent if statements rather than else-if. An object that matches more than one of the
	/// tested types would therefore get every matching section appended, one after another, in the
	/// order the checks appear. Rise, transit and set are computed before any type test, for every
	/// object. They are computed even for a Satellite, whose section shows none of them.
	/// </summary>
	public CelestialInfoForm(MagnitudePoint skyObject)
    {
        // Must run first: it creates webBrowser1 and the other controls. Translate walks those
        // controls, and the last line of the constructor writes to webBrowser1.
        InitializeComponent();
		// Translates the form's own control captions once they exist. Row labels are not covered
		// by this call; each one is translated separately when it is passed to AddHeader or
		// SetFlipper.
		AppContext.Translator.Translate(this);

		// Получаем данные об астрономической обстановке и создаем переменные с данными, готовыми к отображению в полях
		var astroSituation = SkyModel.ComputeRiseSet(SkyModel.GetJulianDay(), skyObject);

		// ComputeRiseSet returns UT Julian days. Each one is wrapped in CalendarDate and then
		// converted to the configured local time. The undefined and infinite tests on the next
		// lines therefore run on the converted dates. The values left in astroSituation stay in
		// UT, and those UT values are what the three-argument SetFlipper calls receive next to the
		// local-time text.
		var riseDate = new CalendarDate(astroSituation.Rise);
        var setDate = new CalendarDate(astroSituation.Set);
        var transitDate = new CalendarDate(astroSituation.Transit);
        riseDate = AppContext.Settings.UniversalToLocalTime(riseDate);
        setDate = AppContext.Settings.UniversalToLocalTime(setDate);
        transitDate = AppContext.Settings.UniversalToLocalTime(transitDate);
        // All sections share these three strings. If a converted date is undefined or infinite,
        // the same placeholder resource is used in place of calling FormatTime. The DeepSky
        // position-angle row and the meteor radiant-drift rows reuse that placeholder for zero
        // values.
        string
            riseTime = riseDate.IsUndefined() || riseDate.IsInfinite() ? StringResources.Lookup(-53522204) : AppContext.FormatTime(riseDate),
            setTime = setDate.IsUndefined() || setDate.IsInfinite() ? StringResources.Lookup(-53522204) : AppContext.FormatTime(setDate),
            transitTime = transitDate.IsUndefined() || transitDate.IsInfinite() ? StringResources.Lookup(-53522204) : AppContext.FormatTime(transitDate);

        // Most sections follow the same pattern. First a header, then the constellation found at
        // the current Equatorial position. Then come single-argument SetFlipper calls that pass
        // only label text and separate the groups, followed by right ascension and declination
        // from Equatorial0 and from Equatorial, altitude and azimuth, rise, transit and set, and
        // type-specific values.
        if (skyObject is Star)
        {
            var star = skyObject as Star;

            // The Star, SAOStar and Tycho2Star sections pass the same translated resource as the
            // header subtitle. The Sun and Moon sections pass an empty string instead.
            AddHeader(star, AppContext.Translator.Translate(StringResources.Lookup(-53522193)));

			// The constellation is looked up from Equatorial, not Equatorial0, so it follows the
			// same coordinates as the second right ascension and declination pair. CatalogName is
			// read straight from the returned object.
			SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522192)), SkyModel.FindConstellationAt(star.Equatorial).CatalogName);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522211)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(star.Equatorial0.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(star.Equatorial0.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521586)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(star.Equatorial.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(star.Equatorial.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521663)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521419)), AppContext.FormatAltitude(star.Horisontal.Altitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521453)), AppContext.FormatAngle(star.Horisontal.Azimuth));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521474)));
            // Rise, transit and set rows use the three-argument form. It carries both the
            // local-time text built above and the raw UT Julian day from astroSituation.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521506)), riseTime, astroSituation.Rise);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521849)), transitTime, astroSituation.Transit);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521873)), setTime, astroSituation.Set);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521897)));
			// Of the magnitude rows, only this one can append a further resource string. It is
			// appended when NameVar differs from string.Empty. By plain reference comparison, a
			// null NameVar also counts as different and gets the suffix.
			SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521712)), AppContext.FormatMagnitude(star.Magnitude) + (star.NameVar != string.Empty ? StringResources.Lookup(-53521743) : string.Empty));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521734)), star.SpectralClass);
        }
        // Same rows and labels as the Star section, except that the magnitude has no suffix and
        // the spectral row reads SpType instead of SpectralClass.
        if (skyObject is SAOStar)
        {
            var saoStar = skyObject as SAOStar;

            AddHeader(saoStar, AppContext.Translator.Translate(StringResources.Lookup(-53522193)));

            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522192)), SkyModel.FindConstellationAt(saoStar.Equatorial).CatalogName);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522211)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(saoStar.Equatorial0.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(saoStar.Equatorial0.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521586)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(saoStar.Equatorial.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(saoStar.Equatorial.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521663)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521419)), AppContext.FormatAltitude(saoStar.Horisontal.Altitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521453)), AppContext.FormatAngle(saoStar.Horisontal.Azimuth));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521474)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521506)), riseTime, astroSituation.Rise);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521849)), transitTime, astroSituation.Transit);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521873)), setTime, astroSituation.Set);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521897)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521712)), AppContext.FormatMagnitude(saoStar.Magnitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521734)), saoStar.SpType);
        }
        // Same layout as the SAOStar section, but it ends after the magnitude; no spectral row is
        // added.
        if (skyObject is Tycho2Star)
        {
            var tycho2Star = skyObject as Tycho2Star;

            AddHeader(tycho2Star, AppContext.Translator.Translate(StringResources.Lookup(-53522193)));

            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522192)), SkyModel.FindConstellationAt(tycho2Star.Equatorial).CatalogName);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522211)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(tycho2Star.Equatorial0.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(tycho2Star.Equatorial0.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521586)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(tycho2Star.Equatorial.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(tycho2Star.Equatorial.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521663)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521419)), AppContext.FormatAltitude(tycho2Star.Horisontal.Altitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521453)), AppContext.FormatAngle(tycho2Star.Horisontal.Azimuth));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521474)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521506)), riseTime, astroSituation.Rise);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521849)), transitTime, astroSituation.Transit);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521873)), setTime, astroSituation.Set);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521897)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521712)), AppContext.FormatMagnitude(tycho2Star.Magnitude));
        }
        // The solar-system sections (Sun, Moon, Planet, Asteroid, Comet) use a different pair of
        // group-label resources before the two equatorial pairs than the stars do. Sun, Moon and
        // Planet also add a group with ecliptical Lambda and Beta.
        if (skyObject is Sun)
        {
            var solar = skyObject as Sun;

            AddHeader(solar, string.Empty);

            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522192)), SkyModel.FindConstellationAt(solar.Equatorial).CatalogName);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523097)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(solar.Equatorial0.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(solar.Equatorial0.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523108)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(solar.Equatorial.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(solar.Equatorial.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523180)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522952)), AppContext.FormatAngle(solar.Ecliptical.Lambda));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523039)), AppContext.FormatAngle(solar.Ecliptical.Beta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521663)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521419)), AppContext.FormatAltitude(solar.Horisontal.Altitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521453)), AppContext.FormatAngle(solar.Horisontal.Azimuth));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521474)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521506)), riseTime, astroSituation.Rise);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521849)), transitTime, astroSituation.Transit);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521873)), setTime, astroSituation.Set);
            // The day length is computed from the raw UT values rather than the local dates. The
            // time-zone shift would cancel in a difference anyway. For example, a Rise ending in
            // .25 and a Set ending in .75 on the same Julian day give 0.5, which goes to
            // FormatDuration.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523057)), AppContext.FormatDuration(astroSituation.Set - astroSituation.Rise));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521897)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523343)), AppContext.FormatDistance(solar.Distance));
            // Semidiameter is doubled to show the full apparent diameter. For example, 16 becomes
            // 32 before FormatArcMinutes. The Planet section formats the same product in arc
            // seconds instead.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523369)), AppContext.FormatArcMinutes(solar.Semidiameter * 2));
            // The rotation number comes from the current Julian day, not from the Sun object. It
            // is turned into text with the parameterless ToString, so it uses the current culture.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523406)), AstronomyMath.CarringtonRotationNumber(SkyModel.GetJulianDay()).ToString());
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523432)));

            // Each season time is requested separately with the current Julian day from SkyModel.
            // The four Julian day values are kept so the rows below can carry them next to their
            // local-time text.
            double
                springJd = AstronomyMath.SeasonJulianDay(SkyModel.GetJulianDay(), SeasonId.Spring),
                summerJd = AstronomyMath.SeasonJulianDay(SkyModel.GetJulianDay(), SeasonId.Summer),
                autumnJd = AstronomyMath.SeasonJulianDay(SkyModel.GetJulianDay(), SeasonId.Autumn),
                winterJd = AstronomyMath.SeasonJulianDay(SkyModel.GetJulianDay(), SeasonId.Winter);

            // Season times go through the same steps as rise and set: wrap in CalendarDate, then
            // convert to local time. Here, though, each date goes straight to FormatDateTime,
            // without the undefined/infinite test.
            var springDate = new CalendarDate(springJd);
            var summerDate = new CalendarDate(summerJd);
            var autumnDate = new CalendarDate(autumnJd);
            var winterDate = new CalendarDate(winterJd);

            springDate = AppContext.Settings.UniversalToLocalTime(springDate);
            summerDate = AppContext.Settings.UniversalToLocalTime(summerDate);
            autumnDate = AppContext.Settings.UniversalToLocalTime(autumnDate);
            winterDate = AppContext.Settings.UniversalToLocalTime(winterDate);

            string
                springFormatted = AppContext.FormatDateTime(springDate),
                summerFormatted = AppContext.FormatDateTime(summerDate),
                autumnFormatted = AppContext.FormatDateTime(autumnDate),
                winterFormatted = AppContext.FormatDateTime(winterDate);

            // Rows are added in the order spring, summer, autumn, winter, each with its UT Julian
            // day as the third argument.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523201)), springFormatted, springJd);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523237)), summerFormatted, summerJd);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523321)), autumnFormatted, autumnJd);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522589)), winterFormatted, winterJd);
        }
        // The Moon section uses the same group labels as the Sun section. After the rise and set
        // group it adds phase, phase angle, magnitude, age, distance, parallax, diameter,
        // elongation, libration, phase times and apsis times.
        if (skyObject is Moon)
        {
            var lunar = skyObject as Moon;

            AddHeader(lunar, string.Empty);

            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522192)), SkyModel.FindConstellationAt(lunar.Equatorial).CatalogName);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523097)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(lunar.Equatorial0.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(lunar.Equatorial0.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523108)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(lunar.Equatorial.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(lunar.Equatorial.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523180)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522952)), AppContext.FormatAngle(lunar.Ecliptical.Lambda));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523039)), AppContext.FormatAngle(lunar.Ecliptical.Beta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521663)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521419)), AppContext.FormatAltitude(lunar.Horisontal.Altitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521453)), AppContext.FormatAngle(lunar.Horisontal.Azimuth));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521474)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521506)), riseTime, astroSituation.Rise);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521849)), transitTime, astroSituation.Transit);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521873)), setTime, astroSituation.Set);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521897)));
            // Phase goes through FormatPercent and the phase angle through FormatAngle. The Planet
            // section and the Asteroid section reuse these two label resources.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522609)), AppContext.FormatPercent(lunar.Phase));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522656)), AppContext.FormatAngle(lunar.PhaseAngle));
			// The magnitude is not read from a stored property. It is derived from the phase angle
			// alone by AstronomyMath.MoonApparentMagnitude.
			SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521712)), AppContext.FormatMagnitude(AstronomyMath.MoonApparentMagnitude(lunar.PhaseAngle)));
			// The age is derived from the ecliptical positions of the Sun held by SkyModel and of
			// this Moon. It is converted with the parameterless ToString, so the culture and
			// precision are not those of the AppContext formatters.
			SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522688)), AstronomyMath.MoonAge(SkyModel.Sun.Ecliptical, lunar.Ecliptical).ToString());
            // The Moon distance is formatted in kilometres with FormatKilometers. The Sun and
            // Planet rows that use the same label resource go through FormatDistance instead.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523343)), AppContext.FormatKilometers(lunar.Distance));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522661)), AppContext.FormatAngle(lunar.Parallax));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523369)), AppContext.FormatArcMinutes(lunar.Semidiameter * 2));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522493)), AppContext.FormatElongation(lunar.Elongation));
			// Libration is computed once from the current Julian day, the Moon's ecliptical
			// position and the nutation in longitude. The next two rows read its Latitude and
			// Longitude.
			var libration = AstronomyMath.MoonLibration(SkyModel.GetJulianDay(), lunar.Ecliptical, SkyModel.GetNutationLongitude());
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522514)), AppContext.FormatLibrationLatitude(libration.Latitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522543)), AppContext.FormatLibrationLongitude(libration.Longitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522821)));

            // Each phase time is requested separately from the current Julian day. The values are
            // kept for the third SetFlipper argument.
            double
                newMoonJd = AstronomyMath.MoonPhaseTime(SkyModel.GetJulianDay(), MoonPhase.NewMoon),
                firstQuarterJd = AstronomyMath.MoonPhaseTime(SkyModel.GetJulianDay(), MoonPhase.FirstQuarter),
                fullMoonJd = AstronomyMath.MoonPhaseTime(SkyModel.GetJulianDay(), MoonPhase.FullMoon),
                lastQuarterJd = AstronomyMath.MoonPhaseTime(SkyModel.GetJulianDay(), MoonPhase.LastQuarter);

            // Phase dates take the same UT-to-local path as the season dates, again without the
            // undefined/infinite test.
            var newMoonDate = new CalendarDate(newMoonJd);
            var firstQuarterDate = new CalendarDate(firstQuarterJd);
            var fullMoonDate = new CalendarDate(fullMoonJd);
            var lastQuarterDate = new CalendarDate(lastQuarterJd);
            newMoonDate = AppContext.Settings.UniversalToLocalTime(newMoonDate);
            firstQuarterDate = AppContext.Settings.UniversalToLocalTime(firstQuarterDate);
            fullMoonDate = AppContext.Settings.UniversalToLocalTime(fullMoonDate);
            lastQuarterDate = AppContext.Settings.UniversalToLocalTime(lastQuarterDate);

            string
                newMoonFormatted = AppContext.FormatDateTime(newMoonDate),
                firstQuarterFormatted = AppContext.FormatDateTime(firstQuarterDate),
                fullMoonFormatted = AppContext.FormatDateTime(fullMoonDate),
                lastQuarterFormatted = AppContext.FormatDateTime(lastQuarterDate);

            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522853)), newMoonFormatted, newMoonJd);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522941)), firstQuarterFormatted, firstQuarterJd);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522698)), fullMoonFormatted, fullMoonJd);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522727)), lastQuarterFormatted, lastQuarterJd);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522803)));

            double perigeeValue, apogeeValue;
            // MoonApsisTime returns the event time as a Julian day. It also requires an out
            // argument for each call, supplied by the variables declared just above.
            double
                perigeeJd = AstronomyMath.MoonApsisTime(SkyModel.GetJulianDay(), ConjunctionKind.Perigee, out perigeeValue),
                apogeeJd = AstronomyMath.MoonApsisTime(SkyModel.GetJulianDay(), ConjunctionKind.Apogee, out apogeeValue);

            var perigeeDate = new CalendarDate(perigeeJd);
            var apogeeDate = new CalendarDate(apogeeJd);
            perigeeDate = AppContext.Settings.UniversalToLocalTime(perigeeDate);
            apogeeDate = AppContext.Settings.UniversalToLocalTime(apogeeDate);

            string
                perigeeFormatted = AppContext.FormatDateTime(perigeeDate),
                apogeeFormatted = AppContext.FormatDateTime(apogeeDate);

            // These perigee and apogee label resources are reused in the Satellite section, where
            // they label orbit heights computed by OrbitCalculator.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53524126)), perigeeFormatted, perigeeJd);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53524145)), apogeeFormatted, apogeeJd);
        }
        // The header subtitle comes from FormatObjectType for the object, not from a fixed
        // resource, so it can differ from one deep-sky object to another.
        if (skyObject is DeepSky)
        {
            var deepSky = skyObject as DeepSky;

            AddHeader(deepSky, AppContext.FormatObjectType(deepSky));

            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522192)), SkyModel.FindConstellationAt(deepSky.Equatorial).CatalogName);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522211)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(deepSky.Equatorial0.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(deepSky.Equatorial0.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521586)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(deepSky.Equatorial.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(deepSky.Equatorial.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521663)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521419)), AppContext.FormatAltitude(deepSky.Horisontal.Altitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521453)), AppContext.FormatAngle(deepSky.Horisontal.Azimuth));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521474)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521506)), riseTime, astroSituation.Rise);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521849)), transitTime, astroSituation.Transit);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521873)), setTime, astroSituation.Set);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521897)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521712)), AppContext.FormatMagnitude(deepSky.Magnitude));
            // The size always shows SizeA. SizeB is added after a separator resource only when it
            // is not exactly 0. For example, SizeA 10 with SizeB 0 shows only the formatted 10,
            // while SizeA 10 with SizeB 5 shows both values joined by the separator.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53524183)), AppContext.FormatSize(deepSky.SizeA) + (deepSky.SizeB != 0f ? StringResources.Lookup(-53524216) + AppContext.FormatSize(deepSky.SizeB) : string.Empty));
            // A position angle of exactly 0 shows the shared placeholder. A real angle of 0 is
            // therefore displayed the same way as a missing one.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53524206)), deepSky.PA == 0f ? StringResources.Lookup(-53522204) : AppContext.FormatAngle(deepSky.PA));
        }
        // The Meteor section uses its own pair of group-label resources before the two equatorial
        // pairs. After the rise and set group it shows activity, dates, radiant drift, solar
        // longitude, rating and velocity.
        if (skyObject is Meteor)
        {
            var meteor = skyObject as Meteor;

            AddHeader(meteor, AppContext.Translator.Translate(StringResources.Lookup(-53523969)));

            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522192)), SkyModel.FindConstellationAt(meteor.Equatorial).CatalogName);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53524030)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(meteor.Equatorial0.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(meteor.Equatorial0.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53524040)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(meteor.Equatorial.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(meteor.Equatorial.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521663)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521419)), AppContext.FormatAltitude(meteor.Horisontal.Altitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521453)), AppContext.FormatAngle(meteor.Horisontal.Azimuth));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521474)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521506)), riseTime, astroSituation.Rise);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521849)), transitTime, astroSituation.Transit);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521873)), setTime, astroSituation.Set);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521897)));
            // Activity is one of two translated resources, chosen by the Active flag.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53524362)), meteor.Active ? AppContext.Translator.Translate(StringResources.Lookup(-53524425)) : AppContext.Translator.Translate(StringResources.Lookup(-53524396)));

            // Begin, end and maximum dates are built directly from the stored day and month plus
            // the year of SkyModel's local date. They are not converted from UT, and all three
            // share that single year. The day is passed as a double and the month as an int.
            var beginDate = new CalendarDate((double)meteor.BeginDate_Day, (int)meteor.BeginDate_Month, SkyModel.GetLocalDate().GetYear());
            var endDate = new CalendarDate((double)meteor.EndDate_Day, (int)meteor.EndDate_Month, SkyModel.GetLocalDate().GetYear());
            var maxDate = new CalendarDate((double)meteor.MaxDate_Day, (int)meteor.MaxDate_Month, SkyModel.GetLocalDate().GetYear());

            // Rows are added in the order begin, maximum, end, which differs from the order in
            // which the dates were built above.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53524463)), AppContext.FormatDate(beginDate));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53524227)), AppContext.FormatDate(maxDate));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53524261)), AppContext.FormatDate(endDate));
            // A drift component of exactly 0 shows the shared placeholder. Right ascension and
            // declination drift are tested separately, so one row can show a value while the other
            // shows the placeholder.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53524347)), meteor.RadiantDrift.Alpha == 0 ? StringResources.Lookup(-53522204) : AppContext.FormatAngle(meteor.RadiantDrift.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53524325)), meteor.RadiantDrift.Delta == 0 ? StringResources.Lookup(-53522204) : AppContext.FormatAngle(meteor.RadiantDrift.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523592)), AppContext.FormatAngle(meteor.SolarLongitude));
            // Rating and velocity are converted with SkyModel.InvariantFormat rather than an
            // AppContext formatter, so no unit or locale-specific formatting from AppContext is
            // applied.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523665)), meteor.Rating.ToString(SkyModel.InvariantFormat));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523709)), meteor.Velocity.ToString(SkyModel.InvariantFormat));
        }
        // The Planet section shows the rise, transit and set group after the ecliptical group. The
        // Sun and Moon sections show them in the opposite order.
        if (skyObject is Planet)
        {
            var planet = skyObject as Planet;

            AddHeader(planet, AppContext.Translator.Translate(StringResources.Lookup(-53523487)));

            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522192)), SkyModel.FindConstellationAt(planet.Equatorial).CatalogName);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523097)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(planet.Equatorial0.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(planet.Equatorial0.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523108)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(planet.Equatorial.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(planet.Equatorial.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521663)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521419)), AppContext.FormatAltitude(planet.Horisontal.Altitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521453)), AppContext.FormatAngle(planet.Horisontal.Azimuth));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523180)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522952)), AppContext.FormatAngle(planet.Ecliptical.Lambda));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523039)), AppContext.FormatAngle(planet.Ecliptical.Beta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521474)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521506)), riseTime, astroSituation.Rise);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521849)), transitTime, astroSituation.Transit);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521873)), setTime, astroSituation.Set);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521897)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522609)), AppContext.FormatPercent(planet.Phase));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522656)), AppContext.FormatAngle(planet.PhaseAngle));
			SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521712)), AppContext.FormatMagnitude(planet.Magnitude));
			// Both distance rows reuse labels shared with the Asteroid and Comet sections.
			// planet.Distance fills the slot those sections use for DistanceFromEarth.
			// Ecliptical.Distance fills the slot they use for DistanceFromSun.
			SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523468)), AppContext.FormatDistance(planet.Distance));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523492)), AppContext.FormatDistance(planet.Ecliptical.Distance));
            // The planet diameter is formatted in arc seconds, while the Sun and Moon diameters
            // use arc minutes.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523369)), AppContext.FormatArcSeconds(planet.Semidiameter * 2));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522493)), AppContext.FormatElongation(planet.Elongation));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523526)));

            // The Index value picks which phenomena are listed. For example, an Index of 0, 1 or 2
            // gives two elongations and two conjunctions, while an Index of 3 or more gives
            // opposition and conjunction. In both branches Index is cast straight to PlanetId.
            if (planet.Index < 3)
            {
                // Each phenomenon time is requested separately with the current Julian day.
                double
                    eastElongationJd = AstronomyMath.PlanetPhenomenonTime(SkyModel.GetJulianDay(), (PlanetId)planet.Index, SatelliteId.EasternElongation),
                    westElongationJd = AstronomyMath.PlanetPhenomenonTime(SkyModel.GetJulianDay(), (PlanetId)planet.Index, SatelliteId.WesternElongation),
                    inferiorConjunctionJd = AstronomyMath.PlanetPhenomenonTime(SkyModel.GetJulianDay(), (PlanetId)planet.Index, SatelliteId.InferiorConjunction),
                    superiorConjunctionJd = AstronomyMath.PlanetPhenomenonTime(SkyModel.GetJulianDay(), (PlanetId)planet.Index, SatelliteId.SuperiorConjunction);

                // These dates take the same UT-to-local conversion as the season and phase dates,
                // with no undefined/infinite test.
                var eastElongationDate = new CalendarDate(eastElongationJd);
                var westElongationDate = new CalendarDate(westElongationJd);
                var inferiorConjunctionDate = new CalendarDate(inferiorConjunctionJd);
                var superiorConjunctionDate = new CalendarDate(superiorConjunctionJd);

                eastElongationDate = AppContext.Settings.UniversalToLocalTime(eastElongationDate);
                westElongationDate = AppContext.Settings.UniversalToLocalTime(westElongationDate);
                inferiorConjunctionDate = AppContext.Settings.UniversalToLocalTime(inferiorConjunctionDate);
                superiorConjunctionDate = AppContext.Settings.UniversalToLocalTime(superiorConjunctionDate);

                string
                    eastElongationFormatted = AppContext.FormatDateTime(eastElongationDate),
                    westElongationFormatted = AppContext.FormatDateTime(westElongationDate),
                    inferiorConjunctionFormatted = AppContext.FormatDateTime(inferiorConjunctionDate),
                    superiorConjunctionFormatted = AppContext.FormatDateTime(superiorConjunctionDate);

                // The superior conjunction row is added before the inferior one, even though the
                // values were computed in the reverse order.
                SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523559)), eastElongationFormatted, eastElongationJd);
                SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523893)), westElongationFormatted, westElongationJd);
                SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523963)), superiorConjunctionFormatted, superiorConjunctionJd);
                SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523723)), inferiorConjunctionFormatted, inferiorConjunctionJd);
            }
            else
            {
                // For Index 3 and above, only opposition and conjunction are computed. They follow
                // the same JD, local date and formatted text path.
                double
                    oppositionJd = AstronomyMath.PlanetPhenomenonTime(SkyModel.GetJulianDay(), (PlanetId)planet.Index, SatelliteId.Opposition),
                    conjunctionJd = AstronomyMath.PlanetPhenomenonTime(SkyModel.GetJulianDay(), (PlanetId)planet.Index, SatelliteId.Conjunction);

                var oppositionDate = new CalendarDate(oppositionJd);
                var conjunctionDate = new CalendarDate(conjunctionJd);

                oppositionDate = AppContext.Settings.UniversalToLocalTime(oppositionDate);
                conjunctionDate = AppContext.Settings.UniversalToLocalTime(conjunctionDate);

                string
                    oppositionFormatted = AppContext.FormatDateTime(oppositionDate),
                    conjunctionFormatted = AppContext.FormatDateTime(conjunctionDate);

                SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523803)), oppositionFormatted, oppositionJd);
                SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523828)), conjunctionFormatted, conjunctionJd);
            }
        }
        // The Asteroid section reads no phase, magnitude or elongation from the object. It derives
        // them below from distances and positions.
        if (skyObject is Asteroid)
        {
            var minorPlanet = skyObject as Asteroid;

            AddHeader(minorPlanet, AppContext.Translator.Translate(StringResources.Lookup(-53525132)));

            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522192)), SkyModel.FindConstellationAt(minorPlanet.Equatorial).CatalogName);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523097)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(minorPlanet.Equatorial0.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(minorPlanet.Equatorial0.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523108)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(minorPlanet.Equatorial.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(minorPlanet.Equatorial.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521663)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521419)), AppContext.FormatAltitude(minorPlanet.Horisontal.Altitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521453)), AppContext.FormatAngle(minorPlanet.Horisontal.Azimuth));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521474)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521506)), riseTime, astroSituation.Rise);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521849)), transitTime, astroSituation.Transit);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521873)), setTime, astroSituation.Set);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521897)));

            // The order of these steps matters. The phase angle is found from the three distances
            // (Sun to asteroid, SkyModel's Sun distance, Earth to asteroid) and then feeds both
            // the magnitude and the illuminated fraction. The elongation comes from the Sun's and
            // the asteroid's equatorial positions and is also needed for the phase. Reordering the
            // steps would use unassigned values, which the compiler rejects.
            double
                phaseAngle = AstronomyMath.AngleOppositeSideB(minorPlanet.DistanceFromSun, SkyModel.Sun.Distance, minorPlanet.DistanceFromEarth),
                magnitude = AstronomyMath.AsteroidApparentMagnitude(minorPlanet.MagParameters, phaseAngle, minorPlanet.DistanceFromSun, minorPlanet.DistanceFromEarth),
                elongation = AstronomyMath.SignedAngularSeparation(SkyModel.Sun.Equatorial, minorPlanet.Equatorial),
                phase = AstronomyMath.IlluminatedFraction(phaseAngle, elongation);

            // The derived values fill the same labelled rows that the Planet section fills from
            // the object's own properties.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522609)), AppContext.FormatPercent(phase));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522656)), AppContext.FormatAngle(phaseAngle));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521712)), AppContext.FormatMagnitude(magnitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523468)), AppContext.FormatDistance(minorPlanet.DistanceFromEarth));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523492)), AppContext.FormatDistance(minorPlanet.DistanceFromSun));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522493)), AppContext.FormatElongation(elongation));
        }
        // The Comet section computes only the elongation here; magnitude and distances come from
        // the object itself.
        if (skyObject is Comet)
        {
            var comet = skyObject as Comet;

            AddHeader(comet, AppContext.Translator.Translate(StringResources.Lookup(-53525179)));

            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522192)), SkyModel.FindConstellationAt(comet.Equatorial).CatalogName);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523097)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(comet.Equatorial0.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(comet.Equatorial0.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523108)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(comet.Equatorial.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(comet.Equatorial.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521663)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521419)), AppContext.FormatAltitude(comet.Horisontal.Altitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521453)), AppContext.FormatAngle(comet.Horisontal.Azimuth));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521474)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521506)), riseTime, astroSituation.Rise);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521849)), transitTime, astroSituation.Transit);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521873)), setTime, astroSituation.Set);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521897)));

            // The elongation is found the same way as for an asteroid. It is used only by the last
            // row of this section.
            double elongation = AstronomyMath.SignedAngularSeparation(SkyModel.Sun.Equatorial, comet.Equatorial);

            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521712)), AppContext.FormatMagnitude(comet.Magnitude));
            // Coma size is formatted in arc minutes, the nucleus in kilometres and the tail length
            // with FormatDistance.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53525175)), AppContext.FormatArcMinutes(comet.VisualParameters.ComaSize));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53525196)), AppContext.FormatKilometers(comet.VisualParameters.NuclearSize));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53525225)), AppContext.FormatDistance(comet.VisualParameters.TailLength));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523468)), AppContext.FormatDistance(comet.DistanceFromEarth));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523492)), AppContext.FormatDistance(comet.DistanceFromSun));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522493)), AppContext.FormatElongation(elongation));
        }
        // The Satellite section uses only the Equatorial pair, not Equatorial0. It shows no rise,
        // transit or set rows even though those values were computed at the start.
        if (skyObject is Satellite)
        {
            var satellite = skyObject as Satellite;
            // SkyModel.UpdatePosition gives the satellite the equatorial place that
            // FindConstellationAt and the coordinate rows below read.
            AddHeader(satellite, AppContext.Translator.Translate(StringResources.Lookup(-53525001)));

            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522192)), SkyModel.FindConstellationAt(satellite.Equatorial).CatalogName);
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522211)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53522289)), AppContext.FormatRightAscension(satellite.Equatorial.Alpha));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521553)), AppContext.FormatDeclination(satellite.Equatorial.Delta));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521663)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521419)), AppContext.FormatAltitude(satellite.Horisontal.Altitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521453)), AppContext.FormatAngle(satellite.Horisontal.Azimuth));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521897)));
            // When IsEclipsed is set, a fixed resource string replaces the formatted magnitude.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53521712)), satellite.IsEclipsed ? StringResources.Lookup(-53525049) : AppContext.FormatMagnitude(satellite.Magnitude));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53523343)), AppContext.FormatKilometers(satellite.Range));
            // The SSOAngle property is shown as an angle with FormatAngle.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53525040)), AppContext.FormatAngle(satellite.SSOAngle));
            // The TLE period is divided by 1440 before FormatDays. For example, a Period of 90
            // gives 0.0625.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53525066)), AppContext.FormatDays(satellite.Tle.Period / 1440d));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53525092)), AppContext.FormatAngle(satellite.Tle.Inclination));
            // Eccentricity is a plain number, so it goes through FormatNumber rather than an angle
            // or distance formatter.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53525382)), AppContext.FormatNumber(satellite.Tle.Eccentricity));
            // Apogee and perigee heights are computed by OrbitCalculator from the TLE. They reuse
            // the labels of the Moon's apsis rows.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53524145)), AppContext.FormatKilometers(OrbitCalculator.GetApogeeHeight(satellite.Tle)));
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53524126)), AppContext.FormatKilometers(OrbitCalculator.GetPerigeeHeight(satellite.Tle)));
            // The row shows the time elapsed since the TLE epoch, as the current Julian day minus
            // Epoch. For example, a difference of 2.5 is passed to FormatDays. An Epoch later than
            // the current day gives a negative value.
            SetFlipper(AppContext.Translator.Translate(StringResources.Lookup(-53525468)), AppContext.FormatDays(SkyModel.GetJulianDay() - satellite.Tle.Epoch));
        }

        // The page is assigned once, after every row has been added. Any SetFlipper call placed
        // after this line would not appear. The template receives the stylesheet as {0} and the
        // rows built by AddHeader and SetFlipper as {1}.
        webBrowser1.DocumentText = string.Format(_templateFormat, _templateCss, _html);
    }

    /// <summary>
    /// Standard designer disposal: the component container is released only on an explicit dispose,
    /// and the base class always runs afterwards.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // components stays null when the designer has created nothing that needs the container, so
        // the null test prevents a NullReferenceException.
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Container that the designer code uses for non-visual components. Dispose releases it.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Panel panel1;
    /// <summary>
    /// Browser control that receives the finished page through DocumentText in the constructor.
    /// </summary>
    private System.Windows.Forms.WebBrowser webBrowser1;

}
