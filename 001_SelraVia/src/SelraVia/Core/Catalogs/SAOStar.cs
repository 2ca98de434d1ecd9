using SelraVia.Core.Coordinates;

namespace SelraVia.Core.Catalogs
{
	/// <summary>
	/// A star of the SAO catalogue: its number, B1950 position, proper motion per year in
	/// degrees and the two-letter spectral type.
	/// </summary>
	public class SAOStar : MagnitudePoint
	{
		public long StarId;
		public CrdsEquatorial Equatorial0 = new CrdsEquatorial();
		public CrdsEquatorial ProperMotion = new CrdsEquatorial();
		public string SpType = string.Empty;

		public SAOStar()
		{
		}
	}
}
