using System;
using System.Collections.Concurrent;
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
		readonly BlockingCollection<Tuple<CS_MSG, object>> replies = new BlockingCollection<Tuple<CS_MSG, object>>();
		readonly BlockingCollection<int[]> frames = new BlockingCollection<int[]>();

		public EngineTests()
		{
			I3Wrapper.SetCallbackFunctions(
				(ch, src, data, res, fmt, present, time, idx, wm, rec, cx, cy, scx, scy) => frames.Add(new[] { ch, src, time, cx, cy, Marshal(data) }),
				(msg, param, result) => replies.Add(Tuple.Create(msg, param)));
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

		Tuple<CS_MSG, object> Next(CS_MSG _message)
		{
			Tuple<CS_MSG, object> reply;
			while (replies.TryTake(out reply, 5000))
				if (reply.Item1 == _message)
					return reply;
			return null;
		}

		static CSLoginStruct Login(string _user, string _password)
		{
			CSLoginStruct login = new CSLoginStruct();
			login.Init();
			CSEnvironment.StringUtils.CopyStringToSbyteArray("127.0.0.1", login.server);
			CSEnvironment.StringUtils.CopyStringToSbyteArray(_user, login.username);
			CSEnvironment.StringUtils.CopyStringToSbyteArray(_password, login.password);
			return login;
		}

		static string Text(sbyte[] _text)
		{
			return CSEnvironment.StringUtils.CopySbyteArrayToString(_text);
		}

		[Fact]
		public void ConnectsWithTheRightPasswordOnly()
		{
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_CONNECT_REQUEST, Login("admin", "wrong"), 0);
			CSLoginMessageStruct failed = (CSLoginMessageStruct)Next(CS_MSG.CS_LOGIN_FAILED_MESSAGE).Item2;
			Assert.Equal((int)CSLoginMessageStruct.LOGIN_RESULT.WRONG_PASSWORD, failed.model);

			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_CONNECT_REQUEST, Login("admin", "1234"), 0);
			Assert.Equal("127.0.0.1", Text(((CSLoginMessageStruct)Next(CS_MSG.CS_RESPONSE_LOGIN).Item2).server));

			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_DISCONNECT_REQUEST, Login("admin", "1234"), 0);
			Assert.NotNull(Next(CS_MSG.CS_RESPONSE_LOGOUT));
		}

		[Fact]
		public void LiveFramesReachTheDisplayUntilTheViewIsDisabled()
		{
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_CONNECT_REQUEST, Login("admin", "1234"), 0);
			Assert.NotNull(Next(CS_MSG.CS_RESPONSE_LOGIN));
			CSClientChannelAll views = new CSClientChannelAll();
			views.Init(4);
			views.clientChannel[2].server_channel_id = 5;
			CSEnvironment.StringUtils.CopyStringToSbyteArray("127.0.0.1", views.clientChannel[2].server);
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_Active_Channel_Request, views, 0);

			int[] frame;
			Assert.True(frames.TryTake(out frame, 5000));
			Assert.Equal(new[] { 2, 5, 320, 240 }, new[] { frame[0], frame[1], frame[3], frame[4] });
			Assert.InRange(frame[2], (int)(DateTime.UtcNow - CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds - 5, int.MaxValue);

			CSDisableChannelStruct disable = new CSDisableChannelStruct();
			disable.Init();
			disable.channelid = 2;
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_Disable_Channel, disable, 0, true);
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
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_HARDWARE_SETUP, loaded, 0);
			Assert.NotNull(Next(CS_MSG.CS_SETUP_RESPONSE_SET_HARDWARE));
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_HW_GET_SETUP, null, 0);
			CSHardwareSetup reloaded = (CSHardwareSetup)Next(CS_MSG.CSMSG_GET_SET_HARDWARE).Item2;
			Assert.NotSame(loaded, reloaded);
			Assert.Equal("Back door", Text(reloaded.ch_setup[3].ch_name));
			Assert.False(reloaded.ch_setup[3].ch_enable);
			Assert.Equal("Camera 5", Text(reloaded.ch_setup[4].ch_name));
		}

		static void Send(string _command)
		{
			using (TcpClient client = new TcpClient("127.0.0.1", 6111))
			{
				byte[] bytes = Encoding.ASCII.GetBytes(_command);
				client.GetStream().Write(bytes, 0, bytes.Length);
			}
		}

		[Fact]
		public void RemoteCommandsBecomeSearchHistoriesAndMalformedOnesAreIgnored()
		{
			Send("calviza,ABC1234,07,12,25,2025,10,00,00,11,30,00");
			CSNAVCO_History calviza = (CSNAVCO_History)Next(CS_MSG.CS_CALVIZA_SEARCH_HISTORY).Item2;
			DateTime begin = new DateTime(2025, 12, 25, 10, 0, 0, DateTimeKind.Local).ToUniversalTime();
			Assert.Equal(new[] { 6, (int)(begin - CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds, calviza.timeBegin + 5400 },
				new[] { calviza.nChannel, calviza.timeBegin, calviza.timeEnd });

			Send("ksearch,ABC1234" + new string('`', 57) + ",2025,12,25,10,30,00,07");
			Assert.Equal("127.0.0.1", Text(((CSKSearch_History)Next(CS_MSG.CS_KSEARCH_SEARCH_HISTORY).Item2).chServerIP));

			Send("ems,ABC1234,3,2,admin,1234,clip.avi,-1".PadRight(187));
			CSEMS_History ems = (CSEMS_History)Next(CS_MSG.CS_EMS_SEARCH_HISTORY).Item2;
			Assert.Equal(new object[] { 4ul, 17221, 0 }, new object[] { ems.nChannelMask, ems.nPort, ems.nTime });

			Send("calviza,ABC1234,xx,12,25,2025");
			Send("ksearch,ABC1234,25,12,25,10,30,00,07");
			Send("ems,ABC1234,0,2,admin,1234,clip.avi,-1");
			Tuple<CS_MSG, object> reply;
			Assert.False(replies.TryTake(out reply, 1500), reply == null ? "" : reply.Item1.ToString());
		}
	}
}
