using SelraVia.Core.Coordinates;

namespace SelraVia.Core.Objects
{
	/// <summary>
	/// A Galilean moon (Index 1..4): position in Jupiter radii as seen from the Earth (X west-east,
	/// Y towards the north pole, Z positive behind the planet), the same as seen from the Sun
	/// (its shadow) and the umbra radius in Jupiter radii.
	/// </summary>
	public class GalileanMoon : MagnitudePoint
	{
		public int Index;
		public CrdsRectangular Rectangular;
		public CrdsRectangular ShadowRectangular;
		public double ShadowSemiDiameter;

		public GalileanMoon()
		{
		}
	}

	/// <summary>A moon of Saturn (Index 1..8); position in Saturn radii, axes as for GalileanMoon.</summary>
	public class SaturnianMoon : MagnitudePoint
	{
		public int Index;
		public CrdsRectangular Rectangular;

		public SaturnianMoon()
		{
		}
	}

	/// <summary>A moon of Mars (Index 1 Phobos, 2 Deimos); position in Mars radii.</summary>
	public class MartianMoon : MagnitudePoint
	{
		public int Index;
		public CrdsRectangular Rectangular;

		public MartianMoon()
		{
		}
	}

	/// <summary>A moon of Uranus (Index 1..5, Miranda to Oberon); position in Uranus radii.</summary>
	public class UranianMoon : MagnitudePoint
	{
		public int Index;
		public CrdsRectangular Rectangular;

		public UranianMoon()
		{
		}
	}
}
