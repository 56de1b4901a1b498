/*
 * Partial Display user control that shows camera video in a grid of screens and draws frames
 * through a DirectDraw wrapper onto offscreen, primary and overlay surfaces. Setters such as
 * DisplayLayout and DvrSystem reshape the grid. A layout change recomputes all rects, cleans the
 * overlay, raises the layout-changed event and, in search mode, requests frames again. Init must
 * run before drawing: it stores the work mode and video standard, rebuilds the overlay when the
 * pixel format changes, restores the offscreen surface and recalculates rects. SetDisplay routes
 * ThreadDisplayEventArgs actions to blitting, overlay and instant-search methods, while timers
 * drive overlay refresh, screen rotation and a delayed screens-switched event.
 */
#region header

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Resources;

using DirectDrawWrapper;
using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Utils;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;

#endregion

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    /// <summary>
    /// Displays video data at all cameras
    /// </summary>
    public partial class Display : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentUserControl, GlobalizationInterface
    {
		#region properties

        public bool IsObjectSearch
        {
            get { return isobjectsearch; }
            set { isobjectsearch = value; }
        }

        /// <summary>
        /// Read-only here. While it is true, the DisplaySwitchFrame setter ignores every write.
        /// </summary>
        public bool DraggingSwitchScreen
        {
            get { return draggingSwitchScreen; }
        }

		/// <summary>
		/// Overridden only to give the designer a default of false; get and set pass straight
		/// through to the base control.
		/// </summary>
		[DefaultValue(false)]
		public override bool AllowDrop
		{
			get
			{
				return base.AllowDrop;
			}
			set
			{
				base.AllowDrop = value;
			}
		}

        public bool isSkipFocus
        {
            get { return bSkipFocus; }
            set { bSkipFocus = value; }
        }

        public bool IsAx316Exist
        {
            get { return isAx316Exist; }
            set { isAx316Exist = value; }
        }

        public bool FullScreen
        {
            get
            {
                return fullScreen;
            }
        }

        public bool DisplaySwitchFrame
        {
            get
            {
                return displaySwitchFrame;
            }
            set
            {
                // While a switch-screen drag is in progress the frame flag is frozen, so writes
                // are dropped silently rather than applied later.
                if (draggingSwitchScreen)
                    return;
                displaySwitchFrame = value;
            }
        }

        public bool OnServerSide
        {
            get
            {
                return onServerSide;
            }
            set
            {
                // An equal value returns before repainting. A change invalidates with false, so
                // child controls are not invalidated.
                if (onServerSide == value)
                    return;

                onServerSide = value;
                Invalidate(false);
            }
        }

        public WORK_MODE WorkMode
        {
            get
            {
                return workMode;
            }
        }

        public bool ZoomTextProportionally
        {
            get
            {
                return zoomTextProportionally;
            }
            set
            {
                if (zoomTextProportionally == value)
                    return;

                zoomTextProportionally = value;
                Invalidate(false);
            }
        }

        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("Draw frame & screen info if the channel is disabled")]
        public bool DrawTextIfScreenIsDisabled
        {
            get
            {
                return drawTextIfScreenIsDisabled;
            }
            set
            {
                if (drawTextIfScreenIsDisabled == value)
                    return;

                drawTextIfScreenIsDisabled = value;
                // Refresh repaints synchronously, unlike the other appearance setters that only
                // call Invalidate, so the disabled-screen text updates at once.
                this.Refresh();
            }
        }

        public DVR_SYSTEM DvrSystem
        {
            get
            {
                return dvrSystem;
            }
            set
            {
                if (dvrSystem == value)
                    return;

                dvrSystem = value;

                // The overlay is rebuilt only at runtime, once the window handle exists and an
                // overlay surface was already created. In the designer or before the handle
                // exists, only the field changes.
                if (!DesignMode && IsHandleCreated && ddWrapper.IsSurfaceCreated(SURFACE_TYPE.OVERLAY))
                {
                    OverlayDestroy();
                    OverlayRestore();
                }

                // DVR3 forces four channels and DVR7 sixteen; any other system keeps the current
                // layout. Both values go through the DisplayLayout setter, so they are still
                // subject to its blit-mode check.
                switch (dvrSystem)
                {
                    case DVR_SYSTEM.DVR3:
                        DisplayLayout = DISPLAY_LAYOUT.CHANNELS_4;
                        break;
                    case DVR_SYSTEM.DVR7:
                        DisplayLayout = DISPLAY_LAYOUT.CHANNELS_16;
                        break;
                }
            }
        }

		/// <summary>
		/// Set display layout for search
		/// </summary>
		/// <param name="_newLayout"></param>
		public void SetDisplaySearchLayout(DISPLAY_LAYOUT _newLayout)
		{
			// In full screen, choosing the layout that was active before full screen toggles back
			// through SwitchFullScreen for the active screen instead of setting the layout
			// directly. Example: 9 channels, then full screen, then
			// SetDisplaySearchLayout(CHANNELS_9) returns via SwitchFullScreen.
			if(fullScreen && _newLayout == displayLayoutOld)
			{
				SwitchFullScreen(activeScreen);
				return;
			}

			DisplayLayout = _newLayout;
		}

		/// <summary>
		/// Display layout
		/// </summary>
		[Category("Appearance")]
        [DefaultValue(DISPLAY_LAYOUT.CHANNELS_16)]
		[Description("Display layout")]
		public unsafe DISPLAY_LAYOUT DisplayLayout
		{
			get
			{
				return displayLayout;
			}

			set
			{
				// Re-setting the current layout returns before any side effect, so no event fires
				// and nothing is redrawn.
				if (displayLayout == value)
				{
					return;
				}
                
                // Only some display layouts are allowed in Mercury and Mercury Ex
                if (dvrSystem == DVR_SYSTEM.DVR3 &&
                    value != DISPLAY_LAYOUT.CHANNELS_4 &&
                    value != DISPLAY_LAYOUT.CHANNELS_6 &&
                    value != DISPLAY_LAYOUT.CHANNELS_9 &&
                    value != DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN)
                    return;

				// A layout is applied only in DMA and MEMCPY blit modes; in any other overlay blit
				// mode the value is ignored. DMA additionally rejects the 25, 36 and 64 channel
				// layouts, leaving the old layout in place.
				switch (overlayBltMode)
				{
					case OVERLAY_BLT_MODE.DMA:
					case OVERLAY_BLT_MODE.MEMCPY:
						if (overlayBltMode == OVERLAY_BLT_MODE.DMA &&
							(value == DISPLAY_LAYOUT.CHANNELS_25 ||
							value == DISPLAY_LAYOUT.CHANNELS_36 ||
							value == DISPLAY_LAYOUT.CHANNELS_64))
						{
							return; 
						}

                        // The previous layout is saved before switching. It feeds the event args,
                        // the full-screen transition check below and the toggle in
                        // SetDisplaySearchLayout.
                        displayLayoutOld = displayLayout;

						SmartSearchEnabled = false;
						displayLayout = value;

						if (displayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN)
						{
							fullScreen = true;
							SetSearchDefaultCursor();
                            // Entering full screen sets the search cursor and marks the overlay as
                            // needing a frame. Any other layout restores the default cursor.
                            needFrameDisplayOnOverlay = true;
						}
						else 
						{
							fullScreen = false;
							Cursor = Cursors.Default;
						}

						if (OnLayoutChangedEventHandler != null)
						{
							// Defaults used when activeScreen is out of range are view -1 and no
							// PTZ. activeView is reset to -1 and takes the active screen's view
							// only when that index is valid.
							int viewNum = -1;
							activeView = -1;
							bool ptzSupport = false;

							if (activeScreen >= 0 && activeScreen < screens.Length)
							{
								viewNum = screens[activeScreen].ViewNumber;
								activeView = viewNum;
								ptzSupport = views[viewNum].PTZSupport;
							}
							// A PTZ view shown full screen in MEMCPY mode makes the control stop
							// accepting mouse input. Nothing in this setter turns it back on.
							if(ptzSupport && fullScreen && OverlayBltMode==OVERLAY_BLT_MODE.MEMCPY)
								this.acceptMouse = false;
							OnLayoutChangedEventHandler(this, new LayoutChangedEventArgs(viewNum, displayLayoutOld, displayLayout, ptzSupport));
						}

						// Rects are recalculated for the current client area right after the
						// layout field changes, ahead of the cleaning, sizing and blitting steps
						// that follow.
						CalcAllRects(ClientRectangle);

						if (workMode == WORK_MODE.SEARCH)
						{
							// In search mode without panorama, the overlay is cleared and
							// requestSearchFrames is set so frames for the new layout are
							// requested. With panorama, view info is reset only when neither the
							// old nor the new layout is full screen.
							requestSearchFrames = false;

							if (!usedPanorama)
							{
								OverlayClean();
								requestSearchFrames = true;
							}
							else if (displayLayoutOld != DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN &&
									displayLayout != DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN)
							{
								// change layout when panorama
								ChangeLayoutWhenPanorama();
							}
							ImageProcessingClean();
						}
						else if (workMode == WORK_MODE.LIVE)
						{
							OverlayClean();
						}

						SizeAllInstantSearches();

						// In live mode, each view with nonzero resolution that is in search mode
						// and whose instant-search bar is visible and LOADED re-raises the
						// instant-search-changed event after the layout change.
						if (workMode == WORK_MODE.LIVE)
						{
							for (int i = 0; i < views.Length; i++)
							{
								if (views[i].ViewResolution != 0 && views[i].WorkMode == WORK_MODE.SEARCH &&
									screens[views[i].ScreenNumber].timeSearchInstant.Visible &&
									screens[views[i].ScreenNumber].timeSearchInstant.State == DISPLAY_INSTANT_SEARCH_STATE.LOADED)
								{
									GenerateOnDisplayInstantSearchChangedEvent(i, true);
								}
							}
						}
        
						Invalidate(false);

						// Entering or leaving full screen in search mode without panorama calls
						// Blt with a null buffer for fullScreenView. This is skipped when that
						// view reports NO_VIDEO.
						if (displayLayoutOld == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN || displayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN)
						{
							if (workMode == WORK_MODE.SEARCH && !UsedPanorama)
							{		
								if (views[(int) fullScreenView].ViewResolution != CSEnvironment.VIDEO_DATA_RESOLUTION.NO_VIDEO)
									Blt((int) fullScreenView, null, views[(int) fullScreenView].ChannelAttr.Resolution,
										views[(int) fullScreenView].ViewResolution,
										colorConversion, !views[(int) fullScreenView].VideoLoss, true);
							}
						}

						// Both flags are only set here, not acted on, so the pointer recalculation
						// and overlay update happen later.
						recalcAllPointers = true;
						overlayNeedsUpdate = true;

						break;
				}
			}
		}

        /// <summary>
        /// Used for panorama layout changes: resets the last frame time of every view, then cleans
        /// the overlay.
        /// </summary>
        private void ChangeLayoutWhenPanorama()
        {
            this.ResetAllViewInfo();
            OverlayClean();
        }

        /// <summary>
        /// Display layout
        /// </summary>
		[Category("Appearance")]
		[Description("Previous display layout")]
		public DISPLAY_LAYOUT DisplayLayoutOld
		{
			get
			{
				return displayLayoutOld;
			}
		}

        /// <summary>
        /// Background image for display
        /// </summary>
		[Category("Appearance")]
		[Description("Background image")]
        [DefaultValue(null)]
        public override Image BackgroundImage
		{
			get
			{
				return backgroundImage;
			}
			set
            {
				backgroundImage = value;
                // The image is kept in a local field rather than the base property, and Refresh
                // repaints immediately.
                Refresh();
			}
		}

		[Category("Appearance"), Description("Background color")]
		public new Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
                base.BackColor = value;
				Invalidate();
			}
		}

		[Category("Appearance"), Description("Switching Window color")]
		public Color SwitchColor
		{
			get
			{
				return switchColor;
			}
			set
			{
                switchColor = value;
				Invalidate();
			}
		}
        [Category("Appearance"), Description("Recieving Window color")]
        public Color RecieveColor
        {
            get
            {
                return recieveColor;
            }
            set
            {
                recieveColor = value;
                Invalidate();
            }
        }

        #endregion

        #region

        private void timerRotate_Tick(object sender, System.EventArgs e)
		{
            // Rotation is skipped in full screen and the 64-channel layout. Otherwise
            // ScrollDisplay moves by the channel count that
            // GetChannelsNumberForDisplayLayout(true) returns.
            if (displayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN || displayLayout == DISPLAY_LAYOUT.CHANNELS_64)
                return;

            ScrollDisplay(GetChannelsNumberForDisplayLayout(true));
		}

		private void timerScrollCheck_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Acts as a debounce. Each elapse adds the timer interval to scrollTimeCnt; once
			// scrollTimeout is reached the counter resets, the timer stops and one
			// SCREENS_SWITCHED event fires. Example: interval 100 and timeout 500 fire on the
			// fifth elapse.
			if(!riseScrollEvent)
				return;

			scrollTimeCnt += (int)timerScrollCheck.Interval;
			if( scrollTimeCnt >= scrollTimeout )
			{
				riseScrollEvent = false;
				scrollTimeCnt = 0;
				timerScrollCheck.Stop();

				if (OnDisplayChangedEventHandler != null)
					OnDisplayChangedEventHandler(this, new DisplayChangedEventArgs(DISPLAY_ACTION.SCREENS_SWITCHED, true));

                // After the switch event, live-mode instant-search bars that are visible and
                // LOADED re-announce themselves, the same check the layout setter makes.
                if (workMode == WORK_MODE.LIVE)
				{
					for (int i = 0; i < views.Length; i++)
					{
						if (views[i].ViewResolution != 0 && views[i].WorkMode == WORK_MODE.SEARCH &&
							screens[views[i].ScreenNumber].timeSearchInstant.Visible && screens[views[i].ScreenNumber].timeSearchInstant.State == DISPLAY_INSTANT_SEARCH_STATE.LOADED)
						{
							GenerateOnDisplayInstantSearchChangedEvent(i, true);
						}
					}
				}
			}
		}

        #endregion

		#region Mouse handlers
		/// <summary>
		/// Acts once per drag: the first call with an active view clears it and redraws.
		/// updatedAtiveView then blocks repeats until it is reset.
		/// </summary>
		private void OnDraggingChannels(object Sender)
		{
			if (!updatedAtiveView)
			{
				if (activeView >= 0)
				{
					activeView = -1;
					drawUpdateDnDChannels = false;
					Invalidate(false);
					updatedAtiveView = true;
				}
			}
		}

        internal void OnDroppedChannels(object Sender, ChannelNodeEventArgs[] e)
        {
            drawUpdateDnDChannels = false;
			int curScreen = activeScreen;
            // Dropped channels fill consecutive screens starting at the active screen, wrapping to
            // screen 0. At most screens.Length channels are used and any extra entries are
            // ignored.
            int countChannel = e.Length > screens.Length ? screens.Length : e.Length;

            for (int i = 0; i < countChannel; i++)
            {
                if (workMode == WORK_MODE.LIVE)
                {
                    // In live mode, a screen showing search is first switched back through the
                    // mode-changed event. The view then gets the dropped channel's attributes,
                    // name, description and resolution, while PTZ, cameo, IntelliZone and audio
                    // flags carry over from the view.
                    if (views[screens[curScreen].ViewNumber].WorkMode == WORK_MODE.SEARCH)
                    {
                        GenerateOnChannelModeChanged(screens[curScreen].ViewNumber, WORK_MODE.LIVE);
                    }
                    int actViewNum = screens[curScreen].ViewNumber;
                    InitView(actViewNum, DisplayAux.PixelsToVideoResolution(e[i].Resolution, videoStandard), WORK_MODE.LIVE, e[i]);
					SetChannelParams(actViewNum, e[i].Name, e[i].Description, DisplayAux.PixelsToVideoResolution(e[i].Resolution, videoStandard),
						views[actViewNum].PTZSupport, true, true, views[actViewNum].CanInCameo, false,
                      views[actViewNum].IntelliZoneSupport, views[actViewNum].AudioRecording);                                        
                }
                else if (workMode == WORK_MODE.SEARCH)
                {
                    // In search mode the view is initialised with empty name and description.
                    int actViewNum = screens[curScreen].ViewNumber;
                    InitView(actViewNum, DisplayAux.PixelsToVideoResolution(e[i].Resolution, videoStandard), WORK_MODE.SEARCH, e[i]);
                    SetChannelParams(actViewNum, (String.Empty), (String.Empty), DisplayAux.PixelsToVideoResolution(e[i].Resolution, videoStandard), false, false, true, false, false, false, false);                                       
                }
				// Each filled screen's overlay rect is cleaned, and curScreen advances with
				// wraparound.
				OverlayClean(ref ddVars.OverlayCopyDestRects[curScreen]);
				if(++curScreen >= screens.Length)
					curScreen = 0;
            }

			int activeViewNumber = -1;

			// get last dropped screen number
			int lastDroppedScreen = curScreen;
			if(countChannel > 1 && lastDroppedScreen >= countChannel)
				lastDroppedScreen -= countChannel;
			else
				lastDroppedScreen--;

			// A result of -1 leaves activeViewNumber at -1 and skips both PTZ calls. This happens,
			// for example, when one channel is dropped on the last screen and curScreen wraps to
			// 0.
			if(lastDroppedScreen >= 0)
				activeViewNumber = screens[lastDroppedScreen].ViewNumber;

			// if more then 1 channel is dropped and fullScreen mode and panorama is being animated
			if(activeViewNumber >= 0 && DisplayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN && OnStartPTZFullscreenHandler != null)
				OnStartPTZFullscreenHandler(activeViewNumber, false);

			GenerateOnChannelDroppedEvent();

			// if more then 1 channel is dropped and fullScreen mode and panorama should be animated
			if(activeViewNumber >= 0 && DisplayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN && OnStartPTZFullscreenHandler != null)
				OnStartPTZFullscreenHandler(activeViewNumber, true);
			
			Invalidate(false);
		}
        #endregion mouse handlers

		#region popup state
		private void channelPopup_Picked(object Sender, EventArgs e)
		{
			channelPopup.Visible = false;

			// Every popup action applies to the view shown in the active screen.
			int activeViewNum = screens[activeScreen].ViewNumber;

			switch(channelPopup.SelectedAction)
			{
				case CHANNEL_POPUP_ACTION.NONE:
					break;

				case CHANNEL_POPUP_ACTION.SWITCH_SEARCH_LIVE:
					// Live to search sets the mode, resizes instant searches, clears the
					// resolution to NO_VIDEO, asks the screen's time bar for the last recorded
					// minute, notifies listeners and cleans the screen's overlay. Search to live
					// does the same without the time-bar request and also invalidates.
					if (views[activeViewNum].WorkMode == WORK_MODE.LIVE)
					{
						views[activeViewNum].WorkMode = WORK_MODE.SEARCH;
						SizeAllInstantSearches();
						views[activeViewNum].ViewResolution = CSEnvironment.VIDEO_DATA_RESOLUTION.NO_VIDEO;
						screens[activeScreen].timeSearchInstant.TimeSearchInstant.RequestToLastRecordedMinute = true;
						GenerateOnChannelModeChanged(activeViewNum, WORK_MODE.SEARCH);
						OverlayClean(ref ddVars.OverlayCopyDestRects[activeScreen]);
					}
					else 
						if (views[activeViewNum].WorkMode == WORK_MODE.SEARCH)
					{
						views[activeViewNum].WorkMode = WORK_MODE.LIVE;
						views[activeViewNum].ViewResolution = CSEnvironment.VIDEO_DATA_RESOLUTION.NO_VIDEO;
						GenerateOnChannelModeChanged(activeViewNum, WORK_MODE.LIVE);
						OverlayClean(ref ddVars.OverlayCopyDestRects[activeScreen]);
						Invalidate(false);
					}

					break;

				case CHANNEL_POPUP_ACTION.DISABLE:
					// Disabling passes empty texts and resolution 0 while keeping the view's PTZ,
					// instant-search, disable, cameo and IntelliZone flags.
					SetChannelParams(activeViewNum, (String.Empty), (String.Empty), 
							0, views[activeViewNum].PTZSupport, 
							views[activeViewNum].InstantSearchSupport, views[activeViewNum].CanBeDisabled,
                          views[activeViewNum].CanInCameo, true, views[activeViewNum].IntelliZoneSupport, true);
                    OverlayClean(ref ddVars.OverlayCopyDestRects[activeScreen]);
					break;

                case CHANNEL_POPUP_ACTION.SWITCH_DIGITAL_OPTICAL:
                    // Flips ZoomOverlayEnabled and repaints that screen's background rect either
                    // way. The resulting zoom info is then sent with the server and view number to
                    // the digital-zoom handler, if one is attached.
                    DIGITAL_ZOOM_INFO tmpZoomInfo = views[activeViewNum].ZoomInfo;
                    if (tmpZoomInfo.ZoomOverlayEnabled)
                    {
                        tmpZoomInfo.ZoomOverlayEnabled = false;
                        Invalidate(screens[views[activeViewNum].ScreenNumber].BackgroundRect); 
                    }
                    else
                    {
                        tmpZoomInfo.ZoomOverlayEnabled = true;
                        Invalidate(screens[views[activeViewNum].ScreenNumber].BackgroundRect); 
                    }

                    if (OnDigitalZoomHandler != null)
                    {
                        DigitalZoomEventArgs e1 = new DigitalZoomEventArgs(views[activeViewNum].ChannelAttr.Server, activeViewNum, tmpZoomInfo);
                        OnDigitalZoomHandler(this, e1);
                    }
                    break;
			}
		}

		#endregion
		
		#region instant search events handlers
		private void timeSearchInstant_OnInstantSearchChangedHandler(object Sender, DisplayInstantSearchChangedEventArgs e)
		{
			if (OnDisplayInstantSearchChangedEventHandler != null)
				OnDisplayInstantSearchChangedEventHandler(this, e);
		}

		public void timeSearchInstant_OnDisplayInstantSearchKeyEventHandler(object Sender, KeyEventArgs e)
		{
			// Key events from an instant-search bar are fed into this control's OnKeyUp, so they
			// go through the same key handling.
			OnKeyUp(e);
		}
		
		#endregion 
		
		#region main form handlers

		/// <summary>
		/// Move, layout and resize of the main form each call OverlayUpdate(true).
		/// </summary>
		private void mainForm_Move(object sender, System.EventArgs e)
		{
			OverlayUpdate(true);
		}

		private void mainForm_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			OverlayUpdate(true);
		}

		private void mainForm_Resize(object sender, System.EventArgs e)
		{
			OverlayUpdate(true);
		}
		#endregion
        
        #region methods of Timers

        private void timerOverlayUpdate_Tick(object sender, EventArgs e)
		{
			// The overlay is copied to the primary only while both surfaces exist, neither is lost
			// and the blit method is OVERLAY. The first tick that fails any of these stops the
			// timer. The last argument is true only in DMA mode with bATIx1000VGACard false.
			bool valid = true;
			if (!ddWrapper.IsSurfaceCreated(SURFACE_TYPE.OVERLAY) || 
				!ddWrapper.IsSurfaceCreated(SURFACE_TYPE.PRIMARY) || 
				ddWrapper.IsSurfaceLost(SURFACE_TYPE.OVERLAY) ||
				ddWrapper.IsSurfaceLost(SURFACE_TYPE.PRIMARY) ||
				bltMethod != BLT_METHOD.OVERLAY) valid = false;

			if (valid)
				ddWrapper.UpdateOverlayToPrimary(
					ddVars.SourceRect, 
					ddVars.PrimaryRect, 
					overlayBltMode == OVERLAY_BLT_MODE.DMA && !bATIx1000VGACard ? true : false);
			else timerOverlayUpdate.Stop();
		}
		#endregion

        #region Globalization

        /// <summary>
        /// Declared with new, so it hides the base method. It reloads every user-visible string for
        /// CurrentUICulture from the string resource file.
        /// </summary>
        public new void ApplyCurrentUICulture()
        {
			strChannel = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strChannel", CurrentUICulture);
			strView = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strView", CurrentUICulture);
			strScreen = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strScreen", CurrentUICulture);
			strVideoLoss = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strVideoLoss", CurrentUICulture);
			strPanTilt = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strPanTilt", CurrentUICulture);
			strWaterMarked = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strWaterMarked", CurrentUICulture);
			strNotSupportOverlayMsg = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgNotSupportOverlay", CurrentUICulture);
			strNotSupportOverlayMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgNotSupportOverlayTitle", CurrentUICulture);
			strAddRemoveChannelsMsg = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgAddRemoveChannelsError", CurrentUICulture);
			strAddRemoveChannelsMsgTitle = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgAddRemoveChannelsErrorTitle", CurrentUICulture);
			strSearchMode = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strSearchMode", CurrentUICulture);
			strLiveMode = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strLiveMode", CurrentUICulture);
			strDisable = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strDisable", CurrentUICulture);
			strOpticalZoom = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strOpticalZoom", CurrentUICulture);
			strDigitalZoom = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strDigitalZoom", CurrentUICulture);
			strDZ = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strDZ", CurrentUICulture);
			strPresetTouring = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strPresetTouring", CurrentUICulture);
			strActiveServerTitle = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strActiveServerTitle", CurrentUICulture);
			strActiveServerMsg = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strActiveServerMsg", CurrentUICulture);
			strMineNiaAlarm = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strMineNiaAlarm", CurrentUICulture);
			strIPInput = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strIPInput", CurrentUICulture);
        }

        #endregion
        #region methods for using in Hardware Setup module

        /// <summary>
        /// Public entry point for the hardware setup module to force an overlay update.
        /// </summary>
        public void UpdateOverlayToPrimaryScreen()
        {
            OverlayUpdate(true);
        }

        #endregion

		#region DirectDraw

		private bool OffscreenRestore()
		{
			bool bRestore = false;
			// NTSC and PAL both restore a 1280x960 offscreen surface in the colorConversion
			// format, and record its rect only on success. Any other standard returns false and
			// leaves the rect unchanged.
			switch(videoStandard)
			{
				case ANALOG_VIDEO_INPUT_STANDARD.NTSC:
					bRestore = ddWrapper.OffscreenRestore(1280, 960, (uint)colorConversion);
					if (bRestore)
					{
						ddVars.OffscreenRect = new System.Drawing.Rectangle(0, 0, 1280, 960);
					}
					break;
				case ANALOG_VIDEO_INPUT_STANDARD.PAL:
					bRestore = ddWrapper.OffscreenRestore(1280, 960, (uint)colorConversion);

					if (bRestore)
					{
						ddVars.OffscreenRect = new System.Drawing.Rectangle(0, 0, 1280, 960);
					}
					break;
			}
			return bRestore;
		}

		private unsafe void OffscreenDestroy()
		{
			// The cached surface pointer and pitch are cleared before the surface is destroyed, so
			// no field keeps an address into the released surface.
			ddVars.offscreenSD.lpSurface = null;
			ddVars.offscreenSD.lPitch = 0;

			ddWrapper.OffscreenDestroy();
			ddVars.OffscreenRect = Rectangle.Empty;
		}

		private bool PrimaryRestore()
		{
			if (!ddWrapper.PrimaryRestore())
				return false;

			// A successful primary restore marks the overlay as needing an update.
			overlayNeedsUpdate = true;
			return true;
		}

		private void PrimaryDestroy()
		{
			// The overlay timer is stopped only in OVERLAY mode when bATIx1000VGACard is set.
			if (bltMethod == BLT_METHOD.OVERLAY && bATIx1000VGACard)
				timerOverlayUpdate.Stop();

			ddWrapper.PrimaryDestroy();
			ddVars.PrimaryRect = Rectangle.Empty;
		}

        private bool InitDirectDraw()
		{
			// DirectDraw is initialised with the overlay brush colour packed by ColorHelper.RGB.
			// The results of CheckOverlaySupport for 8 and 4 are stored in canUseBltAsync and
			// canUseBltOverlayResample.
			if ( !ddWrapper.InitDirectDraw(this, 
									(uint) ColorHelper.RGB(overlayBrush.Color.R, overlayBrush.Color.G, overlayBrush.Color.B)))
				return false;

			canUseBltAsync = ddWrapper.CheckOverlaySupport(8u);
			canUseBltOverlayResample = ddWrapper.CheckOverlaySupport(4u);

			recalcAllPointers = true;	// reset kernel static variables 
			return true;
		}
		
		#endregion

        #region

		internal void InitView(int _viewNumber, VIDEO_DATA_RESOLUTION _viewSize, WORK_MODE _workMode, ChannelNodeEventArgs _channelAttr)
		{
			// Overwrites the attributes, resolution and mode of one view, with no repaint or
			// event.
			views[_viewNumber].ChannelAttr = _channelAttr;
			views[_viewNumber].ViewResolution = _viewSize;
			views[_viewNumber].WorkMode = _workMode;
		}

		public void Init(
			System.Windows.Forms.Form _mainForm, 
			WORK_MODE _workingMode, 
            CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD _videoStandard,
			RAW_VIDEO_DATA_FOURCC _fourcc,
			DISPLAY_RATIO _displayRatio)
		{
			workMode = _workingMode;
            
            if (_workingMode == WORK_MODE.LIVE)  // all views are visible in LIVE mode.
            {
                for (int i = 0; i < views.Length; i++)
                    views[i].IsViewable = true;                    
            }

            // When colorConversion changed, we should recreate DirectDraw surface with correct format
            if (colorConversion != _fourcc)
            {
                colorConversion = _fourcc;
                OverlayDestroy();
                OverlayRestore();
            }

            // Passing a null form, or the form given before (the window calls Init again each time
            // it goes back to its start view), keeps the earlier form and handlers.
            if (_mainForm != null && _mainForm != mainForm)
            {
				mainForm = _mainForm;
				mainForm.Resize += new EventHandler(mainForm_Resize);
				mainForm.Move += new EventHandler(mainForm_Move);
				mainForm.Layout += new LayoutEventHandler(mainForm_Layout);
            }

            // The reason for this is that maps are defined in PAL format,
            // and are loaded when DeviceManager loads.
            // If we did not do this, there will be a "bad source rectangle" error on overlay init.
            videoStandard = _videoStandard;
            displayRatio = _displayRatio;
            // A value of VIDEO_STANDARDS_NUMBER is treated as NTSC.
            if (videoStandard == ANALOG_VIDEO_INPUT_STANDARD.VIDEO_STANDARDS_NUMBER)
                videoStandard = ANALOG_VIDEO_INPUT_STANDARD.NTSC;

            // PAL screens are 360x288; every other standard uses 320x240.
            if (videoStandard == ANALOG_VIDEO_INPUT_STANDARD.PAL)
                screenSize = new Size(360, 288);
            else
                screenSize = new Size(320, 240);

            // After the standard is settled, the offscreen surface is restored, channel
            // resolutions are applied, rects and instant-search bars are recalculated for the
            // client area, and kernel pointers are flagged for recalculation.
            OffscreenRestore();
            SetAllChannelsResolution(videoStandard);
            CalcAllRects(ClientRectangle);
            SizeAllInstantSearches();
            recalcAllPointers = true;	// reset kernel static variables 

            Invalidate(false);

            if (_workingMode == WORK_MODE.LIVE)
            {
                // we have to have a timer for pan/tilt coordinates update in Display in LIVE mode.
                // LIVE client should not ask a server for pan/tilt position every time, thus reducing server load.
                timerInvalidate.Interval = (this.onServerSide == true) ? TIMER_PANTILT_INTERVAL : TIMER_PANTILT_INTERVAL * MOTION_DURATION_COUNT;
                timerInvalidate.Tick -= new EventHandler(timerInvalidate_Tick);
                timerInvalidate.Tick += new EventHandler(timerInvalidate_Tick);
                timerInvalidate.Start();
			}
		}

		public void ResetAllViewInfo()
		{
			for (int i=0; i<views.Length; i++)
			{
				ResetViewInfo(i);
			}
		}

		public void ResetViewInfo(int viewNum)
		{
			// Resetting sets the channel's LastFrameTime to UTC_START_DATE.
			views[viewNum].ChannelAttr.LastFrameTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
		}
        
        private void SetAllChannelsResolution(ANALOG_VIDEO_INPUT_STANDARD _videoStandard)
		{
			for (int i=0; i<views.Length; i++)
			{
                views[i].ChannelAttr.Resolution = views[i].ChannelAttr.Resolution;
            }
        }

		public void SetServerTypeInfo(string _serverip, bool bRealDataCapture, bool bLiteVersion, bool bULVersion)
		{
			isLiteVersion = bLiteVersion;
			isULVersion = bULVersion;
            isRealDataCaptureVersion = bRealDataCapture;
		}
		#endregion

        public void UpdateServerConfigInfo(ArrayList _arrServerConfig)
        {
            this.arrServerConfigs = _arrServerConfig;
        }

        public SERVER_TYPE GetServerTypeOfChannels(string _serverip)
        {
            // Linear search using CompareTo equal to 0. arrServerConfigs must be set through
            // UpdateServerConfigInfo, and each item must be ServerInfoSupport or the cast throws.
            for (int i = 0; i < arrServerConfigs.Count; i++)
            {
                if (((ServerInfoSupport)arrServerConfigs[i]).serverIP.CompareTo(_serverip) == 0)
                {
                    return ((ServerInfoSupport)arrServerConfigs[i]).serverType;
                }
            }

            // With no matching server, -1 cast to SERVER_TYPE is returned, which callers must
            // check for.
            return unchecked((SERVER_TYPE)(-1));
        }

        #region methods for multithreading Display
        /// <summary>
        /// Gallery of events in which Display class need to update the Display GUI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void SetDisplay(object sender, ThreadDisplayEventArgs e)
        {
            // Dispatches one queued display action to the matching drawing or state method.
            switch (e.action)
            {
                case DISPLAY_ACTION.RAW_VIDEO:
                    Blt(e.channelNumber, e.videoBuffer, e.videoDataSize, e.resolution, e.format,
                        e.videoPresent, e.frameTime, e.frameIndex, e.watermarkCorrupted, e.recordType);
                    break;
                case DISPLAY_ACTION.OVERLAY_UPDATE:
                    OverlayUpdate((bool)e.value1);
                    break;
                case DISPLAY_ACTION.OVERLAY_RESTORE:
                    OverlayRestore();
                    break;
                case DISPLAY_ACTION.SET_FS_IMAGE_BUFFER:
                    // value2 carries the frame buffer address as an IntPtr and is turned back into a
                    // byte pointer here.
                    ProccesingFirstTime(
                        (VIDEO_DATA_RESOLUTION)e.value1,
                        (byte*)((IntPtr)e.value2),
                        e.videoDataSize);
                    break;
                case DISPLAY_ACTION.CLEAR_ALL_INSTANT_SEARCH_INTERVALS:
                    ClearAllInstantSearchesAllRecordIntervals((bool)e.value1);
                    break;
                case DISPLAY_ACTION.SET_DMA_RESOLUTION:
                    OverlayDMABltResolution = (VIDEO_DATA_RESOLUTION)e.value1;
                    break;
                // These actions are accepted but do nothing here.
                case DISPLAY_ACTION.SCREENS_SWITCHED:
                case DISPLAY_ACTION.SURFACES_RECOVERED:
                case DISPLAY_ACTION.SCREENS_SWITCHED_FULLSCREEN:
                case DISPLAY_ACTION.DIGITAL_ZOOM:
                    break;
                case DISPLAY_ACTION.OVERLAY_CLEAN:
                    OverlayClean();
                    break;
                case DISPLAY_ACTION.SET_INSTANT_SEARCH_STATE:
                    SetDisplayInstantSearchState(e.channelNumber, e.instantSearchState);
                    break;
                case DISPLAY_ACTION.CLEAR_MOTION_DETECTION_RECTS:
                    ResetMotionArea();
                    break;
                case DISPLAY_ACTION.UPDATE_RECORDING_DISPLAY_INFO:
                    // For each capture input with resolution 0, every view whose channel's
                    // VideoSourceIndex equals the input index plus one has video loss cleared and
                    // its screen repainted immediately. Example: input 2 matches VideoSourceIndex
                    // 3.
                    CSCaptureCardVideoInputSettingsAll csSettings = (CSCaptureCardVideoInputSettingsAll)e.value1;
                    HardwareSetup hwSetup = (HardwareSetup)e.value2;

                    for (int i = 0; i < csSettings.videoInput.Length; i++)
                    {
                        if (csSettings.videoInput[i].resolution == 0)
                        {
                            for (int j = 0; j < views.Length; j++)
                            {
                                int actualCh = views[j].ChannelAttr.Index;
                                ChannelHWSetup channel = hwSetup.GetChannel(actualCh);
                                if (channel.VideoSourceIndex == i + 1)
                                {
                                    views[j].VideoLoss = false;
                                    Invalidate(screens[views[j].ScreenNumber].BackgroundRect);
                                    Update();
                                }
                            }
                        }
                    }
                    break;
            }
        }       
        /// <summary>
        /// this method scrolling the 4 channels to the farward in case of 1 sensor becomes active and there was connection to 4 channels (the number of sensor is biger then number of channels)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rotateTimer_Tick(object sender, System.EventArgs e)
        {
            // Needs more than four available views; otherwise nothing rotates.
            if(arrAvailableViews.Count <= 4)
                return;
            
            // The view on screen 3 marks the current position in arrAvailableViews. The next four
            // entries, wrapping modulo the count, are swapped into screens 0 to 3. Example: 6
            // views with screen 3 at index 3 gives indices 4, 5, 0, 1. If the view is absent,
            // IndexOf gives -1 and rotation starts at index 0.
            int activeViewNum = screens[3].ViewNumber;
            int actualViewNum = arrAvailableViews.IndexOf(activeViewNum);

            // move to forward 4 screens
            for (int i = 0; i < 4; i++)
            {
                int view = (int)arrAvailableViews[(actualViewNum + i + 1)%arrAvailableViews.Count];
                int scr = views[view].ScreenNumber;
                SwapScreens(i, scr, false);
            }
            Invalidate(false);
            OverlayClean();
        }

        #endregion methods for multithreading Display

        #region methods for LIVE SKINNING
        /// <summary>
        /// Set is Can Display Water Mark
        /// </summary>
        /// <param name="_enable"></param>
        public void SetCanDisplayWM(bool _enable)
        {
            // Off the UI thread, the call is marshalled with Invoke and blocks until it completes;
            // if SetDisplayWaterMarkDelegate is null, the request is dropped. On the UI thread the
            // flag is set directly.
            if (this.InvokeRequired)
            {
                if (this.SetDisplayWaterMarkDelegate != null)
                {
                    this.Invoke(this.SetDisplayWaterMarkDelegate, new object[] { this, new SetDisplayWaterMarkedEventArgs(_enable) });
                }
            }
            else
            {
                SetCanDisplayWaterMark(this, new SetDisplayWaterMarkedEventArgs(_enable));
            }
        }

        private void SetCanDisplayWaterMark(object sender, SetDisplayWaterMarkedEventArgs e)
        {
            canDisplayWaterMarked = e.DisplayWaterMarked;
        }

        #endregion methods for LIVE SKINNING
    }
}
