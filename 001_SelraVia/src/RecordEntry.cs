/// <summary>
/// A telescope of the instrument list: its name, aperture and focal length in millimetres.
/// Public fields, so the options file can store the chosen one.
/// </summary>
public class RecordEntry
{
	public string Name = string.Empty;
	public int Aperture;
	public int FocalLength;

	public RecordEntry()
	{
	}

	/// <summary>Sets the name.</summary>
	public void SetName(string name)
	{
		this.Name = name;
	}

	/// <summary>Sets the aperture in mm.</summary>
	public void SetAperture(int aperture)
	{
		this.Aperture = aperture;
	}

	/// <summary>Sets the focal length in mm.</summary>
	public void SetFocalLength(int focalLength)
	{
		this.FocalLength = focalLength;
	}

	public string GetName()
	{
		return this.Name;
	}

	public int GetApertureMM()
	{
		return this.Aperture;
	}

	public int GetFocalLengthMM()
	{
		return this.FocalLength;
	}

	/// <summary>Focal ratio F/D.</summary>
	public double GetFstop()
	{
		return (double)this.FocalLength / this.Aperture;
	}

	/// <summary>Highest useful magnification, twice the aperture in mm.</summary>
	public double GetMagnification()
	{
		return 2.0 * this.Aperture;
	}

	/// <summary>
	/// True field in degrees at the highest useful magnification, for the 2000' apparent field
	/// RateCalculator assumes.
	/// </summary>
	public double GetFieldOfViewDeg()
	{
		return 2000.0 / this.GetMagnification() / 60.0;
	}

	/// <summary>
	/// True field in degrees at the lowest useful magnification (7 mm exit pupil, D/7), for the
	/// same apparent field.
	/// </summary>
	public double GetFieldOfViewRawDeg()
	{
		return 2000.0 / (this.Aperture / 7.0) / 60.0;
	}

	public override bool Equals(object obj)
	{
		RecordEntry other = obj as RecordEntry;
		return other != null && other.Name == this.Name && other.Aperture == this.Aperture && other.FocalLength == this.FocalLength;
	}

	public override int GetHashCode()
	{
		return (this.Name ?? string.Empty).GetHashCode() ^ this.Aperture ^ (this.FocalLength << 12);
	}

	public override string ToString()
	{
		return this.Name;
	}
}
