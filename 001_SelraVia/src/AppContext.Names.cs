using System.Collections.Generic;
using System.Globalization;
using SelraVia.Core.Catalogs;
using SelraVia.Core.Objects;

/// <summary>
/// The names the program shows and searches for its objects.
/// </summary>
public static partial class AppContext
{
	public static string[] GetObjectNames(MagnitudePoint point)
	{
		return GetObjectNames(point, true);
	}

	/// <summary>
	/// The object's names, the one to show first. A star has its proper name (SkyModel.NamesById),
	/// Bayer, Flamsteed and variable-star names, a satellite its name; with catalogueNumbers they are
	/// followed by the catalogue numbers (HR and SAO, the satellite's number), and there is always at
	/// least one name. The search leaves the numbers out, as it looks catalogue numbers up on its own.
	/// </summary>
	public static string[] GetObjectNames(MagnitudePoint point, bool catalogueNumbers)
	{
		List<string> names = new List<string>();
		if (point is Sun)
			names.Add("Sun");
		else if (point is Moon)
			names.Add("Moon");
		else if (point is Planet)
			names.Add(((PlanetId)((Planet)point).Index).ToString());
		else if (point is Star)
		{
			Star star = (Star)point;
			string properName;
			if (SkyModel.NamesById.TryGetValue(star.HRIndex, out properName))
				names.Add(properName);
			// The Yale layout: Flamsteed number (3), Bayer letter (3) with its index (1), constellation (3).
			string designation = star.NameBayerFlamsteed.PadRight(10);
			string constellation = designation.Substring(7, 3).Trim();
			string bayer = designation.Substring(3, 4).Trim();
			string flamsteed = designation.Substring(0, 3).Trim();
			if (bayer != string.Empty)
				names.Add(bayer + " " + constellation);
			if (flamsteed != string.Empty)
				names.Add(flamsteed + " " + constellation);
			string variable = star.NameVar.Trim();
			if (variable != string.Empty && !names.Contains(variable))
				names.Add(variable);
			if (catalogueNumbers)
			{
				names.Add(string.Format(CultureInfo.InvariantCulture, "HR {0}", star.HRIndex));
				if (star.NameSAO > 0)
					names.Add(string.Format(CultureInfo.InvariantCulture, "SAO {0}", star.NameSAO));
			}
		}
		else if (point is SAOStar)
			names.Add(string.Format(CultureInfo.InvariantCulture, "SAO {0}", ((SAOStar)point).StarId));
		else if (point is Tycho2Star)
		{
			Tycho2Star star = (Tycho2Star)point;
			names.Add(string.Format(CultureInfo.InvariantCulture, "TYC {0}-{1}-{2}", star.Tyc1, star.Tyc2, star.Tyc3));
		}
		else if (point is DeepSky)
		{
			DeepSky deepSky = (DeepSky)point;
			if (deepSky.Messier > 0)
				names.Add(string.Format(CultureInfo.InvariantCulture, "M {0}", deepSky.Messier));
			names.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}{2}", deepSky.IC ? "IC" : "NGC", deepSky.Number, deepSky.Letter.Trim()));
		}
		else if (point is Asteroid)
			names.Add(((Asteroid)point).Name);
		else if (point is Comet)
			names.Add(((Comet)point).Name);
		else if (point is Meteor)
			names.Add(((Meteor)point).Name);
		else if (point is Satellite)
		{
			Satellite satellite = (Satellite)point;
			names.Add(satellite.Name);
			if (catalogueNumbers)
				names.Add(satellite.Tle.Number);
		}
		else
			names.Add(point.GetType().Name);
		return names.ToArray();
	}

	/// <summary>The kind of a deep-sky object, through the Translator.</summary>
	public static string FormatObjectType(DeepSky deepSky)
	{
		return Translator.Translate(deepSky.DeepSkyType.ToString());
	}
}
