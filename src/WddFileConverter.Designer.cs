namespace WddFileConverter
{
    partial class WddFileConverter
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WddFileConverter));
            this.convertButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.inputPathTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.inputFilesListBox = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.inputPathBrowseButton = new System.Windows.Forms.Button();
            this.refreshButton = new System.Windows.Forms.Button();
            this.inputPanel = new System.Windows.Forms.Panel();
            this.channelSelectionPanel = new System.Windows.Forms.Panel();
            this.channelsToConvertListBox = new System.Windows.Forms.ListBox();
            this.channelsToConvertGroupBox = new System.Windows.Forms.GroupBox();
            this.allChannelsRadioButton = new System.Windows.Forms.RadioButton();
            this.selectedChannelsRadioButton = new System.Windows.Forms.RadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.dataRangeLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.outputPathTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.outputPathBrowseButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.fileFormatComboBox = new System.Windows.Forms.ComboBox();
            this.outputPanel = new System.Windows.Forms.Panel();
            this.overwriteFileCheckBox = new System.Windows.Forms.CheckBox();
            this.formatPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.fileInfoLabel = new System.Windows.Forms.Label();
            this.inputPanel.SuspendLayout();
            this.channelSelectionPanel.SuspendLayout();
            this.channelsToConvertGroupBox.SuspendLayout();
            this.outputPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // convertButton
            // 
            this.convertButton.Location = new System.Drawing.Point(677, 551);
            this.convertButton.Name = "convertButton";
            this.convertButton.Size = new System.Drawing.Size(75, 23);
            this.convertButton.TabIndex = 2;
            this.convertButton.Text = "Convert";
            this.convertButton.UseVisualStyleBackColor = true;
            this.convertButton.Click += new System.EventHandler(this.convertButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(758, 551);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(75, 23);
            this.exitButton.TabIndex = 3;
            this.exitButton.Text = "Exit";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // inputPathTextBox
            // 
            this.inputPathTextBox.Location = new System.Drawing.Point(6, 29);
            this.inputPathTextBox.Name = "inputPathTextBox";
            this.inputPathTextBox.Size = new System.Drawing.Size(292, 20);
            this.inputPathTextBox.TabIndex = 0;
            this.inputPathTextBox.TextChanged += new System.EventHandler(this.inputPathTextBox_TextChanged);
            this.inputPathTextBox.Leave += new System.EventHandler(this.inputPathTextBox_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(4, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Input Path";
            // 
            // inputFilesListBox
            // 
            this.inputFilesListBox.FormattingEnabled = true;
            this.inputFilesListBox.Location = new System.Drawing.Point(7, 74);
            this.inputFilesListBox.Name = "inputFilesListBox";
            this.inputFilesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.inputFilesListBox.Size = new System.Drawing.Size(291, 108);
            this.inputFilesListBox.TabIndex = 3;
            this.inputFilesListBox.SelectedIndexChanged += new System.EventHandler(this.inputFilesListBox_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(4, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(123, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Select File(s) To Convert";
            // 
            // inputPathBrowseButton
            // 
            this.inputPathBrowseButton.Location = new System.Drawing.Point(326, 24);
            this.inputPathBrowseButton.Name = "inputPathBrowseButton";
            this.inputPathBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.inputPathBrowseButton.TabIndex = 5;
            this.inputPathBrowseButton.Text = "Browse ...";
            this.inputPathBrowseButton.UseVisualStyleBackColor = true;
            this.inputPathBrowseButton.Click += new System.EventHandler(this.inputPathBrowseButton_Click);
            // 
            // refreshButton
            // 
            this.refreshButton.Location = new System.Drawing.Point(326, 70);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(75, 23);
            this.refreshButton.TabIndex = 6;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // inputPanel
            // 
            this.inputPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.inputPanel.Controls.Add(this.channelSelectionPanel);
            this.inputPanel.Controls.Add(this.label14);
            this.inputPanel.Controls.Add(this.dataRangeLabel);
            this.inputPanel.Controls.Add(this.refreshButton);
            this.inputPanel.Controls.Add(this.inputPathBrowseButton);
            this.inputPanel.Controls.Add(this.label4);
            this.inputPanel.Controls.Add(this.inputFilesListBox);
            this.inputPanel.Controls.Add(this.label3);
            this.inputPanel.Controls.Add(this.inputPathTextBox);
            this.inputPanel.Location = new System.Drawing.Point(12, 25);
            this.inputPanel.Name = "inputPanel";
            this.inputPanel.Size = new System.Drawing.Size(413, 510);
            this.inputPanel.TabIndex = 0;
            // 
            // channelSelectionPanel
            // 
            this.channelSelectionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.channelSelectionPanel.Controls.Add(this.channelsToConvertListBox);
            this.channelSelectionPanel.Controls.Add(this.channelsToConvertGroupBox);
            this.channelSelectionPanel.Location = new System.Drawing.Point(7, 207);
            this.channelSelectionPanel.Name = "channelSelectionPanel";
            this.channelSelectionPanel.Size = new System.Drawing.Size(394, 85);
            this.channelSelectionPanel.TabIndex = 15;
            // 
            // channelsToConvertListBox
            // 
            this.channelsToConvertListBox.FormattingEnabled = true;
            this.channelsToConvertListBox.Location = new System.Drawing.Point(187, 8);
            this.channelsToConvertListBox.Name = "channelsToConvertListBox";
            this.channelsToConvertListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.channelsToConvertListBox.Size = new System.Drawing.Size(193, 69);
            this.channelsToConvertListBox.TabIndex = 9;
            // 
            // channelsToConvertGroupBox
            // 
            this.channelsToConvertGroupBox.Controls.Add(this.allChannelsRadioButton);
            this.channelsToConvertGroupBox.Controls.Add(this.selectedChannelsRadioButton);
            this.channelsToConvertGroupBox.Location = new System.Drawing.Point(6, 1);
            this.channelsToConvertGroupBox.Name = "channelsToConvertGroupBox";
            this.channelsToConvertGroupBox.Size = new System.Drawing.Size(127, 55);
            this.channelsToConvertGroupBox.TabIndex = 10;
            this.channelsToConvertGroupBox.TabStop = false;
            // 
            // allChannelsRadioButton
            // 
            this.allChannelsRadioButton.AutoSize = true;
            this.allChannelsRadioButton.Location = new System.Drawing.Point(5, 11);
            this.allChannelsRadioButton.Name = "allChannelsRadioButton";
            this.allChannelsRadioButton.Size = new System.Drawing.Size(82, 17);
            this.allChannelsRadioButton.TabIndex = 10;
            this.allChannelsRadioButton.TabStop = true;
            this.allChannelsRadioButton.Text = "All channels";
            this.allChannelsRadioButton.UseVisualStyleBackColor = true;
            this.allChannelsRadioButton.CheckedChanged += new System.EventHandler(this.channelSelectionRadioButton_CheckedChanged);
            // 
            // selectedChannelsRadioButton
            // 
            this.selectedChannelsRadioButton.AutoSize = true;
            this.selectedChannelsRadioButton.Location = new System.Drawing.Point(5, 34);
            this.selectedChannelsRadioButton.Name = "selectedChannelsRadioButton";
            this.selectedChannelsRadioButton.Size = new System.Drawing.Size(113, 17);
            this.selectedChannelsRadioButton.TabIndex = 11;
            this.selectedChannelsRadioButton.TabStop = true;
            this.selectedChannelsRadioButton.Text = "Selected channels";
            this.selectedChannelsRadioButton.UseVisualStyleBackColor = true;
            this.selectedChannelsRadioButton.CheckedChanged += new System.EventHandler(this.channelSelectionRadioButton_CheckedChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(4, 192);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(93, 13);
            this.label14.TabIndex = 14;
            this.label14.Text = "Channel Selection";
            // 
            // dataRangeLabel
            // 
            this.dataRangeLabel.AutoSize = true;
            this.dataRangeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataRangeLabel.Location = new System.Drawing.Point(4, 303);
            this.dataRangeLabel.Name = "dataRangeLabel";
            this.dataRangeLabel.Size = new System.Drawing.Size(65, 13);
            this.dataRangeLabel.TabIndex = 13;
            this.dataRangeLabel.Text = "Data Range";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Input";
            // 
            // outputPathTextBox
            // 
            this.outputPathTextBox.Location = new System.Drawing.Point(7, 27);
            this.outputPathTextBox.Name = "outputPathTextBox";
            this.outputPathTextBox.Size = new System.Drawing.Size(293, 20);
            this.outputPathTextBox.TabIndex = 3;
            this.outputPathTextBox.TextChanged += new System.EventHandler(this.outputPathTextBox_TextChanged);
            this.outputPathTextBox.Leave += new System.EventHandler(this.outputPathTextBox_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(4, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Output Path";
            // 
            // outputPathBrowseButton
            // 
            this.outputPathBrowseButton.Location = new System.Drawing.Point(306, 24);
            this.outputPathBrowseButton.Name = "outputPathBrowseButton";
            this.outputPathBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.outputPathBrowseButton.TabIndex = 5;
            this.outputPathBrowseButton.Text = "Browse ...";
            this.outputPathBrowseButton.UseVisualStyleBackColor = true;
            this.outputPathBrowseButton.Click += new System.EventHandler(this.outputPathBrowseButton_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(4, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "File Format";
            // 
            // fileFormatComboBox
            // 
            this.fileFormatComboBox.FormattingEnabled = true;
            this.fileFormatComboBox.Location = new System.Drawing.Point(7, 74);
            this.fileFormatComboBox.Name = "fileFormatComboBox";
            this.fileFormatComboBox.Size = new System.Drawing.Size(154, 21);
            this.fileFormatComboBox.TabIndex = 8;
            this.fileFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.fileFormatComboBox_SelectedIndexChanged);
            // 
            // outputPanel
            // 
            this.outputPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.outputPanel.Controls.Add(this.overwriteFileCheckBox);
            this.outputPanel.Controls.Add(this.formatPanel);
            this.outputPanel.Controls.Add(this.label6);
            this.outputPanel.Controls.Add(this.fileFormatComboBox);
            this.outputPanel.Controls.Add(this.outputPathBrowseButton);
            this.outputPanel.Controls.Add(this.label5);
            this.outputPanel.Controls.Add(this.outputPathTextBox);
            this.outputPanel.Location = new System.Drawing.Point(438, 25);
            this.outputPanel.Name = "outputPanel";
            this.outputPanel.Size = new System.Drawing.Size(395, 510);
            this.outputPanel.TabIndex = 5;
            // 
            // overwriteFileCheckBox
            // 
            this.overwriteFileCheckBox.AutoSize = true;
            this.overwriteFileCheckBox.Location = new System.Drawing.Point(216, 76);
            this.overwriteFileCheckBox.Name = "overwriteFileCheckBox";
            this.overwriteFileCheckBox.Size = new System.Drawing.Size(165, 17);
            this.overwriteFileCheckBox.TabIndex = 10;
            this.overwriteFileCheckBox.Text = "Always overwrite output file(s)";
            this.overwriteFileCheckBox.UseVisualStyleBackColor = true;
            this.overwriteFileCheckBox.CheckedChanged += new System.EventHandler(this.overwriteFileCheckBox_CheckedChanged);
            // 
            // formatPanel
            // 
            this.formatPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.formatPanel.Location = new System.Drawing.Point(7, 107);
            this.formatPanel.Name = "formatPanel";
            this.formatPanel.Size = new System.Drawing.Size(374, 389);
            this.formatPanel.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(435, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Output";
            // 
            // fileInfoLabel
            // 
            this.fileInfoLabel.Location = new System.Drawing.Point(8, 548);
            this.fileInfoLabel.Name = "fileInfoLabel";
            this.fileInfoLabel.Size = new System.Drawing.Size(653, 40);
            this.fileInfoLabel.TabIndex = 6;
            // 
            // WddFileConverter
            // 
            this.AcceptButton = this.convertButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(845, 596);
            this.Controls.Add(this.fileInfoLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.outputPanel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.inputPanel);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.convertButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WddFileConverter";
            this.Text = "WebDAQ File Converter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WddFileConverter_FormClosing);
            this.Load += new System.EventHandler(this.WddFileConverter_Load);
            this.inputPanel.ResumeLayout(false);
            this.inputPanel.PerformLayout();
            this.channelSelectionPanel.ResumeLayout(false);
            this.channelsToConvertGroupBox.ResumeLayout(false);
            this.channelsToConvertGroupBox.PerformLayout();
            this.outputPanel.ResumeLayout(false);
            this.outputPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button convertButton;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.TextBox inputPathTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox inputFilesListBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button inputPathBrowseButton;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Panel inputPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox outputPathTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button outputPathBrowseButton;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox fileFormatComboBox;
        private System.Windows.Forms.Panel outputPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel formatPanel;
        private System.Windows.Forms.CheckBox overwriteFileCheckBox;
        private System.Windows.Forms.ListBox channelsToConvertListBox;
        private System.Windows.Forms.GroupBox channelsToConvertGroupBox;
        private System.Windows.Forms.RadioButton selectedChannelsRadioButton;
        private System.Windows.Forms.RadioButton allChannelsRadioButton;
        private System.Windows.Forms.Label dataRangeLabel;
        private System.Windows.Forms.Panel channelSelectionPanel;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label fileInfoLabel;
    }
}
