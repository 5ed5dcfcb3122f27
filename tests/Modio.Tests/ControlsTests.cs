using System;
using System.Windows.Forms;
using Modio.Core.Controls;
using Xunit;

namespace Modio.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// A box typed into as the user types: key messages through its WndProc.
        /// </summary>
        class TypingBox : CoreTextBox
        {
            public void Type(string keys)
            {
                foreach (char key in keys)
                {
                    Message m = Message.Create(this.Handle, 0x0102, (IntPtr)key, IntPtr.Zero);
                    this.WndProc(ref m);
                }
            }

            public void LeaveBox()
            {
                this.OnLeave(EventArgs.Empty);
            }
        }

        /// <summary>
        /// A tool puts text in by code, which the box keeps as given; the user then types over the
        /// selected text and leaves the box. The box and its TextChanged handlers (which the tools
        /// use to parse) must both end on the expected text.
        /// </summary>
        [Theory]
        [InlineData(CoreTextBox.TextInputStyle.Int8, 0, 0, "200", "-300", "255", "255")]
        [InlineData(CoreTextBox.TextInputStyle.NumberCustomMax, 0, 70, "90210", "150", "70", "70")]
        [InlineData(CoreTextBox.TextInputStyle.Int32, 150000, 0, "150000", "200500", "200500", "200500")]
        [InlineData(CoreTextBox.TextInputStyle.Int32, 150000, 0, "150000", "5", "5", "150000")]
        [InlineData(CoreTextBox.TextInputStyle.Int32, 0, 0, "654.25", "12a", "12", "12")]
        [InlineData(CoreTextBox.TextInputStyle.Int32, 0, 0, "654.25", "", "654.25", "654.25")]
        [InlineData(CoreTextBox.TextInputStyle.HexDecimal, 0, 0, "", "E00G0x1f", "E0001f", "E0001f")]
        public void TextBoxKeepsCodeTextAndGovernsTyping(CoreTextBox.TextInputStyle style, long min, long max, string code, string typed, string expectedTyped, string expectedLeft)
        {
            TypingBox box = new TypingBox { TextInput = style };
            if (max != 0)
                box.CustomMax = max;
            box.MinNumber = min;
            box.Text = code;
            Assert.Equal(code, box.Text);
            string seen = null;
            box.TextChanged += (s, e) => seen = box.Text;

            box.SelectAll();
            box.Type(typed);
            Assert.Equal(expectedTyped, box.Text);
            box.LeaveBox();

            Assert.Equal(expectedLeft, box.Text);
            Assert.Equal(typed == "" ? null : expectedLeft, seen);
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
