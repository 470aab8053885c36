//--------------
// Stand-in for Emgu CV's Emgu.CV.Structure (Emgu CV is not served here): the colour types of
// Image<TColor, TDepth> and the range of a histogram.
//--------------
namespace Emgu.CV.Structure
{
  /// <summary>A colour type: how many channels it has and its values in channel order.</summary>
  public interface IColor
  {
    int Dimension { get; }
    double[] Values { get; }
  }

  public struct Bgr : IColor
  {
    private readonly double blue, green, red;

    public Bgr(double blue, double green, double red)
    {
      this.blue = blue;
      this.green = green;
      this.red = red;
    }

    public int Dimension { get { return 3; } }
    public double[] Values { get { return new double[] { blue, green, red }; } }
  }

  public struct Gray : IColor
  {
    private readonly double intensity;

    public Gray(double intensity)
    {
      this.intensity = intensity;
    }

    public int Dimension { get { return 1; } }
    public double[] Values { get { return new double[] { intensity }; } }
  }

  public struct RangeF
  {
    internal readonly float Min, Max;

    public RangeF(float min, float max)
    {
      Min = min;
      Max = max;
    }
  }
}
