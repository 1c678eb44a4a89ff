using System;
using System.Windows.Forms;

namespace WddFileConverter
{
    /// <summary>
    /// Shows the progress of a conversion. The Cancel button only raises CancelButtonPressed;
    /// the converter's progress handler reads and clears it.
    /// </summary>
    public partial class ProgressBarDialog : Form
    {
        public ProgressBarDialog()
        {
            InitializeComponent();
        }

        public bool CancelButtonPressed { get; set; }

        public ProgressBar CurrentFileProgressBar
        {
            get { return currentFileProgressBar; }
        }

        public ProgressBar OverallProgressBar
        {
            get { return overallProgressBar; }
        }

        public void SetCurrentFileLabel(string text)
        {
            currentFileLabel.Text = text;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            CancelButtonPressed = true;
        }
    }
}
