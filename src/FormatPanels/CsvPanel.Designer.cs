namespace WddFileConverter.FormatPanels
{
    partial class CsvPanel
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.decimalFormatComboBox = new System.Windows.Forms.ComboBox();
            this.separatorComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.timeFormatComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.decimalPlacesTextBox = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.fileHeaderCheckBox = new System.Windows.Forms.CheckBox();
            this.sampleNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.timestampCheckBox = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.columnHeaderCheckBox = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.timestampPrecisionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.hourFormatGroupBox = new System.Windows.Forms.GroupBox();
            this.hour12RadioButton = new System.Windows.Forms.RadioButton();
            this.hour24RadioButton = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timestampPrecisionNumericUpDown)).BeginInit();
            this.hourFormatGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Separator";
            // 
            // decimalFormatComboBox
            // 
            this.decimalFormatComboBox.FormattingEnabled = true;
            this.decimalFormatComboBox.Location = new System.Drawing.Point(86, 32);
            this.decimalFormatComboBox.Name = "decimalFormatComboBox";
            this.decimalFormatComboBox.Size = new System.Drawing.Size(89, 21);
            this.decimalFormatComboBox.TabIndex = 3;
            this.decimalFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.decimalFormatComboBox_SelectedIndexChanged);
            // 
            // separatorComboBox
            // 
            this.separatorComboBox.FormattingEnabled = true;
            this.separatorComboBox.Location = new System.Drawing.Point(86, 59);
            this.separatorComboBox.Name = "separatorComboBox";
            this.separatorComboBox.Size = new System.Drawing.Size(89, 21);
            this.separatorComboBox.TabIndex = 5;
            this.separatorComboBox.SelectedIndexChanged += new System.EventHandler(this.separatorComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Decimal Format";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Time Format";
            // 
            // timeFormatComboBox
            // 
            this.timeFormatComboBox.FormattingEnabled = true;
            this.timeFormatComboBox.Location = new System.Drawing.Point(86, 86);
            this.timeFormatComboBox.Name = "timeFormatComboBox";
            this.timeFormatComboBox.Size = new System.Drawing.Size(89, 21);
            this.timeFormatComboBox.TabIndex = 7;
            this.timeFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.timeFormatComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Decimal Places";
            // 
            // decimalPlacesTextBox
            // 
            this.decimalPlacesTextBox.Location = new System.Drawing.Point(85, 6);
            this.decimalPlacesTextBox.Name = "decimalPlacesTextBox";
            this.decimalPlacesTextBox.Size = new System.Drawing.Size(40, 20);
            this.decimalPlacesTextBox.TabIndex = 18;
            this.decimalPlacesTextBox.TextChanged += new System.EventHandler(this.decimalPlacesTextBox_TextChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.decimalPlacesTextBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.timeFormatComboBox);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.separatorComboBox);
            this.panel1.Controls.Add(this.decimalFormatComboBox);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(170, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(192, 117);
            this.panel1.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(173, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Data Settings";
            // 
            // fileHeaderCheckBox
            // 
            this.fileHeaderCheckBox.AutoSize = true;
            this.fileHeaderCheckBox.Location = new System.Drawing.Point(5, 8);
            this.fileHeaderCheckBox.Name = "fileHeaderCheckBox";
            this.fileHeaderCheckBox.Size = new System.Drawing.Size(80, 17);
            this.fileHeaderCheckBox.TabIndex = 0;
            this.fileHeaderCheckBox.Text = "File Header";
            this.fileHeaderCheckBox.UseVisualStyleBackColor = true;
            this.fileHeaderCheckBox.CheckedChanged += new System.EventHandler(this.fileHeaderCheckBox_CheckedChanged);
            // 
            // sampleNumberCheckBox
            // 
            this.sampleNumberCheckBox.AutoSize = true;
            this.sampleNumberCheckBox.Location = new System.Drawing.Point(5, 60);
            this.sampleNumberCheckBox.Name = "sampleNumberCheckBox";
            this.sampleNumberCheckBox.Size = new System.Drawing.Size(101, 17);
            this.sampleNumberCheckBox.TabIndex = 1;
            this.sampleNumberCheckBox.Text = "Sample Number";
            this.sampleNumberCheckBox.UseVisualStyleBackColor = true;
            this.sampleNumberCheckBox.CheckedChanged += new System.EventHandler(this.sampleNumberCheckBox_CheckedChanged);
            // 
            // timestampCheckBox
            // 
            this.timestampCheckBox.AutoSize = true;
            this.timestampCheckBox.Location = new System.Drawing.Point(5, 86);
            this.timestampCheckBox.Name = "timestampCheckBox";
            this.timestampCheckBox.Size = new System.Drawing.Size(77, 17);
            this.timestampCheckBox.TabIndex = 2;
            this.timestampCheckBox.Text = "Timestamp";
            this.timestampCheckBox.UseVisualStyleBackColor = true;
            this.timestampCheckBox.CheckedChanged += new System.EventHandler(this.timestampCheckBox_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.columnHeaderCheckBox);
            this.panel2.Controls.Add(this.timestampCheckBox);
            this.panel2.Controls.Add(this.sampleNumberCheckBox);
            this.panel2.Controls.Add(this.fileHeaderCheckBox);
            this.panel2.Location = new System.Drawing.Point(6, 20);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(149, 117);
            this.panel2.TabIndex = 12;
            // 
            // columnHeaderCheckBox
            // 
            this.columnHeaderCheckBox.AutoSize = true;
            this.columnHeaderCheckBox.Location = new System.Drawing.Point(5, 34);
            this.columnHeaderCheckBox.Name = "columnHeaderCheckBox";
            this.columnHeaderCheckBox.Size = new System.Drawing.Size(99, 17);
            this.columnHeaderCheckBox.TabIndex = 3;
            this.columnHeaderCheckBox.Text = "Column Header";
            this.columnHeaderCheckBox.UseVisualStyleBackColor = true;
            this.columnHeaderCheckBox.CheckedChanged += new System.EventHandler(this.columnHeaderCheckBox_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(6, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "File Contents";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 156);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Timestamp Format";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.hourFormatGroupBox);
            this.panel3.Controls.Add(this.timestampPrecisionNumericUpDown);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Location = new System.Drawing.Point(6, 172);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(356, 61);
            this.panel3.TabIndex = 15;
            // 
            // timestampPrecisionNumericUpDown
            // 
            this.timestampPrecisionNumericUpDown.Location = new System.Drawing.Point(84, 21);
            this.timestampPrecisionNumericUpDown.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.timestampPrecisionNumericUpDown.Name = "timestampPrecisionNumericUpDown";
            this.timestampPrecisionNumericUpDown.Size = new System.Drawing.Size(57, 20);
            this.timestampPrecisionNumericUpDown.TabIndex = 1;
            this.timestampPrecisionNumericUpDown.ValueChanged += new System.EventHandler(this.timestampPrecisionNumericUpDown_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 23);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(78, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "msec Precision";
            // 
            // hourFormatGroupBox
            // 
            this.hourFormatGroupBox.Controls.Add(this.hour24RadioButton);
            this.hourFormatGroupBox.Controls.Add(this.hour12RadioButton);
            this.hourFormatGroupBox.Location = new System.Drawing.Point(167, 9);
            this.hourFormatGroupBox.Name = "hourFormatGroupBox";
            this.hourFormatGroupBox.Size = new System.Drawing.Size(170, 45);
            this.hourFormatGroupBox.TabIndex = 19;
            this.hourFormatGroupBox.TabStop = false;
            this.hourFormatGroupBox.Text = "Hour Format";
            // 
            // hour12RadioButton
            // 
            this.hour12RadioButton.AutoSize = true;
            this.hour12RadioButton.Location = new System.Drawing.Point(6, 19);
            this.hour12RadioButton.Name = "hour12RadioButton";
            this.hour12RadioButton.Size = new System.Drawing.Size(63, 17);
            this.hour12RadioButton.TabIndex = 0;
            this.hour12RadioButton.TabStop = true;
            this.hour12RadioButton.Text = "12 Hour";
            this.hour12RadioButton.UseVisualStyleBackColor = true;
            this.hour12RadioButton.CheckedChanged += new System.EventHandler(this.hourFormatRadioButton_CheckedChanged);
            // 
            // hour24RadioButton
            // 
            this.hour24RadioButton.AutoSize = true;
            this.hour24RadioButton.Location = new System.Drawing.Point(75, 19);
            this.hour24RadioButton.Name = "hour24RadioButton";
            this.hour24RadioButton.Size = new System.Drawing.Size(63, 17);
            this.hour24RadioButton.TabIndex = 1;
            this.hour24RadioButton.TabStop = true;
            this.hour24RadioButton.Text = "24 Hour";
            this.hour24RadioButton.UseVisualStyleBackColor = true;
            this.hour24RadioButton.CheckedChanged += new System.EventHandler(this.hourFormatRadioButton_CheckedChanged);
            // 
            // CsvPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel1);
            this.Name = "CsvPanel";
            this.Size = new System.Drawing.Size(365, 375);
            this.Load += new System.EventHandler(this.CsvPanel_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timestampPrecisionNumericUpDown)).EndInit();
            this.hourFormatGroupBox.ResumeLayout(false);
            this.hourFormatGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox decimalFormatComboBox;
        private System.Windows.Forms.ComboBox separatorComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox timeFormatComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox decimalPlacesTextBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox fileHeaderCheckBox;
        private System.Windows.Forms.CheckBox sampleNumberCheckBox;
        private System.Windows.Forms.CheckBox timestampCheckBox;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox columnHeaderCheckBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.NumericUpDown timestampPrecisionNumericUpDown;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox hourFormatGroupBox;
        private System.Windows.Forms.RadioButton hour24RadioButton;
        private System.Windows.Forms.RadioButton hour12RadioButton;
    }
}
