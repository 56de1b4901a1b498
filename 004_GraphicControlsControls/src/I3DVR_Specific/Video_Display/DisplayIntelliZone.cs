/*
 * Shows a video preview with up to ten rectangular zones drawn on it, and keeps a separate zone
 * set for each camera channel. Each zone is held twice, in two lists that share the same index.
 * The trackers list holds its on-screen rectangle. The trackerPercentInfo list holds its position
 * in per-mille (0–1000) of the displayed picture, which does not depend on the resolution.
 * AllChannelTrackers maps a channel number to an ArrayList of IntelliZoneParams: switching channel
 * saves the live zones through GetParams and rebuilds the new channel's zones through AddRect.
 * Mouse input goes to the tracker list under lockTrackerList, and the list's add, change and
 * remove callbacks update the percent data and the selection history (curId, arrPreId) and report
 * the selection through noneTrackerEvent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;


namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    /// <summary>
    /// Kept out of the designer toolbox; the owner sets it up at run time through
    /// SetupTrackerHashtable, ActiveChannel and the Update methods.
    /// </summary>
    [ToolboxItem(false)]
    public class DisplayIntelliZone : DisplayPreview
    {
        #region Member Variable Declarations

        /// <summary>
        /// Live zones of the active channel only; a tracker's index here is also its ID and the
        /// index of its entry in trackerPercentInfo.
        /// </summary>
        TrackerControlIZList trackers = new TrackerControlIZList();
        /// <summary>
        /// Keys are channel ints and values are ArrayLists of IntelliZoneParams; a channel with no
        /// zones has its key removed rather than holding an empty list.
        /// </summary>
        Hashtable AllChannelTrackers = new Hashtable();
        /// <summary>
        /// Index of the selected tracker in trackers, or -1 when none is selected.
        /// </summary>
        int curId = -1;
        /// <summary>
        /// For each tracker index, the index that was selected just before it was selected, or -1;
        /// ten slots match MaxTrackerNumber, and the remove handler uses it to pick the next
        /// selection.
        /// </summary>
        int[] arrPreId = new int[10] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
        /// <summary>
        /// Scratch copy of curId taken just before a new selection is recorded.
        /// </summary>
        int nPreId = -1;
        /// <summary>
        /// While true, OnPaint returns at once and the mouse handlers draw the trackers themselves.
        /// </summary>
        private bool isMouseDown;

        /// <summary>
        /// Handler for the owner-facing notification; despite the name it carries TRACKER_NONE,
        /// TRACKER_NEW, TRACKER_SELECTED and TRACKER_REMOVED actions.
        /// </summary>
        public delegate void NoneTrackerEventHandler(object sender,DisplayIntelliZoneArgs e);
        public event NoneTrackerEventHandler noneTrackerEvent; // Used to Notify the user that no Tracker is currently selected.

        /// <summary>
        /// One flag per camera ID, 0 to 63, the same bound the channel loops below use; callers
        /// must stay in that range.
        /// </summary>
        bool[] readyDetectionZone = new bool[64]; // readyDetectionZone[_cameraID]

        /// <summary>
        /// Camera IDs (boxed ints) that GetParams accepts as relative cameras;
        /// UpdateEnabledChannels replaces it.
        /// </summary>
        ArrayList vctEnabledChannel = new ArrayList(); // 현재 활성화된 Channel 정보
        #endregion

        #region System Events: MouseDown, MouseUp, MouseMove
        /// <summary>
        /// Sets isMouseDown first so that a paint arriving during the press does not redraw the
        /// frame over the trackers, then lets the list handle the press using the screen cursor
        /// position.
        /// </summary>
        protected void IntelliZone_MouseDown(object sender, MouseEventArgs e)
        {
            isMouseDown = true;

            // Every path that reads or changes trackers from the UI holds this mutex, so a drag
            // cannot interleave with a channel switch or reload.
            lockTrackerList.WaitOne();
            trackers.OnMouseDown(sender, e, Control.MousePosition);

            // Draws straight onto the control for immediate feedback, because OnPaint is
            // suppressed while the button is down.
            using (Graphics g = this.CreateGraphics())
            {
                trackers.Draw(g, this);
            }

            lockTrackerList.ReleaseMutex();
        }

        /// <summary>
        /// Passes the release to the list first, then clears isMouseDown, so the Refresh that
        /// follows runs a full OnPaint that redraws the frame and the trackers.
        /// </summary>
        protected void IntelliZone_MouseUp(object sender, MouseEventArgs e)
        {

            lockTrackerList.WaitOne();
            // The view-only flag goes to the list along with the release.
            trackers.OnMouseUp(sender, e, Control.MousePosition, this.ViewTrackkerInfoOnly);

            lockTrackerList.ReleaseMutex();
            isMouseDown = false;
            // Refresh is called after the mutex is released, because OnPaint reads trackers as
            // well.
            this.Refresh();
        }

        /// <summary>
        /// Called on every move, whether or not a button is down; it draws the trackers directly
        /// instead of invalidating, so feedback during a drag does not wait for a paint.
        /// </summary>
        protected void IntelliZone_MouseMove(object sender, MouseEventArgs e)
        {
            lockTrackerList.WaitOne();
            trackers.OnMouseMove(sender, e, Control.MousePosition, this.ViewTrackkerInfoOnly);

            using (Graphics g = this.CreateGraphics())
            {
                trackers.Draw(g, this);
            }
            lockTrackerList.ReleaseMutex();
        }

        /// <summary>
        /// Tells the list that the pointer left the control, then repaints fully.
        /// </summary>
        private void DisplayIntelliZone_MouseLeave(object sender, EventArgs e)
        {
            lockTrackerList.WaitOne();
            trackers.OnMouseLeave(sender, e);
            lockTrackerList.ReleaseMutex();
            this.Refresh();
        }

        #endregion

        /// <summary>
        /// Removes the tracker at index id only when that tracker's own ID equals the index, which
        /// keeps trackers and trackerPercentInfo aligned.
        /// </summary>
        private void DeleteTracker(int id)
        {
            TrackerControlIZ ctrl = trackers[id];
            if (ctrl.ID == id)
            {
                // The percent entry at the same index goes first so that both lists shrink
                // together.
                trackerPercentInfo.RemoveAt(id);
                trackers.Remove(ctrl);

                // If the tracker count is 0, it will notify the user that there are no trackers selected.
                if (trackers.Count == 0 && this.noneTrackerEvent != null)
                {
                    // An empty list is reported as TRACKER_NONE; otherwise TRACKER_REMOVED is
                    // raised.
                    this.noneTrackerEvent(this, new DisplayIntelliZoneArgs(DIZ_ACTION.TRACKER_NONE));
                }
                else
                {
                    // 성공적으로 tracker가 삭제되었음을 알린다.
                    if (this.noneTrackerEvent != null)
                    {
                        this.noneTrackerEvent(this, new DisplayIntelliZoneArgs(DIZ_ACTION.TRACKER_REMOVED));
                    }
                } //end if
            }
        }// end protected void DeleteTracker

        /// <summary>
        /// Turns one stored zone from per-mille picture coordinates back into a screen rectangle
        /// and appends it to both parallel lists.
        /// </summary>
        private void AddRect(IntelliZoneParams _izParam)
        {
            int height=0;
            int width = 0;
            int leftMargin = 0;
            // The per-mille values are copied unchanged, so a save and reload round trip does not
            // drift through pixel rounding.
            CSEnvironment.TrackerPercentInfo trackPercentInfo = new CSEnvironment.TrackerPercentInfo();

            trackPercentInfo.nPercentStartX = _izParam.xPercent;
            trackPercentInfo.nPercentStartY = _izParam.yPercent;
            trackPercentInfo.nPercentSizeWidth = _izParam.wPercent;
            trackPercentInfo.nPercentSizeHeight = _izParam.hPercent;
            // Added before the tracker so that both lists have the same length when trackers.Add
            // runs.
            trackerPercentInfo.Add(trackPercentInfo);

            // Geometry is computed only for a resolution value between 0 and 255, both excluded;
            // otherwise width, height and margin stay 0 and the zone gets a zero-size rectangle at
            // the client origin.
            if ((int)this.LastBlittedFrameResolution > 0 && (int)this.LastBlittedFrameResolution < 255)
            {
                height = this.Height;

                // 800x600 이나 800x608 으로 나오는 장비의 경우
                if (IsNoNeedLeftMargin())
                {
                    width = this.Width;
                }
                else
                {
                    // Aspect ratio of the frame in pixels. A ratio below 1.8 is used as is, and
                    // larger ratios are halved. For example, with a height of 360: 1280x720 gives
                    // 1.777 and a width of 640, while 3840x1080 gives 3.555, which is halved to
                    // 1.777 and also gives 640.
                    float infelicity = (float)this.LastBlittedFrameResolutionInPixels.Width / (float)this.LastBlittedFrameResolutionInPixels.Height;
                    if (infelicity < 1.8) // if (screenRatio < hdRatio)
                    {
                        width = (int)((float)height * infelicity); // 건설형
                    }
                    else
                    {
                        width = (int)((float)height * infelicity / 2.0); // 원본
                    }
                }

                // Centres the picture horizontally: a control 800 wide showing a picture 640 wide
                // gets a margin of 80 on each side.
                leftMargin = (this.Width - width) / 2;
            } //end if

            // The new ID is the count before the add, so IDs keep matching indexes when zones are
            // appended in order.
            TrackerControlIZ tracker = new TrackerControlIZ(trackers.Count);
            // Per-mille to pixels with rounding to nearest. With xPercent 250, width 640 and
            // margin 80, X = floor(250*640/1000 + 0.5) + 80 = 240.
            tracker.Rect = new Rectangle(
                (int)(Math.Floor((float)(_izParam.xPercent * width) / 1000f + 0.5f) + leftMargin)
                , (int)Math.Floor((float)(_izParam.yPercent * height) / 1000f + 0.5f)
                , (int)Math.Floor((float)(_izParam.wPercent * width) / 1000f + 0.5f)
                , (int)Math.Floor((float)(_izParam.hPercent * height) / 1000f + 0.5f)
            );
            // Trackers keep their rectangles in screen coordinates; the other methods convert them
            // back with RectangleToClient before measuring.
            tracker.Rect = this.RectangleToScreen(tracker.Rect);

            // Copies the zone settings so the selection event and GetParams can read them back
            // from the tracker.
            tracker.IntelliPresetName = _izParam.intelliPresetName;
            tracker.PercentOfChanges = _izParam.percentOfChanges;
            tracker.GoToPresetID = _izParam.goToPresetID;
            tracker.DwellTime = _izParam.dwellTime;
            tracker.Priority = _izParam.priority;
            tracker.ControlOutput = _izParam.controlOutput;
            tracker.RelativeCameraID = _izParam.relativeCameraID;
            tracker.RelativePresetID = _izParam.relativePresetID;

            trackers.Add(tracker);
        }

        /// <summary>
        /// Removes from the last index down, so each index i stays valid in both lists as items
        /// disappear; curId and arrPreId are left for the caller to reset.
        /// </summary>
        private void ClearAll()
        {
            int count = trackers.Count;
            int i;

            for (i = count - 1; i >= 0; i--)
            {
                TrackerControlIZ ctrl = trackers[i];
                trackers.Remove(ctrl);
                trackerPercentInfo.RemoveAt(i);
            }
        }

        /// <summary>
        /// Rebuilds the live zones from the stored table, selects the last one and reports it to
        /// the owner.
        /// </summary>
        private void ReloadChannel(int ch)
        {
            lockTrackerList.WaitOne();

            // The live lists and the selection history are cleared only when ch is the active
            // channel.
            if (ActiveChannel == ch)
            {
                ClearAll();
                ClearPreIdArray();
            }
            if (AllChannelTrackers[ch] != null)
            {
                // AddRect runs once per stored zone, so the new trackers get IDs 0, 1, 2 and so on
                // in list order.
                ArrayList list = (ArrayList)AllChannelTrackers[ch];
                for (int i = 0; i < list.Count; i++)
                    AddRect((IntelliZoneParams)list[i]);

                if ((this.noneTrackerEvent != null))
                {
                    if (trackers.Count > 0)
                    {
                        // The most recently added zone becomes the selection.
                        curId = trackers.Count - 1;
                        // Only the settings are sent; the position fields keep their int default
                        // of 0.
                        IntelliZoneParams intelliZoneParams = new IntelliZoneParams();
                        intelliZoneParams.intelliPresetName = trackers[curId].IntelliPresetName;
                        intelliZoneParams.percentOfChanges = trackers[curId].PercentOfChanges;
                        intelliZoneParams.goToPresetID = trackers[curId].GoToPresetID;
                        intelliZoneParams.dwellTime = trackers[curId].DwellTime;
                        intelliZoneParams.priority = trackers[curId].Priority;
                        intelliZoneParams.controlOutput = trackers[curId].ControlOutput;
                        intelliZoneParams.relativeCameraID = trackers[curId].RelativeCameraID;
                        intelliZoneParams.relativePresetID = trackers[curId].RelativePresetID;

                        this.noneTrackerEvent(this, new DisplayIntelliZoneArgs(DIZ_ACTION.TRACKER_SELECTED, intelliZoneParams));
                    }
                    else
                    {
                        // The reloaded list is empty, so nothing is selected.
                        curId = -1;
                        this.noneTrackerEvent(this, new DisplayIntelliZoneArgs(DIZ_ACTION.TRACKER_NONE));
                    }
                }
            } else
            {
                // With no stored entry for ch, TRACKER_NONE is reported, and curId is reset only
                // when a listener is attached.
                if ((this.noneTrackerEvent != null))
                {
                    curId = -1;
                    this.noneTrackerEvent(this, new DisplayIntelliZoneArgs(DIZ_ACTION.TRACKER_NONE));
                }
            }

            lockTrackerList.ReleaseMutex();
            // Repaints after the mutex is released, since painting reads the tracker list.
            this.Refresh();
        }

        /// <summary>
        /// Saves the old channel's zones, empties the live lists and loads the new channel's zones;
        /// it raises no event, and the ActiveChannel setter reports the selection afterwards.
        /// </summary>
        public void SwitchChannel(int oldchn, int newchn)
        {
            if (oldchn == newchn)
                return; // do nothing

            lockTrackerList.WaitOne();
            // Save the current channel's trackers
            if (oldchn != -1)
            {
                ArrayList list = new ArrayList();
                // Reads trackerPercentInfo, so the saved positions are per-mille values and not
                // the current pixel rectangles.
                GetParams(list);
                // An empty channel loses its key, which keeps "no entry" meaning "no zones" for
                // the null checks in the other methods.
                if (list.Count == 0)
                    AllChannelTrackers.Remove(oldchn);
                else
                    AllChannelTrackers[oldchn] = list;
            }

            // Clear current setting
            ClearAll();
            // The selection history holds indexes of the old channel, so it is wiped with the
            // list.
            ClearPreIdArray();
            curId = -1;

            // Switch to new channel
            trackers.ChannelID = newchn;

            // Load trackers from another channel if available
            if (AllChannelTrackers[newchn] != null)
            {
                // The stored list is read but not copied, so the table keeps the same
                // IntelliZoneParams objects.
                ArrayList list = (ArrayList)AllChannelTrackers[newchn];
                for (int i = 0; i < list.Count; i++)
                    AddRect((IntelliZoneParams)list[i]);
            }

            // Released only after the new channel's trackers are fully built.
            lockTrackerList.ReleaseMutex();
        }

        #region Code Beatifier Section: Component Design
        private void ReloadDetectionZoneValue()
        {
        }

        /// <summary>
        /// Places the inherited labelText at (10,126) in client coordinates and names the control.
        /// </summary>
        private void InitializeComponent()
        {
            //
            // labelText
            //

            labelText.Location = new System.Drawing.Point(10, 126);
            labelText.Name = "labelText";

            //
            // DisplayIntelliZone
            //
            this.Name = "DisplayIntelliZone";
        }
        #endregion

        /***********************************************************\
        |* Method: SetReadyDetectionZone                             *|
        |*                                                           *|
        |* Summary: 나이트 비전 모드가 켜지면 Detection Zone을 만들고*|
        |* 있지 않아도 존재한 것처럼 그려준다.                       *|
        \***********************************************************/	
        public void SetReadyDetectionZone(int _cameraID, bool _readyDetectionZone)
        {
            // _cameraID must be 0–63. Invalidate(false) repaints only this control, and the next
            // OnPaint shows or clears the "Ready" text.
            readyDetectionZone[_cameraID] = _readyDetectionZone;
            Invalidate(false);
        }

        /***********************************************************\
        |* Method: SetTrackerValueCtrlToBuffer                       *|
        |*                                                           *|
        |* Summary: 사용자가 컨트롤 박스에서 입력한 값이 멤버변수의  *|
        |* 값과 다르다면 멤버변수의 값을 바꾼다.                     *|
        \***********************************************************/
        public void SetTrackerValueCtrlToBuffer(string _intelliPresetName, int _percentOfChanges
            , int _goToPresetID, int _dwellTime, int _priority, int _controlOutput
            , int _relativeCameraID, int _relativePresetID)
        {
            // Writes the owner's edited values into the selected tracker. The zone's position is
            // not touched, and the per-channel table changes only at the next UpdateCurChannel.
            if ((curId != -1) && (trackers.Count != 0))
            {
                TrackerControlIZ tracker = null;
                try
                {
                    // Any exception from the indexer, such as a stale curId after a list change,
                    // turns the call into a no-op.
                    tracker = trackers[curId];
                }
                catch
                {
                    return;
                }

                // The name is replaced only when it differs, while the numeric settings are always
                // overwritten.
                if (tracker.IntelliPresetName != _intelliPresetName)
                {
                    tracker.IntelliPresetName = _intelliPresetName;
                }
                tracker.PercentOfChanges = _percentOfChanges;
                tracker.GoToPresetID = _goToPresetID;
                tracker.DwellTime = _dwellTime;
                tracker.Priority = _priority;
                tracker.ControlOutput = _controlOutput;
                tracker.RelativeCameraID = _relativeCameraID;
                tracker.RelativePresetID = _relativePresetID;
            }
        }

        /// <summary>
        /// Adopts the caller's table by reference, so later saves into AllChannelTrackers are
        /// visible to the caller, then shows the active channel's zones.
        /// </summary>
        public void SetupTrackerHashtable(Hashtable _allchanrects)
        {
            AllChannelTrackers = _allchanrects;

            // Display current channels's trackers
            ReloadChannel(this.ActiveChannel);
        }

        /// <summary>
        /// Resets every history slot to -1, meaning no previous selection.
        /// </summary>
        public void ClearPreIdArray()
        {
            for (int i = 0; i < arrPreId.Length; i++)
            {
                arrPreId[i] = -1;
            }
        }

        /// <summary>
        /// Keys are tracker indexes and values are ArrayLists of block alarm parameters in frame
        /// pixels. Each block is converted in place to client coordinates relative to its tracker's
        /// top-left corner, and the list is then attached to that tracker.
        /// </summary>
        public void SetupAlarmHashtable(Hashtable _allrectsalarminfo)
        {
            Hashtable tmpHT = _allrectsalarminfo;

            if (tmpHT != null)
            {
                IDictionaryEnumerator e = tmpHT.GetEnumerator();

                while (e.MoveNext())
                {
                    int outid = (int) e.Key;
                    // Keys that are not below the current tracker count are skipped; negative keys
                    // are not filtered out.
                    if (outid < trackers.Count)
                    {
                        ArrayList listtmp = (ArrayList)e.Value;
                        TrackerControlIZ ctrl = trackers[outid];
                        // Block coordinates are offset from the tracker's client origin, which
                        // already includes the left margin.
                        Rectangle rtCli = this.RectangleToClient(ctrl.Rect);
                        int height = 0, width = 0, marginLeft = 0;

                        if ((int)this.LastBlittedFrameResolution > 0 && (int)this.LastBlittedFrameResolution < 255)
                        {
                            height = this.Height;
                            // 800x600 또는 800x608 으로 나오는 장비의 경우
                            if (IsNoNeedLeftMargin())
                            {
                                width = this.Width;
                            }
                            else
                            {
                                float infelicity = (float)this.LastBlittedFrameResolutionInPixels.Width / (float)this.LastBlittedFrameResolutionInPixels.Height;
                                if (infelicity < 1.8)
                                {
                                    width = (int)((float)height * infelicity); // 건설형
                                }
                                else
                                {
                                    width = (int)((float)height * infelicity / 2.0); // 원본
                                }
                            }
                            
                            marginLeft = (this.Width - width) / 2;

                            for (int i = 0; i < listtmp.Count; i++)
                            {
                                IntelliZoneBlockAlarmParams alarmParams = (IntelliZoneBlockAlarmParams)listtmp[i];
                                // Frame pixels are scaled to displayed pixels. For example, a left
                                // of 320 in a 1280-wide frame shown 640 wide becomes rtCli.X + 160
                                // + 1. Left and top are rounded and moved in by one pixel, while
                                // right, bottom, px and py are truncated.
                                alarmParams.left = rtCli.X + (int)Math.Floor((float)alarmParams.left * width / LastBlittedFrameResolutionInPixels.Width + 0.5f) + 1;
                                alarmParams.right = rtCli.X + (int)Math.Floor((float)alarmParams.right * width / LastBlittedFrameResolutionInPixels.Width);
                                alarmParams.px = rtCli.X + (int)Math.Floor((float)alarmParams.px * width / LastBlittedFrameResolutionInPixels.Width);

                                alarmParams.top = rtCli.Y + (int)Math.Floor((float)alarmParams.top * height / LastBlittedFrameResolutionInPixels.Height + 0.5f) + 1;
                                alarmParams.bottom = rtCli.Y + (int)Math.Floor((float)alarmParams.bottom * height / LastBlittedFrameResolutionInPixels.Height);
                                alarmParams.py = rtCli.Y + (int)Math.Floor((float)alarmParams.py * height / LastBlittedFrameResolutionInPixels.Height);
                            } //end for i
                        } //end if

                        // The list is attached even when the resolution is outside the accepted
                        // range, and in that case its coordinates are left unconverted.
                        ctrl.IntelliZoneBlockAlarmSetting = listtmp;
                    } //end if
                } //end while
                // One repaint after all trackers are updated shows the new blocks.
                this.Refresh();
            } //end if
        } //end public void SetupAlarmHashtable(Hashtable _allrectsalarminfo)

        /// <summary>
        /// Snapshots the live zones into the table under the active channel as new
        /// IntelliZoneParams objects, or removes the key when there are none.
        /// </summary>
        public void UpdateCurChannel()
        {
            if (ActiveChannel != -1)
            {
                ArrayList list = new ArrayList();
                GetParams(list);
                if (list.Count == 0)
                    AllChannelTrackers.Remove(ActiveChannel);
                else
                    AllChannelTrackers[ActiveChannel] = list;
            }
        }

        /// <summary>
        /// Saves the live zones first, then returns the live table itself and not a copy.
        /// </summary>
        public Hashtable GetTrackerHashtable()
        {
            UpdateCurChannel();
            return AllChannelTrackers;
        }

        /// <summary>
        /// With bUpdate false, the table is returned as stored, which can lag behind unsaved edits
        /// to the live zones.
        /// </summary>
        public Hashtable GetTrackerHashtable(bool bUpdate)
        {
            if(bUpdate)
                return GetTrackerHashtable();

            return AllChannelTrackers;
        }

        /// <summary>
        /// Drops every stored channel. Zones already on screen stay there, and the next
        /// UpdateCurChannel writes them back.
        /// </summary>
        public void ClearTrackerHashtable()
        {
            curId = -1;
            AllChannelTrackers = new Hashtable();
        }

        #region Property: TrackerNumber
        /// <summary>
        /// Read-only view of curId; -1 means nothing is selected.
        /// </summary>
        public int CURSEL
        {
            get { return curId; } //end get
        } //end property
        #endregion

        #region Member Properties
        public override int ActiveChannel
        {
            get
            {
                return base.ActiveChannel;
            }

            set
            {
                // Setting the same channel does nothing, so no switch and no event take place.
                if (base.ActiveChannel == value)
                    return;

                // The base field still holds the old channel here, so the live zones are saved
                // under it; base.ActiveChannel is set only at the end, which means event handlers
                // run while ActiveChannel still reports the old channel.
                SwitchChannel(this.activeChannel, value);

                if ((this.noneTrackerEvent != null))
                {
                    if (trackers.Count > 0)
                    {
                        // As in ReloadChannel, the last loaded zone is selected and its settings
                        // are reported.
                        curId = trackers.Count - 1;
                        IntelliZoneParams intelliZoneParams = new IntelliZoneParams();
                        intelliZoneParams.intelliPresetName = trackers[curId].IntelliPresetName;
                        intelliZoneParams.percentOfChanges = trackers[curId].PercentOfChanges;
                        intelliZoneParams.goToPresetID = trackers[curId].GoToPresetID;
                        intelliZoneParams.dwellTime = trackers[curId].DwellTime;
                        intelliZoneParams.priority = trackers[curId].Priority;
                        intelliZoneParams.controlOutput = trackers[curId].ControlOutput;
                        intelliZoneParams.relativeCameraID = trackers[curId].RelativeCameraID;
                        intelliZoneParams.relativePresetID = trackers[curId].RelativePresetID;

                        this.noneTrackerEvent(this, new DisplayIntelliZoneArgs(DIZ_ACTION.TRACKER_SELECTED, intelliZoneParams));
                    }
                    else
                    {
                        curId = -1;
                        this.noneTrackerEvent(this, new DisplayIntelliZoneArgs(DIZ_ACTION.TRACKER_NONE));
                    }
                }

                // Updated last, after the switch and the notification.
                base.ActiveChannel = value;
            }
        }
        #endregion

        /**********************************************************\
        |* Method: DisplayReadyDetectionZone                       *|
        |*                                                         *|
        |* Summary: Ready Detection Zone이 켜있는지 꺼있는지 바로  *|
        |* 화면에 보여주거나 안보여준다.                           *|
        \**********************************************************/
        public bool DisplayReadyDetectionZone()
        {
            // Indexes by ActiveChannel, which must be 0–63; OnPaint calls this on every paint.
            return readyDetectionZone[ActiveChannel];
        }

        /// <summary>
        /// Reads the flag of any camera in 0–63 without looking at the active channel.
        /// </summary>
        public bool DisplayReadyDetectionZone(int _cameraID)
        {
            return readyDetectionZone[_cameraID];
        }

        /**********************************************************\
        |* 파일 이름 : DisplayIntelliZone.cs                       *|
        |*                                                         *|
        |* 파일 요약 : 인텔리존 영역을 잡아 주고 인터페이스를      *|
        |* 정의해 놓은 부분이다.                                   *|
        \**********************************************************/
        Mutex lockTrackerList = new Mutex();

        /**********************************************************\
        |* Function Name : DisplayIntelliZone(default)             *|
        |*                                                         *|
        |* Summary : IntelliZone을 셋팅해 주는 부분이며            *|
        |* Load의 역활을 한다.                                     *|
        |*                                                         *|
        |* Return Value : None                                     *|
        \**********************************************************/
        public DisplayIntelliZone()
        {
            // Mouse handling is wired in the constructor; the handlers take lockTrackerList, which
            // is created before this body runs as a field initializer.
            this.MouseDown += new MouseEventHandler(IntelliZone_MouseDown);
            this.MouseUp += new MouseEventHandler(IntelliZone_MouseUp);
            this.MouseMove += new MouseEventHandler(IntelliZone_MouseMove);
            this.MouseLeave += new EventHandler(this.DisplayIntelliZone_MouseLeave);

            // Bool array entries already start as false; the loop sets them again explicitly.
            for (int i = 0; i < readyDetectionZone.Length; i++)
            {
                readyDetectionZone[i] = false;
            }

            #region Member Variable Initializations
            // Font used for the "Ready" text in the bottom-right corner.
            serifFontFamily = new FontFamily("Microsoft Sans Serif");
            // Create a base font. 
            textFont = new Font(serifFontFamily, 10);

            // Create a base StringFormat for center alignment. 
            format = new StringFormat();
            // The label text is centred horizontally inside its drawing rectangle.
            format.Alignment = StringAlignment.Center;

            // Actual points of tracker regions.
            trackerPercentInfo = new ArrayList();
          
            // Subscribed to events
            this.FrameResolutionChanged += new EventHandler(this.DisplayIntelliZone_FrameResolutionChanged);
            #endregion

            // Ten zones at most, matching the ten slots of arrPreId.
            trackers.MaxTrackerNumber = 10; // 10 지점을 잡을 수 있다.
            // Uses the base field directly, as the setter override is not involved during
            // construction.
            trackers.ChannelID = this.activeChannel;

            // Subscriped to trackers' events
            trackers.TrackerEvent += new TrackerControlEventHandler(trackers_TrackerEvent);
            // The list raises this after changing alarm blocks, and the handler repaints.
            trackers.OnRefreshAlarmBlockHandler += new TrackerControlIZList.RefreshAlarmBlockDelegate(trackers_OnRefreshAlarmBlockHandler);
        }

        /**********************************************************\
        |* Method : OnPaint                                        *|
        |*                                                         *|
        |* Summary : 화면을 처음 로딩할때 IntelliZone의 영역을     *|
        |* 그려준다.                                               *|
        \**********************************************************/
        #region Drawing Method: OnPaint
        protected override void OnPaint(PaintEventArgs pe)
        {
            // During a drag the mouse handlers draw the trackers themselves; skipping here keeps
            // the base frame from being repainted over them.
            if (isMouseDown)
                return;

            // The base draws first, then the trackers are drawn on top of it.
            base.OnPaint(pe);

            // 관리자가 잡아 놓은 부분의 값을 화면에 뿌려 준다.
            trackers.Draw(pe.Graphics, this);

            #region Specification Result

            RectangleF drawRect;
            Rectangle clntRect = this.ClientRectangle;
            // A box 50 wide and 15 high whose left edge is 40 px in from the right edge, so it
            // reaches 10 px past the client area.
            drawRect = new RectangleF(clntRect.Right - 40, this.ClientRectangle.Bottom - 15, 50, 15);

            // Shows "Ready" in red when the active channel's flag is set.
            if (DisplayReadyDetectionZone())
            {
                pe.Graphics.DrawString("Ready", textFont, new SolidBrush(Color.Red), drawRect, format);
            } else
            {
                pe.Graphics.DrawString("", textFont, new SolidBrush(Color.Black), drawRect, format);
            }

            #endregion
        }
        #endregion

        /// <summary>
        /// Draws the tracker overlay onto the graphics supplied by the base drawing path.
        /// </summary>
        protected override void DrawMisc(Graphics g, Rectangle clipRect)
        {
            trackers.Draw(g, this);
        }

        #region Private Variable Definitions
        private FontFamily serifFontFamily;
        private Font textFont;
        private StringFormat format;
        /// <summary>
        /// Per-mille picture positions of the live zones, at the same index as trackers.
        /// </summary>
        private ArrayList trackerPercentInfo;
        #endregion

        /***********************************************************\
        |* 현재 카메라 채널 중에서 가능한 채널의 값을 가진다.        *|
        \***********************************************************/
        public void GetParams(ArrayList _list)
        {
            // Appends one IntelliZoneParams per live tracker and does not clear _list first, so
            // callers pass a new list.
            for (int i = 0; i < trackers.Count; i++)
            {
                TrackerControlIZ tracker = trackers[i];
                IntelliZoneParams izParams = new IntelliZoneParams();

                // Relies on trackerPercentInfo having an entry at every tracker index.
                CSEnvironment.TrackerPercentInfo tpInfo = (CSEnvironment.TrackerPercentInfo)trackerPercentInfo[i];
                izParams.xPercent = tpInfo.nPercentStartX;
                izParams.yPercent = tpInfo.nPercentStartY;
                izParams.wPercent = tpInfo.nPercentSizeWidth;
                izParams.hPercent = tpInfo.nPercentSizeHeight;

                izParams.intelliPresetName = tracker.IntelliPresetName;
                izParams.percentOfChanges = tracker.PercentOfChanges;
                izParams.goToPresetID = tracker.GoToPresetID;
                izParams.dwellTime = tracker.DwellTime;
                izParams.priority = tracker.Priority;
                izParams.controlOutput = tracker.ControlOutput;

                // The relative camera and preset are saved only if the camera is in
                // vctEnabledChannel. For example, with enabled {0, 2}, a zone tied to camera 1 is
                // saved with -1 and -1.
                int nCameraID = tracker.RelativeCameraID;
                bool bCameraOn = false;
                for(int j=0; j<vctEnabledChannel.Count; j++)
                {
                    int nEnabledCameraID = (int)vctEnabledChannel[j];
                    if(nCameraID==nEnabledCameraID)
                    {
                        bCameraOn = true;
                        break;
                    }
                } //end for

                if (bCameraOn == true)
                {
                    izParams.relativeCameraID = tracker.RelativeCameraID;
                    izParams.relativePresetID = tracker.RelativePresetID;
                }
                else 
                {
                    izParams.relativeCameraID = -1;
                    izParams.relativePresetID = -1;
                }

                // The live tracker keeps its own relative values; only the saved copy is masked.
                _list.Add(izParams);
            }
        }// end public void GetParams


        /***********************************************************\
        |* 현재 카메라 채널 중에서 가능한 채널의 값을 가진다.        *|
        \***********************************************************/
        public void UpdateAllChannelControls(ArrayList _vctEnabledControl)
        {
            // controlOutput is 1-based, with 0 or -1 meaning none, while _vctEnabledControl holds
            // 0-based indexes: output 3 survives only if the list contains 2. Boxed ints compare
            // by value in Contains.
            for (int j = 0; j < trackers.Count; j++)
            {
                TrackerControlIZ tracker = trackers[j];
                if (tracker.ControlOutput > 0 && !_vctEnabledControl.Contains(tracker.ControlOutput - 1))
                    tracker.ControlOutput = 0;
            }

            // Scans channels 0–63 in the stored table, and clears every stored zone whose output
            // is no longer enabled.
            for (int i = 0; i < 64; i++)
            {
                if (AllChannelTrackers[i] != null) 
                {
                    ArrayList list = (ArrayList)AllChannelTrackers[i];
                    for (int k = 0; k < list.Count; k++)
                    {
                        IntelliZoneParams izParam = (IntelliZoneParams)list[k];
                        if (izParam.controlOutput > 0)
                        {
                            if (!_vctEnabledControl.Contains(izParam.controlOutput - 1))
                            {
                                // On the active channel, live trackers with the same output are
                                // also set to 0, so the screen matches the table.
                                if (i == ActiveChannel)
                                {
                                    for (int j = 0; j < trackers.Count; j++)
                                    {
                                        TrackerControlIZ tracker = trackers[j];
                                        if (tracker.ControlOutput == izParam.controlOutput)
                                            tracker.ControlOutput = 0;
                                    }
                                }
                                // Changes the stored object itself, so the table and anyone
                                // holding it see the cleared value.
                                izParam.controlOutput = 0;
                            } //end if
                        } // end if
                    } //end for
                }
            } // end for
        } //end public void UpdateAllChannelControls(ArrayList _vctEnabledControl)

        /***********************************************************\
        |* 현재 카메라 채널 중에서 가능한 채널의 값을 가진다.        *|
        \***********************************************************/
        public void UpdateEnabledChannels(ArrayList _vctEnabledChannel)
        {
            // Keeps the caller's list by reference; GetParams reads it at each save.
            vctEnabledChannel = _vctEnabledChannel;
        }

        /// <summary>
        /// Saves the live zones, then clears every stored go-to or relative preset that no longer
        /// exists. Preset IDs are 1-based and PresetObject.Index is 0-based, so goToPresetID 5 is
        /// matched against Index 4.
        /// </summary>
        public void UpdateAllChannelPresets(ArrayList vctPresetHolderAllCam)
        {
            UpdateCurChannel();

            for (int i = 0; i < 64; i++)
            {
                if (AllChannelTrackers[i] != null)
                {
                    ArrayList vctIzList = (ArrayList)AllChannelTrackers[i];
                    for (int k = 0; k < vctIzList.Count; k++)
                    {
                        IntelliZoneParams izParam = (IntelliZoneParams)vctIzList[k];
                        int nPresetIDIz = izParam.goToPresetID - 1;
                        int nCameraIDIz = izParam.relativeCameraID;
                        int nPresetIDRelativeIz = izParam.relativePresetID - 1;

                        // Zones whose go-to and relative preset are both 0 or -1 need no check.
                        if (nPresetIDIz >= 0 || nPresetIDRelativeIz >= 0)
                        {
                            bool bPresetExistIz = false;
                            bool bPresetExistRelativeIz = false;
                            bool bCameraExistIz = false;
                            bool bCameraExistRelativeIz = false;
                                // Scans the preset holders until the holders of both cameras have
                                // been found; a camera that needs no check counts as found, so the
                                // early break can still be reached.
                                for (int j = 0; j < vctPresetHolderAllCam.Count; j++)
                                {
                                    GraphicControls.Controls.PELBETRO_Specific.PTZ.PresetHolder tmpPresetHolder = (GraphicControls.Controls.PELBETRO_Specific.PTZ.PresetHolder)vctPresetHolderAllCam[j];
                                    if (nPresetIDIz >= 0)
                                    {
                                        // The go-to preset belongs to the zone's own channel i.
                                        if (tmpPresetHolder.Channel == i)
                                        {
                                            ArrayList vctPresetIz = tmpPresetHolder.PresetObjectList;
                                            for (int m = 0; m < vctPresetIz.Count; m++)
                                            {
                                                GraphicControls.Controls.PELBETRO_Specific.PTZ.PresetObject tmpPresetObject = (GraphicControls.Controls.PELBETRO_Specific.PTZ.PresetObject)vctPresetIz[m];
                                                if (tmpPresetObject.Index == nPresetIDIz)
                                                {
                                                    bPresetExistIz = true;
                                                    break;
                                                }
                                            } //end for m
                                            bCameraExistIz = true;
                                        } //end if
                                    } else
                                    {
                                        bCameraExistIz = true;
                                    }

                                    if (nPresetIDRelativeIz >= 0)
                                    {
                                        // The relative preset belongs to the zone's
                                        // relativeCameraID.
                                        if (tmpPresetHolder.Channel == nCameraIDIz)
                                        {
                                            ArrayList vctPresetIz = tmpPresetHolder.PresetObjectList;
                                            for (int m = 0; m < vctPresetIz.Count; m++)
                                            {
                                                GraphicControls.Controls.PELBETRO_Specific.PTZ.PresetObject tmpPresetObject = (GraphicControls.Controls.PELBETRO_Specific.PTZ.PresetObject)vctPresetIz[m];
                                                if (tmpPresetObject.Index == nPresetIDRelativeIz)
                                                {
                                                    bPresetExistRelativeIz = true;
                                                    break;
                                                }
                                            } //end for m
                                            bCameraExistRelativeIz = true;
                                        } //end if
                                    } else
                                    {
                                        bCameraExistRelativeIz = true;
                                    }

                                    if (bCameraExistIz == true)
                                    {
                                        if (bCameraExistRelativeIz == true)
                                        {
                                            break;
                                        }
                                    }
                                } //end for j

                            // A missing preset is cleared to 0, including when no holder for that
                            // camera was found at all.
                            if (nPresetIDIz >= 0)
                            {
                                if (bPresetExistIz == false)
                                {
                                    // On the active channel, live trackers with the same preset
                                    // value are also cleared, so the screen and the table agree.
                                    if (i == ActiveChannel)
                                    {
                                        for (int j = 0; j < trackers.Count; j++)
                                        {
                                            TrackerControlIZ tracker = trackers[j];
                                            if (tracker.GoToPresetID == izParam.goToPresetID)
                                                tracker.GoToPresetID = 0;
                                        }
                                    }
                                    izParam.goToPresetID = 0;
                                }
                            }

                            // Same clearing rule for the relative preset, on the live trackers as
                            // well as the stored zone.
                            if (nPresetIDRelativeIz >= 0)
                            {
                                if (bPresetExistRelativeIz == false)
                                {
                                    if (i == ActiveChannel)
                                    {
                                        for (int j = 0; j < trackers.Count; j++)
                                        {
                                            TrackerControlIZ tracker = trackers[j];
                                            if (tracker.RelativePresetID == izParam.relativePresetID)
                                                tracker.RelativePresetID = 0;
                                        }
                                    }
                                    izParam.relativePresetID = 0;
                                }
                            }
                        }

                        // tracker all camera preset check End.
                    } //end for k
                } //end if
            } // end for
        } //end public void UpdateAllChannelPresets(ArrayList vctPresetHolderAllCam)

        /// <summary>
        /// A change of resolution moves the picture area, so every zone is rebuilt for the new
        /// geometry.
        /// </summary>
        private void DisplayIntelliZone_FrameResolutionChanged(object sender, EventArgs e)
        {
            RefreshDisplayPreview();
        }

        /// <summary>
        /// Recomputes the picture geometry, passes it to the tracker list, saves the live zones as
        /// per-mille values and rebuilds them at the new size; nothing happens when the resolution
        /// is outside 1–254.
        /// </summary>
        private void RefreshDisplayPreview()
        {
            int height = 0;
            int width = 0;
            int leftMargin = 0;

            if ((int)this.LastBlittedFrameResolution > 0 && (int)this.LastBlittedFrameResolution < 255)
            {
                height = this.Height;
                // This first value is replaced by one of the two branches below.
                width = this.Width;
                // 800x600 또는 800x608 으로 나오는 장비의 경우
                if (IsNoNeedLeftMargin())
                {
                    width = this.Width;
                }
                else
                {
                    float infelicity = (float)this.LastBlittedFrameResolutionInPixels.Width / (float)this.LastBlittedFrameResolutionInPixels.Height;
                    if (infelicity < 1.8) // if (screenRatio < hdRatio)
                    {
                        width = (int)((float)height * infelicity); // 건설형
                    }
                    else
                    {
                        width = (int)((float)height * infelicity / 2.0); // 원본
                    }
                }
                leftMargin = (this.Width - width) / 2;

                // The list receives the client area in screen coordinates plus the left margin.
                trackers.SetClientSizeInfo(this.RectangleToScreen(this.ClientRectangle), leftMargin);
                // Saving must come before ReloadChannel, which clears the live lists before
                // rebuilding them from the table.
                UpdateCurChannel();
                ReloadChannel(this.ActiveChannel);
            }
        }

        /// <summary>
        /// Handles the tracker list's callbacks, keeps trackerPercentInfo and the selection history
        /// in step, and reports the result to the owner.
        /// </summary>
        private void trackers_TrackerEvent(object sender, TrackerControlEventArgs e)
        {
            switch (e.Action)
            {
                case TRACKER_ACTION.TRACKER_ADD:
                    // Same picture-geometry rule as AddRect, needed to turn the tracker's pixels
                    // into per-mille values.
                    int height=0, width=0, leftMargin=0;
                    if ((int)this.LastBlittedFrameResolution > 0 && (int)this.LastBlittedFrameResolution < 255)
                    {
                        height = this.Height;

                        // 800x600 또는 800x608 으로 나오는 장비의 경우
                        if (IsNoNeedLeftMargin())
                        {
                            width = this.Width;
                        }
                        else
                        {
                            float infelicity = (float)this.LastBlittedFrameResolutionInPixels.Width / (float)this.LastBlittedFrameResolutionInPixels.Height;
                            if (infelicity < 1.8) // if (screenRatio < hdRatio)
                            {
                                width = (int)((float)height * infelicity); // 건설형
                            }
                            else
                            {
                                width = (int)((float)height * infelicity / 2.0); // 원본
                            }
                        }

                        leftMargin = (this.Width - width) / 2;
                    }

                    // Rectangle should be calculated again with new dimension

                    // Set up backup data to store info for this new newly added tracker
                    CSEnvironment.TrackerPercentInfo trackPercentInfo = new CSEnvironment.TrackerPercentInfo();
                    // Defaults for a newly drawn zone: 10 percent of changes, a dwell time of 5,
                    // an empty name, and -1 (none) for the preset, output and relative fields.
                    TrackerControlIZ ctrl = trackers[e.ID]; ctrl.PercentOfChanges = 10; ctrl.DwellTime = 5;
                    ctrl.IntelliPresetName = ""; ctrl.GoToPresetID = -1; ctrl.ControlOutput = -1;
                    ctrl.RelativeCameraID = -1; ctrl.RelativePresetID = -1;

                    // Tracker rectangles are in screen coordinates; the per-mille math needs
                    // client coordinates.
                    Rectangle _rect = this.RectangleToClient(ctrl.Rect);
                    // The inverse of AddRect: client X 240, margin 80 and width 640 give
                    // floor(160*1000/640 + 0.5) = 250.
                    trackPercentInfo.nPercentStartX = (int)Math.Floor((float)(_rect.X - leftMargin) * 1000f / width + 0.5f);
                    trackPercentInfo.nPercentStartY = (int)Math.Floor((float)(_rect.Y) * 1000f / height + 0.5f);
                    trackPercentInfo.nPercentSizeWidth = (int)Math.Floor((float)(_rect.Width) * 1000f / width + 0.5f);
                    trackPercentInfo.nPercentSizeHeight = (int)Math.Floor((float)(_rect.Height) * 1000f / height + 0.5f);
                    // Appended at the end, matching a tracker that was just added at the end of
                    // the list.
                    trackerPercentInfo.Add(trackPercentInfo);

                    // Send notification for tracker add event
                    nPreId = curId;
                    // The new tracker becomes the selection and remembers the one selected before
                    // it.
                    curId = e.ID;
                    arrPreId[curId] = nPreId;
                    if (noneTrackerEvent != null)
                    {
                        if (curId <= -1)
                        {
                            // Should never happen
                            noneTrackerEvent(this, new DisplayIntelliZoneArgs(DIZ_ACTION.TRACKER_NONE));
                            // 더이상 선택된 tracker가 없음을 알려준다.
                        }
                        else
                        {
                            // 새로운 tracker가 생성됨을 알려준다.
                            noneTrackerEvent(this, new DisplayIntelliZoneArgs(DIZ_ACTION.TRACKER_NEW));
                        }
                    } //end if
                    break;
                // Raised when a tracker is moved, resized or selected; its per-mille position is
                // recalculated and it becomes the selection.
                case TRACKER_ACTION.TRACKER_CHANGE:
                    int height1=0, width1=0, leftMargin1=0;
                    if ((int)this.LastBlittedFrameResolution > 0 && (int)this.LastBlittedFrameResolution < 255)
                    {
                        height1 = this.Height;

                        // 800x600 또는 800x608 으로 나오는 장비의 경우
                        if (IsNoNeedLeftMargin())
                        {
                            width1 = this.Width;
                        }
                        else
                        {
                            float infelicity = (float)this.LastBlittedFrameResolutionInPixels.Width / (float)this.LastBlittedFrameResolutionInPixels.Height;
                            if (infelicity < 1.8) // if (screenRatio < hdRatio)
                            {
                                width1 = (int)((float)height1 * infelicity); // 건설형
                            }
                            else
                            {
                                width1 = (int)((float)height1 * infelicity / 2.0); // 원본
                            }
                        }

                        leftMargin1 = (this.Width - width1) / 2;
                    }
                    
                    // Update tracker rect info
                    TrackerControlIZ ctrl1 = trackers[e.ID];
                    // The tracker's screen rectangle is converted back to client coordinates for
                    // the per-mille calculation.
                    Rectangle _rect1 = this.RectangleToClient(ctrl1.Rect);

                    nPreId = curId;
                    curId = e.ID;
                    // History is recorded only when the selection moves to another tracker, so a
                    // tracker never lists itself as its predecessor.
                    if (nPreId != curId) {
                        arrPreId[curId] = nPreId;
                    }
                    // Recomputes the stored per-mille entry at the same index from the tracker's
                    // current client rectangle.
                    CSEnvironment.TrackerPercentInfo trackPercentInfo2 = (CSEnvironment.TrackerPercentInfo)trackerPercentInfo[e.ID];
                    trackPercentInfo2.nPercentStartX = (int)Math.Floor((float)(_rect1.X - leftMargin1) * 1000f / width1 + 0.5f);
                    trackPercentInfo2.nPercentStartY = (int)Math.Floor((float)(_rect1.Y) * 1000f / height1 + 0.5f);
                    trackPercentInfo2.nPercentSizeWidth = (int)Math.Floor((float)(_rect1.Width) * 1000f / width1 + 0.5f);
                    trackPercentInfo2.nPercentSizeHeight = (int)Math.Floor((float)(_rect1.Height) * 1000f / height1 + 0.5f);

                    // Send notification to set properties to new tracker
                    IntelliZoneParams intelliZoneParams = new IntelliZoneParams();
                    intelliZoneParams.intelliPresetName = ctrl1.IntelliPresetName;
                    intelliZoneParams.percentOfChanges = ctrl1.PercentOfChanges;
                    intelliZoneParams.goToPresetID = ctrl1.GoToPresetID;
                    intelliZoneParams.dwellTime = ctrl1.DwellTime;
                    intelliZoneParams.priority = ctrl1.Priority;
                    intelliZoneParams.controlOutput = ctrl1.ControlOutput;
                    intelliZoneParams.relativeCameraID = ctrl1.RelativeCameraID;
                    intelliZoneParams.relativePresetID = ctrl1.RelativePresetID;

                    if (noneTrackerEvent != null)
                    {
                        if (curId <= -1)
                        {
                            noneTrackerEvent(this, new DisplayIntelliZoneArgs(DIZ_ACTION.TRACKER_NONE));
                        }
                        else
                        {
                            noneTrackerEvent(this, new DisplayIntelliZoneArgs(DIZ_ACTION.TRACKER_SELECTED, intelliZoneParams));
                        }
                    }
                    // Full repaint so the selection and the new position are shown.
                    this.Refresh();
                    break;
                // Removes the percent entry at the removed index, then picks a new selection and
                // renumbers the selection history.
                case TRACKER_ACTION.TRACKER_REMOVE:
                    trackerPercentInfo.RemoveAt(e.ID);

                    if (noneTrackerEvent != null)
                    {
                        if (trackers.Count > 0)
                        {
                            TrackerControlIZ ctrl2;
                            // If the removed tracker was selected and had no predecessor, the last
                            // tracker is selected. If it had one, that predecessor is selected,
                            // one index lower when it sat above the removed index. If another
                            // tracker was selected and sat above the removed one, it moves down
                            // one index. For example, curId 3 removed with arrPreId[3] = 5 selects
                            // trackers[4].
                            if (curId == e.ID && arrPreId[curId] == -1) {
                                // 현재 선택된 tracker 가 없는 tracker 일 경우
                                ctrl2 = trackers[trackers.Count - 1];
                            } else if (curId == e.ID && arrPreId[curId] != -1) {
                                // 현재 선택된 tracker 에서 select 되었던 어떤 tracker 가 있던 경우
                                if (arrPreId[curId] >= curId) {
                                    ctrl2 = trackers[arrPreId[curId] - 1];
                                } else {
                                    ctrl2 = trackers[arrPreId[curId]];
                                }
                            } else if (curId > e.ID) {
                                ctrl2 = trackers[curId - 1];
                            } else {
                                ctrl2 = trackers[curId];
                            }

                            // tracker 관계 재설정
                            for (int i = 0; i < arrPreId.Length; i++)
                            {
                                // Entries that pointed at the removed index take over its
                                // predecessor, and entries above the removed index drop by one.
                                // For example, [-1,0,1] with index 1 removed becomes [-1,0,0] here
                                // and then [-1,0,-1] after the shift below.
                                if (i != e.ID) {
                                    if (arrPreId[i] == e.ID) {
                                        if (arrPreId[e.ID] > e.ID) {
                                            arrPreId[i] = arrPreId[e.ID] - 1;
                                        } else {
                                            arrPreId[i] = arrPreId[e.ID];
                                        }
                                    } else if (arrPreId[i] > e.ID) {
                                        arrPreId[i] = arrPreId[i] - 1;
                                    }
                                }
                            }
                            // Slots from the removed index onward move down one place to follow
                            // the renumbered trackers, and the last slot is reset to -1.
                            for (int i = e.ID; i < arrPreId.Length; i++)
                            {
                                if (i < arrPreId.Length - 1) {
                                    arrPreId[i] = arrPreId[i + 1];
                                } else {
                                    arrPreId[arrPreId.Length - 1] = -1;
                                }
                            }

                            // Falls back to the last tracker when the indexer returned null.
                            if (ctrl2 == null) { 
                                ctrl2 = trackers[trackers.Count - 1];
                            }
                            // The selection follows the chosen tracker's own ID.
                            curId = ctrl2.ID;

                            IntelliZoneParams intelliZoneParams3 = new IntelliZoneParams();
                            intelliZoneParams3.intelliPresetName = ctrl2.IntelliPresetName;
                            intelliZoneParams3.percentOfChanges = ctrl2.PercentOfChanges;
                            intelliZoneParams3.goToPresetID = ctrl2.GoToPresetID;
                            intelliZoneParams3.dwellTime = ctrl2.DwellTime;
                            intelliZoneParams3.priority = ctrl2.Priority;
                            intelliZoneParams3.controlOutput = ctrl2.ControlOutput;
                            intelliZoneParams3.relativeCameraID = ctrl2.RelativeCameraID;
                            intelliZoneParams3.relativePresetID = ctrl2.RelativePresetID;

                            noneTrackerEvent(this, new DisplayIntelliZoneArgs(DIZ_ACTION.TRACKER_SELECTED, intelliZoneParams3));
                        }
                        else
                        {
                            // The last tracker is gone, so the selection is cleared.
                            curId = -1;
                            noneTrackerEvent(this, new DisplayIntelliZoneArgs(DIZ_ACTION.TRACKER_NONE));
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        #region Video analytic Display-Related Members
        /// <summary>
        /// The tracker list changed its alarm blocks, so the control repaints to show them.
        /// </summary>
        private void trackers_OnRefreshAlarmBlockHandler(object sender)
        {
            this.Refresh();
        }
        #endregion

        #region Video Analytic Display-Related Getter/Setter Properties
        /// <summary>
        /// Passes straight through to the base, which makes the flag visible here for the mouse
        /// handlers.
        /// </summary>
        internal override bool ViewTrackkerInfoOnly
        {
            get
            {
                return base.ViewTrackkerInfoOnly;
            }
            set
            {
                base.ViewTrackkerInfoOnly = value;
            }
        }
        #endregion
    } // end public class DisplayIntelliZone : DisplayPreview

    /// <summary>
    /// One zone as saved per channel: its position and size in per-mille of the displayed picture
    /// plus its settings. Preset, output and relative IDs are 1-based; -1 means none, and the
    /// checks also treat 0 as none.
    /// </summary>
    public class IntelliZoneParams
    {
        /// <summary>
        /// 0–1000 of the picture width, measured from the left edge of the picture rather than from
        /// the control's left edge.
        /// </summary>
        public int xPercent;
        public int yPercent;
        public int wPercent;
        public int hPercent;

        public string intelliPresetName;
        public int percentOfChanges;
        /// <summary>
        /// 1-based; UpdateAllChannelPresets compares value minus one with PresetObject.Index.
        /// </summary>
        public int goToPresetID = -1;
        public int dwellTime;
        public int priority;
        /// <summary>
        /// 1-based output number; UpdateAllChannelControls compares value minus one with the
        /// enabled list.
        /// </summary>
        public int controlOutput = -1;
        public int relativeCameraID = -1;
        public int relativePresetID = -1;
    }

    /// <summary>
    /// Payload of noneTrackerEvent; intelliZoneParames stays null when the one-argument constructor
    /// is used, and in this control only TRACKER_SELECTED events carry settings.
    /// </summary>
    public class DisplayIntelliZoneArgs : EventArgs
    {
        public DIZ_ACTION action;
        public IntelliZoneParams intelliZoneParames;

        public DisplayIntelliZoneArgs(DIZ_ACTION _action)
        {
            action = _action;
        }

        public DisplayIntelliZoneArgs(DIZ_ACTION _action, IntelliZoneParams _intelliZoneParames)
        {
            action = _action;
            intelliZoneParames = _intelliZoneParames;
        }
    } // end public class DisplayIntelliZoneArgs : EventArgs
} // end namespace GraphicControls
