//--------------
// Stand-in for the AviFile library (a wrapper of Windows' Video for Windows, which no machine here
// has): writes an uncompressed RIFF AVI with one 24-bit video stream.
//--------------
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

public class AviManager
{
  private readonly BinaryWriter file;
  private VideoStream stream;

  /// <summary>Creates the file; only writing a new file is supported.</summary>
  public AviManager(string fileName, bool open)
  {
    file = new BinaryWriter(File.Create(fileName));
  }

  /// <summary>
  /// Starts the video stream at frameRate frames a second, sized by firstFrame, with firstFrame as
  /// its first frame. The stream is stored uncompressed whatever isCompressed says.
  /// </summary>
  public VideoStream AddVideoStream(bool isCompressed, double frameRate, Bitmap firstFrame)
  {
    stream = new VideoStream(file, frameRate, firstFrame.Width, firstFrame.Height);
    stream.AddFrame(firstFrame);
    return stream;
  }

  /// <summary>Writes the index and the sizes and frame counts that the headers left open.</summary>
  public void Close()
  {
    if (stream != null) stream.Finish();
    file.Close();
  }
}

public class VideoStream
{
  private readonly BinaryWriter file;
  private readonly int width, height, frameSize;
  private readonly long totalFramesAt, lengthAt, moviAt;
  private readonly List<long> frameOffsets = new List<long>();

  internal VideoStream(BinaryWriter file, double frameRate, int width, int height)
  {
    this.file = file;
    this.width = width;
    this.height = height;
    frameSize = (width * 3 + 3) / 4 * 4 * height;

    Fourcc("RIFF"); file.Write(0); Fourcc("AVI ");
    Fourcc("LIST"); file.Write(192); Fourcc("hdrl");
    Fourcc("avih"); file.Write(56);
    file.Write((int)(1000000 / frameRate));   // microseconds a frame
    file.Write((int)(frameSize * frameRate)); // bytes a second
    file.Write(0);                            // padding granularity
    file.Write(0x10);                         // AVIF_HASINDEX
    totalFramesAt = file.BaseStream.Position;
    file.Write(0);                            // total frames
    file.Write(0);                            // initial frames
    file.Write(1);                            // streams
    file.Write(frameSize);                    // suggested buffer size
    file.Write(width);
    file.Write(height);
    file.Write(new byte[16]);                 // reserved

    Fourcc("LIST"); file.Write(116); Fourcc("strl");
    Fourcc("strh"); file.Write(56);
    Fourcc("vids"); Fourcc("DIB ");
    file.Write(0);                            // flags
    file.Write(0);                            // priority, language
    file.Write(0);                            // initial frames
    file.Write(1000);                         // scale
    file.Write((int)(frameRate * 1000));      // rate: rate / scale frames a second
    file.Write(0);                            // start
    lengthAt = file.BaseStream.Position;
    file.Write(0);                            // length in frames
    file.Write(frameSize);                    // suggested buffer size
    file.Write(-1);                           // quality
    file.Write(0);                            // sample size
    file.Write((short)0); file.Write((short)0); file.Write((short)width); file.Write((short)height);

    Fourcc("strf"); file.Write(40);           // BITMAPINFOHEADER
    file.Write(40);
    file.Write(width);
    file.Write(height);                       // positive: rows bottom-up
    file.Write((short)1);                     // planes
    file.Write((short)24);                    // bits a pixel
    file.Write(0);                            // BI_RGB
    file.Write(frameSize);
    file.Write(new byte[16]);                 // resolution, colours

    Fourcc("LIST"); file.Write(0);
    moviAt = file.BaseStream.Position;
    Fourcc("movi");
  }

  /// <summary>Appends a frame; it must have the size of the stream's first frame.</summary>
  public void AddFrame(Bitmap bmp)
  {
    byte[] frame = new byte[frameSize];
    System.Drawing.Imaging.BitmapData bd = bmp.LockBits(new Rectangle(0, 0, width, height),
      System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
    int stride = frameSize / height;
    for (int y = 0; y < height; y++)
      System.Runtime.InteropServices.Marshal.Copy(bd.Scan0 + y * bd.Stride, frame, (height - 1 - y) * stride, width * 3);
    bmp.UnlockBits(bd);
    frameOffsets.Add(file.BaseStream.Position - moviAt);
    Fourcc("00db");
    file.Write(frameSize);
    file.Write(frame);
  }

  internal void Finish()
  {
    long moviEnd = file.BaseStream.Position;
    Fourcc("idx1");
    file.Write(frameOffsets.Count * 16);
    foreach (long offset in frameOffsets)
    {
      Fourcc("00db");
      file.Write(0x10);                       // AVIIF_KEYFRAME
      file.Write((int)offset);
      file.Write(frameSize);
    }
    long end = file.BaseStream.Position;
    Patch(4, end - 8);
    Patch(moviAt - 4, moviEnd - moviAt);
    Patch(totalFramesAt, frameOffsets.Count);
    Patch(lengthAt, frameOffsets.Count);
  }

  private void Patch(long position, long value)
  {
    file.Seek((int)position, SeekOrigin.Begin);
    file.Write((int)value);
    file.Seek(0, SeekOrigin.End);
  }

  private void Fourcc(string code)
  {
    file.Write(Encoding.ASCII.GetBytes(code));
  }
}
