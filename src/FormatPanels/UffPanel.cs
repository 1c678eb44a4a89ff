/*
 * Collects two UFF export settings, a data precision and a response direction for each channel
 * row, in a serializable UISettings object. Row i of the grid stands for entry i of
 * m_UISettings.m_ResponseDirection: the Add and Remove buttons change both, and the direction
 * combo handler writes into the list at the current row index. Deserialize swaps in a stored
 * settings object and rebuilds the grid from its list. The two properties hand callers the live
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace WddFileConverter.FormatPanels
{
    public partial class UffPanel : UserControl
    {
        #region Member Fields

        /// <summary>
        /// Maps the text shown in each direction drop-down to its enum value; the grid binds to it
        /// with Key as the display text and Value as the cell value.
        /// </summary>
        internal Dictionary<string, ResponseDirection> m_ResponseDirectionDictionary = new Dictionary<string, ResponseDirection>()
        {
            {"Scalar", ResponseDirection.Scalar},
            {"+X Translation", ResponseDirection.PosXTranslation},
            {"+Y Translation", ResponseDirection.PosYTranslation},
            {"+Z Translation", ResponseDirection.PosZTranslation},
            {"-X Translation", ResponseDirection.NegXTranslation},
            {"-Y Translation", ResponseDirection.NegYTranslation},
            {"-Z Translation", ResponseDirection.NegZTranslation},
            {"+X Rotation", ResponseDirection.PosXRotation},
            {"+Y Rotation", ResponseDirection.PosYRotation},
            {"+Z Rotation", ResponseDirection.PosZRotation},
            {"-X Rotation", ResponseDirection.NegXRotation},
            {"-Y Rotation", ResponseDirection.NegYRotation},
            {"-Z Rotation", ResponseDirection.NegZRotation},
        };

        /// <summary>
        /// Everything that Serialize writes and Deserialize replaces; Deserialize swaps in a whole
        /// new instance.
        /// </summary>
        UISettings m_UISettings = new UISettings();

        [Serializable]
        private class UISettings
        {
            internal EDataPrecision m_DataPrecision;
            internal List<ResponseDirection> m_ResponseDirection = new List<ResponseDirection>();
        }

        #endregion //Member Fields


        #region Constructors / Destructor

        public UffPanel()
        {
            InitializeComponent();
            foreach (string format in Enum.GetNames(typeof(EDataPrecision)))
            {
                dataPrecisionComboBox.Items.Add(format);
            }
            // The SelectedIndexChanged handler is already wired by InitializeComponent, so this
            // also stores the first name's value in m_DataPrecision.
            dataPrecisionComboBox.SelectedIndex = 0;

        }

        #endregion //Constructors / Destructor

        #region Methods

        private void UffPanel_Load(object sender, EventArgs e)
        {
            if (this.responseDirectionDataGridView.Rows.Count > 0)
            { removeResponseDirectionButton.Enabled = true; }
            else
            {
                removeResponseDirectionButton.Enabled = false;
            }
        }

        private void responseDirectionDataGridView_EditingControlShowing(object sender,
                                                          DataGridViewEditingControlShowingEventArgs e)
        {
            // Column 1 is directionColumn; only its combo editor gets the selection handler.
            if (responseDirectionDataGridView.CurrentCell.ColumnIndex == 1 && e.Control is ComboBox)
            {
                ComboBox comboBox = e.Control as ComboBox;
                // Remove an existing event-handler, if present, to avoid 
                // adding multiple handlers when the editing control is reused.
                comboBox.SelectedIndexChanged -=
                    new EventHandler(responseDirectionDataGridViewComboSelectionChanged);

                // Add the event handler. 
                comboBox.SelectedIndexChanged +=
                    new EventHandler(responseDirectionDataGridViewComboSelectionChanged);
            }
        }


        private void responseDirectionDataGridViewComboSelectionChanged(object sender,
                                          EventArgs e)
        {
            var selectedCellAddress = responseDirectionDataGridView.CurrentCellAddress;
            var comboBoxControl = sender as DataGridViewComboBoxEditingControl;
            // Text containing '[' is skipped, as that is the "[key, value]" form
            // KeyValuePair.ToString gives, and so is empty text. Only a display key such as "+X
            // Rotation" reaches the dictionary lookup.
            var comboBoxValue = comboBoxControl.Text;
            if (!comboBoxValue.Contains('[') && (comboBoxValue != String.Empty))
            {
                // The current row index is used directly as the list index, which relies on rows
                // and list entries matching one to one.
                m_UISettings.m_ResponseDirection[selectedCellAddress.Y] =  m_ResponseDirectionDictionary[comboBoxValue];
            }
        }


        private void addResponseDirectionButton_Click(object sender, EventArgs e)
        {
            AddResponseDirectionRow();
        }

        private void removeResponseDirectionButton_Click(object sender, EventArgs e)
        {
            RemoveResponseDirectionRow();
        }

        /// <summary>
        /// Used only while rebuilding from deserialized settings, so unlike the other overload it
        /// does not append to the list, which already holds the value.
        /// </summary>
        private void AddResponseDirectionRow(ResponseDirection responseDirection)
        {
            int newRowIndex = responseDirectionDataGridView.Rows.Add();
            // AllowUserToAddRows is false, so Count - 1 is the new row's own index; the first row
            // added gets channel "0", the second "1".
            InitializeDataGridViewRow(responseDirectionDataGridView.Rows[newRowIndex],
                                      responseDirectionDataGridView.Rows.Count - 1,
                                      responseDirection);
            if (responseDirectionDataGridView.Rows.Count > 0)
            { removeResponseDirectionButton.Enabled = true; }
        }

        private void AddResponseDirectionRow()
        {
            int newRowIndex = responseDirectionDataGridView.Rows.Add();
            InitializeDataGridViewRow(responseDirectionDataGridView.Rows[newRowIndex], 
                                      responseDirectionDataGridView.Rows.Count - 1);
            if (responseDirectionDataGridView.Rows.Count > 0)
            { removeResponseDirectionButton.Enabled = true; }
            // Each new row starts as Scalar, matching the value InitializeDataGridViewRow puts in
            // the cell.
            m_UISettings.m_ResponseDirection.Add(ResponseDirection.Scalar);
        }
        private void RemoveResponseDirectionRow()
        {
            // Index of the last row, or -1 when the grid is empty, in which case no row is
            // removed.
            int numRows = responseDirectionDataGridView.Rows.Count - 1;
            if (numRows >= 0)
            {
                responseDirectionDataGridView.Rows.RemoveAt(numRows);
            }
            if (responseDirectionDataGridView.Rows.Count > 0)
            { removeResponseDirectionButton.Enabled = true; }
            else
            {
                removeResponseDirectionButton.Enabled = false;
            }
            // Drops the list entry for the removed last row, keeping the list the same length as
            // the grid.
            m_UISettings.m_ResponseDirection.RemoveAt(m_UISettings.m_ResponseDirection.Count - 1);
        }

        private void InitializeDataGridViewRow(DataGridViewRow row, int channelNumber)
        {
            var channelCell = (DataGridViewTextBoxCell)row.Cells["channelColumn"];
            channelCell.Value = channelNumber.ToString();

            var directionCell = (DataGridViewComboBoxCell)row.Cells["directionColumn"];
            // Each row's cell gets its own BindingSource over the shared dictionary.
            directionCell.DataSource = new BindingSource(m_ResponseDirectionDictionary, null);
            directionCell.DisplayMember = "Key";
            directionCell.ValueMember = "Value";
            // With ValueMember set to "Value", the cell holds the ResponseDirection enum, not the
            // display text.
            directionCell.Value = m_ResponseDirectionDictionary["Scalar"];
        }

        private void InitializeDataGridViewRow(DataGridViewRow row, int channelNumber, ResponseDirection responseDirection)
        {
            var channelCell = (DataGridViewTextBoxCell)row.Cells["channelColumn"];
            channelCell.Value = channelNumber.ToString();

            var directionCell = (DataGridViewComboBoxCell)row.Cells["directionColumn"];
            directionCell.DataSource = new BindingSource(m_ResponseDirectionDictionary, null);
            directionCell.DisplayMember = "Key";
            directionCell.ValueMember = "Value";
            directionCell.Value = responseDirection;
        }

        private void dataPrecisionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo items are enum names, so the selected text is parsed back into an
            // EDataPrecision.
            m_UISettings.m_DataPrecision = (EDataPrecision)Enum.Parse(typeof(EDataPrecision), dataPrecisionComboBox.SelectedItem.ToString());
        }
        #endregion //Methods

        #region Properties

        internal EDataPrecision DataPrecision
        {
            get { return m_UISettings.m_DataPrecision; }
        }

        /// <summary>
        /// Returns the settings' own list, so changes a caller makes to it change the panel's
        /// settings.
        /// </summary>
        internal List<ResponseDirection> ResponseDirectionList
        {
            get { return m_UISettings.m_ResponseDirection; }
        }

        #endregion //Properties

        #region Serialization

        internal void Serialize(FileStream fileStream, BinaryFormatter binaryFormatter)
        {
            try
            {
                // A failure is shown in a message box and not rethrown, so the caller gets no sign
                // that nothing was written.
                binaryFormatter.Serialize(fileStream, m_UISettings);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        internal void Deserialize(FileStream fileStream, BinaryFormatter binaryFormatter)
        {
            try
            {
                // If deserialization throws, this assignment does not happen and the earlier
                // settings stay in place.
                m_UISettings = (UISettings)binaryFormatter.Deserialize(fileStream);

                // Casting to an index works only if the EDataPrecision values run 0, 1, 2 in the
                // order Enum.GetNames returns them. The change event writes the same value back
                // into the new settings.
                dataPrecisionComboBox.SelectedIndex = (int)m_UISettings.m_DataPrecision;
                // The rows are cleared and rebuilt after the new settings are in place, so each
                // rebuilt row shows an entry from the loaded list.
                responseDirectionDataGridView.Rows.Clear();
                foreach (var responseDirection in m_UISettings.m_ResponseDirection)
                {
                    AddResponseDirectionRow(responseDirection);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }
        #endregion // Serialization
    }
}
