using System;
using System.IO;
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
}
