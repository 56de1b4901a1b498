/*
 * Holds the emergency callout values: a frequency, bit masks, a transfer time, phone numbers, IP
 * addresses and e-mail settings. The constructor fixes every value and the properties only read
 * them back. The nested enum gives named bit values for the callout methods.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Communication_Setup
{
    public class EmergencySettings
    {
        private int calloutFrequency;
        private int calloutMask;
        /// <summary>
        /// Both masks are long, giving 64 bits each, while calloutMask is an int.
        /// </summary>
        private long motionMask;
        private long sensorMask;
        private int transferTime;
        /// <summary>
        /// The three arrays are kept as given, with no copy and no check that their lengths agree.
        /// </summary>
        private string[] phoneNumber;
        private string[] ipAddress;
        private string serverSMTP;
        private string sourceEMail;
        private string subject;
        private string[] recipientList;
        /// <summary>
        /// Each value is a separate bit, so any set of methods ORs into one int without overlap:
        /// BY_PHONE | BY_EMAIL is 1 | 4 = 5, and a single method is tested with (value &amp;
        /// (int)BY_IP) != 0, which is 0 for 5.
        /// </summary>
        public enum CALL_OUT_TYPE_MASK : int
        {
            BY_PHONE = 1,
	        BY_IP = 2,
	        BY_EMAIL = 4
        }
        public EmergencySettings(int _calloutFrequency, int _calloutMask, long _motionMask, long _sensorMask, int _transferTime, string[] _phoneNumber, string[] _ipAddress, string _serverSMTP, string _sourceEMail, string _subject, string[] _recipientList)
        {
            calloutFrequency = _calloutFrequency;
            calloutMask = _calloutMask;
            motionMask = _motionMask;
            sensorMask = _sensorMask;
            transferTime = _transferTime;
            phoneNumber = _phoneNumber;
            ipAddress = _ipAddress;
            serverSMTP = _serverSMTP;
            sourceEMail = _sourceEMail;
            subject = _subject;
            recipientList = _recipientList;
         }
        public int CalloutFrequency { get { return calloutFrequency; } }
        public int CalloutMask { get { return calloutMask; } }
        public long MotionMask { get { return motionMask; } }
        public long SensorMask { get { return sensorMask; } }
        public int TransferTime { get { return transferTime; } }
        public string[] PhoneNumber { get { return phoneNumber; } }
        public string[] IpAddress { get { return ipAddress; } }
        public string ServerSMTP { get { return serverSMTP; } }
        public string SourceEMail { get { return sourceEMail; } }
        public string Subject { get { return subject; } }
        public string[] RecipientList { get { return recipientList; } }
    }
}
