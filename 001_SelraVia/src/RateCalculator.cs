/// <summary>
/// Gives eyepiece magnification as telescope focal length over eyepiece focal length times barlow,
/// e.g. 1000/25×2 = 80. Field of view is 2000/80/60 ≈ 0.42; null inputs give 1.0 and 0.0.
/// </summary>
public static class RateCalculator
{
	public static double ComputeMagnification(RecordEntry telescope, Eyepiece eyepiece, decimal barlowLens)
	{
		if((telescope != null) && (eyepiece != null))
		{
			return telescope.GetFocalLengthMM() / eyepiece.GetFocalLengthMM() * (double)barlowLens;
		}
		return 1.0;
	}
	
	public static double ComputeFieldOfView(RecordEntry telescope, Eyepiece eyepiece, decimal barlowLens)
	{
		if((telescope != null) && (eyepiece != null))
		{
			return (2000 / ComputeMagnification(telescope, eyepiece, barlowLens)) / 60.0;
		}
		return 0.0;
	}
}
