/*
 * Builds one converter per file format when the shared instance is first read, then hands them out
 * by format.
 */
using System;
using System.Collections.Generic;
using WddFileConverter.FormatConverters;

namespace WddFileConverter.Singletons
{
	class ConverterManager
	{
		private static ConverterManager instance;

		private ConverterManager()
		{
			CreateConverters();
		}

		public static ConverterManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ConverterManager();
				}
				return instance;
			}
		}


		private List<Converter> m_Converters = new List<Converter>();

		public void CreateConverters()
		{
			Array fileFormats = Enum.GetValues(typeof(FileFormat));
			// Enum.GetValues returns the values in ascending numeric order, so list positions
			// follow that order. A format with no case adds no entry.
			foreach (FileFormat format in fileFormats)
			{
				switch (format)
				{
					case FileFormat.CSV:
						m_Converters.Add(new CsvConverter());
						break;

					case FileFormat.UFF58:
						m_Converters.Add(new UffConverter());
						break;

					case FileFormat.UFF58b:
						m_Converters.Add(new UffConverter());
						break;

					case FileFormat.WAV:
						m_Converters.Add(new WavConverter());
						break;
				}
			}
		}

		public Converter GetConverter(FileFormat fileFormat)
		{
			// The enum value is used directly as the list index, so it matches only while values
			// run 0, 1, 2 with one entry each. A format with value 3 reads the fourth entry.
			return m_Converters[(int)fileFormat];
		}
	}
}
