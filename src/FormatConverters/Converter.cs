/*
 * Base for converters that run on a BackgroundWorker with a progress dialog. The conversion
 * arguments are packed into WorkerParams and handed to the worker. Its DoWork handler unpacks them
 * and calls the virtual _DoConvert on the worker thread, while the ProgressChanged and
 * RunWorkerCompleted handlers update and then close m_ProgressBarDialog. The file counters and
 * m_CurrentFile are shared between the work and the progress handler. A Cancel press reaches the
 * work only through m_CancelConversion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WddFileConverter.RangeControl;
using WddFileConverter.FormatPanels;

namespace WddFileConverter.FormatConverters
{

    class Converter
    {
        internal const int m_MaxSamplesPerLoop = 1000000;

        internal BackgroundWorker m_ConvertBackgroundWorker = new BackgroundWorker();
        internal WorkerParams m_WorkerParams = new WorkerParams();
        internal ProgressBarDialog m_ProgressBarDialog;
        internal string m_CurrentFile = string.Empty;
        internal long m_WddDataStartPosition;

        internal int m_NumberOfFilesConverted;
        internal int m_NumberOfFilesToBeConverted;

        internal bool m_CancelConversion = false;

        /// <summary>
        /// Carries all conversion arguments as the single object a BackgroundWorker passes to
        /// DoWork in e.Argument.
        /// </summary>
        internal struct WorkerParams
        {
            internal string inputPath;
            internal string outputPath;
            internal List<string> filesToConvert;
            internal FileFormat selectedFileFormat;
            internal bool m_OverwriteOutputFile;
            internal List<int> selectedChannelIndices;
            internal DataRange dataRange;
        }

        public virtual void DoConvert(string inputPath, List<string> filesToConvert, List<int> selectedChannelIndices, DataRange dataRange, string outputPath,
            FileFormat selectedFileFormat, bool overwriteOutputFile)
        {
        }

        /// <summary>
        /// The base version only resets the counters, so an override that calls it first starts
        /// each run at file 0 of filesToConvert.Count.
        /// </summary>
        public virtual void _DoConvert(string inputPath, List<string> filesToConvert, List<int> selectedChannelIndices, DataRange dataRange, string outputPath,
            FileFormat selectedFileFormat, bool overwriteOutputFile)
        {
            m_NumberOfFilesConverted = 0;
            m_NumberOfFilesToBeConverted = filesToConvert.Count;
        }


        #region "- BACKGROUND TEMPLATE METHODS -"
        internal void convertBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The cast requires the worker to be started with a WorkerParams argument; any other
            // type throws, and the error reaches RunWorkerCompleted as e.Error.
            WorkerParams arg = (WorkerParams)e.Argument;
            // Cleared before each run so a cancel from an earlier run does not stop this one.
            m_CancelConversion = false;

            string inputPath = arg.inputPath;
            string outputPath = arg.outputPath;
            List<string> filesToConvert = arg.filesToConvert;
            FileFormat selectedFileFormat = arg.selectedFileFormat;
            List<int> selectedChannelIndices = arg.selectedChannelIndices;
            DataRange dataRange = arg.dataRange;
            bool overwriteOutputFile = arg.m_OverwriteOutputFile;

            _DoConvert(inputPath, filesToConvert, selectedChannelIndices, dataRange, outputPath, selectedFileFormat, overwriteOutputFile);
        }

        internal void convertBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int _numberOfFilesConverted;
            // The label counts the file in progress, 1-based and capped: with 2 of 5 done it shows
            // "file 3 of 5", and once all 5 are done it shows "file 5 of 5".
            if (m_NumberOfFilesConverted < m_NumberOfFilesToBeConverted)
            {
                _numberOfFilesConverted = m_NumberOfFilesConverted + 1;
            }
            else
            {
                _numberOfFilesConverted = m_NumberOfFilesToBeConverted;
            }
            m_ProgressBarDialog.SetCurrentFileLabel(string.Format("{0} (file {1} of {2})", m_CurrentFile, _numberOfFilesConverted, m_NumberOfFilesToBeConverted));

            int percentageComplete = e.ProgressPercentage;
            // ProgressBar throws if Value is outside Minimum..Maximum, so reported percentages
            // must stay in that range.
            m_ProgressBarDialog.CurrentFileProgressBar.Value = percentageComplete;

            // Overall progress counts finished files only: 2 of 5 done gives 40 even while the
            // third is nearly complete.
            percentageComplete = (int)((double)m_NumberOfFilesConverted / m_NumberOfFilesToBeConverted * 100);
            m_ProgressBarDialog.OverallProgressBar.Value = percentageComplete;
            // The Cancel flag is checked only when progress is reported; it is reset here and
            // turned into m_CancelConversion for the work to read.
            if (m_ProgressBarDialog.CancelButtonPressed)
            {
                m_ProgressBarDialog.CancelButtonPressed = false;
                m_CancelConversion = true;
            }
        }

        internal void convertBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after the worker finishes, whether it finished normally, was cancelled or
            // failed; a failure is shown in place of the count of the files finished so far.
            m_ProgressBarDialog.Close();
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "System Exception", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string message = string.Format("Conversion complete ({0} file(s) converted).", m_NumberOfFilesConverted);
            MessageBox.Show(message, "Conversion Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
    }
}
