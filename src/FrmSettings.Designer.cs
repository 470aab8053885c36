namespace PhotoMatch
{
    partial class FrmSettings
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
            this.grpSense = new System.Windows.Forms.GroupBox();
            this.rdoHigh = new System.Windows.Forms.RadioButton();
            this.rdoMedium = new System.Windows.Forms.RadioButton();
            this.rdoLow = new System.Windows.Forms.RadioButton();
            this.lblStep = new System.Windows.Forms.Label();
            this.nudStep = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpSense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudStep)).BeginInit();
            this.SuspendLayout();
            // 
            // grpSense
            // 
            this.grpSense.Controls.Add(this.rdoHigh);
            this.grpSense.Controls.Add(this.rdoMedium);
            this.grpSense.Controls.Add(this.rdoLow);
            this.grpSense.Location = new System.Drawing.Point(12, 12);
            this.grpSense.Name = "grpSense";
            this.grpSense.Size = new System.Drawing.Size(220, 100);
            this.grpSense.TabIndex = 0;
            this.grpSense.TabStop = false;
            this.grpSense.Text = "Sensitivity";
            // 
            // rdoHigh
            // 
            this.rdoHigh.Location = new System.Drawing.Point(16, 20);
            this.rdoHigh.Name = "rdoHigh";
            this.rdoHigh.Size = new System.Drawing.Size(180, 22);
            this.rdoHigh.TabIndex = 0;
            this.rdoHigh.Text = "High";
            // 
            // rdoMedium
            // 
            this.rdoMedium.Location = new System.Drawing.Point(16, 45);
            this.rdoMedium.Name = "rdoMedium";
            this.rdoMedium.Size = new System.Drawing.Size(180, 22);
            this.rdoMedium.TabIndex = 1;
            this.rdoMedium.Text = "Medium";
            // 
            // rdoLow
            // 
            this.rdoLow.Location = new System.Drawing.Point(16, 70);
            this.rdoLow.Name = "rdoLow";
            this.rdoLow.Size = new System.Drawing.Size(180, 22);
            this.rdoLow.TabIndex = 2;
            this.rdoLow.Text = "Low";
            // 
            // lblStep
            // 
            this.lblStep.AutoSize = true;
            this.lblStep.Location = new System.Drawing.Point(14, 126);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(95, 13);
            this.lblStep.TabIndex = 1;
            this.lblStep.Text = "Search Step (photos):";
            // 
            // nudStep
            // 
            this.nudStep.Location = new System.Drawing.Point(152, 122);
            this.nudStep.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudStep.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudStep.Name = "nudStep";
            this.nudStep.Size = new System.Drawing.Size(80, 20);
            this.nudStep.TabIndex = 2;
            this.nudStep.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(40, 156);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 30);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(142, 156);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 198);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.nudStep);
            this.Controls.Add(this.lblStep);
            this.Controls.Add(this.grpSense);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search Settings";
            this.Load += new System.EventHandler(this.FrmSettings_Load);
            this.grpSense.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudStep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpSense;
        private System.Windows.Forms.RadioButton rdoHigh;
        private System.Windows.Forms.RadioButton rdoMedium;
        private System.Windows.Forms.RadioButton rdoLow;
        private System.Windows.Forms.Label lblStep;
        private System.Windows.Forms.NumericUpDown nudStep;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
