/*
 * A themed text box that shows a gray Placeholder while it is empty and unfocused, and whose
 * TextInput style governs what the user types in it. Text set by code is kept as it is given
 * (the tools put in floats and values of their own), so a Save without an edit writes it back.
 * What the user types, pastes or deletes passes through OnTextChanged and is corrected there
 * before any handler sees it (the tools parse Text straight away, often from TextChanged):
 *   Normal          any text.
 *   HexDecimal      hex digits only; anything else is dropped ("12G4" becomes "124"). May be empty.
 *   Int8..Int64     a whole number within the type's range (Int8 is 0 to 255) and not
 *   UInt32          below MinNumber; NumberCustomMax a whole number from MinNumber to CustomMax.
 * A number past the top is set to it, an empty box holds 0, and text that is no number at all
 * is undone. MinNumber is met when the box is left, so a larger value can be typed digit by
 * digit over a selected one. Typing filters keys the same way; '-' flips the sign where negative
 * values are allowed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Modio.Core.Controls
{
    public class CoreTextBox : TextBox
    {
        #region Variables

        public enum TextInputStyle { Normal, Int8, Int16, Int32, Int64, UInt32, NumberCustomMax, HexDecimal }

        private const int WM_PAINT = 0x000F, WM_KEYDOWN = 0x0100, WM_CHAR = 0x0102, WM_CUT = 0x0300, WM_UNDO = 0x0304;

        /// <summary>
        /// Set while OnTextChanged writes a corrected text back, so that write is not checked and
        /// reported again.
        /// </summary>
        private bool correcting;
        /// <summary>
        /// Set while a key or clipboard message is handled: the text changes then come from the
        /// user.
        /// </summary>
        private bool typing;
        /// <summary>
        /// Set when the last change of the text came from the user, so leaving the box checks it
        /// against MinNumber.
        /// </summary>
        private bool edited;
        /// <summary>
        /// The last text set by code or passed by the rules; typed text that is no number returns to it.
        /// </summary>
        private string lastValidText = "";

        #endregion

        #region Constructor

        public CoreTextBox()
        {
            this.Font = Globals.Theme.Font;
            this.ForeColor = Globals.Theme.ControlText.Color;
            this.BorderStyle = BorderStyle.FixedSingle;
        }

        #endregion

        #region Properties

        private string placeholder = "";

        [DefaultValue("")]
        public string Placeholder
        {
            get { return this.placeholder; }
            set
            {
                this.placeholder = value ?? "";
                this.Invalidate();
            }
        }

        private TextInputStyle textInput = TextInputStyle.Normal;

        [DefaultValue(TextInputStyle.Normal)]
        public TextInputStyle TextInput
        {
            get { return this.textInput; }
            set
            {
                this.textInput = value;
            }
        }

        private long customMax = long.MaxValue;

        /// <summary>
        /// The largest number a NumberCustomMax box holds.
        /// </summary>
        public long CustomMax
        {
            get { return this.customMax; }
            set
            {
                this.customMax = value;
            }
        }

        private long minNumber = 0;

        /// <summary>
        /// The smallest number any number style holds (never below its type's own minimum).
        /// </summary>
        public long MinNumber
        {
            get { return this.minNumber; }
            set
            {
                this.minNumber = value;
            }
        }

        #endregion

        #region Rules

        private bool IsNumberStyle
        {
            get { return this.textInput != TextInputStyle.Normal && this.textInput != TextInputStyle.HexDecimal; }
        }

        /// <summary>
        /// The allowed range of the current number style.
        /// </summary>
        private void GetRange(out long min, out long max)
        {
            switch (this.textInput)
            {
                case TextInputStyle.Int8: min = byte.MinValue; max = byte.MaxValue; break;
                case TextInputStyle.Int16: min = short.MinValue; max = short.MaxValue; break;
                case TextInputStyle.Int32: min = int.MinValue; max = int.MaxValue; break;
                case TextInputStyle.UInt32: min = uint.MinValue; max = uint.MaxValue; break;
                case TextInputStyle.NumberCustomMax: min = long.MinValue; max = this.customMax; break;
                default: min = long.MinValue; max = long.MaxValue; break;
            }
            min = Math.Max(min, this.minNumber);
        }

        /// <summary>
        /// The text as the current style allows it, or null when it is no number at all. While
        /// typing, the lower bound is MinNumber only where that is below 0.
        /// </summary>
        private string Correct(string text, bool leaving)
        {
            if (this.textInput == TextInputStyle.Normal)
                return text;

            if (this.textInput == TextInputStyle.HexDecimal)
            {
                System.Text.StringBuilder hex = new System.Text.StringBuilder();
                foreach (char c in text)
                    if (Uri.IsHexDigit(c))
                        hex.Append(c);
                return hex.ToString();
            }

            long min, max;
            this.GetRange(out min, out max);
            if (!leaving)
                min = Math.Min(min, 0);

            long value;
            string trimmed = text.Trim();
            if (trimmed == "")
                value = 0;
            else if (!long.TryParse(trimmed, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
            {
                // Digits too many for a long still name a number: past the top or the bottom.
                string digits = trimmed.StartsWith("-") ? trimmed.Substring(1) : trimmed;
                if (digits.Length == 0 || digits.Trim("0123456789".ToCharArray()).Length != 0)
                    return null;
                value = trimmed.StartsWith("-") ? long.MinValue : long.MaxValue;
            }

            value = Math.Min(Math.Max(value, min), max);
            return value.ToString(CultureInfo.InvariantCulture);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (this.correcting)
                return;

            string corrected = this.typing ? this.Correct(this.Text, false) ?? this.lastValidText : this.Text;
            if (corrected != this.Text)
            {
                this.correcting = true;
                this.Text = corrected;
                this.SelectionStart = corrected.Length;
                this.correcting = false;
            }
            this.edited = this.typing;
            this.lastValidText = corrected;
            this.Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            string corrected = this.edited ? this.Correct(this.Text, true) : null;
            if (corrected != null)
                this.Text = corrected;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) || this.textInput == TextInputStyle.Normal)
                return;

            if (this.textInput == TextInputStyle.HexDecimal)
            {
                e.Handled = !Uri.IsHexDigit(e.KeyChar);
                return;
            }

            if (e.KeyChar == '-')
            {
                // The sign flips on the whole value, so the text stays a number throughout.
                e.Handled = true;
                long min, max, value;
                this.GetRange(out min, out max);
                if (min < 0 && long.TryParse(this.Text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value) && value != long.MinValue)
                {
                    this.Text = (-value).ToString(CultureInfo.InvariantCulture);
                    this.SelectionStart = this.Text.Length;
                }
                return;
            }

            e.Handled = !char.IsDigit(e.KeyChar);
        }

        #endregion

        #region Graphics

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }

        /// <summary>
        /// The text box paints itself natively, so the placeholder is drawn over it after each
        /// paint. Key and clipboard messages mark the text changes they cause as typed.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            bool wasTyping = this.typing;
            this.typing = wasTyping || m.Msg == WM_KEYDOWN || m.Msg == WM_CHAR || (m.Msg >= WM_CUT && m.Msg <= WM_UNDO);
            base.WndProc(ref m);
            this.typing = wasTyping;
            if (m.Msg == WM_PAINT && this.placeholder != "" && this.Text == "" && !this.Focused)
            {
                using (Graphics g = this.CreateGraphics())
                {
                    TextRenderer.DrawText(g, this.placeholder, this.Font, this.ClientRectangle, Globals.Theme.ControlTextDisabled.Color,
                                          TextFormatFlags.Left | (this.Multiline ? TextFormatFlags.WordBreak : TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis) | TextFormatFlags.NoPadding);
                }
            }
        }

        #endregion
    }
}
