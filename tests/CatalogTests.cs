using System;
using System.IO;
using System.Linq;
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
	public void CatalogReaderReadsTheThreeSectionsAndRejectsABrokenReport()
	{
		string file = WriteReport(true);
		string shortFile = WriteReport(false);
		try
		{
			CatalogReader report = new CatalogReader(file);
			// The file is closed once read, so the next download can overwrite it.
			File.WriteAllText(file, string.Empty);
			Assert.Equal(2, report.Stars.Count);
			CatalogEntry entry = report.Stars[0];
			Assert.Equal(7, entry.Identifier);
			Assert.Equal(12, entry.Position.Latitude);
			Assert.Equal(34, entry.Position.Longitude);
			Assert.Equal(new object[] { 5, 6, "abc", 2, 3, "note" },
				new object[] { entry.GroupId, entry.SourceId, entry.Flags, entry.Rank, entry.Points, entry.Remark });
			Assert.Equal(-5, report.Stars[1].Position.Latitude);
			Assert.Equal(-10, report.Stars[1].Position.Longitude);
			Assert.Equal(string.Format("[{0:N2}°S, {1:N2}°W]", 5, 10), report.Stars[1].Position.ToString());
			Assert.Equal(20 + 3 + 4, report.ComputeScore());

			CatalogPoint point = Assert.Single(report.Markers);
			Assert.Equal(new object[] { 21, -45.0, 7.0, 9 }, new object[] { point.Number, point.Position.Latitude, point.Position.Longitude, point.Size });

			BodyRecord body = Assert.Single(report.Bodies);
			Assert.Equal(new[] { 31, -7, 4 }, new[] { body.Number, body.Latitude, body.Value });

			Assert.ThrowsAny<Exception>(() => new CatalogReader(shortFile));
			File.WriteAllText(shortFile, StringResources.Lookup(-53493738) + "\ncolumns\n7 N1xE30 5 6 abc 2 3 Note\n");
			Assert.ThrowsAny<Exception>(() => new CatalogReader(shortFile));
			// Closed after a bad position too.
			File.WriteAllText(shortFile, string.Empty);
		}
		finally
		{
			File.Delete(file);
			File.Delete(shortFile);
		}
	}

	private static string DataFolder()
	{
		TestProgram.Start();
		return AppContext.ApplicationDirectory + "Data" + Path.DirectorySeparatorChar;
	}

	/// <summary>
	/// Loads the shipped SAO files once for every test (a second load would list each zone twice),
	/// while another reader holds the data file open.
	/// </summary>
	internal static void LoadSao()
	{
		if (SaoCatalog.IsLoaded())
			return;
		string prefix = DataFolder() + "SAO";
		using (new FileStream(prefix + StringResources.Lookup(-53492630), FileMode.Open, FileAccess.Read, FileShare.Read))
			Assert.True(SaoCatalog.LoadIndex(prefix));
	}

	internal static void LoadTycho2()
	{
		if (!Tycho2Catalog.IsLoaded())
			Assert.True(Tycho2Catalog.LoadIndex(DataFolder() + "Tycho2"));
	}

	/// <summary>
	/// The shipped SAO files: Polaris is SAO 308 (B1950 1h48m55s +89 01 43, 2.02 mag, F7), the one
	/// star of the zone RA 15..30, Dec 80..90. Another reader holds the data file open while the
	/// index loads.
	/// </summary>
	[Fact]
	public void SaoCatalogFindsAShippedStarByZoneAndByNumber()
	{
		LoadSao();
		SAOStar polaris = SaoCatalog.FindStars(new CrdsEquatorial(27.0, 89.5), 0).Single();
		Assert.Equal(308, polaris.StarId);
		Assert.Equal(27.2301, polaris.Equatorial0.Alpha, 4);
		Assert.Equal(89.0287, polaris.Equatorial0.Delta, 4);
		Assert.Equal(2.02f, polaris.Magnitude);
		Assert.Empty(SaoCatalog.FindStars(new CrdsEquatorial(100.0, 0.0), 0));
		Assert.Equal("F7", SaoCatalog.GetStarById(308).Single().SpType);
		Assert.Empty(SaoCatalog.GetStarById(258997));
	}

	/// <summary>
	/// The shipped Tycho-2 files: Betelgeuse is TYC 129-1873-1 (J2000 88.7929 +7.4070) and Procyon
	/// TYC 187-2184-1 (114.8272 +5.2275), each alone in its region.
	/// </summary>
	[Fact]
	public void Tycho2CatalogFindsAShippedStarByRegionAndByNumber()
	{
		LoadTycho2();
		Tycho2Star betelgeuse = Tycho2Catalog.FindNearby(new CrdsEquatorial(88.5, 7.5), 1.0).Single();
		Assert.Equal(new object[] { (short)129, (short)1873, '1', 0.57f }, new object[] { betelgeuse.Tyc1, betelgeuse.Tyc2, betelgeuse.Tyc3, betelgeuse.Magnitude });
		Assert.Equal(88.7929, betelgeuse.Equatorial0.Alpha, 4);
		Assert.Equal(7.4070, betelgeuse.Equatorial0.Delta, 4);

		Tycho2Star procyon = Tycho2Catalog.GetFilteredStars(187, 2184, '1').Single();
		Assert.Equal(114.8272, procyon.Equatorial0.Alpha, 4);
		Assert.Equal(2, procyon.StarId);
		Assert.Single(Tycho2Catalog.GetFilteredStars(187, 0, '0'));
		Assert.Empty(Tycho2Catalog.GetFilteredStars(187, 2184, '2'));
		Assert.Empty(Tycho2Catalog.GetFilteredStars(130, 0, '0'));
	}
}
