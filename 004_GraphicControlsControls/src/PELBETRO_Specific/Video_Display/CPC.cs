/*
 * Holds two event-argument types and a plain holder class of display settings, plus a static
 * image-filter helper. MotionSenseEventArgs and ExtraInformationEventArgs only store constructor
 * arguments and expose them through read-only properties. DisplayImageFilter keeps one static
 * array of eight filter values shared by every instance, with per-slot bounds; only slot 5 is
 * reachable, through RotationAngle. Its unsafe routines convert packed YUV422 and RGB24 pixels in
 * caller-owned buffers two pixels at a time, without bounds checks, so callers must size the
 * buffers and use even widths.
 */
using System;
using System.Runtime.InteropServices;
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    public class MotionSenseEventArgs : EventArgs
    {
        private int sense;
        private int nUseAlarm;
        private int nAlarmStartHour;
        private int nAlarmStartMinute;
        private int nAlarmEndHour;
        private int nAlarmEndMinute;
        private int nUseControl;
        private int nControlNumber;
        private int nControlHour;
        private int nControlMinute;
        private int nControlSecond;
        private int nUseFullScreen;
        private int nFullScreenChannelNo;
        private int dwellTime;
        /// <summary>
        /// Copies each argument into its field unchanged, with no range or consistency checks. No
        /// setters exist, so the instance cannot change after construction.
        /// </summary>
        public MotionSenseEventArgs(int _sense
            , int _nUseAlarm
            , int _nAlarmStartHour
            , int _nAlarmStartMinute
            , int _nAlarmEndHour
            , int _nAlarmEndMinute
            , int _nUseControl
            , int _nControlNumber
            , int _nControlHour
            , int _nControlMinute
            , int _nControlSecond
            , int _nUseFullScreen
            , int _nFullScreenChannelNo
            , int _dwellTime)
        {
            sense = _sense;
            nUseAlarm = _nUseAlarm;
            nAlarmStartHour = _nAlarmStartHour;
            nAlarmStartMinute = _nAlarmStartMinute;
            nAlarmEndHour = _nAlarmEndHour;
            nAlarmEndMinute = _nAlarmEndMinute;
            nUseControl = _nUseControl;
            nControlNumber = _nControlNumber;
            nControlHour = _nControlHour;
            nControlMinute = _nControlMinute;
            nControlSecond = _nControlSecond;
            nUseFullScreen = _nUseFullScreen;
            nFullScreenChannelNo = _nFullScreenChannelNo;
            dwellTime = _dwellTime;
        }
        /// <summary>
        /// Each property returns its field exactly as passed to the constructor, so hour, minute
        /// and flag values are only as valid as the caller made them.
        /// </summary>
        public int SENSITIVE
        {
            get
            {
                return sense;
            }
        }
        public int USE_ALARM
        {
            get
            {
                return nUseAlarm;
            }
        }
        public int ALARM_START_HOUR
        {
            get
            {
                return nAlarmStartHour;
            }
        }
        public int ALARM_START_MINUTE
        {
            get
            {
                return nAlarmStartMinute;
            }
        }
        public int ALARM_END_HOUR
        {
            get
            {
                return nAlarmEndHour;
            }
        }
        public int ALARM_END_MINUTE
        {
            get
            {
                return nAlarmEndMinute;
            }
        }
        public int USE_CONTROL
        {
            get
            {
                return nUseControl;
            }
        }
        public int CONTROL_NUMBER
        {
            get
            {
                return nControlNumber;
            }
        }
        public int CONTROL_HOUR
        {
            get
            {
                return nControlHour;
            }
        }
        public int CONTROL_MINUTE
        {
            get
            {
                return nControlMinute;
            }
        }
        public int CONTROL_SECOND
        {
            get
            {
                return nControlSecond;
            }
        }
        public int USE_FULL_SCREEN
        {
            get
            {
                return nUseFullScreen;
            }
        }
        public int FULL_SCREEN_CHANNEL_NO
        {
            get
            {
                return nFullScreenChannelNo;
            }
        }
        public int FULL_SCREEN_DWELL_TIME
        {
            get
            {
                return dwellTime;
            }
        }
    }
    /// <summary>
    /// Carries the same three values as ExtraInformationEventArgs, but as public writable fields
    /// with no validation.
    /// </summary>
    public class ExtraMotionInfo
    {
        public int nRotateDwellTime;
        public bool isGreen;
        public bool isDisplayMotion;
    }
    public class ExtraInformationEventArgs : EventArgs
    {
        private int nRotateDwellTime;
        private bool isGreen;
        private bool isDisplayMotion;
        /// <summary>
        /// Stores the three values as given; the read-only properties below make the instance
        /// unchangeable afterwards.
        /// </summary>
        public ExtraInformationEventArgs(int _rotateDwellTime
            , bool _isGreen
            , bool _isDisplayMotion)
        {
            nRotateDwellTime = _rotateDwellTime;
            isGreen = _isGreen;
            isDisplayMotion = _isDisplayMotion;
        }
        public int RotateDwellTime
        {
            get
            {
                return nRotateDwellTime;
            }
        }
        public bool IsGreen
        {
            get
            {
                return isGreen;
            }
        }
        public bool IsDisplayMotion
        {
            get
            {
                return isDisplayMotion;
            }
        }
    }
    public class DisplayImageFilter
    {
        #region Member Variables
        /// <summary>
        /// Each flag is a distinct bit, so flags can be combined with OR. Bit positions line up
        /// with the indexes of the eight-slot arrays below; for example, ROTATION is bit 5 and
        /// RotationAngle uses index 5.
        /// </summary>
        public enum IMAGE_FILTER_FLAGS : ulong
        {
            NONE = 0,
            BRIGHTNESS = (1 << 0),
            CONTRAST = (1 << 1),
            GAMMA = (1 << 2),
            SHARPNESS = (1 << 3),
            DESKEW = (1 << 4),
            ROTATION = (1 << 5),
            FLIP_HOR = (1 << 6),
            FLIP_VERT = (1 << 7),
        };
        /// <summary>
        /// The array reference is readonly but its elements are not. The live values are cloned
        /// from this array so that writes to them leave the defaults untouched.
        /// </summary>
        public static readonly float[] IMAGE_FILTER_DEFAULT_VALUES = new float[8]
        {
			0, 0, 0, 0, 0, 0,
			0, 0
		};

        // Min/max settings for image filter values.
        public static readonly float[] IMAGE_FILTER_MAX_VALUES = new float[8]
        {
            100,
            100,
            100,
            100,
            100,
            180,
            1,
            1,
        };
        /// <summary>
        /// Lower bounds per slot, paired with IMAGE_FILTER_MAX_VALUES at the same index. Slot 5
        /// spans -180..180, and slots 6 and 7 span 0..1.
        /// </summary>
        public static readonly float[] IMAGE_FILTER_MIN_VALUES = new float[8] {
            -100,
            -100,
            -100,
            -100,
            -100,
            -180,
            0,
            0,
        };
        /// <summary>
        /// One unit of adjustment per slot for all eight slots.
        /// </summary>
        public static readonly float[] IMAGE_FILTER_STEP_VALUES = new float[8]
        {
            1, 1, 1, 1, 1, 1, 1, 1
        };

        // All image filter values.
        private static float[] imageFilterValues = (float[])IMAGE_FILTER_DEFAULT_VALUES.Clone();
        #endregion

        #region Constructor
        /// <summary>
        /// Has no body. All filter state is static, so every instance reads and writes the same
        /// values.
        /// </summary>
        public DisplayImageFilter()
        {
        }
        #endregion

        #region Properties
        public static float RotationAngle
        {
            get { return imageFilterValues[5]; }
            // Out-of-range values are silently ignored rather than clamped, and the bounds are
            // inclusive. For example, 200 leaves the previous angle in place, while -180 is
            // stored.
            set
            {
                if (imageFilterValues[5] == value ||
                    value > IMAGE_FILTER_MAX_VALUES[5] ||
                    value < IMAGE_FILTER_MIN_VALUES[5])
                    return;

                imageFilterValues[5] = value;
            }
        }
        #endregion

        #region Color Space Conversion
        /// <summary>
        /// YUV422 -> RGB24 색공간 변환 메서드.
        /// </summary>
        /// <param name="pYUV422">YUV422 색공간정보 포인터파라매터</param>
        /// <param name="pRGB24">RGB24 색공간정보 포인터파라매터</param>
        /// <param name="nWidth">px단위 동영상 너비.</param>
        /// <param name="nHeight">px단위 동영상 높이.</param>
        public unsafe static void YUV422_to_RGB24(
            [In]Byte* pYUV422,
            [Out]Byte* pRGB24,
            Int32 nWidth,
            Int32 nHeight
            )
        {
            // Assumes tightly packed output rows, with a pitch of nWidth * 3. For example, a
            // 640-pixel-wide frame gets 1920 bytes per row.
            YUV422_to_RGB24(
                pYUV422,
                pRGB24,
                nWidth,
                nHeight,
                nWidth * 3);
        }
        /// <summary>
        /// Input is packed as Y1 U Y2 V for each pixel pair, with rows of nWidth * 2 bytes. Output
        /// rows are rgbPitch bytes apart. The buffers must hold at least nHeight * nWidth * 2 and
        /// nHeight * rgbPitch bytes. With an odd width, the last step of each row reads and writes
        /// one pixel past the row.
        /// </summary>
        public unsafe static void YUV422_to_RGB24(
            [In]Byte* pYUV422,
            [Out]Byte* pRGB24,
            Int32 nWidth,
            Int32 nHeight,
            Int32 rgbPitch
            )
        {
            //input data chunk is 2 pixel (4bytes) in YUV422
            //output data chunk is 2 pixel (6bytes) in RGB24
            //1 iteration of inner loop grabs one input chunk and makes one ouput chunk
            //one output stride may contain padding (if rgbPitch > nWidth*3)
            int i;
            int Y1, U, Y2, V;
            int R1, G1, B1, R2, G2, B2;
            // Padding bytes at the end of each output row. Adding y * rgbPitchDiff to j makes row
            // y start at y * rgbPitch. For example, width 638 with pitch 1916 gives a difference
            // of 2, so row 1 starts at 1914 + 2 = 1916.
            Int32 rgbPitchDiff = rgbPitch - nWidth * 3;
            for (Int32 y = 0; y < nHeight; y++)
            {
                for (Int32 x = 0; x < nWidth; x += 2)// 2 px는 4바이트.
                {
                    // Row y starts at y * nWidth * 2 and the pair at x starts x * 2 bytes in. For
                    // example, width 4 with y = 1 and x = 2 gives 8 + 4 = 12.
                    i = y * nWidth * 2 + x * 2;
                    //output data chunk is 2 pixel (6bytes) in RGB24
                    Int32 j = y * nWidth * 3 + x * 3 + y * rgbPitchDiff;

                    Y1 = pYUV422[i + 0];
                    U = pYUV422[i + 1];
                    Y2 = pYUV422[i + 2];
                    V = pYUV422[i + 3];
                    // Both pixels of a pair share the same U and V bytes. The casts truncate
                    // toward zero, and results can leave 0..255, hence CHOP. Tracing Y = 16, U = V
                    // = 128 gives 18.624 + 258.304 - 276.928 = 0 for byte 0, and 0 for the other
                    // two bytes as well.
                    R1 = (int)((1.164 * Y1) + (2.018 * U) - 276.928);
                    G1 = (int)((1.164 * Y1) - (0.813 * V) - (0.391 * U) + 135.488);
                    B1 = (int)((1.164 * Y1) + (1.596 * V) - 222.912);
                    R2 = (int)((1.164 * Y2) + (2.018 * U) - 276.928);
                    G2 = (int)((1.164 * Y2) - (0.813 * V) - (0.391 * U) + 135.488);
                    B2 = (int)((1.164 * Y2) + (1.596 * V) - 222.912);

                    pRGB24[j + 0] = CHOP(R1);
                    pRGB24[j + 1] = CHOP(G1);
                    pRGB24[j + 2] = CHOP(B1);
                    pRGB24[j + 3] = CHOP(R2);
                    pRGB24[j + 4] = CHOP(G2);
                    pRGB24[j + 5] = CHOP(B2);
                }
            }
        }
        /// <summary>
        /// int32 값을 0~255 범위로 제한하여 byte로 캐스팅.
        /// </summary>
        private static Byte CHOP(Int32 x)
        {
            // Clamps to a byte: -5 becomes 0, 300 becomes 255, and 128 passes through unchanged.
            return (Byte)((x < 0) ? 0 : ((x > 0xFF) ? 0xFF : x));
        }

        /// <summary>
        /// Reads tightly packed input rows of nWidth * 3 bytes, with no pitch parameter, taking
        /// each pixel's bytes in B, G, R order. Writes Y1 U Y2 V per pair into rows of nWidth * 2
        /// bytes. Widths must be even, for the same reason as in the reverse conversion.
        /// </summary>
        public unsafe static void RGB24_to_YUV422(Byte* pRGB24, Byte* pYUV422, Int32 nWidth, Int32 nHeight)
        {
            //input data chunk is 2 pixel (6bytes) in RGB24
            //output data chunk is 2 pixel (4bytes) in YUV422
            //1 iteration of inner loop grabs one input chunk and makes one ouput chunk

            /*
            Conversion algorithms
            // Y = .257 * R + .504 * G + .098 * b + 16
            // V =  .439 * R - .368 * G - .071 * B + 128
            // U = -.148 * R - .291 * G + .439 * B + 128
             */
            int i;
            int Y1, U1, V1, Y2;
            Byte R1, G1, B1, R2, G2, B2;
            for (Int32 y = 0; y < nHeight; y++)
            {
                for (Int32 x = 0; x < nWidth; x += 2)// 2 px는 4바이트.
                {
                    // 픽셀이 24nit이므로 3*x
                    i = y * nWidth * 3 + x * 3;
                    Int32 j = y * nWidth * 2 + x * 2;

                    B1 = (Byte)pRGB24[i + 0];
                    G1 = (Byte)pRGB24[i + 1];
                    R1 = (Byte)pRGB24[i + 2];
                    B2 = (Byte)pRGB24[i + 3];
                    G2 = (Byte)pRGB24[i + 4];
                    R2 = (Byte)pRGB24[i + 5];

                    // Luma is computed separately for each pixel. For example, white (255, 255,
                    // 255) gives 0.859 * 255 = 219.045, truncated to 219, plus 16, which is 235.
                    Y1 = (int)(0.257 * R1 + 0.504 * G1 + 0.098 * B1) + 16;
                    Y2 = (int)(0.257 * R2 + 0.504 * G2 + 0.098 * B2) + 16;
                    // Chroma uses the average of the two pixels. Because the bytes are promoted to
                    // int, the averaging truncates: values 1 and 2 average to 1. For white, the V
                    // and U coefficients each sum to zero, so both come out at 128.
                    V1 = (int)((0.439) * ((R1 + R2) / 2) - 0.368 * ((G1 + G2) / 2) - 0.071 * ((B1 + B2) / 2) + 128);
                    U1 = (int)(-0.148 * ((R1 + R2) / 2) - 0.291 * ((G1 + G2) / 2) + 0.439 * ((B1 + B2) / 2) + 128);

                    // CHOP keeps any truncated result inside a byte before storing it in the Y1 U
                    // Y2 V order that the reverse conversion reads.
                    pYUV422[j + 0] = CHOP(Y1);
                    pYUV422[j + 1] = CHOP(U1);
                    pYUV422[j + 2] = CHOP(Y2);
                    pYUV422[j + 3] = CHOP(V1);
                }
            }
        }
        #endregion
    }
}
