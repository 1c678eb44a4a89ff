/*
 * Writes one channel's samples either as raw binary values or as fixed-width ASCII text. The
 * caller opens the file, which FileManager creates or truncates, then calls WriteData per block
 * with a running totalSamplesWritten passed by reference, then closes it. The double overload
 * writes 8-byte values, or text with 12 mantissa digits, four per line. The float overload writes
 * 4-byte values, or text with 5 digits, six per line. Text lines are broken on the running count,
 * not on the block, so one line can span two calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Web.Script.Serialization;

using WddFileConverter.Singletons;

namespace WddFileConverter.FileTypes
{
    public class UffFile
    {
        string m_FullPath;
        FileStream m_FileStream;
        BinaryWriter m_FileWriter;
        JavaScriptSerializer m_Serializer;

        public UffFile(string fullPath)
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

        /// <summary>
        /// data is indexed [channel, sample]; only row channelIdx is read, for its first
        /// numberOfSamples columns.
        /// </summary>
        public void WriteData(bool isUffBinary, double[,] data, int channelIdx, int numberOfSamples, long totalSamplesToWrite, ref long totalSamplesWritten)
        {
            var array = new byte[numberOfSamples * 8];
            int idx = 0;

            if (m_FileStream != null)
            {
                if (isUffBinary)
                {
                    for (int i = 0; i < numberOfSamples; i++)
                    {
                        // BitConverter gives the machine's native byte order; the whole block is
                        // gathered in one array and written in a single call.
                        var temp = BitConverter.GetBytes(data[channelIdx, i]);

                        temp.CopyTo(array, idx);
                        idx += 8;
                    }
                    m_FileWriter.Write(array);

                    totalSamplesWritten += numberOfSamples;
                }
                else
                {
                    string str = string.Empty;
                    for (int i = 0; i < numberOfSamples; i++)
                    {
                        // Non-negative values get a leading space in place of a minus sign, so
                        // every E12 value is 20 characters, e.g. " 1.500000000000E+000", and four
                        // fill 80 columns.
                        if (data[channelIdx, i] >= 0)
                            str += " " + data[channelIdx, i].ToString("E12", CultureInfo.InvariantCulture);
                        else
                            str += data[channelIdx, i].ToString("E12", CultureInfo.InvariantCulture);

                            totalSamplesWritten++;
                        // Breaking on the running total lets a line continue across calls: with 10
                        // samples per call, lines end at 4 and 8, samples 9 and 10 stay open, and
                        // the next call closes that line at 12.
                        if (totalSamplesWritten % 4 == 0)
                        {
                            WriteString(str + Environment.NewLine);
                            str = string.Empty;
                        }
                    }
                    if (str != string.Empty)
                    {
                        // A partial line gets its newline only once the last of
                        // totalSamplesToWrite samples has gone out; otherwise the next call
                        // appends to it.
                        if (totalSamplesToWrite == totalSamplesWritten)
                        {
                            WriteString(str + Environment.NewLine);
                        }
                        else
                        {
                            WriteString(str);
                        }
                    }
                }
            }
        }
        public void WriteData(bool isUffBinary, float[,] data, int channelIdx, int numberOfSamples, long totalSamplesToWrite, ref long totalSamplesWritten)
        {
            var array = new byte[numberOfSamples * 4];
            int idx = 0;

            if (m_FileStream != null)
            {
                if (isUffBinary)
                {
                    for (int i = 0; i < numberOfSamples; i++)
                    {
                        var temp = BitConverter.GetBytes(data[channelIdx, i]);

                        temp.CopyTo(array, idx);
                        idx += 4;
                    }
                    m_FileWriter.Write(array);

                    totalSamplesWritten += numberOfSamples;
                }
                else
                {
                    string str = string.Empty;
                    for (int i = 0; i < numberOfSamples; i++)
                    {
                        // With the leading space each E5 value takes 13 characters, so six fill 78
                        // columns.
                        if (data[channelIdx, i] >= 0)
                            str += " " + data[channelIdx, i].ToString("E5", CultureInfo.InvariantCulture);
                        else
                            str += data[channelIdx, i].ToString("E5", CultureInfo.InvariantCulture);

                        totalSamplesWritten++;
                        // Six values per line, counted on the running total as in the double
                        // overload.
                        if (totalSamplesWritten % 6 == 0)
                        {
                            WriteString(str + Environment.NewLine);
                            str = string.Empty;
                        }
                    }
                    if (str != string.Empty)
                    {
                        if (totalSamplesToWrite == totalSamplesWritten)
                        {
                            WriteString(str + Environment.NewLine);
                        }
                        else
                        {
                            WriteString(str);
                        }
                    }
                }
            }
        }
        public void WriteString(String str)
        {
            // BinaryWriter.Write(byte[]) writes the raw array with no length prefix, so the text
            // lands in the file as is.
            var array = Encoding.ASCII.GetBytes(str);
            m_FileWriter.Write(array);
        }
    }
}
