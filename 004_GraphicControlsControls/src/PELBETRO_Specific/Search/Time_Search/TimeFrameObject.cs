using System;
using System.Drawing;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search 
{
	/// <summary>
	/// A base class for any object that is displayed
	/// on a timeframe bar.  Some of the objects that 
	/// derive from this class are the blue block 
	/// which represent the events and the purple 
	/// block that is the cursor.  This class contains 
	/// the few methods necessary to implement the
	/// cursor, and the appropriate features of the event blocks.
	/// </summary>
	internal class TimeFrameObject
	{
		/// <summary>
		/// The top two bits of recordType hold the flags; the low six bits hold the record type, so
		/// values must stay below 64.
		/// </summary>
		private const byte SELECTED = 64;
		private const byte HIGHLIGHTED = 0x80;

		#region Class Members
		/// <summary>
		/// Bounds are packed into a short and bytes to keep many blocks small. A width or height
		/// over 255 or a coordinate outside the short range is lost when cast.
		/// </summary>
		internal virtual RectangleF Bounds
		{
			get{return new RectangleF((float)x,(float)y,(float)width,(float)height);}
			set
			{
				x = (short)Math.Round(value.X);
				y = (short)Math.Round(value.Y);
				width = (byte)Math.Round(value.Width);
				height = (byte)Math.Round(value.Height);
			}
		}

		internal int RecordType
		{
			// The flag bits are masked off, so callers see only the type.
			get{return (byte)(recordType & ~(SELECTED | HIGHLIGHTED));}
			set
			{
				// The current flag bits are kept and the new type is combined with them. A value
				// of 64 or more would turn on a flag bit.
				byte c = (byte)(recordType & (byte)(SELECTED | HIGHLIGHTED));
				recordType = (byte)(c | (byte)value);
			}
		}

		internal virtual bool Highlighted
		{
			get{return (recordType & HIGHLIGHTED) != 0;}
			set
			{
				if(value)
					recordType |= HIGHLIGHTED;
				else
					recordType &= unchecked((byte)(~HIGHLIGHTED));
			}
		}

		internal virtual bool Selected
		{
			get{return (recordType & SELECTED) != 0;}
			set
			{
				if(value)
					recordType |= SELECTED;
				else
					recordType &= unchecked((byte)(~SELECTED));
			}
		}
		#endregion Class Members

		public TimeFrameObject(RectangleF rec)
		{
			Bounds = rec;
		}

		public bool Contains(PointF p)
		{
			return Bounds.Contains(p.X, p.Y);			
		}

		public bool Contains(float x, float y)
		{
			return Bounds.Contains(x, y);			
		}

		private short x, y;
		private byte width, height;
		private byte recordType;
	}

	/// <summary>
	/// A small blue box on the timeframe that represents an event.
	/// This is overhead needed just for drawing the blue block,
	/// no real data is stored here.
	/// </summary>
	internal class TimeSlotSearchInstant: TimeFrameObject
	{
		public short Column;
		private TimeSearchInstant timeSearchInstant;

		public TimeSlotSearchInstant(TimeSearchInstant _timeSearch, int _col) : this(_timeSearch, (short)_col, new RectangleF(0, 0, 0, 0)) {}
		public TimeSlotSearchInstant(TimeSearchInstant _timeSearch, int _col, RectangleF _rec) : this(_timeSearch, (short)_col, _rec) {}
		public TimeSlotSearchInstant(TimeSearchInstant _timeSearch, short _col) : this(_timeSearch, _col, new RectangleF(0, 0, 0, 0)) {}
		public TimeSlotSearchInstant(TimeSearchInstant _timeSearch, short _col, RectangleF _rec):base(_rec)
		{
			this.timeSearchInstant = _timeSearch;
			this.Column = _col;
		}

		/// <summary>
		/// The selection state lives in the owner's cellMatrix at this column, not in the flag bit.
		/// Every slot with the same Column shares one state.
		/// </summary>
		internal override bool Selected
		{
			get
			{
				return this.timeSearchInstant.cellMatrix[(int)this.Column].Selected;
			}
			set
			{
				this.timeSearchInstant.cellMatrix[(int)this.Column].Selected = value;
			}
		}
	}
}
