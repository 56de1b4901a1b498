/*
 * Copies a 52-byte unmanaged video data header into managed fields and keeps a caller-supplied
 * channel index and data pointer alongside it.
 */
namespace CPPWrapper
{
	public class CSVideoRawDataHeader
	{
		/// <summary>
		/// Only the address _pVideoData is stored, so the memory it points at must remain valid for
		/// as long as pVideoData is used.
		/// </summary>
		public unsafe void Import(VideoRawDataHeader* _pVideoRawDataHeader, byte _channelIndex, byte* _pVideoData)
		{
			// Byte fields sit at 4, 5, 12, 22 and 23; time is an int at 16, and the six sizes are
			// ints from 28 to 48.
			videoSourceIndex = (byte)(*(sbyte*)((byte*)_pVideoRawDataHeader + 4 /*0x4*/));
			videoSourceType = (byte)(*(sbyte*)((byte*)_pVideoRawDataHeader + 5 /*0x5*/));
			resolution = (byte)(*(sbyte*)((byte*)_pVideoRawDataHeader + 22 /*0x16*/));
			isVideoPresent = ((*(sbyte*)((byte*)_pVideoRawDataHeader + 12 /*0xC*/) != 0) ? true : false);
			time = (int)(*(int*)((byte*)_pVideoRawDataHeader + 16 /*0x10*/));
			index = (byte)(*(sbyte*)((byte*)_pVideoRawDataHeader + 23 /*0x17*/));
			channelIndex = _channelIndex;
			pVideoData = _pVideoData;
			org_video_cx = (int)(*(int*)((byte*)_pVideoRawDataHeader + 36 /*0x24*/));
			org_video_cy = (int)(*(int*)((byte*)_pVideoRawDataHeader + 40 /*0x28*/));
			scale_video_cx = (int)(*(int*)((byte*)_pVideoRawDataHeader + 44 /*0x2C*/));
			scale_video_cy = (int)(*(int*)((byte*)_pVideoRawDataHeader + 48 /*0x30*/));
			input_video_cx = (int)(*(int*)((byte*)_pVideoRawDataHeader + 28 /*0x1C*/));
			input_video_cy = (int)(*(int*)((byte*)_pVideoRawDataHeader + 32 /*0x20*/));
		}

		/// <summary>
		/// Sets both indexes to 255 and clears the pointer, but leaves the six size fields
		/// unchanged.
		/// </summary>
		public unsafe void Init()
		{
			videoSourceIndex = 255;
			videoSourceType = 0;
			resolution = 0;
			isVideoPresent = false;
			time = 0;
			index = 0;
			channelIndex = byte.MaxValue;
			pVideoData = null;
		}

		public uint SizeOfUnmanagedStruct()
		{
			return 52u;
		}

		public byte videoSourceIndex;
		public byte videoSourceType;
		public byte resolution;
		public bool isVideoPresent;
		public int time;
		public byte index;
		public byte channelIndex;
		public unsafe byte* pVideoData;
		public int org_video_cx;
		public int org_video_cy;
		public int scale_video_cx;
		public int scale_video_cy;
		public int input_video_cx;
		public int input_video_cy;
	}
}
