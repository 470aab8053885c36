//--------------
// photomatch.cs : photo search class
//--------------
// Since 2011/11/12
//
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using System.Collections.Generic;

using Emgu.CV;
using Emgu.CV.Structure;
using Emgu.CV.CvEnum;
using Emgu.Util;


namespace PhotoMatch
{
  /// <summary>
  /// Scans a folder for JPEG files, then steps through them comparing green histograms of the ROI
  /// quarters to find the next photo that changes.
  /// </summary>
  public class photomatch
  {
    //------------
    // constant
    //------------
    private const int HowDeepToScan = 1;

    //------------
    // variable definition
    //------------
    //------------
    // public 변수
    //------------
    public List<PhotoFile>  MatchPhotos = new List<PhotoFile>();    // scanned photo list

    /// <summary>
    /// Index into the scanned list; each search starts here and moves it to the photo where a
    /// change is found.
    /// </summary>
    public int              SearchPtr = 0;                          // searched photo pointer
    public string           dirPhotos = "";                         // photo folder path

    public int              SenseLvl = 0;                           // setsitive leval, 0 high 1 mid 2 low
    /// <summary>
    /// Correlation threshold: a quarter whose correlation falls below this counts as changed, so a
    /// higher value reacts to smaller changes.
    /// </summary>
    public double           SenseValue = 1;                         // sensitive value

    public Rectangle        ROI;                                    // 비교대상 Region of Interes

    /// <summary>
    /// Each round advances the search index by this amount; it must be at least 1, since 0 would
    /// never advance the index.
    /// </summary>
    public int              SearchStep = 1;                         // 몇개의 사진을 건너 뛸 것인가?

    public FrmMain          fMain;
    public bool             IsSearchCancel = false;                 // 검색 Cancel

    //------------
    // sense level values
    //------------
    private const double    SenseHigh    = 0.99998;           // sensitivity highest
    /// <summary>
    /// A correlation is at most 1, so 0.99998 flags the faintest change and 0.988 needs a clearly
    /// visible one.
    /// </summary>
    private const double    SenseMedium  = 0.9998;            // sensitivity medium 
    private const double    SenseLow     = 0.988;             // sensitivity low
    private const double    MatchTolerance = 1.0;             // Size of Region to Match, center +/- Tolerance

    //---------------
    // function definition
    //---------------
    //------------------
    // function : openDirectory
    // usage : open Directory and scan photos
    //------------------
    public int openDirectory(string dirpath)
    {
      // Returns 0 on success and 1 on any exception; the list is cleared before scanning, so a
      // failed scan keeps only the files added before the error.
      try
      {
        dirPhotos = dirpath;
        MatchPhotos.Clear();
        SearchPtr = 0;
        ProcessDir(dirpath, 0, MatchPhotos);
        return 0;
      }
      catch (Exception e)
      {
        return 1;
      }
    }

    //------------------
    // function : ROI_set
    // usage    : set Region of Interest
    // input    : rect ; rect to set
    //------------------
    public void ROI_set(Rectangle rect)
    {
      ROI = rect;
    }

