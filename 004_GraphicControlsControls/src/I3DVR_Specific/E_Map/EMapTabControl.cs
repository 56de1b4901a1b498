#region Using Directives

using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

using CSEnvironment;

#endregion

namespace GraphicControls.Controls.PELBETRO_Specific.E_Map
{
	/// <summary>
	/// Summary description for EMapTabControl.
	/// </summary>
	internal class EMapTabControl : GraphicControls.Controls.TabControls.TabControl
	{
		#region Data Members

		private EMapControl			eMapControl;
		
		#endregion Data Members


		#region Software Localization

		// Current Culture
		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		/// <summary>
		/// Setting the same culture name again is a no-op; otherwise the new culture is pushed to
		/// every page, so all pages must be EMapTabPage or the cast throws.
		/// </summary>
		public CultureInfo CurrentUICulture
		{
			get
			{
				return cultureInfo;
			}
			set
			{
				// Make sure the setting has actually changed
				if (String.Compare( cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
				{
					return;
				}
				cultureInfo = value;
				
				for (int tabPageIdx = 0; tabPageIdx < TabPages.Count; tabPageIdx++)
				{
					((EMapTabPage)TabPages[tabPageIdx]).CurrentUICulture = cultureInfo;
				}
			}
		}

		// Resource Assembly (which contains the embedded resource files i.e. images and strings)
		private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;

		#endregion


		public EMapTabControl( EMapControl _eMapControl )
		{
			eMapControl = _eMapControl;
		}


		#region Event Handlers

		///////////////////////////////////////////////////////////////////////
		// OnEMapItemDropped
		///////////////////////////////////////////////////////////////////////
		internal void
		OnEMapItemDropped( object Sender, DragNDropEMapItem e )
		{
			// Check if we're on the ItemsSourcePanel and if we have any TabPages
            if (TabPages.Count > 0 && !SelectedTab.ClientRectangle.Contains(SelectedTab.PointToClient(e.DragNDropPoint)) || TabPages.Count == 0)
            {
				if (e.SourceControl is ItemsSourcePanel)
				{
					((ItemsSourcePanel)e.SourceControl).OnEMapItemDropped( this, new DragNDropEMapItem( e.Item, e.SourcePoint, e.DragNDropPointOffset, e.SourcePoint, e.SourceControl ) );
				}
				else if (e.SourceControl is EMapTabPage)
				{
					// Check if we're not at the far boundaries of the panel. If so, then adjust the point to 
					// be within the TabPage
					Point		relativePoint	= ((EMapTabPage)e.SourceControl).PointToClient( e.DragNDropPoint );
					Size		relativeSize	= ((EMapTabPage)e.SourceControl).ClientSize;
					// A drag ending over the source panel (from 1 px before its client area, as the
					// panel counts it) is not clamped: the page refuses it and the panel takes the
					// item back. Short of the panel (the tab control's border, the gap) it is.
					int			panelLeft		= ((EMapTabPage)e.SourceControl).PointToClient( eMapControl.ItemsSourcePanel.PointToScreen( new Point( -1, 0 ) ) ).X;
					
					// Coordinates are clamped to 0 through size minus 3, for example a width of
					// 400 gives at most 397, so the drop point stays inside the page area.
					if (relativePoint.X > relativeSize.Width - 3 && relativePoint.X < panelLeft)
						relativePoint.X		 = relativeSize.Width - 3;
					else if (relativePoint.X < 0)
						relativePoint.X		 = 0;
					if (relativePoint.Y > relativeSize.Height - 3)
						relativePoint.Y		 = relativeSize.Height - 3;
					else if (relativePoint.Y < 0)
						relativePoint.Y		 = 0;
					// The clamped point is converted back to screen coordinates because the page's
					// drop handler expects a screen point and calls PointToClient itself.
					Point	adjustedPoint	= ((EMapTabPage)e.SourceControl).PointToScreen( relativePoint );
					
					((EMapTabPage)e.SourceControl).OnEMapItemDropped( this, new DragNDropEMapItem( e.Item, adjustedPoint, e.DragNDropPointOffset, adjustedPoint, e.SourceControl ) );
				}

            }
		}

		/// <summary>
		/// Any blinking button on the newly selected page is cleared; the foreach cast assumes the
		/// page holds only ItemDestinationButton controls.
		/// </summary>
		private void
		OnSelectionChanged( object sender, EventArgs e )
		{
			foreach (ItemDestinationButton ctrl in SelectedTab.Controls)
			{
				if (ctrl.Active)
					ctrl.Active = false;
			}
		}

		public override void
		OnSelectionChanged( EventArgs e )
		{
			base.OnSelectionChanged( e );
		}   

		/// <summary>
		/// The active buttons on the page being left are cleared before the switch, so a page is
		/// never left with a button stuck in the lit state.
		/// </summary>
		public override void
		OnSelectionChanging( EventArgs e )
		{
			base.OnSelectionChanging (e);
			if (SelectedTab == null)
				return;
			foreach (ItemDestinationButton ctrl in SelectedTab.Controls)
			{
				if (ctrl.Active)
					ctrl.Active = false;
			}
		}
		#endregion

		/// <summary>
		/// The source list is rebuilt from scratch: show every item, then hide each one placed on
		/// any page, so an item placed on any tab is hidden. Nothing happens when no tab is
		/// selected.
		/// </summary>
		internal void
		UpdateItemsSourcePanel()
		{
			if (SelectedTab == null)
				return;
			eMapControl.ItemsSourcePanel.ShowAllSourceItems();
			for (int idx = 0; idx < TabPages.Count; idx++)
			{
				EMapTabPage	emtp	= (EMapTabPage)TabPages[idx];
				for (int cIdx = 0; cIdx < emtp.EMap.ChannelItems.Length; cIdx++)
				{
					eMapControl.ItemsSourcePanel.HideSourceItem(
						emtp.EMap.ChannelItems[cIdx]);
				}
				for (int sIdx = 0; sIdx < emtp.EMap.SensorItems.Length; sIdx++)
				{
					eMapControl.ItemsSourcePanel.HideSourceItem(
						emtp.EMap.SensorItems[sIdx]);
				}
				for (int coIdx = 0; coIdx < emtp.EMap.ControlItems.Length; coIdx++)
				{
					eMapControl.ItemsSourcePanel.HideSourceItem(
						emtp.EMap.ControlItems[coIdx]);
				}
			}
			// The tab control and the source panel are both repainted so the hidden items
			// disappear at once.
			this.Refresh();
			eMapControl.ItemsSourcePanel.Refresh();
		}
	}
}
