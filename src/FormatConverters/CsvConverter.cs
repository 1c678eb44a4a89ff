/*
 * Converts a list of WDD data files into CSV text files on a BackgroundWorker, with the options
 * taken from the CSV format panel. DoConvert checks for output files that already exist, asks
 * whether to overwrite them, then loads the shared worker parameters and starts the worker.
 * _DoConvert loops over the files and builds each input and output path. ConvertSingleFile writes
 * the optional file header and column header, then moves the input position to the first sample in
 * range. ConvertChannelData copies samples in chunks, reports progress and handles cancellation
 * through the shared m_CancelConversion flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using WddFileConverter.FormatPanels;
using WddFileConverter.Singletons;
using WddFileConverter.FileTypes;
using WddFileConverter.RangeControl;

namespace WddFileConverter.FormatConverters
{
    class CsvConverter : Converter
    {
        /// <summary>
        /// Set by the `as` cast in DoConvert, so it is null when the current panel is not a
        /// CsvPanel.
        /// </summary>
        CsvPanel m_CsvPanel = null;

        /// <summary>
        /// Creates the BackgroundWorker and begins a new conversion.
        /// </summary>
        /// <param name="inputPath"></param>
        /// <param name="filesToConvert"></param>
        /// <param name="selectedChannelIndices"></param>
        /// <param name="dataRange"></param>
        /// <param name="outputPath"></param>
        /// <param name="selectedFileFormat"></param>
        /// <param name="overwriteOutputFile"></param>
        public override void DoConvert(string inputPath, List<string> filesToConvert,
           List<int> selectedChannelIndices, DataRange dataRange, string outputPath,
           FileFormat selectedFileFormat, bool overwriteOutputFile)
        {
            m_CsvPanel = FileFormatPanelManager.Instance.CurrentPanel as CsvPanel;

            // Collects the input files whose CSV output would replace a file that already exists,
            // so the user is asked only once for the whole batch.
            List<string> existingFiles = new List<string>();
            string outputFile;
            foreach (string file in filesToConvert)
            {
                // Replace extension with CSV.
                outputFile = outputPath + @"\" + Path.ChangeExtension(file, "csv");
                if (!overwriteOutputFile && System.IO.File.Exists(outputFile))
                {
                    existingFiles.Add(file);
                }
            }
            // Stays None when nothing would be overwritten, and None passes the check below, so
            // the conversion starts without a prompt.
            DialogResult yesOrNo = DialogResult.None;
            if (existingFiles.Count > 0)
            {
                yesOrNo = MessageBox.Show("One or more CSV files with the same name already " +
                    "exist in the output directory.  Would you like to overwrite them?", "WDD Warning",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }
            if (yesOrNo != DialogResult.No)
            {
                // Removing the handlers first means repeated calls on the same worker never attach
                // them twice; removing a delegate that is not attached does nothing.
                m_ConvertBackgroundWorker.DoWork -= new DoWorkEventHandler(convertBackgroundWorker_DoWork);
                m_ConvertBackgroundWorker.ProgressChanged -= new ProgressChangedEventHandler(convertBackgroundWorker_ProgressChanged);
                m_ConvertBackgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(convertBackgroundWorker_RunWorkerCompleted);

                m_ConvertBackgroundWorker.DoWork += new DoWorkEventHandler(convertBackgroundWorker_DoWork);
                m_ConvertBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(convertBackgroundWorker_ProgressChanged);
                m_ConvertBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(convertBackgroundWorker_RunWorkerCompleted);

                m_ConvertBackgroundWorker.WorkerReportsProgress = true;
                m_ConvertBackgroundWorker.WorkerSupportsCancellation = true;

                // These values are handed to the worker through RunWorkerAsync, so they must all
                // be set before that call.
                m_WorkerParams.inputPath = inputPath;
                m_WorkerParams.outputPath = outputPath;
                m_WorkerParams.filesToConvert = filesToConvert;
                m_WorkerParams.selectedFileFormat = selectedFileFormat;
                m_WorkerParams.m_OverwriteOutputFile = overwriteOutputFile;
                m_WorkerParams.selectedChannelIndices = selectedChannelIndices;
                m_WorkerParams.dataRange = dataRange;

                m_ConvertBackgroundWorker.RunWorkerAsync(m_WorkerParams);

                m_ProgressBarDialog = new ProgressBarDialog();
                m_ProgressBarDialog.Show();
            }
        }

        /// <summary>
        /// Performs the conversion to CSV format.
        /// </summary>
        /// <param name="inputPath"></param>
        /// <param name="filesToConvert"></param>
        /// <param name="selectedChannelIndices"></param>
        /// <param name="dataRange"></param>
        /// <param name="outputPath"></param>
        /// <param name="selectedFileFormat"></param>
        /// <param name="overwriteOutputFile"></param>
        public override void _DoConvert(string inputPath, List<string> filesToConvert,
            List<int> selectedChannelIndices, DataRange dataRange, string outputPath,
            FileFormat selectedFileFormat, bool overwriteOutputFile)
        {
            // ConvertSingleFile reads every CSV option from this panel, one file at a time.
            CsvPanel csvPanel = FileFormatPanelManager.Instance.CurrentPanel as CsvPanel;

            // The counters are reset for each run; ConvertSingleFile increments the converted
            // count only after a file finishes without cancellation.
            m_NumberOfFilesConverted = 0;
            m_NumberOfFilesToBeConverted = filesToConvert.Count;

            foreach (string file in filesToConvert)
            {
                // A Yes to the cancel question leaves the flag set, which ends the whole run.
                if (m_CancelConversion)
                {
                    return;
                }
                m_CurrentFile = file;
                // Construct fully qualified input path.
                string wddInputPath = inputPath + @"\" + file;
                // Construct fully qualified output path.  Replace extension with CSV.
                string csvOutputPath = outputPath + @"\" + Path.ChangeExtension(file, "csv");
                // Exceptions are caught inside ConvertSingleFile, so a failed file is reported and
                // the loop moves on to the next file.
                ConvertSingleFile(wddInputPath, csvOutputPath, selectedChannelIndices, dataRange, overwriteOutputFile, csvPanel);
            }
        }

        /// <summary>
        /// Performs the conversion to CSV format.
        /// </summary>
        /// <param name="wddFilePath"></param>
        /// <param name="csvFilePath"></param>
        /// <param name="selectedChannelIndices"></param>
        /// <param name="dataRange"></param>
        /// <param name="overwriteOutputFile"></param>
        /// <param name="csvPanel"></param>
        private void ConvertSingleFile(string wddFilePath, string csvFilePath, List<int> selectedChannelIndices,
            DataRange dataRange, bool overwriteOutputFile, CsvPanel csvPanel)
        {
            // Both files start as null so the finally block closes only the files that were
            // actually created.
            WddFile inFile = null;
            CsvFile outFile = null;

            try
            {
                // Open input file.
                inFile = new WddFile(wddFilePath);
                inFile.OpenFile();
                // Each element is later cast to a Dictionary<string, object> and read through its
                // "name" and "unit" keys for the column header.
                object[] channels = inFile.Channels;
                // If no channels have been selected, include all of them.
                if (selectedChannelIndices == null)
                {
                    // Assigning to the parameter changes only this call, so the caller's null
                    // stays null and each file gets a list sized to its own channels, for example
                    // 0, 1, 2, 3 for four channels.
                    selectedChannelIndices = new List<int>();
                    for (int i = 0; i < channels.Length; i++)
                    {
                        selectedChannelIndices.Add(i);
                    }
                }
                // If no range has been specified, convert the entire file.
                if (dataRange == null)
                {
                    // For a file with 1000 samples per channel this gives start 0, end 999 and
                    // 1000 samples. The same per-file rule holds here because the caller's null is
                    // left unchanged.
                    dataRange = new DataRange();
                    dataRange.numberOfSamples = inFile.NumberOfSamplesPerChannel;
                    dataRange.start = 0;
                    dataRange.end = inFile.NumberOfSamplesPerChannel - 1;
                }

                // The position right after OpenFile is kept as the base offset for the seek to the
                // first sample in range.
                m_WddDataStartPosition = inFile.FilePosition;

                // Open output file.
                outFile = new CsvFile(csvFilePath);
                outFile.OpenFile();

                bool includeFileHeader = csvPanel.IncludeFileHeader;
                bool includeColumnHeader = csvPanel.IncludeColumnHeader;
                bool includeSampleNumber = csvPanel.IncludeSampleNumber;
                bool includeTimestamp = csvPanel.IncludeTimestamp;
                int decimals = csvPanel.DecimalPlaces;
                int timestampPrecision = csvPanel.TimestampPrecision;
                EDecimalFormat decimalFormat = csvPanel.DecimalFormat;
                ESeparator separator = csvPanel.Separator;
                ETimeFormat timeFormat = csvPanel.TimeFormat;
                EHourFormat hourFormat = csvPanel.HourFormat;

                string strStartTime = string.Empty;
                if (hourFormat == EHourFormat.Hour12)
                {
                    // The zzz offset is the last part containing colons, so the LastIndexOf below
                    // finds the colon inside it, for example turning "+02:00" into "+0200".
                    strStartTime = inFile.StartTime.ToString("ddd MMM dd yyyy hh:mm:ss tt \"GMT\"zzz");
                }
                else
                {
                    strStartTime = inFile.StartTime.ToString("ddd MMM dd yyyy HH:mm:ss \"GMT\"zzz");
                }
                int lastColon = strStartTime.LastIndexOf(":");
                strStartTime = strStartTime.Remove(lastColon, 1);

                string strSeparator = string.Empty;
                // Only the separator string is set here; the chosen enum value is also passed on
                // to CsvFile.WriteData for the data rows.
                switch (separator)
                {
                    case ESeparator.Comma:
                        {
                            strSeparator = ",";
                            break;
                        }
                    case ESeparator.Semicolon:
                        {
                            strSeparator = ";";
                            break;
                        }
                    case ESeparator.Tab:
                        {
                            strSeparator = "\t";
                            break;
                        }
                    default:
                        break;
                }

                // Decimal format can only be comma, or dot.
                string decimalFormatString = string.Empty;
                // The header's sample rate uses this string in place of the dot; the data rows
                // receive the enum value itself.
                switch (decimalFormat)
                {
                    case EDecimalFormat.Comma:
                        {
                            decimalFormatString = ",";
                            break;
                        }
                    case EDecimalFormat.Dot:
                        {
                            decimalFormatString = ".";
                            break;
                        }
                    default:
                        break;
                }

                string deviceName = inFile.DeviceName;
                string jobName = inFile.JobName;
                double scanRate = inFile.ActualScanRate;
                int samplesPerChannel = (int)dataRange.numberOfSamples;
                DateTime startTime = inFile.StartTime;

                if (includeFileHeader)
                {
                    // The rate is formatted with the invariant culture so it always contains a dot
                    // before the swap; for example 1000.5 with the Comma option is written as
                    // "1000,5". A blank line ends the header.
                    outFile.WriteString(deviceName + "\r\nJob: " + jobName + "\r\n" +
                        "Sample Rate: " + scanRate.ToString(CultureInfo.InvariantCulture).Replace(".", decimalFormatString) + "\r\n" +
                        "Start Time: " + strStartTime + "\r\n" + "\r\n");
                }

                string columnHeader = string.Empty;
                if (includeColumnHeader)
                {
                    // Every cell, including the last channel's, is followed by the separator. With
                    // commas, sample number, relative time and a channel "A" in "V", the line is
                    // "Sample,Time (s),A (V),".
                    if (includeSampleNumber)
                    {
                        columnHeader += "Sample" + strSeparator;
                    }
                    if (includeTimestamp)
                    {
                        if (timeFormat == ETimeFormat.Relative)
                        {
                            columnHeader += "Time (s)" + strSeparator;
                        }
                        else
                        {
                            columnHeader += "Date/Time" + strSeparator;
                        }
                    }
                    for (int i = 0; i < selectedChannelIndices.Count; i++)
                    {
                        Dictionary<string, object> channel = (Dictionary<string, object>)channels[selectedChannelIndices[i]];
                        columnHeader += channel["name"] + " (" + channel["unit"] + ")" + strSeparator;
                    }
                    outFile.WriteString(columnHeader + "\r\n");
                }

                // Skip to appropriate place in data set to start reading.
                // Each sample is 8 bytes for a double.
                long startDataPosition = dataRange.start * inFile.Channels.Length * 8;
                inFile.FilePosition = m_WddDataStartPosition + startDataPosition;

                ConvertChannelData(startTime, dataRange.start, samplesPerChannel, selectedChannelIndices,
                    includeSampleNumber, includeTimestamp, timestampPrecision, decimals, decimalFormat,
                    separator, inFile, outFile, timeFormat, hourFormat, scanRate);

                // A cancelled file is not counted, and the upper bound keeps the count from
                // passing the total.
                if (!m_CancelConversion && m_NumberOfFilesConverted < m_NumberOfFilesToBeConverted)
                {
                    m_NumberOfFilesConverted++;
                }
            }
            catch (System.Exception err)
            {
                // Any failure in opening, reading or writing ends this file only; the message is
                // shown and the file is not counted.
                MessageBox.Show(err.Message, "System Exception", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Runs after both success and failure, closing whichever of the two files was
                // opened.
                if (outFile != null)
                {
                    outFile.CloseFile();
                }
                if (inFile != null)
                {
                    inFile.CloseFile();
                }
            }
        }

        /// <summary>
        /// Reads at most m_MaxSamplesPerLoop samples per pass. For example, 2500 samples with a
        /// limit of 1000 are read as 1000, 1000 and 500, reporting 40, 80 and 100 percent of the
        /// current file.
        /// </summary>
        private void ConvertChannelData(DateTime startTime, long startIndex, int samplesPerChannel, List<int> selectedChannelIndices, bool includeSampleNumber,
            bool includeTimestamp, int timestampPrecision, int decimals,
            EDecimalFormat decimalFormat, ESeparator separator, WddFile wddFile, CsvFile csvFile,
            ETimeFormat timeFormat, EHourFormat hourFormat, double scanRate)
        {
            int i = 0;
            int numberOfChannels = wddFile.ChannelCount;
            int progress = 0;
            while (i < samplesPerChannel)
            {
                int samplesToRead = Math.Min(m_MaxSamplesPerLoop, samplesPerChannel - i);
                // The count is samples times the file's channel count, for example 500 * 4 = 2000
                // doubles for a 500-sample chunk.
                double[] data = wddFile.ReadData(samplesToRead * numberOfChannels);
                // We are doing a partial loop, make sure not to write out more samples than we actually read.
                csvFile.WriteData(startTime, startIndex, data, numberOfChannels, i, samplesToRead, selectedChannelIndices,
                    includeSampleNumber, includeTimestamp, timestampPrecision, decimals, decimalFormat,
                    separator, timeFormat, hourFormat, scanRate);
                i += samplesToRead;
                // Progress is measured against this file's sample count only, so it runs from 0 to
                // 100 again for each file.
                progress = (int)(((double)i / samplesPerChannel) * 100);
                m_ConvertBackgroundWorker.ReportProgress(progress);
                // Cancellation is checked only after a chunk has been written, so a chunk in
                // progress is always finished first.
                if (m_CancelConversion)
                {
                    DialogResult yesOrNo = MessageBox.Show("Do you want to cancel the file conversion?", "Cancel Conversion",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (yesOrNo == DialogResult.Yes)
                    {
                        // Returning leaves the flag set, so ConvertSingleFile does not count the
                        // file and _DoConvert stops before the next file.
                        return;
                    }
                    else
                    {
                        // Answering No clears the request, and the copy continues with the next
                        // chunk.
                        m_CancelConversion = false;
                    }
                }
            }
        }
    }
}
