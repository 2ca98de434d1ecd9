/*
 * Checks that ImageListForm shows a loaded survey image once, checked and under its file name,
 * after its list is filled again. It also checks that the show-in-atlas menu item throws nothing
 * when no row is selected.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class ImageListFormTests
{
	[Fact]
	public void ImageListShowsEachImageOnceWhenFilledAgain()
	{
		TestProgram.Start();
		string file = Path.GetTempFileName();
		FitsImage image = SurveyImageTests.AddImage(file, 10.0, 20.0);
		image.CenterSet = true;
		try
		{
			using (ImageListForm form = new ImageListForm())
			{
				// FillList is private, so it is invoked by reflection; Assert.Single below fails
				// if the image appears twice.
				typeof(ImageListForm).GetMethod("FillList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
				ListView list = (ListView)form.Controls.Find("lvFilesList", false).Single();
				ListViewItem item = Assert.Single(list.Items.Cast<ListViewItem>());
				Assert.True(item.Checked);
				Assert.Equal(Path.GetFileName(file), item.Text);
			}
		}
		finally
		{
			// The image registry is shared by all tests, so it is emptied even when an assertion
			// fails.
			DssImages.GetImages().Clear();
			File.Delete(file);
		}
	}

	[Fact]
	public void ShowInAtlasFromTheListMenuWithNothingSelectedDoesNothing()
	{
		TestProgram.Start();
		using (ImageListForm form = new ImageListForm())
		{
			ListView list = (ListView)form.Controls.Find("lvFilesList", false).Single();
			// The test passes as long as this click throws nothing.
			list.ContextMenuStrip.Items["miShowAtlasPoint"].PerformClick();
		}
	}
}
