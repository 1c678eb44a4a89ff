/*
 * Checks CSV output end to end through the real window. Each test writes a recording, opens it
 * through App, sets panel controls by name, presses Convert and compares rec.csv. Values follow
 * Wdd.Value: AI0 reads 100 plus the sample index, and AI1 reads minus 200 minus it. Timestamps are
 * the index divided by the scan rate.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace WddFileConverter.Tests
{
    public class CsvTests
    {
        /// <summary>
        /// Data rows end with the platform newline, while header lines end in a literal CRLF, as
        /// the expected texts show.
        /// </summary>
        private static readonly string NL = Environment.NewLine;

        /// <summary>
        /// Only ever checks boxes, so a box left out keeps the state the window opens with.
        /// </summary>
        private static void Check(App app, params string[] boxes)
        {
            foreach (string box in boxes)
                app.Get<CheckBox>(box).Checked = true;
        }

        [Fact]
        public void CsvHoldsTheHeadersAndColumnsChosenInThePanel()
        {
            // The conversion runs under de-DE, yet the expected numbers keep a dot, so this output
            // does not take the machine's decimal comma.
            using (var app = new App())
            Ui.InCommaCulture(() =>
            {
                // At 2000.5 samples per second, sample 1 falls at 1 / 2000.5 = 0.00049988 s and is
                // written 0.000500. Sample 2 falls at 0.00099975 s and becomes 0.001000.
                string output = app.OpenRecording("CSV", 2, 3, 2000.5);
                Check(app, "fileHeaderCheckBox", "columnHeaderCheckBox", "sampleNumberCheckBox", "timestampCheckBox");
                app.Convert();

                DateTime start = app.RecordingStart();
                // The start time carries its zone offset without the colon, so +01:00 is written
                // GMT+0100. Every row, the column header included, ends with a trailing separator.
                Assert.Equal("WebDAQ-Test\r\nJob: TestJob\r\nSample Rate: 2000.5\r\n" +
                    "Start Time: " + start.ToString("ddd MMM dd yyyy hh:mm:ss tt") + " GMT" + start.ToString("zzz").Replace(":", "") + "\r\n\r\n" +
                    "Sample,Time (s),AI0 (V),AI1 (V),\r\n" +
                    "0,0.000000,100.000,-200.000," + NL +
                    "1,0.000500,101.000,-201.000," + NL +
                    "2,0.001000,102.000,-202.000," + NL, File.ReadAllText(output + "/rec.csv"));
            });
        }

        [Fact]
        public void AbsoluteTimestampsFollowTheHourFormatAndPrecision()
        {
            using (var app = new App())
            {
                // At 10 samples per second the second row falls 0.1 s after the start, shown as
                // .100 at precision 3 and as .1 at precision 1.
                string output = app.OpenRecording("CSV", 1, 2, 10);
                // Overwrite is checked, so the second Convert replaces rec.csv without a warning
                // dialog.
                Check(app, "fileHeaderCheckBox", "timestampCheckBox", "overwriteFileCheckBox");
                app.Get<ComboBox>("timeFormatComboBox").SelectedIndex = 1;
                app.Get<NumericUpDown>("timestampPrecisionNumericUpDown").Value = 3;
                app.Get<RadioButton>("hour24RadioButton").Checked = true;
                app.Convert();
                DateTime start = app.RecordingStart();
                string[] lines = File.ReadAllLines(output + "/rec.csv");
                // The fourth line holds the start time. Its first 36 characters are "Start Time: "
                // plus the 24-character 24-hour date, which leaves out the zone part.
                Assert.Equal("Start Time: " + start.ToString("ddd MMM dd yyyy HH:mm:ss"), lines[3].Substring(0, 36));
                Assert.Equal(new[] { start.ToString("yyyy-MM-dd HH:mm:ss") + ".000,100.000,", start.ToString("yyyy-MM-dd HH:mm:ss") + ".100,101.000," },
                    new[] { lines[5], lines[6] });

                app.Get<NumericUpDown>("timestampPrecisionNumericUpDown").Value = 1;
                app.Get<RadioButton>("hour12RadioButton").Checked = true;
                app.Convert();
                lines = File.ReadAllLines(output + "/rec.csv");
                Assert.Equal("Start Time: " + start.ToString("ddd MMM dd yyyy hh:mm:ss tt"), lines[3].Substring(0, 39));
                // In 12-hour form the designator follows the fraction.
                Assert.Equal(start.ToString("yyyy-MM-dd hh:mm:ss") + ".1 " + start.ToString("tt") + ",101.000,", lines[6]);
            }
        }

        [Fact]
        public void NumbersFollowDecimalPlacesDecimalMarkAndSeparator()
        {
            using (var app = new App())
            {
                string output = app.OpenRecording("CSV", 2, 2);
                Check(app, "columnHeaderCheckBox", "sampleNumberCheckBox", "timestampCheckBox");
                app.Get<TextBox>("decimalPlacesTextBox").Text = "1";
                app.Get<ComboBox>("decimalFormatComboBox").SelectedIndex = 1;
                app.Get<ComboBox>("separatorComboBox").SelectedIndex = 1;
                app.Get<NumericUpDown>("timestampPrecisionNumericUpDown").Value = 3;
                // The comma mark and semicolon separator apply to timestamps too, so 1 / 1000 s at
                // precision 3 reads 0,001.
                app.Convert();

                Assert.Equal("Sample;Time (s);AI0 (V);AI1 (V);\r\n" +
                    "0;0,000;100,0;-200,0;" + NL +
                    "1;0,001;101,0;-201,0;" + NL, File.ReadAllText(output + "/rec.csv"));
            }
        }

        [Fact]
        public void ADataRangeConvertsJustItsSamplesNumberedFromItsStart()
        {
            using (var app = new App())
            {
                string output = app.OpenRecording("CSV", 2, 6);
                Check(app, "sampleNumberCheckBox", "timestampCheckBox");
                app.Get<TextBox>("rangeSizeTextBox").Text = "2";
                app.Get<TextBox>("startTextBox").Text = "3";
                app.Convert();

                // Samples 3 and 4 keep their file numbers and their times from the file's start,
                // 0.003 s and 0.004 s.
                Assert.Equal("3,0.003000,103.000,-203.000," + NL +
                    "4,0.004000,104.000,-204.000," + NL, File.ReadAllText(output + "/rec.csv"));
            }
        }

        [Fact]
        public void SelectedChannelsConvertOnlyThePickedOnesAndAllChannelsEveryOne()
        {
            using (var app = new App())
            {
                string output = app.OpenRecording("CSV", 3, 1);
                Check(app, "columnHeaderCheckBox", "overwriteFileCheckBox");
                app.Get<RadioButton>("selectedChannelsRadioButton").Checked = true;
                var channels = app.Get<ListBox>("channelsToConvertListBox");
                Assert.True(channels.Enabled);
                // Clearing first drops any opening selection, so only channels 0 and 2, AI0 and
                // AI2, are converted.
                channels.ClearSelected();
                channels.SetSelected(0, true);
                channels.SetSelected(2, true);
                app.Convert();
                Assert.Equal("AI0 (V),AI2 (V),\r\n100.000,300.000," + NL, File.ReadAllText(output + "/rec.csv"));

                // Choosing all channels again disables the list and converts AI0 through AI2.
                app.Get<RadioButton>("allChannelsRadioButton").Checked = true;
                Assert.False(channels.Enabled);
                app.Convert();
                Assert.Equal("AI0 (V),AI1 (V),AI2 (V),\r\n100.000,-200.000,300.000," + NL, File.ReadAllText(output + "/rec.csv"));
            }
        }
    }
}
