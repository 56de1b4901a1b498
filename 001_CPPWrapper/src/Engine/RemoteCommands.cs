using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Recorder;

namespace CPPWrapper
{
    /// <summary>
    /// The remote-command port of the engine: the launchers (KSearch, VideoCalviza, VideoEMS)
    /// connect to 127.0.0.1:6111, write one command and close. Each command becomes a search
    /// history reply to the interface: "ksearch,..." CS_KSEARCH_SEARCH_HISTORY (CSKSearch_History),
    /// "calviza,..." CS_CALVIZA_SEARCH_HISTORY (CSNAVCO_History), "ems,..." CS_EMS_SEARCH_HISTORY
    /// (CSEMS_History). The PAC data manager, which the window starts, sends the transaction the
    /// user picked the same way: "pac,..." CS_PAC_SEARCH_HISTORY (CSPAC_History). Empty
    /// connections (the launchers' probes) and malformed commands are ignored.
    /// </summary>
    internal static class RemoteCommandListener
    {
        internal const int PORT = 6111;

        static TcpListener m_listener;
        static Thread m_thread;
        static volatile bool m_listening;

        internal static void Start()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, PORT);
            try
            {
                listener.Start();
            }
            catch (SocketException)
            {
                // Another client owns the port; this one takes no remote commands.
                return;
            }
            m_listener = listener;
            m_listening = true;
            m_thread = new Thread(() => Listen(listener)) { IsBackground = true, Name = "Engine remote commands" };
            m_thread.Start();
        }

        internal static void Stop()
        {
            TcpListener listener = m_listener;
            m_listener = null;
            if (listener == null)
                return;
            // The thread polls for connections rather than blocking in accept, which closing the
            // socket does not end everywhere; the port is free once it has stopped.
            m_listening = false;
            m_thread.Join(1000);
            listener.Stop();
        }

        static void Listen(TcpListener _listener)
        {
            while (m_listening)
            {
                if (!_listener.Pending())
                {
                    Thread.Sleep(50);
                    continue;
                }
                TcpClient client = _listener.AcceptTcpClient();
                string text;
                using (client)
                using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                {
                    client.ReceiveTimeout = 5000;
                    try
                    {
                        text = reader.ReadToEnd();
                    }
                    catch (IOException)
                    {
                        continue;
                    }
                }
                foreach (string line in text.Split('\n'))
                {
                    CS_MSG message;
                    object history = Parse(line, out message);
                    if (history != null)
                        ClientEngine.Reply(message, history, CS_RETURN_VALUE.SUCCESS);
                }
            }
        }

        /// <summary>
        /// Turns one remote command into its search history; null for an empty or malformed line.
        /// Camera numbers in the commands count from 1; the histories carry channel indexes from 0,
        /// and times as seconds since 1970-01-01 UTC (the command's date and time are local).
        /// </summary>
        internal static object Parse(string _line, out CS_MSG _message)
        {
            _message = CS_MSG.CS_NONE;
            string[] f = _line.Trim().Split(',');
            for (int i = 0; i < f.Length; i++)
                f[i] = f[i].Trim();
            int[] n;
            switch (f[0])
            {
                // ksearch,<unit id padded with '`' to 64>,YYYY,MM,DD,hh,mm,ss,CC
                case "ksearch":
                    if (f.Length != 9 || f[2].Length != 4 || !Numbers(f, 2, 7, out n))
                        return null;
                    for (int i = 3; i < 9; i++)
                        if (f[i].Length != 2)
                            return null;
                    int time;
                    if (!Seconds(n[0], n[1], n[2], n[3], n[4], n[5], out time) || n[6] < 1 || n[6] > 64)
                        return null;
                    CSKSearch_History ksearch = new CSKSearch_History();
                    ksearch.Init();
                    ClientEngine.SetText(AddressOf(f[1].TrimEnd('`')), ksearch.chServerIP);
                    ksearch.nChannel = n[6] - 1;
                    ksearch.time = time;
                    _message = CS_MSG.CS_KSEARCH_SEARCH_HISTORY;
                    return ksearch;

                // calviza,SID,CC,MM,DD,YYYY,hh,mm,ss,HH,MM,SS (absent fields -1, absent year -100)
                case "calviza":
                    if (f.Length != 12 || f[1].Length == 0 || !Numbers(f, 2, 10, out n))
                        return null;
                    CSNAVCO_History calviza = new CSNAVCO_History();
                    calviza.Init();
                    ClientEngine.SetText(f[1], calviza.chServerID);
                    calviza.nChannel = n[0] > 0 ? n[0] - 1 : -1;
                    calviza.timeBegin = calviza.timeEnd = -1;
                    if (n[3] != -100 && n[4] >= 0)
                    {
                        if (!Seconds(n[3], n[1], n[2], n[4], n[5], n[6], out calviza.timeBegin))
                            return null;
                        if (n[7] >= 0 && !Seconds(n[3], n[1], n[2], n[7], n[8], n[9], out calviza.timeEnd))
                            return null;
                    }
                    _message = CS_MSG.CS_CALVIZA_SEARCH_HISTORY;
                    return calviza;

                // ems,<site>,<camera>,<event type>,<user>,<password>,<file>,<record id or -1>
                case "ems":
                    int camera, type;
                    long record;
                    if (f.Length != 8 || f[1].Length == 0 || f[4].Length == 0 ||
                        !int.TryParse(f[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out camera) || camera < 1 || camera > 64 ||
                        !int.TryParse(f[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out type) ||
                        !long.TryParse(f[7], NumberStyles.Integer, CultureInfo.InvariantCulture, out record))
                        return null;
                    CSEMS_History ems = new CSEMS_History();
                    ems.Init();
                    RecorderServer recorder = RecorderServer.FindById(f[1]);
                    ClientEngine.SetText(f[1], ems.ServerID);
                    ClientEngine.SetText(recorder != null ? recorder.Address : f[1], ems.ServerIP);
                    ems.nPort = recorder != null ? recorder.Port : 0;
                    ClientEngine.SetText(f[4], ems.UserName);
                    ClientEngine.SetText(f[5], ems.Password);
                    ems.nChannelMask = 1UL << (camera - 1);
                    // The record's time on the recorder; an unknown record (or -1) means live view.
                    ems.nTime = record >= 0 && recorder != null ? recorder.EventTime(camera - 1, record) : 0;
                    _message = CS_MSG.CS_EMS_SEARCH_HISTORY;
                    return ems;

                // pac,<PAC ID>,CC,YYYY,MM,DD,hh,mm,ss,<milliseconds>
                case "pac":
                    if (f.Length != 10 || f[1].Length == 0 || !Numbers(f, 2, 8, out n) || n[0] < 1 || n[0] > 64 || n[7] < 0 || n[7] > 999)
                        return null;
                    CSPAC_History pac = new CSPAC_History();
                    pac.Init();
                    if (!Seconds(n[1], n[2], n[3], n[4], n[5], n[6], out pac.time))
                        return null;
                    ClientEngine.SetText(f[1], pac.PAC_ID);
                    pac.channel = n[0] - 1;
                    pac.millisecondOffset = n[7];
                    _message = CS_MSG.CS_PAC_SEARCH_HISTORY;
                    return pac;
            }
            return null;
        }

        /// <summary>
        /// A unit ID of a configured recorder becomes its address; any other is kept as the host
        /// name it is.
        /// </summary>
        static string AddressOf(string _unit)
        {
            RecorderServer recorder = RecorderServer.FindById(_unit);
            return recorder != null ? recorder.Address : _unit;
        }

        static bool Numbers(string[] _fields, int _first, int _count, out int[] _numbers)
        {
            _numbers = new int[_count];
            for (int i = 0; i < _count; i++)
                if (!int.TryParse(_fields[_first + i], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out _numbers[i]))
                    return false;
            return true;
        }

        /// <summary>
        /// Local date and time to seconds since 1970-01-01 UTC; false for an impossible date.
        /// </summary>
        static bool Seconds(int _year, int _month, int _day, int _hour, int _minute, int _second, out int _seconds)
        {
            _seconds = -1;
            if (_year < 1970 || _month < 1 || _month > 12 || _day < 1 || _day > DateTime.DaysInMonth(_year, _month) ||
                _hour < 0 || _hour > 23 || _minute < 0 || _minute > 59 || _second < 0 || _second > 59)
                return false;
            DateTime local = new DateTime(_year, _month, _day, _hour, _minute, _second, DateTimeKind.Local);
            _seconds = (int)(local.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            return true;
        }
    }
}