    //------------------
    // function : searchNext
    // usage    : search next matching photo
    // input    : files ; list of scanned photos
    //            box ; picture box to show matching photo
    //------------------
    public void searchNext(List<PhotoFile> files, PictureBox box)
    {
      int i, j, k;
      int step = SearchStep;

      Console.WriteLine("SearchPtr=" + SearchPtr);

      Emgu.CV.DenseHistogram[] hist1G = new Emgu.CV.DenseHistogram[9];
      Emgu.CV.DenseHistogram[] histG = new Emgu.CV.DenseHistogram[9];
      double valueG = 0;
      int matchCnt = 0;
      int idx = 0;

      Emgu.CV.CvEnum.HISTOGRAM_COMP_METHOD searchMethod;

      // The search runs in the calling thread; DoEvents lets queued UI messages run, including the
      // click that sets IsSearchCancel.
      System.Windows.Forms.Application.DoEvents();
      searchMethod = Emgu.CV.CvEnum.HISTOGRAM_COMP_METHOD.CV_COMP_CORREL;

      System.Windows.Forms.Application.DoEvents();

      // Cleared so that a cancel left over from an earlier run does not stop this one at once.
      IsSearchCancel = false;

      // Throws when the list is empty or SearchPtr lies outside it.
      PhotoFile orgPhoto = files[SearchPtr];


      // Only slots 0-3 are used, one per ROI quarter; channel 1 is green in Bgr order.
      for (idx = 0; idx < 4; idx++)
      {
        System.Windows.Forms.Application.DoEvents();
        histG[idx] = calHist(orgPhoto.Filepath, 1, idx);
      }

      // i runs from 1 to Count-1, so every photo but the start photo itself can be visited.
      for (i = 1; i < files.Count; )
      {
        System.Windows.Forms.Application.DoEvents();
        if ( IsSearchCancel == true)
        {
          IsSearchCancel = false;
          MessageBox.Show("Photo Search Cancelled", "Time Lapse");

          // The same controls are restored on every exit (cancel, found, list exhausted); a
          // control disabled before a search must be added to all three.
          fMain.mnuFile.Enabled = true;
          fMain.mnuSet.Enabled = true;
          fMain.hScrollBar1.Enabled = true;
          fMain.fbs_hsbar1.Enabled = true;

          fMain.btnSearch.TabStop = false;
          fMain.btnBegin.TabStop = true;
          fMain.btnEnd.TabStop = true;
          fMain.btnPrevStep.TabStop = true;
          fMain.btnNextStep.TabStop = true;
          fMain.btnPrevPlay.TabStop = true;
          fMain.btnNextPlay.TabStop = true;
          fMain.btnPausePlay.TabStop = true;
          fMain.btnPrevSearch.TabStop = true;
          fMain.btnNextSearch.TabStop = true;
          fMain.btnZoomIn.TabStop = true;
          fMain.btnZoomOut.TabStop = true;
          fMain.btnOpenFolder.TabStop = true;
          fMain.btnSettings.TabStop = true;

          return;
        }

        //---------
        // 4개의 구간에 대해 검출
        // 원본의 현재 foot화일 전부에 대해 searchPtr부터, 
        //                                searchPtr + i, searchPtr + i + 1
        //---------
        j = SearchPtr + i;
        k = SearchPtr + i + 1;
        // Indexes past the end wrap around once: with 10 files, SearchPtr 8 and i 3, j becomes 1.
        if (j > files.Count - 1 )
            j -= files.Count;
        if (k > files.Count - 1)
            k -= files.Count;
        PhotoFile imagePhoto = files[j];

        //---------
        // 화일 list에서 search 대상 화일 이후 발견된 원본 모든 다음 화일에 대해
        // 전체 frame에 대해 검출
        // image의 G color histogram을 생성 hist1G 에 생성
        //---------
        for (idx = 0; idx < 4; idx++)
        {
          System.Windows.Forms.Application.DoEvents();
          hist1G[idx] = calHist(imagePhoto.Filepath, 1, idx);

          // Each quarter is compared with the same quarter of the previously visited photo, not
          // the start photo, because the baseline is replaced below.
          valueG = CvInvoke.cvCompareHist(histG[idx], hist1G[idx], searchMethod);

          matchCnt = 0;
          // The first quarter below the threshold ends the search, and the later quarters of that
          // photo are not computed.
          if (valueG < SenseValue) matchCnt++;

          Console.WriteLine(valueG.ToString());

          if( matchCnt > 0)
          {
            // Moving the pointer makes the next search continue from the photo just found.
            SearchPtr = j;
            fMain.mnuFile.Enabled = true;
            fMain.mnuSet.Enabled = true;
            fMain.hScrollBar1.Enabled = true;
            fMain.fbs_hsbar1.Enabled = true;
            fMain.btnSearch.TabStop = false;
            fMain.btnBegin.TabStop = true;
            fMain.btnEnd.TabStop = true;
            fMain.btnPrevStep.TabStop = true;
            fMain.btnNextStep.TabStop = true;
            fMain.btnPrevPlay.TabStop = true;
            fMain.btnNextPlay.TabStop = true;
            fMain.btnPausePlay.TabStop = true;
            fMain.btnPrevSearch.TabStop = true;
            fMain.btnNextSearch.TabStop = true;
            fMain.btnZoomIn.TabStop = true;
            fMain.btnZoomOut.TabStop = true;
            fMain.btnOpenFolder.TabStop = true;
            fMain.btnSettings.TabStop = true;
            return;
          }
          else
          {
            // The unchanged quarter becomes the baseline, so slow drift across many photos is not
            // accumulated.
            histG[idx].Dispose();
            histG[idx] = hist1G[idx];
          }
        }
        orgPhoto = imagePhoto;
        // Together with the increment below, i advances by step; skipped photos are never loaded
        // or compared.
        i += step - 1;
        i++;
      } //for (i = 1; i < files.Count; )

      fMain.mnuFile.Enabled = true;
      fMain.mnuSet.Enabled = true;
      fMain.hScrollBar1.Enabled = true;
      fMain.fbs_hsbar1.Enabled = true;
      fMain.btnSearch.TabStop = false;
      fMain.btnBegin.TabStop = true;
      fMain.btnEnd.TabStop = true;
      fMain.btnPrevStep.TabStop = true;
      fMain.btnNextStep.TabStop = true;
      fMain.btnPrevPlay.TabStop = true;
      fMain.btnNextPlay.TabStop = true;
      fMain.btnPausePlay.TabStop = true;
      fMain.btnPrevSearch.TabStop = true;
      fMain.btnNextSearch.TabStop = true;
      fMain.btnZoomIn.TabStop = true;
      fMain.btnZoomOut.TabStop = true;
      fMain.btnOpenFolder.TabStop = true;
      fMain.btnSettings.TabStop = true;

      return;
    } //public void searchNext(List<PhotoFile> files, PictureBox box)


