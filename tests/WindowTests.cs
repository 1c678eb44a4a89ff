using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WddFileConverter.Tests
{
    public class StartTests
    {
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
    }
}
