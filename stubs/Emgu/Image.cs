//--------------
// Stand-in for Emgu CV's Image<TColor, TDepth> (Emgu CV is not served here): an 8-bit image held
// in managed memory, read from and written to System.Drawing bitmaps.
//--------------
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Emgu.CV.Structure;
using Emgu.Util;

namespace Emgu.CV
{
  public class Image<TColor, TDepth> : DisposableObject
    where TColor : struct, IColor
    where TDepth : new()
  {
    internal int Width, Height, Channels;
    internal byte[] Data;         // rows of Width * Channels bytes, channels in TColor's order
    private Bitmap bitmap;        // made on demand by the Bitmap property

    public Image(int width, int height, TColor value)
    {
      double[] values = value.Values;
      Init(width, height);
      for (int i = 0; i < Data.Length; i++)
        Data[i] = (byte)values[i % Channels];
    }

    public Image(string fileName)
    {
      using (Bitmap bmp = new Bitmap(fileName))
        Init(bmp);
    }

    public Image(Bitmap bmp)
    {
      Init(bmp);
    }

    /// <summary>The image as a bitmap, kept until the image changes or is disposed.</summary>
    public Bitmap Bitmap
    {
      get
      {
        if (bitmap == null) bitmap = ToBitmap();
        return bitmap;
      }
    }

    public Bitmap ToBitmap()
    {
      Bitmap bmp = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
      BitmapData bd = bmp.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, bmp.PixelFormat);
      byte[] row = new byte[Width * 3];
      for (int y = 0; y < Height; y++)
      {
        for (int x = 0; x < Width * 3; x++)
          row[x] = Data[(y * Width + x / 3) * Channels + (Channels == 1 ? 0 : x % 3)];
        Marshal.Copy(row, 0, bd.Scan0 + y * bd.Stride, row.Length);
      }
      bmp.UnlockBits(bd);
      return bmp;
    }

    /// <summary>The image in another color, as OpenCV converts BGR to gray.</summary>
    public Image<TOtherColor, TOtherDepth> Convert<TOtherColor, TOtherDepth>()
      where TOtherColor : struct, IColor where TOtherDepth : new()
    {
      using (Bitmap bmp = ToBitmap())
        return new Image<TOtherColor, TOtherDepth>(bmp);
    }

    /// <summary>One single-channel image for each channel, in channel order.</summary>
    public Image<Gray, TDepth>[] Split()
    {
      Image<Gray, TDepth>[] planes = new Image<Gray, TDepth>[Channels];
      for (int c = 0; c < Channels; c++)
      {
        planes[c] = new Image<Gray, TDepth>(Width, Height, new Gray(0));
        for (int i = 0; i < Width * Height; i++)
          planes[c].Data[i] = Data[i * Channels + c];
      }
      return planes;
    }

    /// <summary>Drops the bitmap made from the old pixels once CvInvoke writes new ones.</summary>
    internal void Changed()
    {
      if (bitmap != null) bitmap.Dispose();
      bitmap = null;
    }

    protected override void ReleaseResources()
    {
      Changed();
      Data = null;
    }

    private void Init(int width, int height)
    {
      Width = width;
      Height = height;
      Channels = new TColor().Dimension;
      Data = new byte[width * height * Channels];
    }

    private void Init(Bitmap bmp)
    {
      Init(bmp.Width, bmp.Height);
      BitmapData bd = bmp.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
      byte[] row = new byte[Width * 3];
      for (int y = 0; y < Height; y++)
      {
        Marshal.Copy(bd.Scan0 + y * bd.Stride, row, 0, row.Length);
        for (int x = 0; x < Width; x++)
        {
          int i = y * Width + x;
          if (Channels == 3)
            Array.Copy(row, x * 3, Data, i * 3, 3);
          else    // luminance, as OpenCV turns BGR into gray
            Data[i] = (byte)Math.Round(0.114 * row[x * 3] + 0.587 * row[x * 3 + 1] + 0.299 * row[x * 3 + 2]);
        }
      }
      bmp.UnlockBits(bd);
    }
  }
}
