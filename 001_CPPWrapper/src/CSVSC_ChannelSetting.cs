/*
 * Plain field holder for one channel; CSAllVSC_ChannelSettings.Init allocates its IP buffer and
 * three area entries and sets the defaults.
 */
using System;

namespace CPPWrapper
{
    public class CSVSC_ChannelSetting
    {
        public SByte[] chServerIP;
        public Int32 nChannelID;
        public Int32 nVideoSourceIndex;
        public bool bEnable;
        public Int32 functionType;
        public Int32 envType;
        public CSVLG_ActiveTime beginTime;
        public CSVLG_ActiveTime endTime;
        public Int32 nControlOut;
        public Int32 nActualAreaTrackers;
        public CSVSC_ChannelPolygonParams[] csVSC_ChannelAreaParams;
    };
}
