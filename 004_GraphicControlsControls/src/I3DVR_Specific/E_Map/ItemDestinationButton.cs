using System;

using System.Drawing;
using System.Windows.Forms;

using GraphicControls.Controls;
using GraphicControls.Controls.PELBETRO_Specific;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.Buttons;

using GraphicControls.Controls.PELBETRO_Specific.E_Map;

using GraphicControls.Win32;



namespace GraphicControls.Controls.PELBETRO_Specific.E_Map {
	/// <summary>
	/// Class that allows instatiations of buttons (icons)
	/// on the related EMapTabPage.
	/// </summary>
	internal class ItemDestinationButton : ButtonToggle
	{	
		#region Attributes 
		private EMapItem item;
		private EMapControl eMapControl;
		private EMapTabPage eMapTabPage;
		private DragNDropEMapItemForm dndEMapItem;
		
		
		/// <summary>
		/// Event leading to: DestinationButtonChanges State, the DestinationButtonParent, i.e.
		/// the TabPage on the DestinationConfiguration, on which the ItemDestinationButton
		/// is shown.
		/// </summary>
		internal event GraphicControls.Controls.PELBETRO_Specific.E_Map.DestinationButtonChangedStateEventHandler OnDestinationButtonChangedState;
		#endregion
		
		
		#region Constructor 
		
		/// <summary>
		/// Constructor for the class. Parameters are type of EMapItem, 
		/// EMapControl and EMapTabPage.
		/// </summary>
		public ItemDestinationButton(EMapItem _item, EMapControl _eMapControl, EMapTabPage _eMapTabPage) : base()
		{
			item = _item;
			this.eMapControl = _eMapControl;
			this.eMapTabPage = _eMapTabPage;

			// Every Toggled is forwarded as OnDestinationButtonChangedState, carrying the item's
			// new and previous state.
			Toggled += new EventHandler(OnToggeled);
		}
		#endregion		
		
		#region Properties 
		
		/// <summary> 
		/// Gets or set the type of EMapItem.
		/// </summary>
		internal EMapItem Item
		{
			get { return (item); }
			set { item = value; }
		}
		
		/// <summary> 
		/// Gets or set the location point of the button.
		/// </summary>
		public new Point Location
		{   
			get { return base.Location; }
			set { base.Location = value; }
		}
		#endregion
		
		#region  Event Handlers
		
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
		}
		#endregion
		

		protected override void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Passes itself as sender, whatever the incoming sender was.
			base.OnMouseDown(this, e);
			
		}
		
		protected override void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove (sender, e);
			
			// A left-button move in idle mode starts a drag. Example: grabbing at (10, 5), with
			// that point at screen (500, 300), puts the floating window at (490, 295), so the grab
			// point stays under the cursor.
			if (e.Button == System.Windows.Forms.MouseButtons.Left && eMapControl.Mode == EMAP_MODE.IDLE_MODE)
			{
				this.Focus();
				dndEMapItem = new DragNDropEMapItemForm( 		new Point(e.X, e.Y),
																this.PointToScreen(new Point(e.X, e.Y)),
																this.NormalImage,
																this.item,
																this.eMapTabPage,
																this.eMapControl.RectangleToScreen(eMapControl.ClientRectangle) );
				
				// Initiate the event handler 
				this.eMapControl.InitDnDEventHandlers(dndEMapItem);
				
				// The drop handlers are attached above, before the window is shown and can receive
				// the release.
				dndEMapItem.Visible = true;			
				dndEMapItem.Activate();
				dndEMapItem.Focus();
				
				// For the duration of the drag the button is hidden and its item is taken off the
				// map, and the floating window stands in for it.
				this.Visible = false;
				
				this.eMapTabPage.Refresh();
				
				this.eMapTabPage.EMap.RemoveItem(this.item);
			}
		}
		
		private void OnToggeled(object Sender, EventArgs e)
		{
			if (OnDestinationButtonChangedState == null)
				return;

			if (true == Active)
			{
            	// The arguments carry the new state first, then the previous one.
            	OnDestinationButtonChangedState(this, new DestinationButtonChangedStateEventArgs(this.Item, EMAP_ITEM_STATE.ACTIVE, EMAP_ITEM_STATE.PASSIVE));
            }
            else
            {
            	OnDestinationButtonChangedState(this, new DestinationButtonChangedStateEventArgs(this.Item, EMAP_ITEM_STATE.PASSIVE, EMAP_ITEM_STATE.ACTIVE));
            }
		}
	}
}
