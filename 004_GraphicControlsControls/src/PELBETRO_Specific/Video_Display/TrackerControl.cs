/*
 * Holds the settings of one tracker, meaning its id, rectangle, sensitivity values and
 * motion-alarm schedule, as plain get/set storage with no range checks. Every constructor binds a
 * private delegate to SetMotionDetectBlockAlarm. Assigning MotionDetectBlockAlarmSetting does not
 * store the list directly. It wraps the list in event args and calls through that delegate, and
 * the handler stores the list and raises the Alarm flag. Reading MotionDetectBlockAlarmSetting
 * afterwards returns the stored list. Nothing in the class clears Alarm except the constructors
 * and the Alarm setter, so the caller decides when an alarm has been handled.
 */
using System;
using CSEnvironment;
using System.Collections;
using System.Drawing;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    public class TrackerControl
    {
        /// <summary>
        /// Starting value for both sensitive and motion_sensitivity; DefaultSensitivity exposes it
        /// to callers.
        /// </summary>
        private const int DEFAULT_SENSITIVITY = 50;

        /// <summary>
        /// Bound to SetMotionDetectBlockAlarm by each constructor, so it is non-null on every
        /// instance; the MotionDetectBlockAlarmSetting setter calls through it.
        /// </summary>
        private ThreadMotionDetectBlockAlarmEventDelegate SetMotionDetectBlockAlarmDelegate;
        /// <summary>
        /// Becomes true only inside SetMotionDetectBlockAlarm and stays true until the Alarm setter
        /// writes false.
        /// </summary>
        private bool bAlarm;

        /// <summary>
        /// Starts as an empty list. Each alarm update replaces the whole reference rather than
        /// adding to it.
        /// </summary>
        private ArrayList m_alarmBlockArray = new ArrayList();

        /// <summary>
        /// Stays empty unless the (int, Rectangle) constructor or the Rect setter supplies a value.
        /// </summary>
        private Rectangle m_rect = new Rectangle(0, 0, 0, 0);
        private int sensitive = DEFAULT_SENSITIVITY;
        private int sendEmail;
        private int audioDial;
        private int updateBackground;
        private int detectionSense;
        private int soundDuration;
        private int detectionSize;
        private int freshTime;
        private string areaName = "";
        private string waveFile = "";
        /// <summary>
        /// Stored and returned unchanged; no bit of it is read in this class.
        /// </summary>
        private ulong chanmask;
        private int activeTime;

        private int m_id;
        /// <summary>
        /// Field initializer, so every constructor starts with 30.
        /// </summary>
        private int m_spanalarm = 30;

        /// <summary>
        /// The motion_ fields are plain storage behind the MOTION_ properties, with no validation
        /// of hours, minutes or seconds.
        /// </summary>
        private int motion_sensitivity = DEFAULT_SENSITIVITY;
        private int motion_use_alarm;
        private int motion_alarm_start_hour;
        private int motion_alarm_start_minute;
        private int motion_alarm_end_hour;
        private int motion_alarm_end_minute;
        private int motion_use_control;
        private int motion_control_number;
        private int motion_control_hour;
        private int motion_control_minute;
        private int motion_control_second;
        private int motion_use_full_screen;
        private int motion_full_screen_channel_no;
        private int motion_full_screen_dwell_time;

        /// <summary>
        /// Static so callers can read the default without creating an instance.
        /// </summary>
        public static int DefaultSensitivity
        {
            get
            {
                return DEFAULT_SENSITIVITY;
            }
        }
        /// <summary>
        /// Accepts any int without clamping; a new instance holds DEFAULT_SENSITIVITY (50).
        /// </summary>
        public int SENSE
        {
            get
            {
                return this.sensitive;
            }
            set
            {
                this.sensitive = value;
            }
        }
        public int SENDEMAIL
        {
            get
            {
                return this.sendEmail;
            }
            set
            {
                this.sendEmail = value;
            }
        }
        public int ACTIVETIME
        {
            get
            {
                return this.activeTime;
            }
            set
            {
                this.activeTime = value;
            }
        }
        public int AUDIODIAL
        {
            get
            {
                return this.audioDial;
            }
            set
            {
                this.audioDial = value;
            }
        }
        public int UPDATEBACKGROUND
        {
            get
            {
                return this.updateBackground;
            }
            set
            {
                this.updateBackground = value;
            }
        }
        public int DETECTIONSENSE
        {
            get
            {
                return this.detectionSense;
            }
            set
            {
                this.detectionSense = value;
            }
        }
        public int SOUNDDURATION
        {
            get
            {
                return this.soundDuration;
            }
            set
            {
                this.soundDuration = value;
            }
        }
        public int DETECTIONSIZE
        {
            get
            {
                return this.detectionSize;
            }
            set
            {
                this.detectionSize = value;
            }
        }
        public int FRESHTIME
        {
            get
            {
                return this.freshTime;
            }
            set
            {
                this.freshTime = value;
            }
        }
        public string AREANAME
        {
            get
            {
                return this.areaName;
            }
            set
            {
                this.areaName = value;
            }
        }
        public string WAVEFILE
        {
            get
            {
                return this.waveFile;
            }
            set
            {
                this.waveFile = value;
            }
        }
        public ulong CHANMASK
        {
            get
            {
                return this.chanmask;
            }
            set
            {
                this.chanmask = value;
            }
        }
        /// <summary>
        /// The parameterless constructor leaves this at 0.
        /// </summary>
        public int ID
        {
            get
            {
                return this.m_id;
            }
            set
            {
                this.m_id = value;
            }
        }
        public int SPANALARM
        {
            get
            {
                return this.m_spanalarm;
            }
            set
            {
                this.m_spanalarm = value;
            }
        }

        /// <summary>
        /// Writing false here is the only way to clear the alarm raised by an update of
        /// MotionDetectBlockAlarmSetting.
        /// </summary>
        public bool Alarm
        {
            get
            {
                return this.bAlarm;
            }
            set
            {
                this.bAlarm = value;
            }
        }

        /// <summary>
        /// Rectangle is a struct, so changing the returned value does not change the stored one;
        /// assign Rect again to update it.
        /// </summary>
        public Rectangle Rect
        {
            get
            {
                return this.m_rect;
            }
            set
            {
                this.m_rect = value;
            }
        }
        /// <summary>
        /// Each MOTION_ property reads and writes its matching motion_ field directly.
        /// </summary>
        public int MOTION_SENSITIVITY
        {
            get
            {
                return this.motion_sensitivity;
            }
            set
            {
                this.motion_sensitivity = value;
            }
        }
        public int MOTION_USE_ALARM
        {
            get
            {
                return this.motion_use_alarm;
            }
            set
            {
                this.motion_use_alarm = value;
            }
        }
        public int MOTION_ALARM_START_HOUR
        {
            get
            {
                return this.motion_alarm_start_hour;
            }
            set
            {
                this.motion_alarm_start_hour = value;
            }
        }
        public int MOTION_ALARM_START_MINUTE
        {
            get
            {
                return this.motion_alarm_start_minute;
            }
            set
            {
                this.motion_alarm_start_minute = value;
            }
        }
        public int MOTION_ALARM_END_HOUR
        {
            get
            {
                return this.motion_alarm_end_hour;
            }
            set
            {
                this.motion_alarm_end_hour = value;
            }
        }
        public int MOTION_ALARM_END_MINUTE
        {
            get
            {
                return this.motion_alarm_end_minute;
            }
            set
            {
                this.motion_alarm_end_minute = value;
            }
        }
        public int MOTION_USE_CONTROL
        {
            get
            {
                return this.motion_use_control;
            }
            set
            {
                this.motion_use_control = value;
            }
        }
        public int MOTION_CONTROL_NUMBER
        {
            get
            {
                return this.motion_control_number;
            }
            set
            {
                this.motion_control_number = value;
            }
        }
        public int MOTION_CONTROL_HOUR
        {
            get
            {
                return this.motion_control_hour;
            }
            set
            {
                this.motion_control_hour = value;
            }
        }
        public int MOTION_CONTROL_MINUTE
        {
            get
            {
                return this.motion_control_minute;
            }
            set
            {
                this.motion_control_minute = value;
            }
        }
        public int MOTION_CONTROL_SECOND
        {
            get
            {
                return this.motion_control_second;
            }
            set
            {
                this.motion_control_second = value;
            }
        }
        public int MOTION_USE_FULL_SCREEN
        {
            get
            {
                return this.motion_use_full_screen;
            }
            set
            {
                this.motion_use_full_screen = value;
            }
        }
        public int MOTION_FULL_SCREEN_CHANNEL_NO
        {
            get
            {
                return this.motion_full_screen_channel_no;
            }
            set
            {
                this.motion_full_screen_channel_no = value;
            }
        }
        public int MOTION_FULL_SCREEN_DWELL_TIME
        {
            get
            {
                return this.motion_full_screen_dwell_time;
            }
            set
            {
                this.motion_full_screen_dwell_time = value;
            }
        }

        //For ThreadMotionDetectBlockAlarm 
        public ArrayList MotionDetectBlockAlarmSetting
        {
            // Returns the list last stored by SetMotionDetectBlockAlarm, or the initial empty list
            // if none has arrived.
            get
            {
                return m_alarmBlockArray;
            }

            set
            {
                // The update goes through the delegate so that storing the list and raising bAlarm
                // happen together in SetMotionDetectBlockAlarm; the handler's return value is
                // ignored here.
                if (SetMotionDetectBlockAlarmDelegate != null)
                {
                    SetMotionDetectBlockAlarmDelegate.Invoke(this, new ThreadMotionDetectBlockAlarmEventArgs(value));
                }
            }
        }

        #region Initialization 
        //Summary:
        //  TrackerControl Index based
        public TrackerControl(int _id)
        {
            // m_rect keeps its empty initial value with this constructor.
            this.m_id = _id;
            this.bAlarm = false;
            this.SetMotionDetectBlockAlarmDelegate
                    = new ThreadMotionDetectBlockAlarmEventDelegate(this.SetMotionDetectBlockAlarm);
        }

        //Summary:
        //  TrackerControl
        public TrackerControl()
        {
            // m_id stays 0 and m_rect stays empty; only the delegate and the alarm flag are set.
            this.bAlarm = false;
            this.SetMotionDetectBlockAlarmDelegate
                    = new ThreadMotionDetectBlockAlarmEventDelegate(this.SetMotionDetectBlockAlarm);
        }


        //Summary:
        //  TrackerControl
        public TrackerControl(int _id, Rectangle _rect)
        {
            this.bAlarm = false;
            this.m_id = _id;
            // The only constructor that sets the rectangle at creation.
            this.m_rect = _rect;
            this.SetMotionDetectBlockAlarmDelegate
                    = new ThreadMotionDetectBlockAlarmEventDelegate(this.SetMotionDetectBlockAlarm);
        }
        #endregion // Initialization 

        //Summary:
        //  Motion detect block alarm
        private ArrayList SetMotionDetectBlockAlarm(object sender, ThreadMotionDetectBlockAlarmEventArgs e)
        {
            // Takes the list carried by the event args as the current block settings, marks the
            // alarm, and returns that same stored list to the caller of the delegate.
            m_alarmBlockArray = e.mBlockAlarm;
            bAlarm = true;
            return m_alarmBlockArray;
        }
    }
}
