/*
 * Keeps one settings panel for each FileFormat value and shows the selected one inside a host
 * panel that the caller sets. CreateFileFormatPanels must run before any lookup, and ParentPanel
 * must be set before a panel is loaded or removed. Switching formats takes
 * RemoveCurrentFileFormatPanel followed by LoadSelectedFileFormatPanel, because loading does not
 * take the previous panel out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using WddFileConverter.FormatPanels;

namespace WddFileConverter.Singletons
{
    class FileFormatPanelManager
    {
        #region "Instance Variables"

        private Panel m_ParentPanel;
        private UserControl m_CurrentPanel;
        private List<UserControl> m_FileFormatPanels = new List<UserControl>();

        #endregion "Instance Variables"


        #region "Singleton Logic"

        private FileFormatPanelManager() { }

        /// <summary>
        /// The instance is created on the first read of Instance and is then shared.
        /// </summary>
        private static FileFormatPanelManager instance;

        public static FileFormatPanelManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FileFormatPanelManager();
                }
                return instance;
            }
        }

        #endregion "Singleton Logic"

        #region "Manage File Format Panels"

        /// <summary>
        /// Panels are added in the order that Enum.GetValues returns, which is by value. UFF58 and
        /// UFF58b each get their own UffPanel, so their settings are separate. A second call
        /// appends another full set of panels.
        /// </summary>
        public void CreateFileFormatPanels()
        {
            var fileFormats = Enum.GetValues(typeof(FileFormat));

            foreach (FileFormat fileFormat in fileFormats)
            {
                switch (fileFormat)
                {
                    case FileFormat.CSV:
                        m_FileFormatPanels.Add(new CsvPanel());
                        break;

                    case FileFormat.UFF58:
                        m_FileFormatPanels.Add(new UffPanel());
                        break;

                    case FileFormat.UFF58b:
                        m_FileFormatPanels.Add(new UffPanel());
                        break;

                    case FileFormat.WAV:
                        m_FileFormatPanels.Add(new WavPanel());
                        break;

                    default:
                        break;
                }
            }
        }

        public void LoadSelectedFileFormatPanel(FileFormat fileFormat)
        {
            // The enum value is used as the list index. This holds while FileFormat values run 0,
            // 1, 2 in order and each value adds exactly one panel; a value of 2, for example,
            // picks the third panel added.
            m_CurrentPanel = m_FileFormatPanels[(int)fileFormat];
            m_ParentPanel.Controls.Add(m_CurrentPanel);
        }

        public void RemoveCurrentFileFormatPanel()
        {
            m_ParentPanel.Controls.Remove(m_CurrentPanel);
        }

        /// <summary>
        /// Returns the stored instance, so values read from it are the ones the user edits on
        /// screen.
        /// </summary>
        public UserControl GetPanel(FileFormat fileFormat)
        {
            return m_FileFormatPanels[(int)fileFormat];
        }

        #endregion "Manage File Format Panels"


        public Panel ParentPanel
        {
            set { m_ParentPanel = value; }
            get { return m_ParentPanel; }
        }

        public UserControl CurrentPanel
        {
            get { return m_CurrentPanel; }
        }
    }
}
