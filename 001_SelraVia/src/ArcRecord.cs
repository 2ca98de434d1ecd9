/// <summary>
/// A variable star whose maxima the event list shows (SkyModel.VariableStars), one line of
/// its file: name, type, two magnitudes, epoch (JD) and period (days).
/// </summary>
public class ArcRecord
{
	public string Name;
	public string Type;
	/// <summary>Magnitude at maximum, the one the event list shows.</summary>
	public double MagnitudeAtMaximum;
	public double MagnitudeAtMinimum;
	/// <summary>Epoch of one maximum, JD.</summary>
	public double Epoch;
	/// <summary>Period in days.</summary>
	public double Period;

	public ArcRecord()
	{
	}
}
