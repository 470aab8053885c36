//--------------
// Stand-in for Emgu CV's DenseHistogram (Emgu CV is not served here): a one-dimensional histogram
// with uniform bins; as in OpenCV, a value equal to the range's upper bound is not counted.
//--------------
using Emgu.CV.Structure;
using Emgu.Util;

namespace Emgu.CV
{
  public class DenseHistogram : DisposableObject
  {
    internal readonly double[] Bins;
    private readonly RangeF range;

    public DenseHistogram(int binSize, RangeF range)
    {
      Bins = new double[binSize];
      this.range = range;
    }

    /// <summary>Counts the pixels of the first image (where the mask, if any, is not 0).</summary>
    public void Calculate<TDepth>(Image<Gray, TDepth>[] imgs, bool accumulate, Image<Gray, byte> mask)
      where TDepth : new()
    {
      if (!accumulate)
        System.Array.Clear(Bins, 0, Bins.Length);
      byte[] data = imgs[0].Data;
      for (int i = 0; i < data.Length; i++)
      {
        if ((mask != null && mask.Data[i] == 0) || data[i] < range.Min || data[i] >= range.Max)
          continue;
        Bins[(int)((data[i] - range.Min) * Bins.Length / (range.Max - range.Min))]++;
      }
    }
  }
}
