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
}
