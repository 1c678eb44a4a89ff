using System;

namespace WddFileConverter
{
    public partial class WddFileConverter
    {
        [Serializable]
        internal class UISettings
        {
            internal string m_InputFilePath = string.Empty;
            internal string m_OutputFilePath = string.Empty;
            internal FileFormat m_SelectedFileFormat;
            internal bool m_OverwriteOutputFile;
        }
    }
}
