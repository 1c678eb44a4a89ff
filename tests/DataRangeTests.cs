/*
 * Exercises DataRangeControl hosted in a shown form and set to a 10-sample file at 1000 samples
 * per second, so valid sample numbers run from 0 to 9. xUnit builds a new instance for each test,
 * so every test starts from a fresh control. Type sets a box and raises its Leave handler.
 * AssertRange checks that the DataRange values and the three boxes agree. One test drives the same
 * control inside the full window.
 */
using System;
using System.Windows.Forms;
using WddFileConverter.RangeControl;
using Xunit;

namespace WddFileConverter.Tests
{
    public class DataRangeTests : IDisposable
    {
        /// <summary>
        /// 21:13 is a PM hour, so 12-hour displays show 09:13:20 PM and 24-hour ones show 21:13:20.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2023, 11, 14, 21, 13, 20);
        private readonly Form m_Host = new Form();
        private readonly DataRangeControl m_Range = new DataRangeControl();

        /// <summary>A 10-sample file at 1000 samples per second, as the window sets it up.</summary>
        public DataRangeTests()
        {
            m_Host.Controls.Add(m_Range);
            m_Host.Show();
            m_Range.InitDataRange(Start, 10, 1000);
        }

        public void Dispose()
        {
            m_Host.Close();
        }

        private TextBox Box(string name)
        {
            return Ui.Get<TextBox>(m_Range, name);
        }

        /// <summary>Types text into a box and leaves it, as the user does.</summary>
        private void Type(string box, string text)
        {
            Box(box).Text = text;
            // The tests rely on the Leave handler to re-read the box and move the other fields.
            Ui.Raise(Box(box), "OnLeave");
        }

        private void Click(string radioButton)
        {
            Ui.Get<RadioButton>(m_Range, radioButton).PerformClick();
        }

        /// <summary>
        /// The end is inclusive: start 0 and end 4 hold 5 samples.
        /// </summary>
        private void AssertRange(long start, long end, long samples)
        {
            Assert.Equal(new[] { start, end, samples },
                new[] { m_Range.DataRange.start, m_Range.DataRange.end, m_Range.DataRange.numberOfSamples });
            Assert.Equal(new[] { start.ToString(), end.ToString(), samples.ToString() },
                new[] { Box("startTextBox").Text, Box("endTextBox").Text, Box("rangeSizeTextBox").Text });
        }

        [Fact]
        public void TypingInTheWindowsRangeBoxesSetsTheRangeAndABadRangeIsRefused()
        {
            string dir = Wdd.NewFolder();
            Wdd.Write(dir + "/rec.wdd", 1, 10);
            using (var app = new App())
            {
                app.Get<TextBox>("inputPathTextBox").Text = dir;
                // The range control is the grandparent of its size box, and leaving it is raised
                // separately from leaving the start box.
                var range = (DataRangeControl)app.Get<TextBox>("rangeSizeTextBox").Parent.Parent;

                app.Get<TextBox>("rangeSizeTextBox").Text = "5";
                Ui.Raise(app.Get<TextBox>("rangeSizeTextBox"), "OnLeave");
                Assert.Equal(new[] { "0", "4" }, new[] { app.Get<TextBox>("startTextBox").Text, app.Get<TextBox>("endTextBox").Text });

                // Start 8 with the kept 5 samples would end at sample 12, past the last sample 9,
                // so the range is invalid.
                app.Get<TextBox>("startTextBox").Text = "8";
                Ui.Raise(app.Get<TextBox>("startTextBox"), "OnLeave");
                Ui.Raise(range, "OnLeave");
                app.Get<Button>("convertButton").PerformClick();
                Ui.WaitFor(() => app.Messages.Count == 2);

                string refusal = "Range Error: The data range is invalid.  Please correct the data range before converting the file.";
                // The same refusal is expected twice, across leaving the range control and
                // pressing Convert.
                Assert.Equal(new[] { refusal, refusal }, app.Messages);
            }
        }

        [Fact]
        public void SampleNumbersTypedMoveTheOtherFields()
        {
            Type("rangeSizeTextBox", "5");
            AssertRange(0, 4, 5);
            // Moving the start keeps the size, so start 3 with 5 samples ends at 7. Moving the end
            // keeps the start, so 3 to 8 holds 6.
            Type("startTextBox", "3");
            AssertRange(3, 7, 5);
            Type("endTextBox", "8");
            AssertRange(3, 8, 6);
            // A range reaching the last sample from the current start ends on it.
            Type("rangeSizeTextBox", "7");
            AssertRange(3, 9, 7);
        }

