/*
 * Drives FrmMain's browsing controls through button clicks, the scroll bar and mouse events raised
 * by reflection. The tests check that the list selection, the scroll bar and the shown photo stay
 * in step and stop at both ends. They also check that a dragged region reaches pm and survives
 * stepping, that playback runs and can be paused, and that the controls cope with no folder open.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PhotoMatch.Tests
{
    public class BrowseTests
    {
        // photo i is 40 + i pixels wide, so the width tells which photo is shown
        private static void AssertShown(FrmMain main, int index)
        {
            Assert.Equal(index, main.lstPhoto.SelectedIndex);
            Assert.Equal(index, main.hScrollBar1.Value);
            Assert.Equal(40 + index, main.PicView.Image.Width);
        }

        [Fact]
        public void StepBeginEndAndScrollMoveTogetherAndStopAtTheEnds()
        {
            FrmMain main = Ui.Open(Ui.Photos(4, width: 40, widthStep: 1));
            // Pressing Prev on the first photo must leave the selection at 0, and Next on the last
            // must leave it at 3.
            main.btnPrevStep.PerformClick();
            AssertShown(main, 0);
            main.btnNextStep.PerformClick();
            AssertShown(main, 1);
            main.btnEnd.PerformClick();
            AssertShown(main, 3);
            main.btnNextStep.PerformClick();
            AssertShown(main, 3);
            // Setting the scroll bar directly must move both the list selection and the picture.
            main.hScrollBar1.Value = 2;
            AssertShown(main, 2);
            main.btnBegin.PerformClick();
            AssertShown(main, 0);
            main.Close();
        }

        [Fact]
        public void ADraggedRegionIsTheSearchROIAndStaysWhenStepping()
        {
            FrmMain main = Ui.Open(Ui.Photos(2, width: 40, widthStep: 1));
            // The protected handlers are called in press, move, release order, pressing at view
            // point (30,30) and releasing at (90,120), so the drag is 60 wide and 90 tall.
            foreach (string step in new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
                typeof(PhotoView).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main.PicView,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, step == "OnMouseDown" ? 30 : 90, step == "OnMouseDown" ? 30 : 120, 0) });
            Rectangle roi = main.PicView.ROI;
            // PhotoView scales both axes by the same factor, so the taller-than-wide shape
            // survives the conversion to photo pixels; the drag also passes the 2x2 minimum.
            Assert.True(roi.Width >= 2 && roi.Height > roi.Width);
            // The ROI setter hands the rectangle to pm.ROI_set, and pm.ROI is expected to equal
            // it.
            Assert.Equal(roi, main.pm.ROI);

            main.btnNextStep.PerformClick();
            Assert.Equal(roi, main.PicView.ROI);
            Assert.Equal(roi, main.pm.ROI);
            main.Close();
        }

        [Fact]
        public void PlayRunsToTheLastPhotoAndPauseStopsIt()
        {
            FrmMain main = Ui.Open(Ui.Photos(4, width: 40, widthStep: 1));
            main.fbs_hsbar1.Value = 30;
            main.btnNextPlay.PerformClick();
            Ui.Until(() => main.lstPhoto.SelectedIndex == 3);
            AssertShown(main, 3);

            main.btnPrevPlay.PerformClick();
            Ui.Until(() => main.lstPhoto.SelectedIndex < 3);
            main.btnPausePlay.PerformClick();
            int paused = main.lstPhoto.SelectedIndex;
            Ui.Until(() => false, 300);
            Assert.Equal(paused, main.lstPhoto.SelectedIndex);
            // The index read just after Pause must hold through the later wait and be above 0,
            // which shows that reverse play stopped before reaching the first photo.
            Assert.True(paused > 0);
            main.Close();
        }

        [Fact]
        public void ButtonsDoNotFailWithNoFolderAndZoomNeverGoesUnderOne()
        {
            // No folder is opened, and every browse, play and search button is clicked; the test
            // only requires that none of them throws.
            FrmMain main = new FrmMain();
            main.Show();
            foreach (Button btn in new[] { main.btnBegin, main.btnEnd, main.btnPrevStep,
                main.btnNextStep, main.btnNextPlay, main.btnPrevSearch, main.btnNextSearch })
                btn.PerformClick();
            Ui.Until(() => false, 200);

            // One Zoom In takes ViewScale from 1 to 2, and two Zoom Outs end at 1, so the second
            // one is held at the floor.
            main.btnZoomIn.PerformClick();
            Assert.Equal(2, main.PicView.ViewScale);
            main.btnZoomOut.PerformClick();
            main.btnZoomOut.PerformClick();
            Assert.Equal(1, main.PicView.ViewScale);
            main.Close();
        }
    }
}
