using System;
using SelraVia.Core.Coordinates;
using nom.tam.fits;

/// <summary>
/// Информация об области неба на звездном ПЗС-изображении
/// </summary>
public sealed class FitsImage
{
    /// <summary>
    /// Координаты центра области
    /// </summary>
    public CrdsEquatorial Center = new CrdsEquatorial();

    /// <summary>
    /// Ширина области (в градусах)
    /// </summary>
    public double WidthDegrees;

    /// <summary>
    /// Высота области (в градусах)
    /// </summary>
    public double HeightDegrees;

    /// <summary>
    /// Угол поворота области (градусы)
    /// </summary>
    public double Rotation;

    /// <summary>
    /// Название изображения
    /// </summary>
    public string Label;

    /// <summary>
    /// Полный путь к изображению
    /// </summary>
    public string FilePath;

    /// <summary>
    /// Разрешение по оси X (в пикселях)
    /// </summary>
    public int WidthPixels;

    /// <summary>
    /// Разрешение по оси Y (в пикселях)
    /// </summary>
    public int HeightPixels;

    /// <summary>
    /// true, если центр области задан
    /// </summary>
    public bool CenterSet;

    /// <summary>
    /// Путь к готовому PNG-изображению предпросмотра
    /// </summary>
    public string PreviewPath;

    /// <summary>
    /// Инициализирует новый экземпляр класса 
    /// <see cref="T:FitsImage" />
    /// </summary>
    /// <param name="url">Полный путь к FITS изображению</param>
    public FitsImage(string url)
        : this(url, true)
    {
    }

    /// <summary>
    /// Инициализирует новый экземпляр класса 
    /// <see cref="T:FitsImage" />
    /// </summary>
    /// <param name="url">Полный путь к FITS изображению</param>
    /// <param name="useWCSinfo">Флаг использования WCS</param>
    public FitsImage(string url, bool useWCSinfo)
    {
        FilePath = url;
        Fits fits = null;
        // Any failure is swallowed; fields assigned before it keep their values and the rest stay
        // at their defaults.
        try
        {
            fits = new Fits(FilePath);
            // The cast throws when the first HDU is not an image, which ends in the catch.
            var imageHDU = (ImageHDU) fits.ReadHDU();
            WidthPixels = imageHDU.Axes[0];
            HeightPixels = imageHDU.Axes[1];
            // Missing cards leave zero, so without CDELT the size is zero and the centre equals
            // CRVAL.
            var cdelt1 = 0.0;
            var cdelt2 = 0.0;
            var crpix1 = 0.0;
            var crpix2 = 0.0;
            var crval1 = 0.0;
            var crval2 = 0.0;
            var crpix1Card = imageHDU.Header.FindCard("CRPIX1");
            var crpix2Card = imageHDU.Header.FindCard("CRPIX2");
            var crval1Card = imageHDU.Header.FindCard("CRVAL1");
            var crval2Card = imageHDU.Header.FindCard("CRVAL2");
            var cdelt1Card = imageHDU.Header.FindCard("CDELT1");
            var cdelt2Card = imageHDU.Header.FindCard("CDELT2");
            var crota2Card = imageHDU.Header.FindCard("CROTA2");
            if (crpix1Card != null)
            {
                // Invariant format makes card values parse the same under any culture.
                crpix1 = Convert.ToDouble(crpix1Card.Value, SkyModel.InvariantFormat);
            }

            if (crpix2Card != null)
            {
                crpix2 = Convert.ToDouble(crpix2Card.Value, SkyModel.InvariantFormat);
            }

            if (crval1Card != null)
            {
                crval1 = Convert.ToDouble(crval1Card.Value, SkyModel.InvariantFormat);
            }

            if (crval2Card != null)
            {
                crval2 = Convert.ToDouble(crval2Card.Value, SkyModel.InvariantFormat);
            }

            if (cdelt1Card != null)
            {
                cdelt1 = Convert.ToDouble(cdelt1Card.Value, SkyModel.InvariantFormat);
            }

            if (cdelt2Card != null)
            {
                cdelt2 = Convert.ToDouble(cdelt2Card.Value, SkyModel.InvariantFormat);
            }

            if (crota2Card != null)
            {
                Rotation = Convert.ToDouble(crota2Card.Value, SkyModel.InvariantFormat);
            }

            // Absolute value keeps sizes positive when the axis runs reversed.
            WidthDegrees = Math.Abs(cdelt1) * WidthPixels;
            HeightDegrees = Math.Abs(cdelt2) * HeightPixels;
            // Linear offset from the reference pixel to the image middle, with the signed scale.
            // Example: 1000 px wide, CRPIX1 400, CDELT1 -0.001, CRVAL1 150 gives
            // (500 - 400) * -0.001 + 150 = 149.9.
            Center.Alpha = (WidthPixels / 2.0 - crpix1) * cdelt1 + crval1;
            Center.Delta = (HeightPixels / 2.0 - crpix2) * cdelt2 + crval2;
            // Set last, so any exception above leaves it false; with useWCSinfo false it stays
            // false even though the other fields were filled.
            CenterSet = useWCSinfo;
        }
        catch
        {
            // ignored
        }
        finally
        {
            if (fits != null)
                fits.Close();
        }
    }
}
