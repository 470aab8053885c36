/*
 * Turns a range of the main window's photo list into an MP4 clip. The user picks first and last
 * photos on two track bars, then a frame rate, an output size, a dark-frame threshold and an
 * output path. Convert2Video reads each photo and can drop those whose blue-channel histogram is
 * close to that of an all-black image. It writes the rest to temp\temp.avi through AviManager,
 * runs ffmpeg.exe to scale and re-encode it to temp\temp.mp4, and copies that file to the chosen
 * path. Because the work runs on the UI thread and pumps messages with Application.DoEvents, the
 * closing handler and export button coordinate with it through IsConvertProcess and
 * IsConvertCancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Emgu.CV;
using Emgu.CV.Structure;
using Emgu.CV.CvEnum;
using System.Diagnostics;


namespace PhotoMatch
{
	public class FrmExport : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnOpen;
		/// <summary>
		/// Main window whose photo list, player controls and export path this dialog reads and
		/// writes; it must be assigned before the form is shown, because FrmExport_Load reads it.
		/// </summary>
		public FrmMain fMain;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnChange;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnCancel;

		private System.Windows.Forms.Label lblPhotoDir;
		private System.Windows.Forms.Label lblExportFile;

		private System.Windows.Forms.SaveFileDialog dlgSaveFile;

		private System.Windows.Forms.TrackBar tbStart;
		private System.Windows.Forms.Label lblEndPhoto;
		
		private System.Windows.Forms.Label lblStartPhoto;
		private System.Windows.Forms.TrackBar tbEnd;
		private System.Windows.Forms.ProgressBar pbar;

		private System.Windows.Forms.Label lblStartFrame;
		private System.Windows.Forms.Label lblEndFrame;

		/// <summary>
		/// Set by FrmExport_Closing when the user confirms cancelling; the loop in Convert2Video
		/// checks it after each DoEvents and stops.
		/// </summary>
		private bool IsConvertCancel = false;
		/// <summary>
		/// True while Convert2Video reads photos and writes the AVI; it makes btnExport_Click
		/// ignore clicks and makes closing ask for confirmation.
		/// </summary>
		private bool IsConvertProcess = false;

		private System.Windows.Forms.PictureBox picFrame;
		/// <summary>
		/// Photo set whose dirPhotos gives the default output folder; like fMain, it must be
		/// assigned before the form loads.
		/// </summary>
		public photomatch pm;

        private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblTotalFrame;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtFrameLimit;
		private const int HowDeepToScan = 1;
		/// <summary>
		/// Frames per second handed to AddVideoStream; it also preselects cmbFrameRate on load, and
		/// that combo's handler writes the chosen item back here.
		/// </summary>
		public 	int avi_FrameRate = 10;
		/// <summary>
		/// Thresholds on the Bhattacharyya distance between a photo's histogram and an all-black
		/// one. A frame is kept when its distance is at least the threshold, so higher values drop
		/// more frames.
		/// </summary>
		private const double FilterHigh = 0.13;
		private const double FilterMedium = 0.11;
		private const double FilterLow = 0.1;
		private const double FilterNone = 0;
		/// <summary>
		/// FilterLvl is the combo index restored on load; FilterValue is the matching threshold
		/// used by Convert2Video.
		/// </summary>
		public int FilterLvl = 0;
		public double FilterValue = 0;
		public ComboBox cmbFrameRate;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.ComboBox cmbFrameFilter;

		/// <summary>
		/// Passed verbatim to ffmpeg's -s option, so each must read WIDTHxHEIGHT.
		/// </summary>
		private const string Size640 = "640x480";
		private const string Size1280 = "1280x720";
		private const string Size1920 = "1920x1080";
		private System.Windows.Forms.Label lblFrameFilter;
		public System.Windows.Forms.ComboBox cmbFrameSize;
		private System.Windows.Forms.Label lblFrameSize;

		/// <summary>
		/// SizeLvl is the combo index restored on load; SizeValue is the string given to ffmpeg.
		/// </summary>
		public int SizeLvl = 0;
		public string SizeValue = "640x480";
		private System.Windows.Forms.Label lblFrameLmt;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FrmExport()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblPhotoDir = new System.Windows.Forms.Label();
			this.btnOpen = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnChange = new System.Windows.Forms.Button();
			this.lblStartFrame = new System.Windows.Forms.Label();
			this.lblStartPhoto = new System.Windows.Forms.Label();
			this.cmbFrameFilter = new System.Windows.Forms.ComboBox();
			this.lblFrameFilter = new System.Windows.Forms.Label();
			this.cmbFrameSize = new System.Windows.Forms.ComboBox();
			this.lblFrameSize = new System.Windows.Forms.Label();
			this.cmbFrameRate = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtFrameLimit = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lblTotalFrame = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblEndFrame = new System.Windows.Forms.Label();
			this.pbar = new System.Windows.Forms.ProgressBar();
			this.lblEndPhoto = new System.Windows.Forms.Label();
			this.tbStart = new System.Windows.Forms.TrackBar();
			this.lblExportFile = new System.Windows.Forms.Label();
			this.btnExport = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.tbEnd = new System.Windows.Forms.TrackBar();
			this.picFrame = new System.Windows.Forms.PictureBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
			this.lblFrameLmt = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbEnd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picFrame)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblPhotoDir);
			this.groupBox1.Controls.Add(this.btnOpen);
			this.groupBox1.Location = new System.Drawing.Point(16, 11);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(492, 85);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Open a New Photo Directory";
			// 
			// lblPhotoDir
			// 
			this.lblPhotoDir.Location = new System.Drawing.Point(16, 28);
			this.lblPhotoDir.Name = "lblPhotoDir";
			this.lblPhotoDir.Size = new System.Drawing.Size(244, 46);
			this.lblPhotoDir.TabIndex = 3;
			// 
			// btnOpen
			// 
			this.btnOpen.Location = new System.Drawing.Point(334, 22);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(152, 34);
			this.btnOpen.TabIndex = 2;
			this.btnOpen.Text = "Open Photo Folder...";
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lblFrameLmt);
			this.groupBox2.Controls.Add(this.btnChange);
			this.groupBox2.Controls.Add(this.lblStartFrame);
			this.groupBox2.Controls.Add(this.lblStartPhoto);
			this.groupBox2.Controls.Add(this.cmbFrameFilter);
			this.groupBox2.Controls.Add(this.lblFrameFilter);
			this.groupBox2.Controls.Add(this.cmbFrameSize);
			this.groupBox2.Controls.Add(this.lblFrameSize);
			this.groupBox2.Controls.Add(this.cmbFrameRate);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.txtFrameLimit);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.lblTotalFrame);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.lblEndFrame);
			this.groupBox2.Controls.Add(this.pbar);
			this.groupBox2.Controls.Add(this.lblEndPhoto);
			this.groupBox2.Controls.Add(this.tbStart);
			this.groupBox2.Controls.Add(this.lblExportFile);
			this.groupBox2.Controls.Add(this.btnExport);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.tbEnd);
			this.groupBox2.Location = new System.Drawing.Point(16, 102);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(492, 289);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Export a Video Clip";
			// 
			// btnChange
			// 
			this.btnChange.Location = new System.Drawing.Point(331, 170);
			this.btnChange.Name = "btnChange";
			this.btnChange.Size = new System.Drawing.Size(151, 34);
			this.btnChange.TabIndex = 1;
			this.btnChange.Text = "Save Video As...";
			this.btnChange.UseVisualStyleBackColor = true;
			this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
			// 
			// lblStartFrame
			// 
			this.lblStartFrame.BackColor = System.Drawing.Color.Transparent;
			this.lblStartFrame.Location = new System.Drawing.Point(282, 20);
			this.lblStartFrame.Name = "lblStartFrame";
			this.lblStartFrame.Size = new System.Drawing.Size(43, 25);
			this.lblStartFrame.TabIndex = 9;
			// 
			// lblStartPhoto
			// 
			this.lblStartPhoto.Location = new System.Drawing.Point(16, 22);
			this.lblStartPhoto.Name = "lblStartPhoto";
			this.lblStartPhoto.Size = new System.Drawing.Size(275, 20);
			this.lblStartPhoto.TabIndex = 6;
			this.lblStartPhoto.Text = "Starting Photo(current picture is default):";
			// 
			// cmbFrameFilter
			// 
			this.cmbFrameFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFrameFilter.FormattingEnabled = true;
			this.cmbFrameFilter.Items.AddRange(new object[] {
				"None",
				"Low",
				"Medium",
				"High"});
			this.cmbFrameFilter.Location = new System.Drawing.Point(416, 140);
			this.cmbFrameFilter.Name = "cmbFrameFilter";
			this.cmbFrameFilter.Size = new System.Drawing.Size(67, 21);
			this.cmbFrameFilter.TabIndex = 22;
			this.cmbFrameFilter.SelectedIndexChanged += new System.EventHandler(this.cmbFrameFilter_SelectedIndexChanged);
			// 
			// lblFrameFilter
			// 
			this.lblFrameFilter.Location = new System.Drawing.Point(334, 137);
			this.lblFrameFilter.Name = "lblFrameFilter";
			this.lblFrameFilter.Size = new System.Drawing.Size(83, 38);
			this.lblFrameFilter.TabIndex = 21;
			this.lblFrameFilter.Text = "Dark Frame Filter:";
			// 
			// cmbFrameSize
			// 
			this.cmbFrameSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFrameSize.FormattingEnabled = true;
			this.cmbFrameSize.Items.AddRange(new object[] {
				Size640,
				Size1280,
				Size1920});
			this.cmbFrameSize.Location = new System.Drawing.Point(403, 111);
			this.cmbFrameSize.Name = "cmbFrameSize";
			this.cmbFrameSize.Size = new System.Drawing.Size(80, 21);
			this.cmbFrameSize.TabIndex = 20;
			this.cmbFrameSize.SelectedIndexChanged += new System.EventHandler(this.cmbFrameSize_SelectedIndexChanged);
			// 
			// lblFrameSize
			// 
			this.lblFrameSize.AutoSize = true;
			this.lblFrameSize.Location = new System.Drawing.Point(334, 115);
			this.lblFrameSize.Name = "lblFrameSize";
			this.lblFrameSize.Size = new System.Drawing.Size(62, 13);
			this.lblFrameSize.TabIndex = 19;
			this.lblFrameSize.Text = "Frame Size:";
			// 
			// cmbFrameRate
			// 
			this.cmbFrameRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFrameRate.FormattingEnabled = true;
			this.cmbFrameRate.Items.AddRange(new object[] {
				"1",
				"5",
				"10",
				"20",
				"30"});
			this.cmbFrameRate.Location = new System.Drawing.Point(433, 81);
			this.cmbFrameRate.Name = "cmbFrameRate";
			this.cmbFrameRate.Size = new System.Drawing.Size(50, 21);
			this.cmbFrameRate.TabIndex = 18;
			this.cmbFrameRate.SelectedIndexChanged += new System.EventHandler(this.cmbFrameRate_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(334, 87);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(85, 13);
			this.label4.TabIndex = 17;
			this.label4.Text = "Frame Rate(fps):";
			// 
			// txtFrameLimit
			// 
			this.txtFrameLimit.Location = new System.Drawing.Point(433, 52);
			this.txtFrameLimit.Name = "txtFrameLimit";
			this.txtFrameLimit.ReadOnly = true;
			this.txtFrameLimit.Size = new System.Drawing.Size(51, 20);
			this.txtFrameLimit.TabIndex = 16;
			this.txtFrameLimit.Text = "300";
			this.txtFrameLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtFrameLimit.Visible = false;
			this.txtFrameLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFrameLimit_KeyPress);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(334, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 13);
			this.label3.TabIndex = 13;
			this.label3.Text = "Frames Limit:";
			// 
			// lblTotalFrame
			// 
			this.lblTotalFrame.BackColor = System.Drawing.SystemColors.Control;
			this.lblTotalFrame.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTotalFrame.Location = new System.Drawing.Point(440, 25);
			this.lblTotalFrame.Name = "lblTotalFrame";
			this.lblTotalFrame.Size = new System.Drawing.Size(36, 15);
			this.lblTotalFrame.TabIndex = 12;
			this.lblTotalFrame.Text = "0";
			this.lblTotalFrame.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(334, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 13);
			this.label2.TabIndex = 11;
			this.label2.Text = "Total Frame:";
			// 
			// lblEndFrame
			// 
			this.lblEndFrame.Location = new System.Drawing.Point(282, 81);
			this.lblEndFrame.Name = "lblEndFrame";
			this.lblEndFrame.Size = new System.Drawing.Size(43, 25);
			this.lblEndFrame.TabIndex = 10;
			// 
			// pbar
			// 
			this.pbar.Location = new System.Drawing.Point(17, 250);
			this.pbar.Name = "pbar";
			this.pbar.Size = new System.Drawing.Size(465, 25);
			this.pbar.TabIndex = 8;
			// 
			// lblEndPhoto
			// 
			this.lblEndPhoto.AutoSize = true;
			this.lblEndPhoto.Location = new System.Drawing.Point(16, 87);
			this.lblEndPhoto.Name = "lblEndPhoto";
			this.lblEndPhoto.Size = new System.Drawing.Size(74, 13);
			this.lblEndPhoto.TabIndex = 7;
			this.lblEndPhoto.Text = "Ending Photo:";
			// 
			// tbStart
			// 
			this.tbStart.Location = new System.Drawing.Point(18, 44);
			this.tbStart.Name = "tbStart";
			this.tbStart.Size = new System.Drawing.Size(310, 45);
			this.tbStart.TabIndex = 4;
			this.tbStart.Scroll += new System.EventHandler(this.tbStart_Scroll);
			// 
			// lblExportFile
			// 
			this.lblExportFile.Location = new System.Drawing.Point(15, 211);
			this.lblExportFile.Name = "lblExportFile";
			this.lblExportFile.Size = new System.Drawing.Size(251, 61);
			this.lblExportFile.TabIndex = 3;
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(333, 210);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(151, 34);
			this.btnExport.TabIndex = 2;
			this.btnExport.Text = "Start Video Export";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 170);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(155, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Export File Location and Name:";
			// 
			// tbEnd
			// 
			this.tbEnd.Location = new System.Drawing.Point(18, 106);
			this.tbEnd.Name = "tbEnd";
			this.tbEnd.Size = new System.Drawing.Size(307, 45);
			this.tbEnd.TabIndex = 5;
			this.tbEnd.Scroll += new System.EventHandler(this.tbEnd_Scroll);
			// 
			// picFrame
			// 
			this.picFrame.Location = new System.Drawing.Point(337, 395);
			this.picFrame.Name = "picFrame";
			this.picFrame.Size = new System.Drawing.Size(125, 36);
			this.picFrame.TabIndex = 15;
			this.picFrame.TabStop = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(33, 398);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(151, 34);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// dlgSaveFile
			// 
			this.dlgSaveFile.Title = "Export to File";
			// 
			// lblFrameLmt
			// 
			this.lblFrameLmt.BackColor = System.Drawing.SystemColors.Control;
			this.lblFrameLmt.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblFrameLmt.Location = new System.Drawing.Point(440, 52);
			this.lblFrameLmt.Name = "lblFrameLmt";
			this.lblFrameLmt.Size = new System.Drawing.Size(36, 15);
			this.lblFrameLmt.TabIndex = 23;
			this.lblFrameLmt.Text = "300";
			this.lblFrameLmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// FrmExport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(520, 443);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.picFrame);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmExport";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "File";
			this.Load += new System.EventHandler(this.FrmExport_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmExport_Closing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbEnd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picFrame)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Gives both track bars the 1-based range of the main list, with start at the selected
		/// photo and end at the last one. Above 50 photos, ticks are Maximum/20 apart. For example,
		/// selection index 9 in 100 photos gives ticks every 5, start 10, end 100 and a total of
		/// 91.
		/// </summary>
		private void FrmExport_Load(object sender, System.EventArgs e)
		{
			lblPhotoDir.Text = pm.dirPhotos;
			
			tbStart.Minimum = 1;
			tbStart.Maximum = fMain.lstPhoto.Items.Count;

			if (tbStart.Maximum > 50) {
				tbStart.TickFrequency = tbStart.Maximum / 20;
			}

			tbStart.Value = fMain.lstPhoto.SelectedIndex + 1;
			
			lblStartFrame.Text = tbStart.Value.ToString();

			tbEnd.Minimum = 1;
			tbEnd.Maximum = fMain.lstPhoto.Items.Count;

			if (tbEnd.Maximum > 50) {
				tbEnd.TickFrequency = tbEnd.Maximum / 20;
			}

			tbEnd.Value = fMain.lstPhoto.Items.Count;
			lblEndFrame.Text = tbEnd.Value.ToString();

			// lblExportFile holds the output path that btnExport_Click, Convert2Video and
			// btnChange_Click read.
			fMain.exportpath = Path.Combine(pm.dirPhotos, "video.mp4");
			lblExportFile.Text = fMain.exportpath;

			lblTotalFrame.Text = (tbEnd.Value - tbStart.Value + 1).ToString();
			
			// In a DropDownList combo, setting Text selects the matching item, which runs
			// cmbFrameRate_SelectedIndexChanged.
			cmbFrameRate.Text = avi_FrameRate.ToString();

			// Setting these indexes raises the combos' handlers, which refresh SizeValue and
			// FilterValue from the saved levels.
			cmbFrameSize.SelectedIndex = SizeLvl;
			cmbFrameFilter.SelectedIndex = FilterLvl;
		}

		/// <summary>
		/// During a conversion the user must confirm. Yes sets IsConvertCancel for the loop to see
		/// on its next DoEvents pass; No keeps the form open through e.Cancel. On a confirmed or
		/// idle close, the main window's scroll bars and tab stops come back and blnWinExport is
		/// cleared.
		/// </summary>
		private void FrmExport_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (IsConvertProcess) {
				this.TopMost = false;
				if (MessageBox.Show("Are you sure to cancel", Application.CompanyName, MessageBoxButtons.YesNo) == DialogResult.Yes) {
					IsConvertCancel = true;

					fMain.hScrollBar1.Enabled = true;
					fMain.fbs_hsbar1.Enabled = true;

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

					fMain.blnWinExport = false;
				}
				else {
					e.Cancel = true;
				}
			}
			else {
				fMain.hScrollBar1.Enabled = true;
				fMain.fbs_hsbar1.Enabled = true;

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
				fMain.blnWinExport = false;
			}
		}

		/// <summary>
		/// Lets the user pick another folder through the main window. On success it resets the
		/// viewer's zoom and region of interest, passes that region to pm, restores the main
		/// controls and closes, since this dialog's ranges came from the old list.
		/// </summary>
		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			if (fMain.OpenBrowseBtn()) {
				fMain.PicView.ViewScale = 1;				
				fMain.PicView.resetMode = 1;
				fMain.PicView.ROI_Reset();		
				fMain.PicView.resetMode = 0;
				fMain.PicView.CenterImage();		
				fMain.PicView.ImageSizeMode = SizeMode.RatioStretch;

				fMain.PicView.pm = pm;
				fMain.pm.ROI_set(fMain.PicView.ROI);

				fMain.hScrollBar1.Enabled = true;
				fMain.fbs_hsbar1.Enabled = true;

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

				this.Close();
			}
			else {
			// Cancel to change a directory
			}
		}

		
		/// <summary>
		/// Checks, in order, that the list is non-empty, that start is not after end, that a path
		/// is set and that the range fits the frame limit. The limit rejects when FrameLimit &lt;=
		/// end - start: with 300, start 1 to end 300 passes and end 301 fails.
		/// </summary>
		private void btnExport_Click(object sender, System.EventArgs e)
		{			
			// DoEvents lets this click in while a conversion runs; a second one would delete its files
			if (IsConvertProcess) return;

			if (fMain.lstPhoto.Items.Count == 0)
			{
				MessageBox.Show("Sorry, there is no photo in the folder", "Export Error");
				return;
			}

			if (tbStart.Value > tbEnd.Value)
			{
				MessageBox.Show("Sorry, the ending photo is before than or same at the starting photo", "Export Error");
				return;
			}

			if (lblExportFile.Text != "") 
			{
				string strFrameLimit = txtFrameLimit.Text;
				// txtFrameLimit starts as 300 and is read-only, so the limit stays 300 unless code
				// changes it.
				int FrameLimit = System.Convert.ToInt32(strFrameLimit);

				if (FrameLimit <= (tbEnd.Value - tbStart.Value)) {
					MessageBox.Show("Can't convert,Because it is over the Frame Limit.");
					return;
				}

				// An existing file is deleted only after OK; Cancel returns without converting.
				if (System.IO.File.Exists(lblExportFile.Text)) {
					DialogResult result = MessageBox.Show("Are you sure to overwrite it?", Application.CompanyName, MessageBoxButtons.OKCancel);
					if (result == DialogResult.OK) {
						System.IO.File.Delete(lblExportFile.Text);							
						Convert2Video();						
					}
				}
				else {
					Convert2Video();
				}
			}
		}

		/// <summary>
		/// Returns "" on success or cancel and "error" when anything throws; btnExport_Click
		/// ignores the value. The tempDir path is relative, so temp lives under the process's
		/// current directory.
		/// </summary>
		public string Convert2Video()
		{
			AviManager aviFile = null;
			try
			{
				IsConvertProcess = true;

				// Here nStart - 2 is tbStart.Value - 1, the 0-based index of the starting photo;
				// start 10 reads MatchPhotos[9].
				int nStart = tbStart.Value + 1;

				// Export photo to temp folder
				string tempDir = "temp";
				
				try
				{
					bool isExists = Directory.Exists(tempDir);
	
					if (!isExists) 
						Directory.CreateDirectory(tempDir);
				}
				catch(Exception)
				{
				}

							
				Bitmap CurImg = (Bitmap) Bitmap.FromFile(fMain.pm.MatchPhotos[nStart-2].Filepath);
			
				// A temp.avi left from an earlier run is removed before a new one is created.
				if (File.Exists(Path.Combine(tempDir, "temp.avi")))
				{
					File.Delete(Path.Combine(tempDir, "temp.avi"));
				}

				aviFile = new AviManager(Path.Combine(tempDir, "temp.avi"), false);
				VideoStream aviStream = aviFile.AddVideoStream(false, this.avi_FrameRate, CurImg);
	
				// This all-black image of the photo's size supplies the reference histogram, with
				// every pixel in bin 0, so each comparison measures distance from pure black.
				Image<Bgr, byte> img = new Image<Bgr, byte>(CurImg.Width, CurImg.Height, new Bgr(0, 0, 0));
				CurImg.Dispose();
		
				///////
				///////When it strarts conversion
				///////
				DenseHistogram BaseHist;
				BaseHist = calHistBitmap(img.ToBitmap());
			
				// After this, nStart - 2 equals tbStart.Value, so the loop reads indexes
				// tbStart.Value to tbEnd.Value - 1, the photos after the starting one through the
				// ending one. Start 10 and end 20 read indexes 10 to 19.
				nStart = nStart + 1;
	int r = 0;
				pbar.Step = tbEnd.Value - tbStart.Value;
				// The loop sets Value from 0 to end - start - 1, so the bar stays short of full
				// until it is set to Maximum after ffmpeg; start 10 and end 20 give Maximum 20 and
				// values 0 to 9.
				pbar.Maximum = tbEnd.Value - tbStart.Value + 10;
		
				btnCancel.Focus();
				for (r=nStart-2;r<tbEnd.Value;r++) {	
					// Handles pending clicks and repaints mid-loop; this is how FrmExport_Closing
					// gets to set IsConvertCancel.
					Application.DoEvents();

					// Conversion Cancelling				
					if (IsConvertCancel) {
						// The main controls were already restored by FrmExport_Closing; temp.avi
						// stays on disk until the next run deletes it.
						IsConvertProcess = false;
						aviFile.Close();
				
						MessageBox.Show("Video Conversion Cancelled", Application.CompanyName);
						return "";
					}

					CurImg = (Bitmap) Bitmap.FromFile(fMain.pm.MatchPhotos[r].Filepath);
					DenseHistogram TestHist;

					double nDiff = 1;
				HISTOGRAM_COMP_METHOD compareMethod = HISTOGRAM_COMP_METHOD.CV_COMP_BHATTACHARYYA;
					// With filter None, the histogram work is skipped and nDiff 1 keeps every
					// frame.
					if (this.FilterValue == 0) {
						nDiff = 1;
					}
					else {
						TestHist = calHistBitmap(CurImg);
						
						// The distance is 0 for identical histograms and 1 for no overlap. A
						// distance of 0.08 is dropped at Low (0.1); 0.12 is kept at Low but
						// dropped at High (0.13).
						nDiff = CvInvoke.cvCompareHist(BaseHist, TestHist, compareMethod);

						TestHist.Dispose();
					}	
				
					if (nDiff >= FilterValue) {
						aviStream.AddFrame(CurImg);
					}

					pbar.Value = r - tbStart.Value;
					CurImg.Dispose();
				}

				///////
				///////When it is completed
				///////
				this.IsConvertProcess = false;
				// The AVI is closed before ffmpeg starts so that it reads a finished file.
				aviFile.Close();
				aviFile = null;

				string strTempFile = Path.Combine(tempDir, "temp.mp4");
				string ExportName = lblExportFile.Text;

				string strFrameSize = " -s " + this.SizeValue + " ";

				// -y lets ffmpeg overwrite temp.mp4 and -s scales to SizeValue; the paths go in
				// unquoted, which relies on tempDir having no spaces.
				string CmdArg = "-sameq -y -i  " + Path.Combine(tempDir, "temp.avi") + "  " + strFrameSize +  strTempFile;
				
				Process ffmpeg;
				ffmpeg = new Process();
				
				ffmpeg.StartInfo.FileName = "ffmpeg.exe";
            	ffmpeg.StartInfo.Arguments = CmdArg;
				ffmpeg.StartInfo.UseShellExecute = false;
				ffmpeg.StartInfo.CreateNoWindow = true;

				ffmpeg.Start();
				// This blocks the UI thread until encoding ends. The exit code is not read: if no
				// temp.mp4 appears, File.Copy throws and the catch reports the error.
				ffmpeg.WaitForExit();

				ffmpeg.Close();
				ffmpeg.Dispose();

				// The target is replaced by a copy of temp.mp4, then both temp files are removed.
				if (File.Exists(ExportName)) File.Delete(ExportName);
				
				File.Copy(strTempFile, ExportName);
				File.Delete(strTempFile);
				
				if (File.Exists(Path.Combine(tempDir, "temp.avi"))) {
					File.Delete(Path.Combine(tempDir, "temp.avi"));
				}

				pbar.Value = pbar.Maximum;
				MessageBox.Show("Conversion is completed", Application.CompanyName);

				fMain.hScrollBar1.Enabled = true;
				fMain.fbs_hsbar1.Enabled = true;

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
				fMain.blnWinExport = false;

				this.Close();
				return "";
			}
			catch (Exception) 
			{
				// Any exception from photos, the AVI, ffmpeg or the copies lands here; the AVI is
				// closed if still open, the main window is restored and the form closes.
				this.IsConvertProcess = false;
				if (aviFile != null) aviFile.Close();

				fMain.hScrollBar1.Enabled = true;
				fMain.fbs_hsbar1.Enabled = true;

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
				fMain.blnWinExport = false;

				MessageBox.Show("Sorry, the video conversion is error", "Error");

				this.Close();
				return "error";
			}
		}

		/// <summary>
		/// Histogram of channel 0 of a Bgr image, the blue channel, in 8 bins of 32 levels each; a
		/// blue value of 200 counts in bin 6. Calculate with accumulate false and no mask counts
		/// every pixel afresh, and the caller owns the returned histogram.
		/// </summary>
		public DenseHistogram calHistBitmap(Bitmap bmpSrc) {
			Image<Bgr, byte> imgSrc = new Image<Bgr, byte>(bmpSrc);
			Image<Gray, byte>[] imgChans = imgSrc.Split();
			Image<Gray, byte> imgDes = imgChans[0];
			
			int number_of_bins = 8;
			RangeF range = new RangeF(0, 256);

			DenseHistogram dhGramImg = new DenseHistogram(number_of_bins, range);	

			dhGramImg.Calculate(new Image<Gray, byte> [] {imgDes},
			false, null);

			imgSrc.Dispose();
			// imgDes is imgChans[0], so this line and the next two dispose all three split
			// channels.
			imgDes.Dispose();
			imgChans[1].Dispose();
			imgChans[2].Dispose();

			return dhGramImg;
		}

		/// <summary>
		/// Opens the save dialog on the current path; only OK updates lblExportFile and
		/// fMain.exportpath.
		/// </summary>
		private void btnChange_Click(object sender, System.EventArgs e)
		{
			dlgSaveFile.FileName = lblExportFile.Text;
			dlgSaveFile.Filter = "video files(*.mp4)|*.mp4";
			dlgSaveFile.InitialDirectory = Path.GetDirectoryName(lblExportFile.Text);

			if (dlgSaveFile.ShowDialog() == DialogResult.OK)
			{
				lblExportFile.Text = dlgSaveFile.FileName;
				fMain.exportpath = lblExportFile.Text;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Keeps start &lt;= end by clamping start to end after a message, then shows the total as
		/// end - start + 1; start 5 and end 12 show 8.
		/// </summary>
		private void tbStart_Scroll(object sender, System.EventArgs e)
		{
			if (tbStart.Value > tbEnd.Value) {
				MessageBox.Show("Sorry, the number of end photo is smaller than the no. of starting photo", "Error");
				tbStart.Value = tbEnd.Value;
			}
			else {
				this.lblTotalFrame.ForeColor = Color.Black;
			}
			this.lblStartFrame.Text = tbStart.Value.ToString();
			this.lblTotalFrame.Text = (tbEnd.Value - tbStart.Value + 1).ToString();
		}

		/// <summary>
		/// Mirrors tbStart_Scroll: an end dragged below start is pulled back up to start.
		/// </summary>
		private void tbEnd_Scroll(object sender, System.EventArgs e)
		{
			if (tbStart.Value > tbEnd.Value) {
				MessageBox.Show("Sorry, the number of end photo is smaller than the no. of starting photo", "Error");
				tbEnd.Value = tbStart.Value;
			}
			else {
				this.lblTotalFrame.ForeColor = Color.Black;
			}
			this.lblEndFrame.Text = tbEnd.Value.ToString();
			this.lblTotalFrame.Text = (tbEnd.Value - tbStart.Value + 1).ToString();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show(this.lblEndPhoto.Text);
			MessageBox.Show(this.lblPhotoDir.Text);
		}

		/// <summary>
		/// Accepts only the digits 0 to 9 and backspace, and Enter keeps focus in the box.
		/// Backspace (8) falls inside the rejected range, so it is re-allowed afterwards.
		/// </summary>
		private void txtFrameLimit_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13) {txtFrameLimit.Focus();}
			else if (e.KeyChar < 48 || e.KeyChar > 57)
			{					 
				e.Handled = true;
			}

			if (e.KeyChar == 8) {
				e.Handled = false;
			}
		}

		/// <summary>
		/// Every item is a whole number, so the parse succeeds; the rate applies to the next AVI
		/// stream.
		/// </summary>
		private void cmbFrameRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.avi_FrameRate = Convert.ToInt32(cmbFrameRate.SelectedItem.ToString());
		}

		/// <summary>
		/// Maps combo index to threshold and records the index in FilterLvl; an index outside 0 to
		/// 3 changes nothing.
		/// </summary>
		private void cmbFrameFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (cmbFrameFilter.SelectedIndex)
			{
				case 0:
					this.FilterValue = FilterNone;
					this.FilterLvl = cmbFrameFilter.SelectedIndex;
					break;
				case 1:
					this.FilterValue = FilterLow;
					this.FilterLvl = cmbFrameFilter.SelectedIndex;
					break;
				case 2:
					this.FilterValue = FilterMedium;
					this.FilterLvl = cmbFrameFilter.SelectedIndex;
					break;
				case 3:
					this.FilterValue = FilterHigh;
					this.FilterLvl = cmbFrameFilter.SelectedIndex;
					break;
			}
		}

		/// <summary>
		/// Same pattern for output size; SizeValue goes to ffmpeg's -s option.
		/// </summary>
		private void cmbFrameSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (cmbFrameSize.SelectedIndex)
			{
				case 0:
					this.SizeValue = Size640;
					this.SizeLvl = cmbFrameSize.SelectedIndex;
					break;
				case 1:
					this.SizeValue = Size1280;
					this.SizeLvl = cmbFrameSize.SelectedIndex;
					break;
				case 2:
					this.SizeValue = Size1920;
					this.SizeLvl = cmbFrameSize.SelectedIndex;
					break;
			}
		}	
	}
}
