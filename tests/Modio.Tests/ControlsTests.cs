using System.Windows.Forms;
using Modio.Core.Controls;
using Xunit;

namespace Modio.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Starting from "7", the box is given text; the box and its TextChanged handlers (which
        /// the tools use to parse) must both end on the expected text.
        /// </summary>
        [Theory]
        [InlineData(CoreTextBox.TextInputStyle.Int8, 0, 0, "300", "127")]
        [InlineData(CoreTextBox.TextInputStyle.Int16, 0, 0, "40000", "32767")]
        [InlineData(CoreTextBox.TextInputStyle.Int32, 0, 0, "99999999999", "2147483647")]
        [InlineData(CoreTextBox.TextInputStyle.Int64, 0, 0, "99999999999999999999", "9223372036854775807")]
        [InlineData(CoreTextBox.TextInputStyle.UInt32, -5, 0, "-3", "0")]
        [InlineData(CoreTextBox.TextInputStyle.NumberCustomMax, 0, 99, "150", "99")]
        [InlineData(CoreTextBox.TextInputStyle.NumberCustomMax, 5, 99, "2", "5")]
        [InlineData(CoreTextBox.TextInputStyle.Int32, 1000, 0, "10", "1000")]
        [InlineData(CoreTextBox.TextInputStyle.NumberCustomMax, 5, 99, "", "5")]
        [InlineData(CoreTextBox.TextInputStyle.Int32, 0, 0, "12a", "7")]
        [InlineData(CoreTextBox.TextInputStyle.HexDecimal, 0, 0, "E00G0x1f", "E0001f")]
        public void TextBoxKeepsTextParseableForItsStyle(CoreTextBox.TextInputStyle style, long min, long max, string input, string expected)
        {
            CoreTextBox box = new CoreTextBox { TextInput = style, MinNumber = min };
            if (max != 0)
                box.CustomMax = max;
            box.Text = "7";
            string seen = null;
            box.TextChanged += (s, e) => seen = box.Text;

            box.Text = input;

            Assert.Equal(expected, box.Text);
            Assert.Equal(expected, seen);
        }

        class ClickablePageView : CorePageView
        {
            public void ClickAt(int x, int y)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
        }

        [Fact]
        public void PageViewShowsThePageWhoseTitleIsClicked()
        {
            ClickablePageView view = new ClickablePageView { Size = new System.Drawing.Size(400, 300), DisplayMode = CorePageView.DisplayModes.Left };
            Panel general = new Panel(), advanced = new Panel();
            view.AddTab(general, "General");
            view.AddTab(advanced, "Advanced");
            int changes = 0;
            view.SelectedIndexChanged += () => changes++;

            // Walks down the title strip until a click lands on the second title.
            for (int y = 0; y < view.Height && view.SelectedIndex == 0; y += 4)
                view.ClickAt(20, y);

            Assert.Equal(1, view.SelectedIndex);
            Assert.True(advanced.Visible);
            Assert.False(general.Visible);
            Assert.Equal(1, changes);
        }
    }
}
