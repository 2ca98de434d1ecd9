/*
 * Groups two double slopes, one for total and one for nuclear magnitude.
 */
namespace SelraVia.Core { 
	public struct CometMagnitudeParameters
	{
		public double TotalMagnitudeSlope;
		public double NuclearMagnitudeSlope;
	}
}
