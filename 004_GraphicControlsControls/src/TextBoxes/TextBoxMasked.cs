/*
 * A text box whose masking work is done by a MaskedBehavior object kept in the inherited
 * m_behavior field. The constructors either build that behavior for this control, with or without
 * a mask, or pass an existing one to the base class. Mask, Symbols and NumericText all forward to
 * the behavior, so the control stores no masking state of its own.
 */
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

namespace GraphicControls.Controls.TextBoxes
{
    /// <summary>
    /// <para><c>TextBoxMasked</c> extends the <see cref="TextBox" /> control to support extended masking behavior.</para>
    /// </summary>
    [Description("TextBox control which supports the Masked behavior.")]
    public class TextBoxMasked : TextBox
    {
        public TextBoxMasked() 
        {
            // The behavior receives this control, which binds it to this text box.
            m_behavior = new MaskedBehavior(this);
        }

        public TextBoxMasked(string mask)
        {
            m_behavior = new MaskedBehavior(this, mask);
        }

        /// <summary>
        /// Hands the given behavior to the base constructor instead of creating a new one here.
        /// </summary>
        public TextBoxMasked(MaskedBehavior behavior) : base(behavior) { }

        [Browsable(false)]
        public MaskedBehavior Behavior
        {
            // The cast assumes m_behavior holds a MaskedBehavior; the first two constructors store
            // one directly, and the third passes one to the base class.
            get { return (MaskedBehavior)m_behavior; }
        }

        [Description("The string used for formatting the characters entered into the textbox. (# = digit)"), 
        Category("Behavior")]
        public string Mask
        {
            get 
            {
                return Behavior.Mask;
            }
            set 
            {
                // A mask set here is stored by the behavior, so reading Mask returns whatever the
                // behavior keeps.
                Behavior.Mask = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid, since the list comes from the behavior and the control
        /// has no setter for it.
        /// </summary>
        [Browsable(false)]
        public ArrayList Symbols
        {
            get{ return Behavior.Symbols; }
        }

        [Browsable(false)]
        public string NumericText
        {
            // Read-only; the value is produced by the behavior from the current text.
            get { return Behavior.NumericText;}
        }
    }
}
