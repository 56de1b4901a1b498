/*
 * Keystroke and text filters for Windows Forms text boxes. A Behavior attaches to one TextBox by
 * subscribing to its KeyPress, TextChanged and Leave events. On each key press it builds the text
 * that would result and asks the derived IsValidText whether to keep the key. On each text change
 * it passes the whole text through Filter and writes back anything that changed. The derived
 * behaviors refuse listed characters, follow a digit mask, or accept bounded numbers, and
 * CurrencyBehavior is a numeric behavior preset for money.
 */
using System;
using System.Text;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace GraphicControls.Controls.TextBoxes
{
    /// <summary>
    /// Filters what can be typed or pasted into a text box. A derived behavior decides, for each
    /// key press, whether the text that would result is acceptable.
    /// </summary>
    public abstract class Behavior
    {
        protected System.Windows.Forms.TextBox m_textBox;
        protected int m_flags;
        /// <summary>
        /// Set while HandleTextChanged writes filtered text back, so the TextChanged that this
        /// write raises returns at once instead of filtering again.
        /// </summary>
        private bool m_changingText;

        protected Behavior(System.Windows.Forms.TextBox textBox)
        {
            // Goes through the property so the three event handlers are hooked from construction
            // on.
            TextBox = textBox;
        }

        /// <summary>The text box this behavior filters.</summary>
        public System.Windows.Forms.TextBox TextBox
        {
            get { return m_textBox; }
            set
            {
                // The old box is unhooked first, so one behavior never filters two boxes, and
                // assigning the same box again does not attach the handlers twice.
                if (m_textBox != null)
                {
                    m_textBox.KeyPress -= new KeyPressEventHandler(HandleKeyPress);
                    m_textBox.TextChanged -= new EventHandler(HandleTextChanged);
                    m_textBox.Leave -= new EventHandler(HandleLeave);
                }
                m_textBox = value;
                if (m_textBox != null)
                {
                    m_textBox.KeyPress += new KeyPressEventHandler(HandleKeyPress);
                    m_textBox.TextChanged += new EventHandler(HandleTextChanged);
                    m_textBox.Leave += new EventHandler(HandleLeave);
                }
            }
        }

        public int Flags
        {
            get { return m_flags; }
            set { m_flags = value; }
        }

        /// <summary>
        /// True when the character may be typed at the caret (replacing the selection).
        /// </summary>
        public bool IsValidKey(char c)
        {
            // Control characters such as Backspace pass with no check, so deleting is never
            // blocked here, even when the shorter text would fail IsValidText.
            if (Char.IsControl(c))
                return true;
            string text = m_textBox.Text;
            // SelectionStart and SelectionLength are clamped to the text so both Substring calls
            // below stay in range.
            int start = Math.Min(m_textBox.SelectionStart, text.Length);
            int length = Math.Min(m_textBox.SelectionLength, text.Length - start);
            // The candidate is the text with the selection replaced by c; e.g. text "12345",
            // selection start 1 and length 2, and c '9' give "1" + '9' + "45" = "1945".
            string result = text.Substring(0, start) + c + text.Substring(start + length);
            return IsValidText(result);
        }

        /// <summary>True when the whole text is acceptable for this behavior.</summary>
        public abstract bool IsValidText(string text);

        /// <summary>Makes pasted or assigned text acceptable; the default keeps it.</summary>
        protected virtual string Filter(string text)
        {
            return text;
        }

        protected virtual void HandleKeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled drops the character, so the box text does not change for a refused
            // key.
            if (!IsValidKey(e.KeyChar))
                e.Handled = true;
        }

        protected virtual void HandleTextChanged(object sender, EventArgs e)
        {
            if (m_changingText)
                return;
            // Catches text that KeyPress never saw, such as a paste or an assignment to Text.
            string filtered = Filter(m_textBox.Text);
            if (filtered != m_textBox.Text)
            {
                m_changingText = true;
                // The caret is saved before the write and clamped to the new length, because
                // replacing Text moves it; e.g. a caret at 5 in text filtered down to 3 characters
                // ends at 3.
                int caret = m_textBox.SelectionStart;
                m_textBox.Text = filtered;
                m_textBox.SelectionStart = Math.Min(caret, filtered.Length);
                m_changingText = false;
            }
        }

        protected virtual void HandleLeave(object sender, EventArgs e)
        {
        }
    }

    /// <summary>
    /// Accepts any character except the invalid ones.
    /// </summary>
    public class AlphanumericBehavior : Behavior
    {
        /// <summary>
        /// Never null, because the setter turns null into an empty array, so IndexOfAny and
        /// Array.IndexOf always get an array.
        /// </summary>
        private char[] m_invalidChars = new char[0];

        public AlphanumericBehavior(System.Windows.Forms.TextBox textBox) : base(textBox)
        {
        }

        public AlphanumericBehavior(System.Windows.Forms.TextBox textBox, char[] invalidChars) : base(textBox)
        {
            InvalidChars = invalidChars;
        }

        public AlphanumericBehavior(System.Windows.Forms.TextBox textBox, string invalidChars) : base(textBox)
        {
            // A null string maps to null, which the InvalidChars setter then turns into an empty
            // array.
            InvalidChars = (invalidChars == null) ? null : invalidChars.ToCharArray();
        }

        /// <summary>Characters that are refused; null or empty allows everything.</summary>
        public char[] InvalidChars
        {
            get { return m_invalidChars; }
            set { m_invalidChars = (value == null) ? new char[0] : value; }
        }

        public override bool IsValidText(string text)
        {
            // With an empty array IndexOfAny finds nothing, so every text passes.
            return text.IndexOfAny(m_invalidChars) < 0;
        }

        protected override string Filter(string text)
        {
            // Text with no refused characters is returned unchanged, so HandleTextChanged sees no
            // difference and writes nothing.
            if (IsValidText(text))
                return text;
            StringBuilder sb = new StringBuilder(text.Length);
            // Keeps only the allowed characters in their order; e.g. refused "@#" and pasted
            // "a@b#c" give "abc".
            foreach (char c in text)
            {
                if (Array.IndexOf(m_invalidChars, c) < 0)
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Follows a mask where '#' stands for a digit and every other character is a literal that is
    /// inserted by itself, e.g. "###-####".
    /// </summary>
    public class MaskedBehavior : Behavior
    {
        private string m_mask = "";
        /// <summary>
        /// Holds the distinct literal characters of the mask in first-seen order and is rebuilt by
        /// the Mask setter.
        /// </summary>
        private ArrayList m_symbols = new ArrayList();

        public MaskedBehavior(System.Windows.Forms.TextBox textBox) : this(textBox, "")
        {
        }

        public MaskedBehavior(System.Windows.Forms.TextBox textBox, string mask) : base(textBox)
        {
            Mask = mask;
        }

        public string Mask
        {
            get { return m_mask; }
            set
            {
                m_mask = (value == null) ? "" : value;
                // Cleared first so literals of an earlier mask do not remain; e.g. mask "(###)
                // ###-####" gives '(', ')', ' ', '-'.
                m_symbols.Clear();
                foreach (char c in m_mask)
                {
                    if (c != '#' && !m_symbols.Contains(c))
                        m_symbols.Add(c);
                }
            }
        }

        /// <summary>The literal characters of the mask.</summary>
        public ArrayList Symbols
        {
            get { return m_symbols; }
        }

        /// <summary>The text with only its digits.</summary>
        public string NumericText
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Reads the live box text, not the mask; e.g. "555-1234" gives "5551234".
                foreach (char c in m_textBox.Text)
                {
                    if (Char.IsDigit(c))
                        sb.Append(c);
                }
                return sb.ToString();
            }
        }

        public override bool IsValidText(string text)
        {
            // Text longer than the mask is refused, while shorter text is checked only up to its
            // own length, so a partly typed "55" passes "###-####".
            if (text.Length > m_mask.Length)
                return false;
            for (int i = 0; i < text.Length; i++)
            {
                // Each '#' needs a digit and every other mask character needs exactly itself; e.g.
                // "555-" passes "###-####", but "5551" fails at index 3 because '1' is not '-'.
                if (m_mask[i] == '#' ? !Char.IsDigit(text[i]) : text[i] != m_mask[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A digit typed where the mask has literals gets the literals put in front of it.
        /// </summary>
        protected override void HandleKeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys that the base rule accepts are left to the box; only refused keys go on to the
            // code below.
            if (Char.IsControl(e.KeyChar) || IsValidKey(e.KeyChar))
                return;
            // From here the typed key is always swallowed; when literals are inserted, the digit
            // is written together with them through Text.
            e.Handled = true;
            // Insertion happens only for a digit typed with the caret at the end of the text.
            if (!Char.IsDigit(e.KeyChar) || m_textBox.SelectionStart != m_textBox.Text.Length)
                return;
            string text = m_textBox.Text;
            int pos = text.Length;
            // Walks forward from the end of the text over literal mask positions to the next '#';
            // e.g. mask "###-####" and text "555" move pos from 3 to 4.
            while (pos < m_mask.Length && m_mask[pos] != '#')
                pos++;
            // No '#' follows the literals, so the digit has nowhere to go and stays dropped.
            if (pos >= m_mask.Length)
                return;
            // e.g. "555" + "-" + '1' gives "555-1", and the caret then moves to the end.
            m_textBox.Text = text + m_mask.Substring(text.Length, pos - text.Length) + e.KeyChar;
            m_textBox.SelectionStart = m_textBox.Text.Length;
        }
    }

    /// <summary>
    /// Accepts a number: an optional negative sign, at most MaxWholeDigits digits before the
    /// decimal point and MaxDecimalPlaces after it, with group separators allowed in the whole
    /// part. A value above RangeMax cannot be typed; on leaving the box a value below RangeMin is
    /// raised to RangeMin.
    /// </summary>
    public class NumericBehavior : Behavior
    {
        private int m_maxWholeDigits = 9;
        private int m_maxDecimalPlaces = 4;
        private bool m_allowNegative = true;
        private char m_decimalPoint = '.';
        private char m_groupSeparator = ',';
        private int m_digitsInGroup = 0;
        private char m_negativeSign = '-';
        private string m_prefix = "";
        /// <summary>
        /// Both bounds start at the ends of the double range, so no range limit applies until they
        /// are set.
        /// </summary>
        private double m_rangeMin = Double.MinValue;
        private double m_rangeMax = Double.MaxValue;

        public NumericBehavior(System.Windows.Forms.TextBox textBox) : base(textBox)
        {
        }

        public NumericBehavior(System.Windows.Forms.TextBox textBox, int maxWholeDigits, int maxDecimalPlaces) : base(textBox)
        {
            m_maxWholeDigits = maxWholeDigits;
            m_maxDecimalPlaces = maxDecimalPlaces;
        }

        public int MaxWholeDigits		{ get { return m_maxWholeDigits; }		set { m_maxWholeDigits = value; } }
        public int MaxDecimalPlaces		{ get { return m_maxDecimalPlaces; }	set { m_maxDecimalPlaces = value; } }
        public bool AllowNegative		{ get { return m_allowNegative; }		set { m_allowNegative = value; } }
        public char DecimalPoint		{ get { return m_decimalPoint; }		set { m_decimalPoint = value; } }
        public char GroupSeparator		{ get { return m_groupSeparator; }		set { m_groupSeparator = value; } }
        public int DigitsInGroup		{ get { return m_digitsInGroup; }		set { m_digitsInGroup = value; } }
        public char NegativeSign		{ get { return m_negativeSign; }		set { m_negativeSign = value; } }
        public string Prefix			{ get { return m_prefix; }				set { m_prefix = (value == null) ? "" : value; } }
        public double RangeMin			{ get { return m_rangeMin; }			set { m_rangeMin = value; } }
        public double RangeMax			{ get { return m_rangeMax; }			set { m_rangeMax = value; } }

        /// <summary>The number in the text without prefix and group separators ("" if none).</summary>
        public string NumericText
        {
            get { return Clean(m_textBox.Text); }
        }

        private string Clean(string text)
        {
            // The prefix is stripped only when the text starts with it, while group separators are
            // removed anywhere; e.g. prefix "$" turns "$1,234.5" into "1234.5".
            if (m_prefix.Length > 0 && text.StartsWith(m_prefix))
                text = text.Substring(m_prefix.Length);
            return text.Replace(m_groupSeparator.ToString(), "");
        }

        /// <summary>The value of the text; 0 when the text holds no number.</summary>
        public double Value
        {
            get
            {
                double value;
                // Maps the custom decimal point and negative sign to '.' and '-' so the
                // invariant-culture parse accepts them; e.g. with DecimalPoint ',' the text
                // "-12,5" parses as -12.5.
                string text = Clean(m_textBox.Text).Replace(m_decimalPoint, '.').Replace(m_negativeSign, '-');
                if (Double.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
                    return value;
                // Empty text, a lone sign or a lone point fails TryParse and reads as 0.
                return 0;
            }
            set
            {
                // Formats the magnitude with MaxDecimalPlaces fixed digits, then trims trailing
                // zeros and the point; e.g. 3.5 with 4 places gives "3.5000" and then "3.5", and
                // 2.0 gives "2". With 0 places the "F0" output has no point, so trimming is
                // skipped and zeros as in "10" stay.
                string text = Math.Abs(value).ToString("F" + m_maxDecimalPlaces, CultureInfo.InvariantCulture);
                if (m_maxDecimalPlaces > 0)
                    text = text.TrimEnd('0').TrimEnd('.');
                text = text.Replace('.', m_decimalPoint);
                // The sign goes in front of the formatted magnitude and the prefix in front of
                // that, so the text reads prefix, sign, digits.
                if (value < 0)
                    text = m_negativeSign + text;
                m_textBox.Text = m_prefix + text;
            }
        }

        public override bool IsValidText(string text)
        {
            text = Clean(text);
            int pos = 0;
            // A negative sign is accepted only in the first position and only when AllowNegative
            // is set.
            if (text.Length > 0 && text[0] == m_negativeSign)
            {
                if (!m_allowNegative)
                    return false;
                pos = 1;
            }
            int whole = 0, decimals = 0;
            bool point = false;
            for (; pos < text.Length; pos++)
            {
                char c = text[pos];
                // One decimal point is taken, and only when decimals are allowed; a second point,
                // or any point when MaxDecimalPlaces is 0, falls through to the digit test and
                // fails.
                if (c == m_decimalPoint && m_maxDecimalPlaces > 0 && !point)
                    point = true;
                else if (!Char.IsDigit(c))
                    return false;
                else if (point)
                    decimals++;
                else
                    whole++;
            }
            // e.g. with 9 whole digits and 4 decimal places allowed, "1234567890" fails on 10
            // whole digits and "1.23456" fails on 5 decimals.
            if (whole > m_maxWholeDigits || decimals > m_maxDecimalPlaces)
                return false;
            double value;
            string number = text.Replace(m_decimalPoint, '.').Replace(m_negativeSign, '-');
            // Text that does not parse yet, such as "-" or ".", is still valid so that typing can
            // go on.
            if (Double.TryParse(number, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
            {
                // A value above RangeMax is refused at once, but RangeMin is tested here only for
                // negative values; e.g. with RangeMin 10 the partial text "5" is accepted and left
                // to HandleLeave.
                if (value > m_rangeMax || (value < 0 && value < m_rangeMin))
                    return false;
            }
            return true;
        }

        protected override void HandleLeave(object sender, EventArgs e)
        {
            // Empty text stays empty; otherwise a value below RangeMin is replaced through the
            // Value setter, e.g. RangeMin 10 turns "5" into "10".
            if (Clean(m_textBox.Text).Length > 0 && Value < m_rangeMin)
                Value = m_rangeMin;
        }
    }

    /// <summary>
    /// Numeric behavior for money: two decimal places and a currency prefix.
    /// </summary>
    public class CurrencyBehavior : NumericBehavior
    {
        /// <summary>
        /// Sets 9 whole digits and 2 decimal places.
        /// </summary>
        public CurrencyBehavior(System.Windows.Forms.TextBox textBox) : base(textBox, 9, 2)
        {
            // The currency symbol is read once, from the current culture at construction.
            Prefix = NumberFormatInfo.CurrentInfo.CurrencySymbol;
            DigitsInGroup = 3;
        }
    }
}
