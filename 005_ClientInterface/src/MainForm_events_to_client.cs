/*
 * Turns user actions in the smart search panel, the dump (backup/export) form and its message
 * boxes into marshalled structures, and sends them to the native engine through
 * I3Wrapper.ParameterFromCSharp. buttonDumpForm_Click_main closes the competing search panels,
 * disables input and shows the dump form modally. While it is open, its DumpChanged events are
 * mapped case by case onto CS_MSG messages. DUMP_EXPORT_TO_SEARCH moves the overlay back to the
 * search display and re-enables input. Methods that may run off the UI thread check InvokeRequired
 * and re-post themselves through Invoke or BeginInvoke. They share msgBox,
 * dumpForm.SnapshotBackupEnabled and flags such as isRequestSetPos and backFromDumpForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;

namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		#region OnSmartSearchChanged
		
		/// <summary>
		/// Dispatches on e.Action. START and SNAPSHOT cast e to a derived event-args type, so those
		/// actions must arrive with that type or the cast throws InvalidCastException. Actions not
		/// listed are ignored.
		/// </summary>
		private void smartSearch_SmartSearchChanged(object sender, GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SmartSearchChangedEventArgs e)
		{
			switch (e.Action)
			{
				//--------------------
				case GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SMART_SEARCH_CHANGE_ACTION.START:
				{
					GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SetSmartSearchTimeEventArgs e1 =
						(GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SetSmartSearchTimeEventArgs) e;

					Rectangle[] rectangles = displaySearch.SmartSearchRectangles;
					// With no area drawn, the user is told so in a box owned by frmSmartSearch,
					// and the method returns before IsSearching or any engine state changes.
					if (rectangles.Length == 0)
					{
						System.Windows.Forms.MessageBox.Show(frmSmartSearch, msgSelectSearchArea, msgSelectSearchAreaTitle, 
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					ChageToSmartSearch(false);
					smartSearch.IsSearching = true;

					// The setting is initialised for as many entries as there are rectangles, and
					// rectCnt repeats that count for the receiver.
					CSSmartSearch_Setting setting = new CSSmartSearch_Setting();
					setting.Init(rectangles.Length);
					setting.rectCnt = rectangles.Length;

					// The full-screen view's channel is used unless panorama is active, in which
					// case the panorama channel wins.
					setting.channelId = displaySearch.FullScreenView.ChannelAttr.Index;
					if (timeSearch.UsedPanorama)
						setting.channelId = timeSearch.PanoramaChannel;

					// Without a zoom overlay the factors stay 1 and the offsets 0, so rectangles
					// pass through unchanged. With one, the first factors scale the old source
					// rect to a 640x480 frame only to place the zoom origin. For example,
					// OldSourceRect (0,0,640,480) and ZoomRect (160,120,320,240) give offset
					// (160,120). The factors then become 0.5, so a drawn rectangle
					// (100,100,200,100) is sent as (210,170,100,50).
					float factorX = 1, factorY = 1;
					int offsetX = 0, offsetY = 0;
					DIGITAL_ZOOM_INFO zoomInfo = displaySearch.Views[displaySearch.FullScreenViewIndex].ZoomInfo;
					if (zoomInfo.ZoomOverlay)
					{
						factorX = (float)640 / (float)zoomInfo.OldSourceRect.Width;
						factorY = (float)480 / (float)zoomInfo.OldSourceRect.Height;
						offsetX = (int)((zoomInfo.ZoomRect.X - zoomInfo.OldSourceRect.X) * factorX);
						offsetY = (int)((zoomInfo.ZoomRect.Y - zoomInfo.OldSourceRect.Y) * factorY);
						factorX = (float)1 * zoomInfo.ZoomRect.Width / zoomInfo.OldSourceRect.Width;
						factorY = (float)1 * zoomInfo.ZoomRect.Height / zoomInfo.OldSourceRect.Height;
					}
					for (int i = 0; i < rectangles.Length; i++)
					{
						setting.objectsearchchannalsetting[i].id = i;
						setting.objectsearchchannalsetting[i].x = (int)(rectangles[i].X * factorX + offsetX);
						setting.objectsearchchannalsetting[i].y = (int)(rectangles[i].Y * factorY + offsetY);
						setting.objectsearchchannalsetting[i].w = (int)(rectangles[i].Width * factorX);
						setting.objectsearchchannalsetting[i].h = (int)(rectangles[i].Height * factorY);
					}

					// Times are truncated to int. The end is sent one second later than given, so
					// a 100..159 range reaches the engine as 100..160.
					setting.searchStartTime = (int)e1.StartTime;
					setting.searchEndTime = (int)e1.EndTime + 1;
					setting.interval = e1.IntervalInSecond;

					setting.forceToStartSmartSearch = e1.ForceToStartSmartSearch;

					I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SMART_SEARCH, setting);
					break;
				}
				//--------------------
				case GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SMART_SEARCH_CHANGE_ACTION.STOP:
				{
					// create response message
					CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
					msg.Init();
					msg.channel_id = displaySearch.FullScreenView.ChannelAttr.Index;
					msg.channel_mask = timeSearch.GlobalTracker ? 
						selectedChannelsMaskForPlayback : timeSearch.SelectedChannelsMask;
						
					msg.mode = (byte)
						(timeSearch.GlobalTracker ? 
						CSEnvironment.SEARCH_MODE.TIME_SEARCH_GLOBAL_TIME
						: CSEnvironment.SEARCH_MODE.TIME_SEARCH_LOCAL_TIME);

					// The panel's searching flag is cleared before the message goes out, whatever
					// the engine replies.
					smartSearch.IsSearching = false;

					// send message
					I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_COMMON_SEARCH, msg);

					break;
				}
				//--------------------
				case GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SMART_SEARCH_CHANGE_ACTION.GET_RESULT:
				{
					// Results are requested with no payload; the engine answers on its own.
					I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SMART_SEARCH_GET_RESULT, null);
					break;
				}
				//--------------------
				case GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SMART_SEARCH_CHANGE_ACTION.STOP_TO_PLAY:
				{
					ChageToSmartSearch(false);

					I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SMART_SEARCH_STOP_TO_PLAY, null);
					break;
				}
				case GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SMART_SEARCH_CHANGE_ACTION.SNAPSHOT:
				{
					// The flag is set before the request so that it is already in place when the
					// engine's reply is handled.
					isRequestSetPos = true;

					GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SelectedImageEventArgs args =
						(GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SelectedImageEventArgs)e;

					//在IndexSnapshot窗口，当前就处于Search status 。
					CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
					msg.Init();

					msg.channel_id = args.ChannelId;
					// The mask holds one bit, for the full-screen view index, not for
					// args.ChannelId. For example, view 3 gives mask 0x8.
					msg.channel_mask = (ulong)1<<displaySearch.FullScreenViewIndex;
					msg.mode = (byte)CSEnvironment.SEARCH_MODE.TIME_SEARCH_LOCAL_TIME;
					//不管具体情况，都会反查找，然后回到search界面
					msg.precise_position = true;
					// precise_position asks for the exact frame at args.Time. Its index is cast to
					// byte, so only the low 8 bits reach the engine.
					msg.begin_position = args.Time;
					msg.index = (byte)args.Index;

					I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SEARCH_SNAPSHOT_SEARCH, msg);

					break;
				}
			}
		}

		#endregion
		#region MainForm_Activated

		/// <summary>
		/// In search mode, re-activating the main form would cover the dump form, so a visible dump
		/// form is raised above it again.
		/// </summary>
		private void MainForm_Activated(object sender, EventArgs e)
		{
			if (workMode == CSEnvironment.WORK_MODE.SEARCH_MODE)
			{
				if (dumpForm.Visible)
				{
					dumpForm.BringToFront();
				}
			}			
		}

		#endregion

		#region Dumping Part

		#region buttonDumpForm_Click

		private void buttonDumpForm_Click(object sender, EventArgs e)
		{
			buttonDumpForm_Click_main();
		}

		/// <summary>
		/// The order matters. Input is disabled, then the index search and smart search panels are
		/// closed through their own button handlers and the bookmark form is hidden. The engine is
		/// then told to hide for a remote search, and the dump form is configured and shown
		/// modally. The call blocks until the dialog closes. Input is re-enabled in the
		/// DUMP_EXPORT_TO_SEARCH case of dumpForm_DumpChanged.
		/// </summary>
		internal void buttonDumpForm_Click_main()
		{
			DisableUserInput();

			if (frmIndexSearch.Visible)
			{
				buttonCSMSearch_Click(this, EventArgs.Empty);
			}

			if (frmSmartSearch.Visible)
			{
				buttonSmartSearch_Click(this, EventArgs.Empty);
			}

			if (bookMarkForm.Visible)
			{
				bookMarkForm.Visible = false;
				bookMarkForm.InvisibleFormEvent();

				// With the bookmark form gone, panorama is offered only when the search display is
				// not full screen.
				buttonPanorama.Enabled = !displaySearch.FullScreen;
			}

			CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
			msg.Init();
			msg.mode = (byte)CSEnvironment.SEARCH_MODE.TIME_SEARCH_REMOTE;
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_HIDE_ON_START_SEARCH, msg);

			// Snapshot backup is offered only in full screen with a view present. The channel
			// (panorama channel if used) must also lie in [0, NumberOfChannels), and the last
			// frame's date must differ from ENV_CONSTS.UTC_START_DATE. For example, channel -1, or
			// a frame still dated at that constant, leaves it false.
			bool snapshotBackupEnabled = false;
			if (displaySearch.FullScreen && displaySearch.FullScreenView != null)
			{
				int currentViewChannel = displaySearch.FullScreenView.ChannelAttr.Index;
				if (displaySearch.UsedPanorama)
					currentViewChannel = displaySearch.PanoramaChannel;
				if (currentViewChannel >= 0 && currentViewChannel < timeSearch.NumberOfChannels)
				{
					if (displaySearch.FullScreenView.ChannelAttr.LastFrameTime.Date !=
						ENV_CONSTS.UTC_START_DATE)
					{
						snapshotBackupEnabled = true;
					}
				}
			}
			dumpForm.SnapshotBackupEnabled = snapshotBackupEnabled;
			// setTrackerPosToFrame mirrors the snapshot flag just set, so both are decided by the
			// same check.
			setTrackerPosToFrame = dumpForm.SnapshotBackupEnabled;

			dumpForm.ZoomRect = displaySearch.GetZoomRect();
			// The counter grows by one each time the dump form is opened.
			dumpFormClicked++;
			dumpForm.GetChannelNames(GetChannelNames());

			Double sliderpos = timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds;
			// Channel names are handed over before Init, which also gets the tracker's global
			// position in UTC seconds and the display's channel mask.
			dumpForm.Init(this, ActiveServer, sliderpos, clock.DateFormat, clock.TimeFormat, displaySearch.DisplayChannelMask);

			// The form is laid over the tab control, in screen coordinates, 2 pixels lower and 2
			// pixels shorter than the search tab. A tab at screen (10,50) places it at (10,52).
			Point pt = this.PointToScreen(tabControlWorkMode.Location);
			dumpForm.Location = new Point(pt.X, pt.Y + 2);
			dumpForm.Width = tabPageSearch.Width;
			dumpForm.Height = tabPageSearch.Height - 2;

			menuItemMsg.Text = strRemoteBackupSearchMode;

			// Any open message box is hidden and marked closed, so it cannot sit over the modal
			// form.
			if (!msgBox.IsClose)
			{
				msgBox.Visible = false;
				msgBox.IsClose = true;
			}

			dumpForm.BringToFront();
			dumpForm.ShowDialog(this);
			// Mono destroys a modal form's window as it closes; the form, hidden, gets one again
			// for the engine's replies that reach it on the engine's thread (a backup's progress, a
			// disc written for a scheduled run), whose Invoke otherwise ended the program.
			IntPtr dumpFormWindow = dumpForm.Handle;
		}

		#endregion
		#region dumpForm_DumpChanged

		/// <summary>
		/// Maps each dump form action onto one engine message; actions not listed do nothing.
		/// CancelBackupHandler also calls this directly, so it can run for actions the form itself
		/// did not raise.
		/// </summary>
		void dumpForm_DumpChanged(object sender, ThreadDumpEventArgs e)
		{
			switch (e.Action)
			{
				case DUMP_ACTION.DUMP_FORMCLOSED:
					// On close, the search display's overlay is backed up (except in the 1x1
					// no-menu layout) and destroyed, and the dump form display's overlay is
					// restored. DUMP_EXPORT_TO_SEARCH performs the reverse.
					if (displaySearch.DisplayLayout != DISPLAY_LAYOUT.DISPLAY_LAYOUT_1X1NOMENU)
					{
						displaySearch.BackupCurrentOverlay();
					}
					displaySearch.OverlayDestroy();
					dumpForm.Display.OverlayRestore();

					// With snapshot backup on, the engine is sent to the exact last frame shown:
					// its UTC second is truncated to int and its index cast to byte. The mask is
					// the visible channels, or only the panorama bit (channel 5 gives 0x20).
					// Outside 1x1, PanoramaCount is set to the view's screen number minus one.
					if (dumpForm.SnapshotBackupEnabled)
					{
						CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
						msg.Init();
						msg.channel_mask = displaySearch.VisibleChannelsMask;
						if (displaySearch.UsedPanorama)
						{
							msg.channel_mask = (ulong)1 << displaySearch.PanoramaChannel;
							if (displaySearch.DisplayLayout != DISPLAY_LAYOUT.DISPLAY_LAYOUT_1X1NOMENU)
								displaySearch.PanoramaCount = displaySearch.FullScreenView.ScreenNumber - 1;
						}
						msg.mode = (byte)CSEnvironment.SEARCH_MODE.TIME_SEARCH_LOCAL_TIME;
						msg.precise_position = true;
						msg.begin_position = (int)displaySearch.FullScreenView.ChannelAttr.LastFrameTimeInUtcSeconds;
						msg.index = (byte)displaySearch.FullScreenView.ChannelAttr.LastFrameIndex;
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_DUMP_FORM_CLOSE_EXPORTS, msg);
                    }
					break;
				//点击Display
				case DUMP_ACTION.DUMP_DISPLAY_CLICKED:
					I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_DUMP_FORM_DISPLAY_CLICKED, null);
					break;
				//创建编码器
				case DUMP_ACTION.DUMP_FORM_CREATE_CODEC:
					{
						// One codec entry is built, carrying the chosen fccHandler and the dump
						// form's window handle, converted through ToInt32 to a uint.
						CSAllDumpCodec dumpCodec = new CSAllDumpCodec();
						dumpCodec.Init(1);
						dumpCodec.dumpCodec[0].fccHandler = e.fccHandler;
						dumpCodec.dumpCodec[0].parentWindow = (uint)dumpForm.Handle.ToInt32();
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_DUMP_FORM_CREATE_CODEC, dumpCodec);
					}
					break;
				//TimeSearch控制
				case DUMP_ACTION.DUMP_TIMESEARCH_CONTROL:
					{
						// The single mask bit is found from the dump form's server and the event's
						// channel through GetViewNumber. Audio is masked off. CONTINUE reuses the
						// snapshot search message at the current position, PAUSE sends only the
						// mask, and FORWARD and REWIND send a begin-end range.
						CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
						msg.Init();
						msg.audio_mask = 0;
						msg.channel_mask = ((ulong)1 << displaySearch.GetViewNumber(dumpForm.ServerName, e.timeSearchEventArgs.Channel));
						msg.mode = (byte)CSEnvironment.SEARCH_MODE.TIME_SEARCH_REMOTE;
						switch (e.timeSearchEventArgs.Action)
						{
							case DUMP_TIME_SEARCH_ACTION.SEARCH_CONTINUE:
								msg.begin_position = (int)e.timeSearchEventArgs.CurrentPositionInUTCSeconds;
								I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SEARCH_SNAPSHOT_SEARCH, msg);
								break;
							case DUMP_TIME_SEARCH_ACTION.SEARCH_PAUSE:
								I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_DUMP_FORM_GLOBAL_PAUSE, msg);
								break;
							case DUMP_TIME_SEARCH_ACTION.SEARCH_FORWARD:
								msg.begin_position = (int)e.timeSearchEventArgs.BeginTimeInUTCSeconds;
								msg.end_position = (int)e.timeSearchEventArgs.EndTimeInUTCSeconds;
								I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_DUMP_FORM_GLOBAL_FORWARD, msg);
								break;
							case DUMP_TIME_SEARCH_ACTION.SEARCH_REWIND:
								msg.begin_position = (int)e.timeSearchEventArgs.BeginTimeInUTCSeconds;
								msg.end_position = (int)e.timeSearchEventArgs.EndTimeInUTCSeconds;
								I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_DUMP_FORM_GLOBAL_REWIND, msg);
								break;
						}
						// Logged for every tracker action, including ones the inner switch
						// ignores.
						Trace.WriteLine("Channel: " + e.timeSearchEventArgs.Channel.ToString() + " Position : " + e.timeSearchEventArgs.CurrentPosition.ToString());
					}
					break;
				//启动BACKUP任务
				case DUMP_ACTION.DUMP_NEW_SESSION:
					//取消启动BACKUP任务
				case DUMP_ACTION.DUMP_NEW_SESSION_CANCEL:
					//用turbo cdb格式启动BACKUP任务
				case DUMP_ACTION.DUMP_NEW_TCDB_SESSION:
					//取消用turbo cdb格式启动BACKUP任务
				case DUMP_ACTION.DUMP_NEW_TCDB_SESSION_CANCEL:
				case DUMP_ACTION.CHECK_FOR_DATA_PRESENCE:
					{
						// The four session actions and the data check share one marshalled
						// structure; only the message sent at the end differs.
						CSDumpDataSession dumpSession = new CSDumpDataSession();
						dumpSession.Init();
						StringUtils.CopyStringToSbyteArray(e.dumpSession.Description, dumpSession.description);
						StringUtils.CopyStringToSbyteArray(e.dumpSession.Server, dumpSession.server);
						StringUtils.CopyStringToSbyteArray(e.dumpSession.DestinationName, dumpSession.destinationName);
						dumpSession.displayId = e.dumpSession.DisplayID;
						dumpSession.sessionId = e.dumpSession.SessionID;
						dumpSession.sessionType = e.dumpSession.SessionType;
                        dumpSession.destinationType = (int)e.dumpSession.ExportDestination;
                        dumpSession.numberOfCopies = e.dumpSession.NumberOfCopies;
						dumpSession.channelMask = e.dumpSession.ChannelMask;
						dumpSession.beginTime = (int)e.dumpSession.StartTimeInUTCSeconds;
						dumpSession.endTime = (int)e.dumpSession.EndTimeInUTCSeconds;
						dumpSession.fccHandler = e.dumpSession.FccHandler;
						dumpSession.exportFormat = (int)e.dumpSession.ExportFormat;

						dumpSession.useEmbeddedText = e.dumpSession.UseEmbeddedText;
						dumpSession.embeddedTextAlignment = e.dumpSession.EmbeddedTextAlignmentIndex;
						dumpSession.embeddedTextColor = e.dumpSession.EmbeddedTextColorREF;
						dumpSession.embeddedTextFormat = (int)e.dumpSession.EmbeddedTextFormat;
						StringUtils.CopyStringToSbyteArray(e.dumpSession.EmbeddedTextCustom, dumpSession.embeddedTextCustom);
						StringUtils.CopyStringToSbyteArray(e.dumpSession.FolderNameCDBackup, dumpSession.folderNameCDBackup);
                        dumpSession.groupID = e.dumpSession.GroupID;
                        dumpSession.numSessionsInGroup = e.dumpSession.NumSessionsInGroup;
                        // A negative session status is sent as 0; for example -1 becomes 0, while
                        // 2 stays 2.
                        dumpSession.ddStatus = ((int)e.dumpSession.SessionStatus < 0) ? 0 : (int)e.dumpSession.SessionStatus;

						// The font is flattened into name, size and style, so EmbeddedTextFont
						// must not be null here or a NullReferenceException follows.
						StringUtils.CopyStringToSbyteArray(e.dumpSession.EmbeddedTextFont.FontFamily.Name, dumpSession.embeddedTextFontName);
						dumpSession.embeddedTextFontSize = e.dumpSession.EmbeddedTextFont.Size;
						dumpSession.embeddedTextFontStyle = (int)e.dumpSession.EmbeddedTextFont.Style;

						switch (e.Action)
						{
							case DUMP_ACTION.DUMP_NEW_SESSION:
								I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_DUMP_FORM_NEW_ALARM_SESSION, dumpSession);
								break;

							case DUMP_ACTION.DUMP_NEW_SESSION_CANCEL:
								I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_DUMP_FORM_NEW_ALARM_SESSION_CANCEL, dumpSession);
								break;

							case DUMP_ACTION.DUMP_NEW_TCDB_SESSION:
								I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_DUMP_FORM_NEW_TCDB_SESSION, dumpSession);
								break;

							case DUMP_ACTION.DUMP_NEW_TCDB_SESSION_CANCEL:
								I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_DUMP_FORM_NEW_TCDB_SESSION_CANCEL, dumpSession);
								break;

							case DUMP_ACTION.CHECK_FOR_DATA_PRESENCE:
								// The recorder's answer adds the session to the form's list.
								I3Wrapper.ParameterFromCSharp(CS_MSG.CS_REQUEST_CHECK_DUMP_DATA_PRESENCE, dumpSession);
								break;
						}//end switch
						break;
					}//end case
				//进入指定界面的处理
				case DUMP_ACTION.DUMP_EXPORT_TO_SEARCH:
					{
						// Leaving the dump form reverses the overlay move made on open. Outside
						// 1x1 the overlay is rebuilt from its backup, and the engine is told to
						// hide on start search in the tracker's global or local mode. In 1x1,
						// backFromDumpForm records the return. The menu text follows the search
						// source, and input disabled by buttonDumpForm_Click_main is restored.
						dumpForm.Display.OverlayDestroy();
						displaySearch.OverlayRestore();

						if (displaySearch.DisplayLayout != DISPLAY_LAYOUT.DISPLAY_LAYOUT_1X1NOMENU)
						{
							displaySearch.GenerateOverlayFromBackup();
						}

						CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
						msg.Init();
						msg.mode = (byte)
							(timeSearch.GlobalTracker ? CSEnvironment.SEARCH_MODE.TIME_SEARCH_GLOBAL_TIME
							: CSEnvironment.SEARCH_MODE.TIME_SEARCH_LOCAL_TIME);
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_HIDE_ON_START_SEARCH, msg);

						if (displaySearch.DisplayLayout == DISPLAY_LAYOUT.DISPLAY_LAYOUT_1X1NOMENU)
							backFromDumpForm = true;
						
						if (searchSource == SEARCH_SOURCE.LOCAL_SEARCH)
							menuItemMsg.Text = strRemoteSearchDefaultMode;
						else
							menuItemMsg.Text = strRemoteSearchSourceMode;

						EnableUserInput();
						break;
					}//end case
				case DUMP_ACTION.DUMP_SEARCH_CAPTURE:
				{
					// Once a capture is done, the print monitor stops. Printing is offered only in
					// the 1x1 no-menu layout, and the dump button is re-evaluated.
					timerSearchPrintMonitor.Stop();
					buttonSearchPrint.Enabled = (displaySearch.DisplayLayout == DISPLAY_LAYOUT.DISPLAY_LAYOUT_1X1NOMENU);
					EnableButtonDumpForm(true);
					break;
				}//end case
				//结束BACKUP任务
				case DUMP_ACTION.DUMP_STOP_SESSION:
				{
					// Stopping sends a smaller set of fields: identity, mask, time range, type,
					// destination and format. The rest keep whatever Init gave them.
					CSDumpDataSession dumpSession = new CSDumpDataSession();
					dumpSession.Init();

					StringUtils.CopyStringToSbyteArray(e.dumpSession.Server, dumpSession.server);
					StringUtils.CopyStringToSbyteArray(e.dumpSession.DestinationName, dumpSession.destinationName);
					StringUtils.CopyStringToSbyteArray(e.dumpSession.Description, dumpSession.description);
					StringUtils.CopyStringToSbyteArray(e.dumpSession.Server, dumpSession.server);
					
					dumpSession.displayId = e.dumpSession.DisplayID;
					dumpSession.channelMask = e.dumpSession.ChannelMask;
					dumpSession.beginTime = (int)e.dumpSession.StartTimeInUTCSeconds;
					dumpSession.endTime = (int)e.dumpSession.EndTimeInUTCSeconds;
					dumpSession.sessionId = e.dumpSession.SessionID;
					dumpSession.sessionType = e.dumpSession.SessionType;
					dumpSession.destinationType = (int)e.dumpSession.ExportDestination;
					dumpSession.exportFormat = (int)e.dumpSession.ExportFormat;

					I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_DUMP_FORM_STOP_SESSION, dumpSession);
					break;
				}//end case
				
			}//end switch
		}

		#endregion
		#region EnableButtonDumpForm

		/// <summary>
		/// The button needs _value true, a SearchModeDump permission other than DENY or INVISIBLE,
		/// and at least one enabled view. In offline search only _value counts, overriding both
		/// other checks.
		/// </summary>
		private void EnableButtonDumpForm(bool _value)
		{
			bool enabled = (userManagement.SearchModeDump != 
				GraphicControls.Controls.PELBETRO_Specific.User_Management.PERMISSION_PRIVILEGE.DENY &&
				userManagement.SearchModeDump !=
				GraphicControls.Controls.PELBETRO_Specific.User_Management.PERMISSION_PRIVILEGE.INVISIBLE);
			buttonDumpForm.Enabled = _value && enabled && (displaySearch.NumberEnabledViews > 0);
			if (usingSearchOffline)
				buttonDumpForm.Enabled = _value;
		}
		/// <summary>
		/// Acts only when the requested state differs from the current one. A request for true is
		/// turned into false unless time search is active, the display is full screen and its last
		/// frame time differs from UTC_START_DATE. The FullScreen test comes first, so
		/// FullScreenView is read only in full screen.
		/// </summary>
		private void EnablePrintSnapshot(bool _value)
		{
			if (_value != buttonSearchPrint.Enabled)
			{
				if (searchState != CSEnvironment.SEARCH_STATE.IS_ON_TIME_SEARCH ||
					displaySearch.FullScreen == false || displaySearch.FullScreenView.ChannelAttr.LastFrameTime == ENV_CONSTS.UTC_START_DATE)
				{
					_value = false;
				}
				buttonSearchPrint.Enabled = _value;
			}
		}

		#endregion
		#region ShowDumpFormDialog
		
		/// <summary>
		/// The message box's cancel button re-enters dumpForm_DumpChanged as a TCDB session cancel
		/// for the session the box shows.
		/// </summary>
		private void CancelBackupHandler(object sender, EventArgs e)
		{
			dumpForm_DumpChanged(this, new ThreadDumpEventArgs(
				DUMP_ACTION.DUMP_NEW_TCDB_SESSION_CANCEL, msgBox.CurrentSession));
		}

		/// <summary>
		/// Off the UI thread, a copy of the arguments is posted with BeginInvoke, so the caller
		/// does not wait; with no ShowDumpFormMessageBox delegate the request is dropped. An empty
		/// message, empty title and null session together form a control signal. It clears
		/// IsCanceling and, when NeedToClose is set, hides the box.
		/// </summary>
		void dumpForm_ShowDumpFormDialog(object sender, DumpFormShowMessageBoxEventArgs e)
		{
			if (this.InvokeRequired)
			{
				if (ShowDumpFormMessageBox != null) this.BeginInvoke(ShowDumpFormMessageBox, new object[] { this, new DumpFormShowMessageBoxEventArgs(e.StrMessage, e.StrTittle, e.CurrentSession, e.StatusExtended, e.NeedToClose) });
			}
			else
			{
				if(e.StrMessage.Length == 0 && e.StrTittle.Length == 0 && e.CurrentSession == null)
				{
					msgBox.IsCanceling = false;
					if (e.NeedToClose)
					{
						msgBox.Visible = false;
						msgBox.IsClose = true;
					}
					return;
				}
				// The culture-sensitive comparison runs before the text is overwritten, so it
				// reflects whether the message really changed.
				bool changed = string.Compare(msgBox.MessageText, e.StrMessage) != 0;
				msgBox.MessageText = e.StrMessage;
				msgBox.CaptionText = e.StrTittle;
				if (msgBox.IsClose || changed)
				{
					// While a cancel is in progress, only the text and caption are updated; no new
					// box is opened.
					if (msgBox.IsCanceling) return;

					if (!msgBox.IsClose)
						msgBox.Close();

					// A box tied to a session gets a cancel button wired to CancelBackupHandler;
					// other boxes have none.
					if (e.CurrentSession != null)
					{
						msgBox = new SimpleMsgBox(e.StrMessage, e.StrTittle, null, e.CurrentSession);
						msgBox.CancelBackup += new EventHandler(CancelBackupHandler);
					}
					else
						msgBox = new SimpleMsgBox(e.StrMessage, e.StrTittle, null);

					msgBox.Show();
				}
			}
		}

		#endregion
		#region BackToSearchFromSnapshot

		/// <summary>
		/// Nothing happens unless BackToSearchFromSnapshotHandler is set. Off the UI thread that
		/// handler is run synchronously through Invoke, blocking the caller. On the UI thread,
		/// snapshot mode fires a tracker change for the current channel and clears the flag once
		/// the dump form is hidden; otherwise a display change is raised. Queued CALVIZA and
		/// KSearch histories are then applied when their need-close flags are set.
		/// </summary>
		internal void BackToSearchFromSnapshot()
		{
			if (BackToSearchFromSnapshotHandler != null)
			{
				if (this.InvokeRequired)
				{
					Invoke(BackToSearchFromSnapshotHandler);
				}
				else
				{
					if (dumpForm.SnapshotBackupEnabled)
					{
						if (displaySearch.FullScreenView != null)
						{
							int channelIndex = displaySearch.UsedPanorama ? displaySearch.PanoramaChannel : displaySearch.FullScreenView.ChannelAttr.Index;
							timeSearch.GenerateOnTrackerChangedEvent(channelIndex);
						}
					
						if (!dumpForm.Visible)
							dumpForm.SnapshotBackupEnabled = false;
					}
					else
					{
						displaySearch_OnDisplayChangedEventHandler(this, new DisplayChangedEventArgs(DISPLAY_ACTION.DISPLAY_CHANGED,false));
					}

					if (csCALVIZA_HistoryInQueue != null && bCALVIZA_NeedCloseDumpForm)
						SetCALVIZASearchHistory(csCALVIZA_HistoryInQueue);
					if (csKSearch_HistoryInQueue != null && bKSearch_NeedCloseDumpForm)
						SetKSearchSearchHistory(csKSearch_HistoryInQueue);					
				}
			}
		}

		#endregion

		#region Email Backup format Report

		/// <summary>
		/// Uses the same threading pattern as dumpForm_ShowDumpFormDialog: off the UI thread it
		/// posts itself with BeginInvoke, or drops the call when no delegate is set. The message is
		/// the prefix plus the address decoded from the sbyte array. A new box, without a cancel
		/// button, appears only if the old one was closed or the text changed.
		/// </summary>
		public void ResponseEmailBackup(CSEmailBackup csEmailBackup)
		{
			if (this.InvokeRequired)
			{
				if (ResponseEmailBackupDelegate != null)
				{
					this.BeginInvoke(ResponseEmailBackupDelegate, new object[] { csEmailBackup });
				}
			}
			else
			{
				string msg = string.Format("{0}{1}", strBackupEmailMessage, CSEnvironment.StringUtils.CopySbyteArrayToString(csEmailBackup.szEmailAddress));
				bool changed = string.Compare(msgBox.MessageText, msg) != 0;
				msgBox.MessageText = msg;
				msgBox.CaptionText = strBackupEmailTitle;
				if (msgBox.IsClose || changed)
				{
					if (!msgBox.IsClose)
						msgBox.Close();

					msgBox = new SimpleMsgBox(msg, strBackupEmailTitle, null);
					msgBox.Show();
				}
			}
		}


		#endregion

		#region buttonManageChannelsSearch_Click

		/// <summary>
		/// Obsolete with error set, so any reference to this handler fails to compile.
		/// </summary>
		[System.Obsolete("Don't use this button anymore",true)]
		private void buttonManageChannelsSearch_Click(object sender, EventArgs e)
		{
			if (outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0)
			{
				MessageBox.Show("You should connect first",
					"No Connected Server", 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// Nodes are removed on every toggle, so hiding leaves the tree empty and showing
			// rebuilds it from the active server.
			displaySearch.RemoveChannelTreeViewNodes();
			if (!displaySearch.ChannelTreeViewVisible)
			{
				if (searchSource == SEARCH_SOURCE.REMOTE_SEARCH)
				{
					displaySearch.AddChannelTreeViewNodes(outlookTitlebarWorkMode.ConnectionManagement.GenerateLocalHostServer(), true);
				}
				else if (searchSource == SEARCH_SOURCE.LOCAL_SEARCH)
				{
					ServerTreeNode serverNode = outlookTitlebarWorkMode.ConnectionManagement.GetServerTreeClone(activeServer);
					ServerTreeNode serverHost = outlookTitlebarWorkMode.ConnectionManagement.GetServerNodeClone(activeServer);
					PERMISSION_PRIVILEGE[] channelTreeContext = userManagement.SearchModeChannels;
					// Each channel's Id indexes the permission array directly; only channels that
					// are neither DENY nor INVISIBLE are copied under the cloned host node.
					foreach (ChannelTreeNode channelNode in serverNode.Nodes)
					{
						// disable the display of invisible channel
						if (channelTreeContext[channelNode.Id] != PERMISSION_PRIVILEGE.DENY
							&& channelTreeContext[channelNode.Id] != PERMISSION_PRIVILEGE.INVISIBLE)
							serverHost.Nodes.Add(channelNode);
					}
					displaySearch.AddChannelTreeViewNodes(serverHost, true);
				}
			}
			// Visibility is flipped last, after the nodes match the new state.
			displaySearch.ChannelTreeViewVisible = !displaySearch.ChannelTreeViewVisible;
		}

		#endregion

		#endregion

	}
}
