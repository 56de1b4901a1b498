/*
 * Exposes the public and designer-visible settings of the video display control, and keeps the
 * per-channel view descriptors, the per-tile screen descriptors and the overlay/blitting state
 * consistent when those settings change. Views are indexed by channel and screens by tile; each
 * screen points at a view through ViewNumber, and the masks and instant-search logic read views
 * through that link. Resizing goes through UpdateDisplay, which rebuilds views first and screens
 * second, then recalculates rectangles and restarts repainting. Overlay mode changes are
 * marshalled to the UI thread and then destroy, recreate, re-measure and clear the DirectDraw
 * overlay in a fixed order.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using CSEnvironment;
using GraphicControls;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using System.Management;

#endregion

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public partial class Display : ParentUserControl, GlobalizationInterface
	{
		[ Category("Video Settings")]
		[Description("Video Blitting Method")]
		public BLT_METHOD BltMethod
		{
			get
			{
				return bltMethod;	
			}
			set
			{
				// Re-assigning the current method is a no-op, so the bitmap cache below is only
				// torn down on a real change.
				if ( bltMethod == value )
					return;
				else
				{
					// On the server side only OVERLAY is accepted; any other request is dropped
					// silently and the old method stays.
					if ( onServerSide && value != BLT_METHOD.OVERLAY )
						return;
					else
					{
						bltMethod = value;
						// Leaving overlay mode drops every cached RGB frame bitmap and replaces
						// the cache with 64 empty slots, one per possible channel. On an ATI card
						// the overlay refresh timer is stopped first.
						if ( bltMethod != BLT_METHOD.OVERLAY )
						{
							if ( bATIx1000VGACard )
								timerOverlayUpdate.Stop();
							for ( int i = 0; i < videoDataRGB.Length; i++ )
							{
								if ( videoDataRGB[i] != null )
								{
									videoDataRGB[i].Dispose();
									videoDataRGB[i] = null;
								}
							}
							videoDataRGB = new Bitmap[64];
						}
					}
				}
			}
		}

		public string ActiveServer
		{

			get
			{
				return strActiveServer;
			}
			set
			{
				strActiveServer = value;
				// For each screen that has an instant-search control, whose view is not live,
				// supports instant search and points at a server other than the loopback address,
				// backup export is allowed only when that view's server equals the new active
				// server.
				for ( int i = 0; i < screens.Length; i++ )
					if ( screens[i].timeSearchInstant != null && 
						views[screens[i].ViewNumber].WorkMode != CSEnvironment.WORK_MODE.LIVE &&
						views[screens[i].ViewNumber].InstantSearchSupport == true && 
						String.Compare ( views[screens[i].ViewNumber].ChannelAttr.Server, 
						"127.0.0.1" ) != 0 )
						screens[i].timeSearchInstant.TimeSearchInstant.CanExportBackupSession =
							strActiveServer == views[screens[i].ViewNumber].ChannelAttr.Server;
			}

		}

		public bool IsGreenForAllMotionAreas
		{
			get
			{
				bool bIsGreenForAllMotionAreas = isGreenForAllMotionAreas;
				return bIsGreenForAllMotionAreas;
			}
			set
			{isGreenForAllMotionAreas = value;}
		}
		public bool RequestSearchFrames
		{
			get
			{ return requestSearchFrames;}
		}
		public bool WaitForPTZStarted
		{
			get
			{return bWaitForPTZStarted;}
			set
			{bWaitForPTZStarted = value;}
		}
		public bool WaitForPTZStopped
		{
			get
			{ return bWaitForPTZStopped;}
			set
			{bWaitForPTZStopped = value;}
		}
		public bool AcceptMouse
		{
			get
			{return acceptMouse;}
			set
			{acceptMouse = value;}
		}
		public byte[] YUVBuffer
		{
			get
			{return yUVbuffer ;}
			set
			{yUVbuffer = value ;}
		}
		public Size YUVBuffer_Size
		{
			get
			{ return yUVbuffer_size ;}
			set
			{yUVbuffer_size = value;}
		}
		public byte[] OrigionalYUVBuffer
		{
			get
			{ return origionalYUVbuffer;}
			set
			{origionalYUVbuffer = value;}
		}
		public VIDEO_DATA_RESOLUTION Type_resolutionForProssing
		{
			get
			{
				return type_resolutionForProcessing;
			}
			set
			{type_resolutionForProcessing = value;}
		}
		public bool NeedImageForProcessing
		{
			get
			{ return needImageForProcessing ;}
			set
			{needImageForProcessing = value ;}
		}
		public byte[] Rgbbuffer
		{
			get
			{
				return rgbbuffer ;
			}
			set
			{rgbbuffer= value ;}
		}

		public TimeZoneExtended TimeZone
		{
			get
			{
				return timeZone;
			}

			set
			{
				timeZone = value;
			}
		}

		public int NumberEnabledViews
		{
			get
			{ return numberEnabledViews;}
			set
			{numberEnabledViews = value;}
		}

		public CultureInfo CurrentUICulture
		{
			get
			{
				return cultureInfo;
			}
			set
			{
				// The comparison is case-sensitive on the culture name, so setting an equal
				// culture does not re-localize the screens.
				if ( String.Compare ( cultureInfo.Name, 
					value.Name, false, CultureInfo.InvariantCulture ) == 0 )
					return;

				cultureInfo = value;
				// Each screen gets the new culture before ApplyCurrentUICulture runs, so the
				// control's own texts and the screen texts switch together.
				for ( int i = 0; i < screens.Length; i++)
					screens[i].CurrentUICulture = value;
				ApplyCurrentUICulture();
			}
		}

		public View_Descriptor[] ViewsBeforePanarama
		{
			get
			{
				return viewsBeforePanarama;
			}
		}

		public bool UsedPanorama
		{
			get
			{
				return usedPanorama;
			}
			set
			{
				bool tempUsedPanorama = usedPanorama;
				usedPanorama = value;
				// Turning panorama off restores a deep copy of each saved descriptor. If the view
				// array has grown beyond the saved snapshot, the snapshot is discarded and the
				// current views are kept as they are.
				if ( tempUsedPanorama && !usedPanorama )
				{
					if ( views.Length > viewsBeforePanarama.Length )
					{
						viewsBeforePanarama = null;
						return;
					}
					for ( int i = 0; i < views.Length; i++ )
						views[i] = new View_Descriptor(viewsBeforePanarama[i] );
				}

				// Turning panorama on snapshots every view as a new descriptor, then resets the
				// live views to default resolution, makes them viewable, and renumbers channel
				// index i to view i with overlay zoom enabled but inactive and the zoom rectangles
				// cleared.
				if ( value && !tempUsedPanorama )
				{
					viewsBeforePanarama = new View_Descriptor[views.Length];
					for ( int i = 0; i < views.Length; i++ )
					{
						viewsBeforePanarama[i] = new View_Descriptor(views[i]);
						views[i].ViewResolution = CSEnvironment.VIDEO_DATA_RESOLUTION.DEFAULT_RESOLUTION;
						views[i].IsViewable = true;
						views[i].ChannelAttr.Index = i;
						views[i].ZoomInfo.ZoomOverlayEnabled = true;
						views[i].ZoomInfo.ZoomOverlay = false;
						views[i].ZoomInfo.OldSourceRect = Rectangle.Empty;
						views[i].ZoomInfo.ZoomRect = Rectangle.Empty;
					}
				}
			}
		}

		
		public int PanoramaCount
		{
			get
			{
				return panoramaCount;
			}
			set
			{
				// Works as a wrapping counter: with maxPanomara 4, values 0 to 3 are stored and 4
				// or more resets the count to 0.
				if ( value >= maxPanomara )
				{
					panoramaCount = 0;
					return;
				}
				panoramaCount = value;
				return;
			}
		}

		public int MaxPanomara
		{
			get
			{return maxPanomara;}
			set
			{
				// A new maximum restarts the cycle at -1, so the next step lands on 0.
				maxPanomara = value;
				panoramaCount = -1;
			}
		}

		public bool RecalcAllPointers
		{
			get
			{return recalcAllPointers;}
			set
			{recalcAllPointers = value;}
		}

		public int PanoramaChannel
		{
			get
			{return panoramaChannel;}
			set
			{
				// Switching to another panorama channel clears the overlay and all view info and
				// restarts the count before the new channel is stored and the control repaints.
				if ( panoramaChannel != value )
				{
					OverlayClean();
					ResetAllViewInfo();
					panoramaCount = -1;
					this.Invalidate(false);
					panoramaChannel = value;
				}
			}
		}

		public CSEnvironment.SEARCH_STATE SearchState
		{
			get
			{return searchState;}
			set
			{
				// Search state only applies in SEARCH work mode; in other modes the value is
				// ignored.
				if ( workMode != CSEnvironment.WORK_MODE.SEARCH )
					return;
				searchState = value;
				// Only PLAY enables the selection areas and repaints; every other state disables
				// them.
				switch ( searchState )
				{
					case CSEnvironment.SEARCH_STATE.PLAY:
						SelectionAreaCollectionEnable = true;
						this.Invalidate(false);
						break;
					default:
						SelectionAreaCollectionEnable = false;
						break;
				}
			}
		}

		public bool[] NeedFirstFrames
		{
			get
			{return needFirstFrames;}
			set
			{needFirstFrames = value;}
		}

		/// <summary>
		/// Builds one bit per channel whose view has a valid resolution, using the channel index as
		/// the bit position, e.g. valid channels 0 and 3 give 1 + 8 = 9. In panorama mode the saved
		/// pre-panorama views are read, because the live views have been renumbered. Indexes must
		/// stay in 0..63; a 64-bit shift count only uses its low six bits.
		/// </summary>
		public System.UInt64 DisplayChannelMask
		{
			get
			{
				System.UInt64 retVal = 0;
				if ( !usedPanorama )
				{
					for ( int i = 0; i< views.Length; i++ )
					{
						if ( views[i].ViewResolution != CSEnvironment.VIDEO_DATA_RESOLUTION.INVALID_RESOLUTION
							)
						{

							retVal |= ((UInt64)1 << (views[i].ChannelAttr.Index));
						}
					}

				}
				else
				{
					for ( int i = 0; i< viewsBeforePanarama.Length; i++ )
					{
						if ( viewsBeforePanarama[i].ViewResolution != CSEnvironment.VIDEO_DATA_RESOLUTION.INVALID_RESOLUTION
							)
						{

							retVal |= ((UInt64)1 << (viewsBeforePanarama[i].ChannelAttr.Index ));
						}
					}
				}
				return retVal;
			}
		}

		public bool SelectionAreaCollectionEnable
		{
			set
			{
				selectionAreaCollectionEnable = value;
				// With RGB blitting the areas are painted by the control itself, so visibility
				// follows the enable flag; in other methods only Enabled is changed.
				foreach ( SelectionArea sa in selectionAreaCollection )
				{
					if( bltMethod == BLT_METHOD.RGB_MMX || 
						bltMethod == BLT_METHOD.RGB_REGULAR )
					{
						sa.Enabled = value;
						sa.Visible = value;
					}
					else
						sa.Enabled = value;
				}
				// When enabling during smart search, the selection background is refreshed from
				// the cached RGB frame of the full-screen channel, which may be an empty slot.
				if( value && smartSearchEnabled )
					UpdateSmartSearchSelectionsBackgroundImage(videoDataRGB[(int)fullScreenView]);
			}
			get { return selectionAreaCollectionEnable; }
		}

		[Browsable(false),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		public bool SmartSearchEnabled
		{
			get
			{
				return smartSearchEnabled;
			}
			set
			{
				// Smart search only toggles in full-screen layout in SEARCH mode, and only when
				// the value really changes.
				if( displayLayout != DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN ||
					workMode != CSEnvironment.WORK_MODE.SEARCH ||
					smartSearchEnabled == value )
					return;
				// Existing selection areas are cleared on both enabling and disabling.
				selectionAreaCollection.Clear();
				
				smartSearchEnabled = value;
				
				// A background frame only exists for the RGB blit methods; otherwise the
				// selections get no background image.
				if( value && ( bltMethod == BLT_METHOD.RGB_MMX  || 
					bltMethod == BLT_METHOD.RGB_REGULAR ) )
				{
					UpdateSmartSearchSelectionsBackgroundImage(videoDataRGB[(int)fullScreenView]);
				}
				else
					UpdateSmartSearchSelectionsBackgroundImage(null);
			}
		}

		private void UpdateSmartSearchSelectionsBackgroundImage(Bitmap newImage)
		{
			selectionAreaCollection.BackgroundImage = newImage;
			foreach ( SelectionArea sa in selectionAreaCollection )
				sa.Invalidate(true);
		}

		[Browsable(false),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		public Rectangle[] SmartSearchRectangles
		{
			get
			{
				return selectionAreaCollection.RelativeSelectionAreas;
			}
		}

		public bool RotationEnabled
		{
			get
			{
				return timerRotate.Enabled;
			}
			set
			{
				// Rotation cannot be switched on inside the designer; switching it off is always
				// allowed.
				if ( value && DesignMode )
					return;
				timerRotate.Enabled = value;
			}
		}

		public int RorationInterval
		{
			get
			{return timerRotate.Interval;}
			set
			{
				if ( value < 1000 )	//do not allow to do rotation more than one time a second.
					return;
				timerRotate.Interval = value;
			}
		}
		/// <summary>
		/// Builds 64 default screen descriptors, one per possible channel, each showing view i. The
		/// text margins derive from the frame, e.g. 4 * 2 + 2 = 10 pixels.
		/// </summary>
		public unsafe Screen_Descriptor[] GetDefaultScreens()
		{
			Screen_Descriptor[] defScreens = new Screen_Descriptor[64];
			for ( int i = 0; i < defScreens.Length; i++ )
			{
				defScreens[i] = new Screen_Descriptor();
				defScreens[i].ViewNumber = i;
				defScreens[i].TextSize = 6;
				defScreens[i].TextColor = Color.LightYellow;
				defScreens[i].TextFamily = new FontFamily("Arial");
				defScreens[i].TextStyle = FontStyle.Bold;
				defScreens[i].TextFont = new Font( defScreens[i].TextFamily, defScreens[i].TextSize, defScreens[i].TextStyle);
				defScreens[i].Text = "Screen: " + ( i+ 1 ).ToString();
				defScreens[i].FrameColor = Color.Blue;
				defScreens[i].FrameWidth = 2;
				defScreens[i].FrameDashCap = DashCap.Round;
				defScreens[i].FrameDashStyle = DashStyle.Solid;
				defScreens[i].FrameMarginX = 4;
				defScreens[i].FrameMarginY = 4;
				defScreens[i].TextConner = DRAW_CONNER.BOTTOM_LEFT;
				defScreens[i].TextMarginX = defScreens[i].FrameMarginX*2 + defScreens[i].FrameWidth;
				defScreens[i].TextMarginY = defScreens[i].FrameMarginY*2 + defScreens[i].FrameWidth;

				// The instant-search control is taken from the defaultTimeSearch field, so the
				// descriptor shares that instance rather than getting a new one. Its limited area
				// is copied from BackgroundRect as it is at creation time.
				defScreens[i].timeSearchInstant = defaultTimeSearch[i];
				defScreens[i].timeSearchInstant.LimitedArea = defScreens[i].BackgroundRect;
				defScreens[i].SurfacePointer = null;
				
			}
			return defScreens;
		}
		/// <summary>
		/// Each read creates 64 new hidden instant-search controls bound to channels 0..63 with the
		/// current time.
		/// </summary>
		public static DisplayTimeSearchInstant[] DefaultTimeSearch
		{
			get
			{
				DisplayTimeSearchInstant[] defTimeSearch = new DisplayTimeSearchInstant[64];
				
				
				for ( int i = 0; i < defTimeSearch.Length; i++ )
				{
					defTimeSearch[i] = new DisplayTimeSearchInstant();
					defTimeSearch[i].Name = "timeSearchInstant" + i.ToString();
					defTimeSearch[i].TimeSearchInstant.InstantTime = DateTime.Now;
					defTimeSearch[i].Channel = i;
					defTimeSearch[i].ChannelNummber = i;
					defTimeSearch[i].Visible = false;
				}
				return defTimeSearch;
			}
		}
		/// <summary>
		/// Each read creates 64 new view descriptors, all with invalid resolution, no work mode, no
		/// capabilities and a loopback channel attribute, so none of them counts as enabled.
		/// </summary>
		public static View_Descriptor[] DefaultViews
		{
			get
			{
				View_Descriptor[] defViews = new View_Descriptor[64];
				for ( int i = 0; i < defViews.Length; i++ )
				{
					defViews[i] = new View_Descriptor();
					defViews[i].ViewResolution = CSEnvironment.VIDEO_DATA_RESOLUTION.INVALID_RESOLUTION;
					defViews[i].WorkMode = WORK_MODE.DO_NOTHING;
					defViews[i].PTZSupport = false;
					defViews[i].IntelliZoneSupport = false;
					defViews[i].PresetTouringSupport = false;
					defViews[i].InstantSearchSupport = false;
					defViews[i].CanBeDisabled = false;
					defViews[i].CanInCameo = false;
					defViews[i].VideoLoss = false;
					defViews[i].ScreenNumber = i;
					defViews[i].ChannelAttr = new ChannelNodeEventArgs(i, "Channel "+i.ToString(),
						"Channel "+i.ToString()+"Desc.", "127.0.0.1", 
						DisplayAux.VideoResolutionToPixels(VIDEO_DATA_RESOLUTION.INVALID_RESOLUTION ,
											CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.INVALID_VIDEO_STANDARD),"");
				}
				return defViews;
			}

		}
		public View_Descriptor[] Views 
		{
			get
			{
				// Returns a copy of the array, so replacing entries does not affect the control.
				// The descriptors themselves are shared, and changing one does change the
				// control's view.
				View_Descriptor[] temp =  new View_Descriptor[views.Length];
				views.CopyTo(temp, 0 );
				return temp;
			}
			set
			{
				// A null array is ignored. Otherwise the given array is stored directly, instant
				// searches are hidden, and the enabled count is the number of views with a valid
				// resolution.
				if ( value == null )
					return;
				VisibleAllInstantSearches ( false ) ;
				views = value;
				int count = 0;
					for (int i = 0; i < views.Length; i++ )
						if ( views[i].ViewResolution != VIDEO_DATA_RESOLUTION.INVALID_RESOLUTION )
							count++;
				NumberEnabledViews = count++;
				// In live mode each screen's instant-search control is added to the control
				// collection if it is not already there.
				if ( workMode == WORK_MODE.LIVE )
				{
					for ( int i = 0; i < screens.Length; i++ )
						if ( screens[i].timeSearchInstant != null &&
							!this.Controls.Contains ( screens[i].timeSearchInstant ) )
							this.Controls.Add ( screens[i].timeSearchInstant );
				}
				// Pointer recalculation is flagged and the control repaints so that the new views
				// take effect.
				recalcAllPointers = true;
				this.Invalidate(false);
			}
			
		}
		public Screen_Descriptor[] Screens
		{
			get
			{
				Screen_Descriptor[] temp =  new Screen_Descriptor[screens.Length];
				screens.CopyTo(temp, 0 );
				return temp;
			}
			set
			{
				if ( value == null )
					return;
				// Full screen is left before the screens are replaced, so that SwitchFullScreen
				// still acts on the old screen set.
				if ( fullScreen )
					SwitchFullScreen( activeScreen );
				screens = value;
				for ( int i = 0; i < screens.Length; i++ )
				{
					// Each incoming screen must have an instant-search control, because its key
					// handler is attached here without a null check.
					screens[i].timeSearchInstant.OnDisplayInstantSearchKeyEventHandler += 
						new DisplayInstantSearchKeyEventHandler( this.timeSearchInstant_OnDisplayInstantSearchKeyEventHandler );
				}
				CalcAllRects(this.ClientRectangle ) ;
				this.Invalidate(false);
			}
		}

		public int GetMaxScreen ( int _maxChannelSupport )
		{
			return GetMaxScreenNumberFromDisplayLayout ( _maxChannelSupport );
		}

		/// <summary>
		/// Walks layout indexes 0 to 8 and returns the channel count of the first layout that holds
		/// at least the requested number of channels. If no layout among the nine is large enough,
		/// it returns 0.
		/// </summary>
		private int GetMaxScreenNumberFromDisplayLayout ( int _maxChannelSupport )
		{
			
			int retVal = 0;
			for ( ; _maxChannelSupport > GetNumbersOfChannelFromLayout((DISPLAY_LAYOUT)retVal) && retVal < 9; retVal++ );
			if	( retVal < 9)
				return GetNumbersOfChannelFromLayout((DISPLAY_LAYOUT)retVal);
			else
				return 0;
		}

		/// <summary>
		/// Requests outside 0..64 are ignored. Live repaint is paused while the arrays are rebuilt
		/// and restarted at the end.
		/// </summary>
		public void UpdateDisplay ( int nMaxChannelSupport )
		{
			if ( nMaxChannelSupport < 0 || nMaxChannelSupport > 64 )
				return;
			if ( WorkMode == WORK_MODE.LIVE )
				timerInvalidate.Stop();
			int nmax = GetMaxScreenNumberFromDisplayLayout(nMaxChannelSupport);
			
			// Arrays are sized to the larger of the layout size and the request. For example, a
			// request of 10 whose first fitting layout holds 16 gives 16 views and screens; a
			// request that no layout fits gives nmax 0, so the request itself is used.
			int realMaxChannelSupport = 
				nmax > nMaxChannelSupport ? nmax : nMaxChannelSupport;

			UpdateViews ( realMaxChannelSupport );
			UpdateScreens ( realMaxChannelSupport );
			// Padding channels between the request and the layout size are reset to invalid
			// resolution in search or live mode. In the example above channels 10..15 are reset
			// and the count becomes 16.
			if ( nMaxChannelSupport < nmax )
			{
				if ( WorkMode ==WORK_MODE.SEARCH )
				{
					for ( int i=nMaxChannelSupport; i < nmax; i++ )
						SetChannelParams ( i, String.Empty, String.Empty, VIDEO_DATA_RESOLUTION.INVALID_RESOLUTION,
							false,false, false,false, false,false, false );
					nMaxChannelSupport = nmax;
				}
				if ( WorkMode == WORK_MODE.LIVE )
				{
					for ( int i=nMaxChannelSupport; i < nmax; i++ )
						SetChannelParams ( i, String.Empty, String.Empty, VIDEO_DATA_RESOLUTION.INVALID_RESOLUTION,
							false,false, false,false, false,false, false );
					nMaxChannelSupport = nmax;
				}


			}
			// The DMA channel count follows the channel count but is capped at 16.
			if ( nMaxChannelSupport <= 16 )
				numberOfDMAChannel = nMaxChannelSupport;
			else
				numberOfDMAChannel = 16;
			if ( WorkMode == WORK_MODE.LIVE )
				timerInvalidate.Start();
			this.Invalidate(false);
		}

		/// <summary>
		/// Truncates or extends the screen array to the given size, keeping the existing
		/// descriptors. New tiles get the same defaults as GetDefaultScreens; the rectangles are
		/// then recalculated for the current client area.
		/// </summary>
		private unsafe void UpdateScreens(int nMaxChannelSupport)
		{
			if ( fullScreen )
				SwitchFullScreen( activeScreen );
			// This reads a copy through the Screens property after leaving full screen, so the old
			// array is used only as a source.
			Screen_Descriptor[] temp = Screens;
			screens = new Screen_Descriptor[nMaxChannelSupport];
			if ( temp.Length >= nMaxChannelSupport )
			{
				Array.Copy(temp, screens, nMaxChannelSupport);
			}
			else
			{
				Array.Copy(temp, screens, temp.Length);
				for ( int i = temp.Length; i < nMaxChannelSupport; i++ )
				{
					screens[i] = new Screen_Descriptor();
					screens[i].ViewNumber = i;
					screens[i].TextSize = 6;
					screens[i].TextColor = Color.LightYellow;
					screens[i].TextFamily = new FontFamily("Arial");
					screens[i].TextStyle = FontStyle.Bold;
					screens[i].TextFont = new Font( screens[i].TextFamily, screens[i].TextSize, screens[i].TextStyle);
					screens[i].Text = "Screen: " + ( i+ 1 ).ToString();
					screens[i].FrameColor = Color.Blue;
					screens[i].FrameWidth = 2;
					screens[i].FrameDashCap = DashCap.Round;
					screens[i].FrameDashStyle = DashStyle.Solid;
					screens[i].FrameMarginX = 4;
					screens[i].FrameMarginY = 4;
					screens[i].TextConner = DRAW_CONNER.BOTTOM_LEFT;
					screens[i].TextMarginX = screens[i].FrameMarginX*2 + screens[i].FrameWidth;
					screens[i].TextMarginY = screens[i].FrameMarginY*2 + screens[i].FrameWidth;

					screens[i].timeSearchInstant = defaultTimeSearch[i];
					screens[i].timeSearchInstant.LimitedArea = screens[i].BackgroundRect;
					screens[i].SurfacePointer = null;
				}
			}
			CalcAllRects(this.ClientRectangle ) ;
		}


		/// <summary>
		/// Truncates or extends the view array, keeping the existing descriptors and padding with
		/// disabled loopback views. It runs before UpdateScreens, so the live-mode loop below still
		/// walks the previous screen array.
		/// </summary>
		private void UpdateViews(int nMaxChannelSupport)
		{
			VisibleAllInstantSearches ( false ) ;
			View_Descriptor[] temp = views;
			
			views = new View_Descriptor[nMaxChannelSupport];
			if ( temp.Length >= nMaxChannelSupport )
			{
				Array.Copy(temp, views, nMaxChannelSupport );
			}
			else
			{
				Array.Copy(temp, views, temp.Length);
				for ( int i = temp.Length; i < nMaxChannelSupport; i++ )
				{
					views[i] = new View_Descriptor();
					views[i].ViewResolution = CSEnvironment.VIDEO_DATA_RESOLUTION.INVALID_RESOLUTION;
					views[i].WorkMode = WORK_MODE.DO_NOTHING;
					views[i].PTZSupport = false;
					views[i].IntelliZoneSupport = false;
					views[i].PresetTouringSupport = false;
					views[i].InstantSearchSupport = false;
					views[i].CanBeDisabled = false;
					views[i].CanInCameo = false;
					views[i].VideoLoss = false;
					views[i].ScreenNumber = i;
					views[i].ChannelAttr = new ChannelNodeEventArgs(i, "Channel "+i.ToString(),
						"Channel "+i.ToString()+"Desc.", "127.0.0.1", 
						DisplayAux.VideoResolutionToPixels(VIDEO_DATA_RESOLUTION.INVALID_RESOLUTION ,
						CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.INVALID_VIDEO_STANDARD),"");
				}
			}
			if ( workMode == WORK_MODE.LIVE )
			{
				for ( int i = 0; i < screens.Length; i++ )
					if ( screens[i].timeSearchInstant != null &&
						!this.Controls.Contains ( screens[i].timeSearchInstant ) )
						this.Controls.Add ( screens[i].timeSearchInstant );
			}
			recalcAllPointers = true;
		}

		/// <summary>
		/// One bit per screen, at the screen's view number, for views that support PTZ. The setter
		/// writes each screen's view PTZ flag from the matching bit; views not shown by any screen
		/// are left unchanged.
		/// </summary>
		[ Browsable(false), ]
		public System.UInt64 PTZSupportChannelsMask
		{
			get
			{
				System.UInt64 retVal = 0;
				for ( int i = 0; i< screens.Length; i++ )
				{
					if ( views[screens[i].ViewNumber].PTZSupport == true )
					{
						retVal |= ((UInt64)1 << (int)(screens[i].ViewNumber));
					}
				}
				return retVal;
			}
			set
			{
				for ( int i = 0; i<screens.Length; i++ )
				{
					if ( (value & ((UInt64)1 << (int)screens[i].ViewNumber)) != 0 )
						views[screens[i].ViewNumber].PTZSupport = true;
					else
						views[screens[i].ViewNumber].PTZSupport = false;
				}
			}
		}
		/// <summary>
		/// Unlike DisplayChannelMask, the bit positions here are view numbers reached through the
		/// screens, not channel indexes.
		/// </summary>
		[ Browsable(false), ]
		public System.UInt64 EnabledChannelsMask
		{
			get
			{
				System.UInt64 retVal = 0;
				for ( int i = 0; i< screens.Length; i++ )
				{
					if ( views[screens[i].ViewNumber].ViewResolution !=
						VIDEO_DATA_RESOLUTION.INVALID_RESOLUTION)
					{
						retVal |= ((UInt64)1 << (int)(screens[i].ViewNumber));
					}
				}
				return retVal;
			}
		}
		[ Browsable(false), ]
		public System.UInt64 VisibleChannelsMask
		{
			get
			{
				System.UInt64 retVal = 0;
				// In full-screen layout only the full-screen view's bit is set. Otherwise the bits
				// come from the first screens that the current layout shows, skipping views with
				// invalid resolution.
				if ( displayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN )
					retVal = (UInt64)1 << (int)fullScreenView;
				else
				{
					for ( int i = 0; i< GetChannelsNumberForDisplayLayout ( false ); i++ )
					{
						if ( views[screens[i].ViewNumber].ViewResolution !=
							VIDEO_DATA_RESOLUTION.INVALID_RESOLUTION)
						{
							retVal |= ((UInt64)1 << (int)(screens[i].ViewNumber));
						}
					}
				}
				return retVal;
			}
		}

		[ Browsable(false), ]
		public View_Descriptor FullScreenView
		{
			get
			{
				if ( displayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN )
					return views[fullScreenView];
				else
					return null;
			}
			// Setting the view already shown is a no-op. An existing full screen is first left,
			// and then the tile of the new view's screen number is made active and switched to
			// full screen.
			set
			{
				if ( (object)FullScreenView == (object)value ) return;
				if (  displayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN )
					SwitchFullScreen ( activeScreen );
				activeScreen = ((View_Descriptor)value).ScreenNumber;
				SwitchFullScreen(activeScreen);
			}
		}

		[Browsable(false),]
		public int FullScreenViewIndex
		{
			get
			{
				return fullScreenView;
			}
		}
		[Browsable(false),]
		public View_Descriptor ActiveView
		{
			get
			{
				// Returns null when there are no views or no view is active (index -1).
				if ( views == null || views.Length == 0 || activeView == -1 )
					return null;
				return views[activeView];
			}
		}
		/// <summary>
		/// Marked obsolete as an error, so any code that uses this property fails to compile.
		/// </summary>
		[Obsolete("Don't use this component any more", true ),
         Category("Video Settings"),
		DefaultValue ( false ), Description("Show/Hide Views Tree"),]
		public bool ChannelTreeViewVisible
		{

			get
			{
				return channelTreeViewVisible;
			}
			set
			{
				if ( this.channelTreeViewVisible == value ) return;
				this.channelTreeViewVisible = value;
				this.channelTreeView.Visible = channelTreeViewVisible;
				if ( channelTreeViewVisible )
					channelTreeView.BringToFront();
				// Showing or hiding the tree also resumes layout and cancels any drag-to-swap of
				// screens.
				this.ResumeLayout(false);
				draggingSwitchScreen = false;
			}
		}
		
		[Description("Video Signal Standart")]
		[DefaultValue(true)]
		[Category("Video Settings")]
		public ANALOG_VIDEO_INPUT_STANDARD VideoStandard
		{
			get
			{return videoStandard;}
			set
			{
				videoStandard = value;
				// An invalid standard is coerced to NTSC_60. PAL uses a 360x288 tile size and
				// every other standard uses 320x240.
				if ( videoStandard == ANALOG_VIDEO_INPUT_STANDARD.INVALID_VIDEO_STANDARD )
					videoStandard = ANALOG_VIDEO_INPUT_STANDARD.NTSC_60;
				if ( videoStandard == ANALOG_VIDEO_INPUT_STANDARD.PAL_50 )
					screenSize = new Size ( 360, 288 );
				else
					screenSize = new Size ( 320, 240 );
				// Only on the client side are the offscreen surfaces restored and every channel's
				// resolution reset for the new standard.
				if ( OnServerSide == false )
				{
					OffscreenRestore();
					SetAllChannelsResolution(videoStandard);
				}
			}
		}

		public DISPLAY_RATIO DisplayRatio
		{
			get
			{
				return displayRatio;
			}
			set
			{
				displayRatio = value;
			}
		}
		
		[ DefaultValue ( RAW_VIDEO_DATA_FOURCC.YUY2 ) ]
		[ Category("Video Settings")]
		[Description("Video Data Format")]
		public RAW_VIDEO_DATA_FOURCC ColorConversion
		{
			get
			{
				return colorConversion;
			}
		}


		public Color OverlayColor
		{
			get
			{
				return overlayColor;

			}
		}
		public VIDEO_DATA_RESOLUTION OverlayDMABltResolution
		{
			set
			{
				Size estimateSize, realSize;
				// Calls from other threads are re-posted to the UI thread through
				// SetDisplayDelegate and return at once. Nothing happens if no handle or delegate
				// exists yet.
				if ( InvokeRequired )
				{
					if ( IsHandleCreated && SetDisplayDelegate != null)
						this.Invoke( SetDisplayDelegate, new object[] {this, new ThreadDisplayEventArgs(DISPLAY_ACTION.SET_DMA_RESOLUTION,
						value)});
					return;
				}
				else
				{
					estimateSize = DisplayAux.VideoResolutionToPixels(value, 
						videoStandard);
					realSize = Size.Empty;
					// The estimated width is mapped to a full DMA frame size. For example, width
					// 360 or 720 gives 720x576 under PAL and 720x480 otherwise, and 352 or 704
					// gives 704x480 under any standard. Any other width leaves Size.Empty.
					switch ( estimateSize.Width )
					{
						case 360:
						case 720:
							if ( videoStandard == ANALOG_VIDEO_INPUT_STANDARD.PAL_50 )
								realSize = new Size ( 720, 576);
							else
								realSize = new Size ( 720, 480);
							break;
						case 352:
						case 704:
							realSize = new Size ( 704, 480);
							break;
						case 320:
						case 640:
							realSize = new Size ( 640, 480);
							break;
					}

					OverlayDMABltSize = realSize;
				}

			}
		}
		public Size OverlayDMABltSize
		{
			get
			{
				return overlayDMABltSize;
			}
			set
			{
				// The size only changes in live mode while the overlay is not in DMA mode, so a
				// running DMA transfer keeps its size.
				if ( overlayDMABltSize == value || WorkMode != WORK_MODE.LIVE ||
					overlayBltMode == OVERLAY_BLT_MODE.DMA )
					return;
				overlayDMABltSize = value;

			}
		}

		/// <summary>
		/// Applies a mode change raised by another thread or component, then notifies
		/// MuxDmaModeChanged listeners with the requested mode.
		/// </summary>
		private void SetOverlayBltModeHandler(object sender, SetOverlayBltModeEventArgs e )
		{
			OverlayBltMode = e.OverlayBltMode;
			if ( MuxDmaModeChanged != null )
				MuxDmaModeChanged ( this, e.OverlayBltMode );
		}

		/// <summary>
		/// OverlayBltMode controlls the way images are blt'ed.
		/// </summary>
		public OVERLAY_BLT_MODE OverlayBltMode
		{
			get
			{
				return overlayBltMode;
			}
			set
			{
				// Cross-thread sets are marshalled through SetOverlayBltModeDelegate, which runs
				// SetOverlayBltModeHandler on the UI thread.
				if ( InvokeRequired )
				{
					if ( SetOverlayBltModeDelegate != null && IsHandleCreated )
					{
						this.Invoke( SetOverlayBltModeDelegate, 
							new object[] {this, new SetOverlayBltModeEventArgs ( value ) } 
							);
					}
					return;
				}
				// Only a real change in live mode is applied; listeners are told before the
				// overlay is rebuilt.
				if ( overlayBltMode == value || WorkMode != WORK_MODE.LIVE )
					return;
				else
				{
					overlayBltMode = value;
					if ( MuxDmaModeChanged != null )
						MuxDmaModeChanged ( this, value );
				}
				// MEMCPY turns blitting on and DMA turns it off, and EnableBlitting refuses
				// changes while in DMA mode.
				switch ( overlayBltMode )
				{
					case OVERLAY_BLT_MODE.MEMCPY:
						enableBlitting = true;
						break;
					case OVERLAY_BLT_MODE.DMA:
						enableBlitting = false;
						break;
					// Any other mode is stored and announced, but no overlay rebuild takes place.
					default:
						return;
				}

				// Instant searches are resized and the overlay is destroyed and recreated before
				// the rectangles are recalculated against it and the overlay is refreshed, cleared
				// and repainted.
				SizeAllInstantSearches();
				OverlayDestroy();
				OverlayRestore();
				CalcAllRects(this.ClientRectangle);
				OverlayUpdate(true);
				OverlayClean();
				this.Invalidate(false);
			}
		}
		[DefaultValue(true),]
		public bool EnableBlitting
		{
			set
			{
				if ( enableBlitting == value ||
					overlayBltMode == OVERLAY_BLT_MODE.DMA )
					return;
				enableBlitting = value;
				OverlayClean();
			}
			get
			{
				return enableBlitting;
			}
		}
		/// <summary>
		/// The surface is locked and unlocked only to fill the surface descriptor. The pointer
		/// returned is the one read during that lock.
		/// </summary>
		public unsafe IntPtr OverlaySurfacePointer
		{
			get
			{
				if ( ddWrapper.IsSurfaceLost( DirectDrawWrapper.SURFACE_TYPE.OVERLAY ))
					return IntPtr.Zero;
				try
				{
					// A lost surface, a failed lock or unlock, or any exception all return
					// IntPtr.Zero, so callers must test for zero.
					if ( !ddWrapper.LockSurface ( DirectDrawWrapper.SURFACE_TYPE.OVERLAY, ddVars.OverlayRect, ddVars.overlaySD ))
						return IntPtr.Zero;
					if ( !ddWrapper.UnlockSurface( DirectDrawWrapper.SURFACE_TYPE.OVERLAY, ddVars.OverlayRect ) )
						return IntPtr.Zero;
				}
				catch
				{
					return IntPtr.Zero;
				}
				return new IntPtr ( ddVars.overlaySD.lpSurface );
			}
		}
		/// <summary>
		/// Uses the same lock/unlock probe and returns the descriptor's lPitch, the number of bytes
		/// per row. It returns 0 on any failure.
		/// </summary>
		public int OverlayPitch
		{
			get
			{
				if ( ddWrapper.IsSurfaceLost( DirectDrawWrapper.SURFACE_TYPE.OVERLAY ) )
					return 0;
				try
				{
					if ( !ddWrapper.LockSurface ( DirectDrawWrapper.SURFACE_TYPE.OVERLAY, ddVars.OverlayRect, ddVars.overlaySD ))
						return 0;
					if ( !ddWrapper.UnlockSurface( DirectDrawWrapper.SURFACE_TYPE.OVERLAY, ddVars.OverlayRect ) )
						return 0;
				}
				catch
				{
					return 0;
				}
				return ddVars.overlaySD.lPitch;
			}
		}
		/// <summary>
		/// Returns the size of the overlay source rectangle, or Size.Empty when the overlay surface
		/// is missing or lost.
		/// </summary>
		public Size OverlaySurfaceSize
		{
			get
			{
				if ( !ddWrapper.IsSurfaceCreated((DirectDrawWrapper.SURFACE_TYPE.OVERLAY)) ||
					ddWrapper.IsSurfaceLost( DirectDrawWrapper.SURFACE_TYPE.OVERLAY ))
					return Size.Empty;
				return new Size ( ddVars.SourceRect.Width, ddVars.SourceRect.Height );
			}
		}
		public SEARCH_RESIZE_ACTION Resize_Action
		{
			get
			{
				return _resize_action;
			}
			set
			{
				_resize_action = value;
			}
		}			
		public SEARCH_ZOOM_MODE Zoom_Mode
		{
			get
			{
				return _zoom_mode;
			}
			set
			{
				_zoom_mode = value;
				// The search zoom cursor is only used in full-screen search; in every other case
				// the default cursor is restored.
				if ( DisplayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN && WorkMode == WORK_MODE.SEARCH)
					SetSearchDefaultCursor ();
				else
					this.Cursor = Cursors.Default;

			}
		}	
		
  
	}
	
	
}
