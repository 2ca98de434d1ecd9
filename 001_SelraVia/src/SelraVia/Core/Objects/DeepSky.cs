using SelraVia.Core.Coordinates;

namespace SelraVia.Core.Objects
{
	/// <summary>
	/// An NGC or IC object: number, letter and component, type, J2000 position, magnitude, sizes in
	/// arcminutes, position angle in degrees and Messier number (0 if none).
	/// </summary>
	public class DeepSky : MagnitudePoint
	{
		public bool IC;
		public int Number;
		public string Letter = string.Empty;
		public int Component;
		public DeepSkyType DeepSkyType;
		public int Messier;
		public float SizeA;
		public float SizeB;
		public float PA;
		public CrdsEquatorial Equatorial0 = new CrdsEquatorial();

		public DeepSky()
		{
		}
	}
}
