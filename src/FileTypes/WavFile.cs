/*
 * Writes interleaved 32-bit float frames, one value per selected channel, after a header the
 * caller supplies through WriteBytes. OpenFile creates or truncates the file through FileManager
 * and must run before any write method, since these use m_FileWriter directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Text;
using System.IO;

using WddFileConverter.FormatPanels;
using WddFileConverter.RangeControl;
using WddFileConverter.Singletons;

namespace WddFileConverter.FileTypes
{
    class WavFile
    {
        string m_FullPath;
        FileStream m_FileStream;
        BinaryWriter m_FileWriter;
        JavaScriptSerializer m_Serializer;

        public WavFile(string fullPath)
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
            int samplesPerChannel, List<int> selectedChannelIndices)
        {
            int k = 0;
            int m = 0;
            // The buffer is reused for every frame; each frame overwrites all of it, since m
            // restarts at 0.
            var samplesToWrite=new byte[selectedChannelIndices.Count*4];//每路1个采样点 32位  != WDD采样点字节数
            for (int i = 0; i < samplesPerChannel; i++)//i 采样点
            {
                m = 0;
                for (int j = 0; j < selectedChannelIndices.Count; j++)//j 通道号
                {
                    // Source data is interleaved by sample, so channel c of sample i sits at i *
                    // numberOfChannels + c; with 3 selected channels each frame is 12 bytes.
                    k = i * numberOfChannels + selectedChannelIndices[j];
                    // Each double is narrowed to float before conversion, and the bytes come in
                    // the machine's native order.
                    BitConverter.GetBytes((float)data[k]).CopyTo(samplesToWrite, m);
                    m += 4;//偏移递增4个字节
                  
                }
                m_FileWriter.Write(samplesToWrite);
                totalSamplesWritten += samplesPerChannel;
            }

        }
        //写入头部分
        public void WriteBytes(byte[] byteArray)
        {
            m_FileWriter.Write(byteArray);
        }
        //写入文本信息
        public void WriteString(String str)
        {
            var array = Encoding.ASCII.GetBytes(str);
            m_FileWriter.Write(array);
        }
    }
}
