namespace WddFileConverter.RangeControl
{
    partial class DataRangeControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataRangePanel = new System.Windows.Forms.Panel();
            this.hourFormatGroupBox = new System.Windows.Forms.GroupBox();
            this.twentyFourHourRadioButton = new System.Windows.Forms.RadioButton();
            this.twelveHourRadioButton = new System.Windows.Forms.RadioButton();
            this.rangeTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.absoluteTimeRadioButton = new System.Windows.Forms.RadioButton();
            this.relativeTimeRadioButton = new System.Windows.Forms.RadioButton();
            this.sampleNumberRadioButton = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.rangeSizeTextBox = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.endTextBox = new System.Windows.Forms.TextBox();
            this.startTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.rangeScrollBar = new System.Windows.Forms.HScrollBar();
            this.label17 = new System.Windows.Forms.Label();
            this.totalDataSizeLabel = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.dataRangePanel.SuspendLayout();
            this.hourFormatGroupBox.SuspendLayout();
            this.rangeTypeGroupBox.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataRangePanel
            // 
            this.dataRangePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dataRangePanel.Controls.Add(this.hourFormatGroupBox);
            this.dataRangePanel.Controls.Add(this.rangeTypeGroupBox);
            this.dataRangePanel.Controls.Add(this.label11);
            this.dataRangePanel.Controls.Add(this.rangeSizeTextBox);
            this.dataRangePanel.Controls.Add(this.panel3);
            this.dataRangePanel.Controls.Add(this.label17);
            this.dataRangePanel.Controls.Add(this.totalDataSizeLabel);
            this.dataRangePanel.Controls.Add(this.label13);
            this.dataRangePanel.Location = new System.Drawing.Point(0, 0);
            this.dataRangePanel.Name = "dataRangePanel";
            this.dataRangePanel.Size = new System.Drawing.Size(394, 177);
            this.dataRangePanel.TabIndex = 13;
            // 
            // hourFormatGroupBox
            // 
            this.hourFormatGroupBox.Controls.Add(this.twentyFourHourRadioButton);
            this.hourFormatGroupBox.Controls.Add(this.twelveHourRadioButton);
            this.hourFormatGroupBox.Location = new System.Drawing.Point(299, 3);
            this.hourFormatGroupBox.Name = "hourFormatGroupBox";
            this.hourFormatGroupBox.Size = new System.Drawing.Size(79, 64);
            this.hourFormatGroupBox.TabIndex = 23;
            this.hourFormatGroupBox.TabStop = false;
            this.hourFormatGroupBox.Text = "Hour Format";
            // 
            // twentyFourHourRadioButton
            // 
            this.twentyFourHourRadioButton.AutoSize = true;
            this.twentyFourHourRadioButton.Location = new System.Drawing.Point(6, 37);
            this.twentyFourHourRadioButton.Name = "twentyFourHourRadioButton";
            this.twentyFourHourRadioButton.Size = new System.Drawing.Size(63, 17);
            this.twentyFourHourRadioButton.TabIndex = 1;
            this.twentyFourHourRadioButton.TabStop = true;
            this.twentyFourHourRadioButton.Text = "24 Hour";
            this.twentyFourHourRadioButton.UseVisualStyleBackColor = true;
            this.twentyFourHourRadioButton.Click += new System.EventHandler(this.hourRadioButton_Click);
            // 
            // twelveHourRadioButton
            // 
            this.twelveHourRadioButton.AutoSize = true;
            this.twelveHourRadioButton.Location = new System.Drawing.Point(6, 17);
            this.twelveHourRadioButton.Name = "twelveHourRadioButton";
            this.twelveHourRadioButton.Size = new System.Drawing.Size(63, 17);
            this.twelveHourRadioButton.TabIndex = 0;
            this.twelveHourRadioButton.TabStop = true;
            this.twelveHourRadioButton.Text = "12 Hour";
            this.twelveHourRadioButton.UseVisualStyleBackColor = true;
            this.twelveHourRadioButton.Click += new System.EventHandler(this.hourRadioButton_Click);
            // 
            // rangeTypeGroupBox
            // 
            this.rangeTypeGroupBox.Controls.Add(this.absoluteTimeRadioButton);
            this.rangeTypeGroupBox.Controls.Add(this.relativeTimeRadioButton);
            this.rangeTypeGroupBox.Controls.Add(this.sampleNumberRadioButton);
            this.rangeTypeGroupBox.Location = new System.Drawing.Point(173, 5);
            this.rangeTypeGroupBox.Name = "rangeTypeGroupBox";
            this.rangeTypeGroupBox.Size = new System.Drawing.Size(106, 78);
            this.rangeTypeGroupBox.TabIndex = 20;
            this.rangeTypeGroupBox.TabStop = false;
            this.rangeTypeGroupBox.Text = "Range Type";
            // 
            // absoluteTimeRadioButton
            // 
            this.absoluteTimeRadioButton.AutoSize = true;
            this.absoluteTimeRadioButton.Location = new System.Drawing.Point(6, 56);
            this.absoluteTimeRadioButton.Name = "absoluteTimeRadioButton";
            this.absoluteTimeRadioButton.Size = new System.Drawing.Size(92, 17);
            this.absoluteTimeRadioButton.TabIndex = 2;
            this.absoluteTimeRadioButton.TabStop = true;
            this.absoluteTimeRadioButton.Text = "Absolute Time";
            this.absoluteTimeRadioButton.UseVisualStyleBackColor = true;
            this.absoluteTimeRadioButton.Click += new System.EventHandler(this.rangeTypeRadioButton_Click);
            // 
            // relativeTimeRadioButton
            // 
            this.relativeTimeRadioButton.AutoSize = true;
            this.relativeTimeRadioButton.Location = new System.Drawing.Point(6, 37);
            this.relativeTimeRadioButton.Name = "relativeTimeRadioButton";
            this.relativeTimeRadioButton.Size = new System.Drawing.Size(90, 17);
            this.relativeTimeRadioButton.TabIndex = 1;
            this.relativeTimeRadioButton.TabStop = true;
            this.relativeTimeRadioButton.Text = "Relative Time";
            this.relativeTimeRadioButton.UseVisualStyleBackColor = true;
            this.relativeTimeRadioButton.Click += new System.EventHandler(this.rangeTypeRadioButton_Click);
            // 
            // sampleNumberRadioButton
            // 
            this.sampleNumberRadioButton.AutoSize = true;
            this.sampleNumberRadioButton.Location = new System.Drawing.Point(6, 17);
            this.sampleNumberRadioButton.Name = "sampleNumberRadioButton";
            this.sampleNumberRadioButton.Size = new System.Drawing.Size(100, 17);
            this.sampleNumberRadioButton.TabIndex = 0;
            this.sampleNumberRadioButton.TabStop = true;
            this.sampleNumberRadioButton.Text = "Sample Number";
            this.sampleNumberRadioButton.UseVisualStyleBackColor = true;
            this.sampleNumberRadioButton.Click += new System.EventHandler(this.rangeTypeRadioButton_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 74);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(84, 13);
            this.label11.TabIndex = 19;
            this.label11.Text = "Selected Range";
            // 
            // rangeSizeTextBox
            // 
            this.rangeSizeTextBox.Location = new System.Drawing.Point(3, 41);
            this.rangeSizeTextBox.Name = "rangeSizeTextBox";
            this.rangeSizeTextBox.Size = new System.Drawing.Size(145, 20);
            this.rangeSizeTextBox.TabIndex = 16;
            this.rangeSizeTextBox.Click += new System.EventHandler(this.dataRangeTextBox_Click);
            this.rangeSizeTextBox.TextChanged += new System.EventHandler(this.rangeSizeTextBox_TextChanged);
            this.rangeSizeTextBox.DoubleClick += new System.EventHandler(this.dataRangeTextBox_DoubleClick);
            this.rangeSizeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataRangeTextBox_KeyPress);
            this.rangeSizeTextBox.Leave += new System.EventHandler(this.dataRangeTextBox_Leave);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.endTextBox);
            this.panel3.Controls.Add(this.startTextBox);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.rangeScrollBar);
            this.panel3.Location = new System.Drawing.Point(5, 89);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(373, 76);
            this.panel3.TabIndex = 15;
            // 
            // endTextBox
            // 
            this.endTextBox.Location = new System.Drawing.Point(182, 47);
            this.endTextBox.Name = "endTextBox";
            this.endTextBox.Size = new System.Drawing.Size(170, 20);
            this.endTextBox.TabIndex = 18;
            this.endTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.endTextBox.Click += new System.EventHandler(this.dataRangeTextBox_Click);
            this.endTextBox.TextChanged += new System.EventHandler(this.endTextBox_TextChanged);
            this.endTextBox.DoubleClick += new System.EventHandler(this.dataRangeTextBox_DoubleClick);
            this.endTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataRangeTextBox_KeyPress);
            this.endTextBox.Leave += new System.EventHandler(this.dataRangeTextBox_Leave);
            // 
            // startTextBox
            // 
            this.startTextBox.Location = new System.Drawing.Point(3, 47);
            this.startTextBox.Name = "startTextBox";
            this.startTextBox.Size = new System.Drawing.Size(170, 20);
            this.startTextBox.TabIndex = 17;
            this.startTextBox.Click += new System.EventHandler(this.dataRangeTextBox_Click);
            this.startTextBox.TextChanged += new System.EventHandler(this.startTextBox_TextChanged);
            this.startTextBox.DoubleClick += new System.EventHandler(this.dataRangeTextBox_DoubleClick);
            this.startTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataRangeTextBox_KeyPress);
            this.startTextBox.Leave += new System.EventHandler(this.dataRangeTextBox_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(326, 31);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(26, 13);
            this.label10.TabIndex = 17;
            this.label10.Text = "End";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(0, 31);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "Start";
            // 
            // rangeScrollBar
            // 
            this.rangeScrollBar.Location = new System.Drawing.Point(5, 7);
            this.rangeScrollBar.Name = "rangeScrollBar";
            this.rangeScrollBar.Size = new System.Drawing.Size(347, 17);
            this.rangeScrollBar.TabIndex = 0;
            this.rangeScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.rangeScrollBar_Scroll);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(2, 27);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(62, 13);
            this.label17.TabIndex = 14;
            this.label17.Text = "Range Size";
            // 
            // totalDataSizeLabel
            // 
            this.totalDataSizeLabel.AutoSize = true;
            this.totalDataSizeLabel.Location = new System.Drawing.Point(83, 5);
            this.totalDataSizeLabel.Name = "totalDataSizeLabel";
            this.totalDataSizeLabel.Size = new System.Drawing.Size(13, 13);
            this.totalDataSizeLabel.TabIndex = 13;
            this.totalDataSizeLabel.Text = "0";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(2, 5);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 13);
            this.label13.TabIndex = 12;
            this.label13.Text = "Total Data Size";
            // 
            // DataRangeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataRangePanel);
            this.Name = "DataRangeControl";
            this.Size = new System.Drawing.Size(402, 180);
            this.Load += new System.EventHandler(this.DataRangeControl_Load);
            this.Leave += new System.EventHandler(this.DataRangeControl_Leave);
            this.dataRangePanel.ResumeLayout(false);
            this.dataRangePanel.PerformLayout();
            this.hourFormatGroupBox.ResumeLayout(false);
            this.hourFormatGroupBox.PerformLayout();
            this.rangeTypeGroupBox.ResumeLayout(false);
            this.rangeTypeGroupBox.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel dataRangePanel;
        private System.Windows.Forms.GroupBox rangeTypeGroupBox;
        private System.Windows.Forms.RadioButton absoluteTimeRadioButton;
        private System.Windows.Forms.RadioButton relativeTimeRadioButton;
        private System.Windows.Forms.RadioButton sampleNumberRadioButton;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox rangeSizeTextBox;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox endTextBox;
        private System.Windows.Forms.TextBox startTextBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.HScrollBar rangeScrollBar;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label totalDataSizeLabel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox hourFormatGroupBox;
        private System.Windows.Forms.RadioButton twentyFourHourRadioButton;
        private System.Windows.Forms.RadioButton twelveHourRadioButton;
    }
}
