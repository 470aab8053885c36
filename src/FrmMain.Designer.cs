namespace PhotoMatch
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSet = new System.Windows.Forms.ToolStripMenuItem();
            this.PicView = new PhotoMatch.PhotoView();
            this.picMatch = new System.Windows.Forms.PictureBox();
            this.lstPhoto = new System.Windows.Forms.ListBox();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.fbs_hsbar1 = new System.Windows.Forms.HScrollBar();
            this.tmrPlay = new System.Windows.Forms.Timer(this.components);
            this.btnBegin = new System.Windows.Forms.Button();
            this.btnPrevPlay = new System.Windows.Forms.Button();
            this.btnPrevStep = new System.Windows.Forms.Button();
            this.btnPausePlay = new System.Windows.Forms.Button();
            this.btnNextStep = new System.Windows.Forms.Button();
            this.btnNextPlay = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.btnPrevSearch = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnNextSearch = new System.Windows.Forms.Button();
            this.btnZoomIn = new System.Windows.Forms.Button();
            this.btnZoomOut = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMatch)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuSet});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(884, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpenFolder,
            this.mnuExport});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(37, 20);
            this.mnuFile.Text = "&File";
            // 
            // mnuOpenFolder
            // 
            this.mnuOpenFolder.Name = "mnuOpenFolder";
            this.mnuOpenFolder.Size = new System.Drawing.Size(160, 22);
            this.mnuOpenFolder.Text = "Open Folder...";
            this.mnuOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Size = new System.Drawing.Size(160, 22);
            this.mnuExport.Text = "Export Video...";
            this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
            // 
            // mnuSet
            // 
            this.mnuSet.Name = "mnuSet";
            this.mnuSet.Size = new System.Drawing.Size(61, 20);
            this.mnuSet.Text = "&Settings";
            this.mnuSet.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // PicView
            // 
            this.PicView.BackColor = System.Drawing.Color.Black;
            this.PicView.Location = new System.Drawing.Point(12, 30);
            this.PicView.Name = "PicView";
            this.PicView.Size = new System.Drawing.Size(640, 480);
            this.PicView.TabIndex = 1;
            // 
            // picMatch
            // 
            this.picMatch.BackColor = System.Drawing.Color.Black;
            this.picMatch.Location = new System.Drawing.Point(664, 430);
            this.picMatch.Name = "picMatch";
            this.picMatch.Size = new System.Drawing.Size(208, 148);
            this.picMatch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picMatch.TabIndex = 2;
            this.picMatch.TabStop = false;
            // 
            // lstPhoto
            // 
            this.lstPhoto.FormattingEnabled = true;
            this.lstPhoto.Location = new System.Drawing.Point(664, 30);
            this.lstPhoto.Name = "lstPhoto";
            this.lstPhoto.Size = new System.Drawing.Size(208, 394);
            this.lstPhoto.TabIndex = 3;
            this.lstPhoto.SelectedIndexChanged += new System.EventHandler(this.lstPhoto_SelectedIndexChanged);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.LargeChange = 1;
            this.hScrollBar1.Location = new System.Drawing.Point(12, 516);
            this.hScrollBar1.Maximum = 0;
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(640, 20);
            this.hScrollBar1.TabIndex = 4;
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            // 
            // fbs_hsbar1
            // 
            this.fbs_hsbar1.LargeChange = 1;
            this.fbs_hsbar1.Location = new System.Drawing.Point(332, 553);
            this.fbs_hsbar1.Maximum = 30;
            this.fbs_hsbar1.Minimum = 1;
            this.fbs_hsbar1.Name = "fbs_hsbar1";
            this.fbs_hsbar1.Size = new System.Drawing.Size(320, 20);
            this.fbs_hsbar1.TabIndex = 5;
            this.fbs_hsbar1.Value = 10;
            this.fbs_hsbar1.ValueChanged += new System.EventHandler(this.fbs_hsbar1_ValueChanged);
            // 
            // tmrPlay
            // 
            this.tmrPlay.Interval = 100;
            this.tmrPlay.Tick += new System.EventHandler(this.tmrPlay_Tick);
            // 
            // btnBegin
            // 
            this.btnBegin.Location = new System.Drawing.Point(12, 548);
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.Size = new System.Drawing.Size(40, 30);
            this.btnBegin.TabIndex = 6;
            this.btnBegin.Text = "|<";
            this.btnBegin.UseVisualStyleBackColor = true;
            this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
            // 
            // btnPrevPlay
            // 
            this.btnPrevPlay.Location = new System.Drawing.Point(56, 548);
            this.btnPrevPlay.Name = "btnPrevPlay";
            this.btnPrevPlay.Size = new System.Drawing.Size(40, 30);
            this.btnPrevPlay.TabIndex = 7;
            this.btnPrevPlay.Text = "<<";
            this.btnPrevPlay.UseVisualStyleBackColor = true;
            this.btnPrevPlay.Click += new System.EventHandler(this.btnPrevPlay_Click);
            // 
            // btnPrevStep
            // 
            this.btnPrevStep.Location = new System.Drawing.Point(100, 548);
            this.btnPrevStep.Name = "btnPrevStep";
            this.btnPrevStep.Size = new System.Drawing.Size(40, 30);
            this.btnPrevStep.TabIndex = 8;
            this.btnPrevStep.Text = "<";
            this.btnPrevStep.UseVisualStyleBackColor = true;
            this.btnPrevStep.Click += new System.EventHandler(this.btnPrevStep_Click);
            // 
            // btnPausePlay
            // 
            this.btnPausePlay.Location = new System.Drawing.Point(144, 548);
            this.btnPausePlay.Name = "btnPausePlay";
            this.btnPausePlay.Size = new System.Drawing.Size(40, 30);
            this.btnPausePlay.TabIndex = 9;
            this.btnPausePlay.Text = "||";
            this.btnPausePlay.UseVisualStyleBackColor = true;
            this.btnPausePlay.Click += new System.EventHandler(this.btnPausePlay_Click);
            // 
            // btnNextStep
            // 
            this.btnNextStep.Location = new System.Drawing.Point(188, 548);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(40, 30);
            this.btnNextStep.TabIndex = 10;
            this.btnNextStep.Text = ">";
            this.btnNextStep.UseVisualStyleBackColor = true;
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // btnNextPlay
            // 
            this.btnNextPlay.Location = new System.Drawing.Point(232, 548);
            this.btnNextPlay.Name = "btnNextPlay";
            this.btnNextPlay.Size = new System.Drawing.Size(40, 30);
            this.btnNextPlay.TabIndex = 11;
            this.btnNextPlay.Text = ">>";
            this.btnNextPlay.UseVisualStyleBackColor = true;
            this.btnNextPlay.Click += new System.EventHandler(this.btnNextPlay_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(276, 548);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(40, 30);
            this.btnEnd.TabIndex = 12;
            this.btnEnd.Text = ">|";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Location = new System.Drawing.Point(12, 584);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(100, 30);
            this.btnOpenFolder.TabIndex = 13;
            this.btnOpenFolder.Text = "Open Folder...";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // btnPrevSearch
            // 
            this.btnPrevSearch.Location = new System.Drawing.Point(118, 584);
            this.btnPrevSearch.Name = "btnPrevSearch";
            this.btnPrevSearch.Size = new System.Drawing.Size(90, 30);
            this.btnPrevSearch.TabIndex = 14;
            this.btnPrevSearch.Text = "Prev Search";
            this.btnPrevSearch.UseVisualStyleBackColor = true;
            this.btnPrevSearch.Click += new System.EventHandler(this.btnPrevSearch_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(214, 584);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(90, 30);
            this.btnSearch.TabIndex = 15;
            this.btnSearch.TabStop = false;
            this.btnSearch.Text = "Stop Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnNextSearch
            // 
            this.btnNextSearch.Location = new System.Drawing.Point(310, 584);
            this.btnNextSearch.Name = "btnNextSearch";
            this.btnNextSearch.Size = new System.Drawing.Size(90, 30);
            this.btnNextSearch.TabIndex = 16;
            this.btnNextSearch.Text = "Next Search";
            this.btnNextSearch.UseVisualStyleBackColor = true;
            this.btnNextSearch.Click += new System.EventHandler(this.btnNextSearch_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.Location = new System.Drawing.Point(406, 584);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(70, 30);
            this.btnZoomIn.TabIndex = 17;
            this.btnZoomIn.Text = "Zoom In";
            this.btnZoomIn.UseVisualStyleBackColor = true;
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Location = new System.Drawing.Point(482, 584);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(70, 30);
            this.btnZoomOut.TabIndex = 18;
            this.btnZoomOut.Text = "Zoom Out";
            this.btnZoomOut.UseVisualStyleBackColor = true;
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(558, 584);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(80, 30);
            this.btnSettings.TabIndex = 19;
            this.btnSettings.Text = "Settings...";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 626);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnZoomOut);
            this.Controls.Add(this.btnZoomIn);
            this.Controls.Add(this.btnNextSearch);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnPrevSearch);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnNextPlay);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.btnPausePlay);
            this.Controls.Add(this.btnPrevStep);
            this.Controls.Add(this.btnPrevPlay);
            this.Controls.Add(this.btnBegin);
            this.Controls.Add(this.fbs_hsbar1);
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.lstPhoto);
            this.Controls.Add(this.picMatch);
            this.Controls.Add(this.PicView);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PhotoMatch";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMatch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        public System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenFolder;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        public System.Windows.Forms.ToolStripMenuItem mnuSet;
        public PhotoView PicView;
        private System.Windows.Forms.PictureBox picMatch;
        public System.Windows.Forms.ListBox lstPhoto;
        public System.Windows.Forms.HScrollBar hScrollBar1;
        public System.Windows.Forms.HScrollBar fbs_hsbar1;
        private System.Windows.Forms.Timer tmrPlay;
        public System.Windows.Forms.Button btnBegin;
        public System.Windows.Forms.Button btnPrevPlay;
        public System.Windows.Forms.Button btnPrevStep;
        public System.Windows.Forms.Button btnPausePlay;
        public System.Windows.Forms.Button btnNextStep;
        public System.Windows.Forms.Button btnNextPlay;
        public System.Windows.Forms.Button btnEnd;
        public System.Windows.Forms.Button btnOpenFolder;
        public System.Windows.Forms.Button btnPrevSearch;
        public System.Windows.Forms.Button btnSearch;
        public System.Windows.Forms.Button btnNextSearch;
        public System.Windows.Forms.Button btnZoomIn;
        public System.Windows.Forms.Button btnZoomOut;
        public System.Windows.Forms.Button btnSettings;
    }
}
