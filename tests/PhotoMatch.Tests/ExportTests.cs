/*
 * Tests video export end to end. Each test opens a folder in FrmMain, opens FrmExport from the
 * File menu, and picks a photo range, the 1280x720 size and a frame filter. It then starts the
 * export, recording and closing any message box, and reads the width, height and frame count of
 * video.mp4 with ffprobe. The cases cover the single export window and the controls it locks, the
 * dark frame filter, a repeated Start click and an empty folder.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PhotoMatch.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Walks up from the test binaries' folder until it finds a stubs directory holding
        /// ffmpeg.exe, then puts that directory first on PATH so the program's lookup of ffmpeg.exe
        /// finds it.
        /// </summary>
        static ExportTests()
        {
            // the program starts ffmpeg.exe from PATH: the stand-in in stubs/
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "ffmpeg.exe")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            Environment.SetEnvironmentVariable("PATH", Path.Combine(dir, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>File, Export Video... in the main window; the export window it opens.</summary>
        private static FrmExport OpenExport(FrmMain main)
        {
            // DoEvents runs pending messages before OpenForms is searched; Single throws if there
            // is no export window for this main window or more than one.
            main.mnuFile.DropDownItems["mnuExport"].PerformClick();
            Application.DoEvents();
            return Application.OpenForms.OfType<FrmExport>().Single(f => f.fMain == main);
        }

        /// <summary>
        /// Exports photos start to end (from 1; 0 leaves it as it opens) at 1280x720 with Start Video
        /// Export; returns the titles of the message boxes.
        /// </summary>
        private static string Export(FrmMain main, int start, int end, int darkFrameFilter = 0, bool clickTwice = false)
        {
            // The start photo is chosen through the zero-based list selection, made before the
            // export window opens; Export(main, 2, 4) yields 3 frames, so start and end are both
            // inclusive.
            if (start > 0) main.lstPhoto.SelectedIndex = start - 1;
            FrmExport frm = OpenExport(main);
            if (end > 0) ((TrackBar)frm.Controls.Find("tbEnd", true)[0]).Value = end;
            frm.cmbFrameSize.SelectedIndex = 1;
            frm.cmbFrameFilter.SelectedIndex = darkFrameFilter;
            string said = "";
            Button btnExport = (Button)frm.Controls.Find("btnExport", true)[0];
            // the second click waits in the queue until the conversion lets messages run
            if (clickTwice) frm.BeginInvoke(new Action(btnExport.PerformClick));
            // The callback appends the title of each form it is handed and closes that form, so
            // said stays empty when no box appears.
            using (Timer timer = Ui.WhenOpen(f => { said += f.Text; f.Close(); }))
            {
                btnExport.PerformClick();
            }
            return said;
        }

        /// <summary>width,height,frames of the video, as ffprobe counts them.</summary>
        private static string Probe(string video)
        {
            // With -count_frames, ffprobe decodes the stream so nb_read_frames is the true frame
            // count, and csv=p=0 prints a bare line such as 1280,720,3.
            Process ffprobe = Process.Start(new ProcessStartInfo("ffprobe", "-v error -count_frames -select_streams v:0 "
                + "-show_entries stream=width,height,nb_read_frames -of csv=p=0 " + video)
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is read to the end before WaitForExit, so a full pipe cannot stall
            // ffprobe.
            string output = ffprobe.StandardOutput.ReadToEnd().Trim();
            ffprobe.WaitForExit();
            return output;
        }

        [Fact]
        public void ExportWritesTheChosenPhotosAsAnMP4OfTheChosenSize()
        {
            string dir = Ui.Photos(5);
            FrmMain main = Ui.Open(dir);
            FrmExport frm = OpenExport(main);
            // While the export window is open, blnWinExport is set and the browsing controls are
            // disabled and left out of the tab order; closing the window restores both.
            Assert.True(main.blnWinExport);
            Assert.False(main.hScrollBar1.Enabled || main.btnBegin.TabStop);
            // A second export window would make the Single in OpenExport throw.
            OpenExport(main);        // a second one does not open
            frm.Close();
            Assert.True(main.hScrollBar1.Enabled && main.btnBegin.TabStop && !main.blnWinExport);

            Export(main, 2, 4);
            Assert.Equal("1280,720,3", Probe(Path.Combine(dir, "video.mp4")));
            main.Close();
        }

        [Fact]
        public void TheDarkFrameFilterLeavesOutABlackPhoto()
        {
            string dir = Ui.Photos(5);
            // A new Bitmap is all zero, so the saved JPEG is black and overwrites photo02.jpg.
            using (Bitmap black = new Bitmap(80, 60))
                black.Save(Path.Combine(dir, "photo02.jpg"), ImageFormat.Jpeg);
            FrmMain main = Ui.Open(dir);
            // Filter index 3 drops the black photo, leaving 2 of the 3 frames.
            Export(main, 2, 4, 3);
            Assert.Equal("1280,720,2", Probe(Path.Combine(dir, "video.mp4")));
            main.Close();
        }

        [Fact]
        public void AClickOnStartDuringTheExportIsIgnored()
        {
            string dir = Ui.Photos(5);
            FrmMain main = Ui.Open(dir);
            // The queued second Start click must raise no box with Error in its title and must not
            // change the 3-frame result.
            Assert.DoesNotContain("Error", Export(main, 2, 4, clickTwice: true));
            Assert.Equal("1280,720,3", Probe(Path.Combine(dir, "video.mp4")));
            main.Close();
        }

        [Fact]
        public void WithNoPhotosTheExportRefuses()
        {
            string dir = Ui.Photos(0);
            FrmMain main = Ui.Open(dir);
            // With no photos, the titles joined must be exactly Export Error, and no video.mp4 may
            // be written.
            Assert.Equal("Export Error", Export(main, 0, 0));
            Assert.False(File.Exists(Path.Combine(dir, "video.mp4")));
            main.Close();
        }
    }
}
