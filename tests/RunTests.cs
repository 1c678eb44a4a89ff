/*
 * Tests whole conversion runs through App and the window. It also calls a converter's progress and
 * completion handlers directly, with the converter's fields set by hand. That converter comes from
 * ConverterManager.Instance, which App does not reset, so the cancel flag changed here is set back
 * before its test ends. Message boxes are answered through App, and their captions and texts are
 * checked in order.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WddFileConverter.FormatConverters;
using WddFileConverter.Singletons;
using Xunit;

namespace WddFileConverter.Tests
{
    public class RunTests
    {
        [Fact]
        public void ProgressDialogFollowsTheRunAndTheEndCountsTheConvertedFiles()
        {
            string input = Wdd.NewFolder(), output = Wdd.NewFolder();
            Wdd.Write(input + "/a.wdd", 1, 5);
            Wdd.Write(input + "/b.wdd", 1, 5);
            using (var app = new App())
            {
                app.Open(input, output);
                var files = app.Get<ListBox>("inputFilesListBox");
                // The expected count of 2 shows that the first file is already selected and this
                // adds the second.
                files.SetSelected(1, true);
                app.Get<Button>("convertButton").PerformClick();
                // The dialog is open straight after the click while the work runs, and it is
                // disposed once the run ends.
                ProgressBarDialog dialog = Application.OpenForms.OfType<ProgressBarDialog>().Single();
                Assert.True(dialog.Visible);
                Label currentFile = Ui.Get<Label>(dialog, "currentFileLabel");

                Ui.WaitFor(() => app.Messages.Any());
                Assert.Equal(new[] { "Conversion Complete: Conversion complete (2 file(s) converted)." }, app.Messages);
                Assert.True(dialog.IsDisposed);
                // After the run the label and bar still show the last file's state: file 2 of 2 at
                // 100.
                Assert.Equal(files.Items[1] + " (file 2 of 2)", currentFile.Text);
                Assert.Equal(100, dialog.CurrentFileProgressBar.Value);
                // With no format chosen, the output files take the .uff extension.
                Assert.True(File.Exists(output + "/a.uff") && File.Exists(output + "/b.uff"));
            }
        }

        [Fact]
        public void ProgressHandlerShowsTheFileAtWorkAndHandsOnACancel()
        {
            Converter converter = ConverterManager.Instance.GetConverter(FileFormat.CSV);
            using (var dialog = new ProgressBarDialog())
            {
                dialog.Show();
                // The fields stand for a run of 4 files with 1 done and b.wdd in progress. The
                // cancel click sets only CancelButtonPressed.
                converter.m_ProgressBarDialog = dialog;
                converter.m_CurrentFile = "b.wdd";
                converter.m_NumberOfFilesToBeConverted = 4;
                converter.m_NumberOfFilesConverted = 1;
                converter.m_CancelConversion = false;
                Ui.Get<Button>(dialog, "cancelButton").PerformClick();
                converter.convertBackgroundWorker_ProgressChanged(null, new ProgressChangedEventArgs(30, null));
                // The label counts converted files plus one, giving file 2 of 4. The overall bar
                // shows 1 of 4 done, 25, without the current file's 30. The pending cancel moves
                // into m_CancelConversion, and the dialog's flag is cleared.
                Assert.Equal(new object[] { "b.wdd (file 2 of 4)", 30, 25, true, false }, new object[] { Ui.Get<Label>(dialog, "currentFileLabel").Text,
                    dialog.CurrentFileProgressBar.Value, dialog.OverallProgressBar.Value, converter.m_CancelConversion, dialog.CancelButtonPressed });

                converter.m_NumberOfFilesConverted = 4;
                // With all 4 converted, the label stays at file 4 of 4 rather than 5, and the
                // overall bar reaches 100.
                converter.convertBackgroundWorker_ProgressChanged(null, new ProgressChangedEventArgs(100, null));
                Assert.Equal(new object[] { "b.wdd (file 4 of 4)", 100 }, new object[] { Ui.Get<Label>(dialog, "currentFileLabel").Text, dialog.OverallProgressBar.Value });
                converter.m_CancelConversion = false;
            }
        }

        [Fact]
        public void CancelAnsweredYesStopsTheRun()
        {
            string input = Wdd.NewFolder();
            // Each file holds 3,000,001 samples, so the run lasts long enough for the cancel to
            // land during the first file.
            Wdd.Write(input + "/a.wdd", 1, 3000001);
            Wdd.Write(input + "/b.wdd", 1, 3000001);
            // Each entry gives the format, the caption prefix its cancel prompt shows, and a
            // per-sample byte count. A file under that count times the samples counts as cut
            // short; for WAV the bound is 3,000,001 × 4 = 12,000,004 bytes.
            foreach (var format in new[] { new[] { "UFF58b", "Cance", "8" }, new[] { "CSV", "Cancel", "9" }, new[] { "WAV", "Cance", "4" } })
            {
                using (var app = new App())
                {
                    string output = Wdd.NewFolder();
                    app.Open(input, output);
                    app.Format(format[0]);
                    app.Get<ListBox>("inputFilesListBox").SetSelected(1, true);
                    // Queued before the click, so the cancel prompt is answered Yes.
                    app.Answers.Enqueue("Yes");
                    app.Get<Button>("convertButton").PerformClick();
                    Ui.Get<Button>(Application.OpenForms.OfType<ProgressBarDialog>().Single(), "cancelButton").PerformClick();
                    Ui.WaitFor(() => app.Messages.Any(m => m.StartsWith("Conversion Complete")));

                    // The run reports no converted file and leaves just the first file's partial
                    // output.
                    Assert.Equal(new[] { format[1] + " Conversion: Do you want to cancel the file conversion?",
                        "Conversion Complete: Conversion complete (0 file(s) converted)." }, app.Messages);
                    // Cut short: under the least bytes a whole run takes per sample.
                    Assert.True(new FileInfo(Directory.GetFiles(output).Single()).Length < 3000001 * int.Parse(format[2]));
                    // Each format gets a fresh output folder, which is removed after its check.
                    Directory.Delete(output, true);
                }
            }
            Directory.Delete(input, true);
        }

        [Fact]
        public void AnExistingOutputFileIsOverwrittenOnlyWhenAllowed()
        {
            foreach (var format in new[] { new[] { "CSV", "csv" }, new[] { "UFF58 (ASCII)", "uff" }, new[] { "WAV", "wav" } })
            {
                using (var app = new App())
                {
                    string output = app.OpenRecording(format[0], 1, 2);
                    string file = output + "/rec." + format[1];
                    // The pre-existing file holds old, so an overwrite shows up in its content.
                    File.WriteAllText(file, "old");
                    app.Answers.Enqueue("No");
                    // Answering No to the overwrite warning ends the run at that message, before
                    // any progress dialog opens.
                    app.Convert("WDD Warning");
                    Assert.Empty(Application.OpenForms.OfType<ProgressBarDialog>());
                    Assert.Equal("old", File.ReadAllText(file));
                    // The warning names the extension in capitals, for example UFF for the ASCII
                    // format.
                    Assert.Equal(new[] { "WDD Warning: One or more " + format[1].ToUpper() + " files with the same name already exist in the output directory.  Would you like to overwrite them?" }, app.Messages);

                    // With overwrite allowed no warning appears, so the second run adds only its
                    // completion message.
                    app.Get<CheckBox>("overwriteFileCheckBox").Checked = true;
                    app.Convert();
                    Assert.NotEqual("old", File.ReadAllText(file));
                    Assert.Equal(2, app.Messages.Count);
                }
            }
        }

        [Fact]
        public void OutputNamesChangeOnlyTheExtension()
        {
            string input = Wdd.NewFolder();
            // The upper-case .WDD extension is replaced by the lower-case target one, and the base
            // name stays.
            Wdd.Write(input + "/wddrec.WDD", 1, 2);
            foreach (var format in new[] { new[] { "CSV", "csv" }, new[] { "UFF58 (ASCII)", "uff" }, new[] { "WAV", "wav" } })
            {
                using (var app = new App())
                {
                    string output = Wdd.NewFolder();
                    app.Open(input, output);
                    app.Format(format[0]);
                    app.Convert();
                    Assert.Equal(new[] { output + "/wddrec." + format[1] }, Directory.GetFiles(output));
                }
            }
        }

        [Fact]
        public void AnErrorThatEndsTheRunIsShownInPlaceOfTheCompletion()
        {
            using (var app = new App())
            {
                Converter converter = ConverterManager.Instance.GetConverter(FileFormat.CSV);
                converter.m_ProgressBarDialog = new ProgressBarDialog();
                // The handler is given its own dialog and an IOException result. The exception's
                // text appears under a System Exception caption, and no completion message
                // follows.
                converter.convertBackgroundWorker_RunWorkerCompleted(null, new RunWorkerCompletedEventArgs(null, new IOException("Disk full"), false));
                Assert.Equal(new[] { "System Exception: Disk full" }, app.Messages);
            }
        }

        [Fact]
        public void AConversionErrorIsReportedAndTheNextFileStillConverts()
        {
            string input = Wdd.NewFolder(), output = Wdd.NewFolder();
            Wdd.Write(input + "/a.wdd", 1, 2);
            Wdd.Write(input + "/b.wdd", 1, 2);
            using (var app = new App())
            {
                app.Open(input, output);
                app.Format("CSV");
                var files = app.Get<ListBox>("inputFilesListBox");
                files.SetSelected(1, true);
                // Deleting the first file after it was listed makes its conversion fail while the
                // second still exists.
                File.Delete(input + "/" + files.Items[0]);
                app.Convert();

                Assert.Equal(2, app.Messages.Count);
                Assert.StartsWith("System Exception: ", app.Messages[0]);
                // The failed file is not counted, so the completion reports 1 file converted.
                Assert.Equal("Conversion Complete: Conversion complete (1 file(s) converted).", app.Messages[1]);
                Assert.True(File.Exists(output + "/" + ((string)files.Items[1]).Replace("wdd", "csv")));
            }
        }
    }
}
