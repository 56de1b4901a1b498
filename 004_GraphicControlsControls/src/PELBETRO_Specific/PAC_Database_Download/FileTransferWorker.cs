using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download
{
	/// <summary>
	/// One end of a PAC database transfer connection. Every message is one frame: a 4-byte
	/// little-endian length, then that many bytes: the command text (one of
	/// GLOBAL_VALUE.PCOMMAND_TEXT, which ends in \u0007) and its payload.
	/// The client asks for the file list (POS/OBJECT_COUNT/CARD_ACCESS/ATM_FILE_LIST_REQUEST) and
	/// for a file (COMMON_DATABASE_DOWNLOAD_FILE_REQUEST + path); the recorder answers with
	/// COMMON_FILE_LIST_RESPONSE (PAC id, \u0007, paths separated by '), COMMON_FILE_TRANS_INFO
	/// (file size), COMMON_FILE_TRANS_YES frames carrying the file's bytes and the type's
	/// DATABASE_DOWNLOAD_FILE_RESPONSE at the end, or COMMON_FILE_TRANS_FAILED (a
	/// PACDB_DOWNLOAD_STATUS). Receive serves requests and hands answers to the dialog, so the
	/// same worker runs on both ends.
	/// </summary>
	public class FileTransferWorker
	{
		private PACDownloadDB wnd;
		private Socket socket;
		private readonly object sendLock = new object();

		// The file being received.
		private FileStream file;
		private long fileSize;
		private long received;

		public FileTransferWorker(PACDownloadDB wnd, Socket socket)
		{
			this.wnd = wnd;
			this.socket = socket;
		}

		#region Framing

		/// <summary>
		/// Sends one frame holding _body.
		/// </summary>
		public static void WriteFrame(Socket _socket, byte[] _body)
		{
			byte[] frame = new byte[4 + _body.Length];
			BitConverter.GetBytes(_body.Length).CopyTo(frame, 0);
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(frame, 0, 4);
			_body.CopyTo(frame, 4);
			int sent = 0;
			while (sent < frame.Length)
				sent += _socket.Send(frame, sent, frame.Length - sent, SocketFlags.None);
		}

		/// <summary>
		/// Reads one frame's body, or null when the other end closed the connection.
		/// </summary>
		public static byte[] ReadFrame(Socket _socket)
		{
			byte[] header = ReadExactly(_socket, 4);
			if (header == null)
				return null;
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(header);
			int length = BitConverter.ToInt32(header, 0);
			if (length < 0 || length > 64 * GLOBAL_VALUE.BUFFER_SIZE)
				throw new IOException("Bad frame length " + length);
			return ReadExactly(_socket, length);
		}

		private static byte[] ReadExactly(Socket _socket, int _count)
		{
			byte[] buffer = new byte[_count];
			int read = 0;
			while (read < _count)
			{
				int n = _socket.Receive(buffer, read, _count - read, SocketFlags.None);
				if (n == 0)
					return null;
				read += n;
			}
			return buffer;
		}

		/// <summary>
		/// Splits a frame body into its command text (with the \u0007) and its payload.
		/// </summary>
		public static string SplitCommand(byte[] _body, out byte[] _payload)
		{
			int end = Array.IndexOf(_body, (byte)7);
			if (end < 0)
			{
				_payload = new byte[0];
				return Encoding.UTF8.GetString(_body);
			}
			_payload = new byte[_body.Length - end - 1];
			Array.Copy(_body, end + 1, _payload, 0, _payload.Length);
			return Encoding.UTF8.GetString(_body, 0, end + 1);
		}

		private static string Command(GLOBAL_VALUE.PCOMMAND _command)
		{
			return GLOBAL_VALUE.PCOMMAND_TEXT[(int)_command];
		}

		#endregion

		#region Send

		/// <summary>
		/// Sends a command with a text payload (the text is the command and payload together).
		/// </summary>
		public void Send(string _text)
		{
			Send(Encoding.UTF8.GetBytes(_text));
		}

		private void Send(GLOBAL_VALUE.PCOMMAND _command, byte[] _payload, int _count)
		{
			byte[] head = Encoding.UTF8.GetBytes(Command(_command));
			byte[] body = new byte[head.Length + _count];
			head.CopyTo(body, 0);
			Array.Copy(_payload, 0, body, head.Length, _count);
			Send(body);
		}

		private void Send(byte[] _body)
		{
			lock (sendLock)
				WriteFrame(socket, _body);
		}

		#endregion

		#region Receive

		/// <summary>
		/// Handles frames until the connection closes.
		/// </summary>
		public void Receive()
		{
			try
			{
				while (true)
				{
					byte[] body = ReadFrame(socket);
					if (body == null)
						break;
					byte[] payload;
					string command = SplitCommand(body, out payload);
					Handle(command, payload);
				}
			}
			catch (SocketException)
			{
			}
			catch (IOException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			finally
			{
				if (file != null)
				{
					file.Close();
					file = null;
					wnd.SetDownloadStatusText(MESSAGE_TYPE.DISCONNECTED_BY_SERVER);
				}
			}
		}

		private void Handle(string _command, byte[] _payload)
		{
			string text = Encoding.UTF8.GetString(_payload);
			if (_command == Command(GLOBAL_VALUE.PCOMMAND.POS_FILE_LIST_REQUEST))
				SendFileList(PAC_TYPE.POS);
			else if (_command == Command(GLOBAL_VALUE.PCOMMAND.OBJECT_COUNT_FILE_LIST_REQUEST))
				SendFileList(PAC_TYPE.OBJECT_COUNT);
			else if (_command == Command(GLOBAL_VALUE.PCOMMAND.CARD_ACCESS_FILE_LIST_REQUEST))
				SendFileList(PAC_TYPE.CARD_ACCESS);
			else if (_command == Command(GLOBAL_VALUE.PCOMMAND.ATM_FILE_LIST_REQUEST))
				SendFileList(PAC_TYPE.ATM);
			else if (_command == Command(GLOBAL_VALUE.PCOMMAND.COMMON_DATABASE_DOWNLOAD_FILE_REQUEST))
				SendFile(text);
			else if (_command == Command(GLOBAL_VALUE.PCOMMAND.COMMON_FILE_LIST_RESPONSE))
			{
				int sep = text.IndexOf('\u0007');
				string pacID = sep < 0 ? string.Empty : text.Substring(0, sep);
				string fileList = text.Substring(sep + 1);
				wnd.AddServerList(fileList, PG_TYPE.SERVER, pacID);
				wnd.DownloadInitDB(fileList);
				wnd.UpdateLocalList();
			}
			else if (_command == Command(GLOBAL_VALUE.PCOMMAND.COMMON_FILE_TRANS_INFO))
			{
				fileSize = Int64.Parse(text);
				received = 0;
				file = new FileStream(wnd.strFullPath, FileMode.Create, FileAccess.Write);
				wnd.InitProgressBar();
			}
			else if (_command == Command(GLOBAL_VALUE.PCOMMAND.COMMON_FILE_TRANS_YES))
			{
				if (file == null)
					return;
				file.Write(_payload, 0, _payload.Length);
				received += _payload.Length;
				if (received < fileSize)
					wnd.SetProgressBarValue(received, fileSize, false);
			}
			else if (_command == Command(GLOBAL_VALUE.PCOMMAND.POS_DATABASE_DOWNLOAD_FILE_RESPONSE) ||
				_command == Command(GLOBAL_VALUE.PCOMMAND.OBJECT_COUNT_DATABASE_DOWNLOAD_FILE_RESPONSE) ||
				_command == Command(GLOBAL_VALUE.PCOMMAND.CARD_ACCESS_DATABASE_DOWNLOAD_FILE_RESPONSE))
			{
				if (file == null)
					return;
				file.Close();
				file = null;
				// The dialog takes a report of the full size as its call for the next companion
				// database (so progress stops short of it), a completed one a byte short as the end
				// of the download: the reporting database ends the chain.
				wnd.SetProgressBarValue(wnd.strFileName == "ReportingDb.mdb" ? received - 1 : received, fileSize, true);
				wnd.UpdateLocalList();
			}
			else if (_command == Command(GLOBAL_VALUE.PCOMMAND.COMMON_FILE_TRANS_FAILED))
			{
				if (file != null)
				{
					file.Close();
					file = null;
				}
				long status;
				if (!Int64.TryParse(text, out status))
					status = (long)GLOBAL_VALUE.PACDB_DOWNLOAD_STATUS.PACDB_DOWNLOAD_STATUS_COUNT;
				wnd.DeleteUncompeteFileDB(wnd.strFullPath);
				wnd.SetDownloadStatusText(MESSAGE_TYPE.FAIL);
				wnd.DisplayDownloadDBMessage(wnd.strFileName, status, wnd.strPacID);
			}
		}

		#endregion

		#region Recorder side

		/// <summary>
		/// The recorder's databases of a type live under its data folder, in the type's sub-folder.
		/// </summary>
		private static string TypeFolder(PAC_TYPE _type)
		{
			string root = FileTransferUtil.DataFolder;
			switch (_type)
			{
				case PAC_TYPE.POS:			return Path.Combine(root, "POS");
				case PAC_TYPE.CARD_ACCESS:	return Path.Combine(root, "CA");
				case PAC_TYPE.OBJECT_COUNT:	return Path.Combine(root, "IOPC");
				case PAC_TYPE.ATM:			return Path.Combine(root, "ATM");
			}
			return root;
		}

		private void SendFileList(PAC_TYPE _type)
		{
			string fileList = string.Empty;
			string folder = TypeFolder(_type);
			if (Directory.Exists(folder))
				new FileTransferUtil().GetDataFilesUnderDirectory(ref fileList, folder, _type);
			byte[] payload = Encoding.UTF8.GetBytes(FileTransferUtil.PacID + "\u0007" + fileList);
			Send(GLOBAL_VALUE.PCOMMAND.COMMON_FILE_LIST_RESPONSE, payload, payload.Length);
		}

		/// <summary>
		/// Sends the file at _path, which must lie under the data folder.
		/// </summary>
		private void SendFile(string _path)
		{
			string root = Path.GetFullPath(FileTransferUtil.DataFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string full = Path.GetFullPath(_path.Replace('\\', Path.DirectorySeparatorChar));
			if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase) || !File.Exists(full))
			{
				byte[] status = Encoding.UTF8.GetBytes(((int)GLOBAL_VALUE.PACDB_DOWNLOAD_STATUS.PACDB_DOWNLOAD_STATUS_COUNT).ToString());
				Send(GLOBAL_VALUE.PCOMMAND.COMMON_FILE_TRANS_FAILED, status, status.Length);
				return;
			}
			using (FileStream input = new FileStream(full, FileMode.Open, FileAccess.Read))
			{
				byte[] size = Encoding.UTF8.GetBytes(input.Length.ToString());
				Send(GLOBAL_VALUE.PCOMMAND.COMMON_FILE_TRANS_INFO, size, size.Length);
				byte[] buffer = new byte[GLOBAL_VALUE.BUFFER_SIZE];
				int n;
				while ((n = input.Read(buffer, 0, buffer.Length)) > 0)
					Send(GLOBAL_VALUE.PCOMMAND.COMMON_FILE_TRANS_YES, buffer, n);
			}
			byte[] name = Encoding.UTF8.GetBytes(Path.GetFileName(full));
			Send(GLOBAL_VALUE.PCOMMAND.POS_DATABASE_DOWNLOAD_FILE_RESPONSE, name, name.Length);
		}

		#endregion
	}
}
