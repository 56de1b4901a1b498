using System;
using System.ComponentModel;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Up-down box whose Value is brought into Minimum..Maximum instead of refusing a value out of
	/// range, so callers can narrow the range or set a value without checking it first.
	/// </summary>
	[ToolboxItem(true)]
	public class NumericUpDown : System.Windows.Forms.NumericUpDown
	{
		public new decimal Value
		{
			get { return base.Value; }
			set
			{
				if (value < Minimum) value = Minimum;
				if (value > Maximum) value = Maximum;
				base.Value = value;
			}
		}
	}
}
