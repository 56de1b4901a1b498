using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace GraphicControls.Controls.TextBoxes
{
  /// <summary>TextBox control which supports the Alphanumeric behavior.</summary>
  [Description("TextBox control which supports the Alphanumeric behavior.")]
  public class TextBoxAlphanumeric : TextBox
  {
    /// <summary>Constructor.</summary>
    public TextBoxAlphanumeric()
    {
      // Each constructor builds a behavior bound to this text box. Behavior has no setter, so it
      // stays fixed afterwards.
      m_behavior = new AlphanumericBehavior(this);
    }

    /// <summary>Constructor.</summary>
    /// <param name="invalidChars">Array of characters considered invalid (not allowed).</param>
    public TextBoxAlphanumeric(char[] invalidChars)
    {
      // Characters in invalidChars are rejected from input.
      m_behavior = new AlphanumericBehavior(this, invalidChars);
    }

    /// <summary>Constructor.</summary>
    /// <param name="invalidChars">String containing a list of the 
    /// characters considered invalid (not allowed).</param>
    public TextBoxAlphanumeric(string invalidChars)
    {
      m_behavior = new AlphanumericBehavior(this, invalidChars);
    }

    /// <summary>Constructor.</summary>
    /// <param name="behavior">New AphanumericBehavior object to assign to this textbox's Behavior.</param>
    public TextBoxAlphanumeric(AlphanumericBehavior behavior):base(behavior)
    {
    }

    /// <summary>AlphanumericBehavior object.</summary>
    [Browsable(false)]
    public AlphanumericBehavior Behavior
    {
      // A direct cast, so a stored behavior of another type throws InvalidCastException.
      get{ return (AlphanumericBehavior)m_behavior; }
    }

    /// <summary>Array of characters considered invalid.</summary>
    [Category("Behavior")]
    [Description("The array of characters considered invalid (not allowed).")]
    public char[] InvalidChars
    {
      // Both accessors delegate to the behavior, so a change takes effect on that object
      // immediately.
      get{ return this.Behavior.InvalidChars; }
      set{ this.Behavior.InvalidChars = value; }
    }

    internal class Designer:TextBox.Designer
    {
      protected override void PostFilterProperties(System.Collections.IDictionary properties)
      {
        // Remove the "Behavior" property from designer
        // It's not useful because once you have set an AlphanumericBehavior to
        // an TextBoxAlphanumeric, you cannot change it.
        properties.Remove("Behavior");

        base.PostFilterProperties (properties);
      }
    }
  }
}
