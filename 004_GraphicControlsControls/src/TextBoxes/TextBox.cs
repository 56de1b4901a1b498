using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace GraphicControls.Controls.TextBoxes
{
    /// <summary>
    /// Base of the validating text boxes: a TextBox whose input is filtered by a Behavior object.
    /// </summary>
    [Designer(typeof(TextBox.Designer))]
    public class TextBox : System.Windows.Forms.TextBox
    {
        /// <summary>The behavior filtering this text box's input; null means none.</summary>
        protected Behavior m_behavior;

        public TextBox()
        {
        }

        /// <summary>Attaches the given behavior to this text box (null attaches nothing).</summary>
        public TextBox(Behavior behavior)
        {
            if (behavior != null)
            {
                behavior.TextBox = this;
            }
            m_behavior = behavior;
        }

        /// <summary>Option flags of the behavior (0 = none).</summary>
        [Category("Behavior")]
        [Description("Option flags of the behavior (0 = none).")]
        public int Flags
        {
            get { return m_behavior == null ? 0 : m_behavior.Flags; }
            set { if (m_behavior != null) m_behavior.Flags = value; }
        }

        /// <summary>
        /// Designer of the text boxes; derived designers hide the properties that must not be
        /// changed in the designer.
        /// </summary>
        internal class Designer : ControlDesigner
        {
            protected override void PostFilterProperties(System.Collections.IDictionary properties)
            {
                properties.Remove("Flags");
                base.PostFilterProperties(properties);
            }
        }
    }
}
