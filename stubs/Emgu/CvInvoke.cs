//--------------
// Stand-in for Emgu CV's CvInvoke (Emgu CV is not served here): the OpenCV functions PhotoMatch
// calls, computed in managed code by OpenCV's documented formulas.
//--------------
using System;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;

namespace Emgu.CV
{
  public static class CvInvoke
  {
    /// <summary>
    /// Correlation: sum(H1'H2') / sqrt(sum(H1'^2) sum(H2'^2)) with Hk' = Hk - mean(Hk), 1 for
    /// flat histograms. Bhattacharyya: sqrt(1 - sum(sqrt(H1 H2)) / sqrt(sum(H1) sum(H2))).
    /// </summary>
    public static double cvCompareHist(DenseHistogram hist1, DenseHistogram hist2, HISTOGRAM_COMP_METHOD method)
    {
      double[] h1 = hist1.Bins, h2 = hist2.Bins;
      double s1 = 0, s2 = 0;
      for (int i = 0; i < h1.Length; i++)
      {
        s1 += h1[i];
        s2 += h2[i];
      }
      if (method == HISTOGRAM_COMP_METHOD.CV_COMP_CORREL)
      {
        double mean1 = s1 / h1.Length, mean2 = s2 / h2.Length, num = 0, d1 = 0, d2 = 0;
        for (int i = 0; i < h1.Length; i++)
        {
          num += (h1[i] - mean1) * (h2[i] - mean2);
          d1 += (h1[i] - mean1) * (h1[i] - mean1);
          d2 += (h2[i] - mean2) * (h2[i] - mean2);
        }
        return d1 * d2 > 0 ? num / Math.Sqrt(d1 * d2) : 1;
      }
      double root = 0;
      for (int i = 0; i < h1.Length; i++)
        root += Math.Sqrt(h1[i] * h2[i]);
      return Math.Sqrt(Math.Max(1 - (s1 * s2 > 0 ? root / Math.Sqrt(s1 * s2) : 0), 0));
    }

    public static void cvAbsDiff<TColor, TDepth>(Image<TColor, TDepth> src1, Image<TColor, TDepth> src2, Image<TColor, TDepth> dst)
      where TColor : struct, IColor where TDepth : new()
    {
      for (int i = 0; i < dst.Data.Length; i++)
        dst.Data[i] = (byte)Math.Abs(src1.Data[i] - src2.Data[i]);
      dst.Changed();
    }

    /// <summary>CV_THRESH_BINARY: maxValue where the source is above threshold, else 0.</summary>
    public static double cvThreshold<TColor, TDepth>(Image<TColor, TDepth> src, Image<TColor, TDepth> dst, double threshold, double maxValue, THRESH thresholdType)
      where TColor : struct, IColor where TDepth : new()
    {
      for (int i = 0; i < dst.Data.Length; i++)
        dst.Data[i] = src.Data[i] > threshold ? (byte)maxValue : (byte)0;
      dst.Changed();
      return threshold;
    }

    /// <summary>Copies the pixels whose mask is not 0; as in OpenCV, the mask has one channel.</summary>
    public static void cvCopy<TColor, TDepth, TMask>(Image<TColor, TDepth> src, Image<TColor, TDepth> dst, Image<TMask, TDepth> mask)
      where TColor : struct, IColor where TMask : struct, IColor where TDepth : new()
    {
      if (mask.Channels != 1) throw new ArgumentException("the mask must have one channel");
      for (int i = 0; i < dst.Data.Length; i++)
        if (mask.Data[i / src.Channels] != 0) dst.Data[i] = src.Data[i];
      dst.Changed();
    }
  }
}
