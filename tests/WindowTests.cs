using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WddFileConverter.FormatPanels;
using Xunit;

namespace WddFileConverter.Tests
{
    public class WindowTests
    {
        private static string[] Formats(App app)
        {
            return app.Get<ComboBox>("fileFormatComboBox").Items.Cast<KeyValuePair<string, FileFormat>>().Select(kvp => kvp.Key).ToArray();
        }

        [Fact]
        public void WindowListsWddFileOfInputFolderAndShowsItsChannels()
        {
            string dir = Wdd.NewFolder();
            Wdd.Write(dir + "/rec.wdd", 2, 10);
            using (var app = new App())
            {
                app.Get<TextBox>("inputPathTextBox").Text = dir;

                Assert.Equal(new[] { "rec.wdd" }, app.Get<ListBox>("inputFilesListBox").Items.Cast<string>());
                Assert.Equal(new object[] { "AI0", "AI1" }, app.Get<ListBox>("channelsToConvertListBox").Items.Cast<object>());
                Assert.Contains("Number of channels 2, Samples per channel 10, Scan rate = 1000", app.Get<Label>("fileInfoLabel").Text);
            }
        }

        [Fact]
        public void MissingOrUnreadableSettingsGiveTheDefaults()
        {
            using (var app = new App())
            {
                Assert.Equal(new[] { "", "", "UFF58b" }, new[] { app.Get<TextBox>("inputPathTextBox").Text,
                    app.Get<TextBox>("outputPathTextBox").Text, app.Get<ComboBox>("fileFormatComboBox").Text });
                Assert.False(app.Get<CheckBox>("overwriteFileCheckBox").Checked);
            }
            string folder = Wdd.NewFolder();
            File.WriteAllText(folder + "/WebDaqUISettings.dat", "not settings");
            using (var app = new App(folder))
            {
                Assert.Equal("UFF58b", app.Get<ComboBox>("fileFormatComboBox").Text);
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void SettingsAreSavedOnCloseOrExitAndRestoredAtTheNextStart()
        {
            string input = Wdd.NewFolder(), output = Wdd.NewFolder();
            Wdd.Write(input + "/rec.wdd", 2, 10);
            string folder;
            using (var app = new App())
            {
                folder = app.Folder;
                app.Open(input, output);
                app.Format("UFF58 (ASCII)");
                app.Get<ComboBox>("dataPrecisionComboBox").SelectedIndex = 1;
                app.Get<Button>("addResponseDirectionButton").PerformClick();
                app.Format("CSV");
                app.Get<CheckBox>("fileHeaderCheckBox").Checked = true;
                app.Get<CheckBox>("timestampCheckBox").Checked = true;
                app.Get<TextBox>("decimalPlacesTextBox").Text = "5";
                app.Get<ComboBox>("decimalFormatComboBox").SelectedIndex = 1;
                app.Get<ComboBox>("separatorComboBox").SelectedIndex = 2;
                app.Get<ComboBox>("timeFormatComboBox").SelectedIndex = 1;
                app.Get<NumericUpDown>("timestampPrecisionNumericUpDown").Value = 2;
                app.Get<RadioButton>("hour24RadioButton").Checked = true;
                app.Get<CheckBox>("overwriteFileCheckBox").Checked = true;
            }
            using (var app = new App(folder))
            {
                Assert.Equal(new[] { input, output, "CSV" }, new[] { app.Get<TextBox>("inputPathTextBox").Text,
                    app.Get<TextBox>("outputPathTextBox").Text, app.Get<ComboBox>("fileFormatComboBox").Text });
                Assert.True(app.Get<CheckBox>("overwriteFileCheckBox").Checked);
                var csv = app.Get<CsvPanel>("CsvPanel");
                Assert.Equal(new object[] { true, false, false, true, 5, 2, EDecimalFormat.Comma, ESeparator.Tab, ETimeFormat.Absolute, RangeControl.EHourFormat.Hour24 },
                    new object[] { csv.IncludeFileHeader, csv.IncludeColumnHeader, csv.IncludeSampleNumber, csv.IncludeTimestamp, csv.DecimalPlaces,
                        csv.TimestampPrecision, csv.DecimalFormat, csv.Separator, csv.TimeFormat, csv.HourFormat });
                Assert.Equal(new object[] { true, "5", "Tab", 2m }, new object[] { app.Get<CheckBox>("fileHeaderCheckBox").Checked,
                    app.Get<TextBox>("decimalPlacesTextBox").Text, app.Get<ComboBox>("separatorComboBox").Text, app.Get<NumericUpDown>("timestampPrecisionNumericUpDown").Value });

                app.Format("UFF58 (ASCII)");
                var uff = app.Get<UffPanel>("UffPanel");
                Assert.Equal(EDataPrecision.Single, uff.DataPrecision);
                Assert.Equal(new[] { ResponseDirection.Scalar }, uff.ResponseDirectionList.ToArray());
                Assert.Equal(1, app.Get<DataGridView>("responseDirectionDataGridView").Rows.Count);
                app.Format("UFF58b");
                Assert.Equal(EDataPrecision.Double, app.Get<UffPanel>("UffPanel").DataPrecision);

                app.Get<CheckBox>("overwriteFileCheckBox").Checked = false;
                app.Get<Button>("exitButton").PerformClick();
                Assert.True(app.Window.IsDisposed);
            }
            using (var app = new App(folder))
            {
                Assert.Equal("UFF58b", app.Get<ComboBox>("fileFormatComboBox").Text);
                Assert.False(app.Get<CheckBox>("overwriteFileCheckBox").Checked);
            }
        }

        [Fact]
        public void OnlyWddFilesAreListedAndRefreshListsNewOnes()
        {
            string dir = Wdd.NewFolder();
            Wdd.Write(dir + "/a.wdd", 1, 4);
            File.WriteAllText(dir + "/notes.txt", "");
            using (var app = new App())
            {
                app.Get<TextBox>("inputPathTextBox").Text = dir;
                var files = app.Get<ListBox>("inputFilesListBox");
                Assert.Equal(new[] { "a.wdd" }, files.Items.Cast<string>());
                Assert.Equal(0, files.SelectedIndex);

                Wdd.Write(dir + "/b.WDD", 1, 4);
                app.Get<Button>("refreshButton").PerformClick();
                Assert.Equal(new[] { "a.wdd", "b.WDD" }, files.Items.Cast<string>().OrderBy(f => f));
                Assert.Equal(0, files.SelectedIndex);
            }
        }

        [Fact]
        public void SeveralFilesShowTheirCountAndWavIsOfferedOnlyForWebDaq504Files()
        {
            string dir = Wdd.NewFolder();
            Wdd.Write(dir + "/a.wdd", 1, 4);
            Wdd.Write(dir + "/b.wdd", 1, 4);
            Wdd.Write(dir + "/c.wdd", 1, 4, productId: 100);
            using (var app = new App())
            {
                app.Get<TextBox>("inputPathTextBox").Text = dir;
                var files = app.Get<ListBox>("inputFilesListBox");
                int a = files.Items.IndexOf("a.wdd"), b = files.Items.IndexOf("b.wdd"), c = files.Items.IndexOf("c.wdd");
                files.ClearSelected();
                files.SetSelected(a, true);
                Assert.Contains("WAV", Formats(app));

                files.SetSelected(b, true);
                Assert.Equal("2 files selected", app.Get<Label>("fileInfoLabel").Text);
                Assert.Contains("WAV", Formats(app));
                Assert.False(app.Get<Panel>("channelSelectionPanel").Enabled);

                files.SetSelected(c, true);
                Assert.Equal("3 files selected", app.Get<Label>("fileInfoLabel").Text);
                Assert.DoesNotContain("WAV", Formats(app));

                files.ClearSelected();
                files.SetSelected(c, true);
                Assert.DoesNotContain("WAV", Formats(app));
                Assert.Equal(new[] { "UFF58b", "UFF58 (ASCII)", "CSV" }, Formats(app));
            }
        }

        [Fact]
        public void EachFormatLoadsItsOwnOptionsPanel()
        {
            using (var app = new App())
            {
                var formatPanel = app.Get<Panel>("formatPanel");
                var loaded = new List<Control>();
                foreach (string format in new[] { "UFF58b", "UFF58 (ASCII)", "CSV", "WAV" })
                {
                    app.Format(format);
                    loaded.Add(formatPanel.Controls.Cast<Control>().Single());
                }
                Assert.Equal(new[] { typeof(UffPanel), typeof(UffPanel), typeof(CsvPanel), typeof(WavPanel) }, loaded.Select(p => p.GetType()));
                Assert.NotSame(loaded[0], loaded[1]);
                Assert.Empty(loaded[3].Controls);
            }
        }

        [Fact]
        public void LeavingAMissingOutputFolderOffersToCreateIt()
        {
            string parent = Wdd.NewFolder();
            using (var app = new App())
            {
                var output = app.Get<TextBox>("outputPathTextBox");
                app.Answers.Enqueue("Cancel");
                output.Text = parent + "/refused";
                Ui.Raise(output, "OnLeave");
                Assert.False(Directory.Exists(parent + "/refused"));

                output.Text = parent + "/out";
                Ui.Raise(output, "OnLeave");
                Assert.True(Directory.Exists(parent + "/out"));
                Assert.Equal(2, app.Messages.Count);
                Assert.StartsWith("Warning: The output directory \"" + parent + "/out\" does not exist.", app.Messages[1]);

                Ui.Raise(output, "OnLeave");
                Assert.Equal(2, app.Messages.Count);
            }
        }
    }
}
