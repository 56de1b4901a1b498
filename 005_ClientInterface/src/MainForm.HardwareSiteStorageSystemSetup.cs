/*
 * Turns the hardware, site and server information, storage and system setup pages of the main form
 * into native setting structures and hands them to I3Wrapper.ParameterFromCSharp. Most save
 * handlers read the page, fill a CS structure, compare it with the page's
 * LastLoadedOrSavedSettings, send it only when it differs, and then keep it as the new baseline.
 * The site, server and storage reload handlers send request messages instead. The hardware save
 * also builds channel masks for each audio input, renames duplicate channel names and sets
 * ChannelNamesChanged, which ReloadTreeFunction later reads to push the new channel names into the
 * user management trees. Calls that may arrive off the UI thread are passed through Invoke before
 * they touch the form.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using CPPWrapper;
using CPPWrapper.Enum;
using CSEnvironment;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Site_Information;
using GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Usage;
using GraphicControls.Controls.PELBETRO_Specific.System_Setup;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using GraphicControls.Controls.Misc;

namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface
	{
		#region Hardware_Setup

		/// <summary>
		/// Gathers every channel, sensor, control, external monitor and alarm preset value from
		/// hardwareSetup into one CSHardwareSetup. Audio input assignments are sent on every call.
		/// The hardware setup itself is sent only when it differs from LastLoadedOrSavedSettings or
		/// when isSaveIP is set; in the isSaveIP case the result code is
		/// FAIL_TO_CONNECT_TO_SPECIFIC_SERVER and isSaveIP is cleared afterwards.
		/// </summary>
		private void buttonHardwareSetupSave_Click(object sender, EventArgs e)
		{
			// In PropertyUnavailable mode input is locked before any work; only the branch at the
			// end where nothing is sent enables it again.
			if (workMode == WORK_MODE.PropertyUnavailable)
			{
				DisableUserInput();
			}
			// Channels are validated before they are read below, so the values copied are the ones
			// left after validation.
			hardwareSetup.ValidateEnabledChannel();
			
			EnablePTZButton(false);

            // When an Intelli-Zone PTZ channel is active, a stop request in Intelli-Zone mode is
            // issued for the channel shown in the PTZ control panel before the new settings go
            // out.
            if(nCurrentIZPtzChannel >= 0)
            {
                CSPTZ_CommonMsg csPTZ_CommonMsg = new CSPTZ_CommonMsg();
                csPTZ_CommonMsg.Init();

                csPTZ_CommonMsg.bIntelliZoneMode = true;
                csPTZ_CommonMsg.channel_id = outlookTitlebarWorkMode.PTZControlPanel.Channel;
                
                RequestStopPTZ(csPTZ_CommonMsg, false);
            }

			CSHardwareSetup csHardwareSetup = new CSHardwareSetup();
			// The first argument, 64, fixes the channel count of this message, while the sensor
			// and control counts come from the page.
			csHardwareSetup.Init(64, hardwareSetup.NumberOfSensors, hardwareSetup.NumberOfControls);
            StringUtils.CopyStringToSbyteArray(activeServer, csHardwareSetup.server);

			ArrayList vctNewChannelIndex = new ArrayList();
			// generatedNames is cleared on each save, so GenerateNewName only avoids the names it
			// produced during this same pass.
			generatedNames.Clear();
			for(int i = 0; i < csHardwareSetup.ch_setup.Length; ++i)
			{
				// Channel
				ChannelHWSetup channelHWSetup = hardwareSetup.GetChannel(i);
				csHardwareSetup.ch_setup[i].ch_id = (byte)channelHWSetup.Id;
				csHardwareSetup.ch_setup[i].ch_enable = channelHWSetup.Enabled;
				if (channelHWSetup.Enabled)
				{
					// Indices of enabled channels are collected here and compared with
					// vctEnabledChannel after the audio settings are sent.
					vctNewChannelIndex.Add(i);					
				}
				// Only channels before i are checked, so the first channel with a name keeps it
				// and each later duplicate gets a generated name, which is also assigned to
				// channelHWSetup.Name.
				if(ConflictName(i, channelHWSetup.Name))
				{					
					channelHWSetup.Name = GenerateNewName(i, channelHWSetup.Name);					
				}
				StringUtils.CopyStringToSbyteArray(channelHWSetup.Name, csHardwareSetup.ch_setup[i].ch_name);
				// Sensor and motion masks are sent as zero for every channel.
				csHardwareSetup.ch_setup[i].sensor_mask = 0;
				for (int j = 0; j < csHardwareSetup.ch_setup[i].motion_mask.Length; j++)
				{
					csHardwareSetup.ch_setup[i].motion_mask[j] = 0;
				}

				csHardwareSetup.ch_setup[i].video_source_index = channelHWSetup.VideoSourceIndex;
				csHardwareSetup.ch_setup[i].audio_source_index = channelHWSetup.AudioSourceIndex;
				csHardwareSetup.ch_setup[i].video_codec_index = channelHWSetup.VideoCodecIndex;
				csHardwareSetup.ch_setup[i].audio_codec_index = channelHWSetup.AudioCodecIndex;
				csHardwareSetup.ch_setup[i].video_compress_quality = channelHWSetup.VideoCompressionQuality;
				csHardwareSetup.ch_setup[i].audio_compress_quality = channelHWSetup.AudioCompressionQuality;
				csHardwareSetup.ch_setup[i].ptz_type_index = channelHWSetup.PtzTypeIndex;					

				// Intelli-Zone Mode

				csHardwareSetup.ch_setup[i].apFunction = channelHWSetup.apFunction;
				csHardwareSetup.ch_setup[i].dwellTime = channelHWSetup.dwellTime;

				// IP Camera (Intelli-box)

				csHardwareSetup.ch_setup[i].nCameraID = channelHWSetup.nCameraID;
				csHardwareSetup.ch_setup[i].audio_quality = channelHWSetup.AudioQuality;
			}

			CSCaptureCardAudioInputSettingsAll csCaptureCardAudioInputSettingsAll = new CSCaptureCardAudioInputSettingsAll();
			// Settings for 33 audio inputs are built. Inputs 0 to 31 collect the channels whose
			// audio_source_index is the input number plus one, and input 32 collects those whose
			// index is 33.
			csCaptureCardAudioInputSettingsAll.Init(33);
			csCaptureCardAudioInputSettingsAll.activeAudioInput = 0;
			UInt64 channelMask = 0;

			/*
			 * Assign Audio Input and Channel to each other 
			 */
			byte quality = 0;

			for (int i = 0; i < 33; i++)
				// For each audio input
			{
				channelMask = 0;

				for (int j = 0; j < csHardwareSetup.ch_setup.Length; j++)
					// For each channel
				{
					if (i < 32)
					{
						if (csHardwareSetup.ch_setup[j].audio_source_index == i + 1)
						{
							// Bit j marks channel j. Example: if channels 3 and 5 both have
							// audio_source_index 2, input 1 ends with mask (1<<3)|(1<<5) = 40.
							channelMask = channelMask | ((UInt64) 1 << j);
						}
					}
					else
					{
						if (csHardwareSetup.ch_setup[j].audio_source_index == 33)
						{
							channelMask = channelMask | ((UInt64) 1 << j);
						}
					}
				}

				// Every input takes its quality from channel 0's audio_quality.
				quality = (byte) csHardwareSetup.ch_setup[0].audio_quality;

				csCaptureCardAudioInputSettingsAll.audioInput[i].channelMask = channelMask;
				csCaptureCardAudioInputSettingsAll.audioInput[i].quality = quality;
			}

            // This message goes out on every save, before and apart from the hardware comparison
            // below.
            I3Wrapper.ParameterFromCSharp(CS_MSG.CS_CAPTURE_CARD_AUDIO_INPUT_SETTINGS, csCaptureCardAudioInputSettingsAll, (int) COMMAND_RESULT.SUCCESS);

			// This method only ever sets bEnabledChannelChanged to true. With equal counts, each
			// new index is looked up in the old list; for example, old {0,1} and new {0,2} count
			// as changed because 2 is missing.
			if (vctEnabledChannel.Count != vctNewChannelIndex.Count)
			{
				bEnabledChannelChanged = true;
			}
			else
			{
				for (int i = 0; i < vctEnabledChannel.Count; i++)
				{
					if (!vctEnabledChannel.Contains((int)vctNewChannelIndex[i]))
					{
						bEnabledChannelChanged = true;
						break;
					}
				}
			}

			// Sensor-control associations are validated before the sensors are read. Each sensor's
			// enabled state is also copied into hardwareSetup.Sensors, which is given to
			// systemSetup after a send.
			hardwareSetup.ValidateSensorControlAssociation();

			// Sensor
			for (int i = 0; i < csHardwareSetup.sen_setup.Length; ++i)
			{
				SensorHWSetup sensorHWSetup = hardwareSetup.GetSensor(i);
				csHardwareSetup.sen_setup[i].sen_id = (byte) sensorHWSetup.Id;
				csHardwareSetup.sen_setup[i].sen_enable = sensorHWSetup.Enabled;
				hardwareSetup.Sensors[i] = sensorHWSetup.Enabled;
				StringUtils.CopyStringToSbyteArray(sensorHWSetup.Name, csHardwareSetup.sen_setup[i].sen_name);
				csHardwareSetup.sen_setup[i].normal_open = sensorHWSetup.NO;
				csHardwareSetup.sen_setup[i].alarm = sensorHWSetup.Alarm;
				csHardwareSetup.sen_setup[i].pre_record_time = (int)sensorHWSetup.PrerecordTime;
				csHardwareSetup.sen_setup[i].post_record_time = (int)sensorHWSetup.PostrecordTime;
				csHardwareSetup.sen_setup[i].channel_mask = sensorHWSetup.ChannelMask;
				csHardwareSetup.sen_setup[i].control_mask = sensorHWSetup.ControlMask;
			}
			// Control
			for (int i = 0; i < csHardwareSetup.con_setup.Length; ++i)
			{
				ControlHWSetup controlHWSetup = hardwareSetup.GetControl(i);
				csHardwareSetup.con_setup[i].con_id = (byte) controlHWSetup.Id;
				csHardwareSetup.con_setup[i].con_enable = controlHWSetup.Enabled;
				StringUtils.CopyStringToSbyteArray(controlHWSetup.Name, csHardwareSetup.con_setup[i].con_name);
				csHardwareSetup.con_setup[i].begin_time = (int)controlHWSetup.BeginTime;
				csHardwareSetup.con_setup[i].end_time = (int)controlHWSetup.EndTime;
				csHardwareSetup.con_setup[i].work_seconds = (int)controlHWSetup.WorkSeconds;
			}
			// External Monitor
			ExtMonitorHWSetup extMonitorHWSetup = hardwareSetup.GetExtMonitor();
			csHardwareSetup.em_setup.em_enable = extMonitorHWSetup.Enabled;
			csHardwareSetup.em_setup.camera_mask = extMonitorHWSetup.ChannelMask;
			csHardwareSetup.em_setup.interval = (int)extMonitorHWSetup.Interval;
			csHardwareSetup.em_setup.followMainScreen = extMonitorHWSetup.FollowMainScreen;

		    // Alarm Preset
		    AlarmPresetHWSetup alarmPresetHWSetup = hardwareSetup.GetAlarmPreset();
            csHardwareSetup.ap_setup.workingTime = alarmPresetHWSetup.workingTime;
            for (int i = 0; i < csHardwareSetup.ap_setup.alarmPreset.Length; i++)
            {
                csHardwareSetup.ap_setup.alarmPreset[i] = alarmPresetHWSetup.alarmPreset[i];    
            }
		    
			// A non-zero Compare result means the new structure differs from the last loaded or
			// saved one. Used controls and sensors are then refreshed, ChannelNamesChanged is set
			// for ReloadTreeFunction, and the structure becomes the new baseline.
			if (CSHardwareSetup.Compare((CSHardwareSetup)hardwareSetup.LastLoadedOrSavedSettings, csHardwareSetup) != 0)
			{
				hardwareSetup.RefreshVctUsedControl();
				hardwareSetup.RefreshVctUsedSensor();
				// RefreshHWChannelMask runs only when the save button itself raised the event, not
				// when this handler is called with another sender.
				if (sender == buttonHardwareSetupSave)
				{
					ipCameraSetup.RefreshHWChannelMask();
				}
				ChannelNamesChanged = true;
				if (!isSaveIP)
				{
					I3Wrapper.ParameterFromCSharp(CS_MSG.CS_HARDWARE_SETUP, csHardwareSetup, (int) COMMAND_RESULT.SUCCESS);
				}
				else
				{
					I3Wrapper.ParameterFromCSharp(CS_MSG.CS_HARDWARE_SETUP, csHardwareSetup, (int) COMMAND_RESULT.FAIL_TO_CONNECT_TO_SPECIFIC_SERVER);
					isSaveIP = false;
				}
				hardwareSetup.LastLoadedOrSavedSettings = csHardwareSetup;

                systemSetup.Sensor = hardwareSetup.Sensors;
			}
			else
			{
				// With unchanged settings but isSaveIP set, the same refreshes and send happen
				// with FAIL_TO_CONNECT_TO_SPECIFIC_SERVER. Otherwise nothing is sent and input is
				// enabled again right away.
				if (isSaveIP)
				{
					hardwareSetup.RefreshVctUsedControl();
					hardwareSetup.RefreshVctUsedSensor();
					if (sender == buttonHardwareSetupSave)
					{
						ipCameraSetup.RefreshHWChannelMask();
					}
					ChannelNamesChanged = true;
					I3Wrapper.ParameterFromCSharp(CS_MSG.CS_HARDWARE_SETUP, csHardwareSetup, (int) COMMAND_RESULT.FAIL_TO_CONNECT_TO_SPECIFIC_SERVER);
					isSaveIP = false;
					hardwareSetup.LastLoadedOrSavedSettings = csHardwareSetup;

                    systemSetup.Sensor = hardwareSetup.Sensors;
				}
				else
				{
					EnableUserInput();
				}
			}
		}

		/// <summary>
		/// Locks input in PropertyUnavailable mode, then hands the reload to
		/// buttonHardwareSetupReload_main.
		/// </summary>
		private void buttonHardwareSetupReload_Click(object sender, EventArgs e)
		{
			if (workMode == WORK_MODE.PropertyUnavailable)
			{
				DisableUserInput();
			}
			buttonHardwareSetupReload_main();
		}
		#endregion

		#region Tree
		/// <summary>
		/// Each of the three Reload methods here runs its MAIN_FORM_ACTION through SetMainForm on
		/// the UI thread. From another thread the action goes through Invoke with
		/// SetMainFormDelegate, and if that delegate is null the request is dropped.
		/// </summary>
		public void ReloadPermissionTree()
		{
			if (this.InvokeRequired)
			{
				if (SetMainFormDelegate != null)
				{
					this.Invoke(SetMainFormDelegate, new object[] { this, new ThreadMainFormEventArgs( MAIN_FORM_ACTION.ReloadPermissionTree ) } );
				}				
			} else
			{
				SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.ReloadPermissionTree));
			}			
		}

		public void ReloadTree()
		{
			if (this.InvokeRequired)
			{
				if (SetMainFormDelegate != null)
				{
					this.Invoke(SetMainFormDelegate, new object[] { this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.ReloadTree) });
				}				
			} else
			{
				SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.ReloadTree));
			}
		}

		/// <summary>
		/// Follows the same pattern as ReloadPermissionTree, with MAIN_FORM_ACTION.ReloadChannel.
		/// </summary>
		public void ReloadChannel()
		{
			if (this.InvokeRequired)
			{
				if (SetMainFormDelegate != null)
				{
					this.Invoke(SetMainFormDelegate, new object[] { this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.ReloadChannel) });
				}				
			}
			else
			{
				SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.ReloadChannel));
			}
		}

		/// <summary>
		/// Refreshes the permission names in user management from the current channel names.
		/// </summary>
		public void ReloadPermissionTreeFunction()
		{
			userManagement.SetPermissionName(GetChannelNames());
		}

		/// <summary>
		/// Pushes channel names into user management and sends a full user and group tree, but only
		/// after a hardware save has set ChannelNamesChanged.
		/// </summary>
		public void ReloadTreeFunction()
        {
            // The first call records the current names as the OldNames baseline, and this happens
            // only once.
            if (!OldChannelNamesSaved)
            {
                userManagement.OldNames = this.GetChannelNames();
                OldChannelNamesSaved = true;
            }

            // Nothing is done until ChannelNamesChanged is set, and nothing while
            // waitForSettingsToLoad is set. In both cases the flag is left as it is, so a later
            // call can retry.
            if (!this.ChannelNamesChanged)
            {
                return;
            }
            if (waitForSettingsToLoad)
            {
                return;
            }

            ArrayList newNames = this.GetChannelNames();
            // When the count and every name match in order, the send is skipped unless user
            // management reports it still needs to sync; ChannelNamesChanged then stays true.
            if (newNames.Count == userManagement.OldNames.Count)
            {
                int count = newNames.Count;
                bool namesAreSame = true;

                for(int i=0; i<count; i++)
                {
                    if(String.Compare((string) newNames[i], (string) userManagement.OldNames[i]) != 0)
                    {
                        namesAreSame = false;
                        break;
                    }
                }

                if(namesAreSame)
                {
                    bool needToSync = this.userManagement.NeedToSyncChannelNameWithHWSetup();
                    if (!needToSync)
                    {
                        return;
                    }
                }
            }

            userManagement.SetChannelNames(newNames);
            userManagement.OldNames = newNames;
            
            // The message carries two trees, a user root and a group root, each filled by
            // UserManagementInterop from the page's nodes, undefined ones included.
            CSUserManagement csUserManagement = new CSUserManagement();
            csUserManagement.Init();
            StringUtils.CopyStringToSbyteArray("127.0.0.1", csUserManagement.server);

            csUserManagement.users = new CSTreeNodeUM();
            csUserManagement.users.NodeType = CS_UM_NODE_TYPE.ROOT;
            csUserManagement.users.NodePrivilege = 0;
            csUserManagement.users.NodePrivilegeMask = 0;
            csUserManagement.users.NodeChecked = false;
            StringUtils.CopyStringToSbyteArray("UserRoot", csUserManagement.users.NodeText);
            csUserManagement.users.NodeDescription = null;
            csUserManagement.users.NodePassword = null;
            UserManagementInterop.SetUMNodesToCS(this.userManagement.GetUserNodesWithUndefined(), csUserManagement.users);

            csUserManagement.groups = new CSTreeNodeUM();
            csUserManagement.groups.NodeType = CS_UM_NODE_TYPE.GROUP_NODE;
            csUserManagement.groups.NodePrivilege = 0;
            csUserManagement.groups.NodePrivilegeMask = 0;
            csUserManagement.groups.NodeChecked = false;
            StringUtils.CopyStringToSbyteArray("GroupRoot", csUserManagement.groups.NodeText);
            csUserManagement.groups.NodeDescription = null;
            csUserManagement.groups.NodePassword = null;
            UserManagementInterop.SetUMNodesToCS(this.userManagement.GetGroupNodesWithUndefined(), csUserManagement.groups);

            // The tree is sent with FAIL_TO_CONNECT_TO_SPECIFIC_SERVER as result code. Afterwards
            // the flag is cleared and this structure becomes the user management baseline.
            I3Wrapper.ParameterFromCSharp(CS_MSG.CS_USER_MANAGEMENT, csUserManagement, (int)COMMAND_RESULT.FAIL_TO_CONNECT_TO_SPECIFIC_SERVER);
            ChannelNamesChanged = false;
            userManagement.LastLoadedOrSavedSettings = csUserManagement;
		}

        /// <summary>
        /// Passes the current channel names to dumpForm.
        /// </summary>
        public void ReloadChannelFunction()
        {
            ArrayList channelNames = GetChannelNames();
            dumpForm.GetChannelNames(channelNames);
        }

        /// <summary>
        /// Returns true when a channel at an index below pos already has a name equal to
        /// channelName under string.CompareTo, which compares culture-sensitively. For pos 0 the
        /// loop does not run and the result is false.
        /// </summary>
        private bool ConflictName(int pos, string channelName)
        {
            GetChannelNames();

            for (int i = 0; i <= pos - 1; i++)
            {
                if (i!=pos)
                {                    
                    ChannelHWSetup channelHWSetup = hardwareSetup.GetChannel(i);
                    if (channelHWSetup.Name.CompareTo(channelName) == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Appends "_" and a counter starting at 1, and raises the counter until the result matches
        /// no other channel's name and no name already generated in this save, then records it in
        /// generatedNames. Example: for channel 2 named "Cam" while channel 1 is "Cam_1", "Cam_1"
        /// is rejected and "Cam_2" is returned.
        /// </summary>
        private string GenerateNewName(int pos, string channelName)
        {
            int generatedID = 1;
            
            bool found = false;
            string newName = "";

            // The base is cut to 61 characters, so the result is at most 61 characters plus the
            // "_" and the counter digits.
            if (channelName.Length > 61)
            {
                channelName = channelName.Substring(0, 61);
            }

            while (!found)
            {
                newName = channelName + "_" + generatedID.ToString();

                ArrayList channelNames = GetChannelNames();
                bool square = false;
                for (int i = 0; i < channelNames.Count; i++)
                {
                    if (i != pos)
                    {
                        ChannelHWSetup channelHWSetup = hardwareSetup.GetChannel(i);
                        if (channelHWSetup.Name.CompareTo(newName) == 0 || generatedNames.Contains(newName))
                        {
                            square = true;
                            break;
                        }
                    }
                }
                if (!square)
                {
                    found = true;
                    generatedNames.Add(newName);
                }
                else
                {
                    generatedID++;
                }
            }
            return newName;
        }
		#endregion

		#region Site_ServerInfoSetup

		/// <summary>
		/// Saves either the site or the server information page, picked by which save button raised
		/// the event; any other sender returns without building or sending anything.
		/// </summary>
		private void buttonSite_ServerInfoSetupSave_Click(object sender, EventArgs e)
		{
			if (workMode == WORK_MODE.PropertyUnavailable)
			{
				DisableUserInput();
			}
            
            SiteInformation siteInformationToUse = null;

            if (sender == buttonSiteInfoSetupSave)
            {
                siteInformationToUse = siteInformation;
            }
            else if (sender == buttonServerInfoSetupSave)
            {
                siteInformationToUse = serverInformation;
            }

            if (siteInformationToUse == null)
            {
                return;
            }
			
			CSSiteInfo csSiteInfo = new CSSiteInfo();
			// The note buffer holds the note and the zero that ends it.
			csSiteInfo.Init(siteInformationToUse.SiteNote.Length + 1);
            StringUtils.CopyStringToSbyteArray(activeServer, csSiteInfo.server);
            StringUtils.CopyStringToSbyteArray(siteInformationToUse.SiteUserName, csSiteInfo.user_name);
            StringUtils.CopyStringToSbyteArray(siteInformationToUse.SiteID, csSiteInfo.id);
            StringUtils.CopyStringToSbyteArray(siteInformationToUse.SiteIP, csSiteInfo.ip);
            StringUtils.CopyStringToSbyteArray(siteInformationToUse.SiteServerName, csSiteInfo.servername);
            StringUtils.CopyStringToSbyteArray(siteInformationToUse.SiteVersion, csSiteInfo.version);
            StringUtils.CopyStringToSbyteArray(siteInformationToUse.SiteModel, csSiteInfo.model);
            StringUtils.CopyStringToSbyteArray(siteInformationToUse.SiteLocation, csSiteInfo.location);
            StringUtils.CopyStringToSbyteArray(siteInformationToUse.SiteDistributor, csSiteInfo.distributor);
            StringUtils.CopyStringToSbyteArray(siteInformationToUse.SiteNote, csSiteInfo.note);
			// A sale date with a year above 1970 is sent as day, month and year. Otherwise all
			// three fields are sent as zero, and this includes DateTime.MinValue with year 1.
			DateTime dateSale = siteInformationToUse.DateSale;
			if (dateSale.Year > 1970)
			{
				csSiteInfo.nDay = Convert.ToByte(dateSale.Day);
				csSiteInfo.nMonth = Convert.ToByte(dateSale.Month);
				csSiteInfo.nYear = Convert.ToInt16(dateSale.Year);
			}
			else
			{
				csSiteInfo.nDay = 0;
				csSiteInfo.nMonth = 0;
				csSiteInfo.nYear = 0;
			}            
            StringUtils.CopyStringToSbyteArray(siteInformationToUse.PACID, csSiteInfo.pacId);

			CSDisplayInfo csDisplayInfo = new CSDisplayInfo();
			csDisplayInfo.Init();
			
			// The live-mode display flag and the MAC address go into a separate display info
			// structure, which is sent together with the site info.
			csDisplayInfo.displayIDnLocation = siteInformationToUse.IsDisplayServerInfoInLiveMode;

            StringUtils.CopyStringToSbyteArray(siteInformationToUse.MACAddress, csDisplayInfo.MACAddress);

            CSSiteSetupInfo csSiteSetupInfo = new CSSiteSetupInfo();
			csSiteSetupInfo.csSiteInfo = csSiteInfo;
			csSiteSetupInfo.csDisplayInfo = csDisplayInfo;

			// Each branch takes the language name from its own page. A send happens when either
			// the display part or the site part differs from that page's baseline. The site branch
			// also switches CurrentUICulture and sends CS_SITE_INFO_SETUP, while the server branch
			// sends CS_SYSTEM_SERVER_INFO_SETUP. With no difference, input is enabled again.
			if (siteInformationToUse == siteInformation)
			{
				LanguageSetup languageSetup = siteInformation.GetLanguageSetup();
				StringUtils.CopyStringToSbyteArray(languageSetup.LanguageName, csSiteSetupInfo.csDisplayInfo.language);
				if (CSDisplayInfo.Comapre(((CSSiteSetupInfo)siteInformation.LastLoadedOrSavedSettings).csDisplayInfo, csSiteSetupInfo.csDisplayInfo) != 0
                    || CSSiteInfo.Comapre(((CSSiteSetupInfo)siteInformation.LastLoadedOrSavedSettings).csSiteInfo, csSiteSetupInfo.csSiteInfo) != 0)
				{
					CurrentUICulture = languageSetup.CultureInfo;
					I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SITE_INFO_SETUP, csSiteSetupInfo, (int) COMMAND_RESULT.SUCCESS);
					siteInformation.LastLoadedOrSavedSettings = csSiteSetupInfo;
				}
				else
				{
					EnableUserInput();
				}
			}
			else
			{
				LanguageSetup languageSetup = serverInformation.GetLanguageSetup();
				StringUtils.CopyStringToSbyteArray(languageSetup.LanguageName, csSiteSetupInfo.csDisplayInfo.language);

                if (CSDisplayInfo.Comapre(((CSSiteSetupInfo)serverInformation.LastLoadedOrSavedSettings).csDisplayInfo, csSiteSetupInfo.csDisplayInfo) != 0
                    || CSSiteInfo.Comapre(((CSSiteSetupInfo)serverInformation.LastLoadedOrSavedSettings).csSiteInfo, csSiteSetupInfo.csSiteInfo) != 0)
				{
					I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SYSTEM_SERVER_INFO_SETUP, csSiteSetupInfo, (int) COMMAND_RESULT.SUCCESS);
					serverInformation.LastLoadedOrSavedSettings = csSiteSetupInfo;
				}
				else
				{
					EnableUserInput();
				}
			}
		}

        /// <summary>
        /// Routes to a site or server info request by sender; any other sender does nothing.
        /// </summary>
        private void buttonSiteInfoSetupReload_Click(object sender, EventArgs e)
        {
            if (sender == buttonSiteInfoSetupReload)
            {
                buttonSiteInfoSetupReload_site_main();
            }
            else if (sender == buttonServerInfoSetupReload)
            {
                buttonSiteInfoSetupReload_server_main();
            }
        }

		/// <summary>
		/// Both request helpers send their request message with no payload.
		/// </summary>
		private static void buttonSiteInfoSetupReload_site_main()
		{
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SITE_INFO_REQUEST, null, (int) COMMAND_RESULT.SUCCESS);
		}

        private static void buttonSiteInfoSetupReload_server_main()
        {
            I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SITE_INFO_SERVER_REQUEST, null, (int) COMMAND_RESULT.SUCCESS);
        }
		#endregion

		#region StorageSetup
		/// <summary>
		/// Copies every storage disk into CSStorageSetup, with ds_array indices matching
		/// StorageDisks order. It sends only on a difference from the baseline and locks input in
		/// PropertyUnavailable mode only then. Storage usage is requested afterwards in either
		/// case.
		/// </summary>
		private void buttonStorageSetupSave_Click(object sender, EventArgs e)
		{
			StorageHardDisk[] storageHardDisks = storageSetup.StorageDisks;
			CSStorageSetup csStorageSetup = new CSStorageSetup();
			csStorageSetup.Init(storageHardDisks.Length);
			// The overall overwrite flag is the inverse of the stop-when-full option, so stopping
			// when full means overwrite is false.
			csStorageSetup.overwrite = !storageSetup.StopRecordingWhenFull;
			for(int i = 0; i < storageHardDisks.Length; ++i)
			{
				StringUtils.CopyStringToSbyteArray(storageHardDisks[i].Path, csStorageSetup.ds_array[i].name);
				csStorageSetup.ds_array[i].validTime = storageHardDisks[i].ValidTime;
				csStorageSetup.ds_array[i].begin_time = (int)storageHardDisks[i].BeginTimeInUtcSeconds;
				csStorageSetup.ds_array[i].end_time = (int)storageHardDisks[i].EndTimeInUtcSeconds;
				csStorageSetup.ds_array[i].free_size = (int)storageHardDisks[i].FreeSpace;
				csStorageSetup.ds_array[i].minimum_free_size = (int)storageHardDisks[i].MinimumReservedSpace;
				csStorageSetup.ds_array[i].overwrite = storageHardDisks[i].Overwrite;
				csStorageSetup.ds_array[i].recordable = storageHardDisks[i].Recordable;
				csStorageSetup.ds_array[i].driveStatusMask = storageHardDisks[i].DriveStatusMask;
				csStorageSetup.ds_array[i].reserve_free_size = (int)storageHardDisks[i].ReservedSpace;
				csStorageSetup.ds_array[i].total_size = (int)storageHardDisks[i].TotalSpace;
				csStorageSetup.ds_array[i].driveType = (int)storageHardDisks[i].Type;
				StringUtils.CopyStringToSbyteArray(storageHardDisks[i].VolumeName, csStorageSetup.ds_array[i].volumeName);
			}

			if(CSStorageSetup.Comapre((CSStorageSetup)storageSetup.LastLoadedOrSavedSettings, csStorageSetup) != 0)
			{
				if (workMode == WORK_MODE.PropertyUnavailable)
				{
					DisableUserInput();
				}
				I3Wrapper.ParameterFromCSharp(CS_MSG.CS_STORAGE_SETUP, csStorageSetup, (int) COMMAND_RESULT.SUCCESS);
				storageSetup.LastLoadedOrSavedSettings = csStorageSetup;
			}
			// Immediately refresh storage usages
			storageUsage_OnRequestStorageUsageEventHandler(storageUsage, null);

		}

		private void buttonStorageSetupReload_Click(object sender, EventArgs e)
		{
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_STORAGE_REQUEST, null, (int) COMMAND_RESULT.SUCCESS);

		}		

		/// <summary>
		/// Only the map and disconnect actions are handled, and other actions fall through the
		/// switch with no effect. Both actions build the same drive structure from the user name,
		/// password, local name and share name.
		/// </summary>
		private void storageSetup_StorageSetupChanged(object sender, ThreadStorageSetupEventArgs e)
		{
			switch (e.Action)
			{
				case STORAGE_SETUP_ACTION.MapNetworkStorage:
				case STORAGE_SETUP_ACTION.DisconnectNetworkStorage:
					CSNetworkStorageDrive csNetworkStorageDrive = new CSNetworkStorageDrive();
					csNetworkStorageDrive.Init();
					StringUtils.CopyStringToSbyteArray(e.NetworkStorage.UserName, csNetworkStorageDrive.username);
					StringUtils.CopyStringToSbyteArray(e.NetworkStorage.Password, csNetworkStorageDrive.password);
					StringUtils.CopyStringToSbyteArray(e.NetworkStorage.LocalName, csNetworkStorageDrive.localName);
					StringUtils.CopyStringToSbyteArray(e.NetworkStorage.ShareName, csNetworkStorageDrive.shareName);
					if (e.Action == STORAGE_SETUP_ACTION.MapNetworkStorage)
					{
						// The first address resolved for the server's computer name is used. If
						// the share path names either the server's host name or that address, the
						// mapping is refused and a message is shown instead. If no address is
						// resolved, only the host name is checked.
						IPAddress serverIpAddress = null;
						try
						{
							// The address bytes are copied into a new IPAddress. A SocketException
							// or ArgumentException from the lookup is caught and ignored.
							IPAddress[] serverAddresses = Dns.GetHostEntry(serverInformation.SystemComputerName).AddressList;
							if (serverAddresses.Length > 0)
							{
								serverIpAddress = new IPAddress(serverAddresses[0].GetAddressBytes());
							}
						}
						catch (SocketException)
						{
						}
						catch (ArgumentException)
						{
						}
						// Both checks are substring matches on the lowercased share name. Example:
						// with computer name SRV, the share \\srv\rec contains "srv" and is
						// refused.
						if (e.NetworkStorage.ShareName.ToLower().IndexOf(serverInformation.SystemComputerName.ToLower()) != -1 ||
							(serverIpAddress != null && e.NetworkStorage.ShareName.ToLower().IndexOf(serverIpAddress.ToString()) != -1))
						{
							// On refusal the page's mapping is reset, OnManageSubWindowCreated is
							// called with the title, and then the message box is shown.
							storageSetup.ResetMappingNetworkStorage();
							OnManageSubWindowCreated(this, strNetworkStorageTitle);
							System.Windows.Forms.MessageBox.Show(strNetworkStorageMsg, strNetworkStorageTitle, MessageBoxButtons.OK);
						}
						else
						{
							I3Wrapper.ParameterFromCSharp(CS_MSG.CS_REQUEST_MAPPING_NETWORK_STORAGE, csNetworkStorageDrive, (int) COMMAND_RESULT.SUCCESS);
						}
					}
					else
					{
						I3Wrapper.ParameterFromCSharp(CS_MSG.CS_CANCEL_MAPPING_NETWORK_STORAGE, csNetworkStorageDrive, (int) COMMAND_RESULT.SUCCESS);
					}
					break;
			}			
		}

		/// <summary>
		/// Reloads Storage Information.
		/// </summary>
		public void ReloadStorageInfo()
		{
			// Off the UI thread the reload runs through Invoke on ReloadStorageInfoDelegate and is
			// dropped if that delegate is null. On the UI thread it runs directly by sending the
			// storage request.
			if (InvokeRequired)
			{
				if (ReloadStorageInfoDelegate != null)
				{
					Invoke(ReloadStorageInfoDelegate);
				}
			}
			else
			{
				LoadStorageInfo();
			}
		}

		private void LoadStorageInfo()
		{
			this.buttonStorageSetupReload_Click(this, EventArgs.Empty);
		}	
		#endregion

		#region System_Setup
		/// <summary>
		/// Builds a CSSystemSetting from the restart, time sync, watermark, PTZ watchdog, JKC,
		/// video loss alarm and clock format parts of the system setup page, and sends it only when
		/// it differs from the baseline.
		/// </summary>
		private void buttonSystemSetupSave_Click(object sender, EventArgs e)
		{
			RestartSetup restartSetup = systemSetup.GetRestartSetup();
			// With auto logon on, the password and its confirmation must match exactly, case
			// included. Otherwise input is enabled, a message is shown, and nothing is built or
			// sent.
			if (restartSetup.AutoLogon && string.Compare(restartSetup.Password, restartSetup.ConfirmPassword, false, CultureInfo.InvariantCulture) != 0)
			{
				EnableUserInput();
				System.Windows.Forms.MessageBox.Show(this, this.msgPasswordMatch, this.msgPasswordMatchTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

				return;
			}

			string[] ports = systemSetup.GetPorts();

			CSSystemSetting csSystemSetting = new CSSystemSetting();
			// The restart schedule and port arrays are sized from the page, so each restart entry
			// shares its index with DOWEnabled.
			csSystemSetting.Init(restartSetup.DOWEnabled.Length, ports.Length);

			// Assign ports
			for (int i = 0; i < ports.Length; ++i)
			{
				StringUtils.CopyStringToSbyteArray(ports[i], csSystemSetting.portName[i].text);
			}

			// Assign Restart setup
			for (int i = 0; i < restartSetup.DOWEnabled.Length; ++i)
			{
				csSystemSetting.restartSchedule[i].enable = restartSetup.DOWEnabled[i];
				csSystemSetting.restartSchedule[i].time = (int)restartSetup.DOWUtcRestartTime[i];
				csSystemSetting.restartSchedule[i].mode = restartSetup.RestartMode[i];
			}

			csSystemSetting.autoLogon = restartSetup.AutoLogon;
			StringUtils.CopyStringToSbyteArray(restartSetup.UserName, csSystemSetting.userName);
			StringUtils.CopyStringToSbyteArray(restartSetup.Password, csSystemSetting.userPassword);

			// Asign Time Synchronize setup
			TimeSyncSetup timeSyncSetup = systemSetup.GetTimeSyncSetup(true);
			csSystemSetting.synchTimeSchedule.enable = timeSyncSetup.enable;
			csSystemSetting.synchTimeSchedule.time = (int)timeSyncSetup.time;

			// Assign Watermark setup
			WatermarkSetup watermarkSetup = systemSetup.GetWatermarkSetup();
			csSystemSetting.wmEnable = watermarkSetup.Enabled;
            csSystemSetting.wmDisplay = watermarkSetup.Display;

			// Assign PTZ Watchdog setup
			PTZ_WatchdogSetup ptz_WatchdogSetup = systemSetup.GetPtzWatchdogSetup();
			csSystemSetting.brPTZWD = ptz_WatchdogSetup.portSpeed;
			StringUtils.CopyStringToSbyteArray(ptz_WatchdogSetup.portName, csSystemSetting.portPTZWDName);

			// Assign JKC Setup
			JKCSetup jkcSetup = systemSetup.GetJkcSetup();
			csSystemSetting.brJKC = jkcSetup.portSpeed;
			StringUtils.CopyStringToSbyteArray(jkcSetup.portName, csSystemSetting.portJKCName);

			// Assign VideoLossAlarm Setup
			VideoLossAlarmSetup videoLossAlarmSetup = systemSetup.GetVideoLossAlarmSetup();
			csSystemSetting.videoLossAlarm.bEnableAlarm = videoLossAlarmSetup.bIsEnableAlarm;
			csSystemSetting.videoLossAlarm.bEnableSound = videoLossAlarmSetup.bIsEnableSound;
			if (videoLossAlarmSetup.bIsEnableAlarm)
			{
				csSystemSetting.videoLossAlarm.nControl = videoLossAlarmSetup.nControl;
			}
			else
			{
				// When the alarm is disabled, nControl is sent as -1 whatever the page has chosen.
				csSystemSetting.videoLossAlarm.nControl = -1;
			}
			csSystemSetting.videoLossAlarm.nHours = videoLossAlarmSetup.nHours;
			csSystemSetting.videoLossAlarm.nMinutes = videoLossAlarmSetup.nMinutes;
			csSystemSetting.videoLossAlarm.nSeconds = videoLossAlarmSetup.nSeconds;

			ArrayList vctActvUsedControl = new ArrayList();
			// The used-control list gets one entry, initialised with nControl minus one, only when
			// the alarm is enabled and nControl is not negative. AddToVctUsedControl is called
			// under the VIDEO_LOSS_ALARM page even when the list is empty.
			if (videoLossAlarmSetup.nControl >= 0 && videoLossAlarmSetup.bIsEnableAlarm)
			{
				UsedControl ctrl = new UsedControl();
				ctrl.Init(videoLossAlarmSetup.nControl - 1, -1, UsedControl.SETUP_PAGE.VIDEO_LOSS_ALARM, "");
				vctActvUsedControl.Add(ctrl);
			}
			hardwareSetup.AddToVctUsedControl(vctActvUsedControl, UsedControl.SETUP_PAGE.VIDEO_LOSS_ALARM);

			// ADP Setup
			csSystemSetting.clockDisplayDateFormat = (int)systemSetup.ClockDisplayDateFormat;
			csSystemSetting.clockDisplayTimeFormat = (int)systemSetup.ClockDisplayTimeFormat;

			/*
			 * Active audio input so that preview audio mixing buffer will be initialized
			 */
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_ACTIVATING_AUDIO_INPUT, 0, (int)COMMAND_RESULT.SUCCESS); 
			 
			// The activating message above is sent on every save, but the settings message only on
			// a difference. After that send, LastLoadedOrSavedControl records the nControl that
			// was sent.
			if (CSSystemSetting.Comapre((CSSystemSetting)systemSetup.LastLoadedOrSavedSettings, csSystemSetting) != 0)
			{
				if (workMode == WORK_MODE.PropertyUnavailable)
				{
					DisableUserInput();
				}
				I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SYSTEM_SETTING, csSystemSetting, (int) COMMAND_RESULT.SUCCESS);
				systemSetup.LastLoadedOrSavedSettings = csSystemSetting;

				systemSetup.LastLoadedOrSavedControl = csSystemSetting.videoLossAlarm.nControl;
			}			
		}

		/// <summary>
		/// Locks input in PropertyUnavailable mode, then hands the reload to
		/// buttonSystemSetupReload_main.
		/// </summary>
		private void buttonSystemSetupReload_Click(object sender, EventArgs e)
		{
			if (workMode == WORK_MODE.PropertyUnavailable)
			{
				DisableUserInput();
			}
			buttonSystemSetupReload_main();
		}

		/// <summary>
		/// Keeps the sensor list from the backup sensor save in vctActvBkSnsUsedSensor and
		/// registers it with hardwareSetup under EVENT_BACKUP_SENSOR.
		/// </summary>
		private void systemSetup_OnActivateSensorBackupSavedResponse(object sender, ArrayList _vctActvUsedSensor, string _strSeupPage)
		{
			vctActvBkSnsUsedSensor = _vctActvUsedSensor;

			hardwareSetup.AddToVctUsedSensor(vctActvBkSnsUsedSensor, UsedSensor.SETUP_PAGE.EVENT_BACKUP_SENSOR);
		}
		#endregion
	}
}
