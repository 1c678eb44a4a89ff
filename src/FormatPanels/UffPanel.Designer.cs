namespace WddFileConverter.FormatPanels
{
    partial class UffPanel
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.removeResponseDirectionButton = new System.Windows.Forms.Button();
            this.addResponseDirectionButton = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.responseDirectionDataGridView = new System.Windows.Forms.DataGridView();
            this.channelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.directionColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.label7 = new System.Windows.Forms.Label();
            this.dataPrecisionComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.responseDirectionDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // removeResponseDirectionButton
            // 
            this.removeResponseDirectionButton.Location = new System.Drawing.Point(230, 87);
            this.removeResponseDirectionButton.Name = "removeResponseDirectionButton";
            this.removeResponseDirectionButton.Size = new System.Drawing.Size(75, 23);
            this.removeResponseDirectionButton.TabIndex = 30;
            this.removeResponseDirectionButton.Text = "Remove";
            this.removeResponseDirectionButton.UseVisualStyleBackColor = true;
            this.removeResponseDirectionButton.Click += new System.EventHandler(this.removeResponseDirectionButton_Click);
            // 
            // addResponseDirectionButton
            // 
            this.addResponseDirectionButton.Location = new System.Drawing.Point(230, 58);
            this.addResponseDirectionButton.Name = "addResponseDirectionButton";
            this.addResponseDirectionButton.Size = new System.Drawing.Size(75, 23);
            this.addResponseDirectionButton.TabIndex = 29;
            this.addResponseDirectionButton.Text = "Add";
            this.addResponseDirectionButton.UseVisualStyleBackColor = true;
            this.addResponseDirectionButton.Click += new System.EventHandler(this.addResponseDirectionButton_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(6, 42);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 13);
            this.label12.TabIndex = 28;
            this.label12.Text = "Response Direction";
            // 
            // responseDirectionDataGridView
            // 
            this.responseDirectionDataGridView.AllowUserToAddRows = false;
            this.responseDirectionDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.responseDirectionDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.responseDirectionDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.responseDirectionDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.channelColumn,
            this.directionColumn});
            this.responseDirectionDataGridView.Location = new System.Drawing.Point(6, 58);
            this.responseDirectionDataGridView.MultiSelect = false;
            this.responseDirectionDataGridView.Name = "responseDirectionDataGridView";
            this.responseDirectionDataGridView.RowHeadersVisible = false;
            this.responseDirectionDataGridView.Size = new System.Drawing.Size(217, 265);
            this.responseDirectionDataGridView.TabIndex = 27;
            this.responseDirectionDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.responseDirectionDataGridView_EditingControlShowing);
            // 
            // channelColumn
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.channelColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.channelColumn.DividerWidth = 1;
            this.channelColumn.FillWeight = 68.0203F;
            this.channelColumn.HeaderText = "Channel";
            this.channelColumn.Name = "channelColumn";
            this.channelColumn.ReadOnly = true;
            this.channelColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // directionColumn
            // 
            this.directionColumn.FillWeight = 131.9797F;
            this.directionColumn.HeaderText = "Direction";
            this.directionColumn.Name = "directionColumn";
            this.directionColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Data Precision";
            // 
            // dataPrecisionComboBox
            // 
            this.dataPrecisionComboBox.FormattingEnabled = true;
            this.dataPrecisionComboBox.Location = new System.Drawing.Point(88, 11);
            this.dataPrecisionComboBox.Name = "dataPrecisionComboBox";
            this.dataPrecisionComboBox.Size = new System.Drawing.Size(136, 21);
            this.dataPrecisionComboBox.TabIndex = 9;
            this.dataPrecisionComboBox.SelectedIndexChanged += new System.EventHandler(this.dataPrecisionComboBox_SelectedIndexChanged);
            // 
            // UffPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dataPrecisionComboBox);
            this.Controls.Add(this.removeResponseDirectionButton);
            this.Controls.Add(this.responseDirectionDataGridView);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.addResponseDirectionButton);
            this.Name = "UffPanel";
            this.Size = new System.Drawing.Size(365, 375);
            this.Load += new System.EventHandler(this.UffPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.responseDirectionDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button removeResponseDirectionButton;
        private System.Windows.Forms.Button addResponseDirectionButton;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DataGridView responseDirectionDataGridView;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox dataPrecisionComboBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn channelColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn directionColumn;
    }
}
