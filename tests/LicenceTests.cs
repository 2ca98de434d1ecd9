using System.Windows.Forms;
using Xunit;

public class LicenceTests
{
	[Fact]
	public void WrongKeyIsRefusedAndStateStaysAfterTheCheck()
	{
		TestProgram.Start();
		// The check ends with the modal activation dialog; it is closed as soon as it shows.
		Timer closer = new Timer { Interval = 200 };
		closer.Tick += (s, e) =>
		{
			foreach (Form form in Application.OpenForms)
				if (form is ActivationForm)
				{
					closer.Stop();
					form.Dispose();
					return;
				}
		};
		closer.Start();
		LicenseGuard.CheckLicense();
		closer.Stop();

		LicenseMode before = LicenseGuard.GetLicenseState();
		Assert.NotEqual(LicenseMode.LICT_REGISTERED, before);
		Assert.Equal(8, LicenseGuard.GetMachineDigits().Length);
		Assert.False(LicenseGuard.TryActivate("1234567"));
		Assert.False(LicenseGuard.TryActivate("123456789"));
		Assert.Equal(before, LicenseGuard.GetLicenseState());
	}
}
