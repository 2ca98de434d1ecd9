using SelraVia.Core.Coordinates;

namespace SelraVia.Core.Objects
{
	/// <summary>
	/// A major planet, numbered from the Sun outwards (Index, as PlanetId; 3 is the Earth).
	/// Heliocentrical is in degrees and AU, Rectangular is the geocentric ecliptic vector in AU.
	/// </summary>
	public class Planet : CelestialBody
	{
		public int Index;
		public CrdsHeliocentrical Heliocentrical;
		public CrdsRectangular Rectangular;
		public CrdsEcliptical Ecliptical;
		public CrdsEquatorial Equatorial0 = new CrdsEquatorial();
		/// <summary>Distance from the Earth in AU.</summary>
		public double Distance;
		/// <summary>Signed elongation from the Sun, degrees, east positive.</summary>
		public double Elongation;
		public double PhaseAngle;
		/// <summary>Illuminated fraction, signed like the elongation.</summary>
		public double Phase;

		public Planet()
		{
		}

		public Planet(int index)
		{
			this.Index = index;
		}
	}

	public class Mars : Planet
	{
		/// <summary>Longitude of the central meridian, degrees.</summary>
		public double CentralMeridian;
		public MartianMoon[] Moons = new MartianMoon[0];

		public Mars() : base((int)PlanetId.Mars)
		{
		}
	}

	public class Jupiter : Planet
	{
		/// <summary>Longitude of the central meridian in System II, degrees.</summary>
		public double CentralMeridian2;
		/// <summary>Longitude of the Great Red Spot in System II, degrees.</summary>
		public double GRSLongitude;
		public GalileanMoon[] Moons = new GalileanMoon[0];

		public Jupiter() : base((int)PlanetId.Jupiter)
		{
		}
	}

	public class Saturn : Planet
	{
		public Rings Rings;
		public SaturnianMoon[] Moons = new SaturnianMoon[0];

		public Saturn() : base((int)PlanetId.Saturn)
		{
		}
	}

	public class Uranus : Planet
	{
		public UranianMoon[] Moons = new UranianMoon[0];

		public Uranus() : base((int)PlanetId.Uranus)
		{
		}
	}
}