    /// <summary>
    /// Same search as searchNext, but walking toward lower indexes and wrapping to the end of the
    /// list.
    /// </summary>
    public void searchPrev(List<PhotoFile> files, PictureBox box)
    {
      int i, j, k;
      int step = SearchStep;

      Console.WriteLine("SearchPtr=" + SearchPtr);

      Emgu.CV.DenseHistogram[] hist1G = new Emgu.CV.DenseHistogram[9];
      Emgu.CV.DenseHistogram[] histG = new Emgu.CV.DenseHistogram[9];
      double valueG = 0;
      int matchCnt = 0;
      int idx = 0;

      Emgu.CV.CvEnum.HISTOGRAM_COMP_METHOD searchMethod;

      System.Windows.Forms.Application.DoEvents();
      searchMethod = Emgu.CV.CvEnum.HISTOGRAM_COMP_METHOD.CV_COMP_CORREL;

      PhotoFile orgPhoto = files[SearchPtr];

      for (idx = 0; idx < 4; idx++)
      {
        histG[idx] = calHist(orgPhoto.Filepath, 1, idx);
      }

      System.Windows.Forms.Application.DoEvents();

      for (i = 1; i < files.Count; )
      {
        System.Windows.Forms.Application.DoEvents();
        if (IsSearchCancel == true)
        {
          IsSearchCancel = false;
          MessageBox.Show("Photo Search Cancelled", "Time Lapse");

          fMain.mnuFile.Enabled = true;
          fMain.mnuSet.Enabled = true;
          fMain.hScrollBar1.Enabled = true;
          fMain.fbs_hsbar1.Enabled = true;

          fMain.btnSearch.TabStop = false;
          fMain.btnBegin.TabStop = true;
          fMain.btnEnd.TabStop = true;
          fMain.btnPrevStep.TabStop = true;
          fMain.btnNextStep.TabStop = true;
          fMain.btnPrevPlay.TabStop = true;
          fMain.btnNextPlay.TabStop = true;
          fMain.btnPausePlay.TabStop = true;
          fMain.btnPrevSearch.TabStop = true;
          fMain.btnNextSearch.TabStop = true;
          fMain.btnZoomIn.TabStop = true;
          fMain.btnZoomOut.TabStop = true;
          fMain.btnOpenFolder.TabStop = true;
          fMain.btnSettings.TabStop = true;

          return;
        }

        //---------
        // 4개의 구간에 대해 검출
        // 원본의 firstframe화일 전부에 대해 searchPtr부터, 
        //                                searchPtr + i, searchPtr + i + 1
        //---------
        j = SearchPtr - i;
        k = SearchPtr - i - 1;
        if (j < 0)
            j = files.Count - i + SearchPtr;
        if (k < 0)
            k = 0;

        Console.WriteLine(j.ToString());
        PhotoFile imagePhoto = files[j];

        //---------
        // 화일 list에서 search 대상 화일 이전 발견된 원본 모든 다음 화일에 대해
        // 전체 frame에 대해 검출
        // image의 G color histogram을 생성 hist1G 에 생성
        //---------
        for (idx = 0; idx < 4; idx++)
        {
          System.Windows.Forms.Application.DoEvents();
          hist1G[idx] = calHist(imagePhoto.Filepath, 1, idx);

          valueG = CvInvoke.cvCompareHist(histG[idx], hist1G[idx], searchMethod);

          matchCnt = 0;
          if (valueG < SenseValue) matchCnt++;

          Console.WriteLine(valueG.ToString());

          if (matchCnt > 0)
          {
            SearchPtr = j;
            fMain.mnuFile.Enabled = true;
            fMain.mnuSet.Enabled = true;
            fMain.hScrollBar1.Enabled = true;
            fMain.fbs_hsbar1.Enabled = true;
            fMain.btnSearch.TabStop = false;
            fMain.btnBegin.TabStop = true;
            fMain.btnEnd.TabStop = true;
            fMain.btnPrevStep.TabStop = true;
            fMain.btnNextStep.TabStop = true;
            fMain.btnPrevPlay.TabStop = true;
            fMain.btnNextPlay.TabStop = true;
            fMain.btnPausePlay.TabStop = true;
            fMain.btnPrevSearch.TabStop = true;
            fMain.btnNextSearch.TabStop = true;
            fMain.btnZoomIn.TabStop = true;
            fMain.btnZoomOut.TabStop = true;
            fMain.btnOpenFolder.TabStop = true;
            fMain.btnSettings.TabStop = true;
            return;
          }
          else
          {
            histG[idx].Dispose();
            histG[idx] = hist1G[idx];
          }
        }

        orgPhoto = imagePhoto;
        i += step - 1;
        i++;
      } //for (i = 1; i < files.Count; )

      fMain.mnuFile.Enabled = true;
      fMain.mnuSet.Enabled = true;
      fMain.hScrollBar1.Enabled = true;
      fMain.fbs_hsbar1.Enabled = true;
      fMain.btnSearch.TabStop = false;
      fMain.btnBegin.TabStop = true;
      fMain.btnEnd.TabStop = true;
      fMain.btnPrevStep.TabStop = true;
      fMain.btnNextStep.TabStop = true;
      fMain.btnPrevPlay.TabStop = true;
      fMain.btnNextPlay.TabStop = true;
      fMain.btnPausePlay.TabStop = true;
      fMain.btnPrevSearch.TabStop = true;
      fMain.btnNextSearch.TabStop = true;
      fMain.btnZoomIn.TabStop = true;
      fMain.btnZoomOut.TabStop = true;
      fMain.btnOpenFolder.TabStop = true;
      fMain.btnSettings.TabStop = true;


      return;
    } //public void searchPrev(List<PhotoFile> files, PictureBox box)


