using System;
using System.Collections;
using System.Drawing;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display.MineNia;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public partial class Display : ParentUserControl, GlobalizationInterface
	{
		#region Constants
		/// <summary>
		/// Coordinate spaces of the analytics data: trackers are set up on a 432 x 288 picture
		/// (360 wide for PAL), detections are reported on a 360 x 240 one.
		/// </summary>
		private const int SOLBENEX_SETUP_WIDTH		= 432;
		private const int SOLBENEX_SETUP_WIDTH_PAL	= 360;
		private const int SOLBENEX_SETUP_HEIGHT		= 288;
		private const int SOLBENEX_DETECT_WIDTH		= 360;
		private const int SOLBENEX_DETECT_HEIGHT	= 240;
		#endregion

		#region Blt by hand
		/// <summary>
		/// Scales a packed 4:2:2 frame (_srcRect, rows of _srcRect.Width * 2 bytes) into the
		/// screen's part of a locked surface: _dest is the first byte of that part, _destRect
		/// gives its size and _destPitch the surface's row stride. Each pair of destination pixels
		/// takes the nearest source pair. Formats other than 4:2:2 are first brought to it by
		/// CopyOne2One.
		/// </summary>
		internal unsafe static void BltByHand(byte* _dest, byte* _src, CSEnvironment.RAW_VIDEO_DATA_FOURCC _destFormat, CSEnvironment.RAW_VIDEO_DATA_FOURCC _srcFormat,
			Rectangle _destRect, Rectangle _srcRect, int _destPitch)
		{
			if (_dest == null || _src == null || _destRect.Width < 2 || _destRect.Height < 1 || _srcRect.Width < 2 || _srcRect.Height < 1)
				return;

			byte[] converted = null;
			if (_destFormat != _srcFormat)
			{
				converted = new byte[_srcRect.Width * _srcRect.Height * 2];
				fixed (byte* pConverted = converted)
				{
					CopyOne2One(pConverted, _src, _destFormat, _srcFormat, _srcRect.Size, _srcRect.Width * 2);
				}
			}

			fixed (byte* pConverted = converted)
			{
				byte* src = (converted != null) ? pConverted : _src;
				int srcPitch = _srcRect.Width * 2;
				int pairs = _destRect.Width / 2;
				int srcPairs = _srcRect.Width / 2;
				for (int y = 0; y < _destRect.Height; y++)
				{
					byte* srcRow = src + (y * _srcRect.Height / _destRect.Height) * srcPitch;
					byte* destRow = _dest + y * _destPitch;
					for (int x = 0; x < pairs; x++)
					{
						byte* s = srcRow + (x * srcPairs / pairs) * 4;
						destRow[0] = s[0];
						destRow[1] = s[1];
						destRow[2] = s[2];
						destRow[3] = s[3];
						destRow += 4;
					}
				}
			}
		}
		#endregion

		#region SOLBENEX drawing helpers
		/// <summary>
		/// Cuts a rectangle to the screen, keeping half the pen width inside the edge so the
		/// outline is not drawn over the neighbouring screen. Nothing left gives Rectangle.Empty.
		/// </summary>
		private void ClipSOLBENEXRectangle(ref Rectangle _rect, Rectangle _bound, int _penWidth)
		{
			Rectangle bound = _bound;
			bound.Inflate(-(_penWidth + 1) / 2, -(_penWidth + 1) / 2);
			Rectangle clipped = Rectangle.Intersect(_rect, bound);
			_rect = (clipped.Width <= 0 || clipped.Height <= 0) ? Rectangle.Empty : clipped;
		}

		/// <summary>
		/// Moves the first _nPoint points into the screen, with the same pen margin as
		/// ClipSOLBENEXRectangle.
		/// </summary>
		private void ClipSOLBENEXPolyline(ref PointF[] _points, int _nPoint, Rectangle _bound, int _penWidth)
		{
			Rectangle bound = _bound;
			bound.Inflate(-(_penWidth + 1) / 2, -(_penWidth + 1) / 2);
			for (int i = 0; i < _nPoint && i < _points.Length; i++)
			{
				_points[i].X = Math.Max(bound.Left, Math.Min(bound.Right, _points[i].X));
				_points[i].Y = Math.Max(bound.Top, Math.Min(bound.Bottom, _points[i].Y));
			}
		}

		/// <summary>
		/// Converts a rectangle from the detection picture (360 x 240) to the setup picture
		/// (432 x 288, 360 x 288 for PAL).
		/// </summary>
		private void ComputeVGLRectRatioFromDetect2Setup(ref CSVLGRect _rect)
		{
			int setupWidth = (videoStandard == ANALOG_VIDEO_INPUT_STANDARD.PAL) ? SOLBENEX_SETUP_WIDTH_PAL : SOLBENEX_SETUP_WIDTH;
			_rect.left = _rect.left * setupWidth / SOLBENEX_DETECT_WIDTH;
			_rect.right = _rect.right * setupWidth / SOLBENEX_DETECT_WIDTH;
			_rect.top = _rect.top * SOLBENEX_SETUP_HEIGHT / SOLBENEX_DETECT_HEIGHT;
			_rect.bottom = _rect.bottom * SOLBENEX_SETUP_HEIGHT / SOLBENEX_DETECT_HEIGHT;
		}

		/// <summary>
		/// Scale factors from the setup picture (ratioX/Y) and from the detection picture
		/// (ratioNotifyX/Y) to the screen's rectangle, and the margins of the picture inside it
		/// (zero: the picture fills the screen).
		/// </summary>
		private void CalculateMarginAndRatio(int _screenNumber, int _channel, ref float _leftMargin, ref float _topMargin,
			ref float _ratioX, ref float _ratioY, ref float _ratioNotifyX, ref float _ratioNotifyY)
		{
			Rectangle bkRect = screens[_screenNumber].BackgroundRect;
			int setupWidth = (videoStandard == ANALOG_VIDEO_INPUT_STANDARD.PAL) ? SOLBENEX_SETUP_WIDTH_PAL : SOLBENEX_SETUP_WIDTH;
			_leftMargin = 0.0f;
			_topMargin = 0.0f;
			_ratioX = bkRect.Width / (float)setupWidth;
			_ratioY = bkRect.Height / (float)SOLBENEX_SETUP_HEIGHT;
			_ratioNotifyX = bkRect.Width / (float)SOLBENEX_DETECT_WIDTH;
			_ratioNotifyY = bkRect.Height / (float)SOLBENEX_DETECT_HEIGHT;
		}

		/// <summary>
		/// True when the screen may carry analytics overlays: shown (not hidden by full screen),
		/// static-channel mode, a real rectangle, and a picture unless disabled ones are drawn too.
		/// </summary>
		private bool IsSOLBENEXScreenDrawable(int _screenNumber, int _channel, bool _drawifdisabled)
		{
			if (_screenNumber < 0)
				return false;
			if (-1 != videoDataRGBChannelIndex && videoDataRGBChannelIndex != _channel)
				return false;
			int viewNumber = screens[_screenNumber].ViewNumber;
			Rectangle rectScreen = screens[_screenNumber].BackgroundRect;
			if (displayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN && FullScreenViewIndex != viewNumber)
				return false;
			if (VIDEO_DATA_RESOLUTION.INVALID == views[viewNumber].ViewResolution && !_drawifdisabled)
				return false;
			return WORK_MODE.CHANNEL_STATIC == views[viewNumber].WorkMode && rectScreen.Width != 0 && rectScreen.Height != 0;
		}

		/// <summary>
		/// Draws the detections every server reported: objects in each area (alarmed ones
		/// circled and labelled) and the gate counters.
		/// </summary>
		private void DrawSOLBENEXDetectionInfo(Graphics g, bool _drawifdisabled, Rectangle _destIntersectRect)
		{
			IDictionaryEnumerator enumerator = hashSOLBENEXDetectionInfo.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ArrayList arrayInfo = enumerator.Value as ArrayList;
				if (null == arrayInfo)
					continue;
				string serverIP = enumerator.Key.ToString();
				foreach (CSVLGObjectDetectionInfo csInfo in arrayInfo)
				{
					if (null == csInfo || csInfo.nChannelID < 0)
						continue;
					int screenNumber = GetScreenNumber(serverIP, csInfo.nChannelID);
					if (!IsSOLBENEXScreenDrawable(screenNumber, csInfo.nChannelID, _drawifdisabled))
						continue;

					float ratioX = 1.0f, ratioY = 1.0f, ratioNotifyX = 1.0f, ratioNotifyY = 1.0f;
					float fLeftMargin = 0.0f, fTopMargin = 0.0f;
					CalculateMarginAndRatio(screenNumber, csInfo.nChannelID, ref fLeftMargin, ref fTopMargin, ref ratioX, ref ratioY, ref ratioNotifyX, ref ratioNotifyY);

					CSVLGAreaInfo[][] groups = { csInfo.area, csInfo.cross, csInfo.idle, csInfo.stop, csInfo.direct };
					foreach (CSVLGAreaInfo[] group in groups)
					{
						if (null == group)
							continue;
						foreach (CSVLGAreaInfo areaInfo in group)
						{
							if (null == areaInfo || null == areaInfo.fobject)
								continue;
							for (int i = 0; i < areaInfo.numberofobject && i < areaInfo.fobject.Length; i++)
							{
								CSObjectFeatureNew feature = areaInfo.fobject[i];
								if (null == feature || null == feature.region)
									continue;
								DrawSOLBENEXDetectionObject(g, feature.region, feature.objecttype, screenNumber, ratioNotifyX, ratioNotifyY, fLeftMargin, fTopMargin);
								if (feature.isAlarm)
								{
									DrawSOLBENEXDetectionAlarm(g, feature.region, screenNumber, ratioNotifyX, ratioNotifyY, fLeftMargin, fTopMargin);
									DrawSOLBENEXDetectionAlarmText(g, feature.region, screenNumber, ratioNotifyX, ratioNotifyY, fLeftMargin, fTopMargin);
								}
							}
						}
					}

					if (null != csInfo.gate)
					{
						foreach (CSVLGGateAreaInfo gate in csInfo.gate)
						{
							if (null == gate || null == gate.areaInfo || null == gate.areaInfo.areaRect)
								continue;
							DrawSOLBENEXDetectionGateCount(g, gate.areaInfo.areaRect, StringUtils.CopySbyteArrayToString(gate.gateName),
								gate.gateObjectCount, screenNumber, ratioX, ratioY, fLeftMargin, fTopMargin);
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws every server's tracker setup (areas and pass-through lines) with their names.
		/// </summary>
		private void DrawSOLBENEXConfigurationSetup(Graphics g, bool _drawifdisabled, Rectangle _destIntersectRect)
		{
			IDictionaryEnumerator enumerator = hasSOLBENEXConfigurationSetup.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ArrayList arraySetup = enumerator.Value as ArrayList;
				if (null == arraySetup)
					continue;
				string serverIP = enumerator.Key.ToString();
				foreach (SOLBENEXConfigurationChannelSetup csSetup in arraySetup)
				{
					if (null == csSetup)
						continue;
					int screenNumber = GetScreenNumber(serverIP, csSetup.nChannel);
					if (!IsSOLBENEXScreenDrawable(screenNumber, csSetup.nChannel, _drawifdisabled))
						continue;

					float ratioX = 1.0f, ratioY = 1.0f, ratioNotifyX = 1.0f, ratioNotifyY = 1.0f;
					float fLeftMargin = 0.0f, fTopMargin = 0.0f;
					CalculateMarginAndRatio(screenNumber, csSetup.nChannel, ref fLeftMargin, ref fTopMargin, ref ratioX, ref ratioY, ref ratioNotifyX, ref ratioNotifyY);

					ArrayList[] lists = { csSetup.vctAreaTracker, csSetup.vctPassThroughTracker };
					foreach (ArrayList list in lists)
					{
						if (null == list)
							continue;
						foreach (MineNiaParams tracker in list)
						{
							if (null == tracker || tracker.nNumPoint < 2)
								continue;
							if (tracker.nType == (int)SOLBENEX_SHAPE.RECTANGLE && tracker.nNumPoint >= 3)
							{
								Rectangle rect = Rectangle.FromLTRB(tracker.pArray[0].X, tracker.pArray[0].Y, tracker.pArray[2].X, tracker.pArray[2].Y);
								DrawSOLBENEXRectangleConfigSetup(g, rect, screenNumber, ratioX, ratioY, fLeftMargin, fTopMargin);
							}
							else
							{
								DrawSOLBENEXPolygonConfigSetup(g, tracker.pArray, tracker.nNumPoint, screenNumber, ratioX, ratioY, fLeftMargin, fTopMargin);
							}
							Point namePoint = GetTrackerFarestPoint2DrawName(SOLBENEX_DRAW_OPTION.DL_SOLBENEX_DOWN_RIGHTDOWN, tracker.pArray, tracker.nNumPoint);
							DrawSOLBENEXNameConfigSetup(g, tracker.strTrackerName, namePoint, screenNumber, ratioX, ratioY, fLeftMargin, fTopMargin);
						}
					}
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// One channel's analytics setup as the display keeps it: its area trackers and its
	/// pass-through (gate) trackers, both lists of MineNiaParams.
	/// </summary>
	public class SOLBENEXConfigurationChannelSetup
	{
		public int nChannel = -1;
		public ArrayList vctAreaTracker = new ArrayList();
		public ArrayList vctPassThroughTracker = new ArrayList();
	}

	/// <summary>
	/// The trackers of one IntelliZone channel as a tracker control holds them.
	/// </summary>
	public class ChannelIZTrackerSetup
	{
	}
}

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.MineNia
{
	/// <summary>
	/// The trackers drawn for one MineNia channel.
	/// </summary>
	public class ChannelSOLBENEXTracker
	{
		public ArrayList vctAreaTracker = new ArrayList();
		public ArrayList vctStayTracker = new ArrayList();
		public ArrayList vctStopTracker = new ArrayList();
		public ArrayList vctMissTracker = new ArrayList();
		public ArrayList vctCrossWireTracker = new ArrayList();
		public ArrayList vctDirectionTracker = new ArrayList();
		public ArrayList vctPassThroughTracker = new ArrayList();
	}
}

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.VisionCount
{
	/// <summary>
	/// The areas drawn for one VisionCount channel.
	/// </summary>
	public class ChannelVSCTracker
	{
		public ArrayList vctAreaTracker = new ArrayList();

		public void Clear()
		{
			vctAreaTracker.Clear();
		}

		public bool IsEmpty()
		{
			return vctAreaTracker.Count == 0;
		}

		/// <summary>
		/// A copy with its own list (the areas themselves are shared).
		/// </summary>
		public ChannelVSCTracker Clone()
		{
			ChannelVSCTracker copy = new ChannelVSCTracker();
			copy.vctAreaTracker = (ArrayList)vctAreaTracker.Clone();
			return copy;
		}
	}
}
