/*
 * Holds the settings of one tracker as public fields. These cover a list of points with their
 * count and type for painting, and operation settings such as names, object and alarm type, a time
 * range, notification options and conditions. Fields start at -1, empty strings or invalid values
 * to mark them as not set. Either constructor fills the 40-entry point array with (-1,-1), and the
 * SetPaintingParams and SetOperationParams overloads then overwrite groups of fields, leaving the
 * fields they do not take unchanged.
 */
using System.Drawing;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.MineNia
{
	public class MineNiaParams
	{
		/// <summary>
		/// The field initializer creates 40 points at (0,0); the constructors then replace every
		/// one with (-1,-1).
		/// </summary>
		public Point[]	pArray = new Point[40];
		public int		nNumPoint = -1;
		public int		nTrackerID = -1;
		public int		nType = -1;
		public int		nExtra1 = -1;
		public int		nExtra2 = -1;
		public string	strTrackerName = string.Empty;
		public string	strTrackerUserName = string.Empty;
		public SOLBENEX_OBJECT_TYPE	objectType = SOLBENEX_OBJECT_TYPE.invalid;
		public SOLBENEX_ALARM_TYPE	alarmType = SOLBENEX_ALARM_TYPE.invalid;
		public SOLBENEXDateTime		beginTime = new SOLBENEXDateTime();
		public SOLBENEXDateTime		endTime = new SOLBENEXDateTime();
		public bool				bSendMail;
		public bool				bAudioDialOut;
		public string			strWaveFile = string.Empty;
		public int				nSoundDuration = -1;
		public string			strCondition = string.Empty;
		public int				nCondition = -1;
		public SOLBENEXDateTime		idleAlamCondition = new SOLBENEXDateTime();
		public int				nMissAlarmCondition = -1;

		public MineNiaParams ()
		{
			// Repeats the -1 already given by the field initializer, so the parameterless
			// constructor leaves the tracker id unset.
			this.nTrackerID = -1;
			for(int i=0;i<40;++i)
			{
				this.pArray[i] = new Point((-1), (-1));
			}
		}

		public MineNiaParams(int _nTrackerID)
		{
			this.nTrackerID = _nTrackerID;
			for(int i=0;i<40;++i)
			{
				this.pArray[i] = new Point((-1), (-1));
			}
		}

		public void SetPaintingParams(Point[] _pArray, int _nNumPoint, int _nType)
		{
			// The caller's array replaces the prefilled one, so its length may differ from 40, and
			// nNumPoint is stored separately without being checked against it.
			this.pArray = _pArray;
			this.nNumPoint = _nNumPoint;
			this.nType = _nType;
		}

		public void SetPaintingParams(Point[] _pArray, int _nNumPoint, int _nType, int _nExtra1, int _nExtra2)
		{
			this.pArray = _pArray;
			this.nNumPoint = _nNumPoint;
			this.nType = _nType;
			this.nExtra1 = _nExtra1;
			this.nExtra2 = _nExtra2;
		}

		public void SetOperationParams(string _strTrackerName, string _strTrackerUserName, SOLBENEX_OBJECT_TYPE _objectType, SOLBENEX_ALARM_TYPE _alarmType, SOLBENEXDateTime _beginTime, SOLBENEXDateTime _endTime, 
										bool _bSendMail, bool _bAudioOut, string _strWaveFile, int _nSoundDuration, string _strCondition, int _nCondition, SOLBENEXDateTime _idleAlamCondition, int _nMissAlarmCondition)
		{
			this.strTrackerName = _strTrackerName;
			this.strTrackerUserName = _strTrackerUserName;
			this.objectType = _objectType;
			this.alarmType = _alarmType;
			this.beginTime = _beginTime;
			this.endTime = _endTime;
			this.bSendMail = _bSendMail;
			this.bAudioDialOut = _bAudioOut;
			this.strWaveFile = _strWaveFile;
			this.nSoundDuration = _nSoundDuration;
			this.strCondition = _strCondition;
			this.nCondition = _nCondition;
			this.idleAlamCondition = _idleAlamCondition;
			this.nMissAlarmCondition = _nMissAlarmCondition;
		}

		/// <summary>
		/// This shorter overload leaves strCondition, nCondition, idleAlamCondition and
		/// nMissAlarmCondition at their earlier values.
		/// </summary>
		public void SetOperationParams(string _strTrackerName, string _strTrackerUserName, SOLBENEX_OBJECT_TYPE _objectType, SOLBENEX_ALARM_TYPE _alarmType, SOLBENEXDateTime _beginTime, SOLBENEXDateTime _endTime, 
										bool _bSendMail, bool _bAudioOut, string _strWaveFile, int _nSoundDuration)
		{
			this.strTrackerName = _strTrackerName;
			this.strTrackerUserName = _strTrackerUserName;
			this.objectType = _objectType;
			this.alarmType = _alarmType;
			this.beginTime = _beginTime;
			this.endTime = _endTime;
			this.bSendMail = _bSendMail;
			this.bAudioDialOut = _bAudioOut;
			this.strWaveFile = _strWaveFile;
			this.nSoundDuration = _nSoundDuration;
		}
	}
}
