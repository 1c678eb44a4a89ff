/*
 * Converts WDD recordings into .uff files, one output file per input file, holding one dataset 58
 * record for each selected channel; FileFormat.UFF58b gives a binary data section and the other
 * formats an ASCII one. DoConvert runs first: it asks before overwriting existing outputs, wires
 * the background worker, starts it with m_WorkerParams and shows a progress dialog. _DoConvert
 * walks the file list and hands each file to ConvertSingleFile. For every channel, that method
 * writes the record start and type lines, the channel header and the data, then a -1 end line.
 * ConvertChannelData reads interleaved sample chunks, splits them with DeinterlaceData, writes one
 * channel's row and reports progress, while m_CancelConversion is checked between files, between
 * channels and after each chunk.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using WddFileConverter.Singletons;
using WddFileConverter.FileTypes;
using WddFileConverter.FormatPanels;
using WddFileConverter.RangeControl;

namespace WddFileConverter.FormatConverters
{
  internal class UffConverter : Converter
  {
    /// <summary>
    /// Holds the header values for one channel's dataset. The constructor sets only the IDs, node,
    /// direction, rate, length and ordinate fields, so m_StartIdx stays 0 and the abscissa fields
    /// keep their Time and "s" defaults when WriteChannelHeader reads them.
    /// </summary>
    private class UffChannelInformation
    {
      internal string m_ID1 = null;
      internal string m_ID2 = null;
      internal string m_ID3 = null;
      internal string m_ID4 = null;
      internal string m_ID5 = null;

      internal int m_ResponseNode = -1;
      internal long m_DataLength = -1;
      internal double m_SampleRate = 0.0;
      internal ResponseDirection m_ResponseDirection = ResponseDirection.Scalar;
      internal FunctionType m_FunctionType = FunctionType.TimeResponse;
      internal SpecificDataType m_AbscissaDataType = SpecificDataType.Time;
      internal SpecificDataType m_OrdinateDataType = SpecificDataType.Unknown;
      internal string m_AbscissaAxisLabel = "Time";
      internal string m_AbscissaUnits = "s";
      internal string m_OrdinateAxisLabel = "Amplitude";
      internal string m_OrdinateUnits = "NONE";
      internal int m_StartIdx = 0;

      public UffChannelInformation(string id1,
                                   string id2,
                                   string id3,
                                   string id4,
                                   string id5,
                                   int channelNumber,
                                   ResponseDirection responseDirection,
                                   double sampleRate,
                                   EDataPrecision dataPrecision,
                                   long samplesPerChannel,
                                   SpecificDataType ordinateDataType,
                                   string ordinateAxisLabel,
                                   string ordinateUnits)
      {
        m_ID1 = id1;
        m_ID2 = id2;
        m_ID3 = id3;
        m_ID4 = id4;
        m_ID5 = id5;
        m_ResponseNode = channelNumber;
        m_SampleRate = sampleRate;
        m_ResponseDirection = responseDirection;
        m_DataLength = samplesPerChannel;
        m_OrdinateDataType = ordinateDataType;
        m_OrdinateAxisLabel = ordinateAxisLabel;
        m_OrdinateUnits = ordinateUnits;
      }
    }

    //---------------------------Override Methods-----------------------------//
    public override void DoConvert(String inputPath,
                                   List<String> filesToConvert,
                                   List<int> selectedChannelIndices,
                                   DataRange dataRange,
                                   String outputPath,
                                   FileFormat selectedFileFormat,
                                   bool overwriteOutputFile)
    {
      UffPanel uffPanel = FileFormatPanelManager.Instance.CurrentPanel as UffPanel;
      //---Confirm if the files in output folder can be overwritten---//
      List<string> filesBeingOverwritten = new List<string>();
      string outputFileName = string.Empty;
      // Only names whose output already exists are collected, and only when overwriteOutputFile is
      // false, so with overwriting enabled the dialog below is never shown.
      foreach (string filename in filesToConvert)
      {
        // Only the extension changes, so "wddrun.WDD" becomes "wddrun.uff". It must use the same
        // rule as _DoConvert so that this check matches the files that are actually written.
        outputFileName = outputPath + "\\" + Path.ChangeExtension(filename, "uff");
        if (overwriteOutputFile == false && File.Exists(outputFileName))
        {
          filesBeingOverwritten.Add(filename);
        }
      }

      DialogResult result = DialogResult.None;
      if (filesBeingOverwritten.Count > 0)
      {
        result = MessageBox.Show("One or more UFF files with the same name already exist in the output directory.  Would you like to overwrite them?",
                                      "WDD Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
      }
      // Answering No aborts the whole batch, not just the clashing files; Yes, or no clash, goes
      // on to start the worker.
      if (result == DialogResult.No)
      {
        return;
      }

      // Removing a delegate that was never added is a no-op in C#, so unsubscribing first lets
      // DoConvert be called repeatedly on the same worker without each handler running several
      // times.
      m_ConvertBackgroundWorker.DoWork -= new DoWorkEventHandler(convertBackgroundWorker_DoWork);
      m_ConvertBackgroundWorker.ProgressChanged -= new ProgressChangedEventHandler(convertBackgroundWorker_ProgressChanged);
      m_ConvertBackgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(convertBackgroundWorker_RunWorkerCompleted);


      m_ConvertBackgroundWorker.DoWork += new DoWorkEventHandler(convertBackgroundWorker_DoWork);
      m_ConvertBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(convertBackgroundWorker_ProgressChanged);
      m_ConvertBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(convertBackgroundWorker_RunWorkerCompleted);

      m_ConvertBackgroundWorker.WorkerReportsProgress = true;
      m_ConvertBackgroundWorker.WorkerSupportsCancellation = true;


      // The whole request is stored in the shared m_WorkerParams and passed as the worker
      // argument, so a later DoConvert call overwrites these fields.
      m_WorkerParams.inputPath = inputPath;
      m_WorkerParams.outputPath = outputPath;
      m_WorkerParams.filesToConvert = filesToConvert;
      m_WorkerParams.selectedFileFormat = selectedFileFormat;
      m_WorkerParams.m_OverwriteOutputFile = overwriteOutputFile;
      m_WorkerParams.selectedChannelIndices = selectedChannelIndices;
      m_WorkerParams.dataRange = dataRange;

      // The worker is started before the progress dialog is created, so its first ProgressChanged
      // events may arrive before m_ProgressBarDialog is set.
      m_ConvertBackgroundWorker.RunWorkerAsync(m_WorkerParams);
      m_ProgressBarDialog = new ProgressBarDialog();
      m_ProgressBarDialog.Show();
    }

    public override void _DoConvert(String inputPath,
                                List<String> filesToConvert,
                                List<int> selectedChannelIndices,
                                DataRange dataRange,
                                String outputPath,
                                FileFormat selectedFileFormat,
                                bool overwriteOutputFile)
    {
      UffPanel uffPanel = FileFormatPanelManager.Instance.CurrentPanel as UffPanel;
      bool isUffBinary = (selectedFileFormat == FileFormat.UFF58b);

      // Counters are reset per batch; m_NumberOfFilesToBeConverted caps how far ConvertSingleFile
      // may raise m_NumberOfFilesConverted.
      m_NumberOfFilesConverted = 0;
      m_NumberOfFilesToBeConverted = filesToConvert.Count;
      foreach (string filename in filesToConvert)
      {
        //---Check to see if file being cancelled---//
        if (m_CancelConversion == true)
        {
        	// A cancel stops before the next file, leaving files already written in place.
        	return;
        }
        m_CurrentFile = filename;
        string wddFilePath = inputPath + "\\" + filename;
        string uffFilePath = outputPath + "\\" + Path.ChangeExtension(filename, "uff");

        //--------Convert Single File-------//
        ConvertSingleFile(wddFilePath, uffFilePath, selectedChannelIndices, dataRange, isUffBinary, overwriteOutputFile, uffPanel);
      }
    }

    private void ConvertSingleFile(string wddFilePath, 
                                   string uffFilePath,
                                   List<int> selectedChannelIndices, 
                                   DataRange dataRange,
                                   bool isUffBinary,
                                   bool overwriteOutputFile,
                                   UffPanel uffPanel)
    {
      // Both handles start null so the finally block closes only the files that were actually
      // created, even when an earlier step throws.
      WddFile wddFile = null;
      UffFile uffFile = null;
      try
      {
        //-----Create/Open wddFile and read the header information-----//
        wddFile = new WddFile(wddFilePath);
        wddFile.OpenFile();

        //---Get list of channel indexes-----//
        Object[] channels = wddFile.Channels;
        // The parameter is a local copy of the reference, so this default is rebuilt from each
        // file's own channel count and the caller's null stays null for the next file.
        if(selectedChannelIndices == null)
        {
          selectedChannelIndices = new List<int>();
          for (int i = 0; i < channels.Length; i++)
          {
            selectedChannelIndices.Add(i);
          }
        }

        //---Check if the data range is null----//
        if (dataRange == null)
        {
          // With no range the whole file is taken: for 5000 samples per channel this gives
          // numberOfSamples 5000, start 0, end 4999.
          dataRange = new DataRange();
          dataRange.numberOfSamples = wddFile.NumberOfSamplesPerChannel;
          dataRange.start = 0;
          dataRange.end = wddFile.NumberOfSamplesPerChannel - 1;
        }
        long numberOfSamplesInWddPerChannel = (int)dataRange.numberOfSamples;
        // The grand total over all selected channels is the denominator for progress; with 3
        // channels of 1000 samples it is 3000, and totalSamplesWritten starts again at 0 for every
        // file.
        long totalSamples = numberOfSamplesInWddPerChannel * selectedChannelIndices.Count;
        long totalSamplesWritten = 0;


        // This string becomes the third ID line of every channel header; the month abbreviation
        // follows the current culture because no culture is given.
        string startTime = wddFile.StartTime.ToString("dd-MMM-yy HH:mm:ss");
        // The stream position right after OpenFile marks where sample data begins, and every
        // channel seeks relative to it.
        m_WddDataStartPosition = wddFile.FilePosition;


        //-----Create/Open UffFile start writing file header-----//
        uffFile = new UffFile(uffFilePath);
        uffFile.OpenFile();

        //---Check if data precision setting (Double vs Single)---//
        EDataPrecision dataPrecision = uffPanel.DataPrecision;


        for(int i = 0; i < selectedChannelIndices.Count; i++)
        {
          // The header entries for the channel are read by the keys "number", "name", "type" and
          // "unit"; a missing key throws and ends this file through the catch block.
          Dictionary<String, Object> channel = (Dictionary<String, Object>)channels[selectedChannelIndices[i]];
          //---Write UFF file format header information---//
          long position = dataRange.start * wddFile.Channels.Length * 8;
          wddFile.FilePosition = m_WddDataStartPosition + position;  //Set data stream start position in used wddfile
          WriteDataFormatHeader(uffFile, numberOfSamplesInWddPerChannel, dataPrecision, isUffBinary);

          //-----Create Channel Header Block Writer--------//
          int channelNumber = (int)channel["number"];
          double samplesPerSecond = wddFile.ActualScanRate;
          string description = channel["name"].ToString();
          string filename = "Job: " + wddFile.JobName;
          long numberOfSamplesInUffPerChannel = dataRange.numberOfSamples;
          ResponseDirection responseDirection = ResponseDirection.Scalar;
          // Directions are matched by position in the selected list, not by channel number;
          // channels beyond the panel's list fall back to Scalar.
          if(i < uffPanel.ResponseDirectionList.Count)
          {
            responseDirection = uffPanel.ResponseDirectionList[i];
          }
          SpecificDataType ordinateDataType = SpecificDataType.Unknown;
          string ordinateAxisLabeling = string.Empty;
          // Only the exact type string "thermocouple" gives a temperature ordinate; every other
          // type is written as general data labelled Voltage.
          if(channel["type"].ToString() == "thermocouple")
          {
            ordinateDataType = SpecificDataType.Temperature;
            ordinateAxisLabeling = "Temperature";
          }
          else
          {
            ordinateDataType = SpecificDataType.General;
            ordinateAxisLabeling = "Voltage";
          }

          string ordinateAxisUnits = channel["unit"].ToString();

          UffChannelInformation channelInfo = 
            new UffChannelInformation("Time Waveform",
                                      "NONE",
                                      startTime.ToString(),
                                      description,
                                      filename,
                                      channelNumber,
                                      responseDirection,
                                      samplesPerSecond,
                                      dataPrecision,
                                      numberOfSamplesInUffPerChannel,
                                      ordinateDataType,
                                      ordinateAxisLabeling,
                                      ordinateAxisUnits);

          //---Write UFF file channelheader---//          
          WriteChannelHeader(wddFile, uffFile, channelInfo); 

          //----------Write UFF file channel data information---//
          ConvertChannelData(isUffBinary,
                             dataPrecision,
                             numberOfSamplesInUffPerChannel,
                             totalSamples,
                             ref totalSamplesWritten,
                             selectedChannelIndices[i],
                             wddFile,
                             uffFile);

          //---Add terminating header blank line---//
          if(isUffBinary)
          {
            // Binary records get an extra empty line after the data before the closing -1
            // delimiter.
            uffFile.WriteString((String)((string)"" + "\r\n"));
          }
          // "    -1" ends this channel's dataset, so the file is a chain of -1 … -1 records, one
          // per channel, and it is written even after a cancel inside ConvertChannelData.
          uffFile.WriteString((String)(string.Format("{0,6}", -1) + "\r\n"));

          //---Check if canceling conversion---//
          if(m_CancelConversion == true)
          {
            break;
          }
        }

        //---increment files converted---//
        if(m_CancelConversion == false && m_NumberOfFilesConverted < m_NumberOfFilesToBeConverted)
        {
          m_NumberOfFilesConverted++;
        }
      }
      catch (Exception ex)
      {
        // Any failure is shown and swallowed, so _DoConvert moves on to the next file; output
        // already written stays on disk.
        MessageBox.Show(ex.Message, "System Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      finally
      {
        // Closing in finally releases both files whether the channel loop finished, broke for a
        // cancel or threw.
        if ( uffFile != null )
        {
          uffFile.CloseFile();
        }
        if ( wddFile != null )
        {
          wddFile.CloseFile();
        }
      }
    }

    private void WriteDataFormatHeader(UffFile uffFile, long numberOfSamplesInWddFile, EDataPrecision dataPrecision, bool isUffBinary)
    {
      string uffFileHeader = string.Empty;

      //---Write start delimiter---//
      uffFileHeader = string.Format("{0,6}", -1);
      uffFile.WriteString((String)(uffFileHeader + "\r\n"));

      //---Write the record type---//
      uffFileHeader = string.Format("{0,6}", (int)58);
      // For binary output the format fields are appended to the same line as the type, e.g. "
      // 58b     1     2          11        8000     0     0           0           0" for 1000
      // double samples; ASCII output keeps just "    58".
      if(isUffBinary == true)
      {
        CreateFormat58bInfo(ref uffFileHeader, numberOfSamplesInWddFile, dataPrecision);
      }
      uffFile.WriteString((String)(uffFileHeader + "\r\n"));
    }


    private void CreateFormat58bInfo(ref string uffFileHeader, long numberOfSamplesInWddFile, EDataPrecision dataPrecision)
    {
      // The "b" must follow 58 directly, with no space, and each later field has a fixed
      // right-aligned width of 6 or 12 columns.
      uffFileHeader += "b";

      //---Write Type---//
      uffFileHeader += string.Format("{0,6}", (int)1);

      //---Write Floating Point Type---//
      uffFileHeader += string.Format("{0,6}", (int)2);

      //---Write Scale Factor---//
      uffFileHeader += string.Format("{0,12}", (int)11);

      //---Write Data Length---//
      uint dataLength = 0;
      if(dataPrecision == EDataPrecision.Double)
      {
        // Binary data length in bytes: Double precision writes 8-byte doubles and Single 4-byte
        // floats, so 1000 samples give 8000 or 4000. The uint casts wrap above 4 GB of data.
        dataLength = (uint)numberOfSamplesInWddFile * 8;
      }
      else
      {
        dataLength = (uint)numberOfSamplesInWddFile * 4;      
      }
      uffFileHeader += string.Format("{0,12}", (uint)dataLength);

      //----Write Rest of block--//
      uffFileHeader += string.Format("{0,6}", (int)0);
      uffFileHeader += string.Format("{0,6}", (int)0);
      uffFileHeader += string.Format("{0,12}", (int)0);
      uffFileHeader += string.Format("{0,12}", (int)0);      
    }

    /// <summary>
    /// Writes the header lines that follow the type line: five ID lines, the node and direction
    /// line, the data characteristics line, then the abscissa, ordinate and two further axis lines,
    /// each made of fixed-width fields.
    /// </summary>
    private void WriteChannelHeader(WddFile wddFile, UffFile uffFile, UffChannelInformation uffHeaderInformation)
    {
      //---Create UFF Channle Header Lines---//
      string uffFileHeader = string.Empty;
      // The type code below comes from the panel's current DataPrecision, which is the same
      // setting ConvertSingleFile used for the data, so header and values agree only while it does
      // not change during conversion.
      UffPanel uffPanel = FileFormatPanelManager.Instance.CurrentPanel as UffPanel;

      //---Write Header ID lines---//
      uffFileHeader = uffHeaderInformation.m_ID1 + "\r\n";
      uffFileHeader = uffFileHeader + uffHeaderInformation.m_ID2 + "\r\n";
      uffFileHeader = uffFileHeader + uffHeaderInformation.m_ID3 + "\r\n";
      uffFileHeader = uffFileHeader + uffHeaderInformation.m_ID4 + "\r\n";
      // Each ID is written as it stands, one per line; a null ID gives an empty line.
      uffFileHeader += uffHeaderInformation.m_ID5;

      uffFile.WriteString((String)(uffFileHeader + "\r\n"));

      //---Write Data Set Type---//
      uffFileHeader = string.Format("{0,5}", (int)1);
      uffFileHeader += string.Format("{0,10}", (int)0);
      uffFileHeader += string.Format("{0,5}", (int)0);
      uffFileHeader += string.Format("{0,10}", (int)0);
      uffFileHeader = uffFileHeader + " " + string.Format("{0,-10}", "NONE");
      // The channel's number from the WDD header is written as the response node, and the
      // direction enum's integer value follows it in four columns.
      uffFileHeader += string.Format("{0,10}", uffHeaderInformation.m_ResponseNode);
      uffFileHeader += string.Format("{0,4}", (int)uffHeaderInformation.m_ResponseDirection);
      uffFileHeader = uffFileHeader + " " + string.Format("{0,-10}", "NONE");
      uffFileHeader += string.Format("{0,10}", (int)0);
      uffFileHeader += string.Format("{0,4}", (int)0);
      uffFile.WriteString((String)(uffFileHeader + "\r\n"));

      //---Write Data Characteristic Definition---//
      int numberOfBytesPerValue;
      if(uffPanel.DataPrecision == EDataPrecision.Double)
      {
        // UFF58's ordinate data type code: 4 for real double precision (8-byte doubles), 2 for
        // real single precision (4-byte floats).
        numberOfBytesPerValue = 4; 
      }
      else
      {
        numberOfBytesPerValue = 2;  
      }
      uffFileHeader = string.Format("{0,10}", numberOfBytesPerValue);
      // The value count written here is the per-channel sample count, not a byte length.
      uffFileHeader += string.Format("{0,10}", uffHeaderInformation.m_DataLength);
      uffFileHeader += string.Format("{0,10}", (int)1);

      // m_StartIdx is always 0 here, so the first abscissa value is 0.00000E+000; a sample rate of
      // 0 would instead give NaN here and Infinity for deltaX.
      double firstElement = uffHeaderInformation.m_StartIdx / uffHeaderInformation.m_SampleRate;
      uffFileHeader = uffFileHeader + " " + firstElement.ToString("E5", CultureInfo.InvariantCulture);

      // The abscissa step is the sample period, e.g. 1000 samples per second gives 1.00000E-003;
      // InvariantCulture keeps '.' as the decimal point on any locale.
      double deltaX = (double) 1 / uffHeaderInformation.m_SampleRate;
      uffFileHeader = uffFileHeader + " " + deltaX.ToString("E5", CultureInfo.InvariantCulture);     //Delta   s

      double zOffset = 0;
      uffFileHeader = uffFileHeader + " " + zOffset.ToString("E5", CultureInfo.InvariantCulture);
      
      uffFile.WriteString((String)(uffFileHeader + "\r\n"));

      //---Write X Axis Labeling Block---//
      uffFileHeader = string.Format("{0,10}", (int)uffHeaderInformation.m_AbscissaDataType);
      uffFileHeader += string.Format("{0,5}", (int)0);
      uffFileHeader += string.Format("{0,5}", (int)0);
      uffFileHeader += string.Format("{0,5}", (int)0);

      uffFileHeader = uffFileHeader + " " + string.Format("{0,-20}", uffHeaderInformation.m_AbscissaAxisLabel);
      uffFileHeader = uffFileHeader + " " + string.Format("{0,-20}", uffHeaderInformation.m_AbscissaUnits);
      uffFile.WriteString((String)(uffFileHeader + "\r\n"));

      //---Write Y Axis Labeling Block---//
      uffFileHeader = string.Format("{0,10}", (int)uffHeaderInformation.m_OrdinateDataType);
      uffFileHeader += string.Format("{0,5}", (int)0);
      uffFileHeader += string.Format("{0,5}", (int)0);
      uffFileHeader += string.Format("{0,5}", (int)0);

      uffFileHeader = uffFileHeader + " " + string.Format("{0,-20}", uffHeaderInformation.m_OrdinateAxisLabel);
      uffFileHeader = uffFileHeader + " " + string.Format("{0,-20}", uffHeaderInformation.m_OrdinateUnits);
      uffFile.WriteString((String)(uffFileHeader + "\r\n"));

      //---Write Z Axis Labeling Block---//
      uffFileHeader = string.Format("{0,10}", (int)0);
      uffFileHeader += string.Format("{0,5}", (int)0);
      uffFileHeader += string.Format("{0,5}", (int)0);
      uffFileHeader += string.Format("{0,5}", (int)0);

      uffFileHeader = uffFileHeader + " " + string.Format("{0,-20}", "NONE");
      uffFileHeader = uffFileHeader + " " + string.Format("{0,-20}", "NONE");
      uffFile.WriteString((String)(uffFileHeader + "\r\n"));


      //---Write Z Axis Values Block---//
      uffFileHeader = string.Format("{0,10}", (int)0);
      uffFileHeader += string.Format("{0,5}", (int)0);
      uffFileHeader += string.Format("{0,5}", (int)0);
      uffFileHeader += string.Format("{0,5}", (int)0);

      uffFileHeader = uffFileHeader + " " + string.Format("{0,-20}", "NONE");
      uffFileHeader = uffFileHeader + " " + string.Format("{0,-20}", "NONE");
      uffFile.WriteString((String)(uffFileHeader + "\r\n"));
    }

    /// <summary>
    /// Streams one channel from the WDD file into the open record; the file position must already
    /// point at the start of the range because every chunk is read sequentially from there.
    /// </summary>
    private void ConvertChannelData(bool isUffBinary,
                                    EDataPrecision dataPrecision,
                                    long samplesPerChannel, 
                                    long totalNumberOfSamples, 
                                    ref long totalSamplesWritten,
                                    int channelIdx,
                                    WddFile wddFile, 
                                    UffFile uffFile)
    {
      //---Loop through increments of data---//
      long dataLoop = 0;
      int channelCount = wddFile.ChannelCount;
      int samplesPerSecond = 0;
      // The loop advances only through the ref dataLoop passed to WriteData, so it ends only as
      // that call moves dataLoop up toward samplesPerChannel.
      while (dataLoop < samplesPerChannel)
      {
        //---Read some data---//
        int incrementToRead = (int)Math.Min(1000000L, samplesPerChannel - dataLoop);
        // Each read returns every channel interleaved, so the buffer is incrementToRead ×
        // channelCount values even though only one channel is written.
        double[] dAllChannelData = wddFile.ReadData(incrementToRead * channelCount);

        if (dataPrecision == EDataPrecision.Double)
        {
          //---Deinterlace data---//
          double[,] dOneChannelData = null;
          DeinterlaceData(dAllChannelData, channelCount, incrementToRead, ref dOneChannelData);

          //---Write data in channel chunks---//
          uffFile.WriteData(isUffBinary, dOneChannelData, channelIdx, incrementToRead, samplesPerChannel, ref dataLoop);
        }
        else
        {
          // Single precision narrows the values to float so WriteData writes 4-byte values,
          // matching the length set in CreateFormat58bInfo.
          float[,] dOneChannelData = null;
          DeinterlaceData(dAllChannelData, channelCount, incrementToRead, ref dOneChannelData);

          //---Write data in channel chunks---//
          uffFile.WriteData(isUffBinary, dOneChannelData, channelIdx, incrementToRead, samplesPerChannel, ref dataLoop);
        }
        
        //---Update the total samples currently written---//
        totalSamplesWritten += incrementToRead;

        //---Send progress---//
        samplesPerSecond = (int)(((double)totalSamplesWritten / (double)totalNumberOfSamples) * 100);
        m_ConvertBackgroundWorker.ReportProgress(samplesPerSecond);
        
        //---Check if canceling conversion---//
        if(m_CancelConversion == true)
        {
          // A Yes returns with this channel only partly written; ConvertSingleFile then closes the
          // record and leaves the channel loop because the flag is still set.
          DialogResult result = MessageBox.Show("Do you want to cancel the file conversion?", "Cance Conversion", 
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
          if(result == DialogResult.Yes)
          {
            return;
          }
          else
          {
            // Clearing the flag on No resumes this channel and also keeps the outer loops from
            // stopping.
            m_CancelConversion = false;
          }
        }
      }
    }

    /// <summary>
    /// Splits sample-major interleaved values into one row per channel: for 2 channels and 3
    /// samples, [a0,b0,a1,b1,a2,b2] becomes rows [a0,a1,a2] and [b0,b1,b2]; data1D must hold at
    /// least numberOfChannels × numberOfSamples values or indexing throws.
    /// </summary>
    private void DeinterlaceData(double[] data1D, 
                                 int numberOfChannels, 
                                 int numberOfSamples,
                                 ref double[,] data2D)
    {
      //---Create 2D Array---//
      data2D = new double[numberOfChannels, numberOfSamples];

      //---Deinterlace data---//
      int loopIndex = 0;
      for (int sampleIndex = 0; sampleIndex < numberOfSamples; sampleIndex++)
      {
        for (int channelIndex = 0; channelIndex < numberOfChannels; channelIndex++)
        {
          data2D[channelIndex, sampleIndex] = (double)data1D[loopIndex];
          ++loopIndex;
        }
      }
    }

    /// <summary>
    /// Float overload of the same deinterlacing, narrowing each value to single precision as it is
    /// copied.
    /// </summary>
    private void DeinterlaceData(double[] data1D,
                                 int numberOfChannels,
                                 int numberOfSamples,
                                 ref float[,] data2D)
    {
      //---Create 2D Array---//
      data2D = new float[numberOfChannels, numberOfSamples];

      //---Deinterlace data---//
      int loopIndex = 0;
      for (int sampleIndex = 0; sampleIndex < numberOfSamples; sampleIndex++)
      {
        for (int channelIndex = 0; channelIndex < numberOfChannels; channelIndex++)
        {
          data2D[channelIndex, sampleIndex] = (float)data1D[loopIndex];
          ++loopIndex;
        }
      }
    }
  }
}
