/*
 * Keeps the CSV export options in one serializable settings object and keeps it in step with the
 * panel's controls through their change handlers. The constructor fills the combo boxes from enum
 * names and sets starting values, and each of those assignments fires its handler, so the settings
 * object starts out matching the screen. Callers read the options through the read-only
 * properties. Serialize and Deserialize save and restore the whole object with a BinaryFormatter
 * on a stream the caller supplies.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using WddFileConverter.RangeControl;

namespace WddFileConverter.FormatPanels
{
    /// <summary>
    /// This class implements the panel holding the settings used when
    /// converting to the CSV file format.
    /// </summary>
    public partial class CsvPanel : System.Windows.Forms.UserControl
    {
        #region "Class: UISettings"

        /// <summary>
        /// A plain set of fields marked [Serializable] so that BinaryFormatter can write it as a
        /// single object; renaming or removing fields changes which saved streams can still be read
        /// back into it.
        /// </summary>
        [Serializable]
        class UISettings
        {
            internal bool m_IncludeFileHeader;
            internal bool m_IncludeColumnHeader;
            internal bool m_IncludeSampleNumber;
            internal bool m_IncludeTimestamp;

            // Data Settings
            internal int m_DecimalPlaces;
            /// <summary>
            /// The NumericUpDown keeps this value in range through its Maximum of 7 and its default
            /// Minimum of 0.
            /// </summary>
            internal int m_TimestampPrecision;      // Valid values are 0, 1, 2, 3, 4, 5, 6, 7
            internal EDecimalFormat m_DecimalFormat;
            internal ESeparator m_Separator;
            internal ETimeFormat m_TimeFormat;
            internal EHourFormat m_HourFormat;

        }

        #endregion "Class: UISettings"

        /// <summary>
        /// The change handlers write into this object and the properties read from it; Deserialize
        /// replaces it with a new instance.
        /// </summary>
        private UISettings m_UISettings = new UISettings();

        #region "Constructor/Destructor"
        /// <summary>
        /// Class constructor.
        /// </summary>
        public CsvPanel()
        {
            // Each value set below raises its wired handler, so, for example, the text "3" makes
            // m_DecimalPlaces 3.
            this.InitializeComponent();

            // Initialize controls
            decimalPlacesTextBox.Text = "3";

            // Enum.GetNames lists names in order of their underlying values, so item index i
            // equals enum value i only while those values run 0, 1, 2 in order; Deserialize relies
            // on this match.
            foreach (string value in Enum.GetNames(typeof(EDecimalFormat)))
            {
                decimalFormatComboBox.Items.Add(value);
            }
            decimalFormatComboBox.SelectedIndex = 0;

            foreach (string value in Enum.GetNames(typeof(ESeparator)))
            {
                separatorComboBox.Items.Add(value);
            }
            separatorComboBox.SelectedIndex = 0;

            foreach (string value in Enum.GetNames(typeof(ETimeFormat)))
            {
                timeFormatComboBox.Items.Add(value);
            }
            // Selecting an item also runs the time-format handler, which enables or disables the
            // hour format group for the first ETimeFormat name.
            timeFormatComboBox.SelectedIndex = 0;

            timestampPrecisionNumericUpDown.Value = 6;

            hour12RadioButton.Checked = true;
        }

        #endregion "Constructor/Destructor"

        #region "Event Handling"
        private void CsvPanel_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The constructor never sets the checkboxes, so these four flags start false, matching the
        /// unchecked boxes.
        /// </summary>
        private void fileHeaderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            m_UISettings.m_IncludeFileHeader = fileHeaderCheckBox.Checked;
        }

        private void columnHeaderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            m_UISettings.m_IncludeColumnHeader = columnHeaderCheckBox.Checked;
        }

        private void sampleNumberCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            m_UISettings.m_IncludeSampleNumber = sampleNumberCheckBox.Checked;
        }

        private void timestampCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            m_UISettings.m_IncludeTimestamp = timestampCheckBox.Checked;
        }

        private void timestampPrecisionNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            m_UISettings.m_TimestampPrecision = Convert.ToInt32(timestampPrecisionNumericUpDown.Value);
        }

        private void decimalPlacesTextBox_TextChanged(object sender, EventArgs e)
        {
            int decimalPlaces;
            // Text that is empty or not an integer, such as "3a", leaves the last valid value in
            // place, so the property can differ from what the box shows.
            if (int.TryParse(decimalPlacesTextBox.Text, out decimalPlaces))
            {
                m_UISettings.m_DecimalPlaces = decimalPlaces;
            }
        }

        private void decimalFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item text is an enum name added in the constructor, so parsing it yields the
            // matching value.
            m_UISettings.m_DecimalFormat = (EDecimalFormat)Enum.Parse(typeof(EDecimalFormat),
                                                                      decimalFormatComboBox.SelectedItem.ToString());
        }

        private void separatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_UISettings.m_Separator = (ESeparator)Enum.Parse(typeof(ESeparator),
                                                              separatorComboBox.SelectedItem.ToString());
        }

        private void timeFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_UISettings.m_TimeFormat = (ETimeFormat)Enum.Parse(typeof(ETimeFormat),
                                                                timeFormatComboBox.SelectedItem.ToString());

            // The hour format can be changed only for Absolute time; for other formats the group
            // is disabled but m_HourFormat keeps its last value.
            if(m_UISettings.m_TimeFormat == ETimeFormat.Absolute)
            {
                hourFormatGroupBox.Enabled = true;
            }
            else
            {
                hourFormatGroupBox.Enabled = false;
            }
        }

        internal bool IncludeFileHeader
        {
            get{ return m_UISettings.m_IncludeFileHeader; }
        }

        internal bool IncludeColumnHeader
        {
            get{ return m_UISettings.m_IncludeColumnHeader; }
        }

        internal bool IncludeSampleNumber
        {
            get{ return m_UISettings.m_IncludeSampleNumber; }
        }

        internal bool IncludeTimestamp
        {
            get{ return m_UISettings.m_IncludeTimestamp; }
        }

        internal int DecimalPlaces
        {
            get { return m_UISettings.m_DecimalPlaces; }
        }

        internal int TimestampPrecision
        {
            get{ return m_UISettings.m_TimestampPrecision; }
        }

        internal EDecimalFormat DecimalFormat
        {
            get{ return m_UISettings.m_DecimalFormat; }
        }

        internal ESeparator Separator
        {
            get{ return m_UISettings.m_Separator; }
        }

        internal ETimeFormat TimeFormat
        {
            get{ return m_UISettings.m_TimeFormat; }
        }

        internal EHourFormat HourFormat
        {
            get { return m_UISettings.m_HourFormat; }
        }

        /// <summary>
        /// Writes only this panel's settings object; any error is shown in a message box and is not
        /// rethrown to the caller.
        /// </summary>
        internal void Serialize(FileStream fileStream, 
                                BinaryFormatter binaryFormatter)
        {
            try
            {
                binaryFormatter.Serialize(fileStream, m_UISettings);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The stream must be positioned where Serialize wrote this panel's object. If reading
        /// fails, the current settings stay. If a later control update throws, for example on a
        /// precision above 7, the new settings are kept and the remaining controls keep their old
        /// values.
        /// </summary>
        internal void Deserialize(FileStream fileStream,
                                  BinaryFormatter binaryFormatter)
        {
            try
            {
                m_UISettings = (UISettings)binaryFormatter.Deserialize(fileStream);
                // Each assignment fires its handler, which writes the same value back into the new
                // object; a control whose value doesn't change fires nothing, and the object
                // already holds that value.
                fileHeaderCheckBox.Checked = m_UISettings.m_IncludeFileHeader;
                columnHeaderCheckBox.Checked = m_UISettings.m_IncludeColumnHeader;
                sampleNumberCheckBox.Checked = m_UISettings.m_IncludeSampleNumber;
                timestampCheckBox.Checked = m_UISettings.m_IncludeTimestamp;

                decimalPlacesTextBox.Text = m_UISettings.m_DecimalPlaces.ToString();
                timestampPrecisionNumericUpDown.Value = m_UISettings.m_TimestampPrecision;
                // The int cast gives the right combo index only under the 0, 1, 2 ordering noted
                // in the constructor.
                decimalFormatComboBox.SelectedIndex = (int)m_UISettings.m_DecimalFormat;
                separatorComboBox.SelectedIndex = (int)m_UISettings.m_Separator;
                timeFormatComboBox.SelectedIndex = (int)m_UISettings.m_TimeFormat;

                if(m_UISettings.m_HourFormat == EHourFormat.Hour12)
                {
                    hour12RadioButton.Checked = true;
                }
                else
                {
                    hour24RadioButton.Checked = true;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Both hour buttons share this handler and are told apart by control Name, so renaming
        /// either button stops it from updating m_HourFormat.
        /// </summary>
        private void hourFormatRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = sender as RadioButton;

            switch(radioButton.Name)
            {
                case "hour12RadioButton":
                    m_UISettings.m_HourFormat = EHourFormat.Hour12;
                    break;
                case "hour24RadioButton":
                    m_UISettings.m_HourFormat = EHourFormat.Hour24;
                    break;
                default:
                    break;
            }
        }

        #endregion "Event Handling"
    }
}
