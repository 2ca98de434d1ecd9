/*
 * Builds PNG previews of FITS images in the background and caches them by file name.
 * GetCachedImage returns a cached FitsImage, or else queues the path and starts a WinForms timer.
 * On the next tick, onTimerTick drains the whole queue through generateImage, stores each result,
 * and then raises the LoadedImage event once so that listeners can ask again. The first call for
 * an existing file runs init, which creates the timer and empties the temp folder the PNGs go to.
 * SetColorRamp clears the cache, so later requests are regenerated with the new colors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using nom.tam.fits;

public static class FitsPreviewCache
{
  /// <summary>
  /// Invoked with a null sender after each drained queue, and changed only through the two
  /// synchronized methods below.
  /// </summary>
  static EventHandler LoadedImage;
  static Timer timer=null;
  static Queue<string> toBeLoaded=new Queue<string>();
  /// <summary>
  /// Keyed by file name without extension, so two paths with the same name in different folders
  /// share one entry.
  /// </summary>
  static Dictionary<string,FitsImage> loadedImages=new Dictionary<string,FitsImage>();
  static string tempPath=null;
  static Color startColor=Color.Black;
  static Color endColor=Color.White;

  [MethodImpl(MethodImplOptions.Synchronized)]
  public static void AddConversionCompleted(EventHandler handler)
  {
    LoadedImage += handler;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public static void RemoveConversionCompleted(EventHandler handler)
  {
    LoadedImage -= handler;
  }

  public static void SetColorRamp(Color startColor, Color endColor)
  {
    // Only a real change of color clears the cache; setting the same ramp again keeps every
    // preview.
    if (FitsPreviewCache.startColor!=startColor || FitsPreviewCache.endColor!=endColor)
    {
      loadedImages.Clear();
      FitsPreviewCache.startColor=startColor;
      FitsPreviewCache.endColor=endColor;
    }
  }

  public static FitsImage GetCachedImage(string path)
  {
    // A missing file returns null and is never queued.
    if (!File.Exists(path))
      return null;

    if (timer==null)
      init();

    string file=Path.GetFileNameWithoutExtension(path);
    if (loadedImages.ContainsKey(file))
      return loadedImages[file];

    // A path already waiting is not queued twice; null is returned until a tick has loaded it.
    if (!toBeLoaded.Contains(path))
    {
      toBeLoaded.Enqueue(path);
      timer.Start();
    }

    return null;
  }

  static void init()
  {
    timer=new Timer();
    timer.Stop();
    // With a 1 ms interval the queue is handled almost at once, on the UI thread.
    timer.Interval=1;
    timer.Tick+=new EventHandler(onTimerTick);

    tempPath=Path.Combine(Path.GetTempPath(),"pinpoint");
    // Previews left from an earlier run are deleted; failures to delete or create the folder are
    // ignored.
    if (Directory.Exists(tempPath))
      try {Directory.Delete(tempPath,true);} catch {}
    try {Directory.CreateDirectory(tempPath);} catch {}
  }

  /// <summary>
  /// Writes a PNG for the first HDU to fitsImage.PreviewPath and returns false on any exception. Rows
  /// are read bottom-up so that FITS row 0 ends up at the bottom of the bitmap.
  /// </summary>
  static bool generateImage(FitsImage fitsImage)
  {
    AppContext.MainForm.SetText(AppContext.Translator.Translate(StringResources.Lookup(-53490650)));
    Fits fits=null;
    Bitmap bitmap=null;
    try
    {
      fits=new Fits(fitsImage.FilePath);
      ImageHDU image=(ImageHDU)fits.ReadHDU();

      Array[] rows=(Array[])image.Tiler.CompleteImage;

      double max=image.MaximumValue;
      double min=image.MinimumValue;

      // get bits per pixel
      int bitsPerPix=8;
      HeaderCard bitsPerPixCard=image.Header.FindCard("BITPIX");
      if (bitsPerPixCard!=null)
        bitsPerPix=Convert.ToInt32(bitsPerPixCard.Value);

      // create a temporary image on disk with the generated name
      bitmap=new Bitmap(fitsImage.WidthPixels,fitsImage.HeightPixels);
      bitmap.MakeTransparent(Color.Transparent);

      Color color=Color.Black;

      int val=0;

      for (int y=0; y<fitsImage.HeightPixels; y++)
        for (int x=0; x<fitsImage.WidthPixels; x++)
        {
          object obj=rows[fitsImage.HeightPixels-y-1].GetValue(x);
          switch (bitsPerPix)
          {
            case 8:
              // Eight-bit pixels are used as they are, 0 to 255.
              val=(byte)obj;
              color=findColor(val);
              break;

            case 16:
              short val2=(short)obj;
              // min and max widen to take in any pixel outside them, so val stays within 0 to 255,
              // and later pixels may be scaled by a wider range than earlier ones.
              if (val2<min) min=val2;
              if (val2>max) max=val2;
              // Scales linearly into 0 to 255. With min 100 and max 300, a pixel of 200 gives 127.
              // While min equals max (no DATAMIN/DATAMAX and a first pixel of 0) the pixel gives 0.
              val=max>min?(int)((val2-min)/(max-min)*255.0):0;
              color=findColor(val);
              break;

            case 32:
              int val3=(int)obj;
              if (val3<min) min=val3;
              if (val3>max) max=val3;
              val=max>min?(int)((val3-min)/(max-min)*255.0):0;
              color=findColor(val);
              break;

            case -32:
              float val4=(float)obj;
              if (val4<min) min=val4;
              if (val4>max) max=val4;
              val=max>min?(int)((val4-min)/(max-min)*255.0):0;
              color=findColor(val);
              break;

            case -64:
              double val5=(double)obj;
              if (val5<min) min=val5;
              if (val5>max) max=val5;
              val=max>min?(int)((val5-min)/(max-min)*255.0):0;
              color=findColor(val);
              break;

            // For an unlisted BITPIX nothing is set, so every pixel keeps the previous color,
            // which is Black at the start.
            default:
              break;
          }

          bitmap.SetPixel(x,y,color);
        }

      bitmap.Save(fitsImage.PreviewPath,ImageFormat.Png);

      return true;
    }
    catch
    {
      return false;
    }
    finally
    {
      if (bitmap!=null) bitmap.Dispose();
      if (fits!=null) fits.Close();
      AppContext.MainForm.SetText(null);
    }
  }

  static Color findColor(int val)
  {
    int r=0;
    int g=0;
    int b=0;
    // Each channel moves linearly from startColor to endColor; from Black to White, val 128 gives
    // 0+(int)(128/255.0*255)=128 for r, g and b.
    r=startColor.R+(int)(val/255.0*(endColor.R-startColor.R));
    g=startColor.G+(int)(val/255.0*(endColor.G-startColor.G));
    b=startColor.B+(int)(val/255.0*(endColor.B-startColor.B));
    // Alpha is val as well, so val 0 is fully transparent and 255 is opaque.
    return Color.FromArgb(val,r,g,b);
  }

  static void onTimerTick(object sender, EventArgs e)
  {
    while (toBeLoaded.Count>0)
    {
      // The path stays in the queue, and so counts for GetCachedImage's Contains check, until it
      // has been stored.
      string path=toBeLoaded.Peek();
      string pngPath=Path.Combine(tempPath,Path.GetFileNameWithoutExtension(path)+".png");
      FitsImage fitsImage=new FitsImage(path);
      fitsImage.PreviewPath=pngPath;
      generateImage(fitsImage);
      string file=Path.GetFileNameWithoutExtension(path);
      // The entry is stored whether generateImage returned true or false.
      if (!loadedImages.ContainsKey(file))
        loadedImages.Add(file,fitsImage);
      toBeLoaded.Dequeue();
    }
    timer.Stop();
    if (LoadedImage!=null)
      LoadedImage(null,new EventArgs());
  }
}
