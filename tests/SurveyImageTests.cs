/*
 * Tests reading a FITS header into a FitsImage, finding registered survey images near a sky
 * position through DssImages, and turning a FITS file into a PNG preview through FitsPreviewCache.
 * WriteFits builds each FITS file as a temporary file, and the tests delete it in finally. The
 * last two tests call TestProgram.Start first, because they use shared application state. AddImage
 * puts images into the shared DssImages list, so the test that uses it clears that list
 * afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SelraVia.Core.Coordinates;
using Xunit;

public class SurveyImageTests
{
	/// <summary>Writes a FITS file: 80-character cards, END, blank-padded to 2880 bytes, then the big-endian data zero-padded.</summary>
	private static string WriteFits(string[] cards, byte[] data)
	{
		string file = Path.GetTempFileName();
		StringBuilder header = new StringBuilder();
		foreach (string card in cards.Concat(new[] { "END" }))
			header.Append(card.PadRight(80));
		// FITS header records are 2880 bytes long, which is 36 cards of 80 characters, so the
		// header is padded with spaces to the next whole record.
		while (header.Length % 2880 != 0)
			header.Append(' ');
		// The data is rounded up to whole records: 60 bytes give (60 + 2879) / 2880 * 2880 = 2880,
		// and empty data gives 0.
		byte[] padded = new byte[(data.Length + 2879) / 2880 * 2880];
		data.CopyTo(padded, 0);
		File.WriteAllBytes(file, Encoding.ASCII.GetBytes(header.ToString()).Concat(padded).ToArray());
		return file;
	}

	[Fact]
	public void FitsImageReadsItsCentreAndScaleFromTheHeaderCards()
	{
		// 10 x 6 pixels of 1 x 2 degrees; the reference pixel (2, 1) is at RA 150, Dec -30, and the
		// middle (5, 3) is 3 pixels right of it and 2 up. RA runs reversed (CDELT1 -1), so the middle
		// is at RA 147, Dec -26. The values are whole numbers: cards are read with
		// SkyModel.InvariantFormat, whose decimal separator is a hidden value.
		string file = WriteFits(new[]
		{
			"SIMPLE  =                    T",
			"BITPIX  =                    8",
			"NAXIS   =                    2",
			"NAXIS1  =                   10",
			"NAXIS2  =                    6",
			"CRPIX1  =                    2",
			"CRPIX2  =                    1",
			"CRVAL1  =                  150",
			"CRVAL2  =                  -30",
			"CDELT1  =                   -1",
			"CDELT2  =                    2",
			"CROTA2  =                   12",
		}, new byte[10 * 6]);
		try
		{
			FitsImage image = new FitsImage(file);
			Assert.Equal(new[] { 10, 6 }, new[] { image.WidthPixels, image.HeightPixels });
			// The size in degrees is the pixel count times the absolute step: 10 × 1 = 10 and 6 ×
			// 2 = 12. The rotation is taken from CROTA2.
			Assert.Equal(new[] { 147.0, -26.0, 10.0, 12.0, 12.0 },
				new[] { image.Center.Alpha, image.Center.Delta, image.WidthDegrees, image.HeightDegrees, image.Rotation });
			Assert.True(image.CenterSet);
			// The same file opened with false as its second argument must report CenterSet as
			// false.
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
		AddImage("zero.fits", 359.9, 20.0);
		try
		{
			// A 1-degree radius around (10.5, 20.5) takes in north.fits but not south.fits, which
			// lies about 40 degrees away in declination.
			Assert.Equal(new[] { "north.fits" }, DssImages.GetImageNames(new CrdsEquatorial(10.5, 20.5), 1.0));
			Assert.Equal(new[] { "south.fits" }, DssImages.GetImageNames(new CrdsEquatorial(10.5, -20.5), 1.0));
			Assert.Equal(new[] { "far.fits" }, DssImages.GetImageNames(new CrdsEquatorial(100.0, 21.0), 1.0));
			// Across 0/360 degrees (the position moves back about 0.35 degrees to J2000).
			Assert.Equal(new[] { "zero.fits" }, DssImages.GetImageNames(new CrdsEquatorial(1.0, 20.0), 1.0));
		}
		finally
		{
			// The image list is shared by all tests, so it is emptied here, and the four images
			// added above cannot affect other tests.
			DssImages.GetImages().Clear();
		}
	}

	internal static FitsImage AddImage(string path, double alpha, double delta)
	{
		FitsImage image = new FitsImage(path);
		image.Center = new CrdsEquatorial(alpha, delta);
		image.WidthDegrees = image.HeightDegrees = 0.5;
		DssImages.GetImages().Add(image);
		return image;
	}

	/// <summary>Float and 32-bit integer data without DATAMIN/DATAMAX.</summary>
	[Theory]
	[InlineData(-32)]
	[InlineData(32)]
	public void PreviewCacheMakesAPngOfAFitsFileWhenItsTurnComes(int bitpix)
	{
		TestProgram.Start();
		float[] pixels = { 0.5f, -1.25f, 3f, 1f, 0f, 2f };
		string file = WriteFits(new[]
		{
			"SIMPLE  =                    T",
			"BITPIX  = " + bitpix.ToString().PadLeft(20),
			"NAXIS   =                    2",
			"NAXIS1  =                    3",
			"NAXIS2  =                    2",
		}, pixels.SelectMany(v => (bitpix == 32 ? BitConverter.GetBytes((int)v) : BitConverter.GetBytes(v)).Reverse()).ToArray());
		bool ready = false;
		EventHandler onReady = (s, e) => ready = true;
		// The handler is attached before the first lookup, so a conversion that finishes quickly
		// is still seen.
		FitsPreviewCache.AddConversionCompleted(onReady);
		try
		{
			Assert.Null(FitsPreviewCache.GetCachedImage(file));
			// This waits at most 200 × 10 ms, about 2 seconds, and pumps window messages while it
			// waits.
			for (int i = 0; i < 200 && !ready; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			FitsImage preview = FitsPreviewCache.GetCachedImage(file);
			using (Bitmap png = new Bitmap(preview.PreviewPath))
				Assert.Equal(new Size(3, 2), png.Size);
		}
		finally
		{
			FitsPreviewCache.RemoveConversionCompleted(onReady);
			File.Delete(file);
		}
	}
}
