namespace CPPWrapper
{
    /// <summary>
    /// A plate-recognition event to play back: the plate id, the channel, and the time in UTC
    /// seconds with its millisecond offset.
    /// </summary>
    public class CSPAC_History
    {
        public sbyte[] PAC_ID;
        public int channel;
        public int time;
        public int millisecondOffset;

        public void Init()
        {
            PAC_ID = new sbyte[64];
            channel = -1;
            time = 0;
            millisecondOffset = 0;
        }
    }

    /// <summary>
    /// Whether a server's plate recognition has a condition set, for the PAC buttons.
    /// </summary>
    public class CSPAC_Status
    {
        public sbyte[] ServerIP;
        public sbyte[] PAC_ID;
        public bool hasCondition;

        public void Init()
        {
            ServerIP = new sbyte[64];
            PAC_ID = new sbyte[64];
            hasCondition = false;
        }
    }
}
