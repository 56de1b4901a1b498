/*
 * Turns the main form's PTZ panel events into CSPTZ_CommonMsg commands and hands each one to the
 * native core through I3Wrapper.ParameterFromCSharp. It also tracks which channel holds PTZ
 * control, and starts or releases that control when the form moves between live view and instant
 * search. PAC search runs as a step machine: SetPACSearchHistory is re-entered for the same
 * history record, and the bPAC_* flags record which steps are still pending. When a step has to
 * wait for the server or the UI, the record is parked in csPAC_HistoryInQueue until
 * ProcessPacSearchHistoryQueue replays it. PACSearchGetImage asks the core for a single frame, and
 * PAC_Timer ends the search afterwards. The CALVIZA helpers set, clear or discard the matching
 * bCALVIZA_* step flags and timers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Resources;

using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.PTZ;
using GraphicControls.Controls.PELBETRO_Specific.Search;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;


namespace ClientInterface
{
	#region MainForm
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		#region PTZ
		/// <summary>
		/// Builds one PTZ command from a panel event and sends it to the core. Nothing is sent when
		/// neither a live PTZ channel nor an IntelliZone PTZ channel is held (both below zero).
		/// </summary>
		private void ptzControl_OnOperationChangedHandler( object Sender, PTZOperationChangedEventArgs e )
		{
			if( nCurrentPtzChannel < 0 && nCurrentIZPtzChannel < 0 )
				return;
			// Any running advanced action on the panel is stopped before the new command is built.
			outlookTitlebarWorkMode.PTZControlPanel.StopPTZAdvanceAction(e);

			CPPWrapper.CSPTZ_CommonMsg csPTZ_CommonMsg = new CPPWrapper.CSPTZ_CommonMsg();
			csPTZ_CommonMsg.Init();
			csPTZ_CommonMsg.state = e.BtnChecked;
			// In IntelliZone search the event's own channel is used only when it comes from
			// IntelliZone mode; otherwise the IZ channel is used. Every other work mode uses the
			// live PTZ channel.
			if (this.WorkMode == CSEnvironment.WORK_MODE.SEARCH_IZ)
				if (e.bIntelliZoneMode)
					csPTZ_CommonMsg.channel_id = e.channelID;
				else
					csPTZ_CommonMsg.channel_id = nCurrentIZPtzChannel;
			else
				csPTZ_CommonMsg.channel_id = nCurrentPtzChannel;
			// Each index is used both as the array slot and as the stored value. For example,
			// nPresetIndex 2 fills presetElement[2] with nIndex 2 and the preset name. A negative
			// index leaves that array as Init set it.
			if (e.nPresetIndex>=0)
			{
				CSEnvironment.StringUtils.CopyStringToSbyteArray(e.strPresetName, csPTZ_CommonMsg.presetElement[e.nPresetIndex].chName);
				csPTZ_CommonMsg.presetElement[e.nPresetIndex].nIndex = e.nPresetIndex;
			}
			if (e.nTourIndex>=0)
			{
				csPTZ_CommonMsg.touringElement[e.nTourIndex].nTourIndex = e.nTourIndex;
				CSEnvironment.StringUtils.CopyStringToSbyteArray(e.strTourName, csPTZ_CommonMsg.touringElement[e.nTourIndex].chTourName);
				csPTZ_CommonMsg.touringElement[e.nTourIndex].nTourCheckedPreset = e.nTourCheckedPreset;
				csPTZ_CommonMsg.touringElement[e.nTourIndex].nTourDewellTime = e.nTourDewellTime;				
			}
			if (e.nPatternIndex>=0)
			{
				csPTZ_CommonMsg.patternElement[e.nPatternIndex].nPatternIndex = e.nPatternIndex;
				CSEnvironment.StringUtils.CopyStringToSbyteArray(e.strPatternName, csPTZ_CommonMsg.patternElement[e.nPatternIndex].chPatternName);
			}

			#region SetCSPTZOperation
			// For the directional codes, e.Active picks the first direction of the pair: TILT with
			// Active sends tilt up, and without it sends tilt down.
			switch (e.Operation)
			{
				case PTZ_OP_CODE.TILT:
					if (e.Active) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_UP;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_DOWN;
					break;
				case PTZ_OP_CODE.PAN:
					if (e.Active) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_PAN_LEFT;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_PAN_RIGHT;
					break;
				case PTZ_OP_CODE.ZOOM:
					if (e.Active) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_ZOOM_IN;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_ZOOM_OUT;
					break;
				case PTZ_OP_CODE.FOCUS:
					if (e.Active) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_FOCUS_NEAR;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_FOCUS_FAR;
					break;

				case PTZ_OP_CODE.TILT_LEFT:
					if (e.Active) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_UP_PAN_LEFT;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_DOWN_PAN_LEFT;
					 break;
				case PTZ_OP_CODE.TILT_RIGHT:
					if (e.Active) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_UP_PAN_RIGHT;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_DOWN_PAN_RIGHT;
					break;
				// In the combined codes from ZOOM_IN to IRIS_CLOSE, Active selects the TILT_DOWN
				// variant and inactive selects the TILT_UP variant.
				case PTZ_OP_CODE.ZOOM_IN:
					if (e.Active) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_DOWN_ZOOM_IN;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_UP_ZOOM_IN;
					break;
				case PTZ_OP_CODE.ZOOM_OUT:
					if (e.Active) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_DOWN_ZOOM_OUT;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_UP_ZOOM_OUT;
					break;
				case PTZ_OP_CODE.FOCUS_NEAR:
					if (e.Active) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_DOWN_FOCUS_NEAR;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_UP_FOCUS_NEAR;
					break;
				case PTZ_OP_CODE.FOCUS_FAR:
					if (e.Active) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_DOWN_FOCUS_FAR;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_UP_FOCUS_FAR;
					break;
				case PTZ_OP_CODE.IRIS_OPEN:
					if (e.Active) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_DOWN_IRIS_OPEN;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_UP_IRIS_OPEN;
					break;
				case PTZ_OP_CODE.IRIS_CLOSE:
					if (e.Active) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_DOWN_IRIS_CLOSE;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_TILT_UP_IRIS_CLOSE;
					break;
				case PTZ_OP_CODE.SPEED:
					// An old speed of 0 is treated as the first contact: it starts camera
					// communication and sends the new speed in PresetNumber. Otherwise only the
					// direction of change is sent. A change from 3 to 5 increases the speed; 5 to
					// 3, or an unchanged value, decreases it.
					if (e.SpeedOld == 0)
					{
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_START_COMMUNICATION_WITH_CAMERA;
						csPTZ_CommonMsg.PresetNumber = e.SpeedNew;
					}
					else
					{
						if (e.SpeedNew > e.SpeedOld) 
							csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_INCREASE_SPEED;
						else 
							csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_DECREASE_SPEED;
					}
					break;
				case PTZ_OP_CODE.DELETE_PRESET:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_CHANGED_MNL_DELETE_PRESET;
					break;
				case PTZ_OP_CODE.ADD_TO_TOUR:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_CHANGED_MNL_ADD_TOUR;
					break;
				case PTZ_OP_CODE.TOUR_ADD_PRESET:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_CHANGED_MNL_TOUR_ADD_PRESET;
					break;
				case PTZ_OP_CODE.TOUR_SET_DELAY:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_SET_TOUR_DELAY;
					break;
				case PTZ_OP_CODE.LOAD_SAVE_PRESET:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_SAVE_PRESET;
					break;
				case PTZ_OP_CODE.RENAME_PRESET:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_RENAME_PRESET;
					break;
				case PTZ_OP_CODE.DELETE_TOUR:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_DELETE_TOUR;
					break;
				case PTZ_OP_CODE.START_RECORD_PATTERN:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_START_RECORD_PATTERN;
					break;
				case PTZ_OP_CODE.STOP_RECORD_PATTERN:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_STOP_RECORD_PATTERN;
					break;
				case PTZ_OP_CODE.SAVE_PATTERN:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_SAVE_PATTERN;
					break;
				case PTZ_OP_CODE.RENAME_PATTERN:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_RENAME_PATTERN;
					break;
				case PTZ_OP_CODE.DELETE_PATTERN:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_DELETE_PATTERN;
					break;

				case PTZ_OP_CODE.TOUR_RUN:
					if (e.Active) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_PTZ_TOUR_START;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_PTZ_TOUR_STOP;
					break;
				case PTZ_OP_CODE.PATTERN:
					if (e.Active) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_PATTERN_START;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_PATTERN_STOP;
					break;
				
				// The ten preset codes share one branch. PresetNumber is the code's offset from
				// PRESET_1 plus one, so PRESET_1 gives 1. Start or stop follows BtnChecked here,
				// not Active.
				case PTZ_OP_CODE.PRESET_1:
				case PTZ_OP_CODE.PRESET_2:
				case PTZ_OP_CODE.PRESET_3:
				case PTZ_OP_CODE.PRESET_4:
				case PTZ_OP_CODE.PRESET_5:
				case PTZ_OP_CODE.PRESET_6:
				case PTZ_OP_CODE.PRESET_7:
				case PTZ_OP_CODE.PRESET_8:
				case PTZ_OP_CODE.PRESET_9:
				case PTZ_OP_CODE.PRESET_10:
					csPTZ_CommonMsg.PresetNumber = ((int)e.Operation - (int)PTZ_OP_CODE.PRESET_1) + 1;
					if (e.BtnChecked) 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_PRESET_START;
					else 
						csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_PRESET_STOP;
					break;

				case PTZ_OP_CODE.AUTO_FOCUS:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_AUTO_FOCUS;
					break;
				case PTZ_OP_CODE.LIGHT_ON_OFF:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_LIGHT_ON_OFF;
					break;
				case PTZ_OP_CODE.WIPERS_ON_OFF:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_WIPERS_ON_OFF;
					break;

				case PTZ_OP_CODE.DIGITAL_ZOOM_IN:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_DIGITAL_ZOOM_IN;
					break;
				case PTZ_OP_CODE.DIGITAL_ZOOM_0:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_DIGITAL_ZOOM_OUT_ZERO;
					break;
				case PTZ_OP_CODE.DIGITAL_ZOOM_OUT:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_DIGITAL_ZOOM_OUT;
					break;
				case PTZ_OP_CODE.DEWARP_ON_OFF:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_DEWARP_ON_OFF;
					break;
				case PTZ_OP_CODE.DEWARP_MODE:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_DEWARP_MODE;
					break;
				case PTZ_OP_CODE.DEWARP_PTZ:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_DEWARP_PTZ;
					break;
				case PTZ_OP_CODE.DEWARP_PTZ_SET_STARTING_MODE:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_DEWARP_PTZ_SET_STARTING_MODE;
					break;
				case PTZ_OP_CODE.DEWARP_REGION:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_DEWARP_REGION;
					break;
				case PTZ_OP_CODE.CUSTOM_CHANNEL_LAYOUT:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_CUSTOM_CHANNEL_LAYOUT;
					break;

				case PTZ_OP_CODE.OPERATION_ABS_MOVE:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_PAN_TILT_ZOOM;
					break;
				case PTZ_OP_CODE.OPERATION_GET_ABS_MOVE:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_GET_PAN_TILT_ZOOM;
					break;

				// Aux commands are the only case that copies the aux mode, code string and both
				// parameters into the message.
				case PTZ_OP_CODE.PTZ_SEND_AUX_CMD:
					csPTZ_CommonMsg.operation = CPPWrapper.CS_PTZ_OPERATION.PTZ_OPERATION_SEND_AUX_CMD;
					csPTZ_CommonMsg.bAuxCmdMode = e.bAuxCmdMode;
					CSEnvironment.StringUtils.CopyStringToSbyteArray(e.strAuxCmdCode, csPTZ_CommonMsg.chAuxCmdCode);
					csPTZ_CommonMsg.nAuxCmdParam1 = e.nAuxCmdParam1;
					csPTZ_CommonMsg.nAuxCmdParam2 = e.nAuxCmdParam2;
					break;
				
				// An unmatched code leaves operation as Init set it, and the message is still sent
				// below.
				default:
					break;
			}
			#endregion SetCSPTZOperation
			CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_PTZ_CONTROL_COMMAND, csPTZ_CommonMsg, 0);
		}
		
		/// <summary>
		/// Can be called from any thread. Off the UI thread it re-enters through Invoke, which
		/// blocks until the delegate has run, then returns so the delegate is not run a second
		/// time. Nothing happens while the delegate is null.
		/// </summary>
		public void SetEnablePTZButton(bool _visible)
		{
			if (SetEnablePTZButtonDelegate!=null)
			{
				if (base.InvokeRequired)
				{
					Invoke(SetEnablePTZButtonDelegate, new object[] {_visible});
					return;
				}
				SetEnablePTZButtonDelegate(_visible);
			}		
		}

		/// <summary>
		/// Both channel setters overwrite the same activePTZObject, so whichever of them runs last
		/// decides it. A negative channel clears it.
		/// </summary>
		private void SetCurrentPTZChannel(int nChannel, string strServerName)
		{
			nCurrentPtzChannel = nChannel;

			if( nChannel < 0 )
			{
				activePTZObject = null;
			}
			else
			{
				activePTZObject = new ActivePTZObject( nChannel, strServerName );
			}
		}

		/// <summary>
		/// The IntelliZone setup receives the channel too, including a negative one.
		/// </summary>
		private void SetCurrentIZPtzChannel(int nChannel, string strServerName)
		{
			nCurrentIZPtzChannel = nChannel;
			this.intelliZoneSetup.SetCurrentIZPtzChannel(nChannel);

			if( nChannel < 0 )
			{
				activePTZObject = null;
			}
			else
			{
				activePTZObject = new ActivePTZObject( nChannel, strServerName );
			}
		}

		/// <summary>
		/// In full screen the panel is always hidden, whatever _visible is, and the tree-mode reset
		/// below is skipped.
		/// </summary>
		public void EnablePTZButton(bool _visible)
		{
			if (fullScreen)
			{
				modeChangedBtwLiveAndPTZWithFullScreenBtn(false);

				return;
			}

			this.outlookTitlebarWorkMode.ShowPTZPanel = _visible;

			// in advanced mode, auto show PTZ panel
			if (_visible && GetSimpleAdvanceTreeMode() != VIEWING_MODE.SIMPLE)
			{
				// Outside simple mode, showing the panel also re-applies the current tree mode and
				// makes the title bar visible.
				ResetSimpleAdvanceTreeMode(GetSimpleAdvanceTreeMode());
				this.outlookTitlebarWorkMode.Visible = true;
			}
		}
		public void modeChangedBtwLiveAndPTZWithFullScreenBtn(bool _visible)
		{
			this.outlookTitlebarWorkMode.ShowPTZPanel = _visible;
		}

		/// <summary>
		/// Releases the current PTZ channel when full screen asks to stop, and requests PTZ for
		/// nChannel when it asks to start. A stop with no channel held sends nothing.
		/// </summary>
		private void displayLive_OnStartPTZFullscreenHandler( int nChannel, bool bStart )
		{
			CPPWrapper.CSPTZ_CommonMsg csPTZ_CommonMsg = new CPPWrapper.CSPTZ_CommonMsg();
			csPTZ_CommonMsg.Init();

			if( nCurrentPtzChannel >= 0 && bStart == false )
			{
				// release PTZ
				csPTZ_CommonMsg.channel_id = nCurrentPtzChannel;

				RequestStopPTZ(csPTZ_CommonMsg, false);
			}
			else if( bStart )
			{
				// get PTZ
				csPTZ_CommonMsg.channel_id = nChannel;

				RequestStartPTZ(csPTZ_CommonMsg);
			}
		}
		/// <summary>
		/// Runs when instant search returns to live view. The search flag is cleared first, and PTZ
		/// is touched only once live mode is both current and expected, not while a mode change is
		/// still pending.
		/// </summary>
		internal void SearchInstantToLiveStartPTZ()
		{
			bInstanceSearchMode = false;
			if( workMode == CSEnvironment.WORK_MODE.LIVE && workModeExpected == workMode)
			{
				// With a single layout, PTZ follows the active view: it is requested when that
				// view supports PTZ and shows a channel of 0 or more, and any held channel is
				// released when it does not.
				if( displayLive.DisplayLayout == GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.LAYOUT_SINGLE )
				{
					if( displayLive.ActiveView != null &&
						displayLive.ActiveView.PTZSupport == true )
					{
						int nScreen = displayLive.ActiveView.ScreenNumber;
						int nChannel = displayLive.Screens[ nScreen ].ViewNumber;

						if( nChannel >= 0 )
						{
							CPPWrapper.CSPTZ_CommonMsg csPTZ_CommonMsg = new CPPWrapper.CSPTZ_CommonMsg();
							csPTZ_CommonMsg.Init();
							csPTZ_CommonMsg.channel_id = nChannel;

							RequestStartPTZ(csPTZ_CommonMsg);
						}
					}
					else
					{
						if( nCurrentPtzChannel >= 0 )
						{
							// release PTZ
							CPPWrapper.CSPTZ_CommonMsg csPTZ_CommonMsg = new CPPWrapper.CSPTZ_CommonMsg();
							csPTZ_CommonMsg.Init();
							csPTZ_CommonMsg.channel_id = nCurrentPtzChannel;

							RequestStopPTZ(csPTZ_CommonMsg, false);
						}
					}
				}
				else
				{
					// With a multi-view layout, the previously held channel is requested again if
					// its view still supports PTZ. nPreviousPtzChannel is used here as an index
					// into Views.
					if( nPreviousPtzChannel >= 0 &&
						displayLive.Views[ nPreviousPtzChannel ].PTZSupport == true )
					{
						CPPWrapper.CSPTZ_CommonMsg csPTZ_CommonMsg = new CPPWrapper.CSPTZ_CommonMsg();
						csPTZ_CommonMsg.Init();
						csPTZ_CommonMsg.channel_id = nPreviousPtzChannel;

						RequestStartPTZ(csPTZ_CommonMsg);
					}
				}
			}
		}
		/// <summary>
		/// Sets the instant-search flag and releases PTZ only when the active live view shows the
		/// channel that currently holds PTZ.
		/// </summary>
		internal void LiveToSearchInstant()
		{
			bInstanceSearchMode=true;
			if( nCurrentPtzChannel >= 0 )
			{
				if( workMode == CSEnvironment.WORK_MODE.LIVE && workModeExpected == workMode &&
					this.displayLive.ActiveView!=null)
				{
					int nScreen = this.displayLive.ActiveView.ScreenNumber;
					int nChannel = displayLive.Screens[ nScreen ].ViewNumber;

					if( nChannel == nCurrentPtzChannel )
					{
						// release PTZ
						CPPWrapper.CSPTZ_CommonMsg csPTZ_CommonMsg = new CPPWrapper.CSPTZ_CommonMsg();
						csPTZ_CommonMsg.Init();
						csPTZ_CommonMsg.channel_id = nCurrentPtzChannel;

						// This release passes true, where the other release paths in this file
						// pass false.
						RequestStopPTZ(csPTZ_CommonMsg, true);
					}
				}
			}			
		}
		#endregion PTZ

		#region PAC
		/// <summary>
		/// Marks a search as started and every check step as pending. Full screen starts as not
		/// pending, because it is set only after a frame request has made a view full screen.
		/// </summary>
		private void InitPacSearchParameters()
		{
			this.bPAC_PACSearchStarted = true;
			this.bPAC_PACSearchFinished = false;
			this.bPAC_NeedCheckConnectionStatus = true;
			this.bPAC_NeedCheckSearchMode = true;
			this.bPAC_NeedCheckDate = true;
			this.bPAC_NeedGetFrame = true;
			this.bPAC_NeedMakeFullScreen = false;
		}
		/// <summary>
		/// Clears every step flag and drops the stored history, so the next SetPACSearchHistory
		/// call starts a new search.
		/// </summary>
		private void FinishPacSearchParameters()
		{
			this.bPAC_PACSearchStarted = false;
			this.bPAC_PACSearchFinished = true;

			this.bPAC_NeedCheckConnectionStatus = false;
			this.bPAC_NeedCheckSearchMode = false;
			this.bPAC_NeedCheckDate = false;
			this.bPAC_NeedGetFrame = false;
			this.bPAC_NeedMakeFullScreen = false;

			this.mainform_csPAC_History = null;
		}
		/// <summary>
		/// Runs one pass of the PAC search step machine. Each pass either aborts, or returns after
		/// starting a change that needs time (server switch, search mode, date). A later pass with
		/// the same history finds that step's flag already cleared and continues from there. No
		/// pass runs while the connecting progress form is showing.
		/// </summary>
		private void SetPACSearchHistory(CPPWrapper.CSPAC_History _csPAC_History)
		{
			if( _csPAC_History==null )
			{
				return;
			}

			// connecting
			if (connectingProgressForm != null && connectingProgressForm.IsShow)
			{
				return;
			}

			// get PAC ID
			string strPAC_ID;
			string serv;
			strPAC_ID = (string)(CSEnvironment.StringUtils.CopySbyteArrayToString(_csPAC_History.PAC_ID));
			// Looks up the server for the PAC ID. A blank or whitespace-only result ends this pass
			// without queuing the record.
			serv = this.outlookTitlebarWorkMode.ConnectionManagement.ConnectToServer(strPAC_ID, true, false, false);
			if (serv.Trim().Length<1)
			{
				return;		//connect to PAC fail
			}

			// get current connected servers
			ArrayList connectedServerIP = new ArrayList();
			string node_tag;
			// Collects the text of each entry in the active-server combo box, which serves as the
			// list of connected servers compared with serv below.
			if (this.comboBoxActiveServer.Items.Count>0)
			{
				for (int i=0; i<this.comboBoxActiveServer.Items.Count; i++)
				{
					node_tag = this.comboBoxActiveServer.Items[i].Text;
					connectedServerIP.Add(node_tag);
				}
			}

			// PAC is not connected
			if (!connectedServerIP.Contains(serv))
			{
				// The record is parked so that ProcessPacSearchHistoryQueue can replay it later.
				this.csPAC_HistoryInQueue = _csPAC_History;
				return;		
			}

			// switch active server
			if (this.activeServer.CompareTo(serv)!=0)
			{
				// Selecting the server starts the switch, and the parked record is replayed after
				// it.
				this.comboBoxActiveServer.SelectItemByTag(serv);
				this.csPAC_HistoryInQueue = _csPAC_History;
				return;
			}

			// active server has been changed
			if (this.activeServer.CompareTo(serv)==0)
			{
				this.csPAC_HistoryInQueue = null;
			}

			// Set by the last step of an earlier pass after it forced a view to full screen. In
			// that case the frame is requested again straight away, and all other checks are
			// skipped.
			if( this.bPAC_NeedMakeFullScreen==true )
			{
				// restart search
				PACSearchGetImage(_csPAC_History);
				this.bPac_WaitForImage = true;
				this.PAC_Timer.Enabled = true;
				return;
			}

			if( bPAC_PACSearchStarted == false )
			{
				// start PAC search
				bPAC_PACSearchStarted = true;
				this.InitPacSearchParameters();

				// save csPAC_History
				this.mainform_csPAC_History = _csPAC_History;

				// save PAC record
				DateTime csDateTime;
				strPAC_ID = (string)(CSEnvironment.StringUtils.CopySbyteArrayToString(_csPAC_History.PAC_ID));
				// The record's time is converted to local time. pacHistory keeps the channel, that
				// time, the millisecond offset and the PAC ID; its server IP starts blank and is
				// filled in below.
				csDateTime = ConvertToDateTimeInLocal((long )_csPAC_History.time);

				this.pacHistory = new MainForm.PACHistory((int )_csPAC_History.channel, csDateTime, (int )_csPAC_History.millisecondOffset, strPAC_ID, "");
			}

			// need server ip
			if( this.bPAC_NeedCheckConnectionStatus == true &&
				this.pacHistory.PAC_ID.Length > 0 )
			{
				this.bPAC_NeedCheckConnectionStatus = false;
				strPAC_ID = pacHistory.PAC_ID;

				// The server for the PAC ID is resolved only once per search.
				pacHistory.SERVER_IP = this.outlookTitlebarWorkMode.ConnectionManagement.ConnectToServer(strPAC_ID, true, false, false);
			}
			// Each of these four aborts (start mode, no logged-in server, bookmark mode, smart
			// search running) finishes the search and drops the queue and the image wait.
			if( WorkMode == CSEnvironment.WORK_MODE.START )
			{
				FinishPacSearchParameters();
				ResetPacSearchHistoryInQueue(true);
				return;
			}
			if( this.outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0 )
			{
				// no server logged in now
				FinishPacSearchParameters();
				ResetPacSearchHistoryInQueue(true);
				return;
			}
			if( bookMark.Active == true )
			{
				// book mark mode
				FinishPacSearchParameters();
				ResetPacSearchHistoryInQueue(true);
				return;
			}
			// An idle smart-search window is dealt with through its button's click handler, and
			// the pass then continues.
			if( this.frmSmartSearch != null && 
				this.frmSmartSearch.Visible == true )
			{
				if( this.smartSearch.IsSearching == true )
				{
					FinishPacSearchParameters();
					ResetPacSearchHistoryInQueue(true);
					return;
				}
				else
				{
					// smart search
					buttonSmartSearch_Click( buttonSmartSearch, EventArgs.Empty );
				}
			}

			// Full screen is left first, in live or instant search, so that the later steps work
			// on the normal layout.
			if( fullScreen )
			{
				// fullscreen mode

				// leave fullscreen mode
				if( workMode == CSEnvironment.WORK_MODE.LIVE )
				{
					buttonDisplayLayoutLiveSwitchFromFS_Click( this, EventArgs.Empty );

					DisplayControlFullScreen( false );
					displayLive.Invalidate();
				}
				else if( workMode == CSEnvironment.WORK_MODE.SEARCH_INSTANT )
				{
					buttonDisplayLayoutSearchSwitchFromFS_Click( this, EventArgs.Empty );
					this.displaySearch.Invalidate();
				}
			}
			// On the first pass outside instant search, the search-mode button is activated and
			// the pass ends, waiting for the mode to change. On a later pass, being outside
			// instant search aborts the search. The snapshot form is closed only on the first
			// pass.
			if( this.bPAC_NeedCheckSearchMode == true )
			{
				this.bPAC_NeedCheckSearchMode = false;
				if(workMode != CSEnvironment.WORK_MODE.SEARCH_INSTANT )
				{
					this.buttonSearchMode.Active = true;
					return;
				}		

				// close snapshot
				if( dumpForm.Visible == true )
					dumpForm.CloseDumpForm();
			}
			else
			{
				if( WorkMode != CSEnvironment.WORK_MODE.SEARCH_INSTANT )
				{
					FinishPacSearchParameters();
					ResetPacSearchHistoryInQueue(true);
					return;
				}
			}
			// turn off panorama
			if( displaySearch.UsedPanorama )
			{
				buttonPanorama.Active = false;
			}

			// The date check follows the same pattern. The first pass moves the calendar to the
			// record's date and stops; a mismatch on a later pass aborts.
			if( this.bPAC_NeedCheckDate == true)
			{
				this.bPAC_NeedCheckDate = false;
				DateTime csDateTime;
				csDateTime = this.pacHistory.DateTime;

				if( csDateTime.Date != this.calendar.Value.Date )
				{
					//change search date
					this.calendar_OnDateChangedHandler(this, new GraphicControls.Controls.Misc.DateChangedEventArgs(this.pacHistory.DateTime));
					return;
				}
			}
			else
			{
				DateTime csDateTime;
				csDateTime = this.pacHistory.DateTime;

				if( csDateTime.Date != this.calendar.Value.Date )
				{
					FinishPacSearchParameters();
					ResetPacSearchHistoryInQueue(true);
					return;
				}
			}

			// enable channel
			if( 0 == ( displaySearch.EnabledChannelsMask & ((ulong)0x1 << this.pacHistory.Channel) ) )
			{
				// need enable channel
				TreeNode channel_node = this.outlookTitlebarWorkMode.ConnectionManagement.GetChannelTreeNode(this.pacHistory.SERVER_IP, this.pacHistory.Channel);
				if( channel_node == null )
				{
					FinishPacSearchParameters();
					ResetPacSearchHistoryInQueue(true);
					return;
				}
				displaySearch.EnableChannel(channel_node, this.pacHistory.Channel);
			}

			// The frame is requested once per search. If the view was not already full screen, it
			// is made so and bPAC_NeedMakeFullScreen is set, so the next pass only requests the
			// frame again. PAC_Timer later ends the search.
			if( this.bPAC_NeedGetFrame == true )
			{
				this.bPAC_NeedGetFrame = false;
	
				int nViewNumber = displaySearch.GetViewNumber( serv, this.pacHistory.Channel );
				if (!displaySearch.CheckSearchModeFullScreen(nViewNumber))
				{
					displaySearch.SetSearchModeFullScreen(nViewNumber);
					this.bPAC_NeedMakeFullScreen = true;
				}
				PACSearchGetImage(_csPAC_History);
				this.bPac_WaitForImage = true;
				this.PAC_Timer.Enabled = true;
			}
		}
	
		/// <summary>
		/// Sends the core a range-search request positioned on the PAC record's time, with
		/// precise_position set for one frame.
		/// </summary>
		private void PACSearchGetImage(CPPWrapper.CSPAC_History _csPAC_History)
		{
			CPPWrapper.CSSearch_CommonMsg csSearch_CommonMsg;
			csSearch_CommonMsg = new CPPWrapper.CSSearch_CommonMsg();
			csSearch_CommonMsg.Init();

			// Search Mode
			if (this.timeSearch.GlobalTracker == true)
			{
				// Mode 1 is used with the global tracker and mode 2 without it. The flush bit
				// added below turns these into 9 or 10.
				csSearch_CommonMsg.mode = 1;
			}
			else
			{
				csSearch_CommonMsg.mode = 2;
			}

			// When a search is active, the stop message is sent with every channel bit set. The
			// state is set to NONE before that stop message goes out.
			if (searchState != SEARCH_STATE.NONE)
			{
				csSearch_CommonMsg.channel_mask = ulong.MaxValue;
			}

			// clear old status
			if( this.searchState != CSEnvironment.SEARCH_STATE.NONE )
			{
				SetSearchState(CSEnvironment.SEARCH_STATE.NONE);
				CPPWrapper.I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.CS_MSG_WARP_STOP, csSearch_CommonMsg, 0);
			}

			// set starting date
			if (this.timeSearch.GlobalTracker == true)
			{
				// In global mode the current time and the global tracker both move to the record's
				// time. In individual mode only the record channel's tracker moves.
				SetCurrentTime( ToDateTimeInUTCSeconds( pacHistory.DateTime), false);

				// set current time
				this.timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds = (double)ToDateTimeInUTCSeconds( pacHistory.DateTime);
			}
			else
			{
				// Individual Mode
				this.timeSearch.SetPlaybackTrackerIndividualPositionInUTCSeconds
					((int)_csPAC_History.channel, (double)ToDateTimeInUTCSeconds( pacHistory.DateTime) );
			}

			// select channel
			int nViewNumber = this.displaySearch.GetViewNumber( activeServer, this.pacHistory.Channel );
			// When the view number is found, the selection becomes that single view's bit, so view
			// 3 gives 0x8. At -1 the existing selection is kept.
			if(nViewNumber!=-1) 
				timeSearch.SelectedChannelsMask = (ulong) ((ulong)0x1 << nViewNumber);

			csSearch_CommonMsg.channel_mask = this.timeSearch.SelectedChannelsMask;

			// flush
			csSearch_CommonMsg.mode |= 8;

			// special get 1 frame only
			csSearch_CommonMsg.precise_position = true;
			csSearch_CommonMsg.begin_position = this.ToDateTimeInUTCSeconds(pacHistory.DateTime);

			//send to core
			CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_SEARCH_RANGE_START, csSearch_CommonMsg, 0);
		}
		
		/// <summary>
		/// Converts with the time zone stored for the active server in serverSearchModeSettings, so
		/// an entry for activeServer is required. It returns whole seconds since
		/// ENV_CONSTS.UTC_START_DATE; a result of 90.7 seconds becomes 90.
		/// </summary>
		private int ToDateTimeInUTCSeconds( DateTime inputTime )
		{
			return (int)((TimeZone)((MainForm.SearchModeSettings)serverSearchModeSettings[activeServer]).timeZone).ToUniversalTime(inputTime).Subtract(ENV_CONSTS.UTC_START_DATE).TotalSeconds;
		}

		/// <summary>
		/// The timer is disabled first, so each frame request ends the search only once.
		/// </summary>
		private void PAC_Timer_Elapsed(object source, System.Timers.ElapsedEventArgs e)
		{
			PAC_Timer.Enabled = false;

			FinishPacSearchParameters();
			// The image wait ends with the search: the wait timer clears it.
			ResetPacSearchHistoryInQueue();
		}

		/// <summary>
		/// Kills only the first process named PAC that is found. Any others are left running.
		/// </summary>
		private static void closePACDM()
		{
			Process[] p = Process.GetProcessesByName("PAC");	
			if( p.Length > 0 )
			{
				p[0].Kill();
			}
		}

		/// <summary>
		/// Restores the given instance's main window and brings it to the foreground.
		/// </summary>
		public static void HandleRunningInstance(Process instance)
		{
			WindowsAPI.ShowWindowAsync(instance.MainWindowHandle, 1);
			WindowsAPI.SetForegroundWindow(instance.MainWindowHandle);
		}

		/// <summary>
		/// Drops the queued record and enables the image-wait timer, instead of clearing
		/// bPac_WaitForImage directly as the overload below does.
		/// </summary>
		public void ResetPacSearchHistoryInQueue() 
		{ 
			this.csPAC_HistoryInQueue = null;
			this.timerPac_WaitForImage.Enabled = true;
		}
		/// <summary>
		/// Drops the queued record and clears the image wait immediately. This is the overload the
		/// abort paths use.
		/// </summary>
		public void ResetPacSearchHistoryInQueue(bool bEnForce) 
		{ 
			this.csPAC_HistoryInQueue = null;
			this.bPac_WaitForImage = false;
		}
		/// <summary>
		/// Acts only when the logged-out server is the active one. In instant search it also
		/// disables all channels through the menu handler.
		/// </summary>
		public void ResetPacSearchHistoryInQueue(string strServerLoggedOut)
		{
			if (this.activeServer == strServerLoggedOut)
			{
				this.csPAC_HistoryInQueue = null;
				this.bPac_WaitForImage = false;
				
				if (this.workMode == CSEnvironment.WORK_MODE.SEARCH_INSTANT)
				{
					menuItemDisableAll_Click(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Replays a parked record through SetPACSearchHistory, which continues from the flags left
		/// by the earlier pass. With nothing queued it does nothing.
		/// </summary>
		private void ProcessPacSearchHistoryQueue()
		{
			if (csPAC_HistoryInQueue!=null)
			{
				SetPACSearchHistory(this.csPAC_HistoryInQueue);
			}
		}
		private void OnProcessPacSearchHistoryQueueHandler(object sender)
		{
			ProcessPacSearchHistoryQueue();
		}
		/// <summary>
		/// Can be called from any thread. It marshals the handler onto the UI thread the same way
		/// SetEnablePTZButton does, and does nothing while the handler is null.
		/// </summary>
		public void RequestProcessPacSearchHistoryQueue()
		{
			if( this.ProcessPacSearchHistoryQueueHandler != null )
			{
				if( this.InvokeRequired )
				{
					this.Invoke( this.ProcessPacSearchHistoryQueueHandler, new object[] { this } );
					return;
				}
				this.ProcessPacSearchHistoryQueueHandler( this );
			}	
		}
		/// <summary>
		/// Only for the real-data-capture build that is not the lite build. The Contains check adds
		/// the object-count button just once, and the four buttons sit in one row at y 35, 42
		/// pixels apart.
		/// </summary>
		private void SetPACbuttonByType()
		{
			if (this.isRealDataCaptureVersion && !this.isLiteVersion)
			{
				if (!this.tabPagePAC.Controls.Contains(this.buttonObjectCountDB))
					this.tabPagePAC.Controls.Add(this.buttonObjectCountDB);
				this.buttonObjectCountDB.Visible = true;
				this.buttonPOSDB.Location = new Point(10,35);
				this.buttonATMDB.Location = new Point(52,35);
				this.buttonCardAccessDB.Location = new Point(94,35);
				this.buttonObjectCountDB.Location = new Point(136,35);
			}
		}
		#endregion PAC

		#region CALVIZA
		/// <summary>
		/// Marks a CALVIZA search as running, with the live, search-mode, date and previous-channel
		/// checks pending. The server-change and connect flags are left as they are.
		/// </summary>
		private void InitCALVIZASearchParameter()
		{
			this.bCALVIZA_Searching = true;

			this.bCALVIZA_SearchModeCommand = false;
			this.bCALVIZA_NeedStopPreviousServer = false;
			this.bCALVIZA_NeedCloseDumpForm = false;
			this.bCALVIZA_NeedCloseSnapshot = false;
			this.bCALVIZA_NeedCheckLiveMode = true;
			this.bCALVIZA_NeedCheckSearchMode = true;
			this.bCALVIZA_NeedCheckDate = true;
			this.bCALVIZA_NeedStopPreviousChannel = true;
		}
		/// <summary>
		/// Clears every CALVIZA step flag. This includes the server-change and connect flags, which
		/// Init does not set.
		/// </summary>
		private void FinishCALVIZASearchParameter()
		{
			this.bCALVIZA_Searching = false;

			this.bCALVIZA_SearchModeCommand = false;
			this.bCALVIZA_NeedStopPreviousServer = false;
			this.bCALVIZA_NeedCloseDumpForm = false;
			this.bCALVIZA_NeedCloseSnapshot = false;
			this.bCALVIZA_NeedCheckLiveMode = false;
			this.bCALVIZA_NeedCheckSearchMode = false;
			this.bCALVIZA_NeedCheckDate = false;
			this.bCALVIZA_NeedStopPreviousChannel = false;
			this.bCALVIZA_ChangeActiveServer = false;
			this.bCALVIZA_NeedConnectToServer = false;
		}

		/// <summary>
		/// Drops the queued command and stops the set-position and ready-wait timers, so no pending
		/// step resumes afterwards (a position set after its recorder's disconnect has no time zone
		/// to convert the time with).
		/// </summary>
		public void DiscardCALVIZASearchCommand()
		{
			this.FinishCALVIZASearchParameter();
			this.csCALVIZA_HistoryInQueue = null;
			this.timerCALVIZA_SetPosition.Stop();
			this.bCALVIZA_RunSetPositionTimer = false;
			this.timerCALVIZA_WaitForReady.Enabled = false;
			this.bCALVIZA_WaitForReady = false;
		}

		#endregion
	}
	#endregion MainForm
}