    //------------------
    // function : calHist
    // usage    : calculate histogram of an image
    // input    : src ; source image (filename)
    //          : ch  ; channel to calculate
    //          : area ; area to calculate, 0-3
    // output   : calculated histogram
    //------------------
    public DenseHistogram calHist( string src, int ch, int area )
    {
      //----------------
      // source image의 ROI만 잘라낸다.
      //----------------
      Image<Bgr, byte> histSrc;
      // The whole file is decoded on every call, so each visited photo is loaded four times.
      histSrc = new Image<Bgr, byte>( src );

      Rectangle area_rect;
      area_rect = new Rectangle();
      // Quarters use integer halves: a 101x60 ROI gives 50x30 quarters, and area 3 starts at
      // (X+50, Y+30); an odd last column or row is left out.
      area_rect.Width = ROI.Width / 2;
      area_rect.Height = ROI.Height / 2;

      // Area 0 is top-left, 1 top-right, 2 bottom-left, 3 bottom-right.
      int h_cnt = area / 2;
      int w_cnt = area % 2;
      area_rect.X = ((ROI.Width / 2) * w_cnt) + ROI.X;
      area_rect.Y = ((ROI.Height / 2) * h_cnt) + ROI.Y;

      // Clone throws when the quarter does not lie inside the image, so the ROI must fit every
      // photo in the list.
      Bitmap bmp2 = histSrc.Bitmap.Clone(area_rect, histSrc.Bitmap.PixelFormat);
      Image<Bgr, byte> histMiddle = new Image<Bgr, byte>( bmp2 );

      Image<Gray, byte>[] histChan = histMiddle.Split();

      //----------------
      // set parameter
      //----------------
      int hist_size = 4;     // number of bin size
      // Four bins over 0-255 (256 is the exclusive upper bound), so each bin spans 64 intensity
      // levels and only coarse changes move the counts.
      Emgu.CV.Structure.RangeF hist_range = new Emgu.CV.Structure.RangeF(0, 256);

      DenseHistogram hist = new DenseHistogram(hist_size, hist_range);
      hist.Calculate<Byte>(new Image<Gray, Byte>[] { histChan[ch] }, false, null);

      // The histogram returned belongs to the caller; the decoded image, the cropped bitmap and
      // the channels are released here.
      histSrc.Dispose();
      bmp2.Dispose();
      histMiddle.Dispose();
      foreach (Image<Gray, byte> chan in histChan) chan.Dispose();

      return hist;
    } // public DenseHistogram calHist( string src, int ch, int area )


