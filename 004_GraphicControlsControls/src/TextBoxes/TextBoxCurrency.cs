/*
 * A numeric text box that uses a CurrencyBehavior. The parameterless constructor passes null to
 * the base and then assigns a behavior bound to itself, while the other constructor hands the
 * given behavior to the base.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace GraphicControls.Controls.TextBoxes
{
	[Description("TextBox control which supports the Currency behavior.")]
	public class TextBoxCurrency : GraphicControls.Controls.TextBoxes.TextBoxNumeric
	{
		public TextBoxCurrency() : base(null)
		{
			base.m_behavior = new CurrencyBehavior(this);
		}

		public TextBoxCurrency(CurrencyBehavior behavior): base(behavior)
		{
		}
	}
}
