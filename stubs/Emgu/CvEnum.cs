//--------------
// Stand-in for Emgu CV's Emgu.CV.CvEnum (Emgu CV is not served here), with OpenCV's values.
//--------------
namespace Emgu.CV.CvEnum
{
  public enum HISTOGRAM_COMP_METHOD
  {
    CV_COMP_CORREL = 0,
    CV_COMP_BHATTACHARYYA = 3
  }

  public enum THRESH
  {
    CV_THRESH_BINARY = 0
  }
}
