/// <summary>
/// Holds a Julian date, a label, an optional object and a flag.
/// </summary>
public sealed class LabeledValue
{
	#region Fields

	private double jd;
	private string plan;
	private bool standart;
	private MagnitudePoint spaceObject;

	#endregion Fields

	#region Constructors

	public LabeledValue(double jd, string text, MagnitudePoint so, bool standart)
	{
		this.jd = jd;
		plan = text;
		this.standart = standart;
		spaceObject = so;
	}

	public LabeledValue(double jd, string text) : this(jd, text, null, false)
	{
	}

	public LabeledValue(double jd, string text, MagnitudePoint so) : this(jd, text, so, false)
	{
	}

	/// <summary>
	/// The two-argument form leaves the object null and the flag false.
	/// </summary>
	public LabeledValue(double jd, string text, bool standart) : this(jd, text, null, standart)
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
		return plan;
	}

	public bool IsEnabled()
	{
		return standart;
	}

	public MagnitudePoint Target()
	{
		return spaceObject;
	}

	#endregion Public Methods
}
