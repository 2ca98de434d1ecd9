using System.IO;
using System.Collections.Generic;
using System;
using System.Globalization;

using SelraVia.Core.Coordinates;
using SelraVia.Core.Catalogs;
using System.Linq;

// Класс для доступа к данным каталога Tycho-2 (в бинарном формате)
public static class Tycho2Catalog
{
    /// <summary>
    /// Stays null until LoadIndex opens the data file. IsLoaded and every read depend on that.
    /// </summary>
    private static BinaryReader catalogReader = null;

    // Массив указателей на регионы каталога
    private static List<ZoneEntry> zones = new List<ZoneEntry>();

    // Формат чисел в индексном файле
    private static NumberFormatInfo numberFormat = new NumberFormatInfo();

    /// <summary>
    /// Инициализация каталога Tycho-2
    /// </summary>
    /// <param name="dataDir">Путь к подкаталогу в папке DATA</param>
    public static bool LoadIndex(string dataDir)
    {
        StreamReader indexTycReader = null;
        try
        {
            // Trailing backslashes are trimmed so the path works with or without one.
            var zoneIndexFile = dataDir.TrimEnd('\\') + "\\ZoneIndex.txt";    // Файл с индексом регионов

            var catBinFile = dataDir.TrimEnd('\\') + "\\TycDat0.img"; // Файл каталога

            // Класс разбора индексного файла - файл в формате CSV
            indexTycReader = new StreamReader(zoneIndexFile);

            // Fixes '.' as the decimal mark with no group separator, so index parsing does not
            // depend on the user's regional settings.
            numberFormat.NumberDecimalSeparator = ".";
            numberFormat.NumberGroupSeparator = "";


            // Читаем строки индекса, поля разделены символом ';'
            while (!indexTycReader.EndOfStream)
            {
                var line = indexTycReader.ReadLine();

                // Each index line needs at least six ';'-separated fields. With fewer, the
                // indexing throws and LoadIndex returns false.
                var pars = line.Split(';');

                var zone = new ZoneEntry();

                zone.FirstStarId = Convert.ToInt64(pars[0].Trim());
                zone.LastStarId = Convert.ToInt64(pars[1].Trim());
                zone.MinAlpha = Convert.ToSingle(pars[2].Trim(), numberFormat);
                zone.MaxAlpha = Convert.ToSingle(pars[3].Trim(), numberFormat);
                zone.MinDelta = Convert.ToSingle(pars[4].Trim(), numberFormat);
                zone.MaxDelta = Convert.ToSingle(pars[5].Trim(), numberFormat);

                // The list position is the zone number minus one, which GetFilteredStars relies
                // on.
                zones.Add(zone);
            }

            indexTycReader.Close();

            // The file stays open for the life of the program. Every zone read seeks on this one
            // shared reader.
            catalogReader = new BinaryReader(System.IO.File.Open(catBinFile, FileMode.Open, FileAccess.Read, FileShare.Read));

            return true;
        }
        catch
        {
            // Any parse or file error ends up here. If the data file never opened, catalogReader
            // stays null and IsLoaded reports false.
            if (indexTycReader != null)
                indexTycReader.Close();
            return false;
        }
    }

    /// <summary>
    /// Проверка - загружен ли каталог
    /// </summary>
    /// <returns></returns>
    public static bool IsLoaded()
    {
       return (catalogReader != null);
    }

    /// <summary>
    /// Выбор звезд из каталога из заданной области
    /// </summary>
    /// <param name="center">Центр области</param>
    /// <param name="fieldRadius">Радиус поля в градусах</param>
    /// <returns></returns>
    public static List<Tycho2Star> FindNearby(CrdsEquatorial center, double fieldRadius)
    {
        // Widens the search by a fixed 1.875 degrees past the field radius. A field of 2 degrees
        // looks 3.875 degrees each way.
        double searchRadius = fieldRadius + 1.875;

        // Keeps every zone whose alpha/delta box overlaps the widened square around the centre,
        // also across 0/360 degrees of alpha. The result can include stars outside the requested
        // circle.
        var neededRegions = zones
            .Where(y => (y.MinAlpha <= center.Alpha + searchRadius && y.MaxAlpha >= center.Alpha - searchRadius
                    || y.MinAlpha <= center.Alpha + searchRadius - 360 || y.MaxAlpha >= center.Alpha - searchRadius + 360)
                && y.MinDelta <= center.Delta + searchRadius && y.MaxDelta >= center.Delta - searchRadius)
            .ToList();

        List<Tycho2Star> stars = new List<Tycho2Star>();

        foreach (ZoneEntry reg in neededRegions)
            stars.AddRange(ReadZoneStars(reg));

        return stars;
    }

