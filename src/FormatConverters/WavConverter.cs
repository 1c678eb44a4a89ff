/*
 * Converts WDD recordings to 32-bit float WAV files in the WAVE_FORMAT_EXTENSIBLE layout.
 * DoConvert runs first: it checks for output files that would be overwritten, asks once about
 * them, then hands its parameters to the base class's background worker and shows a progress
 * dialog. _DoConvert walks the file list and calls ConvertSingleFile for each file.
 * ConvertSingleFile writes, in order, the RIFF, fmt, fact and data headers, the scaled samples,
 * and one SVT chunk per selected channel. The m_CancelConversion flag is shared between the
 * progress loop and the file loop and stops both.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using WddFileConverter.FormatPanels;
using WddFileConverter.FileTypes;
using WddFileConverter.Singletons;
using System.IO;
using System.Runtime.InteropServices;

namespace WddFileConverter.FormatConverters
{
    class WavConverter : Converter
    {
        private WavPanel m_WavPanel;
   
        public override void DoConvert(string inputPath, List<string> filesToConvert, List<int> selectedChannelIndices, RangeControl.DataRange dataRange, string outputPath, FileFormat selectedFileFormat, bool overwriteOutputFile)
        {
            // The as-cast leaves the panel null when the current panel is not a WavPanel.
            m_WavPanel = FileFormatPanelManager.Instance.CurrentPanel as WavPanel;

            // check to see if any wav files in the filesToConvert collection already exist in the output directory.
            List<string> FilesInDirectory = new List<string>();
            string wavFilePath = String.Empty;
                   
            foreach (string wddFile in filesToConvert)
            {
                // Only the extension changes to "wav"; the same rule is repeated in _DoConvert
                // and must stay identical so this check looks at the files that will be written.
                wavFilePath = outputPath + "\\" + Path.ChangeExtension(wddFile, "wav");
                // When overwriting is allowed the list stays empty, so no question is asked.
                if (!overwriteOutputFile && File.Exists(wavFilePath))
                {
                    FilesInDirectory.Add(wddFile);
                }
            }
            
            // if so, ask the user if it's OK to overwrite the duplicates.
            DialogResult result = DialogResult.None;
            // With no conflicts the result stays None, which passes the check that follows.
            if (FilesInDirectory.Count > 0)
            {
                result = MessageBox.Show("One or more WAV files with the same name already exist in the output directory.  Would you like to overwrite them?", "WDD Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }
            
            // if not, commence the conversion.
            if (result != DialogResult.No)
            {
                // Removing each handler before adding it keeps exactly one copy attached when
                // DoConvert runs again on the same worker. Removing a handler that is not attached
                // does nothing.
                m_ConvertBackgroundWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(this.convertBackgroundWorker_DoWork);
                m_ConvertBackgroundWorker.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(this.convertBackgroundWorker_ProgressChanged);
                m_ConvertBackgroundWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(this.convertBackgroundWorker_RunWorkerCompleted);

                m_ConvertBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.convertBackgroundWorker_DoWork);
                m_ConvertBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.convertBackgroundWorker_ProgressChanged);
                m_ConvertBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.convertBackgroundWorker_RunWorkerCompleted);

                m_ConvertBackgroundWorker.WorkerReportsProgress = true;
                m_ConvertBackgroundWorker.WorkerSupportsCancellation = true;

                m_WorkerParams.inputPath = inputPath;
                m_WorkerParams.outputPath = outputPath;
                m_WorkerParams.filesToConvert = filesToConvert;
                m_WorkerParams.selectedFileFormat = selectedFileFormat;
                m_WorkerParams.m_OverwriteOutputFile = overwriteOutputFile;
                m_WorkerParams.selectedChannelIndices = selectedChannelIndices;
                m_WorkerParams.dataRange = dataRange;

                // RunWorkerAsync returns at once, and the progress dialog opens while work runs.
                // Calling it while the worker is still busy throws InvalidOperationException.
                m_ConvertBackgroundWorker.RunWorkerAsync(m_WorkerParams);
                m_ProgressBarDialog = new ProgressBarDialog();
                m_ProgressBarDialog.Show();
            }
        }

        /// <summary>
        /// Resets the counters for this run and converts the files in list order.
        /// </summary>
        public override void _DoConvert(string inputPath, List<string> filesToConvert, List<int> selectedChannelIndices, RangeControl.DataRange dataRange, string outputPath, FileFormat selectedFileFormat, bool overwriteOutputFile)
        {
            WavPanel wavPanel = FileFormatPanelManager.Instance.CurrentPanel as WavPanel;
            m_NumberOfFilesConverted = 0;
            m_NumberOfFilesToBeConverted = filesToConvert.Count;
            string wddFilePath, wavFilePath;

            foreach (string wddFile in filesToConvert)
            {
                // A Yes to the cancel question leaves the flag set, which ends the whole run.
                if (m_CancelConversion)
                {
                    return;
                }
                m_CurrentFile = wddFile;
                wddFilePath = inputPath + "\\" + wddFile;
                wavFilePath = outputPath + "\\" + Path.ChangeExtension(wddFile, "wav");
                // Failures inside one file are handled there, so the loop carries on with the next
                // file.
                ConvertSingleFile(wddFilePath, wavFilePath, selectedChannelIndices, dataRange, overwriteOutputFile, wavPanel);
            }
        }

        /// <summary>
        /// Any exception is shown in a message box and ends only this file. The finally block
        /// closes whichever files were opened.
        /// </summary>
        private void ConvertSingleFile(string wddFilePath, string wavFilePath, List<int> selectedChannelIndices, RangeControl.DataRange dataRange, bool overwriteOutputFile, WavPanel wavPanel)
        {
            WddFile wddFile = null;
            WavFile wavFile = null;

            try
            {
                wddFile = new WddFile(wddFilePath);
                wddFile.OpenFile();

                object[] channels = wddFile.Channels;

                // if list is empty, convert all channels
                if (selectedChannelIndices == null)
                {
                    // Only a null list is replaced, by 0 through n-1. An empty list stays empty,
                    // which gives zero output channels.
                    selectedChannelIndices = new List<int>();
                    for (int i = 0; i < channels.Length; i++)
                    {
                        selectedChannelIndices.Add(i);
                    }
                }

                // get channel range widths from the json header
                List<double> channelRangeWidth = new List<double>();
                // Widths are gathered for every channel in the file, in file order, because
                // scaling indexes them by file channel rather than by selection.
                for (int c = 0; c < channels.Length; c++)
                {
                    Dictionary<string, object> jChannel = (Dictionary<string, object>)channels[c];
                    // For example, "±10V" parses to 10.
                    double rangeWidth = ConvertRangeWidthStringToDouble(jChannel["range"].ToString());
                    channelRangeWidth.Add(rangeWidth);
                }

                // if dataRange is null, the user wants to convert the whole file.
                if (dataRange == null)
                {
                    // Covers the whole file: for 1000 frames, start 0 and end 999.
                    dataRange = new RangeControl.DataRange();
                    dataRange.numberOfSamples = wddFile.NumberOfSamplesPerChannel;
                    dataRange.start = 0;
                    dataRange.end = wddFile.NumberOfSamplesPerChannel - 1;
                }
                long samplesPerChannel = dataRange.numberOfSamples;

                string startTime = wddFile.StartTime.ToString("dd-MMM-yy hh:mm:ss");

                // save the wdd file position so that we can return to in when converting the second and subsequent channels to wav format
                m_WddDataStartPosition = wddFile.FilePosition;

                wavFile = new WavFile(wavFilePath);
                wavFile.OpenFile();

                string deviceName = wddFile.DeviceName;
                string jobName = wddFile.JobName;

                int numberOfChannels = selectedChannelIndices.Count;
                double samplesPerSecond = wddFile.ActualScanRate;
                int _samplesPerChannel = (int)dataRange.numberOfSamples;
                DateTime timeStamp = wddFile.StartTime;

                RiffChunk riffChunk = new RiffChunk();
                FmtChunk fmtChunk = new FmtChunk();
                FactChunk factChunk = new FactChunk();
                DataChunk dataChunk = new DataChunk();

                // For 2 channels and 1000 frames this is 2 × 1000 × 4 = 8000 bytes.
                UInt32 waveformLength = (UInt32)(numberOfChannels * _samplesPerChannel * sizeof(float));
                // The RIFF size counts everything after its own 8-byte header: "WAVE" (4) + fmt
                // (48) + fact (12) + data header (8) + samples + one SVT chunk (20) per channel.
                riffChunk.fileLength = (UInt32)(riffChunk.CalculateChunkSize() + fmtChunk.CalculateTotalSize() + factChunk.CalculateTotalSize() + dataChunk.CalculateTotalSize() + numberOfChannels * new SvtChunk().CalculateTotalSize()) + waveformLength;

                // With 2 channels and 1000 frames, the RIFF length works out to 4 + 48 + 12 + 8 +
                // 40 + 8000 = 8112.
                riffChunk.WriteRiffChunk(wavFile);
                // Sums the field sizes, giving 40, the same value as the field's default.
                fmtChunk.chunkSize = (UInt32)fmtChunk.CalculateChunkSize();
                fmtChunk.numberOfChannels = (UInt16)numberOfChannels;
                // The cast drops any fraction, so 999.5 Hz is written as 999.
                fmtChunk.samplesPerSecond = (UInt32)samplesPerSecond;
                fmtChunk.bitsPerSample = (UInt16)(sizeof(float) * 8);
                // Each frame holds one 4-byte float per channel. Two channels give 8, and at 1000
                // Hz the average is 8000 bytes per second.
                fmtChunk.blockAlign = (UInt16)(numberOfChannels * (fmtChunk.bitsPerSample / 8));
                fmtChunk.averageBytesPerSecond = (UInt32)samplesPerSecond * fmtChunk.blockAlign;
                fmtChunk.validBitsPerSample = (UInt16)fmtChunk.bitsPerSample;
                // Sets the low n bits, so 3 channels give 0b111.
                fmtChunk.channelMask = SetChannelMask(numberOfChannels);
                fmtChunk.WriteFmtChunk(wavFile);
                factChunk.chunkSize = (UInt32)factChunk.CalculateChunkSize();
                // Counts the samples per channel, that is the frames.
                factChunk.sampleLength = (UInt32)samplesPerChannel;
                factChunk.WriteFactChunk(wavFile);
                // Must match waveformLength so the data chunk and the RIFF length agree.
                dataChunk.chunkSize = (UInt32)(numberOfChannels * (int)samplesPerChannel * sizeof(float));
                dataChunk.WriteDataChunk(wavFile);
                                
            
                // Convert channel data from j-counts to volts and write out in 32-bit float format to the wav file
                long filePosition = dataRange.start * wddFile.Channels.Length * sizeof(double);
                // Samples are interleaved over all file channels, not just the selected ones.
                // Starting at sample 100 in a 4-channel file seeks 100 × 4 × 8 = 3200 bytes past
                // the data start.
                wddFile.FilePosition = m_WddDataStartPosition + filePosition;
                ConvertChannelData(timeStamp, dataRange.start, _samplesPerChannel, channelRangeWidth, selectedChannelIndices, wddFile, wavFile);
              

                /* Write SVT chunks - for SignalExpress compatibilty */

                for (int c = 0; c < numberOfChannels; c++)
                {
                    // One SVT chunk follows the samples for each selected channel, in selection
                    // order. These are still written when the user confirmed a cancel.
                    WavConverter.SvtChunk svtChunk = new WavConverter.SvtChunk();

                    int _channelIndex = selectedChannelIndices[c];
                    Dictionary<string, object> jChannel = (Dictionary<string, object>)channels[_channelIndex];

                    // BitConverter writes in machine order. Swapping first means that on a
                    // little-endian machine the SVT fields land big-endian, unlike the RIFF and
                    // fmt fields: 12 becomes 0x0C000000.
                    svtChunk.chunkSize = ByteSwap((UInt32)12);
                    svtChunk.gain = ByteSwap((UInt16)1);
                    // The cast to ushort truncates the width, so 0.5 becomes 0.
                    svtChunk.coercedRange = ByteSwap((ushort)ConvertRangeWidthStringToDouble(jChannel["range"].ToString()));
                    svtChunk.channel = ByteSwap(Convert.ToUInt16(jChannel["number"]));
                    svtChunk.coupling = ByteSwap((ushort)Coupling.DC);
                    // A range string containing "±" marks the channel bipolar. Anything else is
                    // unipolar.
                    svtChunk.polarity = jChannel["range"].ToString().Contains("±")? ByteSwap((ushort)Polarity.Bipolar) : ByteSwap((ushort)Polarity.Unipolar);
                    svtChunk.inputMode = ByteSwap((ushort)InputMode.differential);
                    svtChunk.WriteSvtChunk(wavFile);
                }


                // A file counts as converted only if no cancel is pending, and the count never
                // passes the total.
                if (!m_CancelConversion)
                {
                    if (m_NumberOfFilesConverted < m_NumberOfFilesToBeConverted)
                    {
                        m_NumberOfFilesConverted++;
                    }
                }
            }
            catch (Exception systemException)
            {
                MessageBox.Show(systemException.Message, "System Exception", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // The null checks cover failures that happen before a file object exists.
                if (wavFile != null)
                    wavFile.CloseFile();
                if (wddFile != null)
                    wddFile.CloseFile();
            }
        }

        /// <summary>
        /// Builds a mask with one low bit per channel: 2 gives 3, 0 gives 0, and 32 or more give
        /// 0xFFFFFFFF.
        /// </summary>
        private uint SetChannelMask(int numberOfChannels)
        {
            uint mask = 0;
            while (numberOfChannels > 0)
            {
                mask <<= 1;
                mask |= (uint) 0x0001;
                --numberOfChannels;
            } 

            return mask;
        }

        /// <summary>
        /// Exchanges the two bytes, so 0x000C becomes 0x0C00.
        /// </summary>
        private ushort ByteSwap(ushort inShort)
        {
            ushort retVal = 0;
            ushort highByte = (ushort)(inShort & (ushort)0xff);
            ushort lowByte = (ushort)((inShort >> 8) & (ushort)0xff);
            retVal = (ushort)(lowByte + (highByte << 8));
            return retVal;
        }

        /// <summary>
        /// Reverses all four bytes, so 0x0000000C becomes 0x0C000000.
        /// </summary>
        private uint ByteSwap(uint inInt) 
        {
            uint retVal = 0;
            uint highByte = (uint)(inInt & 0xff);
            uint middleHighByte = (uint)((inInt >> 8) & 0xff);
            uint middleLowByte = (uint)((inInt >> 16) & 0xff);
            uint lowByte = (uint)((inInt >> 24) & 0xff);

            retVal = lowByte + (middleLowByte << 8) + (middleHighByte << 16) + (highByte << 24);
            return retVal;
         }

        /// <summary>
        /// Reads blocks of frames, each frame holding one double for every file channel, and
        /// divides each sample by its channel's range width. Each block goes to WavFile.WriteData
        /// with its frame offset and the selected indices. The binary header's channel count serves
        /// as the stride, while the seek and the width list use the JSON count, so the two must
        /// match.
        /// </summary>
        private void ConvertChannelData(DateTime startTime, long startIndex, int samplesPerChannel, List<double> channelRangeWidth, List<int> selectedChannelIndices, WddFile wddFile, WavFile wavFile)
        {
            int sampleCount = 0;               // total number of displayed samples
            int numberOfChannels = wddFile.ChannelCount;               // number of data channels in file
            int percentCompleted = 0;          // percent of file converted

            while (sampleCount < samplesPerChannel)
            {
                // With a block limit of 1000 and 2500 frames, the reads are 1000, 1000 and 500
                // frames.
                int samplesToRead = Math.Min(m_MaxSamplesPerLoop, samplesPerChannel - sampleCount);
                double[] data = wddFile.ReadData(samplesToRead * numberOfChannels);

                for (int i = 0; i < samplesToRead; i++)
                {
                    for (int c = 0; c < channelRangeWidth.Count; c++)
                    {
                        int _index = (i * numberOfChannels) + c;
                        // Dividing by the range width maps, for example, 5.0 on a 10 V channel to
                        // 0.5.
                        data[_index] /= channelRangeWidth[c];
                    }
                }
                wavFile.WriteData(startTime, startIndex, data, numberOfChannels, sampleCount, samplesToRead, selectedChannelIndices);
                // Advances the frame offset for the next WriteData call and for the progress
                // figure.
                sampleCount += samplesToRead;

                // update progress bar on utility thread
                percentCompleted = (int)((((double)sampleCount) / samplesPerChannel) * 100);
                // Progress is per file: 500 of 2000 frames reports 25.
                m_ConvertBackgroundWorker.ReportProgress(percentCompleted);
                // The flag is set outside this loop. A Yes returns with the flag still set, which
                // ends _DoConvert's file loop. A No clears the flag and conversion goes on.
                if (m_CancelConversion)
                {
                    DialogResult result = MessageBox.Show("Do you want to cancel the file conversion?", "Cance Conversion", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (result == DialogResult.Yes)
                    {
                        return; 
                    }
                    m_CancelConversion = false; 
                }
            }
        }
        
        /// <summary>
        /// Skips the first character when a "+", "-" or "±" appears anywhere in the string, then
        /// trims trailing non-digits. "±10V" becomes "10". A string with no digit throws once the
        /// backward scan passes index 0.
        /// </summary>
        private double ConvertRangeWidthStringToDouble(string rangeWidthString )
        {
            double rangeVal = 0; 
            int startIndex = 0; 
            int stopIndex = 0; 
            int rangeLength = 0;
    
            bool tst = rangeWidthString.Contains("±");

            if (rangeWidthString.Contains("+") || rangeWidthString.Contains("-") || rangeWidthString.Contains("±"))
            {
                startIndex = 1;
            }
            stopIndex = rangeWidthString.Length - 1;
            while (!Char.IsDigit(rangeWidthString[stopIndex]))
            {
                stopIndex--;
            }
            rangeLength = stopIndex - startIndex + 1;
            // Invariant culture makes "2.5" parse with a dot on any machine locale.
            rangeVal = Convert.ToDouble(rangeWidthString.Substring(startIndex, rangeLength), CultureInfo.InvariantCulture); 

            return rangeVal; 
        }

        #region Chunk Structures
        /// <summary>
        /// The bytes on disk come from the Write method's explicit field order, not from the memory
        /// layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        class RiffChunk
        {
            public string groupID = "RIFF";
            public UInt32 fileLength;
            public string riffType = "WAVE";

            /// <summary>
            /// Counts only the "WAVE" tag (4 bytes). ConvertSingleFile adds the other chunks
            /// itself.
            /// </summary>
            public int CalculateChunkSize()
            {
                int chunkSize = 0;
                chunkSize += this.riffType.Length;
                return chunkSize;
            }

            public int CalculateTotalSize()
            {
                int totalSize = 0;
                totalSize += this.groupID.Length;
                totalSize += this.CalculateChunkSize();
                return totalSize;
            }

            public void WriteRiffChunk(WavFile wavFile)
            {
                wavFile.WriteString(this.groupID);
                wavFile.WriteBytes(BitConverter.GetBytes(this.fileLength));
                wavFile.WriteString(this.riffType);
            }
        }

        /// <summary>
        /// Holds 40 body bytes plus an 8-byte header, 48 in total. The extension size of 22 is
        /// validBits (2) + mask (4) + GUID (16).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        class FmtChunk
        {
            public string groupID = "fmt ";
            public UInt32 chunkSize = 40;
            public UInt16 formatTag = (ushort)WaveFormats.WAVE_FORMAT_EXTENSIBLE;
            public UInt16 numberOfChannels;
            public UInt32 samplesPerSecond;
            public UInt32 averageBytesPerSecond;
            public UInt16 blockAlign;
            public UInt16 bitsPerSample;
            public UInt16 extensionSize = 22;
            public UInt16 validBitsPerSample;
            public UInt32 channelMask = 0x00000003;
            /// <summary>
            /// Guid.ToByteArray yields the mixed-endian byte order that WAV sub-format GUIDs are
            /// stored in.
            /// </summary>
            public Guid subFormat = new Guid("00000003-0000-0010-8000-00AA00389B71");      // IEEE_FLOAT_GUID

            /// <summary>
            /// Adds each field's byte width: 2+2+4+4+2+2+2+2+4+16 = 40.
            /// </summary>
            public int CalculateChunkSize()
            {
                int chunkSize = 0;
                chunkSize += BitConverter.GetBytes(this.formatTag).Length;
                chunkSize += BitConverter.GetBytes(this.numberOfChannels).Length;
                chunkSize += BitConverter.GetBytes(this.samplesPerSecond).Length;
                chunkSize += BitConverter.GetBytes(this.averageBytesPerSecond).Length;
                chunkSize += BitConverter.GetBytes(this.blockAlign).Length;
                chunkSize += BitConverter.GetBytes(this.bitsPerSample).Length;
                chunkSize += BitConverter.GetBytes(this.extensionSize).Length;
                chunkSize += BitConverter.GetBytes(this.validBitsPerSample).Length;
                chunkSize += BitConverter.GetBytes(this.channelMask).Length;
                chunkSize += subFormat.ToByteArray().Length;
                return chunkSize;
            }

            public int CalculateTotalSize()
            {
                int totalSize = 0;
                totalSize += this.groupID.Length;
                totalSize += BitConverter.GetBytes(this.chunkSize).Length;
                totalSize += this.CalculateChunkSize();
                return totalSize;
            }

            public void WriteFmtChunk(WavFile wavFile)
            {
                wavFile.WriteString(this.groupID);
                wavFile.WriteBytes(BitConverter.GetBytes(this.chunkSize));
                wavFile.WriteBytes(BitConverter.GetBytes(this.formatTag));
                wavFile.WriteBytes(BitConverter.GetBytes(this.numberOfChannels));
                wavFile.WriteBytes(BitConverter.GetBytes(this.samplesPerSecond));
                wavFile.WriteBytes(BitConverter.GetBytes(this.averageBytesPerSecond));
                wavFile.WriteBytes(BitConverter.GetBytes(this.blockAlign));
                wavFile.WriteBytes(BitConverter.GetBytes(this.bitsPerSample));
                wavFile.WriteBytes(BitConverter.GetBytes(this.extensionSize));
                wavFile.WriteBytes(BitConverter.GetBytes(this.validBitsPerSample));
                wavFile.WriteBytes(BitConverter.GetBytes(this.channelMask));
                wavFile.WriteBytes(this.subFormat.ToByteArray());
            }
        }

        /// <summary>
        /// A 4-byte tag, a 4-byte size and a 4-byte frame count, 12 in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        class FactChunk
        {
            public string groupID = "fact";
            public UInt32 chunkSize = 4;
            public UInt32 sampleLength;

            public int CalculateChunkSize()
            {
                int chunkSize = 0;
                chunkSize += BitConverter.GetBytes(this.sampleLength).Length;
                return chunkSize;
            }

            public int CalculateTotalSize()
            {
                int totalSize = 0;
                totalSize += this.groupID.Length;
                totalSize += BitConverter.GetBytes(this.chunkSize).Length;
                totalSize += this.CalculateChunkSize();
                return totalSize;
            }

            public void WriteFactChunk(WavFile wavFile)
            {
                wavFile.WriteString(this.groupID);
                wavFile.WriteBytes(BitConverter.GetBytes(this.chunkSize));
                wavFile.WriteBytes(BitConverter.GetBytes(this.sampleLength));
            }
        }

        /// <summary>
        /// Only the 8-byte tag and size are written here. The samples are streamed afterward by
        /// ConvertChannelData.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        class DataChunk
        {
            public string groupID = "data";
            public UInt32 chunkSize = 40;
            public float[] data;

            public int CalculateTotalSize()
            {
                int totalSize = 0;
                totalSize += this.groupID.Length;
                totalSize += BitConverter.GetBytes(this.chunkSize).Length;
                return totalSize;
            }

            public void WriteDataChunk(WavFile wavFile)
            {
                wavFile.WriteString(this.groupID);
                wavFile.WriteBytes(BitConverter.GetBytes(this.chunkSize));
            }
        }

        /// <summary>
        /// Six 2-byte fields make a 12-byte body, which the 8-byte header brings to 20.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        class SvtChunk
        {
            public string groupID = "SVT ";
            public UInt32 chunkSize = 12;
            public UInt16 gain;
            public UInt16 coercedRange;
            public UInt16 channel;
            public UInt16 coupling;
            public UInt16 polarity;
            public UInt16 inputMode;

            public int CalculateChunkSize()
            {
                int chunkSize = 0;
                chunkSize += BitConverter.GetBytes(this.gain).Length;
                chunkSize += BitConverter.GetBytes(this.coercedRange).Length;
                chunkSize += BitConverter.GetBytes(this.channel).Length;
                chunkSize += BitConverter.GetBytes(this.coupling).Length;
                chunkSize += BitConverter.GetBytes(this.polarity).Length;
                chunkSize += BitConverter.GetBytes(this.inputMode).Length;
                return chunkSize;
            }

            public int CalculateTotalSize()
            {
                int totalSize = 0;
                totalSize += this.groupID.Length;
                totalSize += BitConverter.GetBytes(this.chunkSize).Length;
                totalSize += this.CalculateChunkSize();
                return totalSize;
            }

            public void WriteSvtChunk(WavFile wavFile)
            {
                wavFile.WriteString(this.groupID);
                wavFile.WriteBytes(BitConverter.GetBytes(this.chunkSize));
                wavFile.WriteBytes(BitConverter.GetBytes(this.gain));
                wavFile.WriteBytes(BitConverter.GetBytes(this.coercedRange));
                wavFile.WriteBytes(BitConverter.GetBytes(this.channel));
                wavFile.WriteBytes(BitConverter.GetBytes(this.coupling));
                wavFile.WriteBytes(BitConverter.GetBytes(this.polarity));
                wavFile.WriteBytes(BitConverter.GetBytes(this.inputMode));
            }
        }

        private enum WaveFormats { WAVE_FORMAT_PCM = 0x0001,  // PCM
                                   WAVE_FORMAT_IEEE_FLOAT = 0x0003,  // IEEE float
                                   WAVE_FORMAT_ALAW = 0x0006,  // 8-bit ITU-T G.711 A-law 
                                   WAVE_FORMAT_MULAW = 0x0007,  // 8-bit ITU-T G.711 µ-law 
                                   WAVE_FORMAT_EXTENSIBLE = 0xFFFE };

        /// <summary>
        /// These values go into SVT fields after byte swapping: DC, differential and Bipolar are
        /// each 1, and Unipolar is 2.
        /// </summary>
        private enum Coupling { NoChange = 0, DC, AC, Ground, InternalReference };
        private enum InputMode { NoChange = 0, differential, rse, nrse };
        private enum Polarity { NoChange = 0, Bipolar, Unipolar };

        #endregion
    }
}
