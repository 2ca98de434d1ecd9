/// <summary>
/// Holds a Julian date paired with a text label, an optional sky object and an all-day flag, each
/// set only in the constructor and read through a getter. The three shorter constructors chain to
/// the full one, defaulting the object to null and the flag to false.
/// </summary>
public sealed class LabeledValue
{
	#region Fields

	private double jd;
	private string label;
	private bool allDay;
	private MagnitudePoint spaceObject;

	#endregion Fields

	#region Constructors

	public LabeledValue(double jd, string text, MagnitudePoint target, bool allDay)
	{
		this.jd = jd;
		label = text;
		this.allDay = allDay;
		spaceObject = target;
	}

	public LabeledValue(double jd, string text) : this(jd, text, null, false)
	{
	}

	public LabeledValue(double jd, string text, MagnitudePoint target) : this(jd, text, target, false)
	{
	}

	public LabeledValue(double jd, string text, bool allDay) : this(jd, text, null, allDay)
	{
	}

	#endregion Constructors

	#region Public Methods

	public double Value()
	{
		return jd;
	}

	public string Label()
	{
		return label;
	}

	public bool IsAllDay()
	{
		return allDay;
	}

	public MagnitudePoint Target()
	{
		return spaceObject;
	}

	#endregion Public Methods
}
