using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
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

        /// <summary>Sample s of channel c is (c + 1) * 100 + s, or its negative for odd channels.</summary>
        public static void Write(string path, int channels, int samples, int productId = 316, double scanRate = 1000,
            long startSeconds = 1700000000, string range = "±10V")
        {
            var json = new StringBuilder("{\"jobDescriptor\": {\"productId\": " + productId + ", \"name\": \"TestJob\", \"channels\": [");
            for (int c = 0; c < channels; c++)
            {
                json.Append((c > 0 ? ", " : "") + "{\"name\": \"AI" + c + "\", \"unit\": \"V\", \"type\": \"voltage\", \"number\": " + c + ", \"range\": \"" + range + "\"}");
            }
            json.Append("]}, \"systemInfo\": {\"name\": \"WebDAQ-Test\"}}");
            byte[] jsonBytes = Encoding.UTF8.GetBytes(json.ToString());

            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(2); w.Write(0); w.Write(channels); w.Write(scanRate); w.Write(startSeconds); w.Write(0);
                w.Write(new byte[16]); w.Write(new byte[512]);
                w.Write(jsonBytes.Length); w.Write(jsonBytes);
                for (int s = 0; s < samples; s++)
                    for (int c = 0; c < channels; c++)
                        w.Write(Value(c, s));
            }
        }

        public static double Value(int channel, int sample)
        {
            return ((channel + 1) * 100 + sample) * (channel % 2 == 0 ? 1 : -1);
        }
    }

    /// <summary>
    /// The program's window, shown as the user starts it, in a folder of its own so that its
    /// settings file starts missing.
    /// </summary>
    sealed class App : IDisposable
    {
        public readonly WddFileConverter Window;

        public App()
        {
            Environment.CurrentDirectory = Wdd.NewFolder();
            typeof(WddFileConverter).Assembly.GetType("WddFileConverter.Singletons.FileFormatPanelManager")
                .GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Window = new WddFileConverter();
            Window.Show();
            Application.DoEvents();
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Window.Controls.Find(name, true).Single();
        }

        public void Dispose()
        {
            Window.Close();
            Application.DoEvents();
        }
    }
}
