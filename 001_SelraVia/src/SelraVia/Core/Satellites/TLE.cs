using System;
using System.Globalization;

namespace SelraVia.Core.Satellites
{
	/// <summary>
	/// NORAD two-line orbital elements, read from the standard column layout. Angles are in
	/// degrees, the epoch is a Julian day (UTC), the mean motion in revolutions per day.
	/// </summary>
	public class TLE
	{
		/// <summary>Catalogue number, the five characters of line 1, columns 3-7.</summary>
		public string Number = string.Empty;
		public double Epoch;
		/// <summary>Drag term B*, in inverse Earth radii.</summary>
		public double BStar;
		public double Inclination;
		public double LongitudeAscNode;
		public double Eccentricity;
		public double ArgumentOfPerigee;
		public double MeanAnomaly;
		public double MeanMotion;

		public TLE()
		{
		}

		public TLE(string line1, string line2)
		{
			this.Number = line1.Substring(2, 5);
			// Epoch: two-digit year (57..99 = 19xx, else 20xx) and fractional day of the year.
			int year = int.Parse(line1.Substring(18, 2), CultureInfo.InvariantCulture);
			year += (year < 57) ? 2000 : 1900;
			double day = double.Parse(line1.Substring(20, 12), CultureInfo.InvariantCulture);
			this.Epoch = new DateTime(year, 1, 1).ToOADate() + 2415018.5 + day - 1.0;
			this.BStar = TLE.ParseExponent(line1.Substring(53, 8));
			this.Inclination = TLE.ParseField(line2, 8, 8);
			this.LongitudeAscNode = TLE.ParseField(line2, 17, 8);
			this.Eccentricity = double.Parse("0." + line2.Substring(26, 7).Trim(), CultureInfo.InvariantCulture);
			this.ArgumentOfPerigee = TLE.ParseField(line2, 34, 8);
			this.MeanAnomaly = TLE.ParseField(line2, 43, 8);
			this.MeanMotion = TLE.ParseField(line2, 52, 11);
		}

		/// <summary>Orbital period in minutes.</summary>
		public double Period
		{
			get { return 1440.0 / this.MeanMotion; }
		}

		private static double ParseField(string line, int start, int length)
		{
			return double.Parse(line.Substring(start, length).Trim(), CultureInfo.InvariantCulture);
		}

		/// <summary>Reads the "±ddddd±e" form, meaning ±0.ddddd × 10^±e.</summary>
		private static double ParseExponent(string field)
		{
			field = field.Trim();
			if (field.Length == 0)
			{
				return 0.0;
			}
			int split = field.LastIndexOfAny(new char[] { '-', '+' });
			if (split <= 0)
			{
				return double.Parse("0." + field.TrimStart('+', '-'), CultureInfo.InvariantCulture) * (field[0] == '-' ? -1.0 : 1.0);
			}
			string mantissa = field.Substring(0, split);
			int exponent = int.Parse(field.Substring(split), CultureInfo.InvariantCulture);
			double value = double.Parse("0." + mantissa.TrimStart('+', '-'), CultureInfo.InvariantCulture) * Math.Pow(10.0, exponent);
			return mantissa.StartsWith("-") ? -value : value;
		}
	}
}
