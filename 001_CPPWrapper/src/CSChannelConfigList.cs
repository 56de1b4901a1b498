/*
 * Holds a server's channel, sensor and control settings in managed form and fills them from one of
 * two unmanaged layouts. Both Import overloads parse the same 856-byte channel record and differ
 * in where the records begin. The TreeControlConfiguration overload also reads permission masks,
 * sensor records and control records. Import writes into objects that only the three-argument Init
 * creates, so that Init must run first, with counts the buffer can hold, since the loops follow
 * the managed array lengths.
 */
namespace CPPWrapper
{
	/// <summary>
	/// Index and type of a channel's video source, read from the channel record's offsets 4 and 8.
	/// </summary>
	public class CSVideoSource
	{
		public int index;
		public int type;
	}

	/// <summary>
	/// Managed copy of one channel record; the name and description arrays are 64 and 128 bytes.
	/// </summary>
	public class CSTChannelConfig
	{
		public int chId;
		public bool chEnable;
		public sbyte[] chName;
		public sbyte[] chDesc;
		public bool bPanTilt;
		public int video_compress_quality;
		public int audio_compress_quality;
		public int motionRec;
		public int[] work_hours;
		public int[] rec_hours;
		public CSVideoSource videoSource;
	}

	public class CSChannelConfigList
	{
		public unsafe void Import(ChannelConfigList* _pChannelConfigList)
		{
			// The server name occupies 64 bytes at offset 4; channel records start at offset 72,
			// 856 bytes apart.
			Module1.str_to_charArray((sbyte*)((byte*)_pChannelConfigList + 4 /*0x4*/), server);
			for (int i = 0; i < channel_config.Length; i++)
			{
				channel_config[i].chId = (int)(*(int*)((byte*)_pChannelConfigList + 72 + i * 856 + 20));
				channel_config[i].chEnable = ((*(sbyte*)((byte*)_pChannelConfigList + 72 + i * 856) != 0) ? true : false);
				Module1.str_to_charArray((sbyte*)((byte*)_pChannelConfigList + 72 + i * 856 + 24), channel_config[i].chName);
				Module1.str_to_charArray((sbyte*)((byte*)_pChannelConfigList + 72 + i * 856 + 88), channel_config[i].chDesc);
				// The int at record offset 824 decides pan-tilt: 0 and 23 mean none, and any other
				// value sets bPanTilt.
				switch (*(int*)((byte*)_pChannelConfigList + 72 + i * 856 + 824))
				{
				case 0:
				case 23:
				{
					channel_config[i].bPanTilt = false;
					break;
				}
				default:
				{
					channel_config[i].bPanTilt = true;
					break;
				}
				}
				channel_config[i].video_compress_quality = (int)(*(int*)((byte*)_pChannelConfigList + 72 + i * 856 + 224));
				channel_config[i].audio_compress_quality = (int)(*(int*)((byte*)_pChannelConfigList + 72 + i * 856 + 228));
				channel_config[i].motionRec = (int)(*(int*)((byte*)_pChannelConfigList + 72 + i * 856 + 232));
				// The hour arrays are not read from the record; each Import replaces them with
				// fresh 7-element arrays of zeros.
				channel_config[i].work_hours = new int[7];
				channel_config[i].rec_hours = new int[7];
				// videoSource must already exist, as created by the three-argument Init.
				channel_config[i].videoSource.index = (int)(*(int*)((byte*)_pChannelConfigList + 72 + i * 856 + 4));
				channel_config[i].videoSource.type = (int)(*(int*)((byte*)_pChannelConfigList + 72 + i * 856 + 8));
			}
		}

