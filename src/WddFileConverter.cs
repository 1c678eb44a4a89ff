/*
 * Runs the converter's main window, where the user picks a folder of .wdd files, one or more of
 * those files, optionally some channels and a data range, an output folder and a format; Convert
 * then hands these to the converter for that format. Selecting files reads each file's header
 * through GetFileInfo, and that header drives the info label, the channel list, the data range
 * control and whether WAV is offered. Choosing a format swaps the option panel shown by
 * FileFormatPanelManager. UISettings tracks the paths, the format and the overwrite choice as the
 * controls change. It is written with the panels' settings to WebDaqUISettings.dat on closing and
 * read back on load, in the same fixed order both times.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using WddFileConverter.FileTypes;
using WddFileConverter.FormatConverters;
using WddFileConverter.FormatPanels;
using WddFileConverter.RangeControl;
using WddFileConverter.Singletons;

namespace WddFileConverter
{
	public partial class WddFileConverter : Form
	{
        // Custom caret stuff
        [DllImport("user32.dll")]
        public static extern bool GetCaretPos(out Point lpPoint);

        // Member------------------------------------------

	    private DataRangeControl m_DataRangeControl;
        /// <summary>
        /// Display names for the format combo box, bound in insertion order with Key shown and
        /// Value as the FileFormat; the WAV entry is removed or re-added at run time depending on
        /// the selected files.
        /// </summary>
        internal Dictionary<string, FileFormat> m_FileFormatDictionary = new Dictionary<string, FileFormat>()
            {
                {"UFF58b", FileFormat.UFF58b},
                {"UFF58 (ASCII)", FileFormat.UFF58},
                {"CSV", FileFormat.CSV},
                {"WAV", FileFormat.WAV},
            };

        /// <summary>
        /// State saved between runs; the text box, combo box and check box handlers keep it
        /// current, and Deserialize replaces the whole object.
        /// </summary>
        private UISettings m_UISettings = new UISettings();
        /// <summary>
        /// Product ID compared with each file header; WAV is offered as an output format only when
        /// every selected file reports it.
        /// </summary>
        private const int WebDAQ504ProductId = 316;

        /// <summary>
        /// File version of the running executable, read in the constructor.
        /// </summary>
        private string m_WddConverterVersion = string.Empty;

        // Methods -----------------------------------------

        public WddFileConverter()
        {
            InitializeComponent();

            // The shared panel manager hosts the per-format option panels inside formatPanel; its
            // parent is set before the panels are created.
            FileFormatPanelManager.Instance.ParentPanel = formatPanel;
            FileFormatPanelManager.Instance.CreateFileFormatPanels();
            m_DataRangeControl = new DataRangeControl();
            // Places the range control just under its label: with the designer's label at (4, 303)
            // and height 13, it lands at (7, 317).
            m_DataRangeControl.Location =
                new Point(dataRangeLabel.Location.X + 3, dataRangeLabel.Location.Y + dataRangeLabel.Size.Height + 1);
            inputPanel.Controls.Add(m_DataRangeControl);

            Assembly assembly = Assembly.GetExecutingAssembly();
            // FileVersion comes from the version resource of the assembly's file on disk.
            FileVersionInfo assemblyFileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
            m_WddConverterVersion = assemblyFileVersionInfo.FileVersion;
        }

        private void WddFileConverter_Load(object sender, EventArgs e)
        {
            // Checking this raises channelSelectionRadioButton_CheckedChanged, which disables the
            // channel list; the file-dependent controls stay off until a file is selected.
            allChannelsRadioButton.Checked = true;
            convertButton.Enabled = false;
            channelSelectionPanel.Enabled = false;
            m_DataRangeControl.Enabled = false;

            // A new BindingSource over the dictionary fills the combo with its pairs, and
            // DisplayMember and ValueMember pick each KeyValuePair's Key and Value.
            fileFormatComboBox.DataSource = new System.Windows.Forms.BindingSource(m_FileFormatDictionary, null);
            fileFormatComboBox.DisplayMember = "Key";
            fileFormatComboBox.ValueMember = "Value";

            try
            {
                // Any failure here, such as a missing settings file or a type the binder rejects,
                // goes to the catch and restores defaults.
                Deserialize();

                // The saved enum is cast to an integer and used as the combo index, which relies
                // on FileFormat values matching the dictionary's entry positions; an out-of-range
                // index throws into the catch.
                fileFormatComboBox.SelectedIndex = (int)m_UISettings.m_SelectedFileFormat;
                // Setting the text raises inputPathTextBox_TextChanged, which lists the folder's
                // .wdd files and selects the first, so that file's header is read during load.
                inputPathTextBox.Text = m_UISettings.m_InputFilePath;
                outputPathTextBox.Text = m_UISettings.m_OutputFilePath;
                overwriteFileCheckBox.Checked = m_UISettings.m_OverwriteOutputFile;
            }
            catch (Exception)
            {
                inputPathTextBox.Text = string.Empty;
                outputPathTextBox.Text = string.Empty;
                // Index 0 selects the first format entry and loads its panel through the
                // SelectedIndexChanged handler.
                fileFormatComboBox.SelectedIndex = 0;
                overwriteFileCheckBox.Checked = false;
            }
        }

        #region Event Handlers
        // Events ------------------------------------------

        private void inputPathBrowseButton_Click(object sender, EventArgs e)
        {
            // BrowseForFolder starts from the current text; the returned path replaces it and
            // raises TextChanged.
            inputPathTextBox.Text = FileManager.Instance.BrowseForFolder(inputPathTextBox.Text, false);
        }

        private void inputPathTextBox_TextChanged(object sender, EventArgs e)
        {
            // The list is rebuilt on every keystroke. Only an existing directory is scanned and
            // saved to the settings, so a partial path leaves the list empty and the saved path
            // unchanged.
            inputFilesListBox.Items.Clear();
            if (Directory.Exists(inputPathTextBox.Text))
            {
                updateInputListBox(inputPathTextBox.Text, ".wdd");
                m_UISettings.m_InputFilePath = inputPathTextBox.Text;
                refreshButton.Enabled = true;
            }
            else
            {
                refreshButton.Enabled = false;
            }

            // With no files found nothing is selected, so Convert is turned off; otherwise
            // updateInputListBox has already selected the first file and its handler set the
            // controls.
            if (inputFilesListBox.SelectedIndices.Count == 0)
            {
                convertButton.Enabled = false;
            }
        }


        private void inputPathTextBox_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With no files selected, every file-dependent control is disabled. With several, only
        /// product IDs are checked, the channel choice is forced to all, and channel and range
        /// selection are disabled. With one, the header fills the info label, the range control and
        /// the channel list. Each path then adds or removes the WAV format.
        /// </summary>
        private void inputFilesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            double scanRate = 0.0;
            object[] channels = null;
            long numberOfSamplesPerChannel = 0;
            DateTime startTime = DateTime.MinValue;
            int productId = 0;
            bool isWebDAQ504 = false;

            if (inputFilesListBox.SelectedIndices.Count == 0)
            {
                convertButton.Enabled = false;
                channelSelectionPanel.Enabled = false;
                m_DataRangeControl.Enabled = false;
            }
            else
            {
                if (inputFilesListBox.SelectedIndices.Count > 1)
                {
                    // isWebDAQ504 ends true only if every selected file has the WAV-capable
                    // product ID; for IDs 316, 316, 200 the loop stops at the third file with
                    // false.
                    foreach (int index in inputFilesListBox.SelectedIndices)
                    {
                        string selectedFileName = inputFilesListBox.Items[index].ToString();
                        // Each call opens the file to read its header; only productId is used
                        // here, and the other outputs are overwritten on each pass.
                        GetFileInfo(selectedFileName, ref productId, ref startTime, ref scanRate, ref channels, ref numberOfSamplesPerChannel);
                        if (productId == WebDAQ504ProductId)
                        {
                            isWebDAQ504 = true;
                        }
                        else
                        {
                            isWebDAQ504 = false;
                            break;
                        }
                    }

                    fileInfoLabel.Text = string.Format("{0} files selected", inputFilesListBox.SelectedIndices.Count);
                    channelSelectionPanel.Enabled = false;
                    m_DataRangeControl.Enabled = false;
                    // Several files are converted whole, so the channel choice is reset to all
                    // channels.
                    allChannelsRadioButton.Checked = true;
                }
                else
                {
                    convertButton.Enabled = true;
                    string file = (string)inputFilesListBox.Items[inputFilesListBox.SelectedIndices[0]];
                    GetFileInfo(file, ref productId, ref startTime, ref scanRate, ref channels, ref numberOfSamplesPerChannel);

                    // hh with tt gives a 12-hour clock, for example 03:15:00 PM.
                    var dateTimeString = startTime.ToString("dd-MMM-yy hh:mm:ss tt");

                    var fullFilePath = inputPathTextBox.Text + @"\" + inputFilesListBox.Items[inputFilesListBox.SelectedIndices[0]];

                    fileInfoLabel.Text = string.Format(
                        "Selected file: {0}\r\nStart time: {1}, Number of channels {2}, Samples per channel {3}, Scan rate = {4}",
                        fullFilePath, dateTimeString, channels.Length, numberOfSamplesPerChannel, scanRate);

                    // Built from this file's start time, sample count and scan rate so the user
                    // can choose a sub-range of it.
                    m_DataRangeControl.InitDataRange(startTime, numberOfSamplesPerChannel, scanRate);

                    // Initialize channel selection list box information.
                    channelsToConvertListBox.Items.Clear();
                    if (channels != null)
                    {
                        // Each channel is a dictionary whose "name" value is listed; the list's
                        // positions are what convertButton_Click passes as channel indices.
                        foreach (Dictionary<string, object> dict in channels)
                        {
                            channelsToConvertListBox.Items.Add(dict["name"]);
                        }

                        channelsToConvertListBox.SelectedIndex = 0;
                    }

                    if (inputFilesListBox.SelectedIndices.Count == 1)
                    {
                        channelSelectionPanel.Enabled = true;
                        m_DataRangeControl.Enabled = true;
                    }

                    if (productId == WebDAQ504ProductId)
                    {
                        isWebDAQ504 = true;
                    }
                    else
                    {
                        isWebDAQ504 = false;
                    }
                }
            }

            // Rebinding the DataSource after the dictionary changes resets the combo's selection,
            // so the previous index is saved first and restored if it still exists.
            var wavKvp = new KeyValuePair<string, FileFormat>("WAV", FileFormat.WAV);
            {
                int selectedIndex = fileFormatComboBox.SelectedIndex;
                if (isWebDAQ504)
                {
                    if (!m_FileFormatDictionary.Contains<KeyValuePair<string, FileFormat>>(wavKvp))
                    {
                        m_FileFormatDictionary.Add(wavKvp.Key, wavKvp.Value);
                        fileFormatComboBox.DataSource = new System.Windows.Forms.BindingSource(m_FileFormatDictionary, null);
                        fileFormatComboBox.DisplayMember = "Key";
                        fileFormatComboBox.ValueMember = "Value";
                    }
                }
                else
                {
                    if (m_FileFormatDictionary.Contains(wavKvp))
                    {
                        m_FileFormatDictionary.Remove(wavKvp.Key);
                        fileFormatComboBox.DataSource = new System.Windows.Forms.BindingSource(m_FileFormatDictionary, null);
                        fileFormatComboBox.DisplayMember = "Key";
                        fileFormatComboBox.ValueMember = "Value";
                    }
                }

                // Example: WAV selected at index 3 followed by a non-WAV file removes WAV, leaving
                // 3 items, so index 3 is out of range and index 0 is selected instead.
                fileFormatComboBox.SelectedIndex = selectedIndex < fileFormatComboBox.Items.Count ? selectedIndex : 0;
            }
        }

        /// <summary>
        /// Shared by both radio buttons, which are told apart by their text. Selected channels
        /// enables the list with the first channel chosen; the other button disables and deselects
        /// it. convertButton_Click decides from the radio button, not from the list.
        /// </summary>
        private void channelSelectionRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            if (rb.Text.Equals("Selected channels"))
            {
                channelsToConvertListBox.Enabled = true;
                if (channelsToConvertListBox.Items.Count > 0)
                {
                    channelsToConvertListBox.SelectedIndex = 0;
                }
            }
            else
            {
                channelsToConvertListBox.Enabled = false;
                channelsToConvertListBox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Rescans the current path without the existence check made by TextChanged; this button is
        /// enabled only after an existing folder was typed.
        /// </summary>
        private void refreshButton_Click(object sender, EventArgs e)
        {
            inputFilesListBox.Items.Clear();
            updateInputListBox(inputPathTextBox.Text, ".wdd");

            if (inputFilesListBox.SelectedIndices.Count == 0)
            {
                convertButton.Enabled = false;
                m_DataRangeControl.Enabled = false;
                channelSelectionPanel.Enabled = false;
            }
        }

        private void outputPathBrowseButton_Click(object sender, EventArgs e)
        {
            outputPathTextBox.Text = FileManager.Instance.BrowseForFolder(outputPathTextBox.Text, true);
        }

        private void outputPathTextBox_TextChanged(object sender, EventArgs e)
        {
            // Stored on every change, including paths that do not exist; existence is checked only
            // when the box loses focus.
            m_UISettings.m_OutputFilePath = outputPathTextBox.Text;
        }


        private void outputPathTextBox_Leave(object sender, EventArgs e)
        {
            var text = outputPathTextBox.Text;

            // An empty path is skipped. For a missing folder the user is asked first, and Cancel
            // leaves the text as typed without creating anything.
            if (!text.Equals(string.Empty) && !Directory.Exists(text))
            {
                DialogResult result =
                    MessageBox.Show(
                        string.Format(
                            "The output directory \"{0}\" does not exist.\n\nPress OK to create the directory, or press Cancel to stop the conversion?",
                            text), "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                if (result == DialogResult.OK)
                {
                    Directory.CreateDirectory(text);
                }
            }
        }


        private void fileFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old panel is removed before the new one is loaded, so only one format panel is
            // shown; the stored format is used for saving and for Convert.
            FileFormatPanelManager.Instance.RemoveCurrentFileFormatPanel();
            m_UISettings.m_SelectedFileFormat = (FileFormat)Enum.Parse(typeof(FileFormat), ((KeyValuePair<string, FileFormat>)fileFormatComboBox.SelectedItem).Value.ToString());
            FileFormatPanelManager.Instance.LoadSelectedFileFormatPanel(m_UISettings.m_SelectedFileFormat);
        }

        private void overwriteFileCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            m_UISettings.m_OverwriteOutputFile = overwriteFileCheckBox.Checked;
        }

        private void convertButton_Click(object sender, EventArgs e)
        {
            // Checks the range control even when several files are selected and its range is not
            // passed on.
            if (!m_DataRangeControl.IsValidRange())
            {
                MessageBox.Show("The data range is invalid.  Please correct the data range before converting the file.", "Range Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Focus();
                return;
            }

            string inputDir = inputPathTextBox.Text;
            string outputDir = outputPathTextBox.Text;
            List<string> inputFiles = new List<string>();
            // Items are bare file names; the folder is passed separately as inputDir.
            foreach (string item in inputFilesListBox.SelectedItems)
            {
                inputFiles.Add(item);
            }

            // null means all channels; otherwise it holds the list's selected positions, so
            // picking the first and third channels gives [0, 2].
            List<int> channelsToConvert = null;
            if (selectedChannelsRadioButton.Checked)
            {
                channelsToConvert = new List<int>();
                for (int i = 0; i < channelsToConvertListBox.SelectedIndices.Count; i++)
                {
                    channelsToConvert.Add(channelsToConvertListBox.SelectedIndices[i]);
                }
            }

            // The chosen range applies only to a single file; with several files null is passed.
            DataRange dataRangeToConvert = null;
            if (inputFiles.Count == 1)
            {
                dataRangeToConvert = m_DataRangeControl.DataRange;
            }

            FileFormat fileFormat =
                (FileFormat)Enum.Parse(typeof(FileFormat), ((KeyValuePair<string, FileFormat>)fileFormatComboBox.SelectedItem).Value.ToString());
            Converter converter = ConverterManager.Instance.GetConverter(fileFormat);
            // m_UISettings.m_SelectedFileFormat is updated on every combo change, so both format
            // arguments name the same format.
            converter.DoConvert(inputDir, inputFiles, channelsToConvert, dataRangeToConvert, outputDir, m_UISettings.m_SelectedFileFormat, m_UISettings.m_OverwriteOutputFile);
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            // Application.Exit closes the form, which raises FormClosing and saves the settings;
            // the next line writes the file once more.
            Application.Exit();
            Serialize();
        }
        #endregion
        // Helpers -----------------------------------------

        private void updateInputListBox(string path, string fileExtensionFilter)
        {
            // The extension check ignores case, so .WDD also matches. Selecting index 0 raises
            // SelectedIndexChanged, which reads that file's header.
            string[] files = FileManager.Instance.GetFilesInDirectory(path);
            foreach (var file in files)
            {
                if (Path.GetExtension(file).ToLower() == fileExtensionFilter.ToLower())
                {
                    inputFilesListBox.Items.Add(Path.GetFileName(file));
                }
            }

            if (inputFilesListBox.Items.Count > 0)
            {
                inputFilesListBox.SelectedIndex = 0;
            }
        }

        private void GetFileInfo(string filename, ref int productId, ref DateTime startTime, ref double scanRate, ref object[] channels, ref long numberOfSamplesPerChannel)
        {
            // The path is rebuilt from the input text box, so it depends on the folder currently
            // typed there; the header fields are read between OpenFile and CloseFile.
            string path = inputPathTextBox.Text + "\\" + filename;
            WddFile file = new WddFile(path);
            file.OpenFile();

            scanRate = file.ActualScanRate;
            numberOfSamplesPerChannel = file.NumberOfSamplesPerChannel;
            startTime = file.StartTime;
            channels = file.Channels;
            productId = file.ProductID;

            file.CloseFile();
        }

        #region Serialization
        /// <summary>
        /// Writes the settings, then the settings of both UFF panels and the CSV panel, one after
        /// another into one stream. Deserialize reads them in exactly this order, so any change to
        /// the sequence must be made in both. FileMode.Create replaces the previous file, and the
        /// relative name puts it in the process's current directory.
        /// </summary>
        private void Serialize()
        {
            FileStream fs = new FileStream("WebDaqUISettings.dat", FileMode.Create);
            BinaryFormatter formatter = new BinaryFormatter();

            formatter.Serialize(fs, m_UISettings);

            UffPanel u1 = FileFormatPanelManager.Instance.GetPanel(FileFormat.UFF58b) as UffPanel;
            u1.Serialize(fs, formatter);

            UffPanel u2 = FileFormatPanelManager.Instance.GetPanel(FileFormat.UFF58) as UffPanel;
            u2.Serialize(fs, formatter);

            CsvPanel cs = FileFormatPanelManager.Instance.GetPanel(FileFormat.CSV) as CsvPanel;
            cs.Serialize(fs, formatter);

            FileFormatPanelManager.Instance.GetPanel(FileFormat.WAV);

            fs.Close();
        }

        /// <summary>
        /// Reads in the order Serialize wrote, with the binder limiting which types the stream may
        /// name; exceptions propagate to WddFileConverter_Load, which falls back to defaults.
        /// </summary>
        private void Deserialize()
        {
            using (FileStream fs = new FileStream("WebDaqUISettings.dat", FileMode.Open))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new UISettingsBinder();

                m_UISettings = (UISettings)formatter.Deserialize(fs);

                UffPanel u1 = FileFormatPanelManager.Instance.GetPanel(FileFormat.UFF58b) as UffPanel;
                u1.Deserialize(fs, formatter);

                UffPanel u2 = FileFormatPanelManager.Instance.GetPanel(FileFormat.UFF58) as UffPanel;
                u2.Deserialize(fs, formatter);

                CsvPanel cs = FileFormatPanelManager.Instance.GetPanel(FileFormat.CSV) as CsvPanel;
                cs.Deserialize(fs, formatter);

                FileFormatPanelManager.Instance.GetPanel(FileFormat.WAV);
            }
        }
        #endregion

        /// <summary>
        /// Saves the settings whenever the form closes, whether by the Exit button, the close box
        /// or Application.Exit.
        /// </summary>
        private void WddFileConverter_FormClosing(object sender, FormClosingEventArgs e)
        {
            Serialize();
        }

    }
}
