using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CPPWrapper;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The client engine with the recorder stand-in, as the main window joins them: callbacks set
	/// through I3Wrapper.SetCallbackFunctions, requests sent with I3Wrapper.ParameterFromCSharp,
	/// replies and frames taken from the callbacks. The engine owns 127.0.0.1:6111 while it runs.
	/// </summary>
	[Collection("Port6111")]
	public class EngineTests : IDisposable
	{
		/// <summary>
		/// Filled from the engine's callbacks and drained by the test thread, which waits on them
		/// with a timeout.
		/// </summary>
		readonly BlockingCollection<Tuple<CS_MSG, object, CS_RETURN_VALUE>> replies = new BlockingCollection<Tuple<CS_MSG, object, CS_RETURN_VALUE>>();
		/// <summary>
		/// Each frame is kept as {channel, source, time, width, height, first luma byte}.
		/// </summary>
		readonly BlockingCollection<int[]> frames = new BlockingCollection<int[]>();

		public EngineTests()
		{
			// Only some callback arguments are kept; the frame pointer in data is read inside the
			// callback itself.
			I3Wrapper.SetCallbackFunctions(
				(ch, src, data, res, fmt, present, time, idx, wm, rec, cx, cy, scx, scy) => frames.Add(new[] { ch, src, time, cx, cy, Marshal(data) }),
				(msg, param, result) => replies.Add(Tuple.Create(msg, param, result)));
		}

		public void Dispose()
		{
			I3Wrapper.KillCallbackFunctions();
		}

		/// <summary>Luma of the frame's top-left corner (the channel's background).</summary>
		static unsafe int Marshal(int _data)
		{
			return ((byte*)_data)[0];
		}

		Tuple<CS_MSG, object, CS_RETURN_VALUE> Next(CS_MSG _message)
		{
			Tuple<CS_MSG, object, CS_RETURN_VALUE> reply;
			// Replies of other kinds are discarded; the wait is five seconds per reply, so null
			// means five seconds passed with no reply at all.
			while (replies.TryTake(out reply, 5000))
				if (reply.Item1 == _message)
					return reply;
			return null;
		}

		static CSLoginStruct Login(string _user, string _password)
		{
			CSLoginStruct login = new CSLoginStruct();
			login.Init();
			CSEnvironment.StringUtils.CopyStringToSbyteArray("127.0.0.3", login.server);
			CSEnvironment.StringUtils.CopyStringToSbyteArray(_user, login.username);
			CSEnvironment.StringUtils.CopyStringToSbyteArray(_password, login.password);
			return login;
		}

		static string Text(sbyte[] _text)
		{
			return CSEnvironment.StringUtils.CopySbyteArrayToString(_text);
		}

		void Connect()
		{
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_CONNECT_REQUEST, Login("admin", "1234"), 0);
			Assert.NotNull(Next(CS_MSG.CS_RESPONSE_LOGIN));
		}

		static int Now()
		{
			// Seconds since UTC_START_DATE, the time base used for positions, intervals and frame
			// times.
			return (int)(DateTime.UtcNow - CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds;
		}

		[Fact]
		public void ConnectsWithTheRightPasswordOnly()
		{
			// Takes the engine's init notice before the first login reply.
			Assert.NotNull(Next(CS_MSG.CS_INIT_COMPLETE));
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_CONNECT_REQUEST, Login("admin", "wrong"), 0);
			CSLoginMessageStruct failed = (CSLoginMessageStruct)Next(CS_MSG.CS_LOGIN_FAILED_MESSAGE).Item2;
			// A wrong password yields CS_LOGIN_FAILED_MESSAGE with model set to WRONG_PASSWORD.
			Assert.Equal((int)CSLoginMessageStruct.LOGIN_RESULT.WRONG_PASSWORD, failed.model);

			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_CONNECT_REQUEST, Login("admin", "1234"), 0);
			Assert.Equal("127.0.0.3", Text(((CSLoginMessageStruct)Next(CS_MSG.CS_RESPONSE_LOGIN).Item2).server));
			// The channel list follows the login reply: 16 channels, the last named Camera 16.
			CSChannelConfigList channels = (CSChannelConfigList)Next(CS_MSG.CS_RESPONSE_REQUEST_CHANNEL).Item2;
			Assert.Equal(16, channels.channel_config.Length);
			Assert.Equal("Camera 16", Text(channels.channel_config[15].chName));

			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_DISCONNECT_REQUEST, Login("admin", "1234"), 0);
			Assert.NotNull(Next(CS_MSG.CS_RESPONSE_LOGOUT));
		}

		[Fact]
		public void KillingTheCallbacksLogsOutAndReportsTheEngineDone()
		{
			Connect();
			I3Wrapper.KillCallbackFunctions();
			Assert.NotNull(Next(CS_MSG.CS_DESTROY_COMPLETE));
			Assert.Equal("Remote logout", Recorder.RecorderServer.Find("127.0.0.3", 17221).Log.Last().Text);
		}

		[Fact]
		public void LiveFramesReachTheDisplayUntilTheViewIsDisabled()
		{
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_CONNECT_REQUEST, Login("admin", "1234"), 0);
			Assert.NotNull(Next(CS_MSG.CS_RESPONSE_LOGIN));
			CSClientChannelAll views = new CSClientChannelAll();
			// Four view slots, with slot 2 showing server channel 5.
			views.Init(4);
			views.clientChannel[2].server_channel_id = 5;
			CSEnvironment.StringUtils.CopyStringToSbyteArray("127.0.0.3", views.clientChannel[2].server);
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_Active_Channel_Request, views, 0);

			int[] frame;
			Assert.True(frames.TryTake(out frame, 5000));
			// frame[0] is the view slot and frame[1] the server channel, and the frame is 320x240.
			Assert.Equal(new[] { 2, 5, 320, 240 }, new[] { frame[0], frame[1], frame[3], frame[4] });
			// The frame time must be no more than five seconds before now, so the frame is live.
			Assert.InRange(frame[2], (int)(DateTime.UtcNow - CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds - 5, int.MaxValue);

			CSDisableChannelStruct disable = new CSDisableChannelStruct();
			disable.Init();
			disable.channelid = 2;
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_Disable_Channel, disable, 0, true);
			// Frames already queued may still arrive, so the test waits, drains the queue, and
			// then requires a full second with no new frame.
			Thread.Sleep(400);
			while (frames.TryTake(out frame)) { }
			Assert.False(frames.TryTake(out frame, 1000));
		}

		[Fact]
		public void ASavedSetupPageComesBackChanged()
		{
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_CONNECT_REQUEST, Login("admin", "1234"), 0);
			Assert.NotNull(Next(CS_MSG.CS_RESPONSE_LOGIN));
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_HW_GET_SETUP, null, 0);
			CSHardwareSetup loaded = (CSHardwareSetup)Next(CS_MSG.CSMSG_GET_SET_HARDWARE).Item2;
			Assert.Equal(16, loaded.ch_setup.Length);
			Assert.Equal("Camera 4", Text(loaded.ch_setup[3].ch_name));

			CSEnvironment.StringUtils.CopyStringToSbyteArray("Back door", loaded.ch_setup[3].ch_name);
			loaded.ch_setup[3].ch_enable = false;
			// The finally block saves camera 4 back even if an assertion fails.
			try
			{
				I3Wrapper.ParameterFromCSharp(CS_MSG.CS_HARDWARE_SETUP, loaded, 0);
				Assert.NotNull(Next(CS_MSG.CS_SETUP_RESPONSE_SET_HARDWARE));
				I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_HW_GET_SETUP, null, 0);
				CSHardwareSetup reloaded = (CSHardwareSetup)Next(CS_MSG.CSMSG_GET_SET_HARDWARE).Item2;
				// The reload is a new object, so the name and flag come from the recorder, not
				// from the edited copy.
				Assert.NotSame(loaded, reloaded);
				Assert.Equal("Back door", Text(reloaded.ch_setup[3].ch_name));
				Assert.False(reloaded.ch_setup[3].ch_enable);
				Assert.Equal("Camera 5", Text(reloaded.ch_setup[4].ch_name));
			}
			finally
			{
				// The recorder stand-in keeps the page for the process: camera 4 is saved back as it
				// was, for the window tests that use it.
				CSEnvironment.StringUtils.CopyStringToSbyteArray("Camera 4", loaded.ch_setup[3].ch_name);
				loaded.ch_setup[3].ch_enable = true;
				I3Wrapper.ParameterFromCSharp(CS_MSG.CS_HARDWARE_SETUP, loaded, 0);
				Next(CS_MSG.CS_SETUP_RESPONSE_SET_HARDWARE);
			}
		}

		[Fact]
		public void PlaybackFramesCarryTheRequestedTimeAndMoveOn()
		{
			Connect();
			CSWorkMode search = new CSWorkMode();
			// Switches to SEARCH mode first and checks that the reply echoes the mode.
			search.wmode = (int)CSEnvironment.WORK_MODE.SEARCH;
			I3Wrapper.ParameterFromCSharp(CS_MSG.SET_WORKMODE_REQ, search, 0);
			Assert.Equal(search.wmode, ((CSWorkMode)Next(CS_MSG.CS_RESPONSE_WMODE_SELECT).Item2).wmode);

			CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
			msg.Init();
			// Bit 3 selects channel 3 only, over the last hour.
			msg.channel_mask = 1ul << 3;
			msg.begin_position = Now() - 3600;
			msg.end_position = Now();
			I3Wrapper.ParameterFromCSharp((CS_MSG)MSG.CS_MSG_SEARCH_UPDATE_TIME, msg);
			CSAllDayInterval intervals = (CSAllDayInterval)Next(CS_MSG.CS_SEARCH_RESPONSE_TIME_INTERVAL).Item2;
			// di is indexed by channel: channel 3's first interval starts at the requested begin,
			// and channel 2, not in the mask, has none.
			Assert.Equal(msg.begin_position, intervals.di[3].ti[0].begin);
			Assert.Null(intervals.di[2].ti);

			// Setting the position yields a frame of channel 3 at begin_position.
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SRCH_SET_POS, msg, 0, true);
			int[] frame;
			Assert.True(frames.TryTake(out frame, 1000));
			Assert.Equal(new[] { 3, msg.begin_position }, new[] { frame[0], frame[2] });
			I3Wrapper.ParameterFromCSharp(CS_MSG.SEARCH_FW, msg, 0);
			Thread.Sleep(1500);
			int[] last = frame;
			while (frames.TryTake(out frame))
				last = frame;
			// After 1.5 s of forward play, the last frame is 1 to 3 seconds past the start.
			Assert.InRange(last[2], msg.begin_position + 1, msg.begin_position + 3);
		}

		[Fact]
		public void ABackupFileIsWrittenAndPlaysBackOffline()
		{
			Connect();
			// A new, unique temporary folder, so only this run's backup can be found in it.
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "backup" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(folder);
			CSDumpDataSession session = new CSDumpDataSession();
			session.Init();
			session.sessionId = 7;
			session.channelMask = 1;
			session.beginTime = Now() - 1200;
			// Ten minutes of channel 0 (mask 1), from 20 to 10 minutes ago; the finish reply must
			// carry status 100.
			session.endTime = Now() - 600;
			CSEnvironment.StringUtils.CopyStringToSbyteArray(folder, session.destinationName);
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_DUMP_FORM_NEW_TCDB_SESSION, session);
			Assert.Equal(100, ((CSDumpDataSessionStatusExtended)Next(CS_MSG.CS_DUMP_DATA_SESSION_FINISH).Item2).status);
			// Exactly one .bak file is written to the folder.
			Assert.Single(System.IO.Directory.GetFiles(folder, "*.bak"));

			// As the window opens a clip: its pseudo-server 127.0.0.1 asked for first, answered as
			// the clip opens, before the source.
			CSServerStruct offline = new CSServerStruct();
			offline.Init(1);
			offline.Init(0, 0);
			CSEnvironment.StringUtils.CopyStringToSbyteArray("127.0.0.1", offline.lgnStruct[0].server_name);
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_SET_DEFAULT_LOGIN_REQ, offline, 0);
			CSSearchSource source = new CSSearchSource();
			source.Init();
			source.dataSource = 1;
			CSEnvironment.StringUtils.CopyStringToSbyteArray(folder, source.directory);
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_Change_Search_Source, source, 0);
			Tuple<CS_MSG, object, CS_RETURN_VALUE> active = Next(CS_MSG.CS_RESPONSE_ACTIVE_SERVER);
			// A missing reply compares as null, so the test fails on the assertion instead of
			// throwing.
			Assert.Equal("127.0.0.1", active == null ? null : Text(((CSLoginMessageStruct)active.Item2).server));
			Assert.NotNull(Next(CS_MSG.CS_SEARCH_RESPONSE_SELECT_SOURCE));
			CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
			msg.Init();
			// Mask 3 asks for channels 0 and 1, but the backup holds only channel 0, so one frame
			// arrives at begin + 300 and no second one follows.
			msg.channel_mask = 3;
			msg.begin_position = session.beginTime + 300;
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SRCH_SET_POS, msg, 0, true);
			int[] frame;
			Assert.True(frames.TryTake(out frame, 1000));
			Assert.Equal(new[] { 0, msg.begin_position }, new[] { frame[0], frame[2] });
			Assert.False(frames.TryTake(out frame, 300));
		}

		[Fact]
		public void TheLogListsTheDaysSavesAndPtzIsHeldByOneCamera()
		{
			Connect();
			CSEmailInfo email = new CSEmailInfo();
			email.Init(16);
			// Saving the email setup adds "Setup saved: email" to today's log.
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SYS_SET_EMAIL, email, 0);
			I3Wrapper.ParameterFromCSharp(CS_MSG.GET_DB_LOG_DIRECTORY_INFOR, null, 0);
			// The newest day, today: the recorder's log holds the recorded day before it too.
			CSLogYearFileList year = ((CSLogYearFileListAll)Next(CS_MSG.CS_LOG_RESPONSE_GET_TREE).Item2).yearFileList.Last();
			CSLogDayFile day = year.monthFileList.Last().dayFile.Last();
			CSLogDayFileContent content = new CSLogDayFileContent();
			content.Init();
			content.dayLogFileName = day.filename;
			I3Wrapper.ParameterFromCSharp(CS_MSG.GET_DAY_LOG_FILE_CONTENT, content, 0);
			CSLogUserAccessAll log = (CSLogUserAccessAll)Next(CS_MSG.CS_LOG_RESPONSE_GET_CONTENT).Item2;
			Assert.Contains("Setup saved: email", log.logUserAccess.Select(l => Text(l.description)));

			CSPTZ_CommonMsg ptz = new CSPTZ_CommonMsg();
			ptz.Init();
			ptz.channel_id = 1;
			// PTZ is granted to channel 1; channel 2 asks while channel 1 holds it and is refused.
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_REQUEST_START_PTZ, ptz, 0);
			Assert.Equal(CS_RETURN_VALUE.SUCCESS, Next(CS_MSG.CS_PTZCTRL_RESPONSE_STARTPTZ).Item3);
			ptz.channel_id = 2;
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_REQUEST_START_PTZ, ptz, 0);
			Assert.Equal(CS_RETURN_VALUE.FAILURE, Next(CS_MSG.CS_PTZCTRL_RESPONSE_STARTPTZ).Item3);
		}

		static void Send(string _command)
		{
			// Each command is one connection carrying raw ASCII, closed at the end of the block.
			using (TcpClient client = new TcpClient("127.0.0.1", 6111))
			{
				byte[] bytes = Encoding.ASCII.GetBytes(_command);
				client.GetStream().Write(bytes, 0, bytes.Length);
			}
		}

		[Fact]
		public void RemoteCommandsBecomeSearchHistoriesAndMalformedOnesAreIgnored()
		{
			// The channel field 07 becomes nChannel 6, and 10:00 to 11:30 local on 25 December
			// becomes timeBegin and timeBegin + 5400 seconds.
			Send("calviza,ABC1234,07,12,25,2025,10,00,00,11,30,00");
			CSNAVCO_History calviza = (CSNAVCO_History)Next(CS_MSG.CS_CALVIZA_SEARCH_HISTORY).Item2;
			DateTime begin = new DateTime(2025, 12, 25, 10, 0, 0, DateTimeKind.Local).ToUniversalTime();
			Assert.Equal(new[] { 6, (int)(begin - CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds, calviza.timeBegin + 5400 },
				new[] { calviza.nChannel, calviza.timeBegin, calviza.timeEnd });

			Send("ksearch,ABC1234" + new string('`', 57) + ",2025,12,25,10,30,00,07");
			Assert.Equal("127.0.0.3", Text(((CSKSearch_History)Next(CS_MSG.CS_KSEARCH_SEARCH_HISTORY).Item2).chServerIP));

			// The command is padded to 187 characters; channel 3 becomes mask 1 << 2 = 4, and the
			// reply carries port 17221 and time 0.
			Send("ems,ABC1234,3,2,admin,1234,clip.avi,-1".PadRight(187));
			CSEMS_History ems = (CSEMS_History)Next(CS_MSG.CS_EMS_SEARCH_HISTORY).Item2;
			Assert.Equal(new object[] { 4ul, 17221, 0 }, new object[] { ems.nChannelMask, ems.nPort, ems.nTime });

			Send("calviza,ABC1234,xx,12,25,2025");
			Send("ksearch,ABC1234,25,12,25,10,30,00,07");
			Send("ems,ABC1234,0,2,admin,1234,clip.avi,-1");
			Tuple<CS_MSG, object, CS_RETURN_VALUE> reply;
			// The three malformed commands must produce no reply within 1.5 s; if one does come,
			// the failure message names it.
			Assert.False(replies.TryTake(out reply, 1500), reply == null ? "" : reply.Item1.ToString());
		}
	}
}
