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
    public string PathToFile;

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
            var num1 = 0.0;
            var num2 = 0.0;
            var num3 = 0.0;
            var num4 = 0.0;
            var num5 = 0.0;
            var num6 = 0.0;
            var headerCard1 = imageHDU.Header.FindCard("CRPIX1");
            var headerCard2 = imageHDU.Header.FindCard("CRPIX2");
            var headerCard3 = imageHDU.Header.FindCard("CRVAL1");
            var headerCard4 = imageHDU.Header.FindCard("CRVAL2");
            var headerCard5 = imageHDU.Header.FindCard("CDELT1");
            var headerCard6 = imageHDU.Header.FindCard("CDELT2");
            var headerCard7 = imageHDU.Header.FindCard("CROTA2");
            if (headerCard1 != null)
            {
                // Invariant format makes card values parse the same under any culture.
                num3 = Convert.ToDouble(headerCard1.Value, SkyModel.InvariantFormat);
            }

            if (headerCard2 != null)
            {
                num4 = Convert.ToDouble(headerCard2.Value, SkyModel.InvariantFormat);
            }

            if (headerCard3 != null)
            {
                num5 = Convert.ToDouble(headerCard3.Value, SkyModel.InvariantFormat);
            }

            if (headerCard4 != null)
            {
                num6 = Convert.ToDouble(headerCard4.Value, SkyModel.InvariantFormat);
            }

            if (headerCard5 != null)
            {
                num1 = Convert.ToDouble(headerCard5.Value, SkyModel.InvariantFormat);
            }

            if (headerCard6 != null)
            {
                num2 = Convert.ToDouble(headerCard6.Value, SkyModel.InvariantFormat);
            }

            if (headerCard7 != null)
            {
                Rotation = Convert.ToDouble(headerCard7.Value, SkyModel.InvariantFormat);
            }

            // Absolute value keeps sizes positive when the axis runs reversed.
            WidthDegrees = Math.Abs(num1) * WidthPixels;
            HeightDegrees = Math.Abs(num2) * HeightPixels;
            // Linear offset from the reference pixel to the image middle, with the signed scale.
            // Example: 1000 px wide, CRPIX1 400, CDELT1 -0.001, CRVAL1 150 gives
            // (500 - 400) * -0.001 + 150 = 149.9.
            Center.Alpha = (WidthPixels / 2.0 - num3) * num1 + num5;
            Center.Delta = (HeightPixels / 2.0 - num4) * num2 + num6;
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
