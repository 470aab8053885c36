/*
 * Drives the main window's forward and backward search over generated folders where chosen photos
 * carry a gray-200 square. It then checks which photo the list selects. Open builds each folder
 * and sets the region of interest. Settings answers the modal settings dialog through a polling
 * timer. ClickOnWrite turns the search's console progress line into a click on the search button,
 * so a running search can be stopped.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PhotoMatch.Tests
{
    public class SearchTests
    {
        // the ROI is the left half of each 80x60 photo
        private static readonly Rectangle LeftHalf = new Rectangle(0, 0, 40, 60);

        private static FrmMain Open(int count, Func<int, Rectangle[]> draw)
        {
            FrmMain main = Ui.Open(Ui.Photos(count, draw));
            main.PicView.ROI = LeftHalf;
            return main;
        }

        /// <summary>Chooses level and step in the settings dialog; returns the level it opened with.</summary>
        private static string Settings(FrmMain main, string level, int step)
        {
            string shown = null;
            // The timer polls every 50 ms and ticks inside the dialog's modal loop while
            // PerformClick runs. Disposing it once the click returns stops it from acting on later
            // dialogs.
            using (Timer timer = Ui.WhenOpen(f =>
            {
                // The checked level is read before it is changed, so the return value shows what
                // the dialog remembered.
                foreach (string l in new[] { "High", "Medium", "Low" })
                    if (((RadioButton)f.Controls.Find("rdo" + l, true)[0]).Checked) shown = l;
                ((RadioButton)f.Controls.Find("rdo" + level, true)[0]).Checked = true;
                ((NumericUpDown)f.Controls.Find("nudStep", true)[0]).Value = step;
                ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
            }))
            {
                main.btnSettings.PerformClick();
            }
            return shown;
        }

        [Fact]
        public void NextAndPrevSearchLandOnTheChangeInsideTheROI()
        {
            FrmMain main = Open(6, i => i >= 3 ? new[] { new Rectangle(5, 5, 10, 10) } : new Rectangle[0]);
            main.btnNextSearch.PerformClick();
            Assert.Equal(3, main.lstPhoto.SelectedIndex);
            Bitmap mix = (Bitmap)((PictureBox)main.Controls.Find("picMatch", true)[0]).Image;
            Assert.Equal(LeftHalf.Size, mix.Size);
            // The square is gray 200 on gray 100, so a green value above 150 at (8,8) shows the
            // square in the mix.
            Assert.True(mix.GetPixel(8, 8).G > 150);        // the change, from the photo found
            Assert.True(main.mnuFile.Enabled && main.hScrollBar1.Enabled && !main.btnSearch.TabStop);

            main.btnEnd.PerformClick();
            main.btnPrevSearch.PerformClick();
            // Going back from photo 5, photos 5 to 3 all carry the square, so the search stops on
            // 2, the first photo without it.
            Assert.Equal(2, main.lstPhoto.SelectedIndex);
            main.Close();
        }

        [Fact]
        public void NextSearchWrapsPastTheLastPhotoToTheFirst()
        {
            FrmMain main = Open(6, i => i <= 1 ? new[] { new Rectangle(5, 5, 10, 10) } : new Rectangle[0]);
            // Photos 3 to 5 are alike, so the search must wrap past 5 to reach photo 0.
            main.lstPhoto.SelectedIndex = 3;
            main.btnNextSearch.PerformClick();
            Assert.Equal(0, main.lstPhoto.SelectedIndex);
            main.Close();
        }

        [Fact]
        public void ASearchReachesEveryOtherPhoto()
        {
            FrmMain main = Open(6, i => i == 5 ? new[] { new Rectangle(5, 5, 10, 10) } : new Rectangle[0]);
            main.btnNextSearch.PerformClick();
            Assert.Equal(5, main.lstPhoto.SelectedIndex);

            main.lstPhoto.SelectedIndex = 4;
            // Backward from 4, photos 3 to 0 all match, so the search wraps to 5.
            main.btnPrevSearch.PerformClick();
            Assert.Equal(5, main.lstPhoto.SelectedIndex);
            main.Close();
        }

        [Fact]
        public void AChangeOutsideTheROIIsNotFound()
        {
            FrmMain main = Open(6, i => i >= 3 ? new[] { new Rectangle(55, 5, 10, 10) } : new Rectangle[0]);
            main.btnNextSearch.PerformClick();
            // Nothing changes inside the left half, so the selection comes back to 0, where the
            // search began.
            Assert.Equal(0, main.lstPhoto.SelectedIndex);
            main.Close();
        }

        [Fact]
        public void SensitivityAndStepFromTheSettingsChangeWhatIsFound()
        {
            FrmMain main = Open(6, i => i >= 3 ? new[] { new Rectangle(5, 5, 3, 3) } : new Rectangle[0]);
            Assert.Equal("High", Settings(main, "High", 1));
            main.btnNextSearch.PerformClick();
            Assert.Equal(3, main.lstPhoto.SelectedIndex);

            main.btnBegin.PerformClick();
            Settings(main, "Low", 1);
            // Reopening shows Low, so the chosen level is kept between openings of the dialog.
            Assert.Equal("Low", Settings(main, "Low", 1));
            main.btnNextSearch.PerformClick();
            // At Low, the 3 by 3 square no longer counts as a change.
            Assert.Equal(0, main.lstPhoto.SelectedIndex);
            main.Close();

            main = Open(6, i => i == 2 ? new[] { new Rectangle(5, 5, 10, 10) } : new Rectangle[0]);
            Settings(main, "High", 2);
            Assert.Equal(2, main.pm.SearchStep);
            main.btnNextSearch.PerformClick();
            Assert.Equal(0, main.lstPhoto.SelectedIndex);
            main.Close();
        }

        /// <summary>Clicks a button whenever the search writes its progress line.</summary>
        private class ClickOnWrite : StringWriter
        {
            public Button Button;
            public override void WriteLine(string value) { Button.PerformClick(); }
        }

        [Fact]
        public void StopSearchLeavesThePointerWhereItWas()
        {
            FrmMain main = Open(6, i => i >= 4 ? new[] { new Rectangle(5, 5, 10, 10) } : new Rectangle[0]);
            main.btnNextStep.PerformClick();
            string said = null;
            TextWriter console = Console.Out;
            // Each progress WriteLine from the search now clicks btnSearch, which stops the
            // search.
            Console.SetOut(new ClickOnWrite { Button = main.btnSearch });
            // Stopping brings up a modal box; the timer records its title and closes it so the
            // click can return.
            using (Timer timer = Ui.WhenOpen(f => { said = f.Text; f.Close(); }))
            {
                main.btnNextSearch.PerformClick();
            }
            Console.SetOut(console);
            Assert.Equal("Time Lapse", said);
            // btnNextStep had moved the pointer to 1, and stopping the search leaves it there.
            Assert.Equal(1, main.pm.SearchPtr);
            Assert.Equal(1, main.lstPhoto.SelectedIndex);
            main.Close();
        }
    }
}
