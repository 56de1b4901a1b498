/*
 * Keeps up to maxCount SelectionArea controls, creates them with blue handles, and raises
 * SelectionAreaHasChangedEventHandler whenever one is added, removed, moved or resized. An area
 * disposed by its own bounds check leaves the list through its Disposed event. The collection owns
 * a cloned background bitmap and shares it with every area through the static
 * RefToBackgroundImage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public class SelectionAreaCollection : System.Collections.CollectionBase
	{
		#region Variables

		protected int maxCount;
		private Bitmap backgroundImage;

		#endregion

		#region Event handlers

		public EventHandler SelectionAreaHasChangedEventHandler = null;

		#endregion

		#region Constructor

		public SelectionAreaCollection(int _maxCount)
		{
			// A negative value becomes 0, and with 0 every added area is disposed at once.
			this.maxCount = _maxCount < 0 ? 0 : _maxCount;
		}

		#endregion

		#region Public methods

		public void Add(Control	_parent		, 
						Point	_location	, 
						Size	_initialSize,
						Size	_relativeSize,
						Color	_foreColor	, 
						Color	_backColor	,
						bool	_clipOverlappedSides,
                        Rectangle size)
		{
			Add(new SelectionArea(	_parent, 
									_location, 
									_initialSize, 
									_relativeSize,
									_foreColor, 
									_backColor, 
									Color.Blue, 
									_clipOverlappedSides,
                                    size));
		}

		private void Add(SelectionArea _selectionArea)
		{
			// At capacity the new control is disposed instead of added, so the count never goes
			// past maxCount.
			if (List.Count == maxCount)
			{
				_selectionArea.Dispose();
				return;
			}

			// The SelectionArea constructor may already have detached and disposed the area. Such
			// areas are dropped without an event.
			if (_selectionArea.Parent != null)
			{
				// Lets an area that disposes itself in CheckLocationAndSize leave the list.
				_selectionArea.Disposed			+= new EventHandler(selectionArea_Disposed);
				_selectionArea.LocationChanged	+= new EventHandler(SelectionAreaPropertiesHasChanged);
				_selectionArea.SizeChanged		+= new EventHandler(SelectionAreaPropertiesHasChanged);

				List.Add(_selectionArea);

				SelectionAreaPropertiesHasChanged(this, EventArgs.Empty);
			}
		}

		public void Remove(SelectionArea _selectionArea)
		{		
			List.Remove(_selectionArea);
			SelectionAreaPropertiesHasChanged(this, EventArgs.Empty);
		}

		public void Clear()
		{
			// Detaches each area from its parent without disposing it.
			foreach (SelectionArea area in List)
			{
				area.Parent = null;
			}

			List.Clear();
			SelectionAreaPropertiesHasChanged(this, EventArgs.Empty);
		}

		public void Draw(Graphics _g, Control _parent)
		{
			DrawTrackers(_g, _parent);
		}

		private void DrawTrackers(Graphics _g, Control _parent)
		{
			int count = List.Count;

			if (count == 0){ return; }

			// Every rectangle is drawn in the first area's ForeColor.
			Pen pen = new Pen(((SelectionArea)List[0]).ForeColor, 2);

			for (int i=0; i<count; i++)
			{
				_g.DrawRectangle(pen, ((SelectionArea)List[i]).Bounds);
			}

			pen.Dispose();
		}

		#endregion

		#region Properties

		public Bitmap BackgroundImage
		{
			get { return backgroundImage; }
			set 
			{
				if (value != null)
				{
					Bitmap oldImage = backgroundImage;
					// Stores a clone so the caller may dispose its own bitmap. The old clone is
					// disposed only after the shared reference points to the new one.
					backgroundImage = (Bitmap)value.Clone();
					SelectionArea.RefToBackgroundImage = backgroundImage;
					if (oldImage != null)
					{
						oldImage.Dispose();
					}
				}
				else
				{
					if (backgroundImage != null)
					{
                        // The shared reference is cleared before disposal so areas do not paint
                        // from a disposed bitmap.
                        SelectionArea.RefToBackgroundImage = null;
                        backgroundImage.Dispose();
					}

					backgroundImage = null;
				}
			}
		}

		public Rectangle[] RelativeSelectionAreas
		{
			get 
			{
				Rectangle[] selectionAreas = new Rectangle[List.Count];

				for (int i=0; i<selectionAreas.Length; i++)
				{
					selectionAreas[i] = ((SelectionArea)List[i]).RelativeRectangle;
				}

				return selectionAreas; 
			}
		}

		#endregion

		#region EventHandlers

		private void selectionArea_Disposed(object sender, EventArgs e)
		{
			// Checks membership so an area already removed raises no second change event.
			if (List.Contains(sender))
			{
				Remove((SelectionArea)sender);
			}
		}

		private void SelectionAreaPropertiesHasChanged(object sender, EventArgs e)
		{
			if (SelectionAreaHasChangedEventHandler != null)
			{
				SelectionAreaHasChangedEventHandler(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
