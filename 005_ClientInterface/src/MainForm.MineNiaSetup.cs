/*
 * Builds the native MineNia settings block from the setup page's two per-channel tables and sends
 * it when the user saves. A first pass over the common table fills each channel's basic fields,
 * builds a mask of newly enabled channels and lists the control outputs for the hardware page. A
 * second pass over the tracker table fills seven kinds of tracker slots per channel and notes
 * whether any enabled channel wants mail. The second pass needs enableChannels to be complete
 * before it starts. At the end the method may warn about mail, then sends only if the block
 * differs from the stored baseline.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using CSEnvironment;
using CPPWrapper;
using GraphicControls;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display.MineNia;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using GraphicControls.Controls.PELBETRO_Specific.EMail_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup;
using GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace ClientInterface {
    public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface {

        /// <summary>
        /// Occur when user saved MineNia setup from form
        /// </summary>
        void buttonMineNiaSetupSave_Click(object sender, EventArgs e) {
            // Every field not copied below keeps the value Init gave it. This includes tracker
            // slots that are not listed and points past nNumPoint.
            CSAllSOLBENEX_ChannelSettings csAllSOLBENEX_ChannelSettings = new CSAllSOLBENEX_ChannelSettings();
            csAllSOLBENEX_ChannelSettings.Init();
            // Collects one UsedControl per channel in the common table. The whole list goes to the
            // hardware page in a single call once the first loop ends, so that page sees every
            // MineNia output at once.
            ArrayList vctUsedControl = new ArrayList();
            // Set in the tracker loop when a tracker on an enabled channel has bSendMail. It only
            // ever changes from false to true, and it decides whether the mail warning box appears
            // before sending.
            bool bMail = false;
            // Keys of enabled channels from the common table, stored as boxed ints. The tracker
            // loop searches it linearly, once per tracker channel, to learn whether that channel
            // is enabled.
            ArrayList enableChannels = new ArrayList();
            // Reserve mask in which bit n stands for channel n. It stays 0 when no channel
            // qualifies, and it is still passed on unchanged whenever the settings are sent.
            ulong enabledChannelMask = 0;

            // Hashtable order is not defined, so channels are handled in no set order. Each key
            // writes only its own pAllSettings slot, so order does not change the result.
            Hashtable ht = this.mineNiaSetup.SetSOLBENEXCommonHashtableSetting;
            // The enumerator walks a live Hashtable. The table must not be changed while this loop
            // runs, or MoveNext throws InvalidOperationException and the save stops before
            // anything is sent.
            IDictionaryEnumerator idEnumColl = ht.GetEnumerator();
            // An empty common table skips this loop entirely: the mask stays 0, enableChannels
            // stays empty, and the hardware page still receives an empty list for this page.
            while (idEnumColl.MoveNext()) {
                // The cast assumes every value in this table is a ChannelSOLBENEXSetup. Any other
                // type throws InvalidCastException, which aborts the save before any message goes
                // out.
                ChannelSOLBENEXSetup channelSetup = (ChannelSOLBENEXSetup)idEnumColl.Value;
                // The key is used both as an index into pAllSettings and as a bit position. It
                // must be within the array length and below 64.
                int nKey = (int)idEnumColl.Key;

                // Marks a channel in the reserve mask only if it is enabled here and its bit is
                // not already in the VSC mask. Channels that already have the bit are left out.
                // For key 3 the bit is 1 << 3 = 8. Keys must stay below 64, because the shift
                // count wraps above 63.
                if (channelSetup.bEnable && ((1L << nKey) & (long)this.mineNiaSetup.EnabledVSCChannelsMask) == 0) {
                    // Bits are ORed into the unsigned mask one channel at a time. Example:
                    // channels 0 and 2 are enabled and not yet in the VSC mask, and channel 1 is
                    // already there. The result is 1 | 4 = 5, binary 101, so channel 1 is left
                    // out.
                    enabledChannelMask = enabledChannelMask | (1ul << nKey);
                }

                // Stamps each channel with the active server address, so every channel record
                // carries the recorder it was built for.
                StringUtils.CopyStringToSbyteArray(this.activeServer, csAllSOLBENEX_ChannelSettings.pAllSettings[nKey].chServerIP);
                // nChannelID is written from the same key that picks the slot, so for every
                // channel in the common table the slot index and its stored ID always agree.
                csAllSOLBENEX_ChannelSettings.pAllSettings[nKey].nChannelID = nKey;
                // The video source index and the fields below are copied as they stand. No range
                // or value check is made here, so whatever the setup page holds reaches the native
                // block.
                csAllSOLBENEX_ChannelSettings.pAllSettings[nKey].nVideoSourceIndex = channelSetup.nVideoSourceIndex;
                csAllSOLBENEX_ChannelSettings.pAllSettings[nKey].bEnable = channelSetup.bEnable;
                csAllSOLBENEX_ChannelSettings.pAllSettings[nKey].bHideDetectionBox = channelSetup.bHideDetectionBox;
                // nControlOut is stored in the channel slot and also reported to the hardware page
                // through the UsedControl entry built further down from the same value.
                csAllSOLBENEX_ChannelSettings.pAllSettings[nKey].nControlOut = channelSetup.nControlOut;
                csAllSOLBENEX_ChannelSettings.pAllSettings[nKey].nMinObjectSize = channelSetup.nMinObjectSize;
                // envType is an enum on the managed side and is stored as its int value, because
                // the native field is a plain integer.
                csAllSOLBENEX_ChannelSettings.pAllSettings[nKey].envType = (int)channelSetup.envType;
                // Only enabled channels are listed here. The tracker loop uses this list so that
                // mail on a disabled channel does not trigger the warning.
                if (channelSetup.bEnable) {
                    // Keys are stored boxed. That is why the lookup in the tracker loop casts each
                    // entry back to int before comparing it with the tracker key.
                    enableChannels.Add(nKey);
                }

                // The control output is recorded for every channel, enabled or not, so the
                // hardware page can see which outputs MineNia holds.
                int temp = channelSetup.nControlOut;

                // A fresh UsedControl is made for each channel, so list entries never share an
                // object and later changes to one entry cannot affect another.
                UsedControl cContext = new UsedControl();
                // Tags each entry with this setup page and an empty label. The hardware page uses
                // the tag to tell these outputs apart from those of other pages.
                cContext.Init(temp, nKey, UsedControl.SETUP_PAGE.SETUP_VISION_DETECT_COUNT_MINENIA, "");
                vctUsedControl.Add(cContext);
            }

            // Must run after the channel loop, because vctUsedControl is only complete once every
            // channel has been added.
            this.hardwareSetup.AddToVctUsedControl(vctUsedControl, UsedControl.SETUP_PAGE.SETUP_VISION_DETECT_COUNT_MINENIA);

            // The tracker table is keyed by channel like the common table. Its keys need the same
            // index range, but a key need not appear in both tables.
            Hashtable ht1 = this.mineNiaSetup.SetSOLBENEXTrackerHashtableSetting;
            // This loop starts only after the common-table loop has finished, because bEnable
            // below is worked out from enableChannels, which must already hold every enabled key.
            IDictionaryEnumerator idEnumColl1 = ht1.GetEnumerator();
            // Each pass handles one channel's tracker lists in a fixed order: area, stay, stop,
            // miss, cross-wire, direction and pass-through. Each list writes only its own
            // parameter array in that channel's slot.
            while (idEnumColl1.MoveNext()) {
                // iKey1 indexes pAllSettings directly. If the key is missing from the common
                // table, it is also missing from enableChannels, so bEnable stays false and that
                // channel's trackers can never set bMail.
                int iKey1 = (int)idEnumColl1.Key;
                ChannelSOLBENEXTracker channelTracker = (ChannelSOLBENEXTracker)idEnumColl1.Value;
                ArrayList vctCurTracker = new ArrayList();
                // Reset for every channel, so one channel's lookup result never carries over to
                // the next channel.
                bool bEnable = false;

                /// Check if we are handling an enabled channel
                for (int i = 0; i < enableChannels.Count; ++i) {
                    // Each stored key is unboxed with (int) and compared by value. Comparing the
                    // boxed objects themselves would compare references and never match.
                    if ((int)enableChannels[i] == iKey1) {
                        bEnable = true;
                        // Stops at the first match. enableChannels holds distinct Hashtable keys,
                        // so there is at most one match anyway.
                        break;
                    }
                }

                /// Area Tracker
                vctCurTracker = channelTracker.vctAreaTracker;
                // The count is the list length, while each entry is stored at its own nTrackerID.
                // IDs must be unique and within the array, or slots overwrite each other or the
                // index goes out of range.
                csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].nActualAreaTrackers = vctCurTracker.Count;
                // An empty area list sets nActualAreaTrackers to 0 and writes no area slot, so all
                // of this channel's area slots keep what Init put there.
                for (int m = 0; m < vctCurTracker.Count; m++) {
                    // Every entry must be a MineNiaParams, or the cast throws and the whole save
                    // stops.
                    MineNiaParams pManager = (MineNiaParams)vctCurTracker[m];
                    // The slot is chosen by nTrackerID, not by the list position m. Example: two
                    // trackers with IDs 0 and 3 give a count of 2 but fill slots 0 and 3, leaving
                    // slots 1 and 2 as Init left them.
                    int nTrackID = pManager.nTrackerID;
                    // Type 0 becomes an area polygon. Any other value becomes a condition polygon.
                    SOLBENEX_POLYGON_TYPE polygonType = (pManager.nType == 0) ? SOLBENEX_POLYGON_TYPE.SOLBENEX_AREA_POLYGON : SOLBENEX_POLYGON_TYPE.SOLBENEX_CONDITION_POLYGON;

                    // The slot's own nTrackerID is set to the ID that was used to index it, so a
                    // slot read back later reports the same ID as its position.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].nTrackerID = pManager.nTrackerID;
                    // nNumPoint may be smaller than pArray's length. Any extra points in pArray
                    // are simply not copied.
                    int m_nEdgeNumber = pManager.nNumPoint;
                    Point[] array = pManager.pArray;
                    // Copies only nNumPoint points. pArray must hold at least that many, and the
                    // native point array must fit them.
                    for (int i = 0; i < m_nEdgeNumber; i++) {
                        // System.Drawing Point holds int X and Y. They are copied one field at a
                        // time into the native point struct's lower-case x and y.
                        csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].csSOLBENEX_Polygon.csSOLBENEX_Point[i].x = array[i].X;
                        csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].csSOLBENEX_Polygon.csSOLBENEX_Point[i].y = array[i].Y;
                    }

                    // The point count is written after the points, so the native side reads
                    // exactly the points just filled.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].csSOLBENEX_Polygon.nPolygonPoint = m_nEdgeNumber;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].csSOLBENEX_Polygon.polygonType = (int)polygonType;

                    // Names go through CopyStringToSbyteArray into the slot's fixed sbyte buffers.
                    // Both the internal name and the user-facing name are copied for each tracker.
                    StringUtils.CopyStringToSbyteArray(pManager.strTrackerName, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].chPolygonName);
                    StringUtils.CopyStringToSbyteArray(pManager.strTrackerUserName, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].chPolygonUserName);
                    // Times are copied one unit at a time because the source fields (nHours,
                    // nMinutes, nSeconds) and the native fields (nHour, nMinute, nSecond) are
                    // named differently. No range check is made on the values.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].beginTime.nHour = pManager.beginTime.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].beginTime.nMinute = pManager.beginTime.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].beginTime.nSecond = pManager.beginTime.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].endTime.nHour = pManager.endTime.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].endTime.nMinute = pManager.endTime.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].endTime.nSecond = pManager.endTime.nSeconds;
                    // objectType and alarmType are enums on the managed side and are stored as
                    // their int values in the native slot.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].objectType = (int)pManager.objectType;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].alarmType = (int)pManager.alarmType;
                    // bSendMail is copied for every tracker, including trackers on disabled
                    // channels. Only the warning check below takes the channel's enabled state
                    // into account.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].bSendMail = pManager.bSendMail;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].bAudioDialOut = pManager.bAudioDialOut;
                    // The wave file and nSoundDuration are copied whether or not bAudioDialOut is
                    // set, so the slot always carries the sound settings from the page.
                    StringUtils.CopyStringToSbyteArray(pManager.strWaveFile, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].chWaveFile);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].nSoundDuration = pManager.nSoundDuration;
                    StringUtils.CopyStringToSbyteArray(pManager.strCondition, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].chCondition);
                    // The numeric condition from nCondition goes into nConditionValue, while its
                    // text form was copied into chCondition on the line above.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].nConditionValue = pManager.nCondition;
                    // idleAlamCondition, spelled as it is on the managed type, fills
                    // idleAlarmCondition one unit at a time, the same way as the begin and end
                    // times.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].idleAlarmCondition.nHour = pManager.idleAlamCondition.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].idleAlarmCondition.nMinute = pManager.idleAlamCondition.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].idleAlarmCondition.nSecond = pManager.idleAlamCondition.nSeconds;
                    // nMissAlarmCondition is copied for area trackers as well, not only for miss
                    // trackers. Every polygon kind carries the field.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelAreaParams[nTrackID].nMissAlarmCondition = pManager.nMissAlarmCondition;
                    // Mail is counted only for enabled channels. Any enabled tracker of any kind
                    // that wants mail sets the warning flag, and the flag is never cleared.
                    if (pManager.bSendMail == true) {
                        // bEnable was worked out once per channel before the tracker lists, so
                        // every tracker kind on this channel uses the same answer.
                        if (bEnable) {
                            bMail = true;
                        }
                    }
                }

                /// Stay Tracker
                vctCurTracker = channelTracker.vctStayTracker;
                // Stay trackers go through the same steps as area trackers but write into
                // csSOLBENEX_ChannelStayParams. The count is the list length, and each slot is
                // chosen by nTrackerID.
                csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].nActualStayTrackers = vctCurTracker.Count;
                for (int m = 0; m < vctCurTracker.Count; m++) {
                    MineNiaParams pManager = (MineNiaParams)vctCurTracker[m];
                    int nTrackID = pManager.nTrackerID;
                    SOLBENEX_POLYGON_TYPE polygonType = (pManager.nType == 0) ? SOLBENEX_POLYGON_TYPE.SOLBENEX_AREA_POLYGON : SOLBENEX_POLYGON_TYPE.SOLBENEX_CONDITION_POLYGON;

                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].nTrackerID = pManager.nTrackerID;
                    int m_nEdgeNumber = pManager.nNumPoint;
                    Point[] array = pManager.pArray;
                    // pArray must hold at least nNumPoint entries here too. Otherwise indexing
                    // throws IndexOutOfRangeException and the save stops before anything is sent.
                    for (int i = 0; i < m_nEdgeNumber; i++) {
                        csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].csSOLBENEX_Polygon.csSOLBENEX_Point[i].x = array[i].X;
                        csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].csSOLBENEX_Polygon.csSOLBENEX_Point[i].y = array[i].Y;
                    }

                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].csSOLBENEX_Polygon.nPolygonPoint = m_nEdgeNumber;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].csSOLBENEX_Polygon.polygonType = (int)polygonType;

                    StringUtils.CopyStringToSbyteArray(pManager.strTrackerName, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].chPolygonName);
                    StringUtils.CopyStringToSbyteArray(pManager.strTrackerUserName, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].chPolygonUserName);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].beginTime.nHour = pManager.beginTime.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].beginTime.nMinute = pManager.beginTime.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].beginTime.nSecond = pManager.beginTime.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].endTime.nHour = pManager.endTime.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].endTime.nMinute = pManager.endTime.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].endTime.nSecond = pManager.endTime.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].objectType = (int)pManager.objectType;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].alarmType = (int)pManager.alarmType;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].bSendMail = pManager.bSendMail;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].bAudioDialOut = pManager.bAudioDialOut;
                    StringUtils.CopyStringToSbyteArray(pManager.strWaveFile, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].chWaveFile);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].nSoundDuration = pManager.nSoundDuration;
                    StringUtils.CopyStringToSbyteArray(pManager.strCondition, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].chCondition);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].nConditionValue = pManager.nCondition;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].idleAlarmCondition.nHour = pManager.idleAlamCondition.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].idleAlarmCondition.nMinute = pManager.idleAlamCondition.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].idleAlarmCondition.nSecond = pManager.idleAlamCondition.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStayParams[nTrackID].nMissAlarmCondition = pManager.nMissAlarmCondition;
                    // Stay trackers feed the same bMail flag as area trackers. One stay tracker
                    // with mail on an enabled channel is enough to trigger the warning.
                    if (pManager.bSendMail == true) {
                        if (bEnable) {
                            bMail = true;
                        }
                    }
                }

                /// Stop Tracker
                vctCurTracker = channelTracker.vctStopTracker;
                // Stop trackers repeat the polygon steps into csSOLBENEX_ChannelStopParams. The
                // count is again the list length, not the highest tracker ID.
                csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].nActualStopTrackers = vctCurTracker.Count;
                for (int m = 0; m < vctCurTracker.Count; m++) {
                    MineNiaParams pManager = (MineNiaParams)vctCurTracker[m];
                    // Stop tracker IDs index only the stop array, so a stop tracker and an area
                    // tracker on the same channel may share an ID without writing over each other.
                    int nTrackID = pManager.nTrackerID;
                    SOLBENEX_POLYGON_TYPE polygonType = (pManager.nType == 0) ? SOLBENEX_POLYGON_TYPE.SOLBENEX_AREA_POLYGON : SOLBENEX_POLYGON_TYPE.SOLBENEX_CONDITION_POLYGON;

                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].nTrackerID = pManager.nTrackerID;
                    int m_nEdgeNumber = pManager.nNumPoint;
                    Point[] array = pManager.pArray;
                    for (int i = 0; i < m_nEdgeNumber; i++) {
                        csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].csSOLBENEX_Polygon.csSOLBENEX_Point[i].x = array[i].X;
                        csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].csSOLBENEX_Polygon.csSOLBENEX_Point[i].y = array[i].Y;
                    }

                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].csSOLBENEX_Polygon.nPolygonPoint = m_nEdgeNumber;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].csSOLBENEX_Polygon.polygonType = (int)polygonType;

                    StringUtils.CopyStringToSbyteArray(pManager.strTrackerName, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].chPolygonName);
                    StringUtils.CopyStringToSbyteArray(pManager.strTrackerUserName, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].chPolygonUserName);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].beginTime.nHour = pManager.beginTime.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].beginTime.nMinute = pManager.beginTime.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].beginTime.nSecond = pManager.beginTime.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].endTime.nHour = pManager.endTime.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].endTime.nMinute = pManager.endTime.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].endTime.nSecond = pManager.endTime.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].objectType = (int)pManager.objectType;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].alarmType = (int)pManager.alarmType;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].bSendMail = pManager.bSendMail;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].bAudioDialOut = pManager.bAudioDialOut;
                    StringUtils.CopyStringToSbyteArray(pManager.strWaveFile, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].chWaveFile);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].nSoundDuration = pManager.nSoundDuration;
                    StringUtils.CopyStringToSbyteArray(pManager.strCondition, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].chCondition);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].nConditionValue = pManager.nCondition;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].idleAlarmCondition.nHour = pManager.idleAlamCondition.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].idleAlarmCondition.nMinute = pManager.idleAlamCondition.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].idleAlarmCondition.nSecond = pManager.idleAlamCondition.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelStopParams[nTrackID].nMissAlarmCondition = pManager.nMissAlarmCondition;
                    if (pManager.bSendMail == true) {
                        if (bEnable) {
                            bMail = true;
                        }
                    }
                }

                /// Miss Tracker
                vctCurTracker = channelTracker.vctMissTracker;
                // Miss trackers use the same polygon copy into csSOLBENEX_ChannelMissParams. Here
                // objectType is written before the times, which has no effect on the result
                // because every field is separate.
                csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].nActualMissTrackers = vctCurTracker.Count;
                for (int m = 0; m < vctCurTracker.Count; m++) {
                    MineNiaParams pManager = (MineNiaParams)vctCurTracker[m];
                    int nTrackID = pManager.nTrackerID;
                    SOLBENEX_POLYGON_TYPE polygonType = (pManager.nType == 0) ? SOLBENEX_POLYGON_TYPE.SOLBENEX_AREA_POLYGON : SOLBENEX_POLYGON_TYPE.SOLBENEX_CONDITION_POLYGON;

                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].nTrackerID = pManager.nTrackerID;
                    int m_nEdgeNumber = pManager.nNumPoint;
                    Point[] array = pManager.pArray;
                    for (int i = 0; i < m_nEdgeNumber; i++) {
                        csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].csSOLBENEX_Polygon.csSOLBENEX_Point[i].x = array[i].X;
                        csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].csSOLBENEX_Polygon.csSOLBENEX_Point[i].y = array[i].Y;
                    }

                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].csSOLBENEX_Polygon.nPolygonPoint = m_nEdgeNumber;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].csSOLBENEX_Polygon.polygonType = (int)polygonType;

                    StringUtils.CopyStringToSbyteArray(pManager.strTrackerName, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].chPolygonName);
                    StringUtils.CopyStringToSbyteArray(pManager.strTrackerUserName, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].chPolygonUserName);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].objectType = (int)pManager.objectType;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].beginTime.nHour = pManager.beginTime.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].beginTime.nMinute = pManager.beginTime.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].beginTime.nSecond = pManager.beginTime.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].endTime.nHour = pManager.endTime.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].endTime.nMinute = pManager.endTime.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].endTime.nSecond = pManager.endTime.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].alarmType = (int)pManager.alarmType;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].bSendMail = pManager.bSendMail;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].bAudioDialOut = pManager.bAudioDialOut;
                    StringUtils.CopyStringToSbyteArray(pManager.strWaveFile, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].chWaveFile);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].nSoundDuration = pManager.nSoundDuration;
                    StringUtils.CopyStringToSbyteArray(pManager.strCondition, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].chCondition);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].nConditionValue = pManager.nCondition;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].idleAlarmCondition.nHour = pManager.idleAlamCondition.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].idleAlarmCondition.nMinute = pManager.idleAlamCondition.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].idleAlarmCondition.nSecond = pManager.idleAlamCondition.nSeconds;
                    // For miss trackers, nMissAlarmCondition comes from the same managed field
                    // that the other polygon kinds copy.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelMissParams[nTrackID].nMissAlarmCondition = pManager.nMissAlarmCondition;
                    if (pManager.bSendMail == true) {
                        if (bEnable) {
                            bMail = true;
                        }
                    }
                }

                /// CrossWire Tracker
                vctCurTracker = channelTracker.vctCrossWireTracker;
                // Cross-wire trackers are lines rather than polygons. Each slot gets a two-point
                // line, and nNumPoint and nType are not read for them.
                csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].nActualCrossWireTrackers = vctCurTracker.Count;
                for (int m = 0; m < vctCurTracker.Count; m++) {
                    MineNiaParams pManager = (MineNiaParams)vctCurTracker[m];
                    int nTrackID = pManager.nTrackerID;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].nTrackerID = pManager.nTrackerID;
                    Point[] array = pManager.pArray;
                    // Exactly two points are copied whatever nNumPoint holds, so pArray must have
                    // at least two entries. Example: a line from (10,20) to (200,20) writes point
                    // 0 as x=10, y=20 and point 1 as x=200, y=20.
                    for (int i = 0; i < 2; i++) {
                        csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].csSOLBENEX_Line.csSOLBENEX_Point[i].x = array[i].X;
                        csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].csSOLBENEX_Line.csSOLBENEX_Point[i].y = array[i].Y;
                    }

                    // Crossing lines always use line type 0. Direction lines use 1. Pass-through
                    // lines get their type from the enter or exit enum.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].csSOLBENEX_Line.lineType = 0;
                    // Line trackers write their names into chLineName and chLineUserName instead
                    // of the polygon name fields.
                    StringUtils.CopyStringToSbyteArray(pManager.strTrackerName, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].chLineName);
                    StringUtils.CopyStringToSbyteArray(pManager.strTrackerUserName, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].chLineUserName);
                    // Line trackers carry no condition, idle or miss fields. Those fields keep
                    // their Init values.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].objectType = (int)pManager.objectType;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].beginTime.nHour = pManager.beginTime.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].beginTime.nMinute = pManager.beginTime.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].beginTime.nSecond = pManager.beginTime.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].endTime.nHour = pManager.endTime.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].endTime.nMinute = pManager.endTime.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].endTime.nSecond = pManager.endTime.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].alarmType = (int)pManager.alarmType;
                    // Cross-wire trackers copy bSendMail and can set bMail under the same
                    // enabled-channel rule as polygon trackers.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].bSendMail = pManager.bSendMail;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].bAudioDialOut = pManager.bAudioDialOut;
                    StringUtils.CopyStringToSbyteArray(pManager.strWaveFile, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].chWaveFile);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelCrossWireParams[nTrackID].nSoundDuration = pManager.nSoundDuration;
                    if (pManager.bSendMail == true) {
                        if (bEnable) {
                            bMail = true;
                        }
                    }
                }

                /// Direction Tracker
                vctCurTracker = channelTracker.vctDirectionTracker;
                // Direction trackers fill csSOLBENEX_ChannelDirectionParams, using the same
                // two-point copy as cross-wire lines.
                csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].nActualDirectionTrackers = vctCurTracker.Count;
                for (int m = 0; m < vctCurTracker.Count; m++) {
                    MineNiaParams pManager = (MineNiaParams)vctCurTracker[m];
                    int nTrackID = pManager.nTrackerID;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].nTrackerID = pManager.nTrackerID;
                    Point[] array = pManager.pArray;
                    // Again exactly two points are copied, so pArray needs at least two entries
                    // for every direction tracker.
                    for (int i = 0; i < 2; i++) {
                        csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].csSOLBENEX_Line.csSOLBENEX_Point[i].x = array[i].X;
                        csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].csSOLBENEX_Line.csSOLBENEX_Point[i].y = array[i].Y;
                    }

                    // Direction and pass-through lines pass nExtra1 and nExtra2 through unchanged.
                    // Crossing lines leave them at their Init values.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].csSOLBENEX_Line.nExtra1 = pManager.nExtra1;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].csSOLBENEX_Line.nExtra2 = pManager.nExtra2;
                    // Direction lines always store line type 1. nType is never read for them.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].csSOLBENEX_Line.lineType = 1;
                    StringUtils.CopyStringToSbyteArray(pManager.strTrackerName, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].chLineName);
                    StringUtils.CopyStringToSbyteArray(pManager.strTrackerUserName, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].chLineUserName);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].beginTime.nHour = pManager.beginTime.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].beginTime.nMinute = pManager.beginTime.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].beginTime.nSecond = pManager.beginTime.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].endTime.nHour = pManager.endTime.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].endTime.nMinute = pManager.endTime.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].endTime.nSecond = pManager.endTime.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].objectType = (int)pManager.objectType;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].alarmType = (int)pManager.alarmType;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].bSendMail = pManager.bSendMail;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].bAudioDialOut = pManager.bAudioDialOut;
                    StringUtils.CopyStringToSbyteArray(pManager.strWaveFile, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].chWaveFile);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelDirectionParams[nTrackID].nSoundDuration = pManager.nSoundDuration;
                    if (pManager.bSendMail == true) {
                        if (bEnable) {
                            bMail = true;
                        }
                    }
                }

                /// PassThrough Tracker
                vctCurTracker = channelTracker.vctPassThroughTracker;
                // Pass-through trackers are the last of the seven kinds. They fill
                // csSOLBENEX_ChannelPassThroughParams with a two-point line, the two extra values
                // and an enter or exit type.
                csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].nActualPassThroughTrackers = vctCurTracker.Count;
                for (int m = 0; m < vctCurTracker.Count; m++) {
                    MineNiaParams pManager = (MineNiaParams)vctCurTracker[m];
                    int nTrackID = pManager.nTrackerID;
                    // Type 0 marks an enter line. Any other value marks an exit line.
                    SOLBENEX_LINE_TYPE lineType = (pManager.nType == 0) ? SOLBENEX_LINE_TYPE.SOLBENEX_LINE_ENTER : SOLBENEX_LINE_TYPE.SOLBENEX_LINE_EXIT;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].nTrackerID = pManager.nTrackerID;
                    Point[] array = pManager.pArray;
                    for (int i = 0; i < 2; i++) {
                        csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].csSOLBENEX_Line.csSOLBENEX_Point[i].x = array[i].X;
                        csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].csSOLBENEX_Line.csSOLBENEX_Point[i].y = array[i].Y;
                    }

                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].csSOLBENEX_Line.nExtra1 = pManager.nExtra1;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].csSOLBENEX_Line.nExtra2 = pManager.nExtra2;
                    // The enter or exit enum is stored as its int value. Example: nType 0 stores
                    // (int)SOLBENEX_LINE_ENTER, while nType 2, like any non-zero value, stores
                    // (int)SOLBENEX_LINE_EXIT.
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].csSOLBENEX_Line.lineType = (int)lineType;
                    StringUtils.CopyStringToSbyteArray(pManager.strTrackerName, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].chLineName);
                    StringUtils.CopyStringToSbyteArray(pManager.strTrackerUserName, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].chLineUserName);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].beginTime.nHour = pManager.beginTime.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].beginTime.nMinute = pManager.beginTime.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].beginTime.nSecond = pManager.beginTime.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].endTime.nHour = pManager.endTime.nHours;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].endTime.nMinute = pManager.endTime.nMinutes;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].endTime.nSecond = pManager.endTime.nSeconds;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].objectType = (int)pManager.objectType;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].alarmType = (int)pManager.alarmType;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].bSendMail = pManager.bSendMail;
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].bAudioDialOut = pManager.bAudioDialOut;
                    StringUtils.CopyStringToSbyteArray(pManager.strWaveFile, csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].chWaveFile);
                    csAllSOLBENEX_ChannelSettings.pAllSettings[iKey1].csSOLBENEX_ChannelPassThroughParams[nTrackID].nSoundDuration = pManager.nSoundDuration;
                    if (pManager.bSendMail == true) {
                        if (bEnable) {
                            bMail = true;
                        }
                    }
                }
            }

            // The cast on the next line assumes the mail page's LastLoadedOrSavedSettings is a
            // CSEmailInfo. Any other type throws before the warning or the send.
            bool bEmailEnabled = false;
            // Reads the mail switch from the last loaded or saved mail settings. It does not read
            // the mail page's unsaved state, so an unsaved change on that page does not affect the
            // warning.
            bEmailEnabled = ((CSEmailInfo)eMailSetup.LastLoadedOrSavedSettings).email.sValues.enableEmail;
            // The warning is advisory only. Saving goes on after the user closes the box, so the
            // alarm rules still keep bSendMail set.
            if (bMail == true && bEmailEnabled == false) {
                // OnManageSubWindowCreated receives this form and the warning title just before
                // the modal box is shown.
                this.OnManageSubWindowCreated(this, this.strSOLBENEXSetupWarningTitle);
                string warning = string.Format(this.strSOLBENEXSetupWarning);
                // With this form as owner, MessageBox.Show is modal. The method waits here until
                // the user presses OK and then goes on to the comparison.
                MessageBox.Show(this, warning, strSOLBENEXSetupWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Sends nothing unless the new settings differ from the last loaded or saved copy.
            // When nothing changed, no input is disabled and no message is sent.
            if (CSAllSOLBENEX_ChannelSettings.Comapre((CSAllSOLBENEX_ChannelSettings)mineNiaSetup.LastLoadedOrSavedSettings, csAllSOLBENEX_ChannelSettings) != 0) {
                // Input is disabled only in CONTROL mode. In other modes the user keeps control
                // while the settings go out.
                if (this.workMode == WORK_MODE.CONTROL) {
                    // Runs before the reserve mask and the settings message go out, so in CONTROL
                    // mode input is already off while they are sent.
                    DisableUserInput();
                }

                // The reserve mask goes out before the settings are sent. Only channels newly
                // enabled here, and not yet set in EnabledVSCChannelsMask, are in the mask passed
                // on.
                visionCountSetup.RequestDisableSOLBENEXReservedChannels(enabledChannelMask);
                // Sends the whole settings block for all channels in one message, not only the
                // channels that changed.
                I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SET_ALL_SOLBENEX_CHANNEL_SETTING, csAllSOLBENEX_ChannelSettings, 0);
                // Stores the sent object as the new baseline, so the next save compares against
                // what was just sent rather than what was first loaded.
                mineNiaSetup.LastLoadedOrSavedSettings = csAllSOLBENEX_ChannelSettings;
            }
        }
    }
}
