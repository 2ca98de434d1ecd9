/*
 * Reads star records from a catalogue held in two files. One is a semicolon-separated text index
 * that splits the sky into zones of 15° in RA by 10° in Dec, each with a range of record numbers.
 * The other is a binary data file of fixed 22-byte records. LoadIndex must run first: it fills the
 * shared zone list and opens the data reader, which stays open for later reads. FindStars picks
 * the zones near a position and reads all their records, while ReadStar and GetStarById seek
 * straight to one record by its 1-based number.
 */
using System;
using System.Linq;

public static class SaoCatalog
{
    private static System.IO.BinaryReader dataReader;
    private static System.Collections.Generic.List<ZoneRange> zones
        = new System.Collections.Generic.List<ZoneRange>();
    private static System.Globalization.NumberFormatInfo numberFormat
        = new System.Globalization.NumberFormatInfo();

    public static bool LoadIndex(string path)
    {
        // Trailing backslashes are trimmed, so a path given with or without a final backslash
        // yields the same file names.
        string indexFileName = path.TrimEnd('\\') + StringResources.Lookup(-53492635);
        string dataFileName = path.TrimEnd('\\') + StringResources.Lookup(-53492630);

        System.IO.StreamReader file = null;
        try
        {
            file = new System.IO.StreamReader(indexFileName);
            while (!file.EndOfStream)
            {
                string line = file.ReadLine();
                string[] record = line.Split(';');

                var loc = new ZoneRange();

                // Each index line reads RA zone; Dec zone; first record; last record. RA zone 3
                // spans 45 to 60 degrees, and Dec zone 5 gives 5*10-90 = -40 up to -30.
                loc.MinRa = Convert.ToInt32(record[0].Trim()) * 15; 
                loc.MaxRa = loc.MinRa + 15;
                loc.MinDec = Convert.ToInt32(record[1].Trim()) * 10-90; 
                loc.MaxDec = loc.MinDec + 10;
                // Both record numbers gain one to become 1-based, which is what the seeks in
                // ReadZone and ReadStar expect.
                loc.FirstIndex = Convert.ToInt64(record[2].Trim()) + 1; 
                loc.LastIndex = Convert.ToInt64(record[3].Trim()) + 1; 

                zones.Add(loc);
            }
            file.Close();

            dataReader = new System.IO.BinaryReader(System.IO.File.Open(dataFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read));

            return true;
        }
        catch
        {
            // Any parse or open error lands here. Zones read before it stay in the list, and if
            // the failure came before the data file was opened on a first load, the reader stays
            // null and IsLoaded reports false.
            if (file != null)
                file.Close();
            return false;
        }
    }

    public static bool IsLoaded()
        => dataReader != null;

    /// <summary>
    /// Gathers every star in each zone whose box, widened by the radius, holds the centre, also
    /// across 0/360 degrees of RA. The radius is taken as arc-seconds with a floor of 15, so 15
    /// widens each edge by 15/3600 degrees.
    /// </summary>
    public static System.Collections.Generic.List<SelraVia.Core.Catalogs.SAOStar> FindStars(
        SelraVia.Core.Coordinates.CrdsEquatorial center,
        double radius)
    {
        double searchRadius = Math.Max(radius, 15d);

        // The first RA pair is the plain widened test, and the other two catch the wrap. With RA
        // 359.999 and a radius of 15 arc-seconds (0.0042 degrees), the zone starting at 0 passes
        // because 0 - 0.0042 <= 359.999 - 360.
        var regions
            = zones.Where(region =>
                        ((region.MinRa - searchRadius / 3600 <= center.Alpha)
                         && (region.MaxRa + searchRadius / 3600 >= center.Alpha)
                         || (region.MinRa - searchRadius / 3600 <= center.Alpha - 360)
                         || (region.MaxRa + searchRadius / 3600 >= center.Alpha + 360))
                        && ((region.MinDec - searchRadius / 3600 <= center.Delta)
                         && (region.MaxDec + searchRadius / 3600 >= center.Delta)));

        var areaStars = new System.Collections.Generic.List<SelraVia.Core.Catalogs.SAOStar>();

        foreach (var region in regions)
            areaStars.AddRange(ReadZone(region));

        return areaStars;
    }

    private static System.Collections.Generic.List<SelraVia.Core.Catalogs.SAOStar> ReadZone(ZoneRange zone)
    {
        // Record n starts at 22*(n-1). LastIndex is exclusive: FirstIndex 1 and LastIndex 101 read
        // 100 records in one block. Every read seeks first, so it does not depend on where an
        // earlier read left the shared stream.
        dataReader.BaseStream.Seek(22 * (zone.FirstIndex - 1), System.IO.SeekOrigin.Begin);
        int starCount = (int)(zone.LastIndex - zone.FirstIndex);

        var starList
            = new System.Collections.Generic.List<SelraVia.Core.Catalogs.SAOStar>();

        byte[] record = dataReader.ReadBytes(22 * starCount);
        for (int i = 0; i < starCount; ++i)
        {
            SelraVia.Core.Catalogs.SAOStar star
                = ReadRecord(record, i * 22, zone.FirstIndex + i);
            starList.Add(star);
        }

        return starList;
    }

    /// <summary>
    /// Layout from offset: five 4-byte floats (RA in hours, declination, the two proper motions,
    /// magnitude), then two bytes taken as one char each to form the spectral type. RA is
    /// multiplied by 15, so 2.5 hours becomes 37.5 degrees.
    /// </summary>
    private static SelraVia.Core.Catalogs.SAOStar ReadRecord(byte[] data,
                                        int offset,
                                        long starId)
    {
        var star = new SelraVia.Core.Catalogs.SAOStar();

        star.Equatorial0.Alpha
            = System.BitConverter.ToSingle(data, offset) * 15d;
            star.Equatorial0.Delta
            = System.BitConverter.ToSingle(data, offset + 4);

        star.ProperMotion.Alpha
            = System.BitConverter.ToSingle(data, offset + 8);
            star.ProperMotion.Delta
            = System.BitConverter.ToSingle(data, offset + 12);

        star.Magnitude = System.BitConverter.ToSingle(data, offset + 16);
        star.SpType= string.Concat(new string((char)data[offset + 20], 1), new string((char)data[offset + 21], 1));

        star.StarId = starId;

        return star;
    }

    public static SelraVia.Core.Catalogs.SAOStar ReadStar(long starId)
    {
        // No range check here; GetStarById guards the id and returns an empty list outside 1 to
        // 258996.
        dataReader.BaseStream.Seek(22 * (starId - 1), System.IO.SeekOrigin.Begin);
        byte[] record = dataReader.ReadBytes(22);

        return ReadRecord(record, 0, starId);
    }

    public static System.Collections.Generic.List<SelraVia.Core.Catalogs.SAOStar> GetStarById(long starId)
    {
        var starList
            = new System.Collections.Generic.List<SelraVia.Core.Catalogs.SAOStar>();

        if (starId >= 1L && starId <= 258996L)
            starList.Add(ReadStar(starId));

        return starList;
    }

    /// <summary>
    /// One index line: zone bounds in degrees and a record range, with FirstIndex inclusive and
    /// LastIndex exclusive.
    /// </summary>
    private sealed class ZoneRange
    {
        public long FirstIndex;
        public long LastIndex;
        public float MinRa;
        public float MaxRa;
        public float MinDec;
        public float MaxDec;
    }
}
