using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
using Microsoft.Win32;

public static class RateCalculator
{
	public static double ComputeFactor(RecordEntry Dev, Eyepiece Scope, decimal dd)
	{
		if((Dev != null) && (Scope != null))
		{
			return Dev.GetFocalLengthMM() / Scope.GetFocalLengthMM() * (double)dd;
		}
		return 1.0;
	}
	
	public static double ComputeCycleRate(RecordEntry Dev, Eyepiece Scope, decimal dd)
	{
		if((Dev != null) && (Scope != null))
		{
			return (2000 / ComputeFactor(Dev, Scope, dd)) / 60.0;
		}
		return 0.0;
	}
};