    /// <summary>
    /// Выборка звезд из региона и запись в буфер
    /// </summary>
    /// <param name="reg">Регион</param>
    private static List<Tycho2Star> ReadZoneStars(ZoneEntry reg)
    {
        // Позиционируем файл данных
        catalogReader.BaseStream.Seek(33 * (reg.FirstStarId - 1), SeekOrigin.Begin);

        // Число считываемых записей
        int count = (int)(reg.LastStarId - reg.FirstStarId);

        var stars = new List<Tycho2Star>();

        // Считываем все записи одной командой
        byte[] raw = catalogReader.ReadBytes(33 * count);

        for (int i = 0; i < count; i++)
        {
            // Records are numbered from 1, so record i of the zone has id FirstStarId + i.
            var star = ReadStar(raw, i * 33, reg.FirstStarId + i);

            stars.Add(star);
        }

        return stars;
    }

    /// <summary>
    /// One 33-byte record: Tyc1 (2 bytes), Tyc2 (2), Tyc3 (1), alpha (8), delta (8), two
    /// proper-motion floats (4 each) and the magnitude (4). BitConverter reads in the machine's byte order.
    /// </summary>
    private static Tycho2Star ReadStar(byte[] bytes, int offset, long id)
    {
        var star = new Tycho2Star();

        star.StarId = id;

        star.Tyc1 = BitConverter.ToInt16(bytes, offset);
        star.Tyc2 = BitConverter.ToInt16(bytes, offset + 2);
        star.Tyc3 = (char)bytes[offset + 4];

        star.Equatorial0.Alpha = BitConverter.ToDouble(bytes, offset + 5);
        star.Equatorial0.Delta = BitConverter.ToDouble(bytes, offset + 13);

        star.ProperMotion.Alpha = BitConverter.ToSingle(bytes, offset + 21);
        star.ProperMotion.Delta = BitConverter.ToSingle(bytes, offset + 25);

        star.Magnitude = BitConverter.ToSingle(bytes, offset + 29);

        return star;
    }

    /// <summary>
    /// Выбор звезд из TYC-каталога по заданным критериям
    /// </summary>
    /// <param name="zone">Зона</param>
    /// <param name="tyc2">Номер Tyc2-каталога</param>
    /// <param name="tyc3">Подномер Tyc2-каталога</param>
    /// <returns></returns>
    public static List<Tycho2Star> GetFilteredStars(int zone, int tyc2, char tyc3)
    {
        var stars = new List<Tycho2Star>();

        // Zone numbers run from 1 to 9537. Anything else gives an empty list without touching the
        // file.
        if (zone <= 0 || zone > 9537)
            return stars;

        // Zone n is the n-th line of the index file.
        var region = zones[zone - 1];

        var zoneStars = ReadZoneStars(region);

        // Если указан только номер Zone 
        if (tyc2 == 0)
            return zoneStars;

        // Если указан только Tyc2 без Tyc3
        if (tyc3 == '0')
            return new List<Tycho2Star>(zoneStars.Where(y => y.Tyc2 == tyc2));

        // Если указаны все составляющие, то ищем одну
        return new List<Tycho2Star>(zoneStars.Where(y => y.Tyc2 == tyc2 && y.Tyc3 == tyc3));
    }

    /// <summary>
    /// Указатель на блок в каталоге Tycho-2
    /// </summary>
    private sealed class ZoneEntry
    {
        // Начальный и конечный номер звезды в блоке
        public long FirstStarId;
        public long LastStarId;

        // Регион блока в экваториальных координатах
        public float MinAlpha;
        public float MaxAlpha;
        public float MinDelta;
        public float MaxDelta;
    }
}
