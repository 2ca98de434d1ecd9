using SelraVia.Core.Coordinates;

namespace SelraVia.Core.Catalogs
{
	/// <summary>
	/// A star of the Tycho-2 catalogue: record number, the TYC1-TYC2-TYC3 designation, J2000
	/// position and proper motion.
	/// </summary>
	public class Tycho2Star : MagnitudePoint
	{
		public long StarId;
		public short Tyc1;
		public short Tyc2;
		public char Tyc3;
		public CrdsEquatorial Equatorial0 = new CrdsEquatorial();
		public CrdsEquatorial ProperMotion = new CrdsEquatorial();

		public Tycho2Star()
		{
		}
	}
}
