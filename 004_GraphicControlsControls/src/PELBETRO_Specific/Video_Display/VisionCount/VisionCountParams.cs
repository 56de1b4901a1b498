/*
 * Holds one tracker's vision count setup in public fields: region type, outline points, an overlay
 * rectangle in percent, and naming and alarm settings. Numeric fields start at -1 and the 40
 * points at (-1,-1). Each of the three Set methods fills one group of fields, so callers can set
 * painting, overlay and operation values independently.
 */
using System.Drawing;

using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.VisionCount
{
    public class VisionCountParams
    {
	    public int nTrackerID = -1;
        public VSC_TYPE_REGION regionType = VSC_TYPE_REGION.SCT_REG_NONE;

        /// <summary>
        /// Both constructors fill all 40 slots, but SetPaintingParams replaces the whole array, so
        /// its length then follows the caller's array.
        /// </summary>
        public Point[] pArray = new Point[40];

        public int nNumPoint = -1;
        public int nType = -1;

        public int nPercentStartX = -1;
        public int nPercentStartY = -1;
        public int nPercentSizeW = -1;
        public int nPercentSizeH = -1;

	    public string strTrackerUserName = string.Empty;
        public int nTransactionChannelID = -1;

        /// <summary>
        /// Minutes and seconds are stored exactly as given; nothing here combines or range-checks
        /// them.
        /// </summary>
        public int nAlarmConditionMinutes = -1;
        public int nAlarmConditionSeconds = -1;
        public bool bAlarmWithoutCondition = false;

	    public VisionCountParams()
        {
            // Just set the tracker ID to an invalid number.
		    // It needs to be set correctly before processing
            nTrackerID = -1;
            for (int i = 0; i < 40; i++)
			    pArray[i] = new Point(-1,-1);
        }

        public VisionCountParams(int _nTrackerID)
        {
		    nTrackerID = _nTrackerID;
            for (int i = 0; i < 40; i++)
			    pArray[i] = new Point(-1,-1);
        }

        public void SetPaintingParams(Point[] _pArray, int _nNumPoint, int _nType)
        {
            // Keeps the caller's array reference rather than a copy, so later changes to that
            // array show through here.
            pArray = _pArray;
            nNumPoint = _nNumPoint;
            nType = _nType;
        }

        public void SetOverlayParams(int _nPercentStartX, int _nPercentStartY, int _nPercentSizeW, int _nPercentSizeH)
        {
            nPercentStartX = _nPercentStartX; 
            nPercentStartY = _nPercentStartY;
            nPercentSizeW = _nPercentSizeW;
            nPercentSizeH = _nPercentSizeH;
        }

        public void SetOperationParams(string _strTrackerUserName, int _nTransactionChannelID,
                int _nAlarmConditionMinutes, int _nAlarmConditionSeconds, bool _bAlarmWithoutCondition)
        {
            strTrackerUserName = _strTrackerUserName;
            nTransactionChannelID = _nTransactionChannelID;

            nAlarmConditionMinutes = _nAlarmConditionMinutes;
            nAlarmConditionSeconds = _nAlarmConditionSeconds;
            bAlarmWithoutCondition = _bAlarmWithoutCondition;
        }
    }
}
