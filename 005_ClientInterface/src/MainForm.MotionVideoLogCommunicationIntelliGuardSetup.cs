/*
 * Event handlers on the main form turn edits on the system, motion, video, log, communication,
 * text-overlay and IntelliGuard setup pages into messages for the native side, sent through
 * I3Wrapper.ParameterFromCSharp. Most save handlers copy a page's values into a CS* structure and
 * compare it with the page's LastLoadedOrSavedSettings. They send it only when it differs, then
 * store it as the new baseline, so a second click with no edits sends nothing. Reload handlers
 * send a LOAD request with a null payload, and in remote work mode they first call
 * DisableUserInput. Log handlers request day or multi-log content, export the listed records to a
 * text file, and marshal search-list updates onto the UI thread.
 */
using System;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using CPPWrapper;
using CSEnvironment;
using GraphicControls;
using GraphicControls.Controls;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.TabControls;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;

using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Text_Overlay;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		private void systemSetup_SystemSetupChanged(object sender, GraphicControls.Controls.PELBETRO_Specific.System_Setup.ThreadSystemSetupEventArgs e)
		{
			// The SET_TIME and END_SET_TIME actions are a pair: the first disables user input and
			// the second enables it again.
			switch(e.action)
			{ 
				case GraphicControls.Controls.PELBETRO_Specific.System_Setup.SYSTEM_SETUP_ACTION.SYNCHRONIZE_CLOCK:
				
					// Clock synchronization carries no data, so the payload is a boxed integer
					// zero.
					I3Wrapper.ParameterFromCSharp(CS_MSG.SYNCHRONIZE_CLOCK, (int) 0, 0);
					break;
				case GraphicControls.Controls.PELBETRO_Specific.System_Setup.SYSTEM_SETUP_ACTION.SET_TIME:
					DisableUserInput();
					// Each field of ServerTimeInUtc is narrowed to ushort for the native time
					// structure. DayOfWeek is an enum, so Sunday becomes 0 and Saturday becomes 6.
					CSSystemTime cSSystemTime	= new CSSystemTime();
					cSSystemTime.wYear			= (ushort)systemSetup.ServerTimeInUtc.Year;
					cSSystemTime.wMonth			= (ushort)systemSetup.ServerTimeInUtc.Month;
					cSSystemTime.wDayOfWeek		= (ushort)systemSetup.ServerTimeInUtc.DayOfWeek;
					cSSystemTime.wDay			= (ushort)systemSetup.ServerTimeInUtc.Day;
					cSSystemTime.wHour			= (ushort)systemSetup.ServerTimeInUtc.Hour;
					cSSystemTime.wMinute		= (ushort)systemSetup.ServerTimeInUtc.Minute;
					cSSystemTime.wSecond		= (ushort)systemSetup.ServerTimeInUtc.Second;
					cSSystemTime.wMilliseconds	= (ushort)systemSetup.ServerTimeInUtc.Millisecond;
					I3Wrapper.ParameterFromCSharp(CS_MSG.REQUEST_SET_TIME, cSSystemTime, 0);

					break;
				case GraphicControls.Controls.PELBETRO_Specific.System_Setup.SYSTEM_SETUP_ACTION.END_SET_TIME:
					EnableUserInput();
					break;
			}
		}

		
		private void buttonMotionSetupSave_Click(object sender, System.EventArgs e)
		{
			// The table maps each channel key to an ArrayList of MotionParams zones. It also holds
			// one extra entry under key 64, which is read below.
			Hashtable	 allChannel_Motion_Rects			= motionSetup.MotionRectsSetting;
			int			 channelCount					= 0;
			CSAllMotion_Setting unmanagedMotionSettings = new CSAllMotion_Setting();
			MotionParams   motionParams;
			// The entry under key 64 is an ExtraMotionInfo, not a zone list. It is read here and
			// then removed on the next line, so the loop and the Init count see only zone lists.
			// With 4 channels plus that entry, Count drops from 5 to 4.
			ExtraMotionInfo extraInfo		 = (ExtraMotionInfo)allChannel_Motion_Rects[64];
			ArrayList	 vctUsedControl		 = new ArrayList();

			allChannel_Motion_Rects.Remove(64);

			// The native structure is sized to the number of channels left after the removal.
			// Entries are then filled in the order the Hashtable enumerates them, which is not
			// sorted by key.
			unmanagedMotionSettings.Init(allChannel_Motion_Rects.Count);
			foreach(DictionaryEntry entry in allChannel_Motion_Rects)
			{
				ArrayList	currentZones = (ArrayList)entry.Value;
				UsedControl usedControl;
				
				// channelCount is the slot index in the native array, while entry.Key is the
				// channel identifier stored in that slot. The slot is sized to this channel's zone
				// count so that pRects[i] exists for every zone.
				unmanagedMotionSettings.InitItem(channelCount, (int)entry.Key, currentZones.Count);

				for (int i=0; i<currentZones.Count; i++)
				{
					motionParams			   = ((MotionParams)currentZones[i]);

					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].id						= motionParams.id;
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].xPercent					= motionParams.xPercent;				
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].yPercent					= motionParams.yPercent;	
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].wPercent					= motionParams.wPercent;
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].hPercent					= motionParams.hPercent;
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].s							= motionParams.s;
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].cm							= motionParams.cm;

					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].nUseAlarm					= motionParams.nUseAlarm;
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].nAlarmStartHour			= motionParams.nAlarmStartHour;									
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].nAlarmStartMinute			= motionParams.nAlarmStartMinute;									
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].nAlarmEndHour				= motionParams.nAlarmEndHour;										
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].nAlarmEndMinute			= motionParams.nAlarmEndMinute;									
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].nUseControl				= motionParams.nUseControl;																			 
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].nControlNumber				= motionParams.nControlNumber;										
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].nControlHour				= motionParams.nControlHour;											
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].nControlMinute				= motionParams.nControlMinute;										
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].nControlSecond				= motionParams.nControlSecond;										
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].nUseFullScreen				= motionParams.nUseFullScreen;										
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].nFullScreenChannelNo		= motionParams.nFullScreenChannelNo;									
					unmanagedMotionSettings.allchannel_motionsetting[channelCount].pRects[i].dwellTime					= motionParams.dwellTime;											
					
					// A control is recorded only for zones whose nUseControl is exactly 1.
					// Subtracting one turns control number 3 into index 2.
					usedControl = new UsedControl();
					if(motionParams.nUseControl == 1)
					{
						usedControl.Init(motionParams.nControlNumber - 1, channelCount, UsedControl.SETUP_PAGE.MOTION, "");
						vctUsedControl.Add(usedControl);
					}
				}
				channelCount ++;
			}
			// The used controls are passed to the hardware setup for the MOTION page on every
			// save, even when the settings turn out unchanged and nothing is sent.
			hardwareSetup.AddToVctUsedControl(vctUsedControl, UsedControl.SETUP_PAGE.MOTION);

			// The ExtraMotionInfo values go into the top level of the structure, not into any
			// channel slot.
			unmanagedMotionSettings.nRotateDwellTime = extraInfo.nRotateDwellTime;
			unmanagedMotionSettings.isGreen			 = extraInfo.isGreen;
			unmanagedMotionSettings.isDisplayMotion  = extraInfo.isDisplayMotion;

			// The live display takes the green flag at once, before the comparison, so it changes
			// even if no save message is sent.
			displayLive.IsGreenForAllMotionAreas	 = extraInfo.isGreen;

			// Comapre returns nonzero when the new settings differ from the baseline. Only then is
			// the save sent and the baseline replaced.
			if (CSAllMotion_Setting.Comapre((CSAllMotion_Setting)motionSetup.LastLoadedOrSavedSettings,
											 unmanagedMotionSettings) != 0)
			{
				if(workMode == WORK_MODE.REMOTE)
					DisableUserInput();
				I3Wrapper.ParameterFromCSharp(CS_MSG.SAVE_MOTION_INFO, unmanagedMotionSettings, 0);
				motionSetup.LastLoadedOrSavedSettings = unmanagedMotionSettings;
			}
		}

		private void buttonMotionSetupReload_Click(object sender, System.EventArgs e)
		{
			if(workMode == WORK_MODE.REMOTE)
				DisableUserInput();
			// Loading has no payload. The reply is handled elsewhere through the callback path.
			I3Wrapper.ParameterFromCSharp(CS_MSG.LOAD_MOTION_INFO, null, 0);
		}

		public void ReloadMotionInfo() 
		{
			// Replays the stored motion baseline through Interop.ParameterCallBack as a successful
			// DISPLAY_MOTION_INFO, which takes the same route as a server reply.
			Interop.ParameterCallBack(CS_MSG.DISPLAY_MOTION_INFO, 
										motionSetup.LastLoadedOrSavedSettings,
									    CS_RETURN_VALUE.SUCCESS);
		}

		private GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup.CaptureCardVideoInputSettings[] 
			videoSetup_CaptureCardSetupChanged(object sender, GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup.CaptureCardSetupEventArgs e)
		{
			// Every branch returns null, so the returned settings array is never filled in here.
			switch(e.Action)
			{
				case GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup.VIDEO_SETUP_ACTION.PREVIEW_ID_CHANGED:
				{
					// A preview change sends only brightness, contrast and hue for each input,
					// plus the active input. It is sent each time, with no baseline comparison.
					CSCaptureCardVideoInputSettingsAll allVideoInputSettings		= new CSCaptureCardVideoInputSettingsAll();
					
					allVideoInputSettings.Init(e.AllVideoInputSettings.Length);
					allVideoInputSettings.activeVideoInput = e.ActiveVideoInput;
					
					for(int i = 0; i<e.AllVideoInputSettings.Length; ++i)
					{
						allVideoInputSettings.videoInput[i].brightness = e.AllVideoInputSettings[i].Brightness;
						allVideoInputSettings.videoInput[i].contrast   = e.AllVideoInputSettings[i].Contrast;
						allVideoInputSettings.videoInput[i].hue		   = e.AllVideoInputSettings[i].Hue;
					}
					I3Wrapper.ParameterFromCSharp(CS_MSG.PREVIEW_ID_CHANGED, allVideoInputSettings, 0);
				
					break;
				}
				case GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup.VIDEO_SETUP_ACTION.UPDATE_CAPTURE_CARD_SETTINGS:
					// Updating the capture card settings goes through the full video save handler,
					// including its comparison with the last loaded settings.
					buttonVideoSetupSave_Click(this, System.EventArgs.Empty);
					break;

			}
			return null;
		}

		private void buttonVideoSetupSave_Click(object sender, System.EventArgs e)
		{
			// Values come from two pages: the video setup page and the recording display page.
			// Both arrays are indexed by the same i below, so the recording array must be at least
			// as long as the video array.
			GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup.CaptureCardVideoInputSettings[] captureCardVideoInputSettings = videoSetup.AllVideoInputSettings;
			GraphicControls.Controls.PELBETRO_Specific.Recording_Display.CaptureCardVideoInputSettings[] recordingVideoInputSettings = recordingDisplaySetup.AllVideoInputSettings;
			CSCaptureCardVideoInputSettingsAll unmanagedCaptureCardVideoInputSettings = new CSCaptureCardVideoInputSettingsAll();
			unmanagedCaptureCardVideoInputSettings.Init(captureCardVideoInputSettings.Length);
			unmanagedCaptureCardVideoInputSettings.activeVideoInput		= videoSetup.ActiveVideoInput;
			unmanagedCaptureCardVideoInputSettings.externalMonitorSupported		= videoSetup.ExternalMonitorSupported;
			unmanagedCaptureCardVideoInputSettings.externalMonitorInterval		= videoSetup.ExternalMonitorInterval;
			unmanagedCaptureCardVideoInputSettings.watchDogSupported = videoSetup.WatchDogSupported;
			unmanagedCaptureCardVideoInputSettings.watchDogEnabled	 = videoSetup.WatchDogEnabled;
			CSCaptureCardVideoInputSettingsAll lastLoadedCapturecardVideoInputSettings = (CSCaptureCardVideoInputSettingsAll)recordingDisplaySetup.LastLoadedOrSavedSettings;
			// If there is no baseline, its length is 0, so every input falls through to the values
			// from the recording page.
			int lastLoadedCaptureCardVideoInputLength = lastLoadedCapturecardVideoInputSettings != null ? lastLoadedCapturecardVideoInputSettings.videoInput.Length : 0;
			for(int i = 0; i<captureCardVideoInputSettings.Length; ++i)
			{
				unmanagedCaptureCardVideoInputSettings.videoInput[i].noSwitching = recordingVideoInputSettings[i].NoSwitching;
				
				// Resolution and the three FPS values come from the last loaded settings whenever
				// that input exists there. They come from the recording page only when it does
				// not. With 4 stored inputs and 8 on the page, inputs 0–3 keep the stored values
				// and 4–7 take the page values.
				if(lastLoadedCapturecardVideoInputSettings != null && lastLoadedCaptureCardVideoInputLength > i)
				{
// verify it is loaded from the server...
					unmanagedCaptureCardVideoInputSettings.videoInput[i].resolution = lastLoadedCapturecardVideoInputSettings.videoInput[i].resolution;
					unmanagedCaptureCardVideoInputSettings.videoInput[i].capturingFPS = lastLoadedCapturecardVideoInputSettings.videoInput[i].capturingFPS;
					unmanagedCaptureCardVideoInputSettings.videoInput[i].recordingFPS = lastLoadedCapturecardVideoInputSettings.videoInput[i].recordingFPS;
					unmanagedCaptureCardVideoInputSettings.videoInput[i].emergencyFPS = lastLoadedCapturecardVideoInputSettings.videoInput[i].emergencyFPS;
				}
				else
				{
					// The page's resolution is narrowed to a byte by its cast.
					unmanagedCaptureCardVideoInputSettings.videoInput[i].resolution				= (byte)recordingVideoInputSettings[i].Resolution;
					unmanagedCaptureCardVideoInputSettings.videoInput[i].capturingFPS			= recordingVideoInputSettings[i].CapturingFPS;
					unmanagedCaptureCardVideoInputSettings.videoInput[i].recordingFPS			= recordingVideoInputSettings[i].RecordingFPS;
					unmanagedCaptureCardVideoInputSettings.videoInput[i].emergencyFPS			= recordingVideoInputSettings[i].EmergencyFPS;
				}
				// The picture and monitor fields always come from the video setup page, whichever
				// branch ran above.
				unmanagedCaptureCardVideoInputSettings.videoInput[i].brightness					= captureCardVideoInputSettings[i].Brightness;
				unmanagedCaptureCardVideoInputSettings.videoInput[i].contrast					= captureCardVideoInputSettings[i].Contrast;
				unmanagedCaptureCardVideoInputSettings.videoInput[i].hue						= captureCardVideoInputSettings[i].Hue;
				unmanagedCaptureCardVideoInputSettings.videoInput[i].sendToExternalMonitor		= captureCardVideoInputSettings[i].SendToExternalMonitor;
				unmanagedCaptureCardVideoInputSettings.videoInput[i].is_monochrome				= captureCardVideoInputSettings[i].Is_Monochrome;
			}

			// With no baseline there is nothing to compare, so the first save is sent without any
			// check. Both pages then share the new structure as their baseline.
			if (videoSetup.LastLoadedOrSavedSettings == null)
			{
				if(workMode == WORK_MODE.REMOTE)
					DisableUserInput();
				I3Wrapper.ParameterFromCSharp(CS_MSG.SAVE_VIDEO_PARAMETERS, unmanagedCaptureCardVideoInputSettings, 0);
				recordingDisplaySetup.LastLoadedOrSavedSettings = unmanagedCaptureCardVideoInputSettings;
				videoSetup.LastLoadedOrSavedSettings			= unmanagedCaptureCardVideoInputSettings;
				return;
			}

			// After the first save, the video page's baseline decides whether anything is sent.
			// Both pages' baselines are updated together.
			if (CSCaptureCardVideoInputSettingsAll.Compare((CSCaptureCardVideoInputSettingsAll)videoSetup.LastLoadedOrSavedSettings,
								   unmanagedCaptureCardVideoInputSettings) != 0)
			{
				if(workMode == WORK_MODE.REMOTE)
					DisableUserInput();
				I3Wrapper.ParameterFromCSharp(CS_MSG.SAVE_VIDEO_PARAMETERS, unmanagedCaptureCardVideoInputSettings, 0);
				recordingDisplaySetup.LastLoadedOrSavedSettings = unmanagedCaptureCardVideoInputSettings;
				videoSetup.LastLoadedOrSavedSettings			= unmanagedCaptureCardVideoInputSettings;
			}
		}

		private void buttonVideoSetupReload_Click(object sender, System.EventArgs e)
		{
			// Nothing is requested while the video tab is hidden.
			if(tabPageSetupVideo.isHide)
				return;

			if(workMode == WORK_MODE.REMOTE)
				DisableUserInput();
			I3Wrapper.ParameterFromCSharp(CS_MSG.LOAD_VIDEO_PARAMETERS, null, 0);
		}

		private void logView_LogViewChanged(object sender, GraphicControls.Controls.PELBETRO_Specific.Log_View.ThreadLogViewEventArgs e)
		{
			if(workMode == WORK_MODE.REMOTE)
				DisableUserInput();

			CSLogDayFileContent cSLogDayFileContent = new CSLogDayFileContent();
			cSLogDayFileContent.Init();
			// Only the first node in LogTreeNodes is used, even if the event carries more than
			// one.
			cSLogDayFileContent.day = e.LogTreeNodes[0].Day;
			StringUtils.CopyStringToSbyteArray(e.LogTreeNodes[0].DayLogFileName, cSLogDayFileContent.dayLogFileName);

			I3Wrapper.ParameterFromCSharp(CS_MSG.GET_DAY_LOG_FILE_CONTENT, cSLogDayFileContent, 0);
		}	

		private void buttonLogViewExport_Click(object sender, System.EventArgs e)
		{
			// Exporting needs a selected day unless multi-log search mode is on. A warning box
			// appears for a missing day or for an empty list.
			if(logView.LogTreeSelectedDay == null && !logView.IsSearchMultiLogs)
			{
				// OnManageSubWindowCreated is called with the title before each modal window or
				// message box opens.
				OnManageSubWindowCreated(this, strLogViewExportWarningTitle);
				MessageBox.Show(this, strLogViewExportWarningMsg, strLogViewExportWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			if(logView.ListViewDayLogContentCount <= 0)
			{
				OnManageSubWindowCreated(this, strLogViewExportWarningTitle);
				MessageBox.Show(this, strLogViewNoLogFileCreated, strLogViewExportWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// The start directory is set only when it is empty, so later exports open where the
			// dialog last left it.
			if(exportLogDialog.InitialDirectory.Length == 0 )
				exportLogDialog.InitialDirectory = Application.StartupPath;
			exportLogDialog.Filter				= "Text files (*.txt)|*.txt";
			exportLogDialog.FilterIndex			= 0;
			// RestoreDirectory puts the process's current directory back after the dialog closes.
			exportLogDialog.RestoreDirectory	= true;

			string fileName;
			if(!logView.IsSearchMultiLogs)
				fileName = "LocalHost_" + logView.LogTreeSelectedDay.DayLogFileName;
			else
				fileName = "LocalHost_MultiLogs";

			// Any extension is cut at the last dot before ".txt" is added. For example,
			// "LocalHost_x.log" becomes "LocalHost_x.txt", and "LocalHost_MultiLogs" becomes
			// "LocalHost_MultiLogs.txt".
			if(Path.HasExtension(fileName))
				exportLogDialog.FileName		= fileName.Remove(fileName.LastIndexOf('.'), fileName.Length - fileName.LastIndexOf('.'));
			else
				exportLogDialog.FileName		= fileName;
			exportLogDialog.FileName += ".txt";

			OnManageSubWindowCreated(this, exportLogDialog.Title);
			if(exportLogDialog.ShowDialog() == DialogResult.OK)
			{
				// The export writes the records already listed in the log view. It sends no new
				// request.
				logView.ExportDayLogRecord(exportLogDialog.FileName);
			}
		}
		
		private void buttonSearchMultiLogs_Click(object sender, System.EventArgs e)
		{
			// If the search form does not exist, the click does nothing.
			if(searchMultiLogsForm != null)
			{
				// The days' entries are listed with their dates: with no date or time format yet,
				// this falls back to month/day/year with a 12-hour clock, as search mode does.
				if (searchMultiLogsForm.DateFormat.Length == 0 || searchMultiLogsForm.TimeFormat.Length == 0)
					OnSetClockDisplayFormat(1, 0);

				OnManageSubWindowCreated(this, searchMultiLogsForm.Text);
				searchMultiLogsForm.ShowDialog();

				// The request is built only when the form reports a multi-log search after it
				// closes.
				if(searchMultiLogsForm.SearchMultiLogs)
				{
					string fileNames = string.Empty;
					
					ArrayList newFileList = searchMultiLogsForm.GetSearchMultiLogList();
					// File names are joined with semicolons, with none after the last. For
					// example, ["a", "b", "c"] gives "a;b;c".
					for(int i=0 ; i<newFileList.Count ; ++i)
					{
						fileNames += newFileList[i].ToString();
						if(i !=newFileList.Count - 1)
							fileNames += ";";
					}

					CSMultiLogDayFileContent cSMultiLogDayFileContent = new CSMultiLogDayFileContent();
					// The native buffer is sized to the joined string's length before the string
					// is copied into it.
					cSMultiLogDayFileContent.Init(fileNames.Length);
					StringUtils.CopyStringToSbyteArray(fileNames, cSMultiLogDayFileContent.multiLogDayFileName);

					I3Wrapper.ParameterFromCSharp(CS_MSG.GET_MULTI_LOG_FILE_CONTENT, cSMultiLogDayFileContent, 0);
				}
			}
		}
		
		public void OnSetUpdateSearchMultiLogList(string logFileName)
		{
			// Calls from other threads are marshalled to the UI thread through the delegate. If
			// the delegate is null, the update is dropped on those threads.
			if (this.InvokeRequired)
			{	
				if(SetUpdateSearchMultiLogListDelegate != null)
					this.Invoke(SetUpdateSearchMultiLogListDelegate, new object[]{logFileName});
			}
			else
			{
				SetUpdateSearchMultiLogList(logFileName);
			}
		}
		
		/// <summary>
		/// Runs on the UI thread and appends one file name to the search form's list. The form must
		/// already exist.
		/// </summary>
		private void SetUpdateSearchMultiLogList(string logFileName)
		{
			searchMultiLogsForm.AddNewLogFileName(logFileName);
		}
		
		private void buttonLogViewReload_Click(object sender, System.EventArgs e)
		{
			if(workMode == WORK_MODE.REMOTE)
				DisableUserInput();
			// Reloading the log view asks again for the log directory information, not for a day's
			// content.
			I3Wrapper.ParameterFromCSharp(CS_MSG.GET_DB_LOG_DIRECTORY_INFOR, null, 0);
		}

		private void buttonCommunicationSetupSave_Click(object sender, System.EventArgs e)
		{
			// The number of recipients sizes the recipient list in the native structure, and the
			// loop further down fills one entry per recipient.
			string[]  eMailRecipients = communicationSetup.EMailRecipients;

			CSCommunicationSetup 	cSCommunicationSetup;
			cSCommunicationSetup 	= new CSCommunicationSetup();
			cSCommunicationSetup.Init(eMailRecipients.Length);
			cSCommunicationSetup.comSetting.emsPort			= communicationSetup.EMSPort;
			cSCommunicationSetup.comSetting.emsIsConnected	= communicationSetup.EMSConnected;
			StringUtils.CopyStringToSbyteArray(communicationSetup.EMSIP, cSCommunicationSetup.comSetting.emsIP);
			StringUtils.CopyStringToSbyteArray(communicationSetup.DVRPublicIP, cSCommunicationSetup.comSetting.dvrPublicIP);
			cSCommunicationSetup.comSetting.textOverlayPort	= communicationSetup.TextOverlayPort;
			cSCommunicationSetup.comSetting.controlPort		= communicationSetup.MainControlPort;
			cSCommunicationSetup.comSetting.livesearchPort	= communicationSetup.LiveSearchPort;
			cSCommunicationSetup.comSetting.pacdbPort		= communicationSetup.PacDbPort;
			// CopyTo writes the backup ports into the array the structure already holds, starting
			// at index 0. It throws if that array is shorter than the source.
			communicationSetup.BackupPort.CopyTo(cSCommunicationSetup.comSetting.backupPort, 0);
			cSCommunicationSetup.comSetting.networkType		= communicationSetup.NetworkTypeIndex;
			cSCommunicationSetup.comSetting.bandwidthIndex	= communicationSetup.BandwidthIndex;

			// The masks are cast to the native widths: the motion mask is 64 bits, and the
			// call-out and sensor masks are 32 bits.
			cSCommunicationSetup.emgSetting.calloutTypeMask = (uint)communicationSetup.CallOutTypeMask;
			cSCommunicationSetup.emgSetting.calloutFrequency = communicationSetup.CallOutFrequency;
			cSCommunicationSetup.emgSetting.motionMask      = (ulong)communicationSetup.MotionMask;
			cSCommunicationSetup.emgSetting.sensorMask      = (uint)communicationSetup.SensorMask;
			cSCommunicationSetup.emgSetting.transferTime    = communicationSetup.TransferTime;
			// Exactly two emergency phone numbers and two IP addresses are copied, from indexes 0
			// and 1.
			StringUtils.CopyStringToSbyteArray(communicationSetup.EmergencyPhone[0], cSCommunicationSetup.emgSetting.phoneNumber1);
			StringUtils.CopyStringToSbyteArray(communicationSetup.EmergencyPhone[1], cSCommunicationSetup.emgSetting.phoneNumber2);
			StringUtils.CopyStringToSbyteArray(communicationSetup.EmergencyIPAddress[0], cSCommunicationSetup.emgSetting.ipAddress1);
			StringUtils.CopyStringToSbyteArray(communicationSetup.EmergencyIPAddress[1], cSCommunicationSetup.emgSetting.ipAddress2);
			StringUtils.CopyStringToSbyteArray(communicationSetup.EMailSMTP, cSCommunicationSetup.emgSetting.eeService.serverSMTP);
			StringUtils.CopyStringToSbyteArray(communicationSetup.EMailSourceAddress, cSCommunicationSetup.emgSetting.eeService.sourceEmail);
			StringUtils.CopyStringToSbyteArray(communicationSetup.EMailSubject, cSCommunicationSetup.emgSetting.eeService.subject);
			
			for(int i = 0; i<eMailRecipients.Length; ++i)
				StringUtils.CopyStringToSbyteArray(eMailRecipients[i], cSCommunicationSetup.emgSetting.eeService.recipientList[i].text);
			
			if (CSCommunicationSetup.Comapre((CSCommunicationSetup)communicationSetup.LastLoadedOrSavedSettings,
				cSCommunicationSetup) != 0)
			{
				if(workMode == WORK_MODE.REMOTE)
					DisableUserInput();
				I3Wrapper.ParameterFromCSharp(CS_MSG.SAVE_COMMUNICATION_SETTING, cSCommunicationSetup, 0);
				communicationSetup.LastLoadedOrSavedSettings = cSCommunicationSetup;
			}

		}

		private void buttonCommunicationSetupReload_Click(object sender, System.EventArgs e)
		{
			if(workMode == WORK_MODE.REMOTE)
					DisableUserInput();
			// One CSNameList object is reused: Init(0) resets it before each request, first for
			// call-out types and then for sensor types. Both name-list requests are sent before
			// the settings load.
			CSNameList cSNameList = new CSNameList();
			cSNameList.Init(0);
			cSNameList.type = CS_NAME_LIST_TYPE.EMERGENCY_CALL_OUT_NAMELIST;
			I3Wrapper.ParameterFromCSharp(CS_MSG.SERVER_UPDATE_NAME_LIST, cSNameList, 0);
			cSNameList.Init(0);
			cSNameList.type = CS_NAME_LIST_TYPE.EMERGENCY_SENSOR_TYPE_NAMELIST;
			I3Wrapper.ParameterFromCSharp(CS_MSG.SERVER_UPDATE_NAME_LIST, cSNameList, 0);
			I3Wrapper.ParameterFromCSharp(CS_MSG.LOAD_COMMUNICATION_SETTING, null, 0);
		}

		private void buttonTextOverlaySetupSave_Click(object sender, System.EventArgs e)
		{
			ArrayList allChannel_TO				= textOverlaySetup.TextOverlaySetting;
			int			 channelCount			= 0;
			CSAllTextOverlay_Setting unmanagedTextOverlaySettings  = new CSAllTextOverlay_Setting();
			// Each entry in the page's list becomes one channel slot, in list order.
			unmanagedTextOverlaySettings.Init(allChannel_TO.Count);
			unmanagedTextOverlaySettings.enableDataCollector = textOverlaySetup.EnableDataCollector;

			for(int j=0 ; j<allChannel_TO.Count ; ++j)
			{
				TextOverlayParam toParams = (TextOverlayParam)allChannel_TO[j];
				// Each position and size field holds two values, and both indexes are copied.
				for( int i = 0 ; i < 2;i ++ )
				{
					unmanagedTextOverlaySettings.allchannel_tosetting[j].hsPercent[i]		= toParams.hsPercent[i];
					unmanagedTextOverlaySettings.allchannel_tosetting[j].vsPercent[i]		= toParams.vsPercent[i];
					unmanagedTextOverlaySettings.allchannel_tosetting[j].widthPercent[i]	= toParams.widthPercent[i];
					unmanagedTextOverlaySettings.allchannel_tosetting[j].heightPercent[i]	= toParams.heightPercent[i];
				}
				unmanagedTextOverlaySettings.allchannel_tosetting[j].sd				= toParams.sd;
				unmanagedTextOverlaySettings.allchannel_tosetting[j].tdt			= toParams.tdt; 
				unmanagedTextOverlaySettings.allchannel_tosetting[j].toLive			= toParams.toLive;
				unmanagedTextOverlaySettings.allchannel_tosetting[j].todFunction	= toParams.todFunction;
				unmanagedTextOverlaySettings.allchannel_tosetting[j].nBrightness	= toParams.nBrightness;
				unmanagedTextOverlaySettings.allchannel_tosetting[j].nshowColor		= toParams.nshowColor;
				unmanagedTextOverlaySettings.allchannel_tosetting[j].chid			= toParams.child;
				channelCount ++;
			}

			// As with motion, the overlay settings are sent only when Comapre reports a
			// difference, and they then become the new baseline.
			if (CSAllTextOverlay_Setting.Comapre((CSAllTextOverlay_Setting)textOverlaySetup.LastLoadedOrSavedSettings, 
											     unmanagedTextOverlaySettings) != 0)
			{
				if(workMode == WORK_MODE.REMOTE)
					DisableUserInput();
				I3Wrapper.ParameterFromCSharp(CS_MSG.SAVE_TO_SETTING, unmanagedTextOverlaySettings, 0 );
				textOverlaySetup.LastLoadedOrSavedSettings = unmanagedTextOverlaySettings;
			}
		}

		private void buttonTextOverlaySetupReload_Click(object sender, System.EventArgs e)
		{
			if(workMode == WORK_MODE.REMOTE)
				DisableUserInput();
			I3Wrapper.ParameterFromCSharp(CS_MSG.LOAD_TO_SETTING, null, 0);
		}

		private void buttonIntelliGuardSetupSave_Click(object sender, System.EventArgs e)
		{
			// In remote mode, input is disabled at the start. When nothing is sent at the end,
			// EnableUserInput is called instead.
			if(workMode == WORK_MODE.REMOTE)
				DisableUserInput();

			Hashtable	 allChannel_IntelliGuardZones	= intelliGuard.IntelliGuardRectsSetting;
			int			 channelCount					= 0;
			bool		 shouldWarnEmailNotConfigured	= false;
			ArrayList	 warnningChannelIndex			= new ArrayList();
			bool		 emailSetup						= false;
//••••••••••••••••••••Intelli guard••••••••••••••••••••
			emailSetup = ((CSEmailInfo)(eMailSetup.LastLoadedOrSavedSettings)).email.sValues.enableEmail;
//••••••••••••••••••••Intelli guard••••••••••••••••••••
			CSAllIntelliGuard_Setting unmanagedIntelliGuardSettings  = new CSAllIntelliGuard_Setting();
			bool needToWarnUser = false;
			ArrayList	 vctUsedControl		 = new ArrayList();

			unmanagedIntelliGuardSettings.Init(allChannel_IntelliGuardZones.Count);
			foreach(DictionaryEntry entry in allChannel_IntelliGuardZones)
			{
				ArrayList	currentZones = (ArrayList)entry.Value;
				UsedControl usedControl;
				
				unmanagedIntelliGuardSettings.InitItem(channelCount, (int)entry.Key, currentZones.Count);

				for (int i=0; i<currentZones.Count; i++)
				{
					IntelliGuardParams intelliGuardParams	   = ((IntelliGuardParams)currentZones[i]);

					// spanalarm is a per-channel field but is written for every zone, so the last
					// zone's value is the one kept.
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].spanalarm					= intelliGuardParams.spanalarm;
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].id				= intelliGuardParams.id;
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].xPercent			= intelliGuardParams.xPercent;				
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].yPercent			= intelliGuardParams.yPercent;	
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].wPercent			= intelliGuardParams.wPercent;
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].hPercent			= intelliGuardParams.hPercent;
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].s				= intelliGuardParams.s;
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].channelMask		= intelliGuardParams.cm;

					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].sendemail		= intelliGuardParams.sendemail;
					// Both flags are raised by any zone with sendemail above zero. needToWarnUser
					// stays set for the whole save, while the other flag is cleared per channel
					// below.
					if( needToWarnUser == false && intelliGuardParams.sendemail > 0 )
						needToWarnUser = true;
					if( shouldWarnEmailNotConfigured == false && intelliGuardParams.sendemail > 0)
						shouldWarnEmailNotConfigured = true;
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].audiodial		= intelliGuardParams.audiodial;
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].updatebackground= intelliGuardParams.updatebackground;
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].detectionsize	= intelliGuardParams.detectionsize;
					// The page's sensitivity is inverted on the way out. A page value of 30 is
					// stored as 70, and 100 is stored as 0.
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].detectionsense	= 100 - intelliGuardParams.detectionsense;
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].soundduration	= intelliGuardParams.soundduration;
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].freshtime		= intelliGuardParams.freshtime;
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].activeTime		= intelliGuardParams.activeTime;

					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].nUseControl		= intelliGuardParams.nUseControl;				  
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].nControlNumber	= intelliGuardParams.nControlNumber;										
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].nControlHour		= intelliGuardParams.nControlHour;											
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].nControlMinute	= intelliGuardParams.nControlMinute;										
					unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].nControlSecond	= intelliGuardParams.nControlSecond;		

					usedControl = new UsedControl();
					if(intelliGuardParams.nUseControl == 1)
					{
						// As with motion, control number 1 becomes index 0. These controls are
						// registered under the INTELLIZONE page.
						usedControl.Init(intelliGuardParams.nControlNumber - 1, channelCount, UsedControl.SETUP_PAGE.INTELLIZONE, "");
						vctUsedControl.Add(usedControl);
					}
				
					StringUtils.CopyStringToSbyteArray(intelliGuardParams.areaname, unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].areaname);
					StringUtils.CopyStringToSbyteArray(intelliGuardParams.wavefile, unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].pRects[i].wavefile);
				}

				// Records the channel id of each channel with an emailing zone, then clears the
				// flag so the next channel starts fresh.
				if(shouldWarnEmailNotConfigured)
				{
					shouldWarnEmailNotConfigured = false;
					warnningChannelIndex.Add(unmanagedIntelliGuardSettings.allchannel_motionsetting[channelCount].channelId);
				}
				channelCount ++;
			}
			hardwareSetup.AddToVctUsedControl(vctUsedControl, UsedControl.SETUP_PAGE.INTELLIZONE);

			// The warning shows only the first recorded channel, displayed one higher. A stored
			// channel id of 2 appears as 3.
			if(needToWarnUser && !emailSetup && warnningChannelIndex.Count != 0)
			{
				int channelIndex = (int)warnningChannelIndex[0];
				string message = string.Format(strIGSetupWarning,
												(channelIndex + 1).ToString());
				MessageBox.Show(this, message,
					strIGSetupWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// ShowHideObject runs on every save, whether or not the settings changed.
			intelliGuard.ShowHideObject();
			// Compare decides between sending the update and storing the baseline, or, when
			// nothing changed, enabling input again.
			if (CSAllIntelliGuard_Setting.Compare((CSAllIntelliGuard_Setting)intelliGuard.LastLoadedOrSavedSettings,
				unmanagedIntelliGuardSettings) != 0)
			{
				I3Wrapper.ParameterFromCSharp(CS_MSG.SERVER_INTELLIZONE_UPDATE, unmanagedIntelliGuardSettings, 0);
				intelliGuard.LastLoadedOrSavedSettings = unmanagedIntelliGuardSettings;
			}
			else
				EnableUserInput();
		}

		private void buttonIntelliGuardSetupReload_Click(object sender, System.EventArgs e)
		{
			// The button click and other internal callers share the same reload request.
			buttonIntelliGuardSetupReload_main();
		}

		internal void buttonIntelliGuardSetupReload_main()
		{
			if(workMode == WORK_MODE.REMOTE)
				DisableUserInput();
			I3Wrapper.ParameterFromCSharp(CS_MSG.SERVER_INTELLIZONE_LOAD_SETTINGS, null, 0);
		}


		private void intelliGuard_ChannelEvent(object sender, GraphicControls.Controls.PELBETRO_Specific.Intelligent_Guard.ChannelEventArgs e)
		{
			// Both channel handlers wrap the selected alarm channel in a CSAlarmChan. They differ
			// only in the message sent: this one selects the channel for the IntelliGuard view.
			CSAlarmChan cSAlarmChan = new CSAlarmChan();
			cSAlarmChan.alarm		= e.AlarmChan;
			I3Wrapper.ParameterFromCSharp(CS_MSG.ALARM_SELECT_CHANNEL, cSAlarmChan, 0);
		}

		private void intelliZoneSetup_ChannelChangedEvent(object sender, GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.ChannelChangedEventArgs e)
		{
			// The same wrapping as above, sent as INTELLIZONE_SELECT_CHANNEL for the zone setup
			// page.
			CSAlarmChan cSAlarmChan = new CSAlarmChan();
			cSAlarmChan.alarm		= e.AlarmChan;
			I3Wrapper.ParameterFromCSharp(CS_MSG.INTELLIZONE_SELECT_CHANNEL, cSAlarmChan, 0);
		}
	}
}
