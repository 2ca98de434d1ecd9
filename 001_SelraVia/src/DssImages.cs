/*
 * Keeps one shared, static list of FITS images and the work around it. LoadDssImages fills the
 * list from files already in the configured images folder. TryCaptureImage turns equatorial
 * coordinates into a command line, runs a conversion job and appends the new image only if the job
 * succeeds. GetImageNames filters the list by closeness to a sky position. GetImages returns the
 * live list itself, so callers see and can change the same entries.
 */
using System;
using System.Linq;

public static class DssImages
{
    private static System.Collections.Generic.List<FitsImage> images = new System.Collections.Generic.List<FitsImage>();
    private static string commandFormat = StringResources.Lookup(-53492512);

    public static System.Collections.Generic.List<FitsImage> GetImages()
    {
        return images;
    }

    public static void LoadDssImages()
    {
        // Each call appends to the list without clearing it; when the folder is missing it is
        // created and nothing is added.
        var dir = new System.IO.DirectoryInfo(AppContext.Settings.DSSImagesPath);
        if (dir.Exists)
        {
            System.IO.FileInfo[] files = dir.GetFiles(StringResources.Lookup(-53490337));
            foreach (System.IO.FileInfo file in files)
            {
                images.Add(new FitsImage(file.FullName,
                                         AppContext.Settings.DSSImagesDisplayAllOnStart));
            }
        }
        else System.IO.Directory.CreateDirectory(AppContext.Settings.DSSImagesPath);
    }

    public static bool TryCaptureImage(SelraVia.Core.Coordinates.CrdsEquatorial coordinates,
                                       System.Drawing.Size size,
                                       string survey,
                                       string fileName)
    {
        int raHours,
            raMinutes;
        double raSeconds;
        AstronomyMath.DegreesToHms(coordinates.Alpha, out raHours, out raMinutes, out raSeconds);

        int decDegrees,
            decMinutes;
        double decSeconds;
        bool decNegative;
        // The sign is returned apart from the degrees and written before them as text, so that a
        // declination such as -0°30' keeps its minus sign when the degree part is zero.
        AstronomyMath.DegreesToSignedDms(coordinates.Delta,
                                         out decDegrees,
                                         out decMinutes,
                                         out decSeconds,
                                         out decNegative);

        // The format gets nine values in order: RA hours, minutes and whole seconds; declination
        // degrees as signed text, then its minutes and whole seconds; width, height and survey.
        // Seconds are truncated, so 12.9 becomes 12.
        string cmdLine = string.Format(commandFormat,
                                       raHours,
                                       raMinutes,
                                       (int)raSeconds,
                                       (decNegative ? "-" : "") + decDegrees,
                                       decMinutes,
                                       (int)decSeconds,
                                       size.Width,
                                       size.Height,
                                       survey);
        // From here on fileName is the full path inside the images folder, and that path is what
        // the job receives and what the image records.
        fileName = System.IO.Path.Combine(AppContext.Settings.DSSImagesPath, fileName);

        var cmd = new ConversionJob(cmdLine,
                                    fileName,
                                    AppContext.Translator.Translate(StringResources.Lookup(-53492613)),
                                    AppContext.Translator.Translate(StringResources.Lookup(-53492697)),
                                    AppContext.Translator.Translate(StringResources.Lookup(-53492730)));

        if (cmd.Run())
        {
            var image = new FitsImage(fileName);
            image.Center = coordinates;
            image.FilePath = fileName;
            // Size is converted at 3600 per degree, so a width of 1800 gives 0.5 degrees, the
            // units GetImageNames compares against.
            image.WidthDegrees = size.Width / 3600.0d;
            image.HeightDegrees = size.Height / 3600.0d;
            images.Add(image);

            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Moves the position back to epoch J2000.0 (JD 2451545.0) before comparing it, and returns the
    /// file paths of images that pass the filter. The RA difference is taken the short way round,
    /// across 0/360 degrees.
    /// </summary>
    public static string[] GetImageNames(SelraVia.Core.Coordinates.CrdsEquatorial coordinates,
                                         double radius)
    {
        JulianDate precession = AstronomyMath.PrecessionAnglesBetween(SkyModel.GetJulianDay(), 2451545.0d);
        SelraVia.Core.Coordinates.CrdsEquatorial center = AstronomyMath.ApplyPrecession(coordinates, precession);

        // The RA difference d becomes 180 - |180 - d|, the shorter way round: 359 and 1 give d =
        // 358, then 180 - 178 = 2. The full image width or height is subtracted before the test
        // against the radius, so larger images pass from farther away.
        var eligibleImages
            = images.Where(image =>
                       ((180 - Math.Abs(180 - Math.Abs(image.Center.Alpha - center.Alpha))
                             -image.WidthDegrees <= radius)
                        && (Math.Abs(image.Center.Delta - center.Delta)
                               -image.HeightDegrees <= radius)));
        return eligibleImages.Select(image => image.FilePath).ToArray();
    }
}
