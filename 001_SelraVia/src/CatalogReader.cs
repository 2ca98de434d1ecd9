/*
 * Parses a sectioned text catalog into three lists in a single pass inside the constructor:
 * numbered entries with position and scoring fields, positional markers, and bodies with a
 * latitude and a value. A header line switches the current section, and the line after it is
 * skipped. Every later line is parsed by that section's rules until the next header. ComputeScore
 * then works from the first list only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

public sealed class CatalogReader
{
	public List<CatalogEntry> Stars = new List<CatalogEntry>();
	public List<CatalogPoint> Markers = new List<CatalogPoint>();
	public List<BodyRecord> Bodies = new List<BodyRecord>();

	public CatalogReader(string path)
	{
		// Read from memory, so the file is closed on every path, a parse error too, and the next
		// download can overwrite it.
		StreamReader reader = new StreamReader(new MemoryStream(File.ReadAllBytes(path)));
		string line = string.Empty;
		int section = 0;
		Regex cleanup = new Regex(StringResources.Lookup(-53493697), RegexOptions.None);
		CatalogEntry entry = default(CatalogEntry);
		CatalogPoint point = default(CatalogPoint);

		while (!reader.EndOfStream)
		{
			line = reader.ReadLine().Trim();
			line = cleanup.Replace(line, StringResources.Lookup(-53520415));

			if (line.Length == 0 || line.ToLower().StartsWith(StringResources.Lookup(-53493747)) || line.StartsWith(StringResources.Lookup(-53536874)) || line.StartsWith(StringResources.Lookup(-53515954)))
				continue;

			if (line.StartsWith(StringResources.Lookup(-53493738)))
			{
				// Skip the column header line
				reader.ReadLine();
				section = 1;
			}
			else if (line.StartsWith(StringResources.Lookup(-53493735)))
			{
				reader.ReadLine();
				section = 2;
			}
			else if (line.StartsWith(StringResources.Lookup(-53493533)))
			{
				reader.ReadLine();
				section = 3;
			}
			else
			{
				// Lines that come before the first header fall through here with section 0 and are
				// dropped.
				if (section == 1)
				{
					string[] parts = line.Split(' ');
					entry.Identifier = Convert.ToInt32(parts[0].Trim());
					// The position token holds a hemisphere letter and two digits for each axis,
					// so N12E34 gives 12 and 34 while S05W10 gives -5 and -10.
					entry.Position.Latitude = Convert.ToInt32(parts[1].Substring(1, 2)) * (parts[1][0] == 'S' ? -1 : 1);
					entry.Position.Longitude = Convert.ToInt32(parts[1].Substring(4, 2)) * (parts[1][3] == 'W' ? -1 : 1);
					entry.GroupId = Convert.ToInt32(parts[2].Trim());
					entry.SourceId = Convert.ToInt32(parts[3].Trim());
					entry.Flags = parts[4].Trim();
					entry.Rank = Convert.ToInt32(parts[5].Trim());
					entry.Points = Convert.ToInt32(parts[6].Trim());
					entry.Remark = parts[7].Trim().ToLower();
					Stars.Add(entry);
				}

				if (section == 2)
				{
					string[] parts = line.Split(' ');
					point.Number = Convert.ToInt32(parts[0].Trim());
					point.Position.Latitude = Convert.ToInt32(parts[1].Substring(1, 2)) * (parts[1][0] == 'S' ? -1 : 1);
					point.Position.Longitude = Convert.ToInt32(parts[1].Substring(4, 2)) * (parts[1][3] == 'W' ? -1 : 1);
					point.Size = Convert.ToInt32(parts[2].Trim());
					Markers.Add(point);
				}

				if (section == 3)
				{
					string[] parts = line.Split(' ');
					BodyRecord body = default(BodyRecord);
					body.Number = Convert.ToInt32(parts[0].Trim());
					body.Latitude = Convert.ToInt32(parts[1].Substring(1, 2)) * (parts[1][0] == 'S' ? -1 : 1);
					body.Value = Convert.ToInt32(parts[2].Trim());
					Bodies.Add(body);
				}
			}
		}
		reader.Close();

		// The file is rejected if the third section header never appeared, even when the earlier
		// sections were read.
		if (section != 3)
		{
			throw new Exception(StringResources.Lookup(-53493515));
		}
	}

	public int ComputeScore()
	{
		int count = Stars.Count;
		int sum = 0;
		foreach (CatalogEntry star in Stars)
		{
			sum += star.Points;
		}
		// Each entry is worth 10 plus its Points: three entries with 2, 5 and 0 points give 30 + 7
		// = 37.
		return 10 * count + sum;
	}
}
