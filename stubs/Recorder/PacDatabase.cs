// Stand-in for the video recorder's side of the PAC database download: while a user is logged in,
// the recorder listens on its address and PacPort (7500, the client's default) and answers the
// client's framed requests (a 4-byte little-endian length, then the command text ending in \u0007
// and its payload): a type's file list (the *.mdb files under PacFolder's POS, IOPC, CA or ATM
// folder, with the reporting database ReportingDb.mdb straight in PacFolder) and a file's download
// (its size, its bytes in 4096-byte pieces, then the done answer).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Recorder
{
	public partial class RecorderServer
	{
		/// <summary>TCP port of the PAC database transfer.</summary>
		public int PacPort = 7500;

		/// <summary>Folder of the recorder's PAC databases (sub-folders POS, IOPC, CA, ATM).</summary>
		public string PacFolder;

		TcpListener m_pacListener;
		int m_logins;

		static readonly string[][] pacTypes =
		{
			// request, folder, answer at the end of a download
			new[] { "POS_FILE_LIST_REQUEST\u0007", "POS", "POS_DATABASE_DOWNLOAD_FILE_RESPONSE\u0007" },
			new[] { "OBJECT_COUNT_FILE_LIST_REQUEST\u0007", "IOPC", "OBJECT_COUNT_DATABASE_DOWNLOAD_FILE_RESPONSE\u0007" },
			new[] { "CARD_ACCESS_FILE_LIST_REQUEST\u0007", "CA", "CARD_ACCESS_DATABASE_DOWNLOAD_FILE_RESPONSE\u0007" },
			new[] { "ATM_FILE_LIST_REQUEST\u0007", "ATM", "POS_DATABASE_DOWNLOAD_FILE_RESPONSE\u0007" }
		};

		/// <summary>
		/// A login opens the PAC port (with the first user), a logout closes it (with the last).
		/// </summary>
		void PacLogin(bool _in)
		{
			lock (m_lock)
			{
				m_logins += _in ? 1 : -1;
				if (_in && m_logins == 1)
				{
					TcpListener listener = new TcpListener(IPAddress.Parse(Address), PacPort);
					try
					{
						listener.Start();
					}
					catch (SocketException)
					{
						// The port is taken (another recorder or program): no PAC transfer.
						return;
					}
					m_pacListener = listener;
					new Thread(() => PacListen(listener)) { IsBackground = true, Name = "Recorder PAC " + Name }.Start();
				}
				else if (!_in && m_logins == 0 && m_pacListener != null)
				{
					m_pacListener.Stop();
					m_pacListener = null;
				}
			}
		}

		void PacListen(TcpListener _listener)
		{
			while (true)
			{
				Socket client;
				try
				{
					client = _listener.AcceptSocket();
				}
				catch (Exception)
				{
					return;
				}
				new Thread(() => PacServe(client)) { IsBackground = true }.Start();
			}
		}

		void PacServe(Socket _client)
		{
			using (_client)
			{
				try
				{
					byte[] body;
					while ((body = ReadFrame(_client)) != null)
					{
						int end = Array.IndexOf(body, (byte)7);
						string command = Encoding.UTF8.GetString(body, 0, end + 1);
						string text = Encoding.UTF8.GetString(body, end + 1, body.Length - end - 1);
						string[] type = pacTypes.FirstOrDefault(t => t[0] == command);
						if (type != null)
							WriteFrame(_client, "COMMON_FILE_LIST_RESPONSE\u0007", Encoding.UTF8.GetBytes(Id + "\u0007" + PacFileList(type[1])));
						else if (command == "COMMON_DATABASE_DOWNLOAD_FILE_REQUEST\u0007")
							PacSendFile(_client, text);
					}
				}
				catch (SocketException)
				{
				}
				catch (IOException)
				{
				}
			}
		}

		/// <summary>
		/// The databases of a type, with those straight in PacFolder (the reporting database), as
		/// the client lists them: Windows paths, each followed by an apostrophe. The client keeps
		/// what follows the first folder below the drive, under its own POS folder for POS and under
		/// the PAC id's folder for the rest; so a POS database is given below C:\ as it lies below
		/// PacFolder (POS first), any other below C:\Pac\, which stands for PacFolder.
		/// </summary>
		string PacFileList(string _folder)
		{
			string folder = Path.Combine(PacFolder, _folder);
			if (!Directory.Exists(folder))
				return string.Empty;
			return string.Concat(Directory.GetFiles(folder, "*.mdb", SearchOption.AllDirectories).Concat(Directory.GetFiles(PacFolder, "*.mdb"))
				.Select(f => f.Substring(PacFolder.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '\\'))
				.OrderBy(f => f, StringComparer.OrdinalIgnoreCase).Select(f => (f.StartsWith("POS\\") ? "C:\\" : "C:\\Pac\\") + f + "'"));
		}

		/// <summary>
		/// Sends a database the list gave (_path as PacFileList writes it); one straight in
		/// PacFolder ends with POS's answer (the client takes each type's alike).
		/// </summary>
		void PacSendFile(Socket _client, string _path)
		{
			string root = Path.GetFullPath(PacFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string full = Path.GetFullPath(Path.Combine(root, Regex.Replace(_path, @"^C:\\(Pac\\)?", "").Replace('\\', Path.DirectorySeparatorChar)));
			string[] type = pacTypes.FirstOrDefault(t => full.StartsWith(root + t[1] + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
				?? (Path.GetDirectoryName(full) + Path.DirectorySeparatorChar == root ? pacTypes[0] : null);
			if (type == null || !File.Exists(full))
			{
				// 2 is the client's status count: a failure with no reason of its own.
				WriteFrame(_client, "COMMON_FILE_TRANS_FAILED\u0007", Encoding.UTF8.GetBytes("2"));
				return;
			}
			byte[] data = File.ReadAllBytes(full);
			WriteFrame(_client, "COMMON_FILE_TRANS_INFO\u0007", Encoding.UTF8.GetBytes(data.Length.ToString(CultureInfo.InvariantCulture)));
			for (int i = 0; i < data.Length; i += 4096)
				WriteFrame(_client, "COMMON_FILE_TRANS_YES\u0007", data.Skip(i).Take(4096).ToArray());
			WriteFrame(_client, type[2], Encoding.UTF8.GetBytes(Path.GetFileName(full)));
			WriteLog("PAC", "PAC database downloaded: " + Path.GetFileName(full));
		}

		static void WriteFrame(Socket _socket, string _command, byte[] _payload)
		{
			byte[] head = Encoding.UTF8.GetBytes(_command);
			byte[] frame = new byte[4 + head.Length + _payload.Length];
			byte[] length = BitConverter.GetBytes(head.Length + _payload.Length);
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(length);
			length.CopyTo(frame, 0);
			head.CopyTo(frame, 4);
			_payload.CopyTo(frame, 4 + head.Length);
			int sent = 0;
			while (sent < frame.Length)
				sent += _socket.Send(frame, sent, frame.Length - sent, SocketFlags.None);
		}

		static byte[] ReadFrame(Socket _socket)
		{
			byte[] header = ReadExactly(_socket, 4);
			if (header == null)
				return null;
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(header);
			int length = BitConverter.ToInt32(header, 0);
			if (length < 0 || length > 1 << 20)
				throw new IOException("Bad frame length " + length);
			return ReadExactly(_socket, length);
		}

		static byte[] ReadExactly(Socket _socket, int _count)
		{
			byte[] buffer = new byte[_count];
			for (int read = 0; read < _count; )
			{
				int n = _socket.Receive(buffer, read, _count - read, SocketFlags.None);
				if (n == 0)
					return null;
				read += n;
			}
			return buffer;
		}
	}
}
