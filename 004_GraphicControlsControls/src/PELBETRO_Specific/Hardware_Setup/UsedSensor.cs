namespace GraphicControls.Controls.Misc
{
    /// <summary>
    /// <para><c>UsedSensor</c> records which setup page uses a sensor, as UsedControl does for
    /// controls (outputs).</para>
    /// </summary>
    public class UsedSensor
    {
        /// <summary>
        /// NONE is 0, so it is the default for a new instance.
        /// </summary>
        public enum SETUP_PAGE:int { NONE, EMAIL, EVENT_BACKUP_SENSOR, ACTIVESENSOR = EVENT_BACKUP_SENSOR };

        private int nSensor;
        private int nChannel;
        private SETUP_PAGE nSetupPage;
        private string strFunction;

        public UsedSensor()
        {
        }

        public void Init(int _nSensor, int _nChannel, SETUP_PAGE _SetupPage, string _strFunction)
        {
            nSensor = _nSensor;
            nChannel = _nChannel;
            nSetupPage = _SetupPage;
            strFunction = _strFunction;
        }

        public int Sensor
        {
            get
            {
                return nSensor;
            }
        }

        public int ChannelHold
        {
            get
            {
                return nChannel;
            }
        }

        public SETUP_PAGE SetupPage
        {
            get
            {
                return nSetupPage;
            }
        }

        public string Function
        {
            get
            {
                return strFunction;
            }
        }
    }
}
