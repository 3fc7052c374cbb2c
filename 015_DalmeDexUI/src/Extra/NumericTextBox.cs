/*
 * A TextBox that filters keystrokes and clamps its value. On each key press it lets through
 * digits, backspace and, when their flags are set, the current culture's decimal or group
 * separator, the negative sign, or a space; it drops every other key. After each text change it
 * lowers an integer above MaxValue to MaxValue. The constructor calls InitializeComponent, which
 * wires up that handler, and then turns AllowDecimal on. IntValue and DecimalValue parse the text
 * on every read, so they throw on text the filter still allows, such as an empty box or a lone
 * separator.
 */
namespace DalmeDex.UI.Extra
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Globalization;

    public class NumericTextBox : TextBox
    {
        private IContainer components;

        public NumericTextBox()
        {
            InitializeComponent();
            AllowDecimal = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // The culture is read on every key press, so a change of culture at run time takes
            // effect at once. Comparing strings also covers cultures whose separators are longer
            // than one character: such a separator can never equal a single typed key.
            NumberFormatInfo numberFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            string decimalSeparator = numberFormatInfo.NumberDecimalSeparator;
            string groupSeparator = numberFormatInfo.NumberGroupSeparator;
            string negativeSign = numberFormatInfo.NegativeSign;

            // A key that is not a digit is compared as a one-character string with the separators.
            // For example, when the decimal separator is "," and the group separator is ".", both
            // keys pass while AllowDecimal is true.
            string keyInput = e.KeyChar.ToString();

            // Char.IsDigit also accepts Unicode decimal digits beyond 0 to 9. Setting e.Handled to
            // true in the final branch is what keeps a rejected character out of the text.
            if (Char.IsDigit(e.KeyChar))
            {
                // Digits are OK
            }
            else if (AllowDecimal && (keyInput.Equals(decimalSeparator) || keyInput.Equals(groupSeparator)))
            {
                // Decimal separator is OK
            }
            else if (AllowNegative && (keyInput.Equals(negativeSign)))
            {
                // Negative sign is OK
            }
            else if (e.KeyChar == '\b')
            {
                // Backspace key is OK
            }
            else if (AllowSpace && (e.KeyChar == ' '))
            {
                // Let the user type SPACE key if the AllowSpace property is true.
            }
            else
            {
                // Swallow this invalid key
                e.Handled = true;
            }
        }
        public int IntValue
        {
            get
            {
                return int.Parse(base.Text);
            }
        }
        public decimal DecimalValue
        {
            get
            {
                return decimal.Parse(base.Text);
            }
        }
        public bool AllowSpace { set; get; }
        public bool AllowNegative { set; get; }
        public bool AllowDecimal { set; get; }

        public int? MaxValue { set; get; }

        /// <summary>
        /// The clamp runs only when MaxValue is set and the whole text parses as an int. For
        /// example, with MaxValue 100, typing "150" replaces the text with "100". The replacement
        /// raises TextChanged again, but the value is then no longer above the limit, so it stops
        /// there. Text with a decimal part is never clamped, and neither is a number outside the
        /// int range.
        /// </summary>
        private void NumericTextBox_TextChanged(object sender, EventArgs e)
        {
            int nValue;

            if (MaxValue != null && int.TryParse(this.Text, out nValue))
            {
                if (nValue > MaxValue)
                {
                    this.Text = MaxValue.ToString();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.TextChanged += new System.EventHandler(this.NumericTextBox_TextChanged);
            this.ResumeLayout(false);
        }
    }
}
