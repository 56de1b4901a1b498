/*
 * Holds one channel's polygon settings as public fields: tracker and region ids, a polygon, an
 * overlay, a byte name buffer, a channel id and alarm timing values.
 */
namespace CPPWrapper
{
    public class CSVSC_ChannelPolygonParams
    {
        public int nTrackerID;
        public int regionType;
        public CSVLG_Polygon csVSC_Polygon;
        public CSVSC_Overlay csVSC_Overlay;
        public sbyte[] chPolygonUserName;
        public int nTransactionChannelID;
        public int nAlarmConditionMinutes;
        public int nAlarmConditionSeconds;
        public bool bAlarmWithoutCondition;
    }

}
