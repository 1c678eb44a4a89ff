using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WddFileConverter.Tests
{
    /// <summary>Writes .wdd files in the layout that FileTypes/WddFile.cs reads.</summary>
    static class Wdd
    {
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wddtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Each channel's range is "±10V" unless given.</summary>
        public static void Write(string path, int channels, int samples, int productId = 316, double scanRate = 1000,
            params string[] ranges)
        {
            var json = new StringBuilder("{\"jobDescriptor\": {\"productId\": " + productId + ", \"name\": \"TestJob\", \"channels\": [");
            for (int c = 0; c < channels; c++)
            {
                json.Append((c > 0 ? ", " : "") + "{\"name\": \"AI" + c + "\", \"unit\": \"V\", \"type\": \"voltage\", \"number\": " + c + ", \"range\": \"" + (c < ranges.Length ? ranges[c] : "±10V") + "\"}");
            }
            json.Append("]}, \"systemInfo\": {\"name\": \"WebDAQ-Test\"}}");
            byte[] jsonBytes = Encoding.UTF8.GetBytes(json.ToString());

            using (var w = new BinaryWriter(File.Create(path)))
            {
                // Version 2, header size, channels, scan rate, start 2023-11-14 22:13:20 UTC, zone offset 0.
                w.Write(2); w.Write(0); w.Write(channels); w.Write(scanRate); w.Write(1700000000L); w.Write(0);
                w.Write(new byte[16]); w.Write(new byte[512]);
                w.Write(jsonBytes.Length); w.Write(jsonBytes);
                for (int s = 0; s < samples; s++)
                    for (int c = 0; c < channels; c++)
                        w.Write(Value(c, s));
            }
        }

        /// <summary>Sample s of channel c: (c + 1) * 100 + s, negative on odd channels.</summary>
        public static double Value(int channel, int sample)
        {
            return ((channel + 1) * 100 + sample) * (channel % 2 == 0 ? 1 : -1);
        }
    }

    static class Ui
    {
        /// <summary>Raises a control's event as the user's action would, through its On... method.</summary>
        public static void Raise(Control control, string onEvent, EventArgs e = null)
        {
            MethodInfo method = control.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(m => m.Name == onEvent && m.GetParameters().Length == 1);
            method.Invoke(control, new object[] { e ?? EventArgs.Empty });
        }

        public static T Get<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Runs the action as on a machine whose culture writes a comma as decimal mark.</summary>
        public static void InCommaCulture(Action action)
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                action();
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = null;
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        /// <summary>Pumps the window's messages until done() holds or ten seconds pass.</summary>
        public static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Application.DoEvents();
        }
    }

    /// <summary>
    /// The program's window, shown as the user starts it, with the current folder (where the
    /// settings file lies) its own. Message boxes are answered with the queued buttons, else OK
    /// (or their last button), and kept in Messages as "caption: text".
    /// </summary>
    sealed class App : IDisposable
    {
        public readonly WddFileConverter Window;
        public readonly string Folder;
        public readonly List<string> Messages = new List<string>();
        public readonly Queue<string> Answers = new Queue<string>();
        private readonly System.Windows.Forms.Timer m_DialogTimer = new System.Windows.Forms.Timer { Interval = 10 };
        private readonly HashSet<Form> m_Answered = new HashSet<Form>();

        public App(string folder = null)
        {
            Folder = folder ?? Wdd.NewFolder();
            Environment.CurrentDirectory = Folder;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            typeof(WddFileConverter).Assembly.GetType("WddFileConverter.Singletons.FileFormatPanelManager")
                .GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            m_DialogTimer.Tick += AnswerDialogs;
            m_DialogTimer.Start();
            Window = new WddFileConverter();
            Window.Show();
            Application.DoEvents();
        }

        public T Get<T>(string name) where T : Control
        {
            return Ui.Get<T>(Window, name);
        }

        /// <summary>Selects a format by its name in the format box.</summary>
        public void Format(string name)
        {
            var box = Get<ComboBox>("fileFormatComboBox");
            box.SelectedIndex = box.Items.Cast<KeyValuePair<string, FileFormat>>().ToList().FindIndex(kvp => kvp.Key == name);
        }

        /// <summary>Opens the input folder and the output folder, as typed by the user.</summary>
        public void Open(string input, string output)
        {
            Get<TextBox>("inputPathTextBox").Text = input;
            Get<TextBox>("outputPathTextBox").Text = output;
        }

        /// <summary>
        /// Writes rec.wdd into a new input folder, opens it with a new output folder, picks the
        /// format and returns the output folder.
        /// </summary>
        public string OpenRecording(string format, int channels, int samples, double scanRate = 1000, params string[] ranges)
        {
            string input = Wdd.NewFolder(), output = Wdd.NewFolder();
            Wdd.Write(input + "/rec.wdd", channels, samples, 316, scanRate, ranges);
            Open(input, output);
            Format(format);
            return output;
        }

        /// <summary>The start time of OpenRecording's rec.wdd, as the program reads it.</summary>
        public DateTime RecordingStart()
        {
            var file = new FileTypes.WddFile(Get<TextBox>("inputPathTextBox").Text + "/rec.wdd");
            file.OpenFile();
            file.CloseFile();
            return file.StartTime;
        }

        /// <summary>Presses Convert and waits for the message that ends the run.</summary>
        public void Convert(string lastCaption = "Conversion Complete")
        {
            int before = Messages.Count;
            Get<Button>("convertButton").PerformClick();
            Ui.WaitFor(() => Messages.Skip(before).Any(m => m.StartsWith(lastCaption + ":")));
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name != "MessageBoxForm" || !form.Visible || !m_Answered.Add(form))
                    continue;
                // Mono's message box keeps its text in this field.
                object text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Messages.Add(form.Text + ": " + text);
                string button = Answers.Count > 0 ? Answers.Dequeue() : "OK";
                var buttons = form.Controls.OfType<Button>();
                (buttons.FirstOrDefault(b => b.Text == button) ?? buttons.Last()).PerformClick();
            }
        }

        public void Dispose()
        {
            Window.Close();
            m_DialogTimer.Dispose();
            Application.DoEvents();
        }
    }
}
