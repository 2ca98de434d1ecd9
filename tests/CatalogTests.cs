using System;
using System.IO;
using System.Linq;
using System.Text;
using SelraVia.Core.Catalogs;
using SelraVia.Core.Coordinates;
using Xunit;

public class CatalogTests
{
	/// <summary>
	/// A report in CatalogReader's layout: each section heading (hidden, so its placeholder) is
	/// followed by a column header line, then data lines with single spaces.
	/// </summary>
	private static string WriteReport(bool withBodies)
	{
		string file = Path.GetTempFileName();
		string text =
			"before any heading\n" +
			StringResources.Lookup(-53493738) + "\ncolumns\n" +
			"7 N12E34 5 6 abc 2 3 Note\n" +
			"8 S05W10 1 1 xyz 0 4 Other\n\n" +
			StringResources.Lookup(-53493735) + "\ncolumns\n" +
			"21 S45E07 9\n";
		if (withBodies)
			text += StringResources.Lookup(-53493533) + "\ncolumns\n" + "31 S07 4\n";
		File.WriteAllText(file, text);
		return file;
	}

	[Fact]
	public void CatalogReaderReadsTheThreeSectionsAndRejectsAReportWithoutTheThird()
	{
		string file = WriteReport(true);
		string shortFile = WriteReport(false);
		try
		{
			CatalogReader report = new CatalogReader(file);
			Assert.Equal(2, report.Stars.Count);
			CatalogEntry entry = report.Stars[0];
			Assert.Equal(7, entry.Identifier);
			Assert.Equal(12, entry.Position.Latitude);
			Assert.Equal(34, entry.Position.Longitude);
			Assert.Equal(new object[] { 5, 6, "abc", 2, 3, "note" },
				new object[] { entry.GroupId, entry.SourceId, entry.Flags, entry.Rank, entry.Points, entry.Remark });
			Assert.Equal(-5, report.Stars[1].Position.Latitude);
			Assert.Equal(-10, report.Stars[1].Position.Longitude);
			Assert.Equal(20 + 3 + 4, report.ComputeScore());

			CatalogPoint point = Assert.Single(report.Markers);
			Assert.Equal(new object[] { 21, -45.0, 7.0, 9 }, new object[] { point.Number, point.Position.Latitude, point.Position.Longitude, point.Size });

			BodyRecord body = Assert.Single(report.Bodies);
			Assert.Equal(new[] { 31, -7, 4 }, new[] { body.Number, body.Latitude, body.Value });

			Assert.ThrowsAny<Exception>(() => new CatalogReader(shortFile));
		}
		finally
		{
			File.Delete(file);
			File.Delete(shortFile);
		}
	}

