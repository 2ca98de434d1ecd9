using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using nom.tam.fits;
using Xunit;

public class FitsTests
{
	/// <summary>Writes a FITS file: 80-character cards, END, blank-padded to 2880 bytes, then the big-endian data zero-padded.</summary>
	internal static string WriteFits(string[] cards, byte[] data)
	{
		string file = Path.GetTempFileName();
		StringBuilder header = new StringBuilder();
		foreach (string card in cards.Concat(new[] { "END" }))
			header.Append(card.PadRight(80));
		while (header.Length % 2880 != 0)
			header.Append(' ');
		byte[] padded = new byte[(data.Length + 2879) / 2880 * 2880];
		data.CopyTo(padded, 0);
		File.WriteAllBytes(file, Encoding.ASCII.GetBytes(header.ToString()).Concat(padded).ToArray());
		return file;
	}

	private static byte[] BigEndian(IEnumerable<byte[]> values)
	{
		return values.SelectMany(v => BitConverter.IsLittleEndian ? v.Reverse() : v).ToArray();
	}

	[Fact]
	public void SixteenBitAndFloatImagesGiveSizeHeaderValuesAndPixels()
	{
		string file16 = WriteFits(new[]
		{
			"SIMPLE  =                    T",
			"BITPIX  =                   16",
			"NAXIS   =                    2",
			"NAXIS1  =                    3 / width",
			"NAXIS2  =                    2",
			"OBJECT  = 'M 31 ''core'''        / a quoted string",
			"CRVAL1  =           10.6847083 / RA of the reference pixel",
			"DATAMIN =                 -300",
			"DATAMAX =                 1000",
		}, BigEndian(new short[] { 1, -300, 258, 1000, 0, -1 }.Select(v => BitConverter.GetBytes(v))));
		string file32 = WriteFits(new[]
		{
			"SIMPLE  =                    T",
			"BITPIX  =                  -32",
			"NAXIS   =                    2",
			"NAXIS1  =                    2",
			"NAXIS2  =                    2",
		}, BigEndian(new float[] { 0.5f, -1.25f, 3e10f, 0f }.Select(v => BitConverter.GetBytes(v))));
		try
		{
			ImageHDU image = (ImageHDU)new Fits(file16).ReadHDU();
			Assert.Equal(new[] { 3, 2 }, image.Axes);
			Assert.Equal("16", image.Header.FindCard("BITPIX").Value);
			Assert.Equal("M 31 'core'", image.Header.FindCard("OBJECT").Value);
			Assert.Equal("10.6847083", image.Header.FindCard("CRVAL1").Value);
			Assert.Null(image.Header.FindCard("CDELT1"));
			Assert.Equal(-300.0, image.MinimumValue);
			Assert.Equal(1000.0, image.MaximumValue);
			Array[] rows = (Array[])image.Tiler.CompleteImage;
			Assert.Equal(new short[] { 1, -300, 258 }, (short[])rows[0]);
			Assert.Equal(new short[] { 1000, 0, -1 }, (short[])rows[1]);

			image = (ImageHDU)new Fits(file32).ReadHDU();
			Assert.Equal(new[] { 2, 2 }, image.Axes);
			Assert.Equal(0.0, image.MaximumValue);
			rows = (Array[])image.Tiler.CompleteImage;
			Assert.Equal(new float[] { 0.5f, -1.25f }, (float[])rows[0]);
			Assert.Equal(new float[] { 3e10f, 0f }, (float[])rows[1]);
		}
		finally
		{
			File.Delete(file16);
			File.Delete(file32);
		}
	}
}
