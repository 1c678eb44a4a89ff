/*
 * Writes sample data as delimited text rows. The caller opens the file through FileManager, which
 * creates or truncates it, then calls WriteData once per block of interleaved samples, then closes
 * it. WriteData picks the column separator, decimal mark and timestamp format from its enum
 * arguments. It builds each row from an optional sample number, an optional timestamp and one
 * value per selected channel. Every row goes out through WriteString as ASCII bytes, so OpenFile
 * must run before either write method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Globalization;
using System.Text;
using System.IO;

using WddFileConverter.FormatPanels;
using WddFileConverter.RangeControl;
using WddFileConverter.Singletons;

namespace WddFileConverter.FileTypes
{
    class CsvFile
    {
        string m_FullPath;
        FileStream m_FileStream;
        /// <summary>
        /// Set together with m_FileStream in OpenFile; WriteString uses it directly, so calling it
        /// before OpenFile throws.
        /// </summary>
        BinaryWriter m_FileWriter;
        JavaScriptSerializer m_Serializer;

        public CsvFile(string fullPath)
        {
            m_FullPath = fullPath;
            m_Serializer = new JavaScriptSerializer();
        }
        public void OpenFile()
        {
            m_FileStream = FileManager.Instance.OpenFile(m_FullPath, FileMode.Create);
            m_FileWriter = new BinaryWriter(m_FileStream);
        }
        public void CloseFile()
        {
            if (m_FileStream != null)
            {
                FileManager.Instance.CloseFile(m_FileStream);
            }
        }

        public void WriteData(DateTime startTime, long startIndex, double[] data, int numberOfChannels, int totalSamplesWritten,
            int samplesPerChannel, List<int> selectedChannelIndices, bool includeSampleNumber, bool includeTimestamp, 
            int timestampPrecision, int decimals, EDecimalFormat decimalFormat, ESeparator separator, ETimeFormat timeFormat, EHourFormat hourFormat, 
            double scanRate)
        {
            int k = 0;
            string outputString = string.Empty;
            string separatorString = string.Empty;
            // Fixed-point format for channel values: decimals 3 gives "F3", so 1.5 prints as
            // "1.500".
            string decimalFormatStr = "F" + decimals.ToString();
            string decimalSeparatorString = string.Empty;
            string timeFormatStr = string.Empty;
            string numberFormatStr = string.Empty;
            string relativeTimePrecisionStr = "0.";
            TimeSpan scanPeriod = new TimeSpan(1);

            scanPeriod = new TimeSpan((long)(1 / scanRate * 1000 * 10000));

            if (m_FileStream != null)
            {
                // An enum value not listed here leaves the separator empty, so the fields run
                // together.
                switch (separator)
                {
                    case ESeparator.Comma:
                        separatorString = ",";
                        break;
                    case ESeparator.Semicolon:
                        separatorString = ";";
                        break;
                    case ESeparator.Tab:
                        separatorString = "\t";
                        break;
                    default:
                        break;
                }
                switch (decimalFormat)
                {
                    case EDecimalFormat.Comma:
                        decimalSeparatorString = ",";
                        break;
                    case EDecimalFormat.Dot:
                        decimalSeparatorString = ".";
                        break;
                    default:
                        break;
                }
                // Builds the fraction-digit parts for both time formats: timestampPrecision 3
                // gives "fff" for absolute times and "0.000" for relative seconds.
                for(int i =0; i < timestampPrecision; i++)
                {
                    numberFormatStr += "f";
                    relativeTimePrecisionStr += "0";
                }
                switch (timeFormat)
                {
                    case ETimeFormat.Absolute:
                        // The 12-hour form uses hh and appends the AM/PM designator tt after the
                        // fraction.
                        if (hourFormat == EHourFormat.Hour12)
                            timeFormatStr = "yyyy-MM-dd hh:mm:ss." + numberFormatStr + " tt";
                        else
                            timeFormatStr = "yyyy-MM-dd HH:mm:ss." + numberFormatStr;
                        break;
                    case ETimeFormat.Relative:
                        timeFormatStr = relativeTimePrecisionStr;
                        break;
                    default:
                        break;
                }
                timeFormatStr.Replace(".", decimalSeparatorString);
                for (int i = 0; i < samplesPerChannel; i++)
                {
                    // j is the sample's index in the whole recording, used for both the sample
                    // number and the timestamp: startIndex 100, totalSamplesWritten 2000 and i 5
                    // give 2105.
                    long j = startIndex + totalSamplesWritten + i;
                    outputString = string.Empty;
                    if (includeSampleNumber)
                    {
                        outputString += j.ToString() + separatorString;
                    }
                    if (includeTimestamp)
                    {
                        if (timeFormat == ETimeFormat.Absolute)
                        {

                            // Seconds since start are j / scanRate rounded to timestampPrecision
                            // places, then scaled by 10,000,000 to ticks: j 2105 at scanRate 1000
                            // gives 2.105 s, or 21,050,000 ticks, added to startTime.
                            var relativeTimeSpan = new TimeSpan((long)(Math.Round(j / scanRate, timestampPrecision)*1000*10000));
                            // DateTime formatting here uses the current culture; the dot in the
                            // format is then swapped for the chosen decimal mark.
                            outputString += ((startTime + relativeTimeSpan).ToString(timeFormatStr).Replace(".", decimalSeparatorString) + separatorString);
                        }
                        else
                        {
                            // Relative timestamps are plain seconds formatted with the invariant
                            // culture, so the decimal point is a dot before the swap.
                            outputString += ((Math.Round(j / scanRate, timestampPrecision)).ToString(timeFormatStr, CultureInfo.InvariantCulture).Replace(".", decimalSeparatorString) + separatorString);
                        }
                    }
                    for (int m = 0; m < selectedChannelIndices.Count; m++)
                    {
                        // Data is interleaved by sample: with 4 channels, channel 1 of sample 2
                        // sits at 2*4+1 = 9.
                        k = i * numberOfChannels + selectedChannelIndices[m];
                        outputString += (data[k++].ToString(decimalFormatStr, CultureInfo.InvariantCulture).Replace(".", decimalSeparatorString) + separatorString);
                    }
                    // Each field, the last one included, ends with the separator, so every row has
                    // a trailing separator before the newline.
                    WriteString(outputString + Environment.NewLine);
                }
            }
        }
        public void WriteString(String str)
        {
            // ASCII encoding turns any non-ASCII character, such as one in a culture's AM/PM
            // designator, into '?'.
            var array = Encoding.ASCII.GetBytes(str);
            m_FileWriter.Write(array);
        }
    }
}
