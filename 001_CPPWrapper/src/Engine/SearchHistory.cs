using System;

namespace CPPWrapper
{
    /// <summary>
    /// A K-Search remote command: the recorder's address or host name, the channel (from 0) and the
    /// time to play (seconds since 1970-01-01 UTC).
    /// </summary>
    public class CSKSearch_History
    {
        public sbyte[] chServerIP;
        public int nChannel;
        public int time;

        public void Init()
        {
            chServerIP = new sbyte[64];
            nChannel = -1;
            time = -1;
        }
    }

    /// <summary>
    /// A CALVIZA remote command: the recorder's ID, the channel (from 0, -1 for live) and the span
    /// to play (seconds since 1970-01-01 UTC, -1 when absent).
    /// </summary>
    public class CSNAVCO_History
    {
        public sbyte[] chServerID;
        public int nChannel;
        public int timeBegin;
        public int timeEnd;

        public void Init()
        {
            chServerID = new sbyte[64];
            nChannel = -1;
            timeBegin = -1;
            timeEnd = -1;
        }
    }

    /// <summary>
    /// An EMS remote command: the site's ID, the recorder's address and port, the login, the
    /// channels (one bit per channel) and the event's time (seconds since 1970-01-01 UTC, 0 for
    /// live view).
    /// </summary>
    public class CSEMS_History
    {
        public sbyte[] ServerID;
        public sbyte[] ServerIP;
        public int nPort;
        public sbyte[] UserName;
        public sbyte[] Password;
        public ulong nChannelMask;
        public int nTime;

        public void Init()
        {
            ServerID = new sbyte[64];
            ServerIP = new sbyte[64];
            nPort = 0;
            UserName = new sbyte[64];
            Password = new sbyte[64];
            nChannelMask = 0;
            nTime = 0;
        }
    }
}
