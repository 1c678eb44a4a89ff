/*
 * A user control for choosing a contiguous, inclusive run of samples from a file, shown in one of
 * three units: sample indices, time since the file start, or wall-clock date and time. The true
 * state is the sample fields (range size, start, end); the text boxes, total label and scroll bar
 * are views rebuilt from them by UpdateTextBoxes and UpdateScrollBar. InitDataRange must run
 * first, because every conversion needs the scan rate, file start time and total sample count it
 * stores. Each edit is filtered by KeyPress, parsed into samples by a TextChanged handler,
 * validated per box, and rewritten in normal form when the box loses focus. Callers read the
 * result through DataRange or the individual properties, and can check IsValidRange before using
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WddFileConverter.RangeControl
{
    public partial class DataRangeControl : UserControl
    {
        #region Data Members

        /// <summary>
        /// A single instance reused by the DataRange getter, which overwrites its fields from the
        /// current sample state on every read.
        /// </summary>
        private DataRange m_DataRange = new DataRange();
   
        /// <summary>
        /// Total sample count, start time, samples per second and seconds per sample of the loaded
        /// file, all set by InitDataRange; the conversion helpers read the scan rate and start
        /// time.
        /// </summary>
        private long m_TotalSamples;
        private DateTime m_FileStartTime;
        private double m_ScanRate;
        private double m_SampleTime;

        /// <summary>
        /// The range in samples; End is inclusive, so End = Start + RangeSamples - 1 whenever the
        /// three agree (start 100 with 50 samples ends at 149).
        /// </summary>
        private long m_RangeSamples;
        private TimeSpan m_RangeTimespan;
        private long m_SampleStart;
        private long m_SampleEnd;

        /// <summary>
        /// Time forms written when a time box parses or by InitDataRange and exposed as properties;
        /// the text boxes are redrawn from the sample fields, not from these.
        /// </summary>
        private TimeSpan m_RelativeTimeStart;
        private TimeSpan m_RelativeTimeEnd;

        private DateTime m_AbsoluteTimeStart;
        private DateTime m_AbsoluteTimeEnd;
        /// <summary>
        /// Used only for the absolute start and end boxes; the hour radio buttons switch it between
        /// this 12-hour form with AM/PM and a 24-hour form, both with six fraction digits.
        /// </summary>
        private string m_AbsoluteTimeFormatString = "MM/dd/yyyy hh:mm:ss.ffffff tt";

        // Hour format
        private EHourFormat m_HourFormat = EHourFormat.Hour12;

        // Range type
        private ERangeType m_RangeType = ERangeType.SampleNumber;

        // Text box validation
        bool m_RangeSizeIsValid = true;
        /// <summary>
        /// Each box has its own flag and ErrorProvider so its error icon can be set and cleared
        /// independently; IsValidRange ANDs the three flags.
        /// </summary>
        ErrorProvider m_RangeErrorProvider = new ErrorProvider();

        bool m_StartSampleIsValid = true;
        ErrorProvider m_StartSampleErrorProvider = new ErrorProvider();

        bool m_EndSampleIsValid = true;
        ErrorProvider m_EndSampleErrorProvider = new ErrorProvider();

        /// <summary>
        /// Caret index captured on the single click that precedes a double click, for use by the
        /// double-click handler.
        /// </summary>
        int m_CursorPositionFromClickEvent = 0;

        #endregion

        /// <summary>
        /// Each error icon sits to the right of its box with 2 pixels of padding and blinks every
        /// 1000 ms for as long as an error string is set.
        /// </summary>
        public DataRangeControl()
        {
            InitializeComponent();

            m_RangeErrorProvider.SetIconAlignment(rangeSizeTextBox, ErrorIconAlignment.MiddleRight);
            m_RangeErrorProvider.SetIconPadding(rangeSizeTextBox, 2);
            m_RangeErrorProvider.BlinkRate = 1000;
            m_RangeErrorProvider.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;

            m_StartSampleErrorProvider.SetIconAlignment(startTextBox, ErrorIconAlignment.MiddleRight);
            m_StartSampleErrorProvider.SetIconPadding(startTextBox, 2);
            m_StartSampleErrorProvider.BlinkRate = 1000;
            m_StartSampleErrorProvider.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;

            m_EndSampleErrorProvider.SetIconAlignment(endTextBox, ErrorIconAlignment.MiddleRight);
            m_EndSampleErrorProvider.SetIconPadding(endTextBox, 2);
            m_EndSampleErrorProvider.BlinkRate = 1000;
            m_EndSampleErrorProvider.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;

        }

        /// <summary>
        /// Selects sample-number mode and 12-hour format, which match the field defaults. The hour
        /// format is disabled because it affects only the absolute-time display.
        /// </summary>
        private void DataRangeControl_Load(object sender, EventArgs e)
        {
            sampleNumberRadioButton.Checked = true;
            twelveHourRadioButton.Checked = true;
            hourFormatGroupBox.Enabled = false;
        }

        /// <summary>
        /// All three range-type buttons share this handler. Only the display units change; the
        /// sample fields stay put, so UpdateTextBoxes redraws the same range, for example start
        /// 1500 at 1000 Hz becomes 00:00:01.5000000 in relative mode.
        /// </summary>
        private void rangeTypeRadioButton_Click(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            // The case strings must equal the designer Name values; a sender whose name matches no
            // case leaves the mode unchanged, but the boxes are still redrawn.
            switch (rb.Name)
            {
                case "sampleNumberRadioButton":
                    m_RangeType = ERangeType.SampleNumber;
                    hourFormatGroupBox.Enabled = false;
                    break;
                case "relativeTimeRadioButton":
                    m_RangeType = ERangeType.RelativeTime;
                    hourFormatGroupBox.Enabled = false;
                    break;

                case "absoluteTimeRadioButton":
                    m_RangeType = ERangeType.AbsoluteTime;
                    hourFormatGroupBox.Enabled = true;
                    break;

            }
            UpdateTextBoxes();
        }

        /// <summary>
        /// Changing the format string alone changes nothing on screen, so both views are redrawn
        /// afterwards.
        /// </summary>
        private void hourRadioButton_Click(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            switch (rb.Name)
            {
                case "twelveHourRadioButton":
                    m_HourFormat = EHourFormat.Hour12;
                    m_AbsoluteTimeFormatString = "MM/dd/yyyy hh:mm:ss.ffffff tt";
                    break;
                case "twentyFourHourRadioButton":
                    m_HourFormat = EHourFormat.Hour24;
                    m_AbsoluteTimeFormatString = "MM/dd/yyyy HH:mm:ss.ffffff";
                    break;
            }
            UpdateTextBoxes();
            UpdateScrollBar();
        }

        #region Click and Double click events

        /// <summary>
        /// Shared by all three boxes; the stored index is the caret position at the moment of the
        /// click.
        /// </summary>
        private void dataRangeTextBox_Click(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;


            m_CursorPositionFromClickEvent = tb.SelectionStart;
        }

        /// <summary>
        /// In the two time modes a double click selects the digit group around the clicked point,
        /// for example the minutes of a time, through SetSelection. In sample mode the text box
        /// keeps its default double-click behaviour.
        /// </summary>
        private void dataRangeTextBox_DoubleClick(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;

            Point cursor_pos;
            GetCaretPos(out cursor_pos);

            int cursorPosition = m_CursorPositionFromClickEvent;

            if (m_RangeType != ERangeType.SampleNumber)
            {
                SetSelection(tb, cursorPosition);
            }
        }

        #endregion


        #region KeyPress and Leave events

        /// <summary>
        /// Shared by all three boxes. Setting Handled to true drops the key before it reaches the
        /// text. Control characters such as backspace are always let through so editing keys keep
        /// working.
        /// </summary>
        private void dataRangeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Sample indices accept only digits.
                if (m_RangeType == ERangeType.SampleNumber)
                {
                    if (char.IsNumber(e.KeyChar) || char.IsControl(e.KeyChar))
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else if (m_RangeType == ERangeType.RelativeTime || m_RangeType == ERangeType.AbsoluteTime)
                {
                    // Time modes also accept '.' and ':' as separators in forms such as
                    // 00:01:30.5.
                    if (char.IsNumber(e.KeyChar) || char.IsControl(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == ':')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (WddException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// On leaving a box its value is validated again, then all boxes are rewritten from the
        /// sample fields, so partial or odd text is replaced by its normal form and the scroll bar
        /// catches up.
        /// </summary>
        private void dataRangeTextBox_Leave(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Dispatch is by Name; any box that is neither the range-size nor the start box is
            // treated as the end box.
            if (tb.Name.Equals("rangeSizeTextBox"))
            {
                ValidateRangeSizeTextBox();
            }
            else if (tb.Name.Equals("startTextBox"))
            {
                ValidateStartTextBox();
            }
            else
            {
                ValidateEndTextBox();
            }

            UpdateTextBoxes();
            UpdateScrollBar();

        }
        #endregion

        #region TextChanged events

        /// <summary>
        /// Parses the range size in the current units, stores it as a sample count, validates it,
        /// and then moves the end to keep start fixed. A failed parse leaves every sample field
        /// unchanged, so the previous good value stays in force while the user is mid-edit.
        /// </summary>
        private void rangeSizeTextBox_TextChanged(object sender, EventArgs e)
        {
            Point cursor_pos;
            GetCaretPos(out cursor_pos);

            int cursorPosition = rangeSizeTextBox.GetCharIndexFromPosition(cursor_pos);

            try
            {
                bool isValid = false;
                switch (m_RangeType)
                {
                    case ERangeType.SampleNumber:
                        long samples;
                        // Text that is not a whole number, such as an empty box, leaves
                        // m_RangeSamples at its last value.
                        if (!long.TryParse(rangeSizeTextBox.Text, out samples))
                            break;
                        m_RangeSamples = samples;
                        // Validation runs against the current start before any adjustment, so a
                        // size that would reach past the file end is flagged rather than moved.
                        ValidateRangeSizeTextBox();

                        // Validate other text boxes
                        if (m_RangeSizeIsValid)
                        {
                            // Reached only after validation passed, i.e. start + size <= total.
                            // Example: total 1000, start 900, size 100 gives 1000 > 999, start
                            // stays 900 = 1000 - 100 and end becomes 999.
                            if (m_SampleStart + m_RangeSamples > m_TotalSamples - 1)
                            {   // Set sampleStart to the max index value
                                m_SampleStart = m_TotalSamples - m_RangeSamples;
                                m_SampleEnd = m_SampleStart + m_RangeSamples - 1;
                            }
                            else
                            {   // Update the end textbox
                                m_SampleEnd = m_SampleStart + m_RangeSamples - 1;
                            }

                            // The start and end flags depend on the range size, so a box flagged
                            // earlier is checked again now that the size has changed; a valid box
                            // is left alone.
                            if (!m_StartSampleIsValid)
                                ValidateStartTextBox();

                            if (!m_EndSampleIsValid)
                                ValidateEndTextBox();

                        }

                        break;
                    case ERangeType.RelativeTime:
                        // Parse the time from the textbox and validate
                        isValid = TimeSpan.TryParse(rangeSizeTextBox.Text, out m_RangeTimespan);
                        if (isValid)
                        {
                            // The duration is truncated to whole samples: 00:00:01.5 at 1000 Hz is
                            // 1500 samples, and 00:00:00.0005 at 1000 Hz is 0, which validation
                            // rejects as less than one sample.
                            m_RangeSamples = ConvertTimespanToSamples(m_RangeTimespan);
                            ValidateRangeSizeTextBox();

                            // Validate other text boxes
                            if (m_RangeSizeIsValid)
                            {
                                if (m_SampleStart + m_RangeSamples > m_TotalSamples - 1)
                                {   // Set sampleStart to the max index value
                                    m_SampleStart = m_TotalSamples - m_RangeSamples;
                                    m_SampleEnd = m_SampleStart + m_RangeSamples - 1;
                                }
                                else
                                {   // Update the end textbox
                                    m_SampleEnd = m_SampleStart + m_RangeSamples - 1;
                                }

                                if (!m_StartSampleIsValid)
                                    ValidateStartTextBox();

                                if (!m_EndSampleIsValid)
                                    ValidateEndTextBox();
                            }
                        }
                        break;
                    // In absolute mode the range size is still a duration, parsed and handled
                    // exactly as in relative mode.
                    case ERangeType.AbsoluteTime:
                        // Parse the time from the textbox and validate
                        isValid = TimeSpan.TryParse(rangeSizeTextBox.Text, out m_RangeTimespan);
                        if (isValid)
                        {
                            m_RangeSamples = ConvertTimespanToSamples(m_RangeTimespan);
                            ValidateRangeSizeTextBox();

                            // Validate other text boxes
                            if (m_RangeSizeIsValid)
                            {
                                if (m_SampleStart + m_RangeSamples > m_TotalSamples - 1)
                                {   // Set sampleStart to the max index value
                                    m_SampleStart = m_TotalSamples - m_RangeSamples;
                                    m_SampleEnd = m_SampleStart + m_RangeSamples - 1;
                                }
                                else
                                {   // Update the end textbox
                                    m_SampleEnd = m_SampleStart + m_RangeSamples - 1;
                                }

                                if (!m_StartSampleIsValid)
                                    ValidateStartTextBox();

                                if (!m_EndSampleIsValid)
                                    ValidateEndTextBox();
                            }
                        }
                        break;
                }
            }
            catch (WddException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

             
        /// <summary>
        /// Parses the start in the current units, validates it, and keeps the range size by moving
        /// the end. As with the range-size box, a failed parse changes no sample field.
        /// </summary>
        private void startTextBox_TextChanged(object sender, EventArgs e)
        {
            Point cursor_pos;
            GetCaretPos(out cursor_pos);

            int cursorPosition = startTextBox.GetCharIndexFromPosition(cursor_pos);

            try
            {
                bool isValid = false;
                switch (m_RangeType)
                {
                    case ERangeType.SampleNumber:
                        long samples;
                        // Text that is not a whole number leaves m_SampleStart at its last value.
                        if (!long.TryParse(startTextBox.Text, out samples))
                            break;
                        m_SampleStart = samples;
                        ValidateStartTextBox();

                        // Validate other text boxes
                        if (m_StartSampleIsValid)
                        {
                            // Validation has already required start + size <= total, so this
                            // branch runs only when the range ends exactly on the last sample.
                            // Example: total 1000, size 100, start 900 gives end 999 and size
                            // stays 100.
                            if (m_SampleStart + m_RangeSamples > m_TotalSamples - 1)
                            {   // Set end sample to the max index value and update range size
                                m_SampleEnd = m_TotalSamples - 1;
                                m_RangeSamples = (m_SampleEnd - m_SampleStart) + 1;
                            }
                            else
                            {   // Update the end textbox
                                m_SampleEnd = m_SampleStart + m_RangeSamples - 1;
                            }

                            // The range-size and end flags depend on the start, so a box flagged
                            // earlier is checked again; a valid box is left alone.
                            if (!m_RangeSizeIsValid)
                                ValidateRangeSizeTextBox();

                            if (!m_EndSampleIsValid)
                                ValidateEndTextBox();

                        }

                        break;
                    case ERangeType.RelativeTime:
                        // Parse the time from the textbox and validate
                        isValid = TimeSpan.TryParse(startTextBox.Text, out m_RelativeTimeStart);
                        if (isValid)
                        {
                            // A relative start is truncated to whole samples, e.g. 00:00:02.0009
                            // at 1000 Hz becomes sample 2000.
                            m_SampleStart = ConvertTimespanToSamples(m_RelativeTimeStart);
                            ValidateStartTextBox();

                            // Validate other text boxes
                            if (m_StartSampleIsValid)
                            {
                                // Both branches set the end the same way, keeping the current
                                // range size.
                                if (m_SampleStart + m_RangeSamples > m_TotalSamples - 1)
                                {   // Update the end textbox
                                    m_SampleEnd = m_SampleStart + m_RangeSamples - 1;
                                }
                                else
                                {   // Update the end textbox
                                    m_SampleEnd = m_SampleStart + m_RangeSamples - 1;
                                }

                                if (!m_RangeSizeIsValid)
                                    ValidateRangeSizeTextBox();

                                if (!m_EndSampleIsValid)
                                    ValidateEndTextBox();
                            }
                        }
                        break;
                    case ERangeType.AbsoluteTime:
                        // Parse the time from the textbox and validate
                        isValid = DateTime.TryParse(startTextBox.Text, out m_AbsoluteTimeStart);
                        if (isValid)
                        {
                            // The date is measured from the file start time, so a date before the
                            // file start gives a negative sample index, which ValidateStartTextBox
                            // flags.
                            m_SampleStart = ConvertDateTimeToSamples(m_AbsoluteTimeStart);
                            ValidateStartTextBox();

                            // Validate other text boxes
                            if (m_StartSampleIsValid)
                            {
                                if (m_SampleStart + m_RangeSamples > m_TotalSamples - 1)
                                {   // Update the end textbox
                                    m_SampleEnd = m_SampleStart + m_RangeSamples - 1;
                                }
                                else
                                {   // Update the end textbox
                                    m_SampleEnd = m_SampleStart + m_RangeSamples - 1;
                                }

                                if (!m_RangeSizeIsValid)
                                    ValidateRangeSizeTextBox();

                                if (!m_EndSampleIsValid)
                                    ValidateEndTextBox();
                            }
                        }
                        break;
                }
            }
            catch (WddException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Parses the end in the current units and, unlike the other two boxes, keeps the start
        /// fixed and derives the range size from it. A failed parse changes no sample field.
        /// </summary>
        private void endTextBox_TextChanged(object sender, EventArgs e)
        {
            Point cursor_pos;
            GetCaretPos(out cursor_pos);

            int cursorPosition = endTextBox.GetCharIndexFromPosition(cursor_pos);

            try
            {
                bool isValid = false;
                switch (m_RangeType)
                {
                    case ERangeType.SampleNumber:
                        long samples;
                        if (!long.TryParse(endTextBox.Text, out samples))
                            break;
                        // The new size is end - start + 1, so start 100 and end 199 give 100
                        // samples; an end below the start is stopped by validation before the size
                        // is touched.
                        m_SampleEnd = samples;
                        ValidateEndTextBox();

                        // Validate other text boxes
                        if (m_EndSampleIsValid)
                        {
                            // Update the range
                            m_RangeSamples = m_SampleEnd - m_SampleStart + 1;
                            m_RangeTimespan = ConvertSamplesToTimespan(m_RangeSamples);

                            // With the size and start now consistent with the new end, boxes
                            // flagged earlier are checked again.
                            if (!m_RangeSizeIsValid)
                                ValidateRangeSizeTextBox();

                            if (!m_StartSampleIsValid)
                                ValidateStartTextBox();

                        }

                        break;
                    case ERangeType.RelativeTime:
                        // Parse the time from the textbox and validate
                        isValid = TimeSpan.TryParse(endTextBox.Text, out m_RelativeTimeEnd);
                        if (isValid)
                        {
                            // A relative end is truncated to a whole sample index, then converted
                            // back into a size with the current start.
                            m_SampleEnd = ConvertTimespanToSamples(m_RelativeTimeEnd);
                            ValidateEndTextBox();

                            // Validate other text boxes
                            if (m_EndSampleIsValid)
                            {
                                // Update the range
                                m_RangeSamples = m_SampleEnd - m_SampleStart + 1;
                                m_RangeTimespan = ConvertSamplesToTimespan(m_RangeSamples);

                                if (!m_RangeSizeIsValid)
                                    ValidateRangeSizeTextBox();

                                if (!m_StartSampleIsValid)
                                    ValidateStartTextBox();
                            }
                        }
                        break;
                    case ERangeType.AbsoluteTime:
                        // Parse the time from the textbox and validate
                        isValid = DateTime.TryParse(endTextBox.Text, out m_AbsoluteTimeEnd);
                        if (isValid)
                        {
                            // The date is measured from the file start time; a date before it
                            // gives a negative index, which the end-before-start check rejects.
                            m_SampleEnd = ConvertDateTimeToSamples(m_AbsoluteTimeEnd);
                            ValidateEndTextBox();

                            // Validate other text boxes
                            if (m_EndSampleIsValid)
                            {
                                // Update the range
                                m_RangeSamples = m_SampleEnd - m_SampleStart + 1;
                                m_RangeTimespan = ConvertSamplesToTimespan(m_RangeSamples);

                                if (!m_RangeSizeIsValid)
                                    ValidateRangeSizeTextBox();

                                if (!m_StartSampleIsValid)
                                    ValidateStartTextBox();
                            }
                        }
                        break;
                }
            }
            catch (WddException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// The scroll bar value is the start sample, and the end follows so the range size is kept.
        /// Because LargeChange equals the range size, WinForms caps the user-reachable value at
        /// Maximum - LargeChange + 1; with 1000 samples and a 100-sample range that is 900, so the
        /// end reaches at most 999.
        /// </summary>
        private void rangeScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            m_SampleStart = e.NewValue;
            m_SampleEnd = m_SampleStart + m_RangeSamples - 1;

            UpdateTextBoxes();
        }

        /// <summary>
        /// Fires when focus moves from this control to another control on the form.
        /// </summary>
        private void DataRangeControl_Leave(object sender, EventArgs e)
        {
            if (!IsValidRange())
            {
                System.Windows.Forms.MessageBox.Show("The data range is invalid.  Please correct the data range before converting the file.",
                    "Range Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Pulls focus back into the control so the user corrects the range before moving
                // on.
                this.Focus();
            }
        }

        /// <summary>
        /// Loads a new file's parameters and resets the selection to the whole file. It must run
        /// before any edit or scroll, because every conversion divides by the scan rate stored
        /// here.
        /// </summary>
        public void InitDataRange(DateTime startTime, long numberOfSamples, double scanRate)
        {
            // Whole-file duration in milliseconds, truncated: 1000 samples at 100 Hz is 0.01 *
            // 1000 * 1000 = 10000 ms.
            long dMillisBetweenSamples = (long)((1 / scanRate) * numberOfSamples * 1000);

            m_TotalSamples = numberOfSamples;
            m_FileStartTime = startTime;
            m_RangeSamples = numberOfSamples;
            // A TimeSpan tick is 100 ns, so 10000 ticks make one millisecond; 10000 ms becomes
            // 100,000,000 ticks, i.e. 10 seconds.
            m_RangeTimespan = new TimeSpan(dMillisBetweenSamples * 10000);
            m_ScanRate = scanRate;
            m_SampleTime = 1 / scanRate;

            // Init data ranges
            m_SampleStart = 0;
            // The end index is inclusive, so a 1000-sample file runs from 0 to 999.
            m_SampleEnd = numberOfSamples-1;

            m_RelativeTimeStart = new TimeSpan(0);
            // This field holds the full n / rate duration; the end box itself is redrawn from
            // m_SampleEnd, which is n - 1 samples from the start.
            m_RelativeTimeEnd = new TimeSpan(dMillisBetweenSamples * 10000);

            m_AbsoluteTimeStart = startTime;
            m_AbsoluteTimeEnd = startTime + m_RelativeTimeEnd;

            // init ScrollBar
            rangeScrollBar.Minimum = 0;
            // The scroll bar value is a start index, so its range covers every index 0 to total -
            // 1; LargeChange is set later by UpdateScrollBar.
            rangeScrollBar.Maximum = (int)m_TotalSamples - 1;

            // Clear out errors if any
            m_RangeErrorProvider.SetError(rangeSizeTextBox, string.Empty);
            // Clears any error icons left from an earlier file; the validity flags are not touched
            // here.
            m_StartSampleErrorProvider.SetError(startTextBox, string.Empty);
            m_EndSampleErrorProvider.SetError(endTextBox, string.Empty);

            UpdateTextBoxes();
            UpdateScrollBar();
        }

        public bool IsValidRange()
        {
            // True only when all three boxes last passed validation; each flag is updated only
            // when its Validate method runs.
            if (m_RangeSizeIsValid && m_StartSampleIsValid && m_EndSampleIsValid)
                return true;
            else
                return false;
        }

        #region Properties

        /// <summary>
        /// The number of samples to be read
        /// </summary>
        public long RangeSamples
        {
            // The setters on these properties only store the value; they neither redraw the boxes
            // nor revalidate.
            get { return m_RangeSamples; }
            set { m_RangeSamples = value; }
        }

        /// <summary>
        /// The relative time to be read
        /// </summary>
        public TimeSpan RangeTimespan
        {
            get { return m_RangeTimespan; }
            set { m_RangeTimespan = value; }
        }

        /// <summary>
        /// Start index of the sample to be read
        /// </summary>
        public long SampleStart
        {
            get { return m_SampleStart; }
            set { m_SampleStart = value; }
        }

        /// <summary>
        ///  End sample index
        /// </summary>
        public long SampleEnd
        {
            get { return m_SampleEnd; }
            set { m_SampleEnd = value; }
        }

        /// <summary>
        /// The start of the relative time range
        /// </summary>
        public TimeSpan RelativeTimeStart
        {
            get { return m_RelativeTimeStart; }
            set { m_RelativeTimeStart = value; }
        }

        /// <summary>
        /// The end of the relative time range
        /// </summary>
        public TimeSpan RelativeTimeEnd
        {
            get { return m_RelativeTimeEnd; }
            set { m_RelativeTimeEnd = value; }
        }

        /// <summary>
        /// The start of the absolute time range
        /// </summary>
        public DateTime AbsoluteTimeStart
        {
            get { return m_AbsoluteTimeStart; }
            set { m_AbsoluteTimeStart = value; }
        }

        /// <summary>
        /// The end of the absolute time range
        /// </summary>
        public DateTime AbsoluteTimeEnd
        {
            get { return m_AbsoluteTimeEnd; }
            set { m_AbsoluteTimeEnd = value; }
        }

        /// <summary>
        /// Refreshes the shared DataRange from the current start, inclusive end, sample count and
        /// hour format before returning it. The range type is not copied, since the selection is
        /// expressed in samples whatever the display units.
        /// </summary>
        public DataRange DataRange
        {
            get
            {
                m_DataRange.start = m_SampleStart;
                m_DataRange.end = m_SampleEnd;
                m_DataRange.numberOfSamples = m_RangeSamples; 
                m_DataRange.hourFormat = m_HourFormat;

                return m_DataRange;
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Writes the sample-based state into the boxes in the current units. TextChanged handlers
        /// are detached while writing so that the control's own text is not parsed back into the
        /// sample fields, where a truncated time could move the range by a sample.
        /// </summary>
        private void UpdateTextBoxes()
        {

            // Removal with a new delegate works because delegates compare equal by target and
            // method.
            rangeSizeTextBox.TextChanged -= new EventHandler(this.rangeSizeTextBox_TextChanged);
            startTextBox.TextChanged -= new EventHandler(this.startTextBox_TextChanged);
            endTextBox.TextChanged -= new EventHandler(this.endTextBox_TextChanged);

            // The total is always shown as a sample count, whatever the range type.
            totalDataSizeLabel.Text = m_TotalSamples.ToString();
            switch (m_RangeType)
            {
                case ERangeType.SampleNumber:
                    rangeSizeTextBox.Text = m_RangeSamples.ToString();
                    startTextBox.Text = m_SampleStart.ToString();
                    endTextBox.Text = m_SampleEnd.ToString();
                    break;
                case ERangeType.RelativeTime:
                    // TimeSpan.ToString uses the constant format [d.]hh:mm:ss[.fffffff], e.g.
                    // 00:00:01.5000000 for 1500 samples at 1000 Hz.
                    rangeSizeTextBox.Text = (ConvertSamplesToTimespan(m_RangeSamples)).ToString();
                    startTextBox.Text = (ConvertSamplesToTimespan(m_SampleStart)).ToString();
                    endTextBox.Text = (ConvertSamplesToTimespan(m_SampleEnd)).ToString();
                    break;
                case ERangeType.AbsoluteTime:
                    rangeSizeTextBox.Text = (ConvertSamplesToTimespan(m_RangeSamples)).ToString();
                    // Absolute mode shows only the start and end as dates; the range size is still
                    // a duration.
                    startTextBox.Text = ConvertSamplesToDateTime(m_SampleStart).ToString(m_AbsoluteTimeFormatString);
                    endTextBox.Text = ConvertSamplesToDateTime(m_SampleEnd).ToString(m_AbsoluteTimeFormatString);
                    break;
            }
            // Handlers are restored so user edits are parsed again.
            rangeSizeTextBox.TextChanged += new EventHandler(this.rangeSizeTextBox_TextChanged);
            startTextBox.TextChanged += new EventHandler(this.startTextBox_TextChanged);
            endTextBox.TextChanged += new EventHandler(this.endTextBox_TextChanged);
        }

        private void UpdateScrollBar()
        {
            // A flagged range can end before its start or start past the last sample, which the
            // scroll bar cannot take; it keeps its position until the range is corrected.
            if (!IsValidRange())
                return;

            double start = m_SampleStart;
            double end = m_SampleEnd;
            double total = m_TotalSamples;

            // The thumb is sized to the selected share of the file, which multiplies back to the
            // range size: start 200, end 299, total 1000 gives ratio 0.1 and LargeChange 100.
            double ratio = (end - start + 1) / total;

            rangeScrollBar.LargeChange = (int)(total * ratio);
            // Setting Value outside Minimum..Maximum throws in WinForms, which the validity check
            // above avoids.
            rangeScrollBar.Value = Convert.ToInt32(start);
        }

        /// <summary>
        /// Converts a sample count to a duration by truncating to whole milliseconds before
        /// building ticks, so any part below 1 ms is dropped: 1 sample at 3 Hz is 333 ms, and 1
        /// sample at 44100 Hz is 0 ms.
        /// </summary>
        private TimeSpan ConvertSamplesToTimespan(long samples)
        {
            const long ticksPerMsec = 10000;
            double seconds_between_samples = (double)1 / m_ScanRate;

            // Both directions truncate, so a round trip can lose a sample: 1 sample at 3 Hz gives
            // 333 ms, and 333 / 333.33 converts back to 0 samples.
            long msec = (long)(seconds_between_samples * samples * 1000);
            TimeSpan ts = new TimeSpan(msec * ticksPerMsec);
            return ts;
        }

        /// <summary>
        /// An absolute time is the file start time plus the sample offset as a duration, with the
        /// same whole-millisecond truncation.
        /// </summary>
        private DateTime ConvertSamplesToDateTime(long samples)
        {
            TimeSpan ts = ConvertSamplesToTimespan(samples);
            DateTime dateTime = m_FileStartTime + ts;
            return dateTime;
        }

        /// <summary>
        /// Divides the duration by the milliseconds per sample and truncates toward zero: 1.5 s at
        /// 1000 Hz is 1500 / 1 = 1500 samples, and -0.5 ms at 1000 Hz becomes 0, not -1.
        /// </summary>
        private long ConvertTimespanToSamples(TimeSpan timespan)
        {
            double seconds_between_samples = (double)1 / m_ScanRate;
            double milliseconds_between_samples = seconds_between_samples * 1000;

            long samples = (long)(timespan.TotalMilliseconds / milliseconds_between_samples);

            return samples;

        }

        /// <summary>
        /// A date before the file start gives a negative span and so a negative sample count, which
        /// the validators reject.
        /// </summary>
        private long ConvertDateTimeToSamples(DateTime dateTime)
        {

            TimeSpan ts = dateTime - m_FileStartTime;
            long samples = ConvertTimespanToSamples(ts);

            return samples;
        }

        /// <summary>
        /// Selects the run of digits around cursorPosition, bounded by the nearest non-digit on
        /// each side. Example: in "00:05:30", cursor 4 scans left to the ':' at 2 for start 3 and
        /// right to the ':' at 5 for end 4, selecting "05".
        /// </summary>
        private void SetSelection(TextBox tb, int cursorPosition)
        {
            int start = 0;
            int end = 0;
            // An empty text gives start 0 and end -1, so the selection length is 0.
            int length = tb.Text.Length;

            // Set select start
            if (cursorPosition == 0)
            {
                start = 0;
            }
            else
            {
                // If no non-digit lies to the left, start keeps its value of 0 and the selection
                // reaches the beginning of the text.
                for (int i = cursorPosition - 1; i >= 0; i--)
                {
                    if (!char.IsNumber(tb.Text[i]))
                    {
                        start = i + 1;  // the character to the right of the cursor
                        break;
                    }
                }
            }

            // Set select end
            if (cursorPosition == length)
            {
                end = length - 1;
            }
            else
            {
                // End defaults to the last character, so a digit run reaching the end of the text
                // is selected in full.
                end = length - 1;
                for (int i = cursorPosition; i < length; i++)
                {
                    if (!char.IsNumber(tb.Text[i]))
                    {
                        end = i - 1;
                        break;
                    }
                }
            }

            // Set the selection start
            tb.SelectionStart = start;
            // Set the selection length
            tb.SelectionLength = (end - start + 1);
        }

        /// <summary>
        /// The flag and icon are reset first, so a corrected value clears an earlier error. The
        /// range must hold at least one sample, and may not exceed the file, nor reach past its
        /// end from the current start. Example: total 1000, start 950 and range 100 reach 1050
        /// and are rejected.
        /// </summary>
        private void ValidateRangeSizeTextBox()
        {
            m_RangeSizeIsValid = true;
            m_RangeErrorProvider.SetError(rangeSizeTextBox, string.Empty);

            // Check to see if range size value exceeds total possible samples
            if (m_RangeSamples > m_TotalSamples)
            {
                m_RangeErrorProvider.SetError(rangeSizeTextBox, string.Format("The range size ({0}) exceeds the total number of samples ({1}) in the file", m_RangeSamples, m_TotalSamples));
                m_RangeSizeIsValid = false;
            }
            // Check to see if the range holds no sample
            else if (m_RangeSamples < 1)
            {
                m_RangeErrorProvider.SetError(rangeSizeTextBox, string.Format("The range size ({0}) is less than one sample", m_RangeSamples));
                m_RangeSizeIsValid = false;
            }
            // Check to see if range size index goes past the end of the total samples
            else if (m_RangeSamples + m_SampleStart > m_TotalSamples)
            {
                m_RangeErrorProvider.SetError(rangeSizeTextBox, string.Format("The start sample ({0}) plus range size ({1}) exceeds the total number of samples ({2}) in the file", m_SampleStart, m_RangeSamples, m_TotalSamples));
                m_RangeSizeIsValid = false;
            }
        }

        /// <summary>
        /// Accepts a start from 0 up to total - 1 only if its range still ends on or before the
        /// last sample, that is when start + range &lt;= total.
        /// </summary>
        private void ValidateStartTextBox()
        {
            m_StartSampleIsValid = true;
            m_StartSampleErrorProvider.SetError(startTextBox, string.Empty);

            // Check to see if the start index goes past the end of total samples
            if (m_SampleStart > (m_TotalSamples - 1))
            {
                m_StartSampleErrorProvider.SetError(startTextBox, string.Format("The sample start index ({0}) exceeds the total number of samples in the file.", m_SampleStart, m_TotalSamples - 1));
                m_StartSampleIsValid = false;
            }
            // Check to see if the start index lies before the first sample
            else if (m_SampleStart < 0)
            {
                m_StartSampleErrorProvider.SetError(startTextBox, string.Format("The sample start index ({0}) is before the first sample in the file.", m_SampleStart));
                m_StartSampleIsValid = false;
            }
            // Check to see if the start index plus the range size goes past the end of total samples
            else if ((m_RangeSamples + m_SampleStart - 1) > (m_TotalSamples - 1))
            {
                m_StartSampleErrorProvider.SetError(startTextBox, string.Format("The start sampleindex ({0}) plus range size ({1}) exceeds the total number of samples ({2}) in the file.", m_SampleStart, m_RangeSamples, m_TotalSamples - 1));
                m_StartSampleIsValid = false;
            }
        }

        /// <summary>
        /// Accepts an end from the start up to total - 1: with 1000 samples and start 100, ends 100
        /// to 999 pass while 1000 and 99 fail. The flag and icon are reset first so a corrected
        /// value clears an earlier error, and a negative end is caught by the second check whenever
        /// the start is zero or more.
        /// </summary>
        private void ValidateEndTextBox()
        {
            m_EndSampleIsValid = true;
            m_EndSampleErrorProvider.SetError(endTextBox, string.Empty);

            // Check to see if the end index goes past the end of total samples
            if (m_SampleEnd > (m_TotalSamples - 1))
            {
                m_EndSampleErrorProvider.SetError(endTextBox, string.Format("The sample end index ({0}) exceeds the total number of samples ({1}) in the file.", m_SampleEnd, m_TotalSamples - 1));
                m_EndSampleIsValid = false;
            }
            // Check to see if the end index is less than the start index
            else if (m_SampleEnd < m_SampleStart)
            {
                m_EndSampleErrorProvider.SetError(endTextBox, string.Format("The range end index ({0}) is less than the range start index ({1}).", m_SampleEnd, m_SampleStart));
                m_EndSampleIsValid = false;
            }
        }

        /// <summary>
        /// Returns the text of the range-size box from its last '.' onward, e.g. ".250" from
        /// "00:00:01.250". It returns empty when there is no '.', or when a ':' follows it, as in
        /// "1.02:03:04" where the '.' separates days.
        /// </summary>
        private string GetMsecSubstring(string timeString)
        {
            // Get the milliseconds portion of the string
            int index = rangeSizeTextBox.Text.LastIndexOf('.');

            string timestampMSecString = string.Empty;

            if (index == -1)
            {
                return string.Empty;
            }
            else
            {
                timestampMSecString = rangeSizeTextBox.Text.Substring(index);
                if (timestampMSecString.Contains(":"))
                    return string.Empty;
            }

            return timestampMSecString;
        }

        /// <summary>
        /// True when any character other than '.' or '0' appears: ".000" and an empty string give
        /// false, ".010" gives true.
        /// </summary>
        private bool IsMsecStringNonZero(string msecString)
        {
            // Check to see if the milliseconds string contains a non-zero digit
            for (int i = 0; i < msecString.Length; i++)
            {
                if (msecString[i] != '.' && msecString[i] != '0')
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Win32 call that returns the caret position in client coordinates of the window owning
        /// the caret; the TextChanged handlers pass it to GetCharIndexFromPosition.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetCaretPos")]
        public static extern bool GetCaretPos(out Point lpPoint);

    }
}
