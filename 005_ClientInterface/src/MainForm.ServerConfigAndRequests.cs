/*
 * Records each server's configuration and capability reports in arrServerConfigs, keyed by IP
 * string, and applies those that belong to the active server to the form's displays and setup
 * pages. Most public entry points, the *MT, Request* and Process* methods, may be called off the
 * UI thread. They check InvokeRequired and marshal onto the UI thread through a delegate field,
 * either with BeginInvoke, which does not wait, or with Invoke, which blocks the caller until the
 * handler has run. When that delegate field is null, the UI step is skipped. The same file also
 * spreads time zone and PAL/NTSC state to the child controls, enables search layout buttons by
 * channel count, and tears down sub-windows and PTZ control for a given owner.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Remoting;

using GraphicControls.Controls;
using GraphicControls.Controls.PELBETRO_Specific;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search;
using Resources;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.Misc;



namespace ClientInterface
{
    ///
    /// Main form of the HYBRID DVR client program.
    /// 

    public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface
    {
        /// <summary>
        /// In search mode the top-center panel follows the search layout button's enabled state; in
        /// every other mode it is forced back to enabled, so leaving search never leaves it
        /// disabled.
        /// </summary>
        private void buttonLayoutSearch_EnabledChanged( object sender, System.EventArgs e )
        {
            if ( workMode == WORK_MODE.SEARCH )
            {
                panel_Top_Center.Enabled = buttonLayoutSearch.Enabled;
            }
            else
            {
                panel_Top_Center.Enabled = true;
            }
		}

        /// <summary>
        /// Pushes one time zone object to every search-related control, so their timestamps all
        /// read in the same zone.
        /// </summary>
        private void ApplyTimeZoneForSearchControls(TimeZoneExtended _timeZone)
        {
            // apply time zone for search controls
            this.timeCurrent.TimeZone = _timeZone;
            this.calendar.TimeZone = _timeZone;
            this.timeSearch.TimeZone = _timeZone;
            this.dumpForm.TimeZone = _timeZone;
            this.displaySearch.TimeZone = _timeZone;
            this.csmSearchResult.TimeZone = _timeZone;
            this.bookMarkForm.TimeZone = _timeZone;
            this.smartSearch.TimeZone = _timeZone;
        }

        /// <summary>
        /// Search controls get the new zone first. The setup and log pages follow, and a system
        /// setup reload comes last, only when the zone really changed and the client is online.
        /// </summary>
        internal void ApplyTimeZoneForActiveServer(TimeZoneExtended _timeZone)
        {
            this.ApplyTimeZoneForSearchControls(_timeZone);

            // This must be computed before systemSetup.TimeZone is overwritten below; afterwards
            // the two names would always match and the reload would never run. Zones are compared
            // by StandardName only.
            bool timeZoneIsChanged =
                    systemSetup.TimeZone.StandardName != _timeZone.StandardName;

            // apply time zone for system setup
            this.systemSetup.TimeZone = _timeZone;

            // apply time zone for log view
            this.logView.TimeZone = _timeZone;

            // apply time zone for schedule setup
            this.scheduleSetup.TimeZone = _timeZone;

            // No work mode currently needs extra handling after a time zone change.
            switch (this.workMode)
            {
                case WORK_MODE.SETUP:
                    break;
                case WORK_MODE.SEARCH:
                    break;
                case WORK_MODE.LIVE:
                    break;
            }

            // In offline search there is no server to reload the system setup from, so the reload
            // is skipped even if the zone differs.
            if (this.usingSearchOffline == false)
            {
                if (timeZoneIsChanged)
                {
                    // user also is reloaded
                    buttonSystemSetupReload_Click(this, EventArgs.Empty);
                }
            }
        }
      

        /// <summary>
        /// Stores or updates the channel count for the server, then asks the native layer for the
        /// server's HASP key info. The reply presumably comes back through ProcessSPKInfo. The
        /// channel count is applied to the UI only when the IP is the active server.
        /// </summary>
        internal void UpdateSystemConfig(string _serverIP, int _maxChannelSupport)
        {
            ServerInfoSupport svInfo = new ServerInfoSupport(_serverIP, _maxChannelSupport);
            // updatePal 0 means an existing entry for this IP gets only its nMaxChannelSupport
            // updated; its PAL flag and server type stay as they were.
            this.AddServerconfig( svInfo, 0);
            I3Wrapper.ParameterFromCSharp(CS_MSG.CS_G_SERVER_HASPKEY_INFO_REQ, null, 0); 
            if (_serverIP == this.activeServer)
            {
                if (this.InvokeRequired == true)
                {
                    if (this.UpdateSystemConfigDelegate != null)
                    {
                        // BeginInvoke queues UpdateSystem on the UI thread without waiting. A
                        // fresh args object carries the channel count, so it does not depend on
                        // later changes to the field.
                        this.BeginInvoke(this.UpdateSystemConfigDelegate, new object[] { this, new ThreadSystemConfigEventArgs(_maxChannelSupport) });
                    }
                }
                else
                {
                    this.UpdateSystem( this, new ThreadSystemConfigEventArgs(_maxChannelSupport) );
                }                        
            }
        }

        /// <summary>
        /// Offline search has no server to report a channel count, so a fixed count of 32 is
        /// assumed and pushed to the same search controls that UpdateSystem updates online.
        /// </summary>
        private void SetMaxChannelSupportForSearchOffline()
        {
            if ( this.usingSearchOffline == true )
            {
                m_nMaxChannelSupport = 32;
                
                // update title bar of display search
                this.displaySearch.UpdateDisplay(m_nMaxChannelSupport);

                // With the fixed count of 32 this test is false, so the else branch runs:
                // EnabledFromTo(8, 8, false) disables only the last layout button.
                if ( m_nMaxChannelSupport < 24 )
                {
                    this.buttonDisplayLayoutSearch.EnabledFromTo( 0, 6, true );
                }
                else
                {
                    this.buttonDisplayLayoutSearch.EnabledFromTo( 8, 8, false );
                }

                // update book mark form
                this.bookMarkForm.SetMaxChannelSupport( m_nMaxChannelSupport );

                // update time search
                int screenMax = this.displaySearch.GetMaxScreen(m_nMaxChannelSupport);
                // The time search gets the larger of the screen count and the channel count. For
                // example, if GetMaxScreen returns 36 for 32 channels, it is sized for 36 rows.
                this.timeSearch.UpdateTimeSearch((screenMax > m_nMaxChannelSupport) ? screenMax : m_nMaxChannelSupport);

                // update dump form
                this.dumpForm.UpdateDumpForm( m_nMaxChannelSupport );

            }
        }

		/// <summary>
		/// Adds the entry when no stored entry has the same serverIP; otherwise it merges just one
		/// field into the stored entry. With updatePal 0 that field is nMaxChannelSupport, with any
		/// other value it is isPAL. The rest of the passed object is dropped in the update case.
		/// The search is linear and stops at the first match, so at most one entry per IP is kept.
		/// </summary>
		public void AddServerconfig(ServerInfoSupport serverConfig, int updatePal)
		{
			bool serverConfigAddFlag = false;
			int serverConfigAddFlagIndex = -1;
            for (int i = 0; i < arrServerConfigs.Count; i++)
			{
				// CompareTo returning 0 is used as string equality. IPs written in different
				// forms, for example with leading zeros, count as different servers.
				if (((ServerInfoSupport)arrServerConfigs[i]).serverIP.CompareTo(serverConfig.serverIP) == 0)
				{
					serverConfigAddFlag = true;
					serverConfigAddFlagIndex = i;
					break;
				}		    
			}	  
			if (!serverConfigAddFlag) 
			{
				arrServerConfigs.Add(serverConfig);                
			}
			else
				{						
					if (updatePal == 0)
						((ServerInfoSupport)arrServerConfigs[serverConfigAddFlagIndex]).nMaxChannelSupport = serverConfig.nMaxChannelSupport;
					else 
						((ServerInfoSupport)arrServerConfigs[serverConfigAddFlagIndex]).isPAL = serverConfig.isPAL; 
				}
		}
      

		/// <summary>
		/// The new entry takes the current m_nMaxChannelSupport, which is only used if this IP was
		/// not stored yet; for a known IP only isPAL changes, because updatePal is 1. The UI is
		/// then switched to the new standard on the UI thread.
		/// </summary>
		public void UpdateAnalogVideoStandardMT(string _serverIP, bool isPal)
		{
			ServerInfoSupport svInfo = new ServerInfoSupport(_serverIP,m_nMaxChannelSupport, isPal);
			AddServerconfig(svInfo, 1);
            
			if (this.InvokeRequired == true)
			{
				if (this.UpdateVideoStandardDelegate != null)
				{
					this.BeginInvoke(this.UpdateVideoStandardDelegate, new object[]{isPal});				
				}
			}
			else
			{
				this.UpdateAnalogVideoStandard(isPal);
			}

		}

		/// <summary>
		/// Returns the pal_mode field as it stands.
		/// </summary>
		public bool IsPalMode()
		{
			return pal_mode;
		}
      

        /// <summary>
        /// Applies a PAL/NTSC switch: it sets the native standard, derives videoStandard and the
        /// display ratio, resizes both displays, and propagates the standard to every setup page.
        /// Overlays are rebuilt only where the standard changed, and only the overlay for the
        /// current work mode is restored.
        /// </summary>
        protected override void UpdateAnalogVideoStandard(bool isPal)
        {
            // Already PAL and asked for PAL means nothing to do. NTSC to NTSC is not
            // short-circuited, so it runs the whole update again.
            if (this.videoStandard == ANALOG_VIDEO_INPUT_STANDARD.PAL)
            {
                if (isPal == true)
                {
                    return;
                }
            }

            if (isPal == true)
            {
                this.SetAnalogVideoStandard( ANALOG_VIDEO_INPUT_STANDARD.PAL );
            }
            else
            {
                this.SetAnalogVideoStandard( ANALOG_VIDEO_INPUT_STANDARD.NTSC );
            }

            // videoStandard is taken from pal_mode, not from isPal, so it reflects whatever state
            // SetAnalogVideoStandard left in pal_mode.
            if (pal_mode == true)  // PAL MODE
            {
                this.videoStandard = ANALOG_VIDEO_INPUT_STANDARD.PAL;
            }
            else    // NTSC MODE
            {
                this.videoStandard = ANALOG_VIDEO_INPUT_STANDARD.NTSC;
            }

            if ( this.videoStandard == ANALOG_VIDEO_INPUT_STANDARD.NTSC )
            {
                this.displayRatio = DISPLAY_RATIO.RATIO_4_3;
            }
            else
            {
                this.displayRatio = DISPLAY_RATIO.RATIO_1_1_33;
            }

            // The displays are fixed to these widths and their heights come from the ratio. For
            // 4:3, 846 * 3 / 4 = 634.5, which truncates to 634, and 640 * 3 / 4 = 480. The
            // RATIO_1_1_33 case gives the same sizes.
            Size sizeLargeDisplay = new Size( 846, 670 );
            Size sizeSmallDisplay = new Size( 640, 480 );
            switch( displayRatio )
            {
                case DISPLAY_RATIO.RATIO_4_3: 
                    this.displayLive.Size = new Size( sizeLargeDisplay.Width, (int) ( ( (double) sizeLargeDisplay.Width ) * 3.0d/ 4.0d ) );
                    this.displaySearch.Size = new Size( sizeSmallDisplay.Width, (int) ( ( (double) sizeSmallDisplay.Width ) * 3.0d / 4.0d ) );
                    break;

                case DISPLAY_RATIO.RATIO_1_1_33:
                    this.displayLive.Size = new Size( sizeLargeDisplay.Width, (int) ( ( (double) sizeLargeDisplay.Width ) * 3.0d/ 4.0d ) );
                    this.displaySearch.Size = new Size( sizeSmallDisplay.Width, (int) ( ( (double) sizeSmallDisplay.Width ) * 3.0d / 4.0d ) );
                    break;

                case DISPLAY_RATIO.RATIO_16_9:
                    // For 16:9 only the live display changes shape: 846 * 2 / 3 = 564. The search
                    // display keeps its 4:3 size of 640 by 480.
                    this.displayLive.Size = new Size( sizeLargeDisplay.Width, (int) ( ( (double) sizeLargeDisplay.Width ) * 2.0d / 3.0d ) );
                    this.displaySearch.Size = new Size( sizeSmallDisplay.Width, (int) ( ( (double) sizeSmallDisplay.Width ) * 3.0d / 4.0d ) );
                    break;
            }

            this.videoSetup.VideoStandard = this.videoStandard;
            this.intelliGuard.VideoStandard = this.videoStandard;
            this.intelliZoneSetup.VideoStandard = this.videoStandard;            
            this.ipCameraSetup.VideoStandard = this.videoStandard;
            this.motionSetup.VideoStandard = this.videoStandard;
            this.recordingDisplaySetup.VideoStandard = this.videoStandard;
            this.rulerSetup.VideoStandard = this.videoStandard;
            this.textOverlaySetup.VideoStandard = this.videoStandard;
            this.mineNiaSetup.VideoStandard = this.videoStandard;
            this.dumpForm.VideoStandard = this.videoStandard;
            this.visionCountSetup.VideoStandard = this.videoStandard;            

            // These comparisons must run before the displays receive the new standard below.
            // Otherwise an overlay built for the old standard would never be destroyed.
            if ( this.displaySearch.VideoStandard != this.videoStandard )
            {
                this.displaySearch.OverlayDestroy();
            }

            if ( this.displayLive.VideoStandard != this.videoStandard )
            {
                this.displayLive.OverlayDestroy();                
            }

            // The ratio is set before the standard, so each display repaints with both values
            // already updated when Invalidate is called.
            this.displayLive.DisplayRatio = displayRatio;
            this.displaySearch.DisplayRatio = displayRatio;

            this.displayLive.VideoStandard = videoStandard;
            this.displayLive.Invalidate();

            this.displaySearch.VideoStandard = videoStandard;
            this.displaySearch.Invalidate();
            
            this.displayLive.Refresh();

            // dvrSystem is pushed to both displays here too, so a standard change leaves them in
            // sync with the current system object.
            this.displayLive.DvrSystem = this.dvrSystem;
            this.displaySearch.DvrSystem = this.dvrSystem;

            // Only the display visible in the current mode gets its overlay back. In SETUP mode
            // neither is restored here.
            if (this.workMode == WORK_MODE.LIVE)
            {
                this.displayLive.OverlayRestore();
            }
            else if (this.workMode == WORK_MODE.SEARCH)
            {
                this.displaySearch.OverlayRestore();
            }
            
        }

        /// <summary>
        /// Runs on the UI thread with a server's channel count. It resizes every per-channel setup
        /// page and search control to that count, resets a saved 64-view search layout for the
        /// active server, and enables only the layout buttons the count can fill.
        /// </summary>
        protected override void UpdateSystem(object sender, ThreadSystemConfigEventArgs e)
        {
            m_nMaxChannelSupport = e.nMaxChannelSupport;

            // The sensor count comes only from the event args, unlike the channel count, which is
            // also stored in m_nMaxChannelSupport for later reads such as GetNumberOfChannels.
            this.hardwareSetup.UpdateHardwareSetup(m_nMaxChannelSupport, e.nMaxSensorSupport);
            
            this.scheduleSetup.SetSupportedChannels(m_nMaxChannelSupport);
            this.textOverlaySetup.SetSupportedChannels(m_nMaxChannelSupport);
            this.eMapSetup.SetSupportedChannels(m_nMaxChannelSupport);
            this.userManagement.SetSupportedChannels(m_nMaxChannelSupport);
            this.ipCameraSetup.SetSupportedChannels(m_nMaxChannelSupport);
            this.communicationSetup.SetSupportedChannels(m_nMaxChannelSupport);

            // update title bar of display search
            this.displaySearch.UpdateDisplay(m_nMaxChannelSupport);

            // update book mark form
            this.bookMarkForm.SetMaxChannelSupport( m_nMaxChannelSupport );


            // reload view 32 channel
            if (this.serverSearchModeSettings.ContainsKey(this.activeServer))
            {
                SearchModeSettings ssms =
                        (SearchModeSettings)this.serverSearchModeSettings[this.activeServer];
                // Saved settings with 64 views are replaced by the display's defaults, and the
                // search display is updated for the new count. The settings object is changed in
                // place, so the stored dictionary entry sees the new views and screens.
                if (ssms.views.Length == 64)
                {

                    this.displaySearch.Views = Display.DefaultViews;
                    this.displaySearch.Screens = this.displaySearch.GetDefaultScreens();

                    this.displaySearch.UpdateDisplay(e.nMaxChannelSupport);

                    ssms.views = this.displaySearch.Views;
                    ssms.screens = this.displaySearch.Screens;
                    // The saved layout follows the screens: the smallest grid holding them all, not
                    // the THUMBNAIL_64 the settings were made with, whose cells past the screens
                    // have no screen to drop a camera on.
                    ssms.displayLayout = DISPLAY_LAYOUT.CHANNELS_4;
                    // The loop relies on DISPLAY_LAYOUT values being ordered by growing channel
                    // count from CHANNELS_4 upward, and on one of them holding at least
                    // screens.Length channels. If the defaults produce 4 screens or fewer,
                    // CHANNELS_4 is kept.
                    while (Display.GetNumbersOfChannelFromLayout(ssms.displayLayout) < ssms.screens.Length)
                        ssms.displayLayout++;
                }
            }			

            // update time search      
            int screenMax = this.displaySearch.GetMaxScreen(m_nMaxChannelSupport);
            // Same sizing rule as in offline search: the time search gets the larger of the screen
            // count and the channel count.
            this.timeSearch.UpdateTimeSearch((screenMax > m_nMaxChannelSupport) ? screenMax : m_nMaxChannelSupport);

            // update dump form
            this.dumpForm.UpdateDumpForm( m_nMaxChannelSupport );


            // Every button is enabled first, then the upper ones are disabled by tier, so a lower
            // count from a previous server never leaves extra buttons enabled. For example, a full
            // version with 20 channels falls in the under-24 tier and disables 6 through 8.
            this.buttonDisplayLayoutSearch.EnabledFromTo( 0, 8, true );
            // The lite version has only two tiers. From 16 channels up it always disables from 6,
            // however many channels the server reports.
            if ( isLiteVersion == true )
            {
                if ( m_nMaxChannelSupport < 16 )
                {
                    this.buttonDisplayLayoutSearch.EnabledFromTo( 4, 8, false );
                }
                else
                {
                    this.buttonDisplayLayoutSearch.EnabledFromTo( 6, 8, false );
                }
            }
            else
            {                
                if ( m_nMaxChannelSupport < 16 )
                {
                    this.buttonDisplayLayoutSearch.EnabledFromTo( 4, 8, false );
                }
                else if ( m_nMaxChannelSupport < 24 )
                {
                    this.buttonDisplayLayoutSearch.EnabledFromTo( 6, 8, false );
                }
                else if ( m_nMaxChannelSupport < 32 )
                {
                    this.buttonDisplayLayoutSearch.EnabledFromTo( 7, 8, false );
                }
                else
                {
                    this.buttonDisplayLayoutSearch.EnabledFromTo( 8, 8, false );
                }
            }


        }

        /// <summary>
        /// The server name arrives as a native sbyte array and is turned into a string on the
        /// calling thread. Only that string and the plain values cross to the UI thread.
        /// </summary>
        public void UpdateServerTypeInfoMT(CSServerTypeInfo csServerTypeInfo)
        {
            String serverName = StringUtils.CopySbyteArrayToString(csServerTypeInfo.server);
            if (this.InvokeRequired == true)
            {
                if (this.UpdateServerTypeInfoDelegate != null)
                {
                    this.BeginInvoke(this.UpdateServerTypeInfoDelegate, new object[] { serverName, (SERVER_TYPE)csServerTypeInfo.serverType, csServerTypeInfo.bDisplaySpotMonitor });
                }
            }
            else
            {
                this.UpdateServerTypeInfo(serverName, (SERVER_TYPE)csServerTypeInfo.serverType, csServerTypeInfo.bDisplaySpotMonitor);
            }
        }

        /// <summary>
        /// Merges the server type and spot monitor flag into the entry for this IP, with the same
        /// linear match as AddServerconfig. It creates the entry when none exists, reports the type
        /// through SetServerTypeInfo, and then hands the whole list to both displays.
        /// </summary>
        protected override void UpdateServerTypeInfo(String _serverIP, SERVER_TYPE _serverType, bool _bDisplaySpotMonitor)
        {
            ServerInfoSupport svInfo = new ServerInfoSupport(_serverIP, _serverType);
            bool serverConfigAddFlag = false;
            int serverConfigAddFlagIndex = -1;

            Console.WriteLine("Server IP {0} Server Type {1}", _serverIP, _serverType);

            for (int i = 0; i < arrServerConfigs.Count; i++)
            {
                if (((ServerInfoSupport)arrServerConfigs[i]).serverIP.CompareTo(svInfo.serverIP) == 0)
                {
                    serverConfigAddFlag = true;
                    serverConfigAddFlagIndex = i;
                    break;
                }
            }
            if (!serverConfigAddFlag)
            {
                arrServerConfigs.Add(svInfo);

                // svInfo was added to the list just above, so setting the flag now still changes
                // the stored entry; both objects are the same reference.
                svInfo.bDisplaySpotMonitor = _bDisplaySpotMonitor;

                this.SetServerTypeInfo(_serverIP, svInfo.serverType);
            }
            else
            {
                ((ServerInfoSupport)arrServerConfigs[serverConfigAddFlagIndex]).serverType = svInfo.serverType;
                ((ServerInfoSupport)arrServerConfigs[serverConfigAddFlagIndex]).bDisplaySpotMonitor = _bDisplaySpotMonitor;

                this.SetServerTypeInfo(_serverIP, svInfo.serverType);
            }

            // Both displays get the shared list itself, not a copy, so they see later changes to
            // its entries.
            this.displayLive.UpdateServerConfigInfo(this.arrServerConfigs);
            this.displaySearch.UpdateServerConfigInfo(this.arrServerConfigs);
        }


        /// <summary>
        /// Returns the first entry whose serverIP matches exactly, or null when the server has
        /// never reported. Callers must handle null.
        /// </summary>
        public ServerInfoSupport GetChannelSupport(String ip)
        {
            foreach (ServerInfoSupport ns in arrServerConfigs)
            {
                if (ns.serverIP.CompareTo(ip) == 0)
                {
                    return ns;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up the entry for activeServer on every read. It is null until the active server
        /// has sent a configuration or a type report.
        /// </summary>
        public ServerInfoSupport ActiveChannelSupport
        {
            get
            {
                return GetChannelSupport(this.activeServer);
            }
        }


        /// <summary>
        /// Marshals a HASP key report onto the UI thread without waiting. The event args are built
        /// from the native struct before marshalling.
        /// </summary>
        internal void ProcessSPKInfo(CSServerHaspKeyInfo spkInfo)
        {
            if (this.InvokeRequired)
            {
                if (UpdateFromSPKInfoDelegate != null)
                    this.BeginInvoke(this.UpdateFromSPKInfoDelegate,
                                        new object[] { this, new ThreadSPKInfoEventArgs(spkInfo) });
            }
            else
            {
                this.UpdateFromSPKInfo(this, new ThreadSPKInfoEventArgs(spkInfo));
            }
        }

        /// <summary>
        /// When sender is non-null, it stores the key's channel and feature counts against the
        /// reporting server. For the active server only, it also configures the setup pages and
        /// enables or disables their tabs, then reloads the hardware setup.
        /// </summary>
        protected override void UpdateFromSPKInfo(object sender, ThreadSPKInfoEventArgs e)
        {
            
            if (sender != null)
            {
                CSHaspKey spk = new CSHaspKey();
                spk.pac_id       = e.numPACChannel;
                spk.video_fps_id = e.numFPS;   // NOTE: 30FPS or 120FPS alias 120FPS or 480FPS
                spk.audio_id     = e.numAudioChannel;
                spk.ip_camera_id = e.numIPCamera;

                spk.nVLsNumber   = e.numVLsChannel;
                spk.nVCsNumber   = e.numVCsChannel;
                spk.nVLNumber    = e.numVLChannel;
                spk.nVCNumber    = e.numVCChannel;
                spk.nLPRNumber    = e.numLPRChannel;

                ServerInfoSupport svInfo = new ServerInfoSupport(e.serverIP, spk);
                this.AddServerHaspKeyInfo( svInfo );
            }
            

                // This block runs whatever sender is, but only for the active server's report;
                // reports from other servers are just stored.
                if (this.activeServer.CompareTo(e.serverIP) == 0)
                {
                    // Integer division by 30 turns the frame rate into a count. For example, 120
                    // gives 4 and 30 gives 1, while values under 30 give 0.
                    this.recordingDisplaySetup.SetKODICOMChip(e.numFPS / 30);
                    this.ipCameraSetup.IPCameraCount = e.numIPCamera;
                    this.textOverlaySetup.SetNumPACChannelFromSPK( e.numPACChannel );
                    this.hardwareSetup.SetNumberOfAudioInputFromSPK(e.numAudioChannel);

                    this.mineNiaSetup.CustomizeSupportedChannels = e.numVLsChannel;
                    this.visionCountSetup.CustomizeSupportedChannels = e.numVCsChannel;

                    // Each optional feature tab is enabled exactly when the key grants at least
                    // one channel or camera for it, so a count of 0 locks the page.
                    if (e.numIPCamera == 0)
                        this.tabPageSetupIPCamera.Enabled = false;
                    else
                        this.tabPageSetupIPCamera.Enabled = true;

                    if (e.numVLsChannel == 0)
                        this.tabPageSetupMineNia.Enabled = false;
                    else
                        this.tabPageSetupMineNia.Enabled = true;

                    if (e.numVCsChannel == 0)
                        this.tabPageSetupVisionCount.Enabled = false;
                    else
                        this.tabPageSetupVisionCount.Enabled = true;

                    if (e.numPACChannel == 0)
                        this.tabPageSetupTextOverlay.Enabled = false;
                    else
                        this.tabPageSetupTextOverlay.Enabled = true;

                    // The hardware page is reloaded last, after the audio input count from the key
                    // has been set, so the reload uses it.
                    this.buttonHardwareSetupReload_Click(this.buttonHardwareSetupReload, System.EventArgs.Empty);
                }
        }

        /// <summary>
        /// Returns the last stored channel count: the active server's when online, 32 in offline
        /// search, 0 or the field's previous value before any report.
        /// </summary>
        public int GetNumberOfChannels()
        {
            int numChannels = this.m_nMaxChannelSupport;
            return numChannels;
        }

        /// <summary>
        /// The list is stored in the shared vctEnabledChannel field before marshalling, because
        /// OnSetEnabledChannel reads that field, not its own list parameter. A later call can
        /// replace the list before a queued update has run.
        /// </summary>
        public void SetEnabledChannelMT(String servername, ArrayList _vctEnabledChannel)
        {
           vctEnabledChannel = _vctEnabledChannel;

            if (this.InvokeRequired == true)
            {
                if( this.SetMainFormDelegate != null)
                {               
                    this.BeginInvoke(this.SetMainFormDelegate, 
                        new object[]{this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_ENABLED_CHANNEL, servername)});
                }
            }
            else
            {
                this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_ENABLED_CHANNEL, servername));
            }
        }

        /// <summary>
        /// When either display shows one channel full size from this server, and that channel is no
        /// longer in the enabled list, the display falls back to its previous layout. Layouts other
        /// than single full-size are left alone.
        /// </summary>
        public void OnSetEnabledChannel(String servername, ArrayList _vctEnabledChannel)
        {

         // The live display identifies its full-screen channel by ChannelAttr.Index, while the
         // search display below uses FullScreenViewIndex.
         if (this.displayLive.DisplayLayout == DISPLAY_LAYOUT.DISPLAY_SINGLE_FULLSIZE &&
                String.Compare(this.displayLive.FullScreenView.ChannelAttr.Server, servername) == 0)
            {
                bool exitFlag = true;

                foreach (int solCh in vctEnabledChannel)
                {
                    if (solCh == this.displayLive.FullScreenView.ChannelAttr.Index)
                    {
                        exitFlag = false;
                        break;
                    }
                }

                if (exitFlag == true)
                {
                    this.displayLive.DisplayLayout = this.displayLive.DisplayLayoutOld;
                }
            
            }

            if (this.displaySearch.DisplayLayout == DISPLAY_LAYOUT.DISPLAY_SINGLE_FULLSIZE &&
                String.Compare(this.displaySearch.FullScreenView.ChannelAttr.Server, servername) == 0)
            {

                bool exitFlag = false;

                exitFlag = true;
                foreach (int solCh in vctEnabledChannel)
                {
                    if (solCh == this.displaySearch.FullScreenViewIndex)
                    {
                        exitFlag = false;
                        break;
                    }
                }

                if (exitFlag == true)
                {
                    // A running smart search on the vanished channel is stopped, and its form and
                    // search modes are turned off, before the layout changes back, so the search
                    // does not continue on a view that no longer shows.
                    if (this.smartSearch.IsSearching == true)
                    {
                        this.smartSearch.Stop = true;
                        this.smartSearch_SmartSearchChanged(this,
                            new SmartSearchChangedEventArgs(SMART_SEARCH_CHANGE_ACTION.STOP_SMART_SEARCH) );                        

                        this.frmSmartSearch.Visible = false;
                        this.displaySearch.SmartSearchEnabled = false;

                        this.displaySearch.IsObjectSearch = false;
                    }

                    this.displaySearch.DisplayLayout = this.displaySearch.DisplayLayoutOld;
                }
            }
        }

        private void OnReloadMotionSetupPageHandler(object sender)
        {
            // Reloads only if enabled channels changed. The user-management reload
            // (OnReloadUMSetupPageHandler) has no such check.
            if (this.bEnabledChannelChanged)
            {
                this.buttonMotionSetupReload_Click(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Invoke blocks the calling thread until the motion page reload check has run on the UI
        /// thread. The calling thread must not hold anything the UI thread needs, or both wait
        /// forever.
        /// </summary>
        public void RequestReloadMotionSetupPage()
        {
            if (this.InvokeRequired)
            {
                if (this.ReloadMotionSetupPageHandler != null)
                {
                    this.Invoke(this.ReloadMotionSetupPageHandler, new object[] { this });
                }
            }
            else
            {
                this.OnReloadMotionSetupPageHandler(this);
            }
        }


        /// <summary>
        /// Reloads the IntelliZone setup page only when bEnabledChannelChanged is set; otherwise
        /// the page keeps its current contents.
        /// </summary>
        private void OnReloadIZSetupPageHandler(object sender)
        {
            if (this.bEnabledChannelChanged)
            {
                this.buttonIntelliZoneSetupReload_Click(this, System.EventArgs.Empty);
            }
        }

        public void RequestReloadIZSetupPage()
        {
            if (this.InvokeRequired)
            {
                if (this.ReloadIZSetupPageHandler != null)
                {
                    this.Invoke(this.ReloadIZSetupPageHandler, new object[] { this });
                }
            }
            else
            {
                this.OnReloadIZSetupPageHandler(this);
            }
        }

        /// <summary>
        /// Reloads the e-map setup page only when the enabled channels changed, like the motion and
        /// IntelliZone handlers.
        /// </summary>
        public void OnReloadEmapSetupPageHandler(object sender)
        {
            if (this.bEnabledChannelChanged)
            {
                this.buttonEMapSetupReload_Click(this, System.EventArgs.Empty);
            }
        }

        public void RequestReloadEmapSetupPage()
        {
            if (this.InvokeRequired)
            {
                if (this.ReloadEmapSetupPageHandler != null)
                {
                    this.Invoke(this.ReloadEmapSetupPageHandler, new object[] { this });
                }
            }
            else
            {
                this.OnReloadEmapSetupPageHandler(this);
            }
        }

        private void OnReloadUMSetupPageHandler(object sender)
        {
            this.buttonUserManagementSetupReload_Click(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Blocks the calling thread until the user management page has reloaded on the UI thread.
        /// The reload runs every time, whatever bEnabledChannelChanged is.
        /// </summary>
        public void RequestReloadUMSetupPage()
        {
            if (this.InvokeRequired)
            {
                if (this.ReloadUMSetupPageHandler != null)
                {
                    this.Invoke(this.ReloadUMSetupPageHandler, new object[] { this });
                }
            }
            else
            {
                this.OnReloadUMSetupPageHandler(this);
            }
        }

        private void OnActivePTZPanelHandler(object sender, bool bActive)
        {
            this.outlookTitlebarWorkMode.ActivePTZPanel(bActive);            
        }

        /// <summary>
        /// Shows or hides the PTZ panel in the work mode title bar, marshalled with a blocking
        /// Invoke when called off the UI thread.
        /// </summary>
        public void RequestActivePTZPanel(bool bActive)
        {
            if (this.InvokeRequired)
            {
                if (this.ActivePTZPanelHandler != null)
                {
                    this.Invoke(this.ActivePTZPanelHandler, new object[] { this, bActive });
                }
            }
            else
            {
                this.ActivePTZPanelHandler(this, bActive);
            }
		}


		/// <summary>
		/// Simple mode wins if both menu items are checked. NONE is returned when neither is.
		/// </summary>
		VIEWING_MODE GetSimpleAdvanceTreeMode()
		{
			if ( this.menuItemSimpleMode.Checked )
			{
				return VIEWING_MODE.SIMPLE;
			}

			if ( this.menuItemTreeMode.Checked )
			{
				return VIEWING_MODE.TREE;
			}

			return VIEWING_MODE.NONE;
		}        

        /// <summary>
        /// The old preset and tour data for the server is destroyed before the native layer is told
        /// the enabled cameras changed. Any data that comes back afterwards therefore starts from
        /// an empty set for that server.
        /// </summary>
        private void OnLoadPTZChannelsInforToVctHolderAllCam(object sender, String strServerIP)
        {
            // remove all glib memory allocated for preset ID and sub tour for PTZ control

            this.DestroyAllSubPreset(strServerIP);
            this.DestroyAllSubTour(strServerIP);

            CPPWrapper.CSPTZ_CommonMsg csPTZCommonMsg = new CSPTZ_CommonMsg();
            csPTZCommonMsg.Init();
            // The server name is copied into the message's fixed sbyte buffer after Init, so it is
            // not cleared again before sending.
            StringUtils.CopyStringToSbyteArray(strServerIP, csPTZCommonMsg.server_name);
            CPPWrapper.I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.CS_ENABLED_CAMERAS_MODIFIED_REQ, csPTZCommonMsg, 0); 
        }

        /// <summary>
        /// Unlike most Request* methods, this one checks the handler for null before testing
        /// InvokeRequired, so a null handler is skipped on the UI thread too.
        /// </summary>
        public void RequestLoadPTZChannelsInforToVctHolderAllCam(String strServerIP)
        {
            if (this.LoadPTZChannelsInforToVctHolderAllCamHandler != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(this.LoadPTZChannelsInforToVctHolderAllCamHandler, new object[] { this, strServerIP });
                }
                else
                {
                    this.LoadPTZChannelsInforToVctHolderAllCamHandler(this, strServerIP);
                }
            }
        }

        /// <summary>
        /// Forwards the PT indicator state for one channel of a server to the live display.
        /// </summary>
        private void OnUpdatePTIndicatorHandler(object sender, String strServerIP, int nChannel, bool bShow, bool bRefresh)
        {
            this.displayLive.UpdateChannelParams(strServerIP, nChannel, bShow, bRefresh);            
        }

        /// <summary>
        /// Blocking, null-checked marshalling of the PT indicator update to the live display on the
        /// UI thread.
        /// </summary>
        public void RequestUpdatePTIndicatorState(String strServerIP, int nChannel, bool bShow, bool bRefresh)
        {
            if (this.UpdatePTIndicatorHandler != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(this.UpdatePTIndicatorHandler, 
                        new object[] { this, strServerIP, nChannel, bShow, bRefresh });
                }
                else
                {
                    this.UpdatePTIndicatorHandler(this, strServerIP, nChannel, bShow, bRefresh);
                }
            }            
        }

        /// <summary>
        /// Forwards the IntelliZone indicator state for one channel of a server to the live
        /// display.
        /// </summary>
        private void OnUpdateIZIndicatorHandler(
            object sender, String strServerIP, int nChannel, bool bShow, bool bRefresh)
        {
            this.displayLive.UpdateIZChannelParams(strServerIP, nChannel, bShow, bRefresh);
        }

        /// <summary>
        /// Same blocking pattern for the IntelliZone indicator: skipped when the handler is null,
        /// run directly on the UI thread, or through Invoke from other threads.
        /// </summary>
        public void RequestUpdateIZIndicatorState(
                String strServerIP, int nChannel, bool bShow, bool bRefresh)
        {
            if (this.UpdateIZIndicatorHandler != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(this.UpdateIZIndicatorHandler,
                        new object[] { this, strServerIP, nChannel, bShow, bRefresh });
                }
                else
                {
                    this.UpdateIZIndicatorHandler(this, strServerIP, nChannel, bShow, bRefresh);
                }
            }
        }

        /// <summary>
        /// Forwards the pan/tilt indicator state for one channel of a server to the live display.
        /// </summary>
        private void OnUpdatePanTiltIndicatorHandler(object sender, String strServerIP, int nChannel, bool bShow, bool bRefresh)
        {
            this.displayLive.UpdatePanTiltChannelParams(strServerIP, nChannel, bShow, bRefresh);
        }

        public void RequestUpdatePanTiltIndicatorState(String strServerIP, int nChannel, bool bShow, bool bRefresh)
        {
            if (this.UpdatePanTiltIndicatorHandler != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(this.UpdatePanTiltIndicatorHandler,
                        new object[] { this, strServerIP, nChannel, bShow, bRefresh });
                }
                else
                {
                    this.UpdatePanTiltIndicatorHandler(this, strServerIP, nChannel, bShow, bRefresh);
                }
            }
        }

        /// <summary>
        /// Refreshes the display through a blocking Invoke when called off the UI thread. The
        /// handler is skipped when it is null.
        /// </summary>
        public void RequestRefreshDisplay(String strServerIP)
        {
            if (this.RefreshDisplayHandler != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(this.RefreshDisplayHandler,
                        new object[] { this, strServerIP });
                }
                else
                {
                    this.RefreshDisplayHandler(this, strServerIP);
                }
            }
        } 
       

        /// <summary>
        /// The server name is not used here; the whole live display is refreshed.
        /// </summary>
        private void OnRefreshDisplayHandler(object sender, String strServerIP)
        {
            this.displayLive.RefreshDisplay();
        }

		/// <summary>
		/// Unloads every sub-window registered for this owner and drops it from vctSubWindow. It
		/// loops over a clone so that removing from the real list does not shift the indices still
		/// to be visited. With an empty list it returns at once.
		/// </summary>
		public void DestroyAllSubWindow(String strOwner)
		{
			if (vctSubWindow.Count == 0)
			{
				return;
			}

			System.Collections.ArrayList vctClone = (System.Collections.ArrayList) vctSubWindow.Clone(); 
			for (int i = 0; i < vctClone.Count; i ++)
			{
				// Owners are matched by string equality, so only windows registered with exactly
				// this owner string are closed.
				if (((SubWindowObject) vctClone[i]).strOwner == strOwner)
				{                    
                    // A window with a title is unloaded by its trimmed title and type. One without
                    // a title is unloaded through an ExtApplication built with no identifiers at
                    // all.
                    if (((SubWindowObject)vctClone[i]).strTitle != null)
                    {
                        ExtApplication extApp = new ExtApplication(null, null, ((SubWindowObject)vctClone[i]).strTitle.Trim(),
                                                            ((SubWindowObject)vctClone[i]).nType);

                        extApp.UnloadApplication();
                    }
                    else
                    {
                        ExtApplication extApp = new ExtApplication(null, null, null);
                        extApp.UnloadApplication();
                    }

					vctSubWindow.Remove(vctClone[i]);
				}
			}
		}

        /// <summary>
        /// Closes every active dialog through a fresh ExtApplication. No owner or window is passed,
        /// so the choice of dialogs is left to ExtApplication.
        /// </summary>
        private void DestroyAllActiveDialogs()
        {
            ExtApplication extApp = new ExtApplication();
            extApp.CloseActiveDialogs();
        }

        /// <summary>
        /// Releases PTZ control only when the active PTZ object belongs to this owner. It closes
        /// the PT manager dialog first when it is open, then sends a stop for the active channel.
        /// </summary>
        private void DestroyAllActivePTZChannel(String strOwner)
        {
            if (this.activePTZObject != null &&
                  String.Compare(activePTZObject.strOwner, strOwner) == 0)
            {
                if (outlookTitlebarWorkMode.PTZControlPanel.frmPTManager.Visible == true)
                {
                    outlookTitlebarWorkMode.PTZControlPanel.frmPTManager.CloseDialog();
                }

                CSPTZ_CommonMsg releasePTZ = new CSPTZ_CommonMsg();
                releasePTZ.Init();
                releasePTZ.channel_id = this.activePTZObject.nChannel;
                // A normal PTZ channel takes precedence over an IntelliZone one. When neither
                // index is 0 or above, bIntelliZoneMode keeps the value Init gave it.
                if (this.nCurrentPtzChannel >= 0)
                {
                    releasePTZ.bIntelliZoneMode = false;
                }
                else if (this.nCurrentIZPtzChannel >= 0)
                {
                    releasePTZ.bIntelliZoneMode = true;
                }

                ResponseStopPTZ(releasePTZ);
            }
        }


    }

}
