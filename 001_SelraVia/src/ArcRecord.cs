/// <summary>
/// A periodic event of the event list (SkyModel.Outlines), one line of its file:
/// name, type, two magnitudes, epoch (JD) and period (days).
/// </summary>
public class ArcRecord
{
	/// <summary>Name.</summary>
	public string biu;
	/// <summary>Type.</summary>
	public string biv;
	/// <summary>Magnitude at the event.</summary>
	public double biw;
	/// <summary>Other magnitude.</summary>
	public double bix;
	/// <summary>Epoch of one event, JD.</summary>
	public double biy;
	/// <summary>Period in days.</summary>
	public double biz;

	public ArcRecord()
	{
	}
}
