namespace PhotoMatch
{
    partial class frmProgBar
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
            this.pgbFile1 = new System.Windows.Forms.ProgressBar();
            this.picFile = new System.Windows.Forms.PictureBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblFile = new System.Windows.Forms.Label();
            this.pgbFile = new PhotoMatch.AquaBar();
            ((System.ComponentModel.ISupportInitialize)(this.picFile)).BeginInit();
            this.SuspendLayout();
            // 
            // pgbFile1
            // 
            this.pgbFile1.Location = new System.Drawing.Point(142, 53);
            this.pgbFile1.Name = "pgbFile1";
            this.pgbFile1.Size = new System.Drawing.Size(325, 25);
            this.pgbFile1.TabIndex = 0;
            // 
            // picFile
            // 
            this.picFile.Location = new System.Drawing.Point(14, 11);
            this.picFile.Name = "picFile";
            this.picFile.Size = new System.Drawing.Size(116, 116);
            this.picFile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFile.TabIndex = 1;
            this.picFile.TabStop = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(268, 96);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(83, 31);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(147, 14);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(0, 12);
            this.lblFile.TabIndex = 3;
            // 
            // pgbFile
            // 
            this.pgbFile.BackColor = System.Drawing.Color.DarkTurquoise;
            this.pgbFile.Font = new System.Drawing.Font("Arial Black", 12F, System.Drawing.FontStyle.Bold);
            this.pgbFile.Location = new System.Drawing.Point(149, 12);
            this.pgbFile.Name = "pgbFile";
            this.pgbFile.Size = new System.Drawing.Size(300, 30);
            this.pgbFile.TabIndex = 4;
            // 
            // frmProgBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 139);
            this.Controls.Add(this.pgbFile);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.picFile);
            this.Controls.Add(this.pgbFile1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmProgBar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmProgBar";
            this.Load += new System.EventHandler(this.frmProgBar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picFile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.PictureBox picFile;
        public System.Windows.Forms.ProgressBar pgbFile1;
        private System.Windows.Forms.Button cmdCancel;
        public System.Windows.Forms.Label lblFile;
        public AquaBar pgbFile;
    }
}
