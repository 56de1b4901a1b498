/*
 * Text box controls whose input is filtered by a NumericBehavior. TextBoxNumeric either builds a
 * default behavior bound to itself or takes one through its constructor. Its settings appear as
 * designer properties in the Behavior category, and each of them forwards straight to the
 * behavior. Double, Int and Long read and write the number through the behavior's Value and are
 * hidden from the designer. TextBoxInteger is the same control with zero decimal places.
 */
using System;
using System.ComponentModel;

namespace GraphicControls.Controls.TextBoxes
{
    /// <summary>TextBox control which supports the Numeric behavior.</summary>
    [Description("TextBox control which supports the Numeric behavior.")]
    public class TextBoxNumeric : TextBox
    {
        public TextBoxNumeric() : base(null)
        {
            // The control cannot pass itself in the base call, so null goes to the base, and the
            // behavior bound to this control is stored here afterwards.
            m_behavior = new NumericBehavior(this);
        }

        public TextBoxNumeric(NumericBehavior behavior) : base(behavior)
        {
        }

        [Browsable(false)]
        public NumericBehavior Behavior
        {
            // Casts the stored behavior, and every forwarding property below goes through this
            // cast.
            get { return (NumericBehavior)m_behavior; }
        }

        [Category("Behavior")] public int MaxWholeDigits		{ get { return Behavior.MaxWholeDigits; }	set { Behavior.MaxWholeDigits = value; } }
        [Category("Behavior")] public int MaxDecimalPlaces		{ get { return Behavior.MaxDecimalPlaces; }	set { Behavior.MaxDecimalPlaces = value; } }
        [Category("Behavior")] public bool AllowNegative		{ get { return Behavior.AllowNegative; }	set { Behavior.AllowNegative = value; } }
        [Category("Behavior")] public char DecimalPoint		{ get { return Behavior.DecimalPoint; }		set { Behavior.DecimalPoint = value; } }
        [Category("Behavior")] public char GroupSeparator		{ get { return Behavior.GroupSeparator; }	set { Behavior.GroupSeparator = value; } }
        [Category("Behavior")] public int DigitsInGroup		{ get { return Behavior.DigitsInGroup; }	set { Behavior.DigitsInGroup = value; } }
        [Category("Behavior")] public char NegativeSign		{ get { return Behavior.NegativeSign; }		set { Behavior.NegativeSign = value; } }
        [Category("Behavior")] public string Prefix			{ get { return Behavior.Prefix; }			set { Behavior.Prefix = value; } }
        [Category("Behavior")] public double RangeMin			{ get { return Behavior.RangeMin; }			set { Behavior.RangeMin = value; } }
        [Category("Behavior")] public double RangeMax			{ get { return Behavior.RangeMax; }			set { Behavior.RangeMax = value; } }

        [Browsable(false)]
        public double Double
        {
            get { return Behavior.Value; }
            set { Behavior.Value = value; }
        }

        [Browsable(false)]
        public int Int
        {
            // The cast truncates toward zero; e.g. 12.75 reads as 12 and -12.75 reads as -12.
            get { return (int)Behavior.Value; }
            // A whole value has its zero decimals trimmed by the Value setter, so 42 shows as
            // "42".
            set { Behavior.Value = value; }
        }

        [Browsable(false)]
        public long Long
        {
            get { return (long)Behavior.Value; }
            set { Behavior.Value = value; }
        }
    }

    /// <summary>TextBox control which accepts whole numbers only.</summary>
    [Description("TextBox control which supports the Integer behavior.")]
    public class TextBoxInteger : TextBoxNumeric
    {
        public TextBoxInteger() : base(null)
        {
            // With zero decimal places any decimal point refuses the key, so only whole numbers
            // with an optional sign can be typed.
            m_behavior = new NumericBehavior(this, 9, 0);
        }
    }
}
