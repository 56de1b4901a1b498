/*
 * Overlays up to five editable detection rectangles on a video preview, keeps each channel's
 * rectangles in a hashtable, and reports the selected rectangle's settings through
 * m_IntelliGuardEvent. Geometry is held in two forms: screen-coordinate rectangles in the
 * TrackerControlList, and per-mille (0 to 1000) fractions of the displayed video area in
 * trackerPercentInfos, which must stay index-parallel to the list. Loading runs from the hashtable
 * through AddRect into the list. Saving runs from the list plus the percent entries through
 * GetParams back into the hashtable. The list's add, change and remove notifications keep the
 * percent list and the selection history in step, and the mouse handlers, channel switches,
 * reloads and AddDefault take lockTrackerList around changes to the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using CSEnvironment;
using System.Collections;
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    /// <summary>
    /// The setters, the event handler and arrPreId all index the tracker list by tracker ID, so IDs
    /// must run 0..Count-1 in list order.
    /// </summary>
    [ToolboxItem(false)]
    public class DisplayIntelliGuard : DisplayPreview
    {
        public delegate void IntelliGuardEventHandler(object sender, IntelliGuardEventArgs e);
        /// <summary>
        /// Raised when the selection changes or is cleared. With no selection the arguments carry
        /// -1 for the numeric settings, null for both strings and 0 for the active time.
        /// </summary>
        public event IntelliGuardEventHandler m_IntelliGuardEvent;
		
        /// <summary>
        /// Set while a button is held so that OnPaint skips drawing and the mouse handlers draw the
        /// trackers directly instead.
        /// </summary>
        private bool isMouseDown;

        /// <summary>
        /// Set on every TRACKER_CHANGE notification; nothing in this class resets it.
        /// </summary>
        public bool isTrackerChanged;
        /// <summary>
        /// Holds the rectangles of the active channel only; the constructor caps it at five.
        /// </summary>
        TrackerControlList trackers = new TrackerControlList();

        /// <summary>
        /// Maps a channel number to an ArrayList of IntelliGuardParams. UpdateCurChannel and
        /// SwitchChannel remove a channel's key rather than store an empty list.
        /// </summary>
        Hashtable AllChannelTrackers = new Hashtable();
        Hashtable AllRectsAlarmInfo = new Hashtable();

        /// <summary>
        /// ID, and therefore list index, of the selected tracker; -1 when nothing is selected.
        /// </summary>
        int curId = -1;
        /// <summary>
        /// For each tracker ID, the ID that was selected before it, or -1 for none. Its length of 5
        /// matches MaxTrackerNumber, and the two must stay equal.
        /// </summary>
        int[] arrPreId = new int[] { -1, -1, -1, -1, -1 };
        /// <summary>
        /// Holds the previous curId while arrPreId is being updated.
        /// </summary>
        int nPreId = -1;

        /// <summary>
        /// Serialises changes to trackers and trackerPercentInfos between the mouse handlers,
        /// channel switching, ReloadChannel and AddDefault.
        /// </summary>
        private Mutex lockTrackerList = new Mutex();
        /// <summary>
        /// Per-mille geometry of each tracker, at the same index as in trackers; every add or
        /// removal in one list must be mirrored in the other.
        /// </summary>
        ArrayList trackerPercentInfos;

        /// <summary>
        /// Wires the mouse and resolution handlers, limits the list to five rectangles to match
        /// arrPreId, and subscribes to the list's notifications before its timer starts.
        /// </summary>
        public DisplayIntelliGuard()
        {
            this.MouseDown += new MouseEventHandler(Motion_MouseDown);
            this.MouseUp += new MouseEventHandler(Motion_MouseUp);
            this.MouseMove += new MouseEventHandler(Motion_MouseMove);
            this.MouseLeave += new EventHandler(DisplayIntelliGuard_MouseLeave);
            trackerPercentInfos=new ArrayList ();
            this.FrameResolutionChanged += new EventHandler(DisplayIntelliGuard_FrameResolutionChanged);
			
            trackers.MaxTrackerNumber = 5;
            // Takes the field value at construction time; SwitchChannel updates it later.
            trackers.ChannelID = this.activeChannel;

            trackers.TrackerEvent += new TrackerControlEventHandler(
                trackers_TrackerEvent);
            trackers.StartDrawAlarmRectTimer();
		}


        /// <summary>
        /// During a drag the whole paint is skipped, including the base video paint, because the
        /// mouse handlers draw the trackers straight onto the control. The Refresh in MouseUp then
        /// repaints normally.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (isMouseDown)
            {
                return;
            }
            this.trackers.Draw(e.Graphics, this);

            base.OnPaint(e);
        }

        /// <summary>
        /// Draws the trackers whenever the base preview calls for its extra drawing.
        /// </summary>
        protected override void DrawMisc(Graphics g, Rectangle clipRect)
        {
            this.trackers.Draw(g, this);
        }

        /// <summary>
        /// Switching saves the old channel's rectangles, loads the new channel's rectangles and
        /// selects the last one loaded, all under the lock and before the base property changes.
        /// Setting the current value does nothing.
        /// </summary>
        public override int ActiveChannel
        {
            get { return base.ActiveChannel; }
            set
            {
                if (base.ActiveChannel == value)
                    return; 

                // The event handlers below run while this mutex is held.
                lockTrackerList.WaitOne();
                SwitchChannel(this.activeChannel, value);

                if (trackers.Count > 0)
                {
                    // The most recently loaded tracker becomes the selection.
                    TrackerControl tmpTracker = trackers[trackers.Count - 1];
                    curId = tmpTracker.ID;
                    if (m_IntelliGuardEvent != null)
                        m_IntelliGuardEvent(this,
                            new IntelliGuardEventArgs(
                                            tmpTracker.SENDEMAIL,
                                            tmpTracker.AUDIODIAL,
                                            tmpTracker.UPDATEBACKGROUND,
                                            tmpTracker.DETECTIONSENSE,
                                            tmpTracker.SOUNDDURATION,
                                            tmpTracker.DETECTIONSIZE,
                                            tmpTracker.FRESHTIME,
                                            tmpTracker.AREANAME,
                                            tmpTracker.WAVEFILE,
                                            tmpTracker.ACTIVETIME,
                                            tmpTracker.MOTION_USE_CONTROL,
                                            tmpTracker.MOTION_CONTROL_NUMBER,
                                            tmpTracker.MOTION_CONTROL_HOUR,
                                            tmpTracker.MOTION_CONTROL_MINUTE,
                                            tmpTracker.MOTION_CONTROL_SECOND
                            ));
                }
                else
                {
                    // The new channel has no rectangles, so the selection is cleared and the empty
                    // settings are sent.
                    curId = -1;
                    if (m_IntelliGuardEvent != null)
                        m_IntelliGuardEvent(this, new IntelliGuardEventArgs(-1, -1, -1, -1, -1, -1, -1, null, null, 0, -1, -1, -1, -1, -1));
                }
                lockTrackerList.ReleaseMutex();
                // This is set after SwitchChannel, so ActiveChannel still reports the old channel
                // during the switch; SwitchChannel receives both channel numbers explicitly.
                base.ActiveChannel=value;
            }
        }

        /// <summary>
        /// Selected tracker ID, or -1 when nothing is selected.
        /// </summary>
        public int CURSEL
        {
           get
            {
                return curId;
            }
        }
        /// <summary>
        /// Adopts the caller's table by reference, so later saves write into it. It then rebuilds
        /// the on-screen trackers for the active channel.
        /// </summary>
        public void SetupTrackerHashtable(Hashtable _allchanrects)
        {
            AllChannelTrackers = _allchanrects;
            ReloadChannel(ActiveChannel);
        }
        /// <summary>
        /// Writes the current trackers back into AllChannelTrackers under the active channel,
        /// removing the key when there are no trackers. It does nothing while ActiveChannel is -1
        /// and takes no lock.
        /// </summary>
        public void UpdateCurChannel()
        {
            if (this.ActiveChannel > -1)
            {
                ArrayList parms = new ArrayList();
                GetParams(parms);

                if (parms.Count == 0)
                {
                    AllChannelTrackers.Remove(this.ActiveChannel);
                    return;
                }
                else
                {
                    AllChannelTrackers[this.ActiveChannel] = parms;
                }

            }
        }

        /// <summary>
        /// Saves the live trackers first, so the returned table (the same instance held here)
        /// includes unsaved edits.
        /// </summary>
        public Hashtable GetTrackerHashtable()
        {
            UpdateCurChannel();
            return AllChannelTrackers;
        }
        /// <summary>
        /// Only drops the stored channels; the trackers on screen stay until the next switch or
        /// reload.
        /// </summary>
        public void ClearTrackerHashtable()
        {
            AllChannelTrackers = new Hashtable();
        } 
		
        /// <summary>
        /// isMouseDown is set before drawing so that any paint during the drag is suppressed.
        /// Control.MousePosition is in screen coordinates, like the tracker rectangles.
        /// </summary>
        protected void Motion_MouseDown(object sender, MouseEventArgs e)
        {
            isMouseDown = true;
            lockTrackerList.WaitOne();
            this.trackers.OnMouseDown(sender, e, Control.MousePosition);
            using (Graphics g = this.CreateGraphics())
            {
                this.trackers.Draw(g, this);
            }
            lockTrackerList.ReleaseMutex();
        }

		/// <summary>
		/// isMouseDown is cleared after the lock is released and before Refresh, so Refresh paints
		/// the trackers and the video together.
		/// </summary>
		protected void Motion_MouseUp(object sender, MouseEventArgs e)
        {
            lockTrackerList.WaitOne();
            this.trackers.OnMouseUp(sender, e, Control.MousePosition, ViewTrackkerInfoOnly);
            lockTrackerList.ReleaseMutex();
            isMouseDown = false;
            this.Refresh();
        }

        /// <summary>
        /// Each move is drawn directly onto the control rather than by invalidating it, so the
        /// feedback does not wait for a paint.
        /// </summary>
        protected void Motion_MouseMove(object sender, MouseEventArgs e)
        {
            lockTrackerList.WaitOne();
            this.trackers.OnMouseMove(sender, e, Control.MousePosition, ViewTrackkerInfoOnly);
            using (Graphics g = this.CreateGraphics())
            {
                this.trackers.Draw(g, this);
            }
            lockTrackerList.ReleaseMutex();
        }

        /// <summary>
        /// Lets the list end any hover or drag state, then repaints.
        /// </summary>
        private void DisplayIntelliGuard_MouseLeave(object sender, EventArgs e)
        {
            lockTrackerList.WaitOne();
            this.trackers.OnMouseLeave(sender, e);
            lockTrackerList.ReleaseMutex();
            this.Refresh();
        }

		
		/// <summary>
		/// Removes a tracker only when its ID equals its position, and removes the percent entry at
		/// the same index. When the list becomes empty it sends the empty settings. curId is left
		/// unchanged.
		/// </summary>
		private void DeleteTracker(int id)
		{
			TrackerControl tracker = trackers[id];
			if(tracker.ID == id)
			{
				trackers.Remove(tracker);
                trackerPercentInfos.RemoveAt(id);
                if (trackers.Count == 0 && m_IntelliGuardEvent != null)
                {
                    m_IntelliGuardEvent(this, new IntelliGuardEventArgs(-1, -1, -1, -1, -1, -1, -1, null, null, 0,-1, -1, -1, -1, -1));
                }
			}
		}

		/// <summary>
		/// Rejects a rectangle narrower or shorter than 10 pixels, or one whose top-left corner is
		/// negative. For example, (5,5)-(14,40) fails because its width is 9.
		/// </summary>
		private bool TestValidRect(Point topleft, Point bottomright)
		{
			if((bottomright.X - topleft.X < 10) || (bottomright.Y - topleft.Y < 10) 
				|| (topleft.X < 0) || (topleft.Y < 0))
			{
				return false;
			}
			else
			{
				return true;
			}
		}
        
        /// <summary>
        /// Rebuilds one tracker from stored parameters. The per-mille geometry is kept as given in
        /// trackerPercentInfos, and the screen rectangle is computed from the video area currently
        /// displayed.
        /// </summary>
        private void AddRect(IntelliGuardParams ra)
        {
            int fullHeight = 0;
            int fullWidth = 0;
            int width_margin = 0;
            TrackerPercentInfo trackerPercentInfo=new TrackerPercentInfo ();
            trackerPercentInfo.nPercentStartX =ra.xPercent;
            trackerPercentInfo.nPercentStartY = ra.yPercent;
            trackerPercentInfo.nPercentSizeWidth = ra.wPercent;
            trackerPercentInfo.nPercentSizeHeight = ra.hPercent;
            // Appended before the tracker, so both lists grow together.
            trackerPercentInfos.Add(trackerPercentInfo);
            // Convert x,y percentages to an absolute position.
            // Calculate the beginning x position of the rectangle.
            if (this.LastBlittedFrameResolution > 0 && this.LastBlittedFrameResolution < VIDEO_DATA_RESOLUTION.NORMAL)
            {
                // The video area is measured only when a frame resolution is known and below
                // NORMAL. Otherwise the sizes stay 0 and the rectangle comes out empty at the
                // control's origin.
                fullHeight = this.Height;

                if (IsNoNeedLeftMargin())
                {
                    fullWidth = this.Width;
                }
                else
                {
                    float ratio = 0F;
                    //Calculate aspect ratio
                    ratio = LastBlittedFrameResolutionInPixels.Width / (float)this.LastBlittedFrameResolutionInPixels.Height;
                    // The displayed width follows the frame's aspect ratio at full control height,
                    // and ratios of 1.8 or more use half of that. For example, a 800x480 control
                    // showing a 704x576 frame gives ratio 1.222 and width 586.
                    if (ratio < 1.8)
                    {
                        fullWidth = (int)(fullHeight * ratio);
                    }
                    else
                    {
                        fullWidth = (int)(fullHeight * ratio / 2);
                    }
                }
                 // Centres the video horizontally: in the example above, (800 - 586) / 2 = 107.
                 width_margin = (int)((this.Width - fullWidth) / 2);
            }
            TrackerControl rt = new TrackerControl(trackers.Count);
            // Converts per-mille to pixels with rounding. For example, xPercent 500 gives
            // floor(500*586/1000 + 0.5) = 293, and adding the 107 margin gives 400.
            rt.Rect = new Rectangle(
                                (int)Math.Floor(ra.xPercent * fullWidth / 1000F + 0.5) + width_margin,
                                (int)Math.Floor(ra.yPercent * fullHeight / 1000F + 0.5),
                                (int)Math.Floor(ra.wPercent * fullWidth / 1000F + 0.5),
                                (int)Math.Floor(ra.hPercent * fullHeight / 1000F + 0.5)
                            );
            // Trackers hold screen coordinates, which match the Control.MousePosition values
            // passed by the mouse handlers.
            rt.Rect = RectangleToScreen(rt.Rect);

            rt.SENSE = ra.s;
            rt.SENDEMAIL = ra.sendemail;
            rt.AUDIODIAL = ra.audiodial;
            rt.UPDATEBACKGROUND = ra.updatebackground;
            rt.DETECTIONSENSE = ra.detectionsense;
            rt.DETECTIONSIZE = ra.detectionsize;
            rt.SOUNDDURATION = ra.soundduration;
            rt.FRESHTIME = ra.freshtime;
            rt.AREANAME = ra.areaname;
            rt.SPANALARM = ra.spanalarm;
            rt.WAVEFILE = ra.wavefile;

            rt.ACTIVETIME = ra.activeTime;
            rt.MOTION_USE_CONTROL = ra.nUseControl;
            rt.MOTION_CONTROL_NUMBER = ra.nControlNumber;
            rt.MOTION_CONTROL_HOUR = ra.nControlHour;
            rt.MOTION_CONTROL_MINUTE = ra.nControlMinute;
            rt.MOTION_CONTROL_SECOND = ra.nControlSecond;

            rt.CHANMASK = ra.cm;
            // The ID is assigned from the stored parameters after construction. Other code indexes
            // trackers by this value, so it must equal the list position.
            rt.ID = ra.id;
            trackers.Add(rt);
        }
        /// <summary>
        /// Empties both parallel lists from the back so that each RemoveAt index is still valid,
        /// then clears the selection and sends the empty settings. The stored per-channel table and
        /// arrPreId are left as they are.
        /// </summary>
        public void ClearAll()
        {
            int cnt = trackers.Count;
            for (int i = cnt - 1; i >= 0; i--)
            {
                TrackerControl tmpTracker = trackers[i];
                trackers.Remove(tmpTracker);
                trackerPercentInfos.RemoveAt(i);
            }
            curId = -1;
            if (m_IntelliGuardEvent != null)
                m_IntelliGuardEvent(this,
                    new IntelliGuardEventArgs(-1, -1, -1, -1, -1, -1, -1, null, null, 0, -1, -1, -1, -1, -1));
        }
        /// <summary>
        /// Forgets the selection history; it is called together with ClearAll whenever the list is
        /// rebuilt.
        /// </summary>
        public void ClearPreIdArray()
        {
            for (int i = 0; i < arrPreId.Length; i++ )
                arrPreId[i] = -1;
        }
        /// <summary>
        /// Clears the list only when ch is the active channel; otherwise the stored rectangles are
        /// appended to the current list. It then selects the last tracker. If ch has no stored
        /// entry, no event beyond the one from ClearAll is sent. It repaints after releasing the
        /// lock.
        /// </summary>
        private void ReloadChannel(int ch)
        {
            lockTrackerList.WaitOne();
            if (this.ActiveChannel ==ch)
            {
                ClearAll();
                ClearPreIdArray();
            }
            if (AllChannelTrackers[ch] != null)
            {
                ArrayList rlist = (ArrayList)AllChannelTrackers[ch];
                for (int i = 0; i < rlist.Count; i++)
                {
                    AddRect((IntelliGuardParams)rlist[i]);
                }
                if (trackers.Count > 0)
                {
                    TrackerControl tmpTracker = trackers[trackers.Count - 1];
                    curId = tmpTracker.ID;
                    if (m_IntelliGuardEvent != null)
                        m_IntelliGuardEvent(this,
                            new IntelliGuardEventArgs(
                                            tmpTracker.SENDEMAIL,
                                            tmpTracker.AUDIODIAL,
                                            tmpTracker.UPDATEBACKGROUND,
                                            tmpTracker.DETECTIONSENSE,
                                            tmpTracker.SOUNDDURATION,
                                            tmpTracker.DETECTIONSIZE,
                                            tmpTracker.FRESHTIME,
                                            tmpTracker.AREANAME,
                                            tmpTracker.WAVEFILE,
                                            tmpTracker.ACTIVETIME,
                                            tmpTracker.MOTION_USE_CONTROL,
                                            tmpTracker.MOTION_CONTROL_NUMBER,
                                            tmpTracker.MOTION_CONTROL_HOUR,
                                            tmpTracker.MOTION_CONTROL_MINUTE,
                                            tmpTracker.MOTION_CONTROL_SECOND
                            ));
                }
                else
                {
                    curId = -1;
                    if (m_IntelliGuardEvent != null)
                        m_IntelliGuardEvent(this,
                            new IntelliGuardEventArgs(-1, -1, -1, -1, -1, -1, -1, null, null, 0, -1,-1,-1,-1,-1));
                }
            }
            lockTrackerList.ReleaseMutex();
            this.Refresh();
        }
        /// <summary>
        /// This setter and the ones after it change only the selected tracker, indexing the list by
        /// curId, and do nothing without a selection. The new value reaches AllChannelTrackers only
        /// at the next save.
        /// </summary>
        public void SetDetectSense(int detectsense)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.DETECTIONSENSE = detectsense;
            }
        }
        public void SetDetectSize(int detectsize)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.DETECTIONSIZE = detectsize;
            }
        }
        public void SetDetectFreshTime(int freshtime)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.FRESHTIME = freshtime;
            }
        }
        public void SetDetectSoundDuration(int soundduration)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.SOUNDDURATION = soundduration;
            }
        }
        public void SetDetectSendEmail(int sendemail)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.SENDEMAIL = sendemail;
            }
        }
        public void SetDetectActiveTime(int activeTime)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.ACTIVETIME = activeTime;
            }
        }
        public void SetDetectAudioDial(int audiodial)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.AUDIODIAL = audiodial;
            }
        }
        public void SetDetectUpdateBackground(int updatebackground)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.UPDATEBACKGROUND = updatebackground;
            }
        }
        /// <summary>
        /// Unlike the other setters, this one applies to every tracker on the current channel,
        /// selected or not; stored entries for other channels are not changed.
        /// </summary>
        public void SetAlarmInterval(int spanalarm)
        {
            for (int i = 0; i < trackers.Count; i++)
            {
                TrackerControl track = trackers[i];
                track.SPANALARM = spanalarm;
            }
        }
        public void SetDetectAreaName(string areaname)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.AREANAME = areaname;
            }
        }
        public void SetDetectWaveFile(string wavefile)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.WAVEFILE = wavefile;
            }
        }
        public void SetUseControl(int nUseControl)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.MOTION_USE_CONTROL = nUseControl;
            }
        }
        public void SetControlNumber(int nControlNumber)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.MOTION_CONTROL_NUMBER = nControlNumber;
            }
        }
        public void SetControlHour(int nControlHour)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.MOTION_CONTROL_HOUR = nControlHour;
            }
        }
        public void SetControlMinute(int nControlMinute)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.MOTION_CONTROL_MINUTE = nControlMinute;
            }
        }
        public void SetControlSecond(int nControlSecond)
        {
            if (curId != -1)
            {
                TrackerControl track = trackers[curId];
                track.MOTION_CONTROL_SECOND = nControlSecond;
            }
        }

        /// <summary>
        /// Saves oldchn's trackers, removing its key if it has none, then rebuilds the list from
        /// newchn's stored entry. ClearAll clears the selection and sends the empty settings;
        /// choosing a new selection is left to the caller, as ActiveChannel does. An oldchn of -1
        /// skips the save.
        /// </summary>
        public void SwitchChannel(int oldchn, int newchn)
        {
            if (oldchn != newchn)
            {
                // Save the trackers of the old channel
                if (oldchn != -1)
                {
                    ArrayList parms = new ArrayList();
                    GetParams(parms);

                    if (parms.Count == 0)
                        AllChannelTrackers.Remove(oldchn);
                    else
                        AllChannelTrackers[oldchn] = parms;
                }
                // Draw the trackers of the new channel
                ClearAll();
                ClearPreIdArray();
                // Keeps the list's channel in step before the new rectangles are loaded.
                trackers.ChannelID = newchn;
                if (AllChannelTrackers[newchn] != null)
                {
                    ArrayList list = (ArrayList)(AllChannelTrackers[newchn]);
                    for (int i = 0; i < list.Count; i++)
                    {
                        AddRect((IntelliGuardParams)list[i]);
                    }
                }               
            }
        }

        /// <summary>
        /// Appends one IntelliGuardParams per tracker to _list and keeps any items already in it.
        /// Geometry comes from trackerPercentInfos at the same index rather than from the screen
        /// rectangle, so saved positions do not depend on the control's size.
        /// </summary>
        public void GetParams(ArrayList _list)
        {
            for (int i = 0; i < this.trackers.Count; i++)
            {
                TrackerControl track = this.trackers[i];
                
                IntelliGuardParams paramsCur = new IntelliGuardParams();

                paramsCur.id = track.ID;
                TrackerPercentInfo tmpTrackerPercentInfo = (TrackerPercentInfo)trackerPercentInfos[i];
                paramsCur.xPercent = tmpTrackerPercentInfo.nPercentStartX;
                paramsCur.yPercent = tmpTrackerPercentInfo.nPercentStartY;
                paramsCur.wPercent = tmpTrackerPercentInfo.nPercentSizeWidth;
                paramsCur.hPercent = tmpTrackerPercentInfo.nPercentSizeHeight;
                paramsCur.s = track.SENSE;
                paramsCur.cm = track.CHANMASK;
                paramsCur.sendemail = track.SENDEMAIL;
                paramsCur.audiodial = track.AUDIODIAL;
                paramsCur.updatebackground = track.UPDATEBACKGROUND;
                paramsCur.detectionsize = track.DETECTIONSIZE;
                paramsCur.detectionsense = track.DETECTIONSENSE;
                paramsCur.soundduration = track.SOUNDDURATION;
                paramsCur.freshtime = track.FRESHTIME;
                paramsCur.spanalarm = track.SPANALARM;
                paramsCur.areaname = track.AREANAME;
                paramsCur.wavefile = track.WAVEFILE;

                paramsCur.activeTime = track.ACTIVETIME;
                paramsCur.nUseControl = track.MOTION_USE_CONTROL;
                paramsCur.nControlNumber = track.MOTION_CONTROL_NUMBER;
                paramsCur.nControlHour = track.MOTION_CONTROL_HOUR;
                paramsCur.nControlMinute = track.MOTION_CONTROL_MINUTE;
                paramsCur.nControlSecond = track.MOTION_CONTROL_SECOND;

                _list.Add(paramsCur);
            }
        }
        /// <summary>
        /// Adds a full-frame rectangle (0,0 to 1000,1000 per mille) for the active channel, selects
        /// it and sends its default settings. Its ID is the current count, so the third rectangle
        /// gets ID 2.
        /// </summary>
        public void AddDefault()
        {
            IntelliGuardParams addparams = new IntelliGuardParams();
            addparams.xPercent = 0;
            addparams.yPercent = 0;
            addparams.wPercent = 1000;
            addparams.hPercent = 1000;
            addparams.id = trackers.Count;
            // Channel bitmask with only the active channel's bit set; for example, channel 3 gives
            // 1 << 3 = 8.
            addparams.cm =(ulong)1 << (int)ActiveChannel;
            lockTrackerList.WaitOne();
            AddRect(addparams);
            lockTrackerList.ReleaseMutex();
            // The selection is set directly, and arrPreId is not updated here.
            curId = addparams.id;
            if (m_IntelliGuardEvent != null)
                m_IntelliGuardEvent(this, new IntelliGuardEventArgs(
                    addparams.sendemail,
                    addparams.audiodial,
                    addparams.updatebackground,
                    addparams.detectionsense,
                    addparams.soundduration,
                    addparams.detectionsize,
                    addparams.freshtime,
                    addparams.areaname,
                    addparams.wavefile,
                    addparams.activeTime,
                    addparams.nUseControl,
                    addparams.nControlNumber,
                    addparams.nControlHour,
                    addparams.nControlMinute,
                    addparams.nControlSecond
                ));
            this.Refresh();
        }

        /// <summary>
        /// A resolution change alters the displayed video area, so the trackers' screen positions
        /// must be recomputed.
        /// </summary>
        private void DisplayIntelliGuard_FrameResolutionChanged(object sender, EventArgs e)
        {
            RefreshDisplayPreview();
        }

        /// <summary>
        /// Gives the list the client area in screen coordinates and the left margin, then saves and
        /// reloads the active channel so that every screen rectangle is rebuilt from its per-mille
        /// geometry. Saving must come first, or unsaved edits would be replaced by older stored
        /// values.
        /// </summary>
        private void RefreshDisplayPreview()
        {
            if (this.LastBlittedFrameResolution > 0 && this.LastBlittedFrameResolution < VIDEO_DATA_RESOLUTION.NORMAL)
            {
                int width = 0;
                if (IsNoNeedLeftMargin())
                {
                    // No margin is needed when the video fills the width.
                    width = 0;
                }
                else
                {

                    float ratio = 0;
                    int height = this.Height;
                    width = this.Width;
                    ratio = LastBlittedFrameResolutionInPixels.Width / (float)this.LastBlittedFrameResolutionInPixels.Height;
                    if (ratio < 1.8)
                    {
                        width = (int)(height * ratio);
                    }
                    else
                    {
                        width = (int)(height * ratio / 2);
                    }
                    // width now holds the left margin; for example, (800 - 586) / 2 = 107.
                    width = (int)((this.Width - width) / 2);
                }
                trackers.SetClientSizeInfo(this.RectangleToScreen(this.ClientRectangle), width);
                UpdateCurChannel();
                ReloadChannel(this.ActiveChannel);
            }
        }

        /// <summary>
        /// _vctEnabledControl holds zero-based control indices, while MOTION_CONTROL_NUMBER is
        /// one-based with 0 meaning none, so number 3 is kept only if the list contains 2. Disabled
        /// numbers are reset to 0 on the live trackers and in the stored entries for channels 0 to
        /// 63.
        /// </summary>
        public void UpdateAllChannelControls(ArrayList _vctEnabledControl)
        {
            for (int m = 0; m < this.trackers.Count; m++)
            {
                TrackerControl track = this.trackers[m];
                if (track.MOTION_CONTROL_NUMBER > 0 && !_vctEnabledControl.Contains(track.MOTION_CONTROL_NUMBER - 1))
                    track.MOTION_CONTROL_NUMBER = 0;
            }

            for (int chansel = 0; chansel < 64; chansel++)
            {
                if (AllChannelTrackers[(int)chansel] != null)
                {
                    ArrayList rlist = (ArrayList)AllChannelTrackers[chansel];
                    for (int i = 0; i < rlist.Count; i++)
                    {
                        IntelliGuardParams iParams = (IntelliGuardParams)rlist[i];
                        // IntelliGuardParams is a class, so this resets the stored entry itself.
                        if (iParams.nControlNumber > 0 && !_vctEnabledControl.Contains(iParams.nControlNumber - 1))
                        {
                            // Stored entries of the active channel also have live trackers, so
                            // trackers carrying the same number are reset too.
                            if (chansel == this.ActiveChannel)
                            {
                                for (int m = 0; m < this.trackers.Count; m++)
                                {
                                    TrackerControl track = this.trackers[m];
                                    if (track.MOTION_CONTROL_NUMBER == iParams.nControlNumber)
                                        track.MOTION_CONTROL_NUMBER = 0;
                                }
                            }
                            iParams.nControlNumber = 0;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converts alarm block coordinates from frame pixels to client pixels and attaches each
        /// list to its tracker. Keys are tracker indices, and keys at or beyond the tracker count
        /// are skipped. It runs only when the resolution is known and below NORMAL, and repaints
        /// only when a table was given.
        /// </summary>
        public void SetupAlarmHashtable(Hashtable _allrectsalarminfo)
        {
            if (this.LastBlittedFrameResolution > 0 && this.LastBlittedFrameResolution < VIDEO_DATA_RESOLUTION.NORMAL)
            {
                int width, height;
                Size frameSize_Resolution = new Size(this.LastBlittedFrameResolutionInPixels.Width, this.LastBlittedFrameResolutionInPixels.Height);
                height = this.Height;
                if (IsNoNeedLeftMargin())
                {
                    // Here width is the full control width. No margin is added; coordinates are
                    // offset by the tracker's client position instead.
                    width = this.Width;
                }
                else
                {

                    float ratio = 0F;
                    //Calculate aspect ratio
                    ratio = frameSize_Resolution.Width / (float)frameSize_Resolution.Height;
                    if (ratio < 1.8)
                    {
                        width = (int)(height * ratio);
                    }
                    else
                    {
                        width = (int)(height * ratio / 2);
                    }
                }

                Hashtable allrectsalarminfo = _allrectsalarminfo;
                
                if (allrectsalarminfo != null)
                {
                    IDictionaryEnumerator ienu = allrectsalarminfo.GetEnumerator();

                    while (ienu.MoveNext())
                    {
                        int key = (int)ienu.Key;
                        if (key < trackers.Count)
                        {
                            ArrayList rlist = (ArrayList)ienu.Value;
                            TrackerControl tc = trackers[key];
                            // Tracker rectangles are in screen coordinates, so they are converted
                            // to client coordinates before the offset is applied.
                            Rectangle tctangle = this.RectangleToClient(tc.Rect);

                                for (int i = 0; i < rlist.Count; i++)
                                {
                                    MotionDetectBlockAlarmParams mdbaParams = (MotionDetectBlockAlarmParams)rlist[i];
                                    //point
                                    mdbaParams.bpx = tctangle.X+(int)Math.Floor(((float)mdbaParams.bpx / (float)frameSize_Resolution.Width) * width + 0.5);
                                    mdbaParams.bpy = tctangle.Y + (int)Math.Floor(((float)mdbaParams.bpy / (float)frameSize_Resolution.Height) * height + 0.5);
                                    //rectangle
                                    mdbaParams.bleft = tctangle.X + (int)Math.Floor(((float)mdbaParams.bleft / (float)frameSize_Resolution.Width) * width + 0.5) + 1;
                                    mdbaParams.btop = tctangle.Y + (int)Math.Floor(((float)mdbaParams.btop / (float)frameSize_Resolution.Height) * height + 0.5) + 1;
                                    mdbaParams.bright = tctangle.X + (int)Math.Floor(((float)mdbaParams.bright / (float)frameSize_Resolution.Width) * width + 0.5);
                                    mdbaParams.bbottom = tctangle.Y + (int)Math.Floor(((float)mdbaParams.bbottom / (float)frameSize_Resolution.Height) * height + 0.5);
                                }
                            
                            tc.MotionDetectBlockAlarmSetting = rlist;
                        }
                    }
                    this.Refresh();
                }
            }
        }
        /// <summary>
        /// The value is passed to OnMouseUp and OnMouseMove in the mouse handlers.
        /// </summary>
        internal override bool ViewTrackkerInfoOnly
        {
            get
            {
                return base.ViewTrackkerInfoOnly;
            }
            set
            {
                base.ViewTrackkerInfoOnly=value;
            }
        }
        /// <summary>
        /// Keeps trackerPercentInfos and the selection history in step with the list's add, change
        /// and remove notifications, and reports the tracker that is now selected.
        /// </summary>
        private void trackers_TrackerEvent(object sender, TrackerControlEventArgs e)
        {
            switch (e.Action)
            {
                // A new tracker: its screen rectangle is converted to per-mille of the displayed
                // video and appended, which keeps the lists parallel only if the new tracker is
                // last in the list.
                case TRACKER_ACTION.TRACKER_ADD:
                    int width=0;
                    int height=0;
                    int width_margin=0;
                    // Uses the same displayed-area calculation as AddRect.
                    if (this.LastBlittedFrameResolution > 0 && this.LastBlittedFrameResolution < VIDEO_DATA_RESOLUTION.NORMAL)
                    {
                        height = this.Height;
                    if (IsNoNeedLeftMargin())
                    {
                        width = this.Width;
                    }
                    else
                    {

                        float ratio = 0;
                        ratio = LastBlittedFrameResolutionInPixels.Width / (float)this.LastBlittedFrameResolutionInPixels.Height;
                        if (ratio < 1.8)
                        {
                            width = (int)(height * ratio);
                        }
                        else
                        {
                            width = (int)(height * ratio / 2);
                        }
                    }
                        width_margin = (int)((this.Width - width) / 2);
                    }
                    TrackerPercentInfo trackerPercentInfo = new TrackerPercentInfo();
                    TrackerControl tmpTracker = trackers[e.ID];
                    Rectangle clientRect = this.RectangleToClient(tmpTracker.Rect);
                    // Inverse of AddRect: client X 400 with margin 107 and width 586 gives
                    // floor(293*1000/586 + 0.5) = 500.
                    trackerPercentInfo.nPercentStartX = (int)Math.Floor((clientRect.X-width_margin) * 1000F / width + 0.5);
                    trackerPercentInfo.nPercentStartY=(int)Math.Floor(clientRect.Y * 1000F / height + 0.5);
                    trackerPercentInfo.nPercentSizeWidth=(int)Math.Floor(clientRect.Width * 1000F / width + 0.5);
                    trackerPercentInfo.nPercentSizeHeight=(int)Math.Floor(clientRect.Height * 1000F / height + 0.5);
                    trackerPercentInfos.Add(trackerPercentInfo);
                    // The new tracker remembers which tracker was selected before it.
                    nPreId = curId;
                    curId = e.ID;
                    arrPreId[curId] = nPreId;
                    if (m_IntelliGuardEvent != null)
                        if (curId == -1)
                        {
                            m_IntelliGuardEvent(this,
                                new IntelliGuardEventArgs(-1, -1, -1, -1, -1, -1, -1, null, null, 0,-1,-1,-1,-1,-1));
                        }
                        else
                        {
                            m_IntelliGuardEvent(this,
                                new IntelliGuardEventArgs(tmpTracker.SENDEMAIL,
                                            tmpTracker.AUDIODIAL,
                                            tmpTracker.UPDATEBACKGROUND,
                                            tmpTracker.DETECTIONSENSE,
                                            tmpTracker.SOUNDDURATION,
                                            tmpTracker.DETECTIONSIZE,
                                            tmpTracker.FRESHTIME,
                                            tmpTracker.AREANAME,
                                            tmpTracker.WAVEFILE,
                                            tmpTracker.ACTIVETIME,
                                            tmpTracker.MOTION_USE_CONTROL,
                                            tmpTracker.MOTION_CONTROL_NUMBER,
                                            tmpTracker.MOTION_CONTROL_HOUR,
                                            tmpTracker.MOTION_CONTROL_MINUTE,
                                            tmpTracker.MOTION_CONTROL_SECOND
                                ));
                        }
                    break;
                // A changed tracker: records its predecessor, recomputes its per-mille geometry
                // from the current screen rectangle and reports its settings.
                case TRACKER_ACTION.TRACKER_CHANGE:
                    isTrackerChanged = true;
                    int width_tc = 0;
                    int height_tc = 0;
                    int width_margin_tc = 0;
                    if (this.LastBlittedFrameResolution > 0 && this.LastBlittedFrameResolution < VIDEO_DATA_RESOLUTION.NORMAL)
                    {
                        height_tc = this.Height;
                    if (IsNoNeedLeftMargin())
                    {
                        width_tc = this.Width;
                    }
                    else
                    {
                        
                        float ratio = 0.0F;
                        ratio = LastBlittedFrameResolutionInPixels.Width / (float)this.LastBlittedFrameResolutionInPixels.Height;
                        if (ratio < 1.8)
                        {
                            width_tc = (int)(height_tc * ratio);
                        }
                        else
                        {
                            width_tc = (int)(height_tc * ratio / 2);
                        }
                    }
                        width_margin_tc = (int)((this.Width - width_tc) / 2);
                    }
                    TrackerControl tmpTracker_c = trackers[e.ID];
                    Rectangle clientRect_c = this.RectangleToClient(tmpTracker_c.Rect);
                    nPreId = curId;
                    curId = e.ID;
                    // Only a real selection change is recorded, so reselecting the same tracker
                    // does not make it its own predecessor.
                    if (nPreId != curId)
                    {
                        arrPreId[curId] = nPreId;
                    }
                    // The entry at e.ID is recomputed, so percent entries must share indices with
                    // trackers.
                    TrackerPercentInfo trackerPercentInfo_c = (TrackerPercentInfo)trackerPercentInfos[e.ID];
                    trackerPercentInfo_c.nPercentStartX = (int)Math.Floor((clientRect_c.X-width_margin_tc) * 1000F / width_tc + 0.5);
                    trackerPercentInfo_c.nPercentStartY=(int)Math.Floor(clientRect_c.Y * 1000F / height_tc + 0.5);
                    trackerPercentInfo_c.nPercentSizeWidth=(int)Math.Floor(clientRect_c.Width * 1000F / width_tc + 0.5);
                    trackerPercentInfo_c.nPercentSizeHeight=(int)Math.Floor(clientRect_c.Height * 1000F / height_tc + 0.5);
                    if (m_IntelliGuardEvent != null)
                        if (curId == -1)
                        {
                            m_IntelliGuardEvent(this,
                                new IntelliGuardEventArgs(-1, -1, -1, -1, -1, -1, -1, null, null, 0, -1,-1,-1,-1,-1));
                        }
                        else
                        {
                            m_IntelliGuardEvent(this,
                                new IntelliGuardEventArgs(tmpTracker_c.SENDEMAIL,
                                            tmpTracker_c.AUDIODIAL,
                                            tmpTracker_c.UPDATEBACKGROUND,
                                            tmpTracker_c.DETECTIONSENSE,
                                            tmpTracker_c.SOUNDDURATION,
                                            tmpTracker_c.DETECTIONSIZE,
                                            tmpTracker_c.FRESHTIME,
                                            tmpTracker_c.AREANAME,
                                            tmpTracker_c.WAVEFILE,
                                            tmpTracker_c.ACTIVETIME,
                                            tmpTracker_c.MOTION_USE_CONTROL,
                                            tmpTracker_c.MOTION_CONTROL_NUMBER,
                                            tmpTracker_c.MOTION_CONTROL_HOUR,
                                            tmpTracker_c.MOTION_CONTROL_MINUTE,
                                            tmpTracker_c.MOTION_CONTROL_SECOND
                                ));
                        }
                    this.Refresh();
                    break;
                // A removed tracker: drops its percent entry, picks the next selection from the
                // history, then shifts arrPreId so that IDs above the removed one move down by
                // one.
                case TRACKER_ACTION.TRACKER_REMOVE:
                    trackerPercentInfos.RemoveAt(e.ID);
                    if (m_IntelliGuardEvent != null)
                    {
                        if (trackers.Count > 0)
                        {
                            TrackerControl nextTracker;
                            // The removed tracker was selected and had no predecessor, so the last
                            // tracker becomes the selection.
                            if (curId == e.ID && arrPreId[curId] == -1)
                            {
                                nextTracker = trackers[trackers.Count - 1];
                            }
                            else if (curId == e.ID && arrPreId[curId] != -1)
                            {
                                // The predecessor's index is one lower if it was after the removed
                                // ID. For example, trackers 0, 1 and 2 selected in that order give
                                // arrPreId [-1,0,1,-1,-1], and removing 2 selects index 1.
                                if (arrPreId[curId] >= curId)
                                {
                                    nextTracker = trackers[arrPreId[curId] - 1];
                                }
                                else
                                {
                                    nextTracker = trackers[arrPreId[curId]];
                                }
                            }
                            else if (curId > e.ID)
                            {
                                // Another tracker was selected; its index moves down by one if it
                                // was after the removed one.
                                nextTracker = trackers[curId - 1];
                            }
                            else
                            {
                                nextTracker = trackers[curId];
                            }
                            // Entries that pointed at the removed tracker inherit its predecessor,
                            // and entries pointing past it are decremented. This runs before the
                            // shift, while arrPreId[e.ID] still holds the removed tracker's
                            // predecessor.
                            for (int i=0;i<arrPreId.Length;i++)
                            {
                                if(i!=e.ID)
                                { 
                                    if(arrPreId[i]==e.ID)
                                    {
                                        if (arrPreId[e.ID] > e.ID)
                                            arrPreId[i] = arrPreId[e.ID]-1;
                                        else
                                            arrPreId[i] = arrPreId[e.ID];
                                    }
                                    else if(arrPreId[i]>e.ID)
                                    {
                                        arrPreId[i] = arrPreId[i] - 1;
                                    }
                                }
                            }
                            // Shifts the entries above the removed ID down one slot and frees the
                            // last slot. Continuing the example, [-1,0,1,-1,-1] becomes
                            // [-1,0,-1,-1,-1].
                            for (int i = e.ID; i < arrPreId.Length; i++)
                            {
                                if (i < arrPreId.Length-1)
                                { 
                                    arrPreId[i] =arrPreId[i+1];
                                }
                                else
                                {
                                    arrPreId[arrPreId.Length-1] = -1;
                                }
                            }

                            // Falls back to the last tracker if the chosen slot held nothing.
                            if(nextTracker==null)
                            {
                                nextTracker = trackers[trackers.Count - 1];
                            }
                            // The selection takes the chosen tracker's ID.
                            curId=nextTracker.ID;
                            m_IntelliGuardEvent(this,
                                new IntelliGuardEventArgs(nextTracker.SENDEMAIL,
                                            nextTracker.AUDIODIAL,
                                            nextTracker.UPDATEBACKGROUND,
                                            nextTracker.DETECTIONSENSE,
                                            nextTracker.SOUNDDURATION,
                                            nextTracker.DETECTIONSIZE,
                                            nextTracker.FRESHTIME,
                                            nextTracker.AREANAME,
                                            nextTracker.WAVEFILE,
                                            nextTracker.ACTIVETIME,
                                            nextTracker.MOTION_USE_CONTROL,
                                            nextTracker.MOTION_CONTROL_NUMBER,
                                            nextTracker.MOTION_CONTROL_HOUR,
                                            nextTracker.MOTION_CONTROL_MINUTE,
                                            nextTracker.MOTION_CONTROL_SECOND
                                ));
                        }
                        else
                        {
                            // The last tracker was removed, so the selection is cleared.
                            curId = -1;
                            m_IntelliGuardEvent(this,
                                new IntelliGuardEventArgs(-1, -1, -1, -1, -1, -1, -1, null, null, 0,-1,-1,-1,-1,-1));
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Stored form of one rectangle as kept in AllChannelTrackers: per-mille geometry of the
    /// displayed video, a channel bitmask and the alarm settings. Defaults are id -1, s 10,
    /// spanalarm 30, empty strings and 0 for everything else.
    /// </summary>
    public class IntelliGuardParams
    {
        public int id = -1;
        public int xPercent;
        public int yPercent;
        public int wPercent;
        public int hPercent;
        public int s = 10;
        /// <summary>
        /// Channel bitmask with one bit per channel number, as AddDefault sets it.
        /// </summary>
        public ulong cm;
        public int sendemail;
        public int audiodial;
        public int updatebackground;
        public int detectionsense;
        public int detectionsize;
        public int soundduration;
        public int freshtime;
        public int spanalarm = 30;
        public int activeTime;
        public string areaname = "";
        public string wavefile = "";
        public int nUseControl;
        public int nControlNumber;
        public int nControlHour;
        public int nControlMinute;
        public int nControlSecond;
    }

}
