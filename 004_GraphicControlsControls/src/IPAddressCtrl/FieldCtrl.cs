using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace GraphicControls.Controls.IPAddressCtrl
{
	#region DELEGATES
	/// <summary>
	/// This is raised by a field so that focus moves to the next field.
	/// </summary>
	internal delegate void CedeFocusHandler(FieldCtrl bc);
	#endregion

	/// <summary>
	/// One octet box of the address entry: takes digits only, at most three, and a value above 255
	/// is brought down to 255. The third digit, '.' or a space after a digit moves focus to the
	/// next field.
	/// </summary>
	internal class FieldCtrl : TextBox
	{
		public const int RangeLower = 0;
		public const int RangeUpper = 255;
		public const int MaxDigits = 3;

		public event CedeFocusHandler CedeFocusEvent;

		private bool changingText;

		public FieldCtrl()
		{
			this.BorderStyle = BorderStyle.None;
			this.MaxLength = MaxDigits;
			this.TextAlign = HorizontalAlignment.Center;
			this.Size = this.CalculateCtrlSize();
		}

		/// <summary>
		/// True when the character may be typed: control keys and digits. '.' and space are taken
		/// as "next field" and never enter the text.
		/// </summary>
		public static bool IsAcceptedChar(char c)
		{
			return Char.IsControl(c) || (c >= '0' && c <= '9');
		}

		/// <summary>
		/// The text the field keeps for the given text: digits only, at most three, and not above
		/// 255.
		/// </summary>
		public static string Normalize(string text)
		{
			string digits = "";
			foreach (char c in text)
			{
				if (c >= '0' && c <= '9' && digits.Length < MaxDigits)
					digits += c;
			}
			if (digits.Length > 0 && Int32.Parse(digits, CultureInfo.InvariantCulture) > RangeUpper)
				digits = RangeUpper.ToString(CultureInfo.InvariantCulture);
			return digits;
		}

		/// <summary>Use this rather than assigning Font, so the box is resized for the new font.</summary>
		public void SetFont(Font font)
		{
			this.Font = font;
			this.Size = this.CalculateCtrlSize();
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if ((e.KeyChar == '.' || e.KeyChar == ' ') )
			{
				e.Handled = true;
				if (this.TextLength > 0 && this.SelectionLength == 0)
					RaiseCedeFocus();
				return;
			}
			if (!IsAcceptedChar(e.KeyChar))
			{
				e.Handled = true;
				return;
			}
			base.OnKeyPress(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (!changingText)
			{
				string normalized = Normalize(this.Text);
				if (normalized != this.Text)
				{
					changingText = true;
					this.Text = normalized;
					this.SelectionStart = normalized.Length;
					changingText = false;
				}
			}
			base.OnTextChanged(e);
			if (!changingText && this.Focused && this.TextLength == MaxDigits && this.SelectionStart == MaxDigits)
				RaiseCedeFocus();
		}

		private void RaiseCedeFocus()
		{
			if (CedeFocusEvent != null)
				CedeFocusEvent(this);
		}

		/// <summary>Width of three digits of the font.</summary>
		private Size CalculateCtrlSize()
		{
			Size size = TextRenderer.MeasureText("000", this.Font);
			return new Size(size.Width + 2, size.Height);
		}
	}
}
