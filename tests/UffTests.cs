using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace WddFileConverter.Tests
{
    public class UffTests
    {
        private static readonly string NL = Environment.NewLine;

        /// <summary>The ID lines and header records 6 to 12 of channel AIc's dataset.</summary>
        private static string Header(App app, int channel, string direction, string valueType, string samples, string deltaX = "1.00000E-003")
        {
            string start = app.RecordingStart().ToString("dd-MMM-yy HH:mm:ss");
            return "Time Waveform\r\nNONE\r\n" + start + "\r\nAI" + channel + "\r\nJob: TestJob\r\n" +
                "    1         0    0         0 NONE               " + channel + direction + " NONE               0   0\r\n" +
                valueType + samples + "         1 0.00000E+000 " + deltaX + " 0.00000E+000\r\n" +
                "        17    0    0    0 Time                 s                   \r\n" +
                "         1    0    0    0 Voltage              V                   \r\n" +
                "         0    0    0    0 NONE                 NONE                \r\n" +
                "         0    0    0    0 NONE                 NONE                \r\n";
        }

        private static string Latin1(byte[] bytes)
        {
            return Encoding.GetEncoding("iso-8859-1").GetString(bytes);
        }

        private static string Bytes(params double[] values)
        {
            return Latin1(values.SelectMany(BitConverter.GetBytes).ToArray());
        }

        private static string Bytes(params float[] values)
        {
            return Latin1(values.SelectMany(BitConverter.GetBytes).ToArray());
        }

        [Fact]
        public void Uff58AsciiWritesOneDatasetPerChannelWithFourDoublesALine()
        {
            using (var app = new App())
            Ui.InCommaCulture(() =>
            {
                string output = app.OpenRecording("UFF58 (ASCII)", 2, 5);
                app.Convert();

                Assert.Equal(
                    "    -1\r\n    58\r\n" + Header(app, 0, "   0", "         4", "         5") +
                    " 1.000000000000E+002 1.010000000000E+002 1.020000000000E+002 1.030000000000E+002" + NL +
                    " 1.040000000000E+002" + NL + "    -1\r\n" +
                    "    -1\r\n    58\r\n" + Header(app, 1, "   0", "         4", "         5") +
                    "-2.000000000000E+002-2.010000000000E+002-2.020000000000E+002-2.030000000000E+002" + NL +
                    "-2.040000000000E+002" + NL + "    -1\r\n",
                    File.ReadAllText(output + "/rec.uff"));
            });
        }

        [Fact]
        public void Uff58bWritesTheDataBlockByteCountAndRawDoubles()
        {
            using (var app = new App())
            {
                string output = app.OpenRecording("UFF58b", 2, 3, 100);
                app.Convert();

                string record = "    58b     1     2          11          24     0     0           0           0\r\n";
                Assert.Equal(
                    "    -1\r\n" + record + Header(app, 0, "   0", "         4", "         3", "1.00000E-002") + Bytes(100.0, 101.0, 102.0) + "\r\n    -1\r\n" +
                    "    -1\r\n" + record + Header(app, 1, "   0", "         4", "         3", "1.00000E-002") + Bytes(-200.0, -201.0, -202.0) + "\r\n    -1\r\n",
                    Latin1(File.ReadAllBytes(output + "/rec.uff")));
            }
        }

        [Fact]
        public void SinglePrecisionWritesSixValuesALineOrFourByteFloats()
        {
            using (var app = new App())
            Ui.InCommaCulture(() =>
            {
                string output = app.OpenRecording("UFF58 (ASCII)", 1, 7);
                app.Get<ComboBox>("dataPrecisionComboBox").SelectedIndex = 1;
                app.Convert();
                Assert.Equal(
                    "    -1\r\n    58\r\n" + Header(app, 0, "   0", "         2", "         7") +
                    " 1.00000E+002 1.01000E+002 1.02000E+002 1.03000E+002 1.04000E+002 1.05000E+002" + NL +
                    " 1.06000E+002" + NL + "    -1\r\n",
                    File.ReadAllText(output + "/rec.uff"));

                app.Format("UFF58b");
                app.Get<ComboBox>("dataPrecisionComboBox").SelectedIndex = 1;
                app.Get<CheckBox>("overwriteFileCheckBox").Checked = true;
                app.Convert();
                Assert.Equal(
                    "    -1\r\n    58b     1     2          11          28     0     0           0           0\r\n" +
                    Header(app, 0, "   0", "         2", "         7") + Bytes(100f, 101f, 102f, 103f, 104f, 105f, 106f) + "\r\n    -1\r\n",
                    Latin1(File.ReadAllBytes(output + "/rec.uff")));
            });
        }

        [Fact]
        public void ResponseDirectionsComeFromTheGridRowsInChannelOrder()
        {
            using (var app = new App())
            {
                string output = app.OpenRecording("UFF58 (ASCII)", 3, 1);
                var grid = app.Get<DataGridView>("responseDirectionDataGridView");
                var add = app.Get<Button>("addResponseDirectionButton");
                add.PerformClick();
                add.PerformClick();
                add.PerformClick();
                app.Get<Button>("removeResponseDirectionButton").PerformClick();
                Assert.Equal(new[] { "0", "1" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));

                grid.CurrentCell = grid.Rows[1].Cells[1];
                grid.BeginEdit(false);
                var combo = (ComboBox)grid.EditingControl;
                combo.SelectedIndex = combo.FindStringExact("-X Rotation");
                app.Convert();

                string[] records = File.ReadAllLines(output + "/rec.uff").Where(l => l.StartsWith("    1         0")).ToArray();
                Assert.Equal(new[] { "   0", "  -4", "   0" }, records.Select(r => r.Substring(51, 4)));
            }
        }
    }
}
