namespace WddFileConverter
{
    partial class ProgressBarDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.currentFileLabel = new System.Windows.Forms.Label();
            this.currentFileProgressBar = new System.Windows.Forms.ProgressBar();
            this.overallLabel = new System.Windows.Forms.Label();
            this.overallProgressBar = new System.Windows.Forms.ProgressBar();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // currentFileLabel
            // 
            this.currentFileLabel.Location = new System.Drawing.Point(12, 9);
            this.currentFileLabel.Name = "currentFileLabel";
            this.currentFileLabel.Size = new System.Drawing.Size(360, 13);
            this.currentFileLabel.TabIndex = 0;
            // 
            // currentFileProgressBar
            // 
            this.currentFileProgressBar.Location = new System.Drawing.Point(12, 27);
            this.currentFileProgressBar.Name = "currentFileProgressBar";
            this.currentFileProgressBar.Size = new System.Drawing.Size(360, 23);
            this.currentFileProgressBar.TabIndex = 1;
            // 
            // overallLabel
            // 
            this.overallLabel.AutoSize = true;
            this.overallLabel.Location = new System.Drawing.Point(12, 60);
            this.overallLabel.Name = "overallLabel";
            this.overallLabel.Size = new System.Drawing.Size(87, 13);
            this.overallLabel.TabIndex = 2;
            this.overallLabel.Text = "Overall Progress";
            // 
            // overallProgressBar
            // 
            this.overallProgressBar.Location = new System.Drawing.Point(12, 78);
            this.overallProgressBar.Name = "overallProgressBar";
            this.overallProgressBar.Size = new System.Drawing.Size(360, 23);
            this.overallProgressBar.TabIndex = 3;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(297, 112);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ProgressBarDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 147);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.overallProgressBar);
            this.Controls.Add(this.overallLabel);
            this.Controls.Add(this.currentFileProgressBar);
            this.Controls.Add(this.currentFileLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressBarDialog";
            this.Text = "Converting";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label currentFileLabel;
        private System.Windows.Forms.ProgressBar currentFileProgressBar;
        private System.Windows.Forms.Label overallLabel;
        private System.Windows.Forms.ProgressBar overallProgressBar;
        private System.Windows.Forms.Button cancelButton;
    }
}
