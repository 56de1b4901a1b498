/*
 * Shows one EMap as a tab page: its background image, or a centered message when there is none,
 * plus one ItemDestinationButton per map item, each placed from a position stored as a percentage
 * of the client area. OnEMapItemDropped moves an existing button or adds a new one. OnResize
 * places every button again from its stored percentage. Two 200 ms timers blink the buttons whose
 * bits are set in the sensor and control masks, which SetActiveSensor and SetActiveControl
 * maintain. Button labels are drawn in OnPaint from static name lists that every page shares and
 * that GetChannelNames refills.
 */
#region Using Directives

using System;
using System.Collections;
using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using CSEnvironment;

using GraphicControls.Win32;

using Microsoft.Win32;


#endregion

namespace GraphicControls.Controls.PELBETRO_Specific.E_Map
{
	/// <summary>
	/// Summary description for EMapTabPage.
	/// </summary>
	/// 
	internal class EMapTabPage : GraphicControls.Controls.TabControls.TabPage
	{
		#region Data Members
		/// <summary>
		/// Holds the items and the background image. The page disposes it along with itself.
		/// </summary>
		private EMap						eMap;
		private EMapControl					eMapControl;
		private bool						dragging		= false;
		/// <summary>
		/// Each timer toggles the Active state of its flagged buttons on every tick, so a flagged
		/// button blinks on and off every 400 ms.
		/// </summary>
		private System.Windows.Forms.Timer	activeSensorTimer;
		private System.Windows.Forms.Timer	activeControlTimer;
		private bool						disposed		= false;
		private ThreadGetChannelNamesDelegate	GetChannelNamesDelegate;
		/// <summary>
		/// Bit n set means the sensor button with ItemIndex n blinks. Shifts of a ulong use the
		/// count modulo 64, so only indices 0 to 63 get distinct bits.
		/// </summary>
		private ulong						activeSensorMask;
		private ulong						activeControlMask;
		private Point						dragPoint		= new Point(0, 0);
		/// <summary>
		/// At mouse up, zero means the capture is released; any other value hands the capture back
		/// to this window handle.
		/// </summary>
		private IntPtr						previousSetCaptureHandle	= IntPtr.Zero;
		/// <summary>
		/// These lists are static, so every page reads the same names. DrawItemLabel indexes them
		/// by ItemIndex, so each list needs an entry for every index on the page before it paints.
		/// </summary>
		private static ArrayList			channelNames	= new ArrayList();
		private static ArrayList			controlNames	= new ArrayList();
		private static ArrayList			sensorNames		= new ArrayList();
		#endregion Data Members


		#region Graphic Control Localization

