/*
 * Holds the entries of a checked combo box. ComboCheckedItem pairs a display text with an optional
 * tag object, and ComboCheckedItems is an ArrayList of them tied to the ComboCheckedBox given at
 * construction. Items can be added as ready objects or built from a text and a tag, and are read
 * back typed through the indexer. Clearing the list also blanks the owner's text.
 */
using System;
using System.Collections;

namespace GraphicControls.Controls.ComboBoxes.ComboCheckedBoxFlat
{
	public class ComboCheckedItem
	{
        /// <summary>
        /// Empty text and a null tag, chained to the two-argument constructor.
        /// </summary>
        public ComboCheckedItem()
            : this(String.Empty, null)
        {
        	
        }

        public ComboCheckedItem(string _text)
            : this(_text, null)
        {

        }

        private string text = "";

		private object tag = null;

        public ComboCheckedItem(string _text, object _tag)
        {
			text = _text;
			tag = _tag;
		}

        /// <summary>
        /// The text is what a list showing the item through ToString displays.
        /// </summary>
        public override string ToString()
        {
			return text;
		}

        #region Properties
		#region Text
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}
		#endregion
		#region Tag
		public object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}
		#endregion
		#endregion
	}

    public class ComboCheckedItems : ArrayList
    {
        private ComboCheckedBox comboCheckedBox;

        public ComboCheckedItems(ComboCheckedBox _parent)
        {
            comboCheckedBox = _parent;
        }

        public int Add(ComboCheckedItem _item)
        {
            return base.Add(_item);
        }

        public int Add(string _text)
        {
            return this.Add(_text, null);
        }

        public int Add(string _text, object _tag)
        {
            return base.Add(new ComboCheckedItem(_text, _tag));
        }

		#region Properties
        #region this[]
        public ComboCheckedItem this[int nIndex]
		{
			get
			{
				// Each element is cast to ComboCheckedItem, so an element of another type added
				// through the inherited ArrayList members throws InvalidCastException here.
				return (ComboCheckedItem)base[nIndex];
			}
		}
		#endregion
		#endregion
        
        public override void Clear()
        {
            base.Clear();
            // Besides removing the items, this resets the owning box's Text, so the owner passed
            // to the constructor has to be non-null by the time Clear runs.
            comboCheckedBox.Text = "";
        }
    }
}
