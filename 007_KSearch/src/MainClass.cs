using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

namespace KSearch
{
/// <summary>
/// KSearch.
/// </summary>
public class MainClass : System.Diagnostics.Process
{
	public const int SW_SHOW = 5;

	[DllImport("kernel32.dll", EntryPoint = "WinExec", SetLastError = true)]
	public static extern int WinExec (string strPath, int nShow);

	//For KSearch.dat file reading
	private StreamReader fileReader = null;

	//For communication
	private TcpClient clientSocket = null;
	private NetworkStream networkStream = null;
	private StreamWriter streamWriter = null;

	//Constant
	private int nI3RemotePort = 6111; //This must be sync with here!
	private string strKSearch_DAT_File = "KSearch.dat";
	private string strKSearch_BATCH_File = "DVR_Remote.bat";

	//Constructor
	public MainClass()
	{		
	}

	//IO
	[STAThread]
	private static void Main (string[] args)
	{
		MainClass mainClass = new MainClass ();
		mainClass.StartApplication ();
	}

	private void StartApplication ()
	{
		//Check whether i3Remote is started or not
		if (IsI3RemoteStarted () == false) {
			//Start i3Remote
			WinExec (strKSearch_BATCH_File, MainClass.SW_SHOW);

			//Detect i3Remote port every 25s, 10 times.
			int nCount = 0;
			int nCountMax = 10;
			int nTimesDelay = 25000;

			// Polls up to 10 times, 25 s apart, so it waits at most about 250 s. If the viewer
			// never answers, the method returns without sending and without any message.
			while (nCount < nCountMax) {
				nCount++;
				Thread.Sleep (nTimesDelay);

				//After some seconds, detect again
				if (IsI3RemoteStarted () == true) {
					//Send command
					SendCommand ();
					return;
				}
			}
		} else {
			//Already started, just send command
			SendCommand ();
		}
	}

	private void SendCommand ()
	{
		char chTemp = '`';
		// Fixed width of the padded unit ID field in the outgoing command.
		int nIDLength = 64; //Should up to 64!
		string strCommand = "ksearch,";

		//Open file
		try{
			fileReader = new StreamReader (strKSearch_DAT_File);
		}catch{
			Console.WriteLine ("KSearch.dat file does not exist. Please check and retry!");
			Environment.Exit (-1);
		}

		//Read file
		string strBuffer = fileReader.ReadLine ();
		fileReader.Close ();
		// Only the first line of the file is used. Any later lines are ignored.
		if (strBuffer == null || strBuffer == String.Empty) {
			Console.WriteLine ("KSearch.dat file is empty. Please check and retry!");
			Environment.Exit (-1);
		}

		//Parse command
		string[] strArray = strBuffer.Split (new Char[] {','});

		//Check
		bool bNoError = true;

		//Check length
		if (strArray.Length != 8) {
			// The request must be exactly 8 comma-separated fields: unit ID, a 4-character field,
			// then six 2-character fields. Only lengths are checked, not whether they are digits.
			bNoError = false;
		} else {
			//length of strArray must be 8

			//Remove space for each
			strArray [0] = strArray [0].Trim ();
			strArray [1] = strArray [1].Trim ();
			strArray [2] = strArray [2].Trim ();
			strArray [3] = strArray [3].Trim ();
			strArray [4] = strArray [4].Trim ();
			strArray [5] = strArray [5].Trim ();
			strArray [6] = strArray [6].Trim ();
			strArray [7] = strArray [7].Trim ();

			//first element
			if (strArray [1].Length != 4) {
				bNoError = false;
			}

			//others
			if (strArray [2].Length != 2 || strArray [3].Length != 2 ||
			    strArray [4].Length != 2 || strArray [5].Length != 2 || 
			    strArray [6].Length != 2 || strArray [7].Length != 2) {
				bNoError = false;
			}
		}

		//Check error
		if (bNoError == false) {
			Console.WriteLine ("Invalid command, please check!");
			Environment.Exit (-1);
		}

		//Pad the unit ID
		if (strArray [0].Trim ().Length < nIDLength) {
			// Pads the unit ID with backquote characters up to 64, so "ABC" gets 61 of them
			// appended. IDs of 64 or more characters are sent as they are, never cut down.
			for (int nIndex = strArray [0].Trim ().Length; nIndex < nIDLength; nIndex ++) {
				strArray [0] += chTemp;
			}
		}

		//Make command string
		for (int nIndex = 0; nIndex < strArray.Length; nIndex ++) {
			//Add to command string
			strCommand += strArray [nIndex];
			// Fields are rejoined with commas after the "ksearch," prefix, with no trailing comma.
			if (nIndex != strArray.Length-1) {
				strCommand += ",";
			}
		}

		//Send to i3Remote
		if (CreateConnection (nI3RemotePort) == true) {
			//Execute command
			streamWriter.Write (strCommand);
			// Flush before closing so the buffered command actually reaches the socket.
			streamWriter.Flush ();
			//Close channel
			CloseConnection ();
		}
	}

	private bool CreateConnection (int nPort)
	{
		try {
			//Try
			clientSocket = new TcpClient ("127.0.0.1", nPort);
			networkStream = clientSocket.GetStream ();
			streamWriter = new StreamWriter (networkStream);
		} catch {
			//Return failed
			return false;
		}

		//Return true
		return true;
	}

	private void CloseConnection ()
	{
		//Close all
		try{
			// Closing errors are swallowed so a half-open connection cannot stop the program.
			streamWriter.Close ();
			networkStream.Close ();
			clientSocket.Close ();
		}catch{
		}
	}


	/// <summary>
	/// Probes by opening and closing a connection to the viewer port. The viewer therefore sees an
	/// empty connection on each probe.
	/// </summary>
	private bool IsI3RemoteStarted ()
	{
		//i3Remote opened or not
		if (CreateConnection (nI3RemotePort) == true) {
			//Tell I3Remote this gathering is finished
			CloseConnection ();

			//Opened
			return true;
		}

		return false;
	}
}
}
