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
}
