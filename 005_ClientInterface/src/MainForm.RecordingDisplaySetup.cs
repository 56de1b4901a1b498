/*
 * Partial MainForm code for the recording/display setup tab and related buttons.
 * IPCameraSettingsFromHardwareSetup rebuilds each hardware channel's PTZ model list from the IP
 * camera setup, then saves the hardware setup if the PTZ selections changed. The reload handlers
 * send a reload message to the native side through I3Wrapper with no payload. The save handler
 * merges per-input recording fields with video-setup fields into one settings object, and writes
 * it only when it differs from the last loaded or saved snapshot.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using CSEnvironment;
using CPPWrapper;
using GraphicControls;
using GraphicControls.Controls;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.Tree_n_List_Views;
using GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup;
using GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using GraphicControls.Controls.PELBETRO_Specific.System_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Recording_Display;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;

namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm
	{	
		public void IPCameraSettingsFromHardwareSetup()
		{
			// Snapshot taken before the lists are rebuilt, so later selection changes can be
			// detected by comparing against it.
			int[] originalPTZIndices = hardwareSetup.GetPTZIndices();

			int[] allCardChannels = hardwareSetup.GetHWChannels();
			int nSize = allCardChannels.Length;
			
			ServerInfoSupport server = null;
			// There is no break, so if several entries share activeServer's IP, the last match is
			// used.
			for(int i=0; i<arrServerConfigs.Count; i++)
			{
				if (string.Compare(((ServerInfoSupport)arrServerConfigs[i]).serverIP, activeServer) == 0)
				{
					server = (ServerInfoSupport)arrServerConfigs[i];
				}
			}

			int nNumberOfVideoInputs = 0;
			if(server != null)
			{
				// A matched server reporting zero supported inputs ends the method before any
				// list, tree node or save is touched.
				if(server.nMaxVideoInputSupport == 0)
			      return;
			    // The +1 makes the comparison below inclusive; for example, nMaxVideoInputSupport
			    // = 4 gives 5, so channels 0 through 4 are rebuilt.
			    nNumberOfVideoInputs = server.nMaxVideoInputSupport + 1;
			}
			else
				nNumberOfVideoInputs = recordingDisplaySetup.NumberOfVideoInputs + 1;
			
			ArrayList visibleDomePTZList = this.ipCameraSetup.GetVisiblePTZList(IP_CAMERA_MODEL_TYPE.VISCA_PAN_TILT_ZOOM);
			ArrayList visibleLocalPTZList = this.ipCameraSetup.GetVisiblePTZList(IP_CAMERA_MODEL_TYPE.ALLOGRG_I_SOLUTION);
			for(int idx = 0; idx < nSize; idx++)
			{	
				// Channels at or above the input count keep their current PTZ list unchanged.
				if(allCardChannels[idx] < nNumberOfVideoInputs)
				{
					// The selected name and AP settings are read before ClearPTZListByChannel so
					// they can be restored after the list is refilled.
					string selectedPTZ = hardwareSetup.GetSelectedPTZName(idx);

					ChannelHWSetup currentChannelSetup = hardwareSetup.GetChannel(idx);
					hardwareSetup.ClearPTZListByChannel(idx);
					// Channel 0 is offered the ALLOGRG_I_SOLUTION models; every other channel is
					// offered the VISCA_PAN_TILT_ZOOM models.
					ArrayList visiblePTZList=
						(allCardChannels[idx] == 0) ? visibleLocalPTZList : visibleDomePTZList;
					for(int ptzIdx = 0; ptzIdx < visiblePTZList.Count; ptzIdx++)
					{
						string strModelName = visiblePTZList[ptzIdx].ToString();

						hardwareSetup.AddPTZListItem(idx, ptzIdx, strModelName);									
					}
					// If the previously selected name is not in the rebuilt list, the resulting
					// index may differ from the snapshot, which triggers the save below.
					hardwareSetup.SetSelectedPTZName(idx, selectedPTZ);
					hardwareSetup.SetAPFunctionSupport(idx, currentChannelSetup.apFunction, currentChannelSetup.dwellTime);
				}
			}

			// Device-type nodes with no children are updated themselves; otherwise each child
			// device node is updated instead.
			foreach(IpCameraTreeListNode deviceTypeNode in this.ipCameraSetup.AllIPCameraSettings.Nodes)
			{
				if(deviceTypeNode.Nodes.Count == 0)
					this.IpCameraTreeListNode_UpdateFromHardware(deviceTypeNode);
				else
				{
					foreach(IpCameraTreeListNode deviceNode in deviceTypeNode.Nodes)
					{
						this.IpCameraTreeListNode_UpdateFromHardware(deviceNode);
					}
				}
			}

			int[]   newPTZIndices = hardwareSetup.GetPTZIndices();
			bool	change = false;

			// Only the first 64 entries are compared, so both index arrays must hold at least 64
			// items.
			for(int i=0;i<64;i++)
			{
				if(originalPTZIndices[i] != newPTZIndices[i])
				{
					change = true;
				}
				
			}

			// Any difference in a PTZ index reuses the hardware setup Save button handler to
			// persist the change.
			if(change)
				this.buttonHardwareSetupSave_Click(this,EventArgs.Empty);
		}
        
        private void buttonRecordingDisplaySetupReload_Click(object sender, System.EventArgs e)
		{
            // In management mode input is disabled before the request is sent; this code does not
            // re-enable it.
            if (workMode == WORK_MODE.MANAGEMENT)
            {
                DisableUserInput();
            }
			I3Wrapper.ParameterFromCSharp(
				CS_MSG.I3_MSG_ENV_RELOAD_VIDEO_SETTINGS,
				null,
				0);
		}

		private void buttonRecordingDisplaySetupSave_Click(object sender, System.EventArgs e)
		{
			GraphicControls.Controls.PELBETRO_Specific.Recording_Display.CaptureCardVideoInputSettings[] captureCardVideoInputSettingsList_new
				= this.recordingDisplaySetup.AllVideoInputSettings;
			GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup.CaptureCardVideoInputSettings[] captureCardVideoInputSettings4NonSupportField
				= this.videoSetup.AllVideoInputSettings;
			// Snapshot of what the video setup tab last loaded or saved; it may be null.
			CSCaptureCardVideoInputSettingsAll captureCardVideoInputSettingsAll_last
				= (CSCaptureCardVideoInputSettingsAll)this.videoSetup.LastLoadedOrSavedSettings;
			// With no snapshot this is 0, so every input takes its image fields from the video
			// setup controls.
			int nSizeOfNonSupportField = (null != captureCardVideoInputSettingsAll_last)
				? captureCardVideoInputSettingsAll_last.videoInput.Length : 0;
			CSCaptureCardVideoInputSettingsAll captureCardVideoInputSettingsAll_new
				= new CSCaptureCardVideoInputSettingsAll();
			// The new object is sized by the recording/display input count, not by the video
			// setup's count.
			captureCardVideoInputSettingsAll_new.Init(captureCardVideoInputSettingsList_new.Length);
			//settings for non-recording-display tab page(s)
			captureCardVideoInputSettingsAll_new.activeVideoInput
				= this.videoSetup.ActiveVideoInput;
			captureCardVideoInputSettingsAll_new.externalMonitorSupported
				= this.videoSetup.ExternalMonitorSupported;
			captureCardVideoInputSettingsAll_new.externalMonitorInterval
				= this.videoSetup.ExternalMonitorInterval;
			captureCardVideoInputSettingsAll_new.watchDogSupported
				= this.videoSetup.WatchDogSupported;
			captureCardVideoInputSettingsAll_new.watchDogEnabled
				= this.videoSetup.WatchDogEnabled;
			
			// Frame-rate, resolution and switching fields always come from this tab; brightness,
			// contrast, hue, external-monitor and monochrome fields come from another source. For
			// example, with an 8-input snapshot and 16 inputs here, inputs 0–7 copy the snapshot
			// and 8–15 read the video setup controls.
			for(int i = 0; i < captureCardVideoInputSettingsList_new.Length; i++)
			{
				captureCardVideoInputSettingsAll_new.videoInput[i].noSwitching = captureCardVideoInputSettingsList_new[i].NoSwitching;
				captureCardVideoInputSettingsAll_new.videoInput[i].resolution = (byte)captureCardVideoInputSettingsList_new[i].Resolution;
				captureCardVideoInputSettingsAll_new.videoInput[i].capturingFPS = captureCardVideoInputSettingsList_new[i].CapturingFPS;
				captureCardVideoInputSettingsAll_new.videoInput[i].recordingFPS = captureCardVideoInputSettingsList_new[i].RecordingFPS;
				captureCardVideoInputSettingsAll_new.videoInput[i].emergencyFPS = captureCardVideoInputSettingsList_new[i].EmergencyFPS;
				if(null != captureCardVideoInputSettingsAll_last 
					&& nSizeOfNonSupportField > i) //settings for non-recording-display tab page(s)
				{
					captureCardVideoInputSettingsAll_new.videoInput[i].brightness = captureCardVideoInputSettingsAll_last.videoInput[i].brightness;
					captureCardVideoInputSettingsAll_new.videoInput[i].contrast = captureCardVideoInputSettingsAll_last.videoInput[i].contrast;
					captureCardVideoInputSettingsAll_new.videoInput[i].hue = captureCardVideoInputSettingsAll_last.videoInput[i].hue;
					captureCardVideoInputSettingsAll_new.videoInput[i].sendToExternalMonitor = captureCardVideoInputSettingsAll_last.videoInput[i].sendToExternalMonitor;
					captureCardVideoInputSettingsAll_new.videoInput[i].is_monochrome = captureCardVideoInputSettingsAll_last.videoInput[i].is_monochrome;
				}
				else
				{
					// Relies on the video setup list having an entry for every index in the
					// recording/display list.
					captureCardVideoInputSettingsAll_new.videoInput[i].brightness = captureCardVideoInputSettings4NonSupportField[i].Brightness;
					captureCardVideoInputSettingsAll_new.videoInput[i].contrast = captureCardVideoInputSettings4NonSupportField[i].Contrast;
					captureCardVideoInputSettingsAll_new.videoInput[i].hue = captureCardVideoInputSettings4NonSupportField[i].Hue;
					captureCardVideoInputSettingsAll_new.videoInput[i].sendToExternalMonitor = captureCardVideoInputSettings4NonSupportField[i].SendToExternalMonitor;
					captureCardVideoInputSettingsAll_new.videoInput[i].is_monochrome = captureCardVideoInputSettings4NonSupportField[i].Is_Monochrome;
				}
			}
			
			// All channels are switched to live display before any write is sent.
			this.displayLive.GenerateOnChannelModeChangedForAllChannelsToLive();
			
			// With no previous snapshot the settings are always written; otherwise they are
			// written only when Compare reports a difference.
			if(null == this.recordingDisplaySetup.LastLoadedOrSavedSettings)
			{
                if (workMode == WORK_MODE.MANAGEMENT)
                {
                    DisableUserInput();
                }
				I3Wrapper.ParameterFromCSharp(
					CS_MSG.I3_MSG_ENV_WRITE_VIDEO_SETTINGS,
					captureCardVideoInputSettingsAll_new,
					0);
				// Both tabs share the same new object as their snapshot, so the next save compares
				// against exactly what was just written.
				videoSetup.LastLoadedOrSavedSettings = captureCardVideoInputSettingsAll_new;
				this.recordingDisplaySetup.LastLoadedOrSavedSettings = captureCardVideoInputSettingsAll_new;
			}
			else if(0 != CPPWrapper.CSCaptureCardVideoInputSettingsAll.Compare(
							(CSCaptureCardVideoInputSettingsAll)this.recordingDisplaySetup.LastLoadedOrSavedSettings,
							captureCardVideoInputSettingsAll_new))
			{
                if (workMode == WORK_MODE.MANAGEMENT)
                {
                    DisableUserInput();
                }
				I3Wrapper.ParameterFromCSharp(
						CS_MSG.I3_MSG_ENV_WRITE_VIDEO_SETTINGS,
						captureCardVideoInputSettingsAll_new,
						0);
				videoSetup.LastLoadedOrSavedSettings = captureCardVideoInputSettingsAll_new;
				this.recordingDisplaySetup.LastLoadedOrSavedSettings = captureCardVideoInputSettingsAll_new;
			}
		}

                private void buttonMineNiaSetupReload_Click(object sender, System.EventArgs e)
                {
                    if (workMode == WORK_MODE.MANAGEMENT)
                    {
                        DisableUserInput();
                    }
			        // Same pattern as the recording/display reload, but it sends the
			        // camera-settings reload message.
			        I3Wrapper.ParameterFromCSharp(CS_MSG.I3_MSG_I3DVR_ENV_RELOAD_CAMERA_SETTINGS,
                        null, 0);
                }
	}
}
