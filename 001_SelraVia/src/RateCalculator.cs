using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
using Microsoft.Win32;

public static class RateCalculator
{
	public static double ComputeMagnification(RecordEntry Dev, Eyepiece Scope, decimal dd)
	{
		if((Dev != null) && (Scope != null))
		{
			return Dev.GetFocalLengthMM() / Scope.GetFocalLengthMM() * (double)dd;
		}
		return 1.0;
	}
	
	public static double ComputeFieldOfView(RecordEntry Dev, Eyepiece Scope, decimal dd)
	{
		if((Dev != null) && (Scope != null))
		{
			return (2000 / ComputeMagnification(Dev, Scope, dd)) / 60.0;
		}
		return 0.0;
	}
};
