/*
 * Main window of a photo browser. A folder is scanned through the shared photomatch object and its
 * photos are listed. The list's SelectedIndex is the current position: the scrollbar, the step and
 * end buttons, timed playback and search all just set it. lstPhoto_SelectedIndexChanged then loads
 * the photo and moves the scrollbar. Search hands the list and the small match box to photomatch
 * and shows where it stopped; export opens a separate window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PhotoMatch
{
    public partial class FrmMain : Form
    {
        public photomatch pm = new photomatch();
        public string exportpath = "";          // video file that FrmExport writes
        public bool blnWinExport = false;       // FrmExport is open

        private bool IsSearching = false;
        private int playStep = 1;               // 1 plays forward, -1 backward

        public FrmMain()
        {
            InitializeComponent();
            // The form, the view and photomatch all work on the same pm instance.
            pm.fMain = this;
            PicView.pm = pm;
        }

        //------------------
        // function : OpenBrowseBtn
        // usage    : choose a photo folder and list its photos
        // output   : false when the dialog is cancelled
        //------------------
        public bool OpenBrowseBtn()
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog() != DialogResult.OK)
                return false;
            OpenFolder(dlg.SelectedPath);
            return true;
        }

        //------------------
        // function : OpenFolder
        // usage    : scan a folder, list its photos and show the first
        //------------------
        public void OpenFolder(string path)
        {
            // pm fills MatchPhotos and the list box is rebuilt from it, so list indexes and
            // MatchPhotos indexes must stay equal.
            pm.openDirectory(path);
            pm.outputFilList(pm.MatchPhotos);
            lstPhoto.Items.Clear();

            frmProgBar prog = new frmProgBar();
            prog.Text = "Listing photos";
            prog.pgbFile.Maximum = pm.MatchPhotos.Count;
            prog.pgbFile1.Maximum = pm.MatchPhotos.Count;
            prog.Show(this);
            foreach (PhotoFile pf in pm.MatchPhotos)
            {
                lstPhoto.Items.Add(pf.Filename);
                // Cancel only closes the progress window; the listing goes on.
                if (!prog.IsDisposed)
                {
                    // The new thumbnail is set before the previous one is disposed, so the picture
                    // box never points at a disposed image.
                    Image old = prog.picFile.Image;
                    prog.picFile.Image = Image.FromFile(pf.Filepath);
                    if (old != null) old.Dispose();
                    prog.lblFile.Text = pf.Filename;
                    prog.pgbFile.Value = lstPhoto.Items.Count;
                    prog.pgbFile1.Value = lstPhoto.Items.Count;
                }
                // Pumps messages so the progress window repaints and its Cancel can close it
                // during the loop.
                Application.DoEvents();
            }
            if (!prog.IsDisposed) prog.Close();

            hScrollBar1.Value = 0;
            // Maximum is the last index and LargeChange is 1, so 12 photos give positions 0 to 11,
            // and an empty folder gives 0.
            hScrollBar1.Maximum = Math.Max(0, pm.MatchPhotos.Count - 1);
            // Selecting index 0 raises SelectedIndexChanged, which loads the first photo; with no
            // photos the view is cleared instead.
            if (pm.MatchPhotos.Count > 0)
                lstPhoto.SelectedIndex = 0;
            else
                ShowPhoto(null);
        }

        private void ShowPhoto(string path)
        {
            Image old = PicView.Image;
            PicView.Image = path == null ? null : Image.FromFile(path);
            if (old != null) old.Dispose();
        }

        /// <summary>
        /// btnSearch is not in the array; callers set it separately.
        /// </summary>
        private void SetButtonTabStops(bool tabStop)
        {
            foreach (Button btn in new Button[] { btnBegin, btnEnd, btnPrevStep, btnNextStep, btnPrevPlay,
                btnNextPlay, btnPausePlay, btnPrevSearch, btnNextSearch, btnZoomIn, btnZoomOut, btnOpenFolder, btnSettings })
                btn.TabStop = tabStop;
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            if (OpenBrowseBtn())
            {
                // Zoom and ROI are reset for the new folder, with resetMode 1 only around
                // ROI_Reset, and the image is centred once the scale is back to 1.
                PicView.ViewScale = 1;
                PicView.resetMode = 1;
                PicView.ROI_Reset();          // PhotoView.ROI hands the new ROI to pm
                PicView.resetMode = 0;
                PicView.CenterImage();
                PicView.ImageSizeMode = SizeMode.RatioStretch;
            }
        }

        //------------------
        // browse
        //------------------
        private void lstPhoto_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared, for example by btnEnd on an empty
            // list, and there is then nothing to show.
            if (lstPhoto.SelectedIndex < 0) return;
            ShowPhoto(pm.MatchPhotos[lstPhoto.SelectedIndex].Filepath);
            // The scrollbar and the list set each other, which keeps them in step whichever one
            // the user moves.
            hScrollBar1.Value = lstPhoto.SelectedIndex;
        }

        private void hScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            if (hScrollBar1.Value < lstPhoto.Items.Count)
                lstPhoto.SelectedIndex = hScrollBar1.Value;
        }

        private void btnBegin_Click(object sender, EventArgs e)
        {
            if (lstPhoto.Items.Count > 0) lstPhoto.SelectedIndex = 0;
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            lstPhoto.SelectedIndex = lstPhoto.Items.Count - 1;
        }

        private void btnPrevStep_Click(object sender, EventArgs e)
        {
            if (lstPhoto.SelectedIndex > 0) lstPhoto.SelectedIndex--;
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            if (lstPhoto.SelectedIndex < lstPhoto.Items.Count - 1) lstPhoto.SelectedIndex++;
        }

        //------------------
        // play
        //------------------
        private void btnPrevPlay_Click(object sender, EventArgs e)
        {
            playStep = -1;
            tmrPlay.Start();
        }

        private void btnNextPlay_Click(object sender, EventArgs e)
        {
            playStep = 1;
            tmrPlay.Start();
        }

        private void btnPausePlay_Click(object sender, EventArgs e)
        {
            tmrPlay.Stop();
        }

        private void tmrPlay_Tick(object sender, EventArgs e)
        {
            // For example, at index 4 with playStep -1 the next index is 3. Going backward at
            // index 0, or forward at the last index, stops the timer instead of wrapping.
            int next = lstPhoto.SelectedIndex + playStep;
            if (next < 0 || next >= lstPhoto.Items.Count)
                tmrPlay.Stop();
            else
                lstPhoto.SelectedIndex = next;
        }

        private void fbs_hsbar1_ValueChanged(object sender, EventArgs e)
        {
            // Converts frames per second to milliseconds. The default 10 gives 100, which matches
            // the designer Interval; the range 1 to 30 gives 1000 down to 33.
            tmrPlay.Interval = 1000 / fbs_hsbar1.Value;
        }

        //------------------
        // zoom
        //------------------
        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            PicView.ViewScale *= 2;
            PicView.CenterImage();
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            // Halving is floored at 1, the scale set when a folder opens.
            PicView.ViewScale = Math.Max(1, PicView.ViewScale / 2);
            PicView.CenterImage();
        }

        //------------------
        // search
        //------------------
        private void btnPrevSearch_Click(object sender, EventArgs e)
        {
            Search(false);
        }

        private void btnNextSearch_Click(object sender, EventArgs e)
        {
            Search(true);
        }

        /// <summary>
        /// Runs the whole search in one call. SearchPtr holds the start on entry and is read back
        /// afterwards as the photo where the search stopped.
        /// </summary>
        private void Search(bool forward)
        {
            if (lstPhoto.Items.Count == 0) return;
            int start = lstPhoto.SelectedIndex;
            pm.SearchPtr = start;

            // photomatch gives back exactly these when the search ends
            mnuFile.Enabled = false;
            mnuSet.Enabled = false;
            hScrollBar1.Enabled = false;
            fbs_hsbar1.Enabled = false;
            SetButtonTabStops(false);
            // btnSearch alone stays in the tab order, since it is the control that cancels.
            btnSearch.TabStop = true;

            IsSearching = true;
            if (forward)
                pm.searchNext(pm.MatchPhotos, picMatch);
            else
                pm.searchPrev(pm.MatchPhotos, picMatch);
            IsSearching = false;

            // The start photo and the found photo are mixed into picMatch. Setting the list index
            // afterwards also loads the found photo into the main view.
            pm.mixPhoto(pm.MatchPhotos[start].Filepath, pm.MatchPhotos[pm.SearchPtr].Filepath, picMatch);
            lstPhoto.SelectedIndex = pm.SearchPtr;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A click outside a search does nothing; during one it only raises the flag for
            // photomatch.
            if (IsSearching) pm.IsSearchCancel = true;
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            FrmSettings frm = new FrmSettings();
            frm.pm = pm;
            frm.ShowDialog(this);
        }

        //------------------
        // export
        //------------------
        private void mnuExport_Click(object sender, EventArgs e)
        {
            // blnWinExport stops a second export window from opening while one is shown.
            if (blnWinExport) return;
            FrmExport frm = new FrmExport();
            frm.fMain = this;
            frm.pm = pm;
            blnWinExport = true;

            // FrmExport_Closing gives these back
            hScrollBar1.Enabled = false;
            fbs_hsbar1.Enabled = false;
            SetButtonTabStops(false);
            frm.Show(this);
        }
    }
}
