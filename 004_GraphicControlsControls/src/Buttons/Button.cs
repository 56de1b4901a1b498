/*
 * Drives a picture button through normal, over, pressed and disabled states as mouse and
 * enabled-state events arrive, swapping Image to the matching picture and repainting. The over,
 * pressed and disabled pictures are applied only when their set flags are true, while leaving
 * while enabled, releasing while enabled and re-enabling always restore the normal picture. Click,
 * press and hover respond only inside the click region, and the mouse handlers report the
 * resulting state through NotifyButtonStateEcho.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GraphicControls.Controls.Buttons
{
	/// <summary>
	/// Allows a visual representation of a button to be displayed on the form
	/// </summary>
	[System.ComponentModel.ToolboxItem(true)]
	public class Button : ButtonBase
	{
		/// <summary>Initializes a new instance of the Button class.</summary>
		public Button() { }

		/// <summary> Raise the OnClick event.</summary>
		protected override void OnClick(EventArgs e)
		{
			// When a click region is enabled, the current cursor position is converted to client
			// coordinates and a click outside the region is dropped without raising Click.
			if (ClickRegionEnabled)
			{
				if (!this.IsPointInClickRegion(this.PointToClient(Cursor.Position)))
					return;
			}
			base.OnClick(e);
		}

		/// <summary>Handles the Cursor Leave event</summary>
		protected override void OnMouseLeave(object sender, EventArgs e)
		{
			base.OnMouseLeave(this, e);
			if (Enabled)
			{
				if (buttonState != BUTTON_STATE.NORMAL)
				{
					Image = normalImage;
					buttonState = BUTTON_STATE.NORMAL;
					Cursor = System.Windows.Forms.Cursors.Default;
					Invalidate();
				}
				// Reported on every leave while enabled, even when the state was already normal.
				NotifyButtonStateEcho(sender, BUTTON_STATE.NORMAL);
			}
			else
			{
				if (buttonState != BUTTON_STATE.DISABLED)
				{
					buttonState = BUTTON_STATE.DISABLED;
					if (disabledImageSet)
					{
						Image = disabledImage;
						Invalidate(false);
					}
				}
				else
				{
					if ((buttonState != BUTTON_STATE.NORMAL) &&
						(buttonState != BUTTON_STATE.DISABLED))
					{
						buttonState = BUTTON_STATE.NORMAL;
						Cursor = System.Windows.Forms.Cursors.Default;
						Image = normalImage;
						Invalidate(false);
						NotifyButtonStateEcho(sender, BUTTON_STATE.NORMAL);
					}
				}
			}
		}

		/// <summary> Handles the MouseDown event</summary>
		protected override void OnMouseDown(object sender, MouseEventArgs e)
		{
			base.OnMouseDown(this, e);
			if (Enabled)
			{
				// A press outside the click region changes no state and only resets the cursor.
				if (IsPointInClickRegion(new Point(e.X, e.Y)))
				{
					if (buttonState != BUTTON_STATE.PRESSED)
					{
						buttonState = BUTTON_STATE.PRESSED;
						// Without a pressed picture the state still becomes PRESSED but the shown
						// image stays as it was.
						if (pressedImageSet)
						{
							Image = pressedImage;
							Invalidate(false);
						}
					}
					NotifyButtonStateEcho(sender, BUTTON_STATE.PRESSED);
				}
				else
					Cursor = System.Windows.Forms.Cursors.Default;
			}
			if (!Enabled)
				Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary> Handles the MouseUp event</summary>
		protected override void OnMouseUp(object sender, MouseEventArgs e)
		{
			base.OnMouseUp(this, e);
			if (Enabled)
			{
				if (buttonState != BUTTON_STATE.NORMAL)
				{
					Image = normalImage;
					buttonState = BUTTON_STATE.NORMAL;
					Invalidate();
				}
			}
			// Sent on every release, including while the button is disabled.
			NotifyButtonStateEcho(sender, BUTTON_STATE.NORMAL);
		}

		/// <summary>Handles the Cursor Enter event</summary>
		protected override void OnMouseEnter(object sender, EventArgs e)
		{
			if (Enabled)
			{
				// The hand cursor and OVER state are decided once, from the cursor position at the
				// moment of entry.
				if (IsPointInClickRegion(this.PointToClient(Cursor.Position)))
				{
					if (buttonState != BUTTON_STATE.OVER)
					{
						buttonState = BUTTON_STATE.OVER;
						if (overImageSet)
						{
							Image = overImage;
							Invalidate(false);
						}
					}
					Cursor = Cursors.Hand;
					NotifyButtonStateEcho(sender, BUTTON_STATE.OVER);
				}
				else
					Cursor = Cursors.Default;
			}
			if (!Enabled)
				Cursor = Cursors.Default;
		}

		/// <summary>Handles the Enabled changed event</summary>
		protected override void OnEnabledChanged(object sender, EventArgs e)
		{
			if (!Enabled)
			{
				if (buttonState != BUTTON_STATE.DISABLED)
				{
					buttonState = BUTTON_STATE.DISABLED;
					if (disabledImageSet)
					{
						Image = disabledImage;
						Invalidate(false);
					}
				}
			}
			else
			{
				// Re-enabling always returns to the normal picture, even if the cursor is over the
				// button.
				if (buttonState != BUTTON_STATE.NORMAL)
				{
					buttonState = BUTTON_STATE.NORMAL;
					Image = normalImage;
					Invalidate(false);
				}
			}
		}
	}
}
