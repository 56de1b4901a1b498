using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Track bar that also reports a change once the user lets go: ValueChangedOnButtonRelease is
	/// raised on mouse-button release when the value differs from the one at the press, and after a
	/// change made with the keyboard.
	/// </summary>
	[ToolboxItem(true)]
	public class TrackBarExtended : TrackBar
	{
		private int valueAtPress;
		private bool pressed;

		public event EventHandler ValueChangedOnButtonRelease;

		public TrackBarExtended()
		{
		}

		public TrackBarExtended(IContainer container) : this()
		{
			container.Add(this);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			pressed = true;
			valueAtPress = Value;
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (pressed)
			{
				pressed = false;
				if (Value != valueAtPress)
					RaiseValueChangedOnButtonRelease();
			}
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			int before = valueAtPress;
			base.OnKeyUp(e);
			if (!pressed && Value != before)
				RaiseValueChangedOnButtonRelease();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (!pressed && !e.Handled)
				valueAtPress = Value;
			base.OnKeyDown(e);
		}

		private void RaiseValueChangedOnButtonRelease()
		{
			valueAtPress = Value;
			if (ValueChangedOnButtonRelease != null)
				ValueChangedOnButtonRelease(this, EventArgs.Empty);
		}
	}
}
