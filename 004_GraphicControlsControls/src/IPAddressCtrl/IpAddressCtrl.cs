/*
 * Builds an IPv4 entry box from four FieldCtrl children with a DotCtrl between each pair, and
 * keeps the control's Text in step with them. Each field's TextChanged is forwarded as the
 * control's own TextChanged, except while the Text setter refills all four fields; the settingText
 * flag holds those events back so that one event is raised at the end. Key handlers and
 * ProcessDialogKey move focus between neighbouring fields. LayoutFields places the children again
 * whenever layout or the font changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.IPAddressCtrl
{
	/// <summary>
	/// IPv4 address entry: four octet fields separated by dots. Text reads "a.b.c.d" ("" when all
	/// fields are empty) and setting it fills the fields from the dotted parts. With InternalTab,
	/// Tab moves between the fields before leaving the control.
	/// </summary>
	[Designer(typeof(IpAddressCtrlDesigner))]
	public class IpAddressCtrl : ParentUserControl
	{
		public const int FieldCount = 4;

		private FieldCtrl[] fields = new FieldCtrl[FieldCount];
		private DotCtrl[] dots = new DotCtrl[FieldCount - 1];
		private bool internalTab = true;
		/// <summary>
		/// True only inside the Text setter, so the per-field TextChanged events it causes are not
		/// forwarded one by one.
		/// </summary>
		private bool settingText;

		public IpAddressCtrl()
		{
			this.SuspendLayout();
			for (int i = 0; i < FieldCount; i++)
			{
				fields[i] = new FieldCtrl();
				fields[i].Name = "fieldCtrl" + i;
				fields[i].TabIndex = i;
				fields[i].CedeFocusEvent += new CedeFocusHandler(OnCedeFocus);
				fields[i].TextChanged += new EventHandler(OnFieldTextChanged);
				fields[i].KeyDown += new KeyEventHandler(OnFieldKeyDown);
				this.Controls.Add(fields[i]);
				if (i < FieldCount - 1)
				{
					dots[i] = new DotCtrl();
					dots[i].Name = "dotCtrl" + i;
					this.Controls.Add(dots[i]);
				}
			}
			this.BackColor = SystemColors.Window;
			this.ResumeLayout(false);
			LayoutFields();
		}

		#region Properties
		/// <summary>When true, Tab and Shift+Tab move between the four fields first.</summary>
		[Category("Behavior")]
		public bool InternalTab
		{
			get { return internalTab; }
			set { internalTab = value; }
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get
			{
				bool empty = true;
				foreach (FieldCtrl fieldCtrl in fields)
				{
					if (fieldCtrl.TextLength > 0)
						empty = false;
				}
				if (empty)
					return "";
				// Empty fields keep their place, so fields "10", "", "", "1" read back as
				// "10...1".
				return String.Join(".", new string[] { fields[0].Text, fields[1].Text, fields[2].Text, fields[3].Text });
			}
			set
			{
				// Null clears every field. Parts beyond the fourth are ignored, and a missing part
				// clears its field: "1.2" fills the first two fields and empties the last two.
				string[] parts = (value == null) ? new string[0] : value.Split('.');
				settingText = true;
				for (int i = 0; i < FieldCount; i++)
				{
					fields[i].Text = (i < parts.Length) ? FieldCtrl.Normalize(parts[i].Trim()) : "";
				}
				settingText = false;
				OnTextChanged(EventArgs.Empty);
			}
		}
		#endregion

		#region Handlers
		private void OnCedeFocus(FieldCtrl field)
		{
			// The last field has no successor, so a cede from it leaves focus where it is.
			// Selecting all lets the next keystroke replace the old octet.
			int index = Array.IndexOf(fields, field);
			if (index >= 0 && index < FieldCount - 1)
			{
				fields[index + 1].Focus();
				fields[index + 1].SelectAll();
			}
		}

		private void OnFieldTextChanged(object sender, EventArgs e)
		{
			if (!settingText)
				OnTextChanged(EventArgs.Empty);
		}

		private void OnFieldKeyDown(object sender, KeyEventArgs e)
		{
			int index = Array.IndexOf(fields, sender);
			FieldCtrl field = (FieldCtrl)sender;
			// Backspace in an empty field goes back to the end of the previous one.
			if (e.KeyCode == Keys.Back && field.TextLength == 0 && index > 0)
			{
				fields[index - 1].Focus();
				fields[index - 1].SelectionStart = fields[index - 1].TextLength;
			}
			else if (e.KeyCode == Keys.Right && field.SelectionStart == field.TextLength && index < FieldCount - 1)
			{
				fields[index + 1].Focus();
				fields[index + 1].SelectionStart = 0;
				// Handled stops the field from also moving its own caret after focus has already
				// moved.
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Left && field.SelectionStart == 0 && index > 0)
			{
				fields[index - 1].Focus();
				fields[index - 1].SelectionStart = fields[index - 1].TextLength;
				e.Handled = true;
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (internalTab && (keyData & Keys.KeyCode) == Keys.Tab)
			{
				// index stays -1 when no field has focus. Shift+Tab on the first field or Tab on
				// the last gives a next outside 0..3, so the key falls through to the base
				// handling and focus leaves the control.
				int index = -1;
				for (int i = 0; i < FieldCount; i++)
				{
					if (fields[i].Focused)
						index = i;
				}
				int next = ((keyData & Keys.Shift) == Keys.Shift) ? index - 1 : index + 1;
				if (index >= 0 && next >= 0 && next < FieldCount)
				{
					fields[next].Focus();
					fields[next].SelectAll();
					return true;
				}
			}
			return base.ProcessDialogKey(keyData);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			this.BackColor = Enabled ? SystemColors.Window : SystemColors.Control;
			Invalidate(true);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			foreach (FieldCtrl field in fields)
				field.SetFont(this.Font);
			foreach (DotCtrl dot in dots)
				dot.SetFont(this.Font);
			LayoutFields();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			LayoutFields();
		}
		#endregion

		/// <summary>
		/// Places fields and dots side by side, vertically centred; the fields share the width the
		/// dots leave.
		/// </summary>
		private void LayoutFields()
		{
			if (fields[FieldCount - 1] == null)
				return;
			int x = 1;
			int dotsWidth = 0;
			foreach (DotCtrl dot in dots)
				dotsWidth += dot.Width;
			for (int i = 0; i < FieldCount; i++)
			{
				// Integer division: with ClientSize.Width 130 and three dots 6 pixels wide, each
				// field gets (130 - 2 - 18) / 4 = 27. Fields then start at x 1, 34, 67 and 100,
				// and the leftover pixels stay at the right edge.
				fields[i].Width = (ClientSize.Width - 2 - dotsWidth) / FieldCount;
				fields[i].Location = new Point(x, Math.Max(0, (ClientSize.Height - fields[i].Height) / 2));
				x += fields[i].Width;
				if (i < FieldCount - 1)
				{
					dots[i].Location = new Point(x, Math.Max(0, (ClientSize.Height - dots[i].Height) / 2));
					x += dots[i].Width;
				}
			}
		}
	}
}
