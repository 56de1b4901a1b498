using System;
using System.Collections;

namespace GraphicControls.Controls.ComboBoxes.ComboBoxFlat
{
	#region Delegates, Enumerations
	public delegate void SelectionChangedHandler( object sender, ComboBoxSelectionChangedEventArgs e );

	internal enum MouseMessages : int { WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202 };
	#endregion

	/// <summary>
	/// Entry for the flat combo; ToString returns Text, which list controls display.
	/// </summary>
	public class ComboItem
	{
		private string text = "";
		private object tag = null;

		public ComboItem() : this(String.Empty, null)
		{
		}

		public ComboItem(string _text) : this(_text, null)
		{
		}

		public ComboItem(string _text, object _tag)
		{
			text = _text;
			tag = _tag;
		}

		public override string ToString()
		{
			return text;
		}

		#region Properties
		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}
		#endregion
	}

	/// <summary>
	/// Items of the flat combo. Items can also be found and removed by their text.
	/// </summary>
	public class ComboItems : ArrayList
	{
		private ComboBox comboBox;

		public ComboItems(ComboBox _parent)
		{
			comboBox = _parent;
		}

		public int Add(ComboItem _item)
		{
			return base.Add(_item);
		}

		public int Add(string _text)
		{
			return this.Add(_text, null);
		}

		public int Add(string _text, object _tag)
		{
			return base.Add(new ComboItem(_text, _tag));
		}

		/// <summary>
		/// Index of the first item whose Text equals _text (ordinal), or -1.
		/// </summary>
		public int IndexOf(string _text)
		{
			for (int i = 0; i < Count; i++)
			{
				if (String.CompareOrdinal(this[i].Text, _text) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Removes the first item whose Text equals _text; clears the selection if it was that item.
		/// </summary>
		public void Remove(string _text)
		{
			int index = IndexOf(_text);
			if (index < 0)
			{
				return;
			}
			if (comboBox.SelectedItem == this[index])
			{
				comboBox.SelectedItem = null;
			}
			RemoveAt(index);
		}

		#region Properties
		public ComboItem this[int nIndex]
		{
			get { return (ComboItem)base[nIndex]; }
		}
		#endregion

		public override void Clear()
		{
			base.Clear();
			// Also blanks the owner's text and selection.
			comboBox.SelectedItem = null;
			comboBox.Text = "";
		}
	}
}
