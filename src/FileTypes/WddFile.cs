/*
 * Reads a WDD recording laid out as a fixed binary header, then a UTF-8 JSON header whose byte
 * length is the last field of the binary header, then interleaved double samples. OpenFile must
 * run before any property that touches the reader or the JSON. It reads both headers in that order
 * and leaves the stream at the first sample, a position callers can save through FilePosition and
 * return to later. The properties then expose header fields, JSON values such as the channel list
 * and job name, and a start time converted to the machine's local zone.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Collections.ObjectModel;
using WddFileConverter.Singletons;
using System.IO;

namespace WddFileConverter.FileTypes
{
    using JSONObject = Dictionary<string, object>;

    class WddFile
    {
        private String m_FullPath = String.Empty;
        private FileStream m_FileStream; 
        private BinaryReader m_FileReader;
        private JSONObject m_JsonHeader;
        private ReadOnlyCollection<TimeZoneInfo> m_TimeZones;
        private JavaScriptSerializer m_Serializer; 
        
        /// <summary>
        /// Filled by OpenFile. Until then every numeric field is zero and both arrays are null.
        /// </summary>
        public WddFileHeader m_WddFileHeader; 

        /// <summary>
        /// The field order matches the order in which ReadFileHeader pulls the values off the
        /// stream.
        /// </summary>
        public struct WddFileHeader
        {
            public int m_Version;
            public int m_HeaderSize;
            public int m_ChannelCount;
            public double m_ActualScanRate;
            public Int64 m_StartTimeSeconds; 
            public int m_TimezoneOffset;
            public char[] m_TimezoneAbbreviation;
            public byte[] m_Reserved;
            public int m_JsonHeaderSize; 

            /// <summary>
            /// The arrays are pre-sized here. ReadFileHeader replaces the abbreviation array, and
            /// replaces the reserved array only for version 2 and later, so version 1 keeps 512
            /// zero bytes.
            /// </summary>
            public WddFileHeader(int tzAbbreviationSize, int reserveredSize)
            {
                m_Version = 0;
                m_HeaderSize = 0;
                m_ChannelCount = 0;
                m_ActualScanRate = 0;
                m_StartTimeSeconds = 0;
                m_TimezoneOffset = 0;
                m_TimezoneAbbreviation = new char[tzAbbreviationSize];
                m_Reserved = new byte[reserveredSize];
                m_JsonHeaderSize = 0;
           }
        }
        
        public WddFile(String fullPath)
        {
            m_FullPath = fullPath;
            // The system zone list is fetched once per file so each StartTime call can search it
            // without querying again.
            m_TimeZones = TimeZoneInfo.GetSystemTimeZones();
            m_Serializer = new JavaScriptSerializer();
        }

        public void OpenFile()
        {
            m_FileStream = FileManager.Instance.OpenFile(m_FullPath, FileMode.Open);
            m_FileReader = new BinaryReader(m_FileStream);
            // The binary header must be read first because it supplies the JSON length. After both
            // reads the stream sits exactly at the first sample.
            m_WddFileHeader = ReadFileHeader();
            m_JsonHeader = ReadJsonHeader(m_WddFileHeader.m_JsonHeaderSize);
        }

        public void CloseFile()
        {
            if (m_FileStream != null)
                FileManager.Instance.CloseFile(m_FileStream); 
        }

        /// <summary>
        /// BinaryReader reads little-endian values in a fixed sequence: three int32, a double, an
        /// int64, an int32 offset, 16 characters, an optional 512-byte block, and then the int32
        /// JSON length.
        /// </summary>
        private WddFileHeader ReadFileHeader()
        {
            WddFileHeader wddFileHeader = new WddFileHeader(16, 512);
            int version = m_FileReader.ReadInt32();

            wddFileHeader.m_Version = version; 
            wddFileHeader.m_HeaderSize = m_FileReader.ReadInt32();
            wddFileHeader.m_ChannelCount = m_FileReader.ReadInt32();
            // The scan rate is rounded to six decimals, so 1000.0000004 becomes 1000.0.
            wddFileHeader.m_ActualScanRate = Math.Round(m_FileReader.ReadDouble(), 6);
            wddFileHeader.m_StartTimeSeconds = m_FileReader.ReadInt64();
            wddFileHeader.m_TimezoneOffset = m_FileReader.ReadInt32();

            // ReadChars counts characters in the reader's default UTF-8 encoding, not bytes. For
            // ASCII text the two are the same: 16 bytes.
            wddFileHeader.m_TimezoneAbbreviation = m_FileReader.ReadChars(16);


            // The 512-byte reserved block is present only when the version is above 1. Version 1
            // files go straight to the JSON length.
            if (version > 1)
                wddFileHeader.m_Reserved = m_FileReader.ReadBytes(512);

            wddFileHeader.m_JsonHeaderSize = m_FileReader.ReadInt32();

            return wddFileHeader; 
        }

        private JSONObject ReadJsonHeader(int jsonHeaderSize)
        {
            byte[] bytes = new byte[jsonHeaderSize];
            bytes = m_FileReader.ReadBytes(jsonHeaderSize);
            String jsonString = System.Text.Encoding.UTF8.GetString(bytes);
            // The cast requires the top-level JSON to be an object. JavaScriptSerializer returns
            // objects as Dictionary<string, object>, and any other shape fails with an
            // InvalidCastException.
            JSONObject jObj = (JSONObject)m_Serializer.DeserializeObject(jsonString);
            return jObj;
        }

        /// <summary>
        /// If fewer bytes remain than requested, only whole doubles are decoded and the rest of the
        /// array stays 0.0. For example, asking for 4 samples with 20 bytes left decodes 2 samples.
        /// </summary>
        public double[] ReadData(int samplesToRead)
        {
            byte[] data = m_FileReader.ReadBytes(samplesToRead * sizeof(double));
            double[] doubleData = new double[samplesToRead];
            
            int i = 0;          // byte array index
       
            // Integer division drops a trailing partial double.
            int numberOfSamples = data.Length / sizeof(double);

            for (int s = 0; s < numberOfSamples; s++)
            {
                int byteIndex = i++ * sizeof(double);
                doubleData[s] = BitConverter.ToDouble(data, byteIndex);
            }

            return doubleData; 
        }

        public long FilePosition
        {
            get { return m_FileReader.BaseStream.Position; }
            set { m_FileReader.BaseStream.Position = value; }
        }

        public long FileSize
        {
            get { return this.m_FileReader.BaseStream.Length; }
        }

        public long NumberOfSamplesInFile
        {
            // Counts the doubles from the current position to the end. It equals the whole data
            // section only while the position is at the data start, as it is right after OpenFile.
            get { return (UInt32)((this.FileSize - this.FilePosition) / sizeof(Double)); }
        }

        public long NumberOfSamplesPerChannel
        {
            // Divides by the JSON channel count: 3000 doubles over 3 channels gives 1000. An empty
            // channel array would throw a DivideByZeroException.
            get { return this.NumberOfSamplesInFile / this.Channels.Length; }
        }
        
        public Int64 StartTimeSeconds
        {
            get { return m_WddFileHeader.m_StartTimeSeconds; }
        }

        public DateTime StartTime
        {
            get 
            {
                // The header offset is in seconds. Multiplying by 1000 ticks-per-millisecond gives
                // ticks per second.
                TimeSpan timezoneOffSet = new TimeSpan(m_WddFileHeader.m_TimezoneOffset * 1000 * TimeSpan.TicksPerMillisecond);
                // Adds the offset to the Unix-epoch seconds, giving wall-clock time in the
                // header's zone. An hour is added when the machine's local rules put that moment
                // in daylight saving.
                DateTime startTime1970 = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(StartTimeSeconds + m_WddFileHeader.m_TimezoneOffset);
                if (startTime1970.IsDaylightSavingTime())
                    startTime1970 = startTime1970.AddHours(1.0);

                // A zone of the header's own offset stands in when no system zone has it.
                TimeZoneInfo targetTimeZone = TimeZoneInfo.CreateCustomTimeZone("WDD", timezoneOffSet, "WDD", "WDD");
                // The first system zone whose base offset equals the header offset wins. Its
                // daylight rules then apply during ConvertTime.
                foreach (TimeZoneInfo timeZone in m_TimeZones)
                {
                    if (timeZone.BaseUtcOffset.Equals(timezoneOffSet))
                    {
                        targetTimeZone = timeZone;                       
                        break;
                    }
                }

                // Converts from the chosen zone to the machine's local zone.
                DateTime localtime = TimeZoneInfo.ConvertTime(startTime1970, targetTimeZone, TimeZoneInfo.Local);

                return localtime; 
            }
        }

        public double ActualScanRate
        {
            get { return m_WddFileHeader.m_ActualScanRate; }
        }

        public int ChannelCount
        {
            get { return m_WddFileHeader.m_ChannelCount; }
        }

        public JSONObject JobDescriptor
        {
            // Like the properties below, this throws KeyNotFoundException when the key is absent
            // from the JSON.
            get { return (JSONObject)m_JsonHeader["jobDescriptor"]; }
        }

        public int ProductID
        {
            get
            {
                JSONObject jobDescriptor = (JSONObject)m_JsonHeader["jobDescriptor"];
                return (int)jobDescriptor["productId"];
            }
        }
        public String DeviceName
        {
            get
            {
                JSONObject systemInfo = (JSONObject)m_JsonHeader["systemInfo"];
                return (string)systemInfo["name"];
            }
        }
        
        /// <summary>
        /// Each element is a per-channel dictionary. The array length is the interleave stride used
        /// when seeking into the samples.
        /// </summary>
        public Object[] Channels
        {
            get 
            {
                JSONObject jobDescriptor = (JSONObject)m_JsonHeader["jobDescriptor"];
                object[] channels = (object[])jobDescriptor["channels"];
                return channels; 
            }
        }

        public String JobName
        {
            get
            {
                JSONObject jobDescriptor = (JSONObject)m_JsonHeader["jobDescriptor"];
                // ToString lets a non-string name in the JSON still come back as text.
                return jobDescriptor["name"].ToString(); 
            }
        }
    }
}
