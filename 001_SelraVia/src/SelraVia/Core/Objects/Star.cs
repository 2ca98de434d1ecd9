using SelraVia.Core.Coordinates;

namespace SelraVia.Core.Objects
{
	/// <summary>
	/// A star of the bright star catalogue. Its place in SkyModel.Stars is its HR number minus 1;
	/// catalogue lines without a position become Empty placeholders.
	/// </summary>
	public class Star : MagnitudePoint
	{
		public int HRIndex;
		public bool Empty;
		public string NameBayerFlamsteed = string.Empty;
		public long NameSAO;
		public string NameVar = string.Empty;
		public char MultipleCode;
		public string SpectralClass = string.Empty;
		/// <summary>Catalogue position, J2000.</summary>
		public CrdsEquatorial Equatorial0 = new CrdsEquatorial();

		public Star()
		{
		}
	}
}