        [Fact]
        public void ValuesPastTheFileOrBeforeTheStartAreFlaggedUntilCorrected()
        {
            // Start 12 lies past sample 9 and -3 lies before sample 0, and each is flagged until a
            // valid value replaces it.
            Type("startTextBox", "12");
            Assert.False(m_Range.IsValidRange());
            Type("startTextBox", "0");
            Assert.True(m_Range.IsValidRange());
            Type("startTextBox", "-3");
            Assert.False(m_Range.IsValidRange());
            Type("startTextBox", "0");

            // Size 11 exceeds the 10 samples and size 0 holds none, while size 4 from start 0
            // fits.
            Type("rangeSizeTextBox", "11");
            Assert.False(m_Range.IsValidRange());
            Type("rangeSizeTextBox", "0");
            Assert.False(m_Range.IsValidRange());
            Type("rangeSizeTextBox", "4");
            Assert.True(m_Range.IsValidRange());

            Type("startTextBox", "3");
            // An end before the start is invalid, while end 5 from start 3 holds 3 samples.
            Type("endTextBox", "2");
            Assert.False(m_Range.IsValidRange());
            Type("endTextBox", "5");
            Assert.True(m_Range.IsValidRange());
            AssertRange(3, 5, 3);
        }

        [Fact]
        public void RelativeAndAbsoluteTimesParseBackToSamples()
        {
            Click("relativeTimeRadioButton");
            // Ten samples at 1000 per second span 0.01 s, shown with seven fraction digits.
            Assert.Equal("00:00:00.0100000", Box("rangeSizeTextBox").Text);
            Type("startTextBox", "00:00:00.003");
            // 3 ms times 1000 samples per second gives sample 3.
            Assert.Equal(3, m_Range.DataRange.start);
            Assert.Equal("00:00:00.0030000", Box("startTextBox").Text);

            Click("absoluteTimeRadioButton");
            Assert.Equal("11/14/2023 09:13:20.003000 PM", Box("startTextBox").Text);
            Type("endTextBox", Start.AddMilliseconds(6).ToString("MM/dd/yyyy hh:mm:ss.ffffff tt"));
            // Start plus 6 ms parses to sample 6, so 3 to 6 holds 4 samples.
            Assert.Equal(6, m_Range.DataRange.end);
            Assert.Equal(4, m_Range.DataRange.numberOfSamples);
        }

        [Fact]
        public void TwentyFourHourChoiceChangesTheAbsoluteFormat()
        {
            Click("absoluteTimeRadioButton");
            Click("twentyFourHourRadioButton");
            Assert.Equal("11/14/2023 21:13:20.000000", Box("startTextBox").Text);
            Assert.Equal(EHourFormat.Hour24, m_Range.DataRange.hourFormat);
            Click("twelveHourRadioButton");
            Assert.Equal("11/14/2023 09:13:20.000000 PM", Box("startTextBox").Text);
        }

        [Fact]
        public void DoubleClickOnATimeSelectsOneField()
        {
            Click("relativeTimeRadioButton");
            TextBox start = Box("startTextBox");
            // In 00:00:00.0000000 the caret at 4 sits in the minutes, and the double click selects
            // those two digits at index 3 with length 2. The click is raised first, as a real
            // double click would raise it.
            start.SelectionStart = 4;
            Ui.Raise(start, "OnClick");
            Ui.Raise(start, "OnDoubleClick");
            Assert.Equal(new[] { 3, 2 }, new[] { start.SelectionStart, start.SelectionLength });

            // A sample number is left as it is.
            Click("sampleNumberRadioButton");
            TextBox end = Box("endTextBox");
            // In sample-number mode the caret at 1 stays where it is, with nothing selected.
            end.Select(1, 0);
            Ui.Raise(end, "OnClick");
            Ui.Raise(end, "OnDoubleClick");
            Assert.Equal(new[] { 1, 0 }, new[] { end.SelectionStart, end.SelectionLength });
        }

        [Fact]
        public void ScrollBarSlidesTheRangeWithoutResizingIt()
        {
            Type("rangeSizeTextBox", "4");
            // Dragging the thumb to 5 moves the start there and keeps the 4 samples, so the range
            // ends at 8.
            Ui.Raise(Ui.Get<HScrollBar>(m_Range, "rangeScrollBar"), "OnScroll", new ScrollEventArgs(ScrollEventType.ThumbTrack, 5));
            AssertRange(5, 8, 4);
        }
    }
}
