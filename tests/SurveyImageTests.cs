using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelraVia.Core.Coordinates;
using Xunit;

/// <summary>
/// Survey images: FitsImage, DssImages and ImageListForm wait for SkyModel (and ImageListForm for
/// the main window's sky view), so this file comes into the test build with them.
/// </summary>
public class SurveyImageTests
{
	[Fact]
	public void FitsImageReadsItsCentreAndScaleFromTheHeaderCards()
	{
		// 100 x 50 pixels of 0.01 x 0.02 degrees; the reference pixel (40, 20) is at RA 150, Dec -30,
		// so the middle (50, 25) is 10 pixels east and 5 north of it.
		string file = FitsTests.WriteFits(new[]
		{
			"SIMPLE  =                    T",
			"BITPIX  =                    8",
			"NAXIS   =                    2",
			"NAXIS1  =                  100",
			"NAXIS2  =                   50",
			"CRPIX1  =                 40.0",
			"CRPIX2  =                 20.0",
			"CRVAL1  =                150.0",
			"CRVAL2  =                -30.0",
			"CDELT1  =                -0.01",
			"CDELT2  =                 0.02",
			"CROTA2  =                 12.5",
		}, new byte[100 * 50]);
		try
		{
			FitsImage image = new FitsImage(file);
			Assert.Equal(new[] { 100, 50 }, new[] { image.WidthPixels, image.HeightPixels });
			Assert.Equal(150.1, image.Center.Alpha, 9);
			Assert.Equal(-29.9, image.Center.Delta, 9);
			Assert.Equal(1.0, image.WidthDegrees, 9);
			Assert.Equal(1.0, image.HeightDegrees, 9);
			Assert.Equal(12.5, image.Rotation);
			Assert.True(image.CenterSet);
			Assert.False(new FitsImage(file, false).CenterSet);
		}
		finally
		{
			File.Delete(file);
		}
	}

	[Fact]
	public void GetImageNamesFindsImagesNearAPointAndNotFarOnes()
	{
		TestProgram.Start();
		FitsImage north = AddImage("north.fits", 10.0, 20.0);
		FitsImage south = AddImage("south.fits", 10.0, -20.0);
		FitsImage far = AddImage("far.fits", 100.0, 20.0);
		try
		{
			Assert.Equal(new[] { "north.fits" }, DssImages.GetImageNames(new CrdsEquatorial(10.5, 20.5), 1.0));
			Assert.Equal(new[] { "south.fits" }, DssImages.GetImageNames(new CrdsEquatorial(10.5, -20.5), 1.0));
			Assert.Equal(new[] { "far.fits" }, DssImages.GetImageNames(new CrdsEquatorial(100.0, 21.0), 1.0));
		}
		finally
		{
			DssImages.GetPages().Clear();
		}
	}

	private static FitsImage AddImage(string path, double alpha, double delta)
	{
		FitsImage image = new FitsImage(path);
		image.Center = new CrdsEquatorial(alpha, delta);
		image.WidthDegrees = image.HeightDegrees = 0.5;
		DssImages.GetPages().Add(image);
		return image;
	}

	[Fact]
	public void ImageListShowsEachImageOnceWhenFilledAgain()
	{
		TestProgram.Start();
		string file = Path.GetTempFileName();
		FitsImage image = AddImage(file, 10.0, 20.0);
		image.CenterSet = true;
		try
		{
			using (ImageListForm form = new ImageListForm())
			{
				typeof(ImageListForm).GetMethod("FillList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
				ListView list = (ListView)form.Controls.Find("lvFilesList", false).Single();
				ListViewItem item = Assert.Single(list.Items.Cast<ListViewItem>());
				Assert.True(item.Checked);
				Assert.Equal(Path.GetFileName(file), item.Text);
			}
		}
		finally
		{
			DssImages.GetPages().Clear();
			File.Delete(file);
		}
	}

	[Fact]
	public void PreviewCacheMakesAPngOfAFitsFileWhenItsTurnComes()
	{
		TestProgram.Start();
		string file = FitsTests.WriteFits(new[]
		{
			"SIMPLE  =                    T",
			"BITPIX  =                  -32",
			"NAXIS   =                    2",
			"NAXIS1  =                    3",
			"NAXIS2  =                    2",
		}, new float[] { 0.5f, -1.25f, 3f, 1f, 0f, 2f }.SelectMany(v => BitConverter.GetBytes(v).Reverse()).ToArray());
		bool ready = false;
		EventHandler onReady = (s, e) => ready = true;
		FitsPreviewCache.AddConversionCompleted(onReady);
		try
		{
			Assert.Null(FitsPreviewCache.GetCachedImage(file));
			for (int i = 0; i < 200 && !ready; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			FitsImage preview = FitsPreviewCache.GetCachedImage(file);
			using (Bitmap png = new Bitmap(preview.PathToFile))
				Assert.Equal(new Size(3, 2), png.Size);
		}
		finally
		{
			FitsPreviewCache.RemoveConversionCompleted(onReady);
			File.Delete(file);
		}
	}
}
