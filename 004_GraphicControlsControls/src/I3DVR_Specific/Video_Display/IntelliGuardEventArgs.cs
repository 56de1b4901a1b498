/*
 * Carries one set of detection settings as an event payload: several integer settings, an area
 * name, a sound file path and a control time given as hour, minute and second. The constructor
 * copies its arguments into private fields, and read-only properties hand them to event handlers.
 * No member shown here changes a field after construction, so a handler sees the values the sender
 * supplied when it raised the event.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    using System;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// Derives from EventArgs, so it can be the argument of an
    /// EventHandler&lt;IntelliGuardEventArgs&gt; or a custom delegate.
    /// </summary>
    public class IntelliGuardEventArgs:EventArgs
    {
        private int sense = 0;
        private int sendemail = 0;
        private int audiodial = 0;
        private int updatebackground = 0;
        private int detectionsense = 0;
        private int soundduration = 0;
        private int detectionsize = 0;
        private int freshtime = 0;
        private int activeTime = 0;
        private int nUseControl = 0;
        private int nControlNumber = 0;
        /// <summary>
        /// Hour, minute and second are kept as three separate ints with no range check, so a caller
        /// passing 25, 70 or -1 gets exactly that value back.
        /// </summary>
        private int nControlHour = 0;
        private int nControlMinute = 0;
        private int nControlSecond = 0;

        private string areaname = "";
        private string wavefile = "";

        /// <summary>
        /// Argument order is seven ints, then the two strings, then six ints. Positional callers
        /// must follow this order, because swapping two int arguments still compiles and silently
        /// stores each value in the other's field.
        /// </summary>
        public IntelliGuardEventArgs(int _sendemail, int _audiodial, int _updatebackground,
            int _detecionsense, int _soundduration, int _detectionsize, int _freshtime, 
            string _areaname, string _wavefile,int _activeTime,int _nUseControl, int _nControlNumber,
            int _nControlHour, int _nControlMinute, int _nControlSecond)
        {
            this.sendemail = _sendemail;
            this.audiodial = _audiodial;
            this.updatebackground = _updatebackground;
            this.detectionsense = _detecionsense;
            this.soundduration = _soundduration;
            this.detectionsize = _detectionsize;
            this.freshtime = _freshtime;
            // The strings are stored as passed, so a null argument replaces the empty-string
            // default and the property then returns null.
            this.areaname = _areaname;
            this.wavefile = _wavefile;
            this.activeTime = _activeTime;
            this.nUseControl = _nUseControl;
            this.nControlNumber = _nControlNumber;
            this.nControlHour = _nControlHour;
            this.nControlMinute = _nControlMinute;
            this.nControlSecond = _nControlSecond;
        }
        public int SENSITIVE
        {
            get
            {
                return this.sense;
            }
        }
        public int SENDEMAIL
        {
            get
            {
                return this.sendemail;
            }
        }

        public int ACTIVETIME
        {
            get
            {
                return this.activeTime;
            }
        }

        public int AUDIODIAL
        {
            get
            {
                return this.audiodial;
            }
        }
        public int UPDATBACKGROUND
        {
            get
            {
                return this.updatebackground;
            }
        }
        public int DETECTIONSENSE
        {
            get
            {
                return this.detectionsense;
            }
        }
        public int SOUNDDURATION
        {
            get
            {
                return this.soundduration;
            }
        }
        public int DETECTIONSIZE
        {
            get
            {
                return this.detectionsize;
            }
        }
        public int FRESHTIME
        {
            get
            {
                return this.freshtime;
            }
        }

        /// <summary>
        /// Returns the area name given to the constructor, which can be null or empty; handlers
        /// that use it as a key or display text should allow for both.
        /// </summary>
        public string AREANAME
        {
            get
            {
                return this.areaname;
            }
        }
        public string WAVEFILE
        {
            get
            {
                return this.wavefile;
            }
        }
        /// <summary>
        /// Returns the raw value passed in, with no mapping to a flag or enum, so its meaning is
        /// set entirely by the code that raises the event.
        /// </summary>
        public int USE_CONTROL
        {
            get
            {
                return this.nUseControl;
            }
        }
        public int CONTROL_NUMBER
        {
            get
            {
                return this.nControlNumber;
            }
        }
        public int CONTROL_HOUR
        {
            get
            {
                return this.nControlHour;
            }
        }
        public int CONTROL_MINUTE
        {
            get
            {
                return this.nControlMinute;
            }
        }
        /// <summary>
        /// Read together with CONTROL_HOUR and CONTROL_MINUTE to form one time; for example 7, 30
        /// and 0 give 07:30:00.
        /// </summary>
        public int CONTROL_SECOND
        {
            get
            {
                return this.nControlSecond;
            }
        }
    }
}
