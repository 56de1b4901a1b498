/*
 * Keeps rectangular motion-detection areas for the video channel shown in the preview and stores
 * the areas of every channel in one table. Each live area is a TrackerControl holding a screen
 * rectangle. A parallel list holds the same area as per-mille (0-1000) fractions of the displayed
 * video picture, so areas survive resizing and frame-resolution changes. Mouse input goes through
 * the tracker list under a mutex. The list raises add/change/remove events, which update the
 * per-mille list, the current selection and a table of previous selections, and then publish the
 * selected area's settings through m_SenseEvent. Changing channel writes the live areas back to
 * the table with GetParams and rebuilds them from the new channel's entry with AddRect.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    [ToolboxItem(false)]
    public class DisplayPreviewMotion : GraphicControls.Controls.PELBETRO_Specific.Video_Display.DisplayPreview
    {
        /// <summary>
        /// Live trackers for the active channel only. Rectangles are kept in screen coordinates and
        /// converted with RectangleToClient or RectangleToScreen wherever they meet
        /// control-relative geometry.
        /// </summary>
        private TrackerControlList trackers = new TrackerControlList();
        /// <summary>
        /// Channel number to ArrayList of MotionParams. Key 64 holds the shared ExtraMotionInfo
        /// only between GetTrackerHashtable and the next SetupTrackerHashtable. The active
        /// channel's entry can lag behind the live trackers until UpdateCurChannel or SwitchChannel
        /// writes them back.
        /// </summary>
        private Hashtable AllChannelTrackers = new Hashtable();

        /// <summary>
        /// Index of the selected tracker in trackers, or -1 when nothing is selected; every Set*
        /// method writes into trackers[curId].
        /// </summary>
        private int curId = -1;
        /// <summary>
        /// True between MouseDown and MouseUp; OnPaint draws nothing while it is set because the
        /// mouse handlers draw the trackers themselves.
        /// </summary>
        private bool isMouseDown = false;

        /// <summary>
        /// Must stay index-aligned with trackers: entry i is the per-mille geometry of trackers[i].
        /// GetParams pairs them by index, so an insert or removal in one list without the other
        /// mixes up areas.
        /// </summary>
        private ArrayList trackerPercentInfos;
        /// <summary>
        /// One slot per tracker index, five to match MaxTrackerNumber. Slot i holds the index that
        /// was selected just before tracker i became selected, or -1. Removal reads it to pick the
        /// next selection and then re-indexes it.
        /// </summary>
        private int[] arrPreId = new int[] { -1, -1, -1, -1, -1 };
        /// <summary>
        /// Scratch holder for the selection index in force before a tracker event moves curId.
        /// </summary>
        private int nPreId = -1;

        //Support for uniform control rotate dwell time
        private ExtraMotionInfo extraInfo;
        /// <summary>
        /// Channel numbers accepted as full-screen targets; GetParams replaces any other target
        /// with -1. The list is replaced by reference in UpdateEnabledChannels.
        /// </summary>
        private ArrayList vctEnabledChannel = new ArrayList();

        //Add lock over trackers' list
        private Mutex lockTrackerList = new Mutex();

        #region Custom event for passing motion tracking params to tabpage
        /// <summary>
        /// Sends the selected area's fourteen settings to listeners; all fourteen set to -1 means
        /// the channel has no selected area.
        /// </summary>
        public delegate void SensitiveEventHandler(object sender, MotionSenseEventArgs e);
        public event SensitiveEventHandler m_SenseEvent;

        /// <summary>
        /// Reports the rotate dwell time and the two display flags of extraInfo once
        /// SetupTrackerHashtable has settled them.
        /// </summary>
        public delegate void ExtraInformationEventhandler(object sender, ExtraInformationEventArgs e);
        public event ExtraInformationEventhandler setExtraInfo;
        #endregion

        /// <summary>
        /// Mouse events are handled here and forwarded to the tracker list. The list answers
        /// through trackers_TrackerEvent, which keeps the per-mille list and the selection in step.
        /// </summary>
        public DisplayPreviewMotion()
            : base()
        {
            this.MouseDown += new MouseEventHandler(Motion_MouseDown);
            this.MouseUp += new MouseEventHandler(Motion_MouseUp);
            this.MouseMove += new MouseEventHandler(Motion_MouseMove);
            this.MouseLeave += new EventHandler(DisplayPreviewMotion_MouseLeave);
            FrameResolutionChanged += new EventHandler(DisplayPreviewMotion_FrameResolutionChanged);

            trackerPercentInfos = new ArrayList();
            // Must not exceed the five slots of arrPreId, which is indexed by tracker index.
            trackers.MaxTrackerNumber = 5;
            trackers.ChannelID = activeChannel;
            trackers.TrackerEvent += new TrackerControlEventHandler(trackers_TrackerEvent);
        }

        /// <summary>
        /// Switching saves the old channel's live areas, loads the new channel's areas, selects the
        /// last loaded one and publishes its settings before the base class sees the new value.
        /// </summary>
        public override int ActiveChannel
        {
            get
            {
                return base.ActiveChannel;
            }
            set
            {
                // Returning early on an unchanged value avoids a save-and-reload that would reset
                // the selection to the last area.
                if (base.ActiveChannel == value)
                    return;

                lockTrackerList.WaitOne();
                // The field activeChannel still names the old channel here because
                // base.ActiveChannel is only assigned at the end of this setter.
                SwitchChannel(activeChannel, value);

                if (trackers.Count > 0)
                {
                    // The last tracker becomes the selection, matching ReloadChannel's choice.
                    TrackerControl t = trackers[trackers.Count - 1];
                    curId = t.ID;

                    if (null != m_SenseEvent)
                    {
                        m_SenseEvent(this, new MotionSenseEventArgs(
                            t.MOTION_SENSITIVITY,
                            t.MOTION_USE_ALARM,
                            t.MOTION_ALARM_START_HOUR,
                            t.MOTION_ALARM_START_MINUTE,
                            t.MOTION_ALARM_END_HOUR,
                            t.MOTION_ALARM_END_MINUTE,
                            t.MOTION_USE_CONTROL,
                            t.MOTION_CONTROL_NUMBER,
                            t.MOTION_CONTROL_HOUR,
                            t.MOTION_CONTROL_MINUTE,
                            t.MOTION_CONTROL_SECOND,
                            t.MOTION_USE_FULL_SCREEN,
                            t.MOTION_FULL_SCREEN_CHANNEL_NO,
                            t.MOTION_FULL_SCREEN_DWELL_TIME
                        ));
                    }
                }
                else
                {
                    //no record in current channle
                    curId = -1;
                    if (null != m_SenseEvent)
                    {
                        // No areas on the new channel, so listeners get the all -1 "no selection"
                        // record.
                        m_SenseEvent(this, new MotionSenseEventArgs(-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1));
                    }
                }

                lockTrackerList.ReleaseMutex();

                // Assigned after the mutex is released and the trackers are rebuilt, so the base
                // class switches to a channel whose areas are already loaded.
                base.ActiveChannel = value;               
            }
        }

        public int CURSEL
        {
            get
            {
                return curId;
            }
        }

        /// <summary>
        /// Loads a full area table from the caller, takes the shared extra info out of key 64,
        /// reports it through setExtraInfo and rebuilds the active channel's trackers from the
        /// table.
        /// </summary>
        public void SetupTrackerHashtable(Hashtable _allchanrects)
        {
            // The caller's table object is kept, not copied, so the Remove(64) below also changes
            // the caller's table.
            AllChannelTrackers = _allchanrects;

            //Extract out the extra info
            if (extraInfo == null)
            {
                // Defaults apply only when no earlier call created extraInfo and the table has no
                // key 64: rotate dwell time 1, both flags false.
                extraInfo = new ExtraMotionInfo();
                extraInfo.isGreen = false;
                extraInfo.nRotateDwellTime = 1;
                extraInfo.isDisplayMotion = false;
            }

            ExtraMotionInfo info = null;
            // A table without key 64 gives null here and keeps the current extraInfo.
            info = (ExtraMotionInfo)AllChannelTrackers[64];
            if (info != null)
            {
                extraInfo = info;
            }

            // Removing the key keeps channel lookups and the 0-63 loops from meeting a value that
            // is not an ArrayList.
            AllChannelTrackers.Remove(64);

            //Notify motion setting dialog 
            if (null != setExtraInfo)
            {
                setExtraInfo(this, new ExtraInformationEventArgs(extraInfo.nRotateDwellTime, extraInfo.isGreen, extraInfo.isDisplayMotion));
            }


            // ReloadChannel clears the old trackers first because it is given the active channel.
            ReloadChannel(ActiveChannel);            
        }
       
        /// <summary>
        /// Writes the live trackers back into the table under the active channel. An empty snapshot
        /// removes the key, so a channel without areas has no entry instead of an empty list.
        /// </summary>
        public void UpdateCurChannel()
        {
            if (ActiveChannel != -1)
            {
                ArrayList ret = new ArrayList();
                GetParams(ret);

                if (ret.Count == 0)
                {
                    AllChannelTrackers.Remove(ActiveChannel);
                }
                else
                {
                    AllChannelTrackers[ActiveChannel] = ret;
                } 
            }
        }        

        /// <summary>
        /// Returns the live table object, not a copy, after saving the active channel. Key 64 stays
        /// in the table afterwards; SetupTrackerHashtable is what removes it again.
        /// </summary>
        public Hashtable GetTrackerHashtable()
        {
            UpdateCurChannel();

            AllChannelTrackers[64] = extraInfo; 

            return AllChannelTrackers;
        }

        /// <summary>
        /// Forgets the stored areas of every channel, including key 64. The live trackers and
        /// extraInfo stay, so the next UpdateCurChannel or GetTrackerHashtable writes the active
        /// channel back.
        /// </summary>
        public void ClearTrackerHashtable()
        {
            AllChannelTrackers = new Hashtable();
        }

        /// <summary>
        /// The flag is set before drawing so that paints during the drag are skipped.
        /// Control.MousePosition is in screen coordinates, like the tracker rectangles.
        /// </summary>
        protected void Motion_MouseDown(object sender, MouseEventArgs e)
        {
            isMouseDown = true;
            lockTrackerList.WaitOne();

            trackers.OnMouseDown(sender, e, Control.MousePosition);

            using (Graphics g = this.CreateGraphics())
            {
                trackers.Draw(g, this);
            }

            lockTrackerList.ReleaseMutex();
        }

        /// <summary>
        /// The flag is cleared before Refresh so that the repaint draws the trackers again.
        /// </summary>
        protected void Motion_MouseUp(object sender, MouseEventArgs e)
        {
            lockTrackerList.WaitOne();

            trackers.OnMouseUp(sender, e, Control.MousePosition, ViewTrackkerInfoOnly);

            lockTrackerList.ReleaseMutex();

            isMouseDown = false;
            this.Refresh();
        }

        /// <summary>
        /// Runs on every move, with or without a button pressed, and redraws the trackers directly
        /// on the control.
        /// </summary>
        protected void Motion_MouseMove(object sender, MouseEventArgs e)
        {
            lockTrackerList.WaitOne();

            trackers.OnMouseMove(sender, e, Control.MousePosition, ViewTrackkerInfoOnly);

            using (Graphics g = this.CreateGraphics())
            {
                trackers.Draw(g, this);
            }

            lockTrackerList.ReleaseMutex();
        }

        /// <summary>
        /// Refresh repaints the control, so anything the mouse handlers drew directly is replaced
        /// by a normal paint.
        /// </summary>
        private void DisplayPreviewMotion_MouseLeave(object sender, EventArgs e)
        {
            lockTrackerList.WaitOne();
            trackers.OnMouseLeave(sender, e);
            lockTrackerList.ReleaseMutex();

            this.Refresh();
        }

        /// <summary>
        /// Looks the tracker up by index and removes it only when its ID equals that index. The
        /// per-mille entry at the same index is removed as well so that the two lists stay aligned.
        /// </summary>
        private void DeleteTracker(int id)
        {
            TrackerControl t = trackers[id];
            if (t.ID == id)
            {
                trackers.Remove(t);
                trackerPercentInfos.RemoveAt(id);

                if ((0 == trackers.Count)
                    && (null != m_SenseEvent))
                {
                    m_SenseEvent(this, new MotionSenseEventArgs(-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1));
                }

                this.Refresh();
            }
        }

        /// <summary>
        /// Keeps trackerPercentInfos, curId and arrPreId in step with the tracker list after it
        /// adds, changes or removes an area, and publishes the resulting selection through
        /// m_SenseEvent.
        /// </summary>
        private void trackers_TrackerEvent(object sender, TrackerControlEventArgs e)
        {
            switch (e.Action)
            {
                case TRACKER_ACTION.TRACKER_ADD:
                    {
                        #region
                        int specifyWidth = 0;
                        int specifyHeight = 0;
                        int specifyleft = 0;

                        // The displayed picture is computed only for a frame resolution above 0
                        // and below NORMAL; otherwise width, height and left stay 0. Example:
                        // frame 704x576 gives ratio 1.222, below 1.8. A control of 640x480 then
                        // gets width (int)(480*1.222)=586 and left (640-586)/2=27.
                        if (LastBlittedFrameResolution > 0 && LastBlittedFrameResolution < CSEnvironment.VIDEO_DATA_RESOLUTION.NORMAL )
                        {
                            specifyHeight = this.Height;

                            if (IsNoNeedLeftMargin())
                            {
                                specifyWidth = this.Width;
                            }
                            else
                            {
                                float currenProportion = (float)LastBlittedFrameResolutionInPixels.Width / LastBlittedFrameResolutionInPixels.Height;
                                // Frames with a ratio of 1.8 or more are drawn at half the
                                // computed width; 1408x576 (ratio 2.444) at height 480 also gives
                                // 586.
                                if (currenProportion < 1.8)
                                    specifyWidth = (int)(specifyHeight * currenProportion);
                                else
                                    specifyWidth = (int)(specifyHeight * currenProportion / 2);
                            }

                            // The picture is centred horizontally, so the left margin is half the
                            // unused width.
                            specifyleft = (this.Width - specifyWidth) / 2;
                        }

                        CSEnvironment.TrackerPercentInfo info = new CSEnvironment.TrackerPercentInfo();
                        TrackerControl tracker = trackers[e.ID];
                        // Tracker rectangles are in screen coordinates and must be made
                        // control-relative before they are measured against the picture.
                        Rectangle rect = this.RectangleToClient(tracker.Rect);

                        // Per-mille, rounded to nearest. Continuing the example, rect.X 127 gives
                        // (127-27)*1000/586 = 170.6, which stores 171; the margin is subtracted
                        // only on X.
                        info.nPercentStartX = (int)Math.Floor((rect.X - specifyleft) * 1000f / specifyWidth + 0.5);
                        info.nPercentStartY = (int)Math.Floor(rect.Y * 1000f / specifyHeight + 0.5);

                        info.nPercentSizeWidth = (int)Math.Floor(rect.Width * 1000f / specifyWidth + 0.5);
                        info.nPercentSizeHeight = (int)Math.Floor(rect.Height * 1000f / specifyHeight + 0.5);

                        trackerPercentInfos.Add(info);

                        // The previous selection is recorded under the new tracker's slot, so
                        // removing this tracker later can return to it.
                        nPreId = curId;

                        curId = e.ID;
                        arrPreId[curId] = nPreId;

                        if (m_SenseEvent != null)
                        {
                            // Taken only when e.ID itself is negative, because curId was just set
                            // to e.ID.
                            if (curId <= -1)
                            {
                                m_SenseEvent(this, new MotionSenseEventArgs(-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1));
                            }
                            else
                            {
                                m_SenseEvent(this, new MotionSenseEventArgs(
                                    tracker.MOTION_SENSITIVITY,
                                    tracker.MOTION_USE_ALARM,
                                    tracker.MOTION_ALARM_START_HOUR,
                                    tracker.MOTION_ALARM_START_MINUTE,
                                    tracker.MOTION_ALARM_END_HOUR,
                                    tracker.MOTION_ALARM_END_MINUTE,
                                    tracker.MOTION_USE_CONTROL,
                                    tracker.MOTION_CONTROL_NUMBER,
                                    tracker.MOTION_CONTROL_HOUR,
                                    tracker.MOTION_CONTROL_MINUTE,
                                    tracker.MOTION_CONTROL_SECOND,
                                    tracker.MOTION_USE_FULL_SCREEN,
                                    tracker.MOTION_FULL_SCREEN_CHANNEL_NO,
                                    tracker.MOTION_FULL_SCREEN_DWELL_TIME
                                    ));
                            }
                        }
                        #endregion
                        break;
                    }
                case TRACKER_ACTION.TRACKER_CHANGE:
                    {
                        #region
                        int specifyWidth = 0;
                        int specifyHeight = 0;
                        int specifyleft = 0;

                        if (LastBlittedFrameResolution > 0 && LastBlittedFrameResolution < CSEnvironment.VIDEO_DATA_RESOLUTION.NORMAL)
                        {
                            specifyHeight = this.Height;

                            if (IsNoNeedLeftMargin())
                            {
                                specifyWidth = this.Width;
                            }
                            else
                            {
                                float currenProportion = (float)LastBlittedFrameResolutionInPixels.Width / LastBlittedFrameResolutionInPixels.Height;

                                if (currenProportion < 1.8)
                                    specifyWidth = (int)(specifyHeight * currenProportion);
                                else
                                    specifyWidth = (int)(specifyHeight * currenProportion / 2);
                            }

                            specifyleft = (this.Width - specifyWidth) / 2;
                        }

                        TrackerControl tracker = trackers[e.ID];
                        Rectangle rect = this.RectangleToClient(tracker.Rect);

                        nPreId = curId;

                        curId = e.ID;

                        // The predecessor slot is only rewritten when the selection actually
                        // moves, so dragging the selected area again cannot make it its own
                        // predecessor.
                        if (nPreId != curId)
                        {
                            arrPreId[curId] = nPreId;
                        }

                        // The geometry of the changed tracker is recomputed from its current
                        // rectangle with the same per-mille rounding as on add.
                        CSEnvironment.TrackerPercentInfo Info = (CSEnvironment.TrackerPercentInfo)trackerPercentInfos[e.ID];
                        Info.nPercentStartX = (int)Math.Floor((rect.X - specifyleft) * 1000f / specifyWidth + 0.5);
                        Info.nPercentStartY = (int)Math.Floor(rect.Y * 1000f / specifyHeight + 0.5);

                        Info.nPercentSizeWidth = (int)Math.Floor(rect.Width * 1000f / specifyWidth + 0.5);
                        Info.nPercentSizeHeight = (int)Math.Floor(rect.Height * 1000f / specifyHeight + 0.5);

                        if (m_SenseEvent != null)
                        {
                            if (curId <= -1)
                            {
                                m_SenseEvent(this, new MotionSenseEventArgs(-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1));
                            }
                            else
                            {
                                m_SenseEvent(this, new MotionSenseEventArgs(
                                    tracker.MOTION_SENSITIVITY,
                                    tracker.MOTION_USE_ALARM,
                                    tracker.MOTION_ALARM_START_HOUR,
                                    tracker.MOTION_ALARM_START_MINUTE,
                                    tracker.MOTION_ALARM_END_HOUR,
                                    tracker.MOTION_ALARM_END_MINUTE,
                                    tracker.MOTION_USE_CONTROL,
                                    tracker.MOTION_CONTROL_NUMBER,
                                    tracker.MOTION_CONTROL_HOUR,
                                    tracker.MOTION_CONTROL_MINUTE,
                                    tracker.MOTION_CONTROL_SECOND,
                                    tracker.MOTION_USE_FULL_SCREEN,
                                    tracker.MOTION_FULL_SCREEN_CHANNEL_NO,
                                    tracker.MOTION_FULL_SCREEN_DWELL_TIME
                                    ));
                            }
                        }

                        // The full repaint replaces the direct drawing done by the mouse handlers.
                        this.Refresh();
                        #endregion
                        break;
                    }
                // The arithmetic below treats trackers as already one shorter, with every index
                // above e.ID moved down by one.
                case TRACKER_ACTION.TRACKER_REMOVE:
                    {
                        #region
                        trackerPercentInfos.RemoveAt(e.ID);

                        // The reselection and the arrPreId re-indexing below run only when a
                        // listener is attached.
                        if (null != m_SenseEvent)
                        {                            
                            if (trackers.Count > 0)
                            {
                                TrackerControl tracker;
                                                               
                                // The next selection is chosen as follows. If the removed area was
                                // selected and had no predecessor, the last tracker is chosen. If
                                // it had a predecessor, that predecessor is chosen, shifted down
                                // one when it lay above the removed index. If another area was
                                // selected, it is kept, shifted down when it lay above the removed
                                // index.
                                if (curId == e.ID && arrPreId[curId] == -1)
                                {
                                    tracker = (TrackerControl)trackers[trackers.Count - 1];
                                }
                                else if (curId == e.ID && arrPreId[curId] != -1)
                                {
                                    if (arrPreId[curId] >= curId)
                                    {
                                        tracker = (TrackerControl)trackers[arrPreId[curId] - 1];
                                    }
                                    else
                                    {
                                        tracker = (TrackerControl)trackers[arrPreId[curId]];
                                    }
                                }
                                else if (curId > e.ID)
                                {
                                    tracker = (TrackerControl)trackers[curId - 1];
                                }
                                else
                                {
                                    tracker = (TrackerControl)trackers[curId];
                                }
                                
                                // Any slot whose predecessor was the removed area inherits the
                                // removed area's own predecessor. Predecessors above the removed
                                // index drop by one to follow the shifted trackers.
                                for (int j = 0; j < arrPreId.Length; j++)
                                {
                                    if (j != e.ID)
                                    {
                                        
                                        if (arrPreId[j] == e.ID)
                                        {
                                            if (arrPreId[e.ID] > e.ID)
                                            {
                                                arrPreId[j] = arrPreId[e.ID] - 1;
                                            }
                                            else
                                            {
                                                arrPreId[j] = arrPreId[e.ID];
                                            }
                                        }
                                        else if (arrPreId[j] > e.ID)
                                        {
                                            arrPreId[j] = arrPreId[j] - 1;
                                        }
                                    }
                                }

                                
                                // The slots themselves are then shifted left from the removed
                                // index and the last slot is cleared. Example: predecessors
                                // [-1,0,1,-1,-1] with area 1 removed become [-1,0,-1,-1,-1].
                                for (int i = e.ID; i < arrPreId.Length; i++)
                                {
                                    if (i < arrPreId.Length - 1)
                                    {
                                        arrPreId[i] = arrPreId[i + 1];
                                    }
                                    else
                                    {
                                        arrPreId[arrPreId.Length - 1] = -1;
                                    }
                                }
                                              
                                
                                // A null lookup falls back to the last tracker.
                                if (tracker == null)
                                {
                                    tracker = (TrackerControl)trackers[trackers.Count - 1];                                
                                }
                                curId = tracker.ID;

                                m_SenseEvent(this, new MotionSenseEventArgs(
                                                tracker.MOTION_SENSITIVITY,
                                                tracker.MOTION_USE_ALARM,
                                                tracker.MOTION_ALARM_START_HOUR,
                                                tracker.MOTION_ALARM_START_MINUTE,
                                                tracker.MOTION_ALARM_END_HOUR,
                                                tracker.MOTION_ALARM_END_MINUTE,
                                                tracker.MOTION_USE_CONTROL,
                                                tracker.MOTION_CONTROL_NUMBER,
                                                tracker.MOTION_CONTROL_HOUR,
                                                tracker.MOTION_CONTROL_MINUTE,
                                                tracker.MOTION_CONTROL_SECOND,
                                                tracker.MOTION_USE_FULL_SCREEN,
                                                tracker.MOTION_FULL_SCREEN_CHANNEL_NO,
                                                tracker.MOTION_FULL_SCREEN_DWELL_TIME
                                                ));
                            }
                            else
                            {
                                // The last area is gone, so the selection is cleared and listeners
                                // get the all -1 record.
                                curId = -1;
                                m_SenseEvent(this, new MotionSenseEventArgs(-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1));
                            }
                        }
#endregion
                        break;
                    }
            }
        }
        /// <summary>
        /// Rebuilds one live tracker from stored parameters. The stored per-mille values go
        /// straight into trackerPercentInfos rather than being recomputed from rounded pixels, so
        /// repeated save and load cycles do not drift.
        /// </summary>
        private void AddRect(MotionParams ra)
        {
            int specifyWidth = 0;
            int specifyHeight = 0;
            int specifyleft = 0;

            CSEnvironment.TrackerPercentInfo Info = new CSEnvironment.TrackerPercentInfo();
            Info.nPercentStartX = ra.xPercent;
            Info.nPercentStartY = ra.yPercent;
            Info.nPercentSizeWidth = ra.wPercent;
            Info.nPercentSizeHeight = ra.hPercent;
            trackerPercentInfos.Add(Info);

            if (LastBlittedFrameResolution > 0 && LastBlittedFrameResolution < CSEnvironment.VIDEO_DATA_RESOLUTION.NORMAL)
            {
                specifyHeight = this.Height;

                if (IsNoNeedLeftMargin())
                {
                    specifyWidth = this.Width;
                }
                else
                {
                    float currenProportion = (float)LastBlittedFrameResolutionInPixels.Width / LastBlittedFrameResolutionInPixels.Height;

                    if (currenProportion < 1.8)
                        specifyWidth = (int)(specifyHeight * currenProportion);
                    else
                        specifyWidth = (int)(specifyHeight * currenProportion / 2);
                }

                specifyleft = (this.Width - specifyWidth) / 2;
            }

            // The constructor receives the next index; the ID is then overwritten with the stored
            // id below.
            TrackerControl t = new TrackerControl(trackers.Count);
            // This is the inverse of the per-mille conversion. With width 586 and left 27,
            // xPercent 171 gives floor(171*586/1000 + 0.5) + 27 = 100 + 27 = 127. The int product
            // is taken before the division by 1000f.
            t.Rect = new Rectangle((int)Math.Floor(ra.xPercent * specifyWidth / 1000f + 0.5) + specifyleft,
                                   (int)Math.Floor(ra.yPercent * specifyHeight / 1000f + 0.5),
                                   (int)Math.Floor(ra.wPercent * specifyWidth / 1000f + 0.5),
                                   (int)Math.Floor(ra.hPercent * specifyHeight / 1000f + 0.5)
                                   );
            // Converted to screen coordinates, as the tracker list expects.
            t.Rect = this.RectangleToScreen(t.Rect);
            t.MOTION_SENSITIVITY = ra.s;
            t.MOTION_USE_ALARM = ra.nUseAlarm;
            t.MOTION_ALARM_START_HOUR = ra.nAlarmStartHour;
            t.MOTION_ALARM_START_MINUTE = ra.nAlarmStartMinute;
            t.MOTION_ALARM_END_HOUR = ra.nAlarmEndHour;
            t.MOTION_ALARM_END_MINUTE = ra.nAlarmEndMinute;
            t.MOTION_USE_CONTROL = ra.nUseControl;
            t.MOTION_CONTROL_NUMBER = ra.nControlNumber;
            t.MOTION_CONTROL_HOUR = ra.nControlHour;
            t.MOTION_CONTROL_MINUTE = ra.nControlMinute;
            t.MOTION_CONTROL_SECOND = ra.nControlSecond;
            t.MOTION_USE_FULL_SCREEN = ra.nUseFullScreen;
            t.MOTION_FULL_SCREEN_CHANNEL_NO = ra.nFullScreenChannelNo;
            t.MOTION_FULL_SCREEN_DWELL_TIME = ra.dwellTime;

            t.CHANMASK = ra.cm;
            t.ID = ra.id;

            trackers.Add(t);
        }

        /// <summary>
        /// Works from the end so that each RemoveAt index is still valid in trackerPercentInfos.
        /// arrPreId is left untouched; callers reset it with ClearPreIdArray.
        /// </summary>
        private void ClearAll()
        {
            int max = trackers.Count;
            for (int i = max - 1; i >= 0; i--)
            {
                TrackerControl t = trackers[i];

                trackers.Remove(t);
                trackerPercentInfos.RemoveAt(i);
            }

            curId = -1;

            if (null != m_SenseEvent)
            {
                m_SenseEvent(this, new MotionSenseEventArgs(-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1));
            }
        }

        /// <summary>
        /// Forgets every recorded predecessor; done whenever the tracker list is rebuilt, since old
        /// indices no longer apply.
        /// </summary>
        public void ClearPreIdArray()
        {
            for (int i = 0; i < arrPreId.Length; i++)
            {
                arrPreId[i] = -1;
            }
        }

        /// <summary>
        /// Rebuilds the live trackers from the table entry of ch, selects the last one and
        /// publishes its settings. A missing entry leaves the control with no areas, though no -1
        /// record is sent beyond ClearAll's.
        /// </summary>
        private void ReloadChannel(int ch)
        {
            //Lock the tracker list to avoid resource deleted when accessing
            lockTrackerList.WaitOne();

            // Existing trackers and predecessors are cleared only when ch is the active channel;
            // other channels' areas are then added to the live list.
            if (ActiveChannel == ch)
            {
                ClearAll();
                ClearPreIdArray();
            }

            if (AllChannelTrackers[ch] != null)
            {
                ArrayList vct = (ArrayList)AllChannelTrackers[ch];

                for (int i = 0; i < vct.Count; i++)
                {
                    AddRect((MotionParams)vct[i]);
                }

                if (trackers.Count > 0)
                {
                    TrackerControl t = trackers[trackers.Count - 1];
                    curId = t.ID;

                    if (null != m_SenseEvent)
                    {
                        m_SenseEvent(this, new MotionSenseEventArgs(
                            t.MOTION_SENSITIVITY,
                            t.MOTION_USE_ALARM,
                            t.MOTION_ALARM_START_HOUR,
                            t.MOTION_ALARM_START_MINUTE,
                            t.MOTION_ALARM_END_HOUR,
                            t.MOTION_ALARM_END_MINUTE,
                            t.MOTION_USE_CONTROL,
                            t.MOTION_CONTROL_NUMBER,
                            t.MOTION_CONTROL_HOUR,
                            t.MOTION_CONTROL_MINUTE,
                            t.MOTION_CONTROL_SECOND,
                            t.MOTION_USE_FULL_SCREEN,
                            t.MOTION_FULL_SCREEN_CHANNEL_NO,
                            t.MOTION_FULL_SCREEN_DWELL_TIME
                        ));
                    }
                }
            }

            lockTrackerList.ReleaseMutex();

            this.Refresh();
        }

        /// <summary>
        /// This and the following setters write one setting into the selected tracker and do
        /// nothing when curId is -1. The table changes only when the trackers are next saved.
        /// </summary>
        public void SetSense(int sense)
        {
            if (curId != -1)
            {   
                TrackerControl t = trackers[curId];
                t.MOTION_SENSITIVITY = sense;
            }
        }
        public void SetUseAlarm(int nUseAlarm)
        {
            if (curId != -1)
            {   
                TrackerControl t = trackers[curId];
                t.MOTION_USE_ALARM = nUseAlarm;
            }
        }
        public void SetAlarmStartHour(int nAlarmStartHour)
        {
            if (curId != -1)
            {
                TrackerControl t = trackers[curId];
                t.MOTION_ALARM_START_HOUR = nAlarmStartHour;
            }
        }
        public void SetAlarmStartMinute(int nAlarmStartMinute)
        {
            if (curId != -1)
            {
                TrackerControl t = trackers[curId];
                t.MOTION_ALARM_START_MINUTE = nAlarmStartMinute;
            }
        }
        public void SetAlarmEndHour(int nAlarmEndHour)
        {
            if (curId != -1)
            {   
                TrackerControl t = trackers[curId];
                t.MOTION_ALARM_END_HOUR = nAlarmEndHour;
            }
        }
        public void SetAlarmEndMinute(int nAlarmEndMinute)
        {
            if (curId != -1)
            {   
                TrackerControl t = trackers[curId];
                t.MOTION_ALARM_END_MINUTE = nAlarmEndMinute;
            }
        }
        public void SetUseControl(int nUseControl)
        {
            if (curId != -1)
            {   
                TrackerControl t = trackers[curId];
                t.MOTION_USE_CONTROL = nUseControl;
            }
        }
        public void SetControlNumber(int nControlNumber)
        {
            if (curId != -1)
            {
                TrackerControl t = trackers[curId];
                t.MOTION_CONTROL_NUMBER = nControlNumber;
            }
        }
        public void SetControlHour(int nControlHour)
        {
            if (curId != -1)
            {
                TrackerControl t = trackers[curId];
                t.MOTION_CONTROL_HOUR = nControlHour;
            }
        }
        public void SetControlMinute(int nControlMinute)
        {
            if (curId != -1)
            {
                TrackerControl t = trackers[curId];
                t.MOTION_CONTROL_MINUTE = nControlMinute;
            }
        }
        public void SetControlSecond(int nControlSecond)
        {
            if (curId != -1)
            {
                TrackerControl t = trackers[curId];
                t.MOTION_CONTROL_SECOND = nControlSecond;
            }
        }
        public void SetUseFullScreen(int nUseFullScreen)
        {
            if (curId != -1)
            {   
                TrackerControl t = trackers[curId];
                t.MOTION_USE_FULL_SCREEN = nUseFullScreen;
            }
        }
        public void SetFullScreenChannelNo(int nFullScreenChannelNo)
        {
            if (curId != -1)
            {   
                TrackerControl t = trackers[curId];
                t.MOTION_FULL_SCREEN_CHANNEL_NO = nFullScreenChannelNo;
            }
        }
        public void SetFullScreenDwellTime(int nFullScreenDwellTime)
        {
            if (curId != -1)
            {
                TrackerControl t = trackers[curId];
                t.MOTION_FULL_SCREEN_DWELL_TIME = nFullScreenDwellTime;
            }
        }

        /// <summary>
        /// Saves oldchn's live areas (unless oldchn is -1), clears the trackers and loads newchn's
        /// entry. It neither publishes a selection nor repaints. Called directly, it also skips the
        /// mutex and leaves ActiveChannel unchanged.
        /// </summary>
        public void SwitchChannel(int oldchn, int newchn)
        {
            if (oldchn == newchn)
            {
                return;
            }

            if (oldchn != -1)
            {
                ArrayList ret = new ArrayList();
                GetParams(ret);

                if (ret.Count == 0)
                {
                    AllChannelTrackers.Remove(oldchn);
                }
                else
                {
                    AllChannelTrackers[oldchn] = ret;

                    
                } 
            }

            ClearAll();
            ClearPreIdArray();
            // Tells the tracker list which channel the areas now belong to.
            trackers.ChannelID = newchn;

            if (AllChannelTrackers[newchn] != null)
            {
                ArrayList vct = (ArrayList)AllChannelTrackers[newchn];

                for (int i = 0; i < vct.Count; i++)
                {
                    AddRect((MotionParams)vct[i]);
                }
            }
        }

        /// <summary>
        /// Appends one MotionParams per live tracker to _list in tracker order, taking the geometry
        /// from the aligned per-mille entry. The caller's list is not cleared first.
        /// </summary>
        public void GetParams(ArrayList _list)
        {
            for (int i = 0; i < trackers.Count; i++)
            {
                TrackerControl t = trackers[i];
                MotionParams param = new MotionParams();
                CSEnvironment.TrackerPercentInfo Info = (CSEnvironment.TrackerPercentInfo)trackerPercentInfos[i];

                param.xPercent = Info.nPercentStartX;
                param.yPercent = Info.nPercentStartY;
                param.wPercent = Info.nPercentSizeWidth;
                param.hPercent = Info.nPercentSizeHeight;
                param.id = t.ID;
                param.cm = t.CHANMASK;
                param.s = t.MOTION_SENSITIVITY;
                param.nUseAlarm = t.MOTION_USE_ALARM;
                param.nAlarmStartHour = t.MOTION_ALARM_START_HOUR;
                param.nAlarmStartMinute = t.MOTION_ALARM_START_MINUTE;
                param.nAlarmEndHour = t.MOTION_ALARM_END_HOUR;
                param.nAlarmEndMinute = t.MOTION_ALARM_END_MINUTE;
                param.nUseControl = t.MOTION_USE_CONTROL;
                param.nControlNumber = t.MOTION_CONTROL_NUMBER;
                param.nControlHour = t.MOTION_CONTROL_HOUR;
                param.nControlMinute = t.MOTION_CONTROL_MINUTE;
                param.nControlSecond = t.MOTION_CONTROL_SECOND;


                // The full-screen target is kept only if it is in vctEnabledChannel. Otherwise the
                // target becomes -1 and nUseFullScreen stays at its default 0.
                int tempID = t.MOTION_FULL_SCREEN_CHANNEL_NO;
                bool trueType = false;
                for (int j = 0; j < vctEnabledChannel.Count; j++)
                {
                    if (tempID == (int)vctEnabledChannel[j])
                    {
                        trueType = true;
                        break;
                    }
                }

                if (trueType == true)
                {
                    param.nUseFullScreen = t.MOTION_USE_FULL_SCREEN;
                    param.nFullScreenChannelNo = t.MOTION_FULL_SCREEN_CHANNEL_NO;
                }
                else
                {
                    param.nFullScreenChannelNo = -1;
                }

                param.dwellTime = t.MOTION_FULL_SCREEN_DWELL_TIME;

                _list.Add(param);
            }
        }

        /// <summary>
        /// Re-lays out the areas whenever the base class reports a new frame resolution.
        /// </summary>
        private void DisplayPreviewMotion_FrameResolutionChanged(object sender, EventArgs e)
        {
            RefreshDisplayPreview();
        }

        /// <summary>
        /// Only acts for a frame resolution above 0 and below NORMAL, using the same picture-area
        /// rule as tracker events.
        /// </summary>
        private void RefreshDisplayPreview()
        {
            if (LastBlittedFrameResolution > 0 && LastBlittedFrameResolution < CSEnvironment.VIDEO_DATA_RESOLUTION.NORMAL)
            {
                int specifyHeight = this.Height;
                int specifyWidth = this.Width;

                if (IsNoNeedLeftMargin())
                {
                    specifyWidth = this.Width;
                }
                else
                {
                    float currenProportion = (float)LastBlittedFrameResolutionInPixels.Width / LastBlittedFrameResolutionInPixels.Height;

                    if (currenProportion < 1.8)
                        specifyWidth = (int)(specifyHeight * currenProportion);
                    else
                        specifyWidth = (int)(specifyHeight * currenProportion / 2);
                }

                int specifyleft = (this.Width - specifyWidth) / 2;

                // The tracker list receives the control's screen rectangle and the left margin of
                // the picture.
                trackers.SetClientSizeInfo(this.RectangleToScreen(this.ClientRectangle), specifyleft);
                // Saving before reloading keeps the per-mille values and rebuilds the pixel
                // rectangles against the new picture size.
                UpdateCurChannel();
                ReloadChannel(ActiveChannel);
            }
        }

        /// <summary>
        /// Replaces the channel's entry with a single area covering the whole picture (1000x1000
        /// per-mille) with id 0, sensitivity 50 from MotionParams and only the channel's bit set in
        /// the mask; channel 5 gives mask 32.
        /// </summary>
        private void CreateAFullArea(int channelId)
        {
            ArrayList ret = new ArrayList();
            MotionParams param = new MotionParams();
            param.xPercent = 0;
            param.yPercent = 0;
            param.wPercent = 1000;
            param.hPercent = 1000;
            param.id = 0;
            param.cm = 1UL << (int)channelId;
            ret.Add(param);

            AllChannelTrackers[channelId] = ret;
        }
        /// <summary>
        /// The reload shows the new full area at once and selects it.
        /// </summary>
        public void CreateAFullAreaForActiveChannel()
        {
            CreateAFullArea(activeChannel);
            ReloadChannel(activeChannel);
        }

        /// <summary>
        /// extraInfo is created only by SetupTrackerHashtable, so this and the other whole-table
        /// setters below need that call first.
        /// </summary>
        public void SetDisplayMotionForAllMotionAreas(bool _isDisplayMotion)
        {
            extraInfo.isDisplayMotion = _isDisplayMotion;
        }

        /// <summary>
        /// Channels 0-63 each lose their existing areas; key 64 is not touched.
        /// </summary>
        public void CreateAFullAreaForEachChannel()
        {
            for (int i = 0; i < 64; i++)
            {
                CreateAFullArea(i);
            }

            ReloadChannel(activeChannel);
        }

        public void SetRotateDwellTimeForAllChannel(int _rotateDwellTime)
        {
            extraInfo.nRotateDwellTime = _rotateDwellTime; 
        }

        public int GetRotateDwellTimeForAllChannel()
        {
            return extraInfo.nRotateDwellTime;           
        }

        public void SetColorForAllMotionAreas(bool _isGreen)
        {
            extraInfo.isGreen = _isGreen;
        }

        /// <summary>
        /// Control numbers are 1-based, while _vctEnabledControl holds 0-based numbers. Any area
        /// whose control is not enabled has its control number set to 0, both on the live trackers
        /// and in every stored channel. Example: control number 3 with enabled {0,1} checks 2,
        /// finds it missing and becomes 0.
        /// </summary>
        public void UpdateAllChannelControls(ArrayList _vctEnabledControl)
        {
            for (int k = 0; k < trackers.Count; k++)
            {
                TrackerControl t = trackers[k];

                if (t.MOTION_CONTROL_NUMBER > 0 && !_vctEnabledControl.Contains(t.MOTION_CONTROL_NUMBER - 1))
                {
                    t.MOTION_CONTROL_NUMBER = 0;
                }
            }

            for (int i = 0; i < 64; i++)
            {
                if (AllChannelTrackers[i] != null)
                {
                    ArrayList channel = (ArrayList)AllChannelTrackers[i];

                    for (int j = 0; j < channel.Count; j++)
                    {
                        MotionParams param = (MotionParams)channel[j];

                        if (param.nControlNumber > 0 && !_vctEnabledControl.Contains(param.nControlNumber - 1))
                        {
                            // For the active channel the live trackers holding the same control
                            // number are cleared too, so a later save cannot write the old number
                            // back.
                            if (i == ActiveChannel)
                            {
                                for (int k = 0; k < trackers.Count; k++)
                                {
                                    TrackerControl t = trackers[k];

                                    if (t.MOTION_CONTROL_NUMBER == param.nControlNumber)
                                    {
                                        t.MOTION_CONTROL_NUMBER = 0;
                                    }
                                }
                            }

                            param.nControlNumber = 0;
                        }
                    }
                }
            }   
        }

        /// <summary>
        /// Takes effect the next time GetParams saves areas.
        /// </summary>
        public void UpdateEnabledChannels(ArrayList _vctEnabledChannel)
        {
            vctEnabledChannel = _vctEnabledChannel;
        }


        /// <summary>
        /// Passed to the tracker list on mouse move and mouse up.
        /// </summary>
        internal override bool ViewTrackkerInfoOnly
        {
            set
            {
                base.ViewTrackkerInfoOnly = value;                
            }

            get
            {
                return base.ViewTrackkerInfoOnly;
            }
        }


        #region Overrides

        /// <summary>
        /// Nothing, including the base paint, is drawn during a drag, because the mouse handlers
        /// draw straight onto the control then.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (isMouseDown)
            {
                return;
            }

            trackers.Draw(e.Graphics, this);

            base.OnPaint(e);
        }

        /// <summary>
        /// Lets the base class draw the trackers as part of its own drawing.
        /// </summary>
        protected override void DrawMisc(Graphics g, Rectangle clipRect)
        {
            trackers.Draw(g, this);
        }

        #endregion Overrides
    }

    /// <summary>
    /// One stored motion area: geometry, channel mask and the same fourteen settings that
    /// m_SenseEvent carries.
    /// </summary>
    public class MotionParams
    {
        /// <summary>
        /// Position and size are per-mille (0-1000) of the displayed picture, not pixels.
        /// </summary>
        public int xPercent;
        public int yPercent;
        public int wPercent;
        public int hPercent;
        /// <summary>
        /// -1 until the area is given an id from a tracker or from CreateAFullArea.
        /// </summary>
        public int id = -1;
        /// <summary>
        /// Channel mask; CreateAFullArea sets bit n for channel n.
        /// </summary>
        public ulong cm;
        /// <summary>
        /// Sensitivity, 50 unless set.
        /// </summary>
        public int s = 50;
        public int nUseAlarm;
        public int nAlarmStartHour;
        public int nAlarmStartMinute;
        public int nAlarmEndHour;
        public int nAlarmEndMinute;
        public int nUseControl;
        public int nControlNumber;
        public int nControlHour;
        public int nControlMinute;
        public int nControlSecond;
        public int nUseFullScreen;
        /// <summary>
        /// -1 when GetParams found the target outside the enabled channels.
        /// </summary>
        public int nFullScreenChannelNo;
        public int dwellTime;
    }
}