		// Current Culture: If not set, then defaults to InvariantCulture
		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		/// <summary>
		/// The setter compares culture names case-sensitively and returns early when they match, so
		/// nothing reloads. Until a culture with a different name is set, the localized strings
		/// stay empty, and setting InvariantCulture again (an empty name) does nothing.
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
				ApplyCurrentUICulture();
			}
		}

		// Resource Assembly (which contains the embedded localized resource files i.e. images and strings)
		private readonly Assembly	resourceAssembly = Resources.ResourcesInterface.Assembly;

		// Resource Filenames
		private readonly string		stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.EMap_Setup.EMapSetup";
		
		// Localized strings
		private string						strNoEmapImage	= String.Empty;
		/// <summary>
		/// These are label prefixes: a channel with index 3 and no stored name is labelled
		/// strChannel followed by "3".
		/// </summary>
		private string						strChannel		= String.Empty;
		private string						strSensor		= String.Empty;
		private string						strControl		= String.Empty;
		
		#endregion
		
		
		/// <summary>
		/// Both timers start here, before any button exists; a tick with no children does nothing.
		/// </summary>
		public EMapTabPage( EMap _eMap, EMapControl _eMapControl )
		{
			eMap			= _eMap;
			eMapControl		= _eMapControl;
			this.ForeColor	= Color.White;
			activeSensorTimer			= new System.Windows.Forms.Timer( );
			activeSensorTimer.Interval	= 200;
			activeSensorTimer.Tick		+= new System.EventHandler(activeSensorTimer_Tick);
			activeSensorTimer.Start( );
			activeControlTimer			= new System.Windows.Forms.Timer( );
			activeControlTimer.Interval	= 200;
			activeControlTimer.Tick		+= new System.EventHandler(activeControlTimer_Tick);
			activeControlTimer.Start( );
			// The delegate wraps GetChannelNamesFunction, which fills the same static lists as
			// GetChannelNames.
			GetChannelNamesDelegate		+= new EMapTabPage.ThreadGetChannelNamesDelegate( GetChannelNamesFunction );
		}


		#region Standard Member Routines

		// Follows the standard dispose pattern (Reference: Microsoft® .NET Framework 1.1 Class Library)
		protected override void Dispose( bool disposing )
		{
			// The flag makes a second Dispose call a no-op, so eMap is not disposed twice.
			if( !disposed )
			{
				if( disposing )
				{
					// eMap is released only on an explicit Dispose, not when called with disposing
					// false.
					eMap.Dispose();
				}
				// Release unmanaged resource
				base.Dispose( disposing );
			}
			this.disposed = true;
		}

		#endregion Standard Member Routines


		/// <summary>
		/// The image is kept on the EMap, not on the base control, and Invalidate makes OnPaint
		/// draw it again.
		/// </summary>
		public override Image BackgroundImage
		{
			set
			{
				eMap.BackgroundImage	= value;
				this.Invalidate();
			}
			get
			{
				return eMap.BackgroundImage;
			}
		}

		internal EMap EMap
		{
			get { return eMap; }
		}


		#region Event Handlers

		/// <summary>
		/// Empty, and base is not called, so the base control's mouse-down handling does not run on
		/// this page.
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
		}

		protected override void OnMouseLeave( EventArgs e )
		{
			if (dragging)
			{
				// MousePosition is in screen coordinates; subtracting dragPoint keeps the grab
				// point under the cursor.
				eMapControl.Left		= MousePosition.X - dragPoint.X;
				eMapControl.Top			= MousePosition.Y - dragPoint.Y;
			}
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			if (dragging)
			{
				eMapControl.Left		= MousePosition.X - dragPoint.X;
				eMapControl.Top			= MousePosition.Y - dragPoint.Y;
			}
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			dragging				= false;
			if (previousSetCaptureHandle == IntPtr.Zero)
				User32.ReleaseCapture( );
			else
				User32.SetCapture( (int)previousSetCaptureHandle );
		}

		/// <summary>
		/// OnPaint covers the whole client area from its offscreen bitmap, so skipping the
		/// background erase loses nothing.
		/// </summary>
		protected override void OnPaintBackground(
			PaintEventArgs pevent)
		{
			// By aborting here, we stop the form from background
			// painting for realz - this prevents some flickering.
		}

		protected override void OnResize( EventArgs e )
		{
			base.OnResize (e);
			foreach(Control controlItem in Controls)
			{
				if(controlItem is ItemDestinationButton)
				{
					ItemDestinationButton btn = (ItemDestinationButton)controlItem;
					// Stored percentages are turned back into pixels for the new size: (50, 25) on
					// a 400x200 client area gives (200, 50).
					btn.Location = PointRelativeToAbsolute(btn.Item.ItemRelativePosition, ClientRectangle);
				}
			}
		}

		protected override void
		OnPaint( PaintEventArgs e )
		{
			Graphics	tabPageGraphics		= e.Graphics;
			
			tabPageGraphics.PageUnit		= GraphicsUnit.Pixel;
			// Everything is composed on this bitmap first and then copied to the screen in a
			// single DrawImage call.
			Bitmap		offscreenBitmap		= new Bitmap( Width, Height );
			Graphics	offscreenGraphics	= Graphics.FromImage( offscreenBitmap );
			
			if (eMap.BackgroundImage != null)
			{
				// The image is stretched to fill the client area, whatever its own size.
				offscreenGraphics.DrawImage( eMap.BackgroundImage, ClientRectangle );
			}
			else
			{
				using ( SolidBrush	backBrush = new SolidBrush( BackColor ) )
				{
					offscreenGraphics.FillRectangle( backBrush, ClientRectangle );
				}

				// With no image, the page is filled with BackColor and strNoEmapImage is centered
				// at 24 points.
				string text	= strNoEmapImage;
				using ( Font emapFont		= new Font( Font.FontFamily, 24.0f ) )
				{
					SizeF	textSfontSize	= offscreenGraphics.MeasureString(text, emapFont);
					offscreenGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
					using ( SolidBrush foreBrush = new SolidBrush( ForeColor ) )
					{
						offscreenGraphics.DrawString(text,
							emapFont,
							foreBrush,
							Utils.DrawHelper.CenterRectangle((RectangleF)ClientRectangle, textSfontSize).Location);
					}
				}
			}
			// Labels go onto the bitmap before it is copied; the buttons are child controls and
			// paint themselves.
			DrawItemLabel(offscreenGraphics);
			tabPageGraphics.DrawImage( offscreenBitmap, 0, 0 );

			// offscreen cleanup
			offscreenBitmap.Dispose();
			offscreenGraphics.Dispose();
		}

		/// <summary>
		/// Every child control is cast to ItemDestinationButton, so the page must hold only such
		/// buttons. Only SENSOR items whose mask bit is set are toggled.
		/// </summary>
		private void activeSensorTimer_Tick(object sender, System.EventArgs e)
		{
			foreach(Control controlItem in Controls)
			{
				EMapItem item = ((ItemDestinationButton)controlItem).Item;
				if ( item.ItemType == EMAP_ITEM_TYPE.SENSOR &&
					(activeSensorMask & (1UL << item.ItemIndex)) != 0)
					((ItemDestinationButton)controlItem).Active = ! ((ItemDestinationButton)controlItem).Active;
			}
		}

		private void activeControlTimer_Tick(object sender, System.EventArgs e)
		{
			foreach(Control controlItem in Controls)
			{
				EMapItem item = ((ItemDestinationButton)controlItem).Item;
				if ( item.ItemType == EMAP_ITEM_TYPE.CONTROL &&
					(activeControlMask & (1UL << item.ItemIndex)) != 0)
					((ItemDestinationButton)controlItem).Active = ! ((ItemDestinationButton)controlItem).Active;
			}
		}

		#endregion //Event Handlers


		#region Internal Member Functions

		///////////////////////////////////////////////////////////////////////
		// OnEMapItemDropped
		///////////////////////////////////////////////////////////////////////
		internal void
		OnEMapItemDropped( object Sender, DragNDropEMapItem e )
		{
			// A drop outside the client area is ignored. An existing button with the same
			// ItemIndex and ItemType is reused and moved; otherwise a new button is added.
			if( ClientRectangle.Contains( PointToClient( e.DragNDropPoint ) ) )
			{
				//determines whether the button cannot be found and a new one needs to be added
				bool addButtonFlag = true;

				foreach(Control controlItem in Controls)
				{
					if(controlItem is ItemDestinationButton)
					{
						ItemDestinationButton itemDestButton = (ItemDestinationButton)controlItem;
						if(itemDestButton.Item.ItemIndex == e.Item.ItemIndex &&
						   itemDestButton.Item.ItemType == e.Item.ItemType)
						{
							itemDestButton.Item = e.Item;
							// Subtracting the offset of the grab point places the button's
							// top-left corner where it was dragged. That point is then converted
							// to a percentage and back, so the button snaps to the percentage
							// grid.
							itemDestButton.Item.ItemRelativePosition = PointAbsoluteToRelative(PointToClient(new Point(e.DragNDropPoint.X - e.DragNDropPointOffset.X, e.DragNDropPoint.Y - e.DragNDropPointOffset.Y)), ClientRectangle);
							itemDestButton.Location = PointRelativeToAbsolute(itemDestButton.Item.ItemRelativePosition, ClientRectangle);
							UpdateItemDestinationImage(itemDestButton);
							eMap.AddItem( e.Item );
							itemDestButton.Visible = true;
							addButtonFlag = false;

							break;
						}
					}
				}

				//if the button cannot be found, and new button needs to be added
				if(addButtonFlag)
				{
					// Translate the drag and drop item's point to client coordinates where the item can be added
					e.Item.ItemRelativePosition = PointAbsoluteToRelative( PointToClient( new Point( e.DragNDropPoint.X - e.DragNDropPointOffset.X, e.DragNDropPoint.Y - e.DragNDropPointOffset.Y ) ), ClientRectangle );
					AddEMapItem( e.Item );
				}
				// Always refresh the client area (should be the same as the eMap.Size)
				this.Refresh();
			}
		}

		/// <summary>
		/// Setting a sensor active only sets its bit and returns false. Clearing it also switches
		/// off the first matching button, which the timer may have left lit mid-blink, and returns
		/// true when such a button exists.
		/// </summary>
		public bool
		SetActiveSensor( int sensor, bool active )
		{
			if (active)
				activeSensorMask |= 1UL << sensor;
			else
			{
				activeSensorMask &= ~(1UL << sensor);
				// Iterating with ItemDestinationButton as the loop type casts every child, under
				// the same precondition as the timer handlers.
				foreach(ItemDestinationButton controlItem in Controls)
				{
					EMapItem	emapItem	= controlItem.Item;
					if(emapItem.ItemType == EMAP_ITEM_TYPE.SENSOR && emapItem.ItemIndex == sensor)
					{
						controlItem.Active	= false;
						return true;
					}
				}
			}
			return false;
		}

		public bool
		SetActiveControl( int control, bool active )
		{
			if (active)
				activeControlMask |= 1UL << control;
			else
			{
				activeControlMask &= ~(1UL << control);
				foreach(ItemDestinationButton controlItem in Controls)
				{
					EMapItem	emapItem	= controlItem.Item;
					if(emapItem.ItemType == EMAP_ITEM_TYPE.CONTROL && emapItem.ItemIndex == control)
					{
						controlItem.Active	= false;
						return true;
					}
				}
			}
			return false;
		}
		#endregion Internal Member Functions


		#region Private Member Functions
		
		/// <summary>
		/// Loads the four localized strings for CurrentUICulture; the culture setter calls it.
		/// </summary>
		public void ApplyCurrentUICulture()
		{
			// Set Localized Strings
			strNoEmapImage	= Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strEMap", CurrentUICulture);
			strChannel		= Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strHeaderLabelChannel", CurrentUICulture);
			strControl		= Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strHeaderLabelControl",CurrentUICulture);
			strSensor		= Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strHeaderLabelSensor", CurrentUICulture);
			
		}

		private void
		DrawItemLabel(Graphics _g)
		{
			foreach (Control ctrl in Controls)
			{
				if (ctrl is ItemDestinationButton && ctrl.Visible)
				{
					ItemDestinationButton	itemButton	= (ItemDestinationButton)ctrl;
					string					name		= string.Empty;
					// The name comes from the shared list at ItemIndex. When that entry's text is
					// empty, the localized prefix plus the index is used instead.
					switch (itemButton.Item.ItemType)
					{
						case EMAP_ITEM_TYPE.CHANNEL:
							if(channelNames[itemButton.Item.ItemIndex].ToString()==null || channelNames[itemButton.Item.ItemIndex].ToString().Length==0)
							{
								name = strChannel + itemButton.Item.ItemIndex;
							}
							else
							{
								name = channelNames[itemButton.Item.ItemIndex].ToString(); 
							}
							break;
						case EMAP_ITEM_TYPE.SENSOR:
							if(sensorNames[itemButton.Item.ItemIndex].ToString()==null || sensorNames[itemButton.Item.ItemIndex].ToString().Length==0)
							{
								name = strSensor + itemButton.Item.ItemIndex;
							}
							else
							{
								name = sensorNames[itemButton.Item.ItemIndex].ToString(); 
							}
							break;
						case EMAP_ITEM_TYPE.CONTROL:
							if(controlNames[itemButton.Item.ItemIndex].ToString()==null || controlNames[itemButton.Item.ItemIndex].ToString().Length==0)
							{
								name = strControl + itemButton.Item.ItemIndex;
							}
							else
							{
								name = controlNames[itemButton.Item.ItemIndex].ToString(); 
							}
							break;
					}
      
					SizeF	sf			= _g.MeasureString(name, Font);
					// Centers the label under the button. With Left 100, text width 60 and button
					// width 32: 100 - (30 - 16) = 86. Both halves use integer division.
					PointF	pt			= new PointF( itemButton.Left - ( ( (int) sf.Width / 2) - itemButton.ClientRectangle.Width / 2), itemButton.Bottom);
					using ( SolidBrush brush = new SolidBrush(Color.Black) )
					{
						_g.DrawString(name, Font, brush, pt);
					}
				}
			}
		}

		/// <summary>
		/// Converts pixels to whole percentages, rounding up. On a width of 400, x = 150 gives 150
		/// / 4 = 37.5, which becomes 38. The result is then clamped to the range -2 to 96.
		/// </summary>
		private Point
		PointAbsoluteToRelative(Point _absPoint, Rectangle _sourceRect)
		{
			Point pt = new Point();
			double x = _absPoint.X;
			double width = _sourceRect.Width / 100.0;
			pt.X = (int)Math.Ceiling(x / width);
			pt.Y = (int)Math.Ceiling(_absPoint.Y/(_sourceRect.Height/100.0));

			if (pt.X < -2) pt.X = -2;
			if (pt.X > 96) pt.X = 96;
			if (pt.Y < -2) pt.Y = -2;
			if (pt.Y > 96) pt.Y = 96;
			return pt;
		}

		/// <summary>
		/// Converts back to pixels, rounding down: 38 on a width of 400 gives 152. A round trip can
		/// therefore shift a button by up to one percent step.
		/// </summary>
		private Point
		PointRelativeToAbsolute(Point _relPoint, Rectangle _sourceRect)
		{
			Point pt = new Point();
			pt.X = (int)Math.Floor(_relPoint.X*(_sourceRect.Width/100.0));
			pt.Y = (int)Math.Floor(_relPoint.Y*(_sourceRect.Height/100.0));
			return pt;
		}

		/// <summary>
		/// Stores the item in the map, then creates its button at the pixel position given by the
		/// item's saved percentage.
		/// </summary>
		internal void
		AddEMapItem( EMapItem _item )
		{
			eMap.AddItem( _item );
			AddItemDestinationButton( _item, PointRelativeToAbsolute( _item.ItemRelativePosition, ClientRectangle ) );
		}
		
		private void
		AddItemDestinationButton( EMapItem _item, Point _location )
		{
			SuspendLayout();
			
			ItemDestinationButton DestButtonItem = new ItemDestinationButton( _item, eMapControl, this );
			
			DestButtonItem.Location						= _location;
			// Controls.Count is read before the new button is added, so names count up from the
			// current number of children.
			DestButtonItem.Name							= "itemDestinationButton" + Controls.Count;
			DestButtonItem.BackColor					= Color.Transparent;
			DestButtonItem.DragAndDrop					= false;
			DestButtonItem.ForeColor					= Color.Transparent;
			DestButtonItem.TransparencyEnabled			= false;
			DestButtonItem.TransparentPoint				= new Point(1, 1);
			// The stored percentage is recomputed from the pixel location, so it is rounded and
			// clamped the same way as a drop.
			_item.ItemRelativePosition					= PointAbsoluteToRelative(_location, ClientRectangle);

			UpdateItemDestinationImage(DestButtonItem);
			Controls.Add(DestButtonItem);
			// Added to a shown page (a drop, a Reload) the button got no paint of its own under Mono
			// and stayed a blank box until the page was shown again: it is drawn here.
			DestButtonItem.Refresh();

			// Every state change of the button is forwarded to the owning EMapControl.
			DestButtonItem.OnDestinationButtonChangedState += new DestinationButtonChangedStateEventHandler(eMapControl.InternalOnDestinationButtonChangedState);
			
			ResumeLayout();
		}

		/// <summary>
		/// The image index is checked only against the Normal list's count, so the Over, Pressed
		/// and Disabled lists must be at least as long. An index beyond the Normal list leaves the
		/// button's images unchanged.
		/// </summary>
		private void
		UpdateItemDestinationImage(ItemDestinationButton _idb)
		{
			switch(_idb.Item.ItemType)
			{
				case EMAP_ITEM_TYPE.CHANNEL:
				{
					if (_idb.Item.ItemImageIndex >= EMapControl.cameraImagesNormal.Images.Count) return;
					_idb.NormalImage	= EMapControl.cameraImagesNormal.Images[_idb.Item.ItemImageIndex];
					_idb.OverImage		= EMapControl.cameraImagesOver.Images[_idb.Item.ItemImageIndex];
					_idb.PressedImage	= EMapControl.cameraImagesPressed.Images[_idb.Item.ItemImageIndex];
					_idb.DisabledImage	= EMapControl.cameraImagesDisabled.Images[_idb.Item.ItemImageIndex];
					break;
				}
				case EMAP_ITEM_TYPE.SENSOR:
				{
					if (_idb.Item.ItemImageIndex >= EMapControl.sensorImagesNormal.Images.Count) return;
					_idb.NormalImage	= EMapControl.sensorImagesNormal.Images[_idb.Item.ItemImageIndex];
					_idb.OverImage		= EMapControl.sensorImagesOver.Images[_idb.Item.ItemImageIndex];
					_idb.PressedImage	= EMapControl.sensorImagesPressed.Images[_idb.Item.ItemImageIndex];
					_idb.DisabledImage	= EMapControl.sensorImagesDisabled.Images[_idb.Item.ItemImageIndex];
					break;
				}
				case EMAP_ITEM_TYPE.CONTROL:
				{
					if (_idb.Item.ItemImageIndex >= EMapControl.controlImagesNormal.Images.Count) return;
					_idb.NormalImage	= EMapControl.controlImagesNormal.Images[_idb.Item.ItemImageIndex];
					_idb.OverImage		= EMapControl.controlImagesOver.Images[_idb.Item.ItemImageIndex];
					_idb.PressedImage	= EMapControl.controlImagesPressed.Images[_idb.Item.ItemImageIndex];
					_idb.DisabledImage	= EMapControl.controlImagesDisabled.Images[_idb.Item.ItemImageIndex];
					break;
				}
			}
		}

		#endregion

		#region Thread Safe Names Accessors
		private delegate void ThreadGetChannelNamesDelegate(ArrayList arrNames, ArrayList arrControls, ArrayList arrSensors);
		/// <summary>
		/// Replaces the contents of the three shared lists in place, so every page shows the new
		/// names the next time it paints.
		/// </summary>
		public static void 
		GetChannelNames(ArrayList arrNames, ArrayList arrControls, ArrayList arrSensors)
		{
			channelNames.Clear();
			foreach(object name in arrNames)
				channelNames.Add(name);
			controlNames.Clear();
			foreach(object name in arrControls)
				controlNames.Add(name);
			sensorNames.Clear();
			foreach(object name in arrSensors)
				sensorNames.Add(name);
		}

		/// <summary>
		/// Instance form with the same effect as GetChannelNames: it writes to the same static
		/// lists.
		/// </summary>
		public void 
		GetChannelNamesFunction(ArrayList arrNames, ArrayList arrControls, ArrayList arrSensors)
		{
			channelNames.Clear();
			foreach(object name in arrNames)
				channelNames.Add(name);
			controlNames.Clear();
			foreach(object name in arrControls)
				controlNames.Add(name);
			sensorNames.Clear();
			foreach(object name in arrSensors)
				sensorNames.Add(name);
		}
		#endregion
		
		
	}
}