	private static string NewFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		return dir;
	}

	/// <summary>
	/// SAO layout: index lines raZone;decZone;first;last (0-based, last exclusive), 22-byte records
	/// (RA hours, Dec, two proper motions, magnitude, two spectral letters). Polaris is SAO 308
	/// (B1950 1h48m48.79s +89 01 43.7, 2.1 mag, F8), so record 307, in the box RA 15..30, Dec 80..90.
	/// The data file is held open by another reader while the index loads.
	/// </summary>
	[Fact]
	public void SaoCatalogFindsAStarByZoneAndByNumber()
	{
		string dir = NewFolder();
		string dataFile = Path.Combine(dir, StringResources.Lookup(-53492630));
		try
		{
			using (BinaryWriter data = new BinaryWriter(File.Create(dataFile)))
				for (int n = 1; n <= 310; n++)
				{
					bool polaris = n == 308;
					data.Write(polaris ? 1.813552f : 5f);
					data.Write(polaris ? 89.02882f : 5f);
					data.Write(0f);
					data.Write(0f);
					data.Write(polaris ? 2.1f : 9f);
					data.Write(Encoding.ASCII.GetBytes(polaris ? "F8" : "A0"));
				}
			File.WriteAllLines(Path.Combine(dir, StringResources.Lookup(-53492635)), new[] { "5;9;0;300", "1;17;300;310" });
			using (new FileStream(dataFile, FileMode.Open, FileAccess.Read, FileShare.Read))
				Assert.True(SaoCatalog.LoadIndex(dir + Path.DirectorySeparatorChar));

			var zone = SaoCatalog.FindStars(new CrdsEquatorial(27.0, 89.5), 0);
			Assert.Equal(Enumerable.Range(301, 10).Select(n => (long)n), zone.Select(s => s.StarId));
			SAOStar polarisStar = SaoCatalog.GetStarById(308).Single();
			Assert.Equal(27.2033, polarisStar.Equatorial0.Alpha, 4);
			Assert.Equal(89.0288, polarisStar.Equatorial0.Delta, 4);
			Assert.Equal(2.1f, polarisStar.Magnitude);
			Assert.Equal("F8", polarisStar.SpType);
			Assert.Equal("F8", zone.Single(s => s.StarId == 308).SpType);
			Assert.Empty(SaoCatalog.GetStarById(258997));
		}
		finally
		{
			Directory.Delete(dir, true);
		}
	}

	/// <summary>
	/// Tycho-2 layout: ZoneIndex.txt line n is region n (firstId;lastId;minRA;maxRA;minDec;maxDec),
	/// TycDat0.img holds 33-byte records. Polaris is TYC 4628-237-1 (J2000 37.9545 +89.2641), so
	/// the index runs to region 4628; region 1 holds a star near RA 3, Dec 3.
	/// </summary>
	[Fact]
	public void Tycho2CatalogFindsAStarByRegionAndByNumber()
	{
		string dir = NewFolder();
		try
		{
			string[] index = Enumerable.Repeat("1;1;0;0;-91;-91", 4628).ToArray();
			index[0] = "1;2;0.0;7.5;0.0;7.5";
			index[4627] = "2;4;0.0;360.0;88.125;90.0";
			File.WriteAllLines(Path.Combine(dir, "ZoneIndex.txt"), index);
			using (BinaryWriter data = new BinaryWriter(File.Create(Path.Combine(dir, "TycDat0.img"))))
			{
				WriteTycho(data, 1, 1, '1', 3.0, 3.0, 9.5f);
				WriteTycho(data, 4628, 237, '1', 37.95454, 89.26411, 2.08f);
				WriteTycho(data, 4628, 1, '1', 10.0, 89.5, 9.8f);
			}
			Assert.True(Tycho2Catalog.LoadIndex(dir));

			var near = Tycho2Catalog.FindNearby(new CrdsEquatorial(37.95, 89.26), 1.0);
			Assert.Equal(new long[] { 2, 3 }, near.Select(s => s.StarId));
			Tycho2Star polaris = Tycho2Catalog.GetFilteredStars(4628, 237, '1').Single();
			Assert.Equal(new object[] { (short)4628, (short)237, '1', 2.08f }, new object[] { polaris.Tyc1, polaris.Tyc2, polaris.Tyc3, polaris.Magnitude });
			Assert.Equal(37.95454, polaris.Equatorial0.Alpha, 5);
			Assert.Equal(89.26411, polaris.Equatorial0.Delta, 5);
			Assert.Empty(Tycho2Catalog.GetFilteredStars(4628, 237, '2'));
			Assert.Equal(2, Tycho2Catalog.GetFilteredStars(4628, 0, '0').Count);
			Assert.Equal(3.0, Tycho2Catalog.GetFilteredStars(1, 1, '0').Single().Equatorial0.Alpha);
		}
		finally
		{
			Directory.Delete(dir, true);
		}
	}

	private static void WriteTycho(BinaryWriter data, short tyc1, short tyc2, char tyc3, double ra, double dec, float magnitude)
	{
		data.Write(tyc1);
		data.Write(tyc2);
		data.Write((byte)tyc3);
		data.Write(ra);
		data.Write(dec);
		data.Write(0f);
		data.Write(0f);
		data.Write(magnitude);
	}
}
