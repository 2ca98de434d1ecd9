/*
 * Checks that CoordinateEditDialog hands back the equatorial coordinates it was given, including
 * the sign of a declination whose whole degrees are zero. It also checks that values typed into
 * the equatorial spinners are kept through a switch to horizontal entry before OK.
 */
using System.Windows.Forms;
using SelraVia.Core.Coordinates;
using Xunit;

public class CoordinateEditDialogTests
{
	[Fact]
	public void ASouthernDeclinationUnderOneDegreeKeepsItsSign()
	{
		TestProgram.Start();
		using (CoordinateEditDialog dialog = new CoordinateEditDialog(new CrdsEquatorial(150.0, -0.5)))
		{
			Assert.Equal(-0.5, dialog.GetEquatorialCoords().Delta, 9);
			Assert.Equal(150.0, dialog.GetEquatorialCoords().Alpha, 9);
		}
		using (CoordinateEditDialog dialog = new CoordinateEditDialog(new CrdsEquatorial(150.0, 0.5)))
			Assert.Equal(0.5, dialog.GetEquatorialCoords().Delta, 9);
	}

	[Fact]
	public void TypedEquatorialValuesSurviveTheSwitchToHorizontal()
	{
		TestProgram.Start();
		using (CoordinateEditDialog dialog = new CoordinateEditDialog(new CrdsEquatorial(150.0, 10.0), true))
		{
			dialog.Show();
			InfoFormsTests.Field<NumericUpDown>(dialog, "NumAlphaSec").Value = 5;
			InfoFormsTests.Field<NumericUpDown>(dialog, "NumDeltaSec").Value = -20;
			// The switch happens before OK, so the equatorial result has to come back through the
			// horizontal fields.
			InfoFormsTests.Field<ToolStripMenuItem>(dialog, "TSMIHorizontal").PerformClick();
			InfoFormsTests.Field<Button>(dialog, "BtnOK").PerformClick();
			// 5h 0m 0s, -20° 0' 0", back from the horizontal fields' whole arc-seconds.
			Assert.Equal(75.0, dialog.GetEquatorialCoords().Alpha, 2);
			Assert.Equal(-20.0, dialog.GetEquatorialCoords().Delta, 2);
		}
	}
}