    //------------------
    // function : setSenseLevel
    // usage    : set sense level
    // input    : Sense level : 0 high, 1 medium, 2 low
    //------------------
    public void setSenseLevel(int SenLvl)
    {
      // Values other than 0, 1 or 2 are ignored, leaving SenseValue and SenseLvl unchanged.
      switch (SenLvl)
      {
        case 0:
          SenseValue = SenseHigh;
          SenseLvl = SenLvl;
          break;
        case 1:
          SenseValue = SenseMedium;
          SenseLvl = SenLvl;
          break;
        case 2:
          SenseValue = SenseLow;
          SenseLvl = SenLvl;
          break;
      }
    } //public void setSenseLevel(int SenLvl)


    //------------------
    // function : mixPhoto
    // usage    : mix two photo
    // input    : src1 : source photo file path
    //          : src2 : source photo file path
    //          : box  : picture box to show mix photo
    //------------------
    public void mixPhoto(string src1, string src2, PictureBox box)
    {
      Image<Bgr, byte> img1;
      Image<Bgr, byte> img2;

      img1 = new Image<Bgr, byte>(src1);            //원본
      img2 = new Image<Bgr, byte>(src2);            //비교할 사진

      Image<Bgr, byte> img3 = new Image<Bgr, byte>(src1);           // 저장할 화일
      Image<Bgr, byte> img4 = new Image<Bgr, byte>(src1);           // 저장할 화일

      // img3 receives the per-pixel absolute difference of the two photos, which must have the
      // same size.
      CvInvoke.cvAbsDiff(img1, img2, img3);
      // Differences above 10 become 255 and the rest 0; its gray copy is the single-channel mask
      // the copy needs.
      CvInvoke.cvThreshold(img3, img3, 10, 255, Emgu.CV.CvEnum.THRESH.CV_THRESH_BINARY);
      Image<Gray, byte> mask = img3.Convert<Gray, byte>();
      CvInvoke.cvCopy(img2, img4, mask);

      // The box shows the ROI of the mix: the first photo with the changed pixels of the second,
      // so the ROI must lie inside it.
      Bitmap bmp = img4.Bitmap.Clone(ROI, img4.Bitmap.PixelFormat);
      img1.Dispose(); img2.Dispose(); img3.Dispose(); img4.Dispose(); mask.Dispose();

      box.Image = bmp;
    }  //public void mixPhoto(string src1, string src2, PictureBox box)


    //------------------
    // function : outputFilList
    // usage    : print file list
    // input    : files : scanned photo file list
    //------------------
    public void outputFilList(List<PhotoFile> files)
    {
      foreach (PhotoFile pf in files)
      {
        string fpath = pf.Filename;
        System.Console.WriteLine( fpath );
      }
    } //public void outputFilList(List<PhotoFile> files)


    //------------------
    // function : ProcessDir
    // usage    : Scan directories recursively to find photo files
    // input    : recursionLvle : current scan level, 
    //          : files : scanned photo file list
    //------------------
    public void ProcessDir(string sourceDir, int recursionLvl, List<PhotoFile> files)
    {
      try
      {
        // HowDeepToScan 1 covers the given folder at level 0 and its direct subfolders at level 1.
        if (recursionLvl <= HowDeepToScan)
        {
          // look for a file with .jpg extension in the current directory
          string[] filenames = Directory.GetFiles(sourceDir, "*.jpg");
          // in name order, as Windows lists them; other systems list them in no set order
          Array.Sort(filenames, StringComparer.OrdinalIgnoreCase);

          // enumerate through the list of jpg files in the current folder
          foreach (string fileName in filenames)
          {
            PhotoFile pf = new PhotoFile(fileName);
            files.Add(pf);

          }

          // recurse into subdirectories of this directory
          string[] subdirectoryEntries = Directory.GetDirectories(sourceDir);
          Array.Sort(subdirectoryEntries, StringComparer.OrdinalIgnoreCase);
          foreach (string subdirectory in subdirectoryEntries)
          {
            // Do not iterate through reparse points
            if ((File.GetAttributes(subdirectory) & FileAttributes.ReparsePoint)
                        != FileAttributes.ReparsePoint)
            {
              // Any exception ends the scan of that folder silently; files already added stay in
              // the list.
              ProcessDir(subdirectory, recursionLvl + 1, files);
            }
          }
        }
      }
      catch (Exception e)
      {
      }
    } //public void ProcessDir(string sourceDir, int recursionLvl, List<PhotoFile> files)
  } //public class photomatch
} //namespace PhotoMatch
