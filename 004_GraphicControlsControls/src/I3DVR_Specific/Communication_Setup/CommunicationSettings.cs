/*
 * Holds one set of communication values: two index selections, several port numbers, a backup port
 * array, two address strings and a connection flag. The constructor sets every value and the
 * properties only read them back, so changing a value means building a new instance. Instances
 * travel inside ThreadCommunicationSetupEventArgs together with EmergencySettings.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Communication_Setup
{
    public class CommunicationSettings
    {
        private int networkTypeIndex;
        private int bandwidthIndex;
        private int controlPort;
        private int textOverlayPort;
        private int livesearchPort;
        private int pacdbPort;
        /// <summary>
        /// The array is kept and returned by reference, so a caller that edits its elements changes
        /// what BackupPort reports; null is accepted as is.
        /// </summary>
        private int[] backupport;
        private int emsPort;
        private string emsIP;
        private string dvrPublicIP;
        private bool emsIsConnected;

        public CommunicationSettings(int _networkTypeIndex, int _bandwidthIndex, int _controlPort, int _textOverlayPort, int _livesearchPort, int _pacdbPort, int[] _backupPort, int _emsPort, string _emsIP, string _dvrPublicIP, bool _emsConnected)
        {
            networkTypeIndex = _networkTypeIndex;
            bandwidthIndex = _bandwidthIndex;
            controlPort = _controlPort;
            textOverlayPort = _textOverlayPort;
            livesearchPort = _livesearchPort;
            pacdbPort = _pacdbPort;
            backupport = _backupPort;
            emsPort = _emsPort;
            emsIP = _emsIP;
            dvrPublicIP = _dvrPublicIP;
            emsIsConnected = _emsConnected;
        }

        /// <summary>
        /// There are no setters, so these values cannot be changed after construction.
        /// </summary>
        public int NetworkTypeIndex { get { return networkTypeIndex; } }
        public int BandwidthIndex { get { return bandwidthIndex; } }
        public int ControlPort { get { return controlPort; } }
        public int TextOverlayPort { get { return textOverlayPort; } }
        public int LiveSearchPort { get { return livesearchPort; } }
        public int PacDbPort { get { return pacdbPort; } }
        public int[] BackupPort { get { return backupport; } }
        public int EMSPort { get { return emsPort; } }
        public string EMSIP { get { return emsIP; } }
        public string DVRPublicIP { get { return dvrPublicIP; } }
        public bool EMSConnected { get { return emsIsConnected; } }
    }
}
