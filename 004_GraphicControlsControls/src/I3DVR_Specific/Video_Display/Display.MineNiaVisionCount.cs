/*
 * Keeps per-server MineNia and VisionCount data for the Display control and draws the MineNia
 * overlays onto its screens. Detection info and configuration setups are stored in hashtables
 * keyed by server IP. Screens showing a server's channel are found through GetScreenNumber, and
 * their bVLDetection, bSupportSOLBENEX, bVSCDetection and bSupportVSC flags are raised or cleared
 * there. Detection setters keep fixed-size slot lists (four for MineNia, sixteen for VisionCount)
 * in which nChannelID -1 marks a free slot. Configuration setters first clear the server's flags
 * and then set them from the new setup. Draw helpers optionally map video coordinates through
 * digital zoom, then scale and offset them into the screen's background rectangle.
 */
using System;
using System.Collections;
using System.Drawing ;
using System.Windows.Forms ;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup;
using GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	#region Declare Class Display
	public partial class Display : ParentUserControl, GlobalizationInterface
	{
        #region Public Methods
        // functions for MineNia
        public void SetMineNiaDetectionInfo(string serverip, int _channel, CPPWrapper.CSVLGObjectDetectionInfo solbenexDetectionInfo)
        {
            // Off the UI thread, the arguments are passed to SetSOLBENEXDetectionInfoDelegate with
            // Invoke, which blocks until the delegate has run on the control's thread. If the
            // delegate is null, the update is dropped.
            if (InvokeRequired)
            {
                if (SetSOLBENEXDetectionInfoDelegate != null)
                    Invoke(SetSOLBENEXDetectionInfoDelegate, new object[] { serverip, _channel, solbenexDetectionInfo });
            }
            else
            {
                // The Hashtable indexer returns null for an unknown server. A known server maps to
                // an ArrayList of CSVLGObjectDetectionInfo slots.
                ArrayList solbenexDetectionArray = (ArrayList)hashSOLBENEXDetectionInfo[serverip];
                // For an existing list, the code first looks for a slot that already holds this
                // channel and otherwise claims the first free slot.
                if (solbenexDetectionArray != null && solbenexDetectionArray.Count > 0)
                {
                    bool bSame = false;
                    // Indexes 0 to 3 are read directly, relying on the list having been built with
                    // exactly four entries in the branch below.
                    for (int i = 0; i < 4; ++i)
                    {
                        // Matching uses the _channel argument, but the slot's nChannelID is then
                        // overwritten with the one inside the info object, so the two should
                        // agree.
                        if (((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).nChannelID == _channel)
                        {
                            ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).area = solbenexDetectionInfo.area;
                            ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).gate = solbenexDetectionInfo.gate;
                            ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).cross = solbenexDetectionInfo.cross;
                            ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).idle = solbenexDetectionInfo.idle;
                            ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).miss = solbenexDetectionInfo.miss;
                            ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).stop = solbenexDetectionInfo.stop;
                            ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).direct = solbenexDetectionInfo.direct;
                            ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).nChannelID = solbenexDetectionInfo.nChannelID;

                            // A screen index of -1 means no screen shows this server and channel,
                            // and then no flag is touched.
                            int screenNumber = GetScreenNumber(serverip, _channel);
                            if (screenNumber != -1)
                            {
                                if (!bVLDetection[screenNumber])
                                    bVLDetection[screenNumber] = true;
                            }

                            // bSame keeps the free-slot pass below from writing the same data a
                            // second time.
                            bSame = true;
                            break;
                        }
                    }

                    // Example: slots hold channels [1, 3, -1, -1] and channel 5 arrives, so slot 2
                    // receives it. If all four slots hold other channels, the update is discarded
                    // and no flag is set.
                    if (!bSame)
                    {
                        for (int i = 0; i < 4; ++i)
                        {
                            if (((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).nChannelID == -1)
                            {
                                ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).area = solbenexDetectionInfo.area;
                                ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).gate = solbenexDetectionInfo.gate;
                                ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).cross = solbenexDetectionInfo.cross;
                                ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).idle = solbenexDetectionInfo.idle;
                                ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).miss = solbenexDetectionInfo.miss;
                                ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).stop = solbenexDetectionInfo.stop;
                                ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).direct = solbenexDetectionInfo.direct;
                                ((CSVLGObjectDetectionInfo)solbenexDetectionArray[i]).nChannelID = solbenexDetectionInfo.nChannelID;

                                int screenNumber = GetScreenNumber(serverip, _channel);
                                if (screenNumber != -1)
                                {
                                    if (!bVLDetection[screenNumber])
                                        bVLDetection[screenNumber] = true;
                                }

                                break;
                            }
                        }
                    }
                }
                else
                {
                    // For the first info from a server, four slots are built and the data goes
                    // into slot 0. A first call for channel 2 yields [2, -1, -1, -1].
                    bool bFirst = true;
                    solbenexDetectionArray = new ArrayList();
                    for (int i = 0; i < 4; ++i)
                    {
                        CSVLGObjectDetectionInfo curDetectInfo = new CSVLGObjectDetectionInfo();
                        // -1 is the free marker that the lookup loops above test for.
                        curDetectInfo.nChannelID = -1;
                        if (bFirst)
                        {
                            curDetectInfo.area = solbenexDetectionInfo.area;
                            curDetectInfo.gate = solbenexDetectionInfo.gate;
                            curDetectInfo.cross = solbenexDetectionInfo.cross;
                            curDetectInfo.idle = solbenexDetectionInfo.idle;
                            curDetectInfo.miss = solbenexDetectionInfo.miss;
                            curDetectInfo.stop = solbenexDetectionInfo.stop;
                            curDetectInfo.direct = solbenexDetectionInfo.direct;
                            curDetectInfo.nChannelID = solbenexDetectionInfo.nChannelID;
                            bFirst = false;

                            // This branch takes the channel from the info object, not from the
                            // _channel argument.
                            int screenNumber = GetScreenNumber(serverip, solbenexDetectionInfo.nChannelID);
                            if (screenNumber != -1)
                            {
                                if (!bVLDetection[screenNumber])
                                    bVLDetection[screenNumber] = true;
                            }
                        }
                        solbenexDetectionArray.Add(curDetectInfo);
                    }
                    // Storing the list here sends later calls for this server through the update
                    // path above.
                    hashSOLBENEXDetectionInfo.Add(serverip, solbenexDetectionArray);
                }
            }
		}

        /// <summary>
        /// Replaces the MineNia setup for one server. It then rebuilds that server's support and
        /// detection flags and frees detection slots whose channel is no longer configured.
        /// </summary>
        public void SetMineNiaConfigurationSetup(string serverip, ArrayList _solbenexConfigurationSetup)
        {
            // Same Invoke marshalling as SetMineNiaDetectionInfo, through
            // SetSOLBENEXConfigurationSetupDelegate.
            if (InvokeRequired)
            {
                if (SetSOLBENEXConfigurationSetupDelegate != null)
                    Invoke(SetSOLBENEXConfigurationSetupDelegate, new object[] { serverip, _solbenexConfigurationSetup });
            }
            else
            {
                // Maps a server IP to an ArrayList of SOLBENEXConfigurationChannelSetup entries.
                ArrayList solbenexConfigArray = (ArrayList)hasSOLBENEXConfigurationSetup[serverip];
                if (solbenexConfigArray != null)
                {
                    // Remove comes before Add because Hashtable.Add throws on a duplicate key. A
                    // known server stores the caller's list object itself.
                    hasSOLBENEXConfigurationSetup.Remove(serverip);
                    hasSOLBENEXConfigurationSetup.Add(serverip, _solbenexConfigurationSetup);
                }
                else
                {
                    solbenexConfigArray = new ArrayList();
                    // A new server gets a shallow ArrayList.Clone, so the element objects are
                    // still shared with the caller. The empty list created just above is
                    // discarded.
                    solbenexConfigArray = (ArrayList)_solbenexConfigurationSetup.Clone();
                    hasSOLBENEXConfigurationSetup.Add(serverip, solbenexConfigArray);
                }

                // Flags are cleared before the loop below so that screens whose channel left the
                // setup lose MineNia support. Only channels present in the new setup are then
                // marked.
                ResetMineNiaSupport(serverip);
                ResetMineNiaDetectionFlags(serverip);

                // set SOLBENEX support and SOLBENEX detection flags
                if (_solbenexConfigurationSetup.Count > 0)
                {
                    int nSizeOfSOLBENEXSetup = _solbenexConfigurationSetup.Count;
                    for (int i = 0; i < nSizeOfSOLBENEXSetup; i++)
                    {
                        // Every configured channel that maps to a screen turns on bSupportSOLBENEX
                        // for that screen.
                        int screenNumber = GetScreenNumber(serverip, ((SOLBENEXConfigurationChannelSetup)_solbenexConfigurationSetup[i]).nChannel);
                        if (screenNumber != -1)
                            bSupportSOLBENEX[screenNumber] = true;
                    }

                    // update gates info
                    ArrayList alDetectionInfo = (ArrayList)hashSOLBENEXDetectionInfo[serverip];
                    // Reconciles stored detection slots with the new setup. Example: slots [1, 3,
                    // -1, -1] with setup channels {1} keep slot 0, free slot 1, and leave slots 2
                    // and 3 at -1.
                    if (alDetectionInfo != null && alDetectionInfo.Count > 0)
                    {
                        for (int i = 0; i < alDetectionInfo.Count; i++)
                        {
                            // bIsExisted starts true and becomes false on a match, so a true value
                            // after the inner loop means the slot's channel is not in the setup.
                            bool bIsExisted = true;
                            for (int j = 0; j < nSizeOfSOLBENEXSetup; j++)
                            {
                                SOLBENEXConfigurationChannelSetup curVLGS = (SOLBENEXConfigurationChannelSetup)_solbenexConfigurationSetup[j];
                                // The same slot object is fetched on each pass of the inner loop,
                                // and only its channel is compared.
                                CSVLGObjectDetectionInfo curODI = (CSVLGObjectDetectionInfo)alDetectionInfo[i];
                                int nChannel = curVLGS.nChannel;
                                if (curODI.nChannelID == nChannel)
                                {
                                    bIsExisted = false;
                                    // With no pass-through tracker, the three gate rectangles are
                                    // zeroed. DrawSOLBENEXDetectionGateCount skips any rectangle with a
                                    // coordinate of zero or less, so no stale counts are drawn.
                                    if (curVLGS.vctPassThroughTracker.Count == 0)
                                    {
                                        // Each of the three gates has its rectangle set to all
                                        // zeros. This assumes the gate array has at least three
                                        // entries.
                                        for (int gateNum = 0; gateNum < 3; gateNum++)
                                        {
                                            // Clear all the gates
                                            curODI.gate[gateNum].areaInfo.areaRect.left = 0;
                                            curODI.gate[gateNum].areaInfo.areaRect.right = 0;
                                            curODI.gate[gateNum].areaInfo.areaRect.bottom = 0;
                                            curODI.gate[gateNum].areaInfo.areaRect.top = 0;
                                        }
                                    }

                                    // The first setup entry with a matching channel decides what
                                    // happens to this slot.
                                    break;
                                }
                            }

                            if (bIsExisted)
                            {
                                ((CSVLGObjectDetectionInfo)alDetectionInfo[i]).nChannelID = -1;
                            }
                        }
                    }
                }
                else
                {
                    // An empty setup frees every detection slot for this server. Other slot fields
                    // keep their old values until a later detection call overwrites them.
                    ArrayList alDetectionInfo = (ArrayList)hashSOLBENEXDetectionInfo[serverip];
                    if (alDetectionInfo != null && alDetectionInfo.Count > 0)
                    {
                        int nCount = alDetectionInfo.Count;
                        for (int i = 0; i < nCount; i++)
                        {
                            ((CSVLGObjectDetectionInfo)alDetectionInfo[i]).nChannelID = -1;
                        }
                    }
                }

                // Invalidate(false) asks for a repaint of this control only, not its child
                // controls, so the new flags take effect on the next paint.
                this.Invalidate(false);
            }
		}

		// functions for visioncount
		private void ResetVisionCountSupport(string serverip)
		{
			// On the server side every screen's flag is cleared, whatever the server. Otherwise
			// only screens bound to a view (ViewNumber not -1) whose channel's Server equals
			// serverip are cleared, using a case-sensitive String.Compare.
			for(int i = 0; i < screens.Length; i ++)
			{
				if (onServerSide)
				{
					bSupportVSC[i] = false;
				}
				else
				{
                    if(screens[i].ViewNumber != -1 && String.Compare((views[screens[i].ViewNumber].ChannelAttr).Server , serverip)==0)
						bSupportVSC[i] = false;
				}
			}
		}

		private void ResetVisionCountDetectionFlags(string serverip)
		{
			// Selects screens the same way as ResetVisionCountSupport but clears bVSCDetection.
			for(int i = 0; i < screens.Length; i ++)
			{
				if (onServerSide)
				{
					bVSCDetection[i] = false;
				}
				else
				{
					if(screens[i].ViewNumber != -1 && String.Compare((views[screens[i].ViewNumber].ChannelAttr).Server , serverip)==0)
						bVSCDetection[i] = false;
				}
			}
		}

		/// <summary>
		/// Removing the list makes the next SetVisionCountDetectionInfo call for this server
		/// rebuild sixteen fresh slots.
		/// </summary>
		private void ResetVisionCountDetectionInfo(string serverip)
		{
			if (hashVSCDetectionInfo[serverip] != null)
				hashVSCDetectionInfo.Remove(serverip);
		}

		/// <summary>
		/// With the entry gone, the next SetVisionCountConfigurationSetup call takes the new-server
		/// path and stores a clone.
		/// </summary>
		private	void ResetVisionCountConfigurationSetup(string serverip)
		{
			if (hashVSCConfigurationSetup[serverip] != null)
				hashVSCConfigurationSetup.Remove(serverip);
		}

		/// <summary>
		/// The four steps write separate state (two flag arrays and two hashtables), so their order
		/// does not change the result.
		/// </summary>
		public void ResetVisionCountInfo(string serverip)
		{
			ResetVisionCountSupport(serverip);
			ResetVisionCountDetectionFlags(serverip);
			ResetVisionCountDetectionInfo(serverip);
			ResetVisionCountConfigurationSetup(serverip);
		}

		/// <summary>
		/// Same slot scheme as the MineNia version, but with sixteen slots per server.
		/// </summary>
		public void SetVisionCountDetectionInfo(string serverip, int _channel, CPPWrapper.CSVSCObjectDetectionInfo vscObjectDetectionInfo)
		{

            // Same Invoke marshalling as the MineNia setters, through SetVSCDetectionInfoDelegate.
            if (InvokeRequired)
            {
                if (SetVSCDetectionInfoDelegate != null)
                    Invoke(SetVSCDetectionInfoDelegate, new object[] { serverip, _channel, vscObjectDetectionInfo });
            }
            else
            {
                // Only nChannelID and detectResult are copied into a slot here.
                ArrayList vscDetectionArray = (ArrayList)hashVSCDetectionInfo[serverip];
                if (vscDetectionArray != null && vscDetectionArray.Count > 0)
                {
                    bool bSame = false;
                    // Indexes 0 to 15 are read directly, relying on the sixteen-entry list built
                    // below.
                    for (int i = 0; i < 16; ++i)
                    {
                        if (((CSVSCObjectDetectionInfo)vscDetectionArray[i]).nChannelID == _channel)
                        {
                            ((CSVSCObjectDetectionInfo)vscDetectionArray[i]).nChannelID = vscObjectDetectionInfo.nChannelID;
                            ((CSVSCObjectDetectionInfo)vscDetectionArray[i]).detectResult = vscObjectDetectionInfo.detectResult;

                            int screenNumber = GetScreenNumber(serverip, _channel);
                            if (screenNumber != -1)
                            {
                                if (!bVSCDetection[screenNumber])
                                    bVSCDetection[screenNumber] = true;
                            }

                            bSame = true;
                            break;
                        }
                    }

                    // If all sixteen slots hold other channels, the update is dropped and no flag
                    // is set.
                    if (!bSame)
                    {
                        for (int i = 0; i < 16; ++i)
                        {
                            if (((CSVSCObjectDetectionInfo)vscDetectionArray[i]).nChannelID == -1)
                            {
                                ((CSVSCObjectDetectionInfo)vscDetectionArray[i]).nChannelID = vscObjectDetectionInfo.nChannelID;
                                ((CSVSCObjectDetectionInfo)vscDetectionArray[i]).detectResult = vscObjectDetectionInfo.detectResult;

                                int screenNumber = GetScreenNumber(serverip, _channel);
                                if (screenNumber != -1)
                                {
                                    if (!bVSCDetection[screenNumber])
                                        bVSCDetection[screenNumber] = true;
                                }

                                break;
                            }
                        }
                    }
                }
                else
                {
                    // A first call for channel 5 yields slot 0 holding channel 5 and fifteen slots
                    // at -1.
                    bool bFirst = true;
                    vscDetectionArray = new ArrayList();
                    for (int i = 0; i < 16; ++i)
                    {
                        CSVSCObjectDetectionInfo curDetectInfo = new CSVSCObjectDetectionInfo();
                        curDetectInfo.nChannelID = -1;

                        if (bFirst)
                        {
                            curDetectInfo.nChannelID = vscObjectDetectionInfo.nChannelID;
                            curDetectInfo.detectResult = vscObjectDetectionInfo.detectResult;
                            bFirst = false;

                            // As in the MineNia version, the screen is looked up with the channel
                            // from the info object.
                            int screenNumber = GetScreenNumber(serverip, vscObjectDetectionInfo.nChannelID);
                            if (screenNumber != -1)
                            {
                                if (!bVSCDetection[screenNumber])
                                    bVSCDetection[screenNumber] = true;
                            }
                        }
                        vscDetectionArray.Add(curDetectInfo);
                    }
                    // Later calls for this server take the update path above.
                    hashVSCDetectionInfo.Add(serverip, vscDetectionArray);
                }
            }
		}

		public void SetVisionCountConfigurationSetup(string serverip, ArrayList _vscConfigurationSetup)
		{
            // Off the UI thread, the call goes through SetVSCConfigurationSetupDelegate with
            // Invoke, and is dropped if that delegate is null.
            if (InvokeRequired)
            {
                if (SetVSCConfigurationSetupDelegate != null)
                    Invoke(SetVSCConfigurationSetupDelegate, new object[] { serverip, _vscConfigurationSetup });
            }
            else
            {
                // For a known server, each new entry inherits isActive from the old entry with the
                // same channel. Example: old {2: active}, new {2: inactive, 4} gives channel 2
                // active, while channel 4 keeps the caller's value.
                ArrayList vscConfigArray = (ArrayList)hashVSCConfigurationSetup[serverip];
                if (vscConfigArray != null)
                {
                    // Hashtable.Add throws on a duplicate key, so the old entry is removed first.
                    hashVSCConfigurationSetup.Remove(serverip);
                    int nSizeOfVSCSetup = _vscConfigurationSetup.Count;
                    for (int i = 0; i < nSizeOfVSCSetup; i++)
                    {
                        // isActive is written into the caller's entry objects, and the caller's
                        // list itself is then stored.
                        int nChannel = ((CSVSCConfigurationChannelSetup)_vscConfigurationSetup[i]).nChannel;
                        for (int j = 0; j < vscConfigArray.Count; j++)
                        {
                            if (((CSVSCConfigurationChannelSetup)vscConfigArray[j]).nChannel == nChannel)
                            {
                                ((CSVSCConfigurationChannelSetup)_vscConfigurationSetup[i]).isActive = ((CSVSCConfigurationChannelSetup)vscConfigArray[j]).isActive;
                                break;
                            }
                        }
                    }

                    hashVSCConfigurationSetup.Add(serverip, _vscConfigurationSetup);
                }
                else
                {
                    // A new server stores a shallow clone, and isActive values are taken as given.
                    vscConfigArray = new ArrayList();
                    vscConfigArray = (ArrayList)_vscConfigurationSetup.Clone();
                    hashVSCConfigurationSetup.Add(serverip, vscConfigArray);
                }

                // Both flag arrays are cleared before support is set again from the new setup.
                ResetVisionCountSupport(serverip);
                ResetVisionCountDetectionFlags(serverip);

                // set VSC support and VSC detection flags
                if (_vscConfigurationSetup.Count > 0)
                {
                    // Support is turned on for every configured channel that has a screen,
                    // whatever its isActive value. SetVisionCountActiveInfoConfig can later narrow
                    // it.
                    int nSizeOfVSCSetup = _vscConfigurationSetup.Count;
                    for (int i = 0; i < nSizeOfVSCSetup; i++)
                    {
                        int screenNumber = GetScreenNumber(serverip, ((CSVSCConfigurationChannelSetup)_vscConfigurationSetup[i]).nChannel);
                        if (screenNumber != -1)
                            bSupportVSC[screenNumber] = true;
                    }
                }
                else
                {
                    // reset detection info
                    ArrayList vscDetectionInfoArray = (ArrayList)hashVSCDetectionInfo[serverip];
                    // Detection slots are freed only when the setup is empty. A non-empty setup
                    // leaves every slot as it was, unlike the MineNia version, which frees slots
                    // of unconfigured channels.
                    if (vscDetectionInfoArray != null && vscDetectionInfoArray.Count > 0)
                    {
                        int nSizeOfVSCDetectionArray = vscDetectionInfoArray.Count;
                        for (int i = 0; i < nSizeOfVSCDetectionArray; i++)
                        {
                            ((CSVSCObjectDetectionInfo)vscDetectionInfoArray[i]).nChannelID = -1;
                        }
                    }
                }

                // Repaints this control only so the updated flags take effect.
                this.Invalidate(false);
            }
		}

		public void SetVisionCountActiveInfoConfig(string serverip, CPPWrapper.CSVSCActiveInfoConfig _vscActiveInfoConfig)
		{
            // Off the UI thread, the call goes through SetVSCActiveInfoConfigDelegate with Invoke,
            // and is dropped if that delegate is null.
            if (InvokeRequired)
            {
                if (SetVSCActiveInfoConfigDelegate != null)
                    Invoke(SetVSCActiveInfoConfigDelegate, new object[] { serverip, _vscActiveInfoConfig });
            }
            else
            {
                // Each configured channel is first set inactive, then takes isActive from the
                // first of the sixteen active-info entries with the same channel. Channels with no
                // matching entry stay inactive, and their screen flag is left as it was.
                ArrayList vscConfigArray = (ArrayList)hashVSCConfigurationSetup[serverip];
                if (vscConfigArray != null)
                {
                    int nSizeOfVSCSetupArray = vscConfigArray.Count;
                    for (int i = 0; i < nSizeOfVSCSetupArray; i++)
                    {
                        int nChannel = ((CSVSCConfigurationChannelSetup)vscConfigArray[i]).nChannel;
                        ((CSVSCConfigurationChannelSetup)vscConfigArray[i]).isActive = false;

                        for (int j = 0; j < 16; j++)
                        {
                            // Entries with nChannelID -1 are unused and never match.
                            if (_vscActiveInfoConfig.vscActiveInfo[j].nChannelID != -1 && _vscActiveInfoConfig.vscActiveInfo[j].nChannelID == nChannel)
                            {
                                ((CSVSCConfigurationChannelSetup)vscConfigArray[i]).isActive = _vscActiveInfoConfig.vscActiveInfo[j].isActive;

                                int screenNumber = GetScreenNumber(serverip, nChannel);
                                // Without a screen, only the stored setup is updated and no flag
                                // changes.
                                if (screenNumber == -1)
                                    break;

                                bSupportVSC[screenNumber] = _vscActiveInfoConfig.vscActiveInfo[j].isActive;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // With no setup stored yet, one is built from the sixteen active-info entries,
                    // skipping -1. The setup then lists only channels named in the active info.
                    vscConfigArray = new ArrayList();
                    for (int i = 0; i < 16; i++)
                    {
                        int nChannelID = _vscActiveInfoConfig.vscActiveInfo[i].nChannelID;
                        if (nChannelID == -1)
                            continue;

                        CSVSCConfigurationChannelSetup curVSCCSetup = new CSVSCConfigurationChannelSetup();
                        curVSCCSetup.nChannel = nChannelID;
                        curVSCCSetup.isActive = _vscActiveInfoConfig.vscActiveInfo[i].isActive;
                        vscConfigArray.Add(curVSCCSetup);

                        int screenNumber = GetScreenNumber(serverip, nChannelID);
                        if (screenNumber != -1)
                            bSupportVSC[screenNumber] = _vscActiveInfoConfig.vscActiveInfo[i].isActive;
                    }

                    // If every entry is -1, nothing is stored, so a later call takes this branch
                    // again.
                    if (vscConfigArray.Count > 0)
                        hashVSCConfigurationSetup.Add(serverip, vscConfigArray);
                }

                // Repaints this control only so the new support flags take effect.
                this.Invalidate(false);
            }
		}
		#endregion        
		
		#region Private Methods
		// SOLBENEX/VSC draw functions
		private void DrawSOLBENEXDetectionObject(Graphics g, CSVLGRect objectRect, int objectType, int _screenNumber, float ratioX, float ratioY, float fLeftMargin, float fTopMargin)
		{
            // Converts left/top/right/bottom into x, y, width, height. Example: 10, 20, 50, 60
            // gives (10, 20, 40, 40). IsEmpty is true only when all four of X, Y, width and height
            // are zero.
            System.Drawing.Rectangle convertedRect = new System.Drawing.Rectangle(objectRect.left, objectRect.top, objectRect.right - objectRect.left, objectRect.bottom - objectRect.top);
			// Figure out whether we should do conversion
			if (convertedRect.IsEmpty)
				return;
            // When the view's zoom has ZoomOverlay set, the rectangle is converted with
            // ConvertRectWithZoomInfo against a fixed 360 by 240 base frame.
            DIGITAL_ZOOM_INFO tmpZoomInfo = views[screens[_screenNumber].ViewNumber].ZoomInfo;
			if (tmpZoomInfo!= null &&  tmpZoomInfo.ZoomOverlay)
			{
                // Convert Point
                System.Drawing.Rectangle baseSize = new System.Drawing.Rectangle(0, 0, 360, 240);
				ConvertRectWithZoomInfo(baseSize, ref convertedRect, tmpZoomInfo);
			}

			// Position is background origin plus coordinate times ratio minus margin, and size is
			// scaled without margins. Example: Left 100, X 40, ratioX 2, margin 10 gives 170.
			Rectangle bkRect = screens[_screenNumber].BackgroundRect;
            System.Drawing.Rectangle drawRect = new System.Drawing.Rectangle((int)(bkRect.Left + (convertedRect.X) * ratioX - fLeftMargin),
				(int)(bkRect.Top + (convertedRect.Y) * ratioY - fTopMargin),
				(int)(convertedRect.Width * ratioX), 
				(int)(convertedRect.Height * ratioY));

			SetSOLBENEXPenColor(objectType);
			// The new width is built from the pen's current Width: doubled when ratioX exceeds 2,
			// else multiplied by ratioX. Width 1 with ratioX 1.5 gives 1.5, and with ratioX 3
			// gives 2.
			solbenexPen.Width = ratioX > 2 ? 2 * solbenexPen.Width : ratioX * solbenexPen.Width;
			ClipSOLBENEXRectangle(ref drawRect, bkRect, (int)solbenexPen.Width);

			// Nothing is drawn if the clipped rectangle comes back as Rectangle.Empty.
			if (drawRect != Rectangle.Empty)
				g.DrawRectangle(solbenexPen, drawRect);
		}

		/// <summary>
		/// Draws an ellipse around an alarmed object, using the same mapping as
		/// DrawSOLBENEXDetectionObject.
		/// </summary>
		private void DrawSOLBENEXDetectionAlarm(Graphics g, CSVLGRect alarmObjectRect, int _screenNumber, float ratioX, float ratioY, float fLeftMargin, float fTopMargin)
		{
            // Same conversion, zoom mapping and screen scaling as DrawSOLBENEXDetectionObject.
            System.Drawing.Rectangle convertedAlarmObjectRect = new System.Drawing.Rectangle(alarmObjectRect.left, alarmObjectRect.top, 
				alarmObjectRect.right - alarmObjectRect.left, alarmObjectRect.bottom - alarmObjectRect.top);
			// Figure out whether we should do conversion
			if (convertedAlarmObjectRect.IsEmpty)
				return;
            DIGITAL_ZOOM_INFO tmpZoomInfo = views[screens[_screenNumber].ViewNumber].ZoomInfo;
			if (tmpZoomInfo!= null &&  tmpZoomInfo.ZoomOverlay)
			{
                // Convert Point
                System.Drawing.Rectangle baseSize = new System.Drawing.Rectangle(0, 0, 360, 240);
				ConvertRectWithZoomInfo(baseSize, ref convertedAlarmObjectRect, tmpZoomInfo);
			}

			Rectangle bkRect = screens[_screenNumber].BackgroundRect;
            System.Drawing.Rectangle drawRect = new System.Drawing.Rectangle((int)(bkRect.Left + (convertedAlarmObjectRect.X) * ratioX - fLeftMargin),
				(int)(bkRect.Top + (convertedAlarmObjectRect.Y) * ratioY - fTopMargin),
				(int)(convertedAlarmObjectRect.Width * ratioX), 
				(int)(convertedAlarmObjectRect.Height * ratioY));
			ClipSOLBENEXRectangle(ref drawRect, bkRect, (int)solbenexPen.Width);
			// Alarm pen width is 5 times ratioX, with ratioX capped at 2, so it is at most 10.
			// ratioX 1.5 gives 7.5.
			solbenexAlarmPen.Width = 5 * ((ratioX > 2) ? 2 : ratioX);
			if (drawRect != Rectangle.Empty)
				g.DrawEllipse(solbenexAlarmPen, drawRect);
		}

		private void DrawSOLBENEXDetectionAlarmText(Graphics g, CSVLGRect alarmRect, int _screenNumber, float ratioX, float ratioY, float fLeftMargin, float fTopMargin)
		{
			// Calculate center point
            System.Drawing.Point convertedCenterPoint = new System.Drawing.Point((alarmRect.left + alarmRect.right) / 2, (alarmRect.top + alarmRect.bottom) / 2);
			// Figure out whether we should do conversion
            DIGITAL_ZOOM_INFO tmpZoomInfo = views[screens[_screenNumber].ViewNumber].ZoomInfo;
			if (tmpZoomInfo!= null &&  tmpZoomInfo.ZoomOverlay)
			{
                // Convert Point
				// We default/hardcode video size as 360x240
                System.Drawing.Rectangle baseSize = new System.Drawing.Rectangle(0, 0, 360, 240);
                System.Drawing.Point[] tmpPoint = new System.Drawing.Point[1] { convertedCenterPoint };
				// If the zoom conversion reports failure, no alarm text is drawn.
				if (!ConvertPointWithZoomInfo(baseSize, tmpPoint, tmpZoomInfo))
					return;
                convertedCenterPoint = tmpPoint[0];
			}

			Rectangle bkRect = screens[_screenNumber].BackgroundRect;
			float left = bkRect.Left + (convertedCenterPoint.X) * ratioX - fLeftMargin;
			float top = bkRect.Top + (convertedCenterPoint.Y) * ratioY - fTopMargin;
			// Font size scales with ratioX: 24 at ratioX 1, 36 at 1.5.
			Font fnt = new Font("Arial", 24 * ratioX, FontStyle.Bold);
			StringFormat strFormat = new StringFormat();
			// Center alignment centers the text horizontally on the point, with its top at the
			// point's y.
			strFormat.Alignment = StringAlignment.Center;
			g.DrawString(strMineNiaAlarm, fnt, solbenexAlarmBrush, left, top, strFormat);
		}

		// Be availabe for detection area
		public void DrawSOLBENEXDetectionGateCount(Graphics g, CSVLGRect rect, string name, int nCount, int _screenNumber, float ratioX, float ratioY, float fLeftMargin, float fTopMargin)
		{
			// A rectangle with any coordinate at zero or below is skipped.
			if (0 >= rect.left || 0 >= rect.right || 0 >= rect.top || 0 >= rect.bottom)
				return;

			// Works on a copy because ComputeVGLRectRatioFromDetect2Setup takes the rectangle by
			// ref, so the caller's rect stays unchanged.
			CSVLGRect detectRect = new CSVLGRect();
			detectRect.left = rect.left;
			detectRect.right = rect.right;
			detectRect.top = rect.top;
			detectRect.bottom = rect.bottom;
			ComputeVGLRectRatioFromDetect2Setup(ref detectRect);

			// Calculate center point
            System.Drawing.Point convertedCenterPoint = new System.Drawing.Point((detectRect.left + detectRect.right) / 2, (detectRect.top + detectRect.bottom) / 2);
			// Figure out whether we should do conversion
            DIGITAL_ZOOM_INFO tmpZoomInfo = views[screens[_screenNumber].ViewNumber].ZoomInfo;
			if (tmpZoomInfo!= null &&  tmpZoomInfo.ZoomOverlay)
			{
                // Base frame is 432 by 288, with the width reduced to 360 when videoStandard is
                // PAL. The height stays 288 either way.
                System.Drawing.Rectangle baseSize = new System.Drawing.Rectangle(0, 0, 432, 288);
				if (videoStandard == CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.PAL)
					baseSize.Width = 360;

                System.Drawing.Point[] tmpPoint = new System.Drawing.Point[1] { convertedCenterPoint };
				if (!ConvertPointWithZoomInfo(baseSize, tmpPoint, tmpZoomInfo))
					return;
                convertedCenterPoint = tmpPoint[0];
			}

			Rectangle bkRect = screens[_screenNumber].BackgroundRect;
			float left = bkRect.Left + (convertedCenterPoint.X) * ratioX - fLeftMargin;
			float top = bkRect.Top + (convertedCenterPoint.Y) * ratioY + fTopMargin;
			Font fnt = new Font("Arial", 15 * ratioX, FontStyle.Bold);

			// Label reads count, colon, name. nCount 7 and name "Gate1" give "7: Gate1".
			string strFormat = nCount.ToString() + ": " + name;
			int nWidth = g.MeasureString(strFormat, fnt).ToSize().Width;
			int nHeight = fnt.Height;
			// Keeps the label inside the background rectangle using the measured width and
			// Font.Height. Example: Right 400, left 380, width 50 moves left to 350.
			if (left < bkRect.Left)
				left = bkRect.Left;
			else if (left + nWidth > bkRect.Right)
				left = bkRect.Right - nWidth;
			
			if (top < bkRect.Top)
				top = bkRect.Top;
			else if (top + nHeight > bkRect.Bottom)
				top = bkRect.Bottom - nHeight;

			g.DrawString(strFormat, fnt, solbenexAlarmBrush, left, top);
		}

		public void DrawSOLBENEXNameConfigSetup(Graphics g, string name, Point point, int _screenNumber, float ratioX, float ratioY, float fLeftMargin, float fTopMargin)
		{
			// Figure out whether we should do conversion
			DIGITAL_ZOOM_INFO tmpZoomInfo = views[screens[_screenNumber].ViewNumber].ZoomInfo;
			if (tmpZoomInfo!= null &&  tmpZoomInfo.ZoomOverlay)
			{
                // Convert Point
                System.Drawing.Rectangle baseSize = new System.Drawing.Rectangle(0, 0, 432, 288);
				if (videoStandard == CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.PAL)
					baseSize.Width = 360;

                System.Drawing.Point[] tmpPoint = new System.Drawing.Point[1] { point };
                if (!ConvertPointWithZoomInfo(baseSize, tmpPoint, tmpZoomInfo))
					return;
                point = tmpPoint[0];
			}

			// Font scale is capped at 1.2, so the name font never exceeds size 18.
			double PARAM = (ratioX > 1.2) ? 1.2 : ratioX;

			float fontSize = 15 * (float)PARAM;
			Rectangle bkRect = screens[_screenNumber].BackgroundRect;
			float left = bkRect.Left + (point.X) * ratioX - fLeftMargin;
			// The name is raised above the scaled point by 5 times ratioY plus the font size.
			float top = bkRect.Top + (point.Y) * ratioY - 5 * ratioY - fontSize - fTopMargin;
			Font fnt = new Font("Arial", fontSize, FontStyle.Bold);
			StringFormat strFormat = new StringFormat();
			// Far alignment right-aligns the text, so the name ends at the point's x and extends
			// to its left.
			strFormat.Alignment = StringAlignment.Far;
			g.DrawString(name, fnt, solbenexAreaNameBrush, left, top, strFormat);
		}

		/// <summary>
		/// Rect is a struct passed by value, so the by-ref zoom conversion changes only this local
		/// copy.
		/// </summary>
		public void DrawSOLBENEXRectangleConfigSetup(Graphics g, System.Drawing.Rectangle Rect, int _screenNumber, float ratioX, float ratioY, float fLeftMargin, float fTopMargin)
		{
			// Figure out whether we should do conversion
			DIGITAL_ZOOM_INFO tmpZoomInfo = views[screens[_screenNumber].ViewNumber].ZoomInfo;
			if (tmpZoomInfo!= null &&  tmpZoomInfo.ZoomOverlay)
			{
                // Convert Point
                System.Drawing.Rectangle baseSize = new System.Drawing.Rectangle(0, 0, 432, 288);
				if (videoStandard == CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.PAL)
					baseSize.Width = 360;
				ConvertRectWithZoomInfo(baseSize, ref Rect, tmpZoomInfo);
			}

			Rectangle bkRect = screens[_screenNumber].BackgroundRect;
            System.Drawing.Rectangle drawRect = new System.Drawing.Rectangle((int)(bkRect.Left + (Rect.X) * ratioX - fLeftMargin),
				(int)(bkRect.Top + (Rect.Y) * ratioY - fTopMargin),
				(int)(Rect.Width * ratioX), (int)(Rect.Height * ratioY));

			ClipSOLBENEXRectangle(ref drawRect, bkRect, (int)solbenexConfigPen.Width);

			// Nothing is drawn if clipping against the background returns Rectangle.Empty.
			if (drawRect != Rectangle.Empty)
				g.DrawRectangle(solbenexConfigPen, drawRect);
		}

		public void DrawSOLBENEXPolygonConfigSetup(Graphics g, Point[] point, int nPolyPoint, int _screenNumber, float ratioX, float ratioY, float fLeftMargin, float fTopMargin)
		{
			// tmpPoint aliases the caller's array until the zoom branch clones it, so the caller's
			// points are not converted in place.
			Point[] tmpPoint = point;
	
			// Figure out whether we should do conversion
			DIGITAL_ZOOM_INFO tmpZoomInfo = views[screens[_screenNumber].ViewNumber].ZoomInfo;
			if (tmpZoomInfo!= null &&  tmpZoomInfo.ZoomOverlay)
			{
                // Convert Point
                System.Drawing.Rectangle baseSize = new System.Drawing.Rectangle(0, 0, 432, 288);
                if (videoStandard == CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.PAL)
                    baseSize.Width = 360;
				tmpPoint = (Point[])(point.Clone());
				ConvertPointWithZoomInfo(baseSize, tmpPoint, tmpZoomInfo);
			}

			Rectangle bkRect = screens[_screenNumber].BackgroundRect;
			Point bkRectOrigen = new Point(screens[_screenNumber].BackgroundRect.Left, screens[_screenNumber].BackgroundRect.Top);

			// Only the first nPolyPoint points are mapped, so nPolyPoint must not exceed the
			// array's length.
			PointF[] drawPoint = new PointF[nPolyPoint];

			for (int i = 0; i < nPolyPoint; i++)
			{
				// Same mapping as the rectangle helpers: background origin plus point times ratio
				// minus margin.
				drawPoint[i].X = bkRectOrigen.X + (float)(tmpPoint[i].X * ratioX - fLeftMargin);
				drawPoint[i].Y = bkRectOrigen.Y + (float)(tmpPoint[i].Y * ratioY - fTopMargin);
			}

			ClipSOLBENEXPolyline(ref drawPoint, nPolyPoint, bkRect, (int)solbenexPen.Width);
			g.DrawPolygon(solbenexConfigPen, drawPoint);
		}
		#endregion
	}
	#endregion
}