		public unsafe void Import(TreeControlConfiguration* _pChannelConfigList)
		{
			Module1.str_to_charArray((sbyte*)((byte*)_pChannelConfigList + 4 /*0x4*/), server);
			// Permission masks are 8-byte values at offsets 72 and 80, and the user privilege is a
			// 16-bit value at 68.
			livePermissionPriviledge = (ulong)(*(long*)((byte*)_pChannelConfigList + 72 /*0x48*/));
			searchPermissionPriviledge = (ulong)(*(long*)((byte*)_pChannelConfigList + 80 /*0x50*/));
			userPrivilege = (ushort)(*(ushort*)((byte*)_pChannelConfigList + 68 /*0x44*/));
			for (int i = 0; i < channel_config.Length; i++)
			{
				// In this layout channel records begin at offset 22616, with the same 856-byte
				// stride and inner offsets as the other overload.
				channel_config[i].chId = (int)(*(int*)((byte*)_pChannelConfigList + 22616 + i * 856 + 20));
				channel_config[i].chEnable = ((*(sbyte*)((byte*)_pChannelConfigList + 22616 + i * 856) != 0) ? true : false);
				Module1.str_to_charArray((sbyte*)((byte*)_pChannelConfigList + 22616 + i * 856 + 24), channel_config[i].chName);
				Module1.str_to_charArray((sbyte*)((byte*)_pChannelConfigList + 22616 + i * 856 + 88), channel_config[i].chDesc);
				switch (*(int*)((byte*)_pChannelConfigList + 22616 + i * 856 + 824))
				{
				case 0:
				case 23:
				{
					channel_config[i].bPanTilt = false;
					break;
				}
				default:
				{
					channel_config[i].bPanTilt = true;
					break;
				}
				}
				channel_config[i].video_compress_quality = (int)(*(int*)((byte*)_pChannelConfigList + 22616 + i * 856 + 224));
				channel_config[i].audio_compress_quality = (int)(*(int*)((byte*)_pChannelConfigList + 22616 + i * 856 + 228));
				channel_config[i].motionRec = (int)(*(int*)((byte*)_pChannelConfigList + 22616 + i * 856 + 232));
				channel_config[i].work_hours = new int[7];
				channel_config[i].rec_hours = new int[7];
				channel_config[i].videoSource.index = (int)(*(int*)((byte*)_pChannelConfigList + 22616 + i * 856 + 4));
				channel_config[i].videoSource.type = (int)(*(int*)((byte*)_pChannelConfigList + 22616 + i * 856 + 8));
			}
			// Sensor records are 96 bytes apart from offset 88: id at 0, enable at 2, name at 3,
			// flags at 67 and 68, record times at 72 and 76, masks at 80 and 88.
			for (int j = 0; j < sen_setup.Length; j++)
			{
				// The id is read as 16 bits but cast to byte, so only the low byte is kept: a
				// stored 300 becomes 44.
				sen_setup[j].sen_id = (byte)(*(ushort*)((byte*)_pChannelConfigList + 91 + 96 * j - 3));
				Module1.str_to_charArray((sbyte*)((byte*)_pChannelConfigList + 91 + 96 * j), sen_setup[j].sen_name);
				sen_setup[j].sen_enable = ((*(sbyte*)((byte*)_pChannelConfigList + 91 + 96 * j - 1) != 0) ? true : false);
				sen_setup[j].normal_open = ((*(sbyte*)((byte*)_pChannelConfigList + 91 + 96 * j + 64) != 0) ? true : false);
				sen_setup[j].alarm = ((*(sbyte*)((byte*)_pChannelConfigList + 91 + 96 * j + 65) != 0) ? true : false);
				sen_setup[j].pre_record_time = (int)(*(int*)((byte*)_pChannelConfigList + 91 + 96 * j + 69));
				sen_setup[j].post_record_time = (int)(*(int*)((byte*)_pChannelConfigList + 91 + 96 * j + 73));
				sen_setup[j].channel_mask = (ulong)(*(long*)((byte*)_pChannelConfigList + 91 + 96 * j + 77));
				sen_setup[j].control_mask = (ulong)(*(long*)((byte*)_pChannelConfigList + 91 + 96 * j + 85));
			}
			// Control records are 608 bytes apart from offset 3160: id byte at 0, enable at 1,
			// name at 2, times at 68 and 72, work seconds at 600; sensor_mask and motion_mask are
			// not read.
			for (int k = 0; k < con_setup.Length; k++)
			{
				con_setup[k].con_id = (byte)(*(byte*)((byte*)_pChannelConfigList + 3161 + 608 * k - 1));
				con_setup[k].con_enable = ((*(sbyte*)((byte*)_pChannelConfigList + 3161 + 608 * k) != 0) ? true : false);
				Module1.str_to_charArray((sbyte*)((byte*)_pChannelConfigList + 3161 + 608 * k + 1), con_setup[k].con_name);
				con_setup[k].begin_time = (int)(*(int*)((byte*)_pChannelConfigList + 3161 + 608 * k + 67));
				con_setup[k].end_time = (int)(*(int*)((byte*)_pChannelConfigList + 3161 + 608 * k + 71));
				con_setup[k].work_seconds = (int)(*(int*)((byte*)_pChannelConfigList + 3161 + 608 * k + 599));
			}
		}

		public void Init(int _numberOfChannels)
		{
		}

		/// <summary>
		/// Allocates every array and nested object that Import writes into. Ids default to their
		/// index, so con_id wraps past 255, and both compression qualities start at 100.
		/// </summary>
		public void Init(int _numberOfChannels, int _numberOfSensors, int _numberOfControls)
		{
			server = new sbyte[64];
			sen_setup = new CSSensorSetup[_numberOfSensors];
			for (int i = 0; i < _numberOfSensors; i++)
			{
				sen_setup[i] = new CSSensorSetup();
				sen_setup[i].sen_id = (ushort)i;
				sen_setup[i].sen_enable = false;
				sen_setup[i].sen_name = new sbyte[64];
				sen_setup[i].normal_open = false;
				sen_setup[i].alarm = false;
				sen_setup[i].pre_record_time = 0;
				sen_setup[i].post_record_time = 0;
				sen_setup[i].channel_mask = 0uL;
				sen_setup[i].control_mask = 0uL;
			}
			con_setup = new CSControlSetup[_numberOfControls];
			for (int j = 0; j < _numberOfControls; j++)
			{
				con_setup[j] = new CSControlSetup();
				con_setup[j].con_id = (byte)j;
				con_setup[j].con_enable = false;
				con_setup[j].con_name = new sbyte[64];
				con_setup[j].begin_time = 0;
				con_setup[j].end_time = 0;
				con_setup[j].sensor_mask = 0uL;
				con_setup[j].motion_mask = new ulong[64];
				con_setup[j].work_seconds = 0;
			}
			channel_config = new CSTChannelConfig[_numberOfChannels];
			for (int k = 0; k < _numberOfChannels; k++)
			{
				channel_config[k] = new CSTChannelConfig();
				channel_config[k].chId = k;
				channel_config[k].chEnable = false;
				channel_config[k].chName = new sbyte[64];
				channel_config[k].chDesc = new sbyte[128];
				channel_config[k].bPanTilt = false;
				channel_config[k].video_compress_quality = 0x64;
				channel_config[k].audio_compress_quality = 0x64;
				channel_config[k].motionRec = 0;
				channel_config[k].work_hours = new int[7];
				channel_config[k].rec_hours = new int[7];
				channel_config[k].videoSource = new CSVideoSource();
			}
		}

		public sbyte[] server;
		public ushort userPrivilege;
		public CSTChannelConfig[] channel_config;
		public CSSensorSetup[] sen_setup;
		public CSControlSetup[] con_setup;
		public ulong livePermissionPriviledge;
		public ulong searchPermissionPriviledge;
	}
}
