/// <summary>
/// An eyepiece of the eyepiece list: its name and focal length in millimetres. Public fields, so
/// the options file can store the chosen one.
/// </summary>
public class Eyepiece
{
	public string Name = string.Empty;
	public double FocalLength;

	public Eyepiece()
	{
	}

	/// <summary>Sets the name.</summary>
	public void SetName(string name)
	{
		this.Name = name;
	}

	/// <summary>Sets the focal length in mm.</summary>
	public void SetFocalLength(double focalLength)
	{
		this.FocalLength = focalLength;
	}

	public string GetName()
	{
		return this.Name;
	}

	public double GetFocalLengthMM()
	{
		return this.FocalLength;
	}

	public override bool Equals(object obj)
	{
		Eyepiece other = obj as Eyepiece;
		return other != null && other.Name == this.Name && other.FocalLength == this.FocalLength;
	}

	public override int GetHashCode()
	{
		return (this.Name ?? string.Empty).GetHashCode() ^ this.FocalLength.GetHashCode();
	}

	public override string ToString()
	{
		return this.Name;
	}
}
