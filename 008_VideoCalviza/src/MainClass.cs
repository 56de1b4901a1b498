/*
 * Starts or reaches a local video-playback service and hands it one comma-separated command built
 * from command-line options. Main joins the arguments into one string. ParseCommand reads
 * fixed-width values after two-character tags, checks which combinations are allowed, builds the
 * command text and then probes the local TCP port. If nothing answers on that port, it runs a
 * batch file and polls until the port accepts connections. CreateConnection, SendCommand and
 * CloseConnection share the socket, stream and writer fields, so a connection must be created
 * before writing and closed after it.
 */
using System;
using System.Runtime.InteropServices;

namespace VideoCalviza
{
	class MainClass
	{
		/// <summary>
		/// Passed as the show flag to WinExec when the batch file is run.
		/// </summary>
		private const int SW_SHOW = 5;		/* Activates and displays a window */

		/// <summary>
		/// Set by CreateConnection and released by CloseConnection; each send or probe opens a
		/// fresh connection into these fields.
		/// </summary>
		private System.Net.Sockets.TcpClient	clientSocket;
		private System.Net.Sockets.NetworkStream networkStream;
		private System.IO.StreamWriter			streamWriter;

		/// <summary>
		/// WinExec returns without waiting for the started program to be ready, which is why the
		/// caller polls the port afterwards.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "WinExec", SetLastError = true)]
		public static extern int WinExec(string strPath, int nShow);

		//Name of the batch file to launch DVR-Remote software
		private string strCalviza_BATCH_File = "DVR_Remote.bat";

		public MainClass()
		{
		}

		/// <summary>
		/// The main entry point of the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Options come as tag/value pairs, so no arguments or an odd count exits without doing
			// anything; for example "-s ABC1234 -c 3" is four arguments.
			if(args.Length == 0 || args.Length%2 != 0)
				return;

			// Arguments are joined with single spaces and the trailing space is trimmed, so the
			// parser can rely on fixed offsets: each value starts three characters after its tag.
			string strCommand = string.Empty;
			for(int i=0; i<args.Length; i++)
			{
				strCommand = strCommand + args[i] + " ";
			}

			strCommand = strCommand.Trim();
			
			MainClass mc = new MainClass();
			mc.StartApplication(strCommand);
		}

		private void StartApplication(string strCommand)
		{
			ParseCommand(strCommand);
		}

		private void ParseCommand(string strCommand)
		{
			int nCommandLen = strCommand.Length;

			string strTemp = string.Empty;

			//SessionID
			bool bHasSessionID = false;
			string strSID_TAG = "-s";
			string strSID = string.Empty;
			
			//Port
			bool bHasPort = false;
			string strPORT_TAG = "-t";  //port number
			string strPort = string.Empty;
			
			//CameraID
			bool bHasCameraID = false;
			bool bHasCID = false;
			string strCamID_TAG = "-c";
			string strCamID = string.Empty;
			
			//Date
			bool bHasDate = false;
			string strDate_TAG = "-d";  //mmddyyyy
			string strDate = string.Empty;
			
			//From Time
			bool bHasFromTime = false;
			string strFromTime_TAG= "-b";	//hh:mm:ss
			string strFromTime = string.Empty;

			//To Time
			bool bHasToTime = false;
			string strToTime_TAG = "-e";	//hh:mm:ss
			string strToTime = string.Empty;

			// Each position is checked for a two-character tag, and a matched value is read at a
			// fixed width from just past the tag and its space. A value that does not fit in the
			// string, or is shorter than its width once trimmed, is ignored and leaves its flag
			// false.
			for(int i=0; i<strCommand.Length; i++)
			{
				if(i+2 <= nCommandLen)
				{
					// Identify sessionID
					if(strCommand.Substring(i, 2).CompareTo(strSID_TAG) == 0)
					{
						i += 3;
						// Session IDs must be exactly seven non-blank characters.
						if(i+7 <= nCommandLen)
						{
							strTemp = strCommand.Substring(i, 7);
							if(strTemp.Trim().Length == 7)
							{
								bHasSessionID = true;
								strSID = strTemp.Trim();
							}
						}
					}
                        // Identify port number
					else if(strCommand.Substring(i, 2).CompareTo(strPORT_TAG) == 0)
					{
						i += 3;
						// The port is taken only as four characters; any other width falls back to
						// the default later.
						if(i+4 <= nCommandLen)
						{
							strTemp = strCommand.Substring(i, 4);
							if(strTemp.Trim().Length == 4)
							{
								bHasPort = true;
								strPort = strTemp.Trim();
							}
						}
					}
                        // Identify camera id
					else if(strCommand.Substring(i, 2).CompareTo(strCamID_TAG) == 0)
					{
						i += 3;
						bHasCID = false;
						// If the character two places past the value start exists and is neither a
						// space nor '-', the camera value is longer than two characters; bHasCID
						// marks that, and the whole command is rejected later.
						if(i+3 <= nCommandLen)
						{
							string strCID = strCommand.Substring(i+2, 1);
							if(strCID.CompareTo(" ") != 0 && strCID.CompareTo("-") != 0)
								bHasCID = true;
						}

						if(!bHasCID)
						{
							// Camera IDs are one or two characters: "3 " trims to "3", and a value
							// at the very end of the string is read as one character.
							if(i+2 <= nCommandLen)
							{
								bHasCameraID = true;
								strCamID = strCommand.Substring(i, 2).Trim();
							}
							else if(i+1 <= nCommandLen)
							{
								bHasCameraID = true;
								strCamID = strCommand.Substring(i, 1).Trim();
							}
						}
					}
                        // Identify date
					else if(strCommand.Substring(i, 2).CompareTo(strDate_TAG) == 0)
					{
						i += 3;
						if(i+8 <= nCommandLen)
						{
							strTemp = strCommand.Substring(i, 8);
							
							if(strTemp.Trim().Length == 8)
							{
								strDate = strTemp.Trim();
                                
								// The date is mmddyyyy; only the last four characters are checked,
								// as a year of 1970 or later, and the month and day are not
								// checked.
								string strTmpYear = strDate.Substring(4, 4);
								int nYear = -1;
								try
								{
									nYear = Int32.Parse(strTmpYear);
								}
								catch
								{
									nYear = -1;
								}
								if(nYear >= 1970)
								{
									bHasDate = true;
								}
							}
						}
					}
                        // Identify from time
					else if(strCommand.Substring(i, 2).CompareTo(strFromTime_TAG) == 0)
					{
						i += 3;
						if(i+8 <= nCommandLen)
						{
							strTemp = strCommand.Substring(i, 8);
							if(strTemp.Trim().Length == 8)
							{
								strFromTime = strTemp.Trim();
								// Times need colons at positions 2 and 5, as in hh:mm:ss; the
								// digits are checked only when the command is built.
								if(strFromTime.Substring(2,1) == ":" && strFromTime.Substring(5,1) == ":")
								{
									bHasFromTime = true;
								}
							}
						}
					}
                            // Identify to time
					else if(strCommand.Substring(i, 2).CompareTo(strToTime_TAG) == 0)
					{
						i += 3;
						if(i+8 <= nCommandLen)
						{
							strTemp = strCommand.Substring(i, 8);
							if(strTemp.Trim().Length == 8)
							{
								strToTime = strTemp.Trim();
								if(strToTime.Substring(2,1) == ":" && strToTime.Substring(5,1) == ":")
								{
									bHasToTime = true;
								}
							}
						}
					}
				}
			}
			
			// A session ID is required, camera, date and from-time must be all present or all
			// absent, and a to-time also needs camera and date. For example, "-s ABC1234 -c 3 -d
			// 01022020" lacks a from-time and is rejected.
			bool bCommandCorrect = false;
			if(bHasSessionID)
			{
				bCommandCorrect = true;

				if(bHasCameraID)
				{
					if(bHasDate && bHasFromTime)
					{
					}
					else
					{
						bCommandCorrect = false;
					}
				}

				if(bHasCID)
				{
					bCommandCorrect = false;
				}

				if(bHasDate)
				{
					if(bHasCameraID && bHasFromTime)
					{
					}
					else
					{
						bCommandCorrect = false;
					}
				}

				if(bHasFromTime)
				{
					if(bHasCameraID && bHasDate)
					{
					}
					else
					{
						bCommandCorrect = false;
					}
				}

				if(bHasToTime)
				{
					if(bHasCameraID && bHasDate && bHasToTime)
					{
					}
					else
					{
						bCommandCorrect = false;
					}
				}
			}

			if(bCommandCorrect)
			{
				string vxCommand = string.Empty;
				int vxPort = -1;
				if(bHasPort)
				{
					try
					{
						vxPort = Int32.Parse(strPort);
					}
					catch
					{
						vxPort = -1;
					}
				}

				// A missing, unparseable or negative port uses 6111.
				if(vxPort < 0)
				{
					vxPort = 6111;		//default port
				}

				string strFlag = ",";
				string strEmpty = "";
				try
				{
					// Field order is fixed: tag, session, camera, month, day, year, from hh, mm,
					// ss, to hh, mm, ss, with no trailing comma. Each absent field is sent as "-1"
					// except an absent year, which is "-100". Example: "-s ABC1234" alone gives
					// "calviza,ABC1234,-1,-1,-1,-100,-1,-1,-1,-1,-1,-1".
					vxCommand = "calviza" + strFlag;
					vxCommand = vxCommand + strSID + strFlag;
					if(bHasCameraID)
					{
						if(strCamID.Length == 1)
						{
							// Single-digit camera IDs are padded, so "3" is sent as "03".
							strCamID = "0" + strCamID;
						}
						
						vxCommand = vxCommand + strCamID + strFlag;
					}
					else
					{
						strEmpty = "-1";
						vxCommand = vxCommand + strEmpty + strFlag;
					}
					
					if(bHasDate)
					{
						string MM = strDate.Substring(0, 2);
						string dd = strDate.Substring(2, 2);
						string YYYY = strDate.Substring(4, 4);
						vxCommand = vxCommand + MM + strFlag;
						vxCommand = vxCommand + dd + strFlag;
						vxCommand = vxCommand + YYYY + strFlag;
					}
					else
					{
						strEmpty = "-1";
						vxCommand = vxCommand + strEmpty + strFlag;
						vxCommand = vxCommand + strEmpty + strFlag;
						strEmpty = "-100";
						vxCommand = vxCommand + strEmpty + strFlag;
					}
					
					if(bHasFromTime)
					{
						string hh = strFromTime.Substring(0, 2);
						string mm = strFromTime.Substring(3, 2);
						string ss = strFromTime.Substring(6, 2);
						vxCommand = vxCommand + hh + strFlag;
						vxCommand = vxCommand + mm + strFlag;
						vxCommand = vxCommand + ss + strFlag;
						
						bool bHasToTimeVariable = false;
						if(bHasToTime)
						{
							string strTohh1 = strToTime.Substring(0, 2);
							string strTomm1 = strToTime.Substring(3, 2);
							string strToss1 = strToTime.Substring(6, 2);
							// Int32.Parse throws on non-digit time fields; the catch below turns
							// that into an empty command, and nothing is sent.
							int nFromhh = Int32.Parse(hh);
							int nFrommm = Int32.Parse(mm);
							int nFromss = Int32.Parse(ss);
							int nTohh = Int32.Parse(strTohh1);
							int nTomm = Int32.Parse(strTomm1);
							int nToss = Int32.Parse(strToss1);

							// Times are compared as seconds since midnight. From 10:00:00 to
							// 09:59:59 gives 35999 - 36000 = -1, so the to-time is replaced by -1
							// fields.
							int nC = nTohh*3600+nTomm*60+nToss-(nFromhh*3600+nFrommm*60+nFromss);
							if(nC >= 0)
							{
								bHasToTimeVariable = true;
								vxCommand = vxCommand + strTohh1 + strFlag;
								vxCommand = vxCommand + strTomm1 + strFlag;
								vxCommand += strToss1;
							}
						}

						if(!bHasToTimeVariable)
						{
							strEmpty = "-1";
							vxCommand = vxCommand + strEmpty + strFlag;
							vxCommand = vxCommand + strEmpty + strFlag;
							vxCommand += strEmpty;
						}
					}
					else
					{
						strEmpty = "-1";
						vxCommand = vxCommand + strEmpty + strFlag;
						vxCommand = vxCommand + strEmpty + strFlag;
						vxCommand = vxCommand + strEmpty + strFlag;
						vxCommand = vxCommand + strEmpty + strFlag;
						vxCommand = vxCommand + strEmpty + strFlag;
						vxCommand += strEmpty;
					}
				}
				catch
				{
					vxCommand = string.Empty;
				}
				
				if(vxCommand != string.Empty)
				{
					// A probe connection that succeeds means the service is listening; otherwise
					// it is started through the batch file.
					if(!IsI3RemoteStarted(vxPort))
					{
						WinExec(strCalviza_BATCH_File, SW_SHOW);

						int nLoop = 0;
						int nMaxLoop = 10;
						int nTimeToWait = 25000;		//25 seconds
						// Polls up to ten times, 25 seconds apart (about 250 seconds in all), and
						// sends on the first probe that connects.
						while(nLoop < nMaxLoop)
						{
							nLoop++;
							System.Threading.Thread.Sleep(nTimeToWait);
							if(IsI3RemoteStarted(vxPort))
							{
								SendCommand(vxCommand, vxPort);
								break;
							}
						}

						if(nLoop >= nMaxLoop)
						{
							Console.WriteLine("Fail to start DVR-Remote software. Please check DVR_Remote.bat configuration file.");
							return ;
						}
					}
					else
					{
						SendCommand(vxCommand, vxPort);
					}
				}
			}
		}

		private void SendCommand(string strI3Command, int nPort)
		{
			// Nothing is sent if the connection fails; the text is written with no terminator, and
			// the connection is closed right after flushing.
			if(CreateConnection(nPort))
			{
				streamWriter.Write(strI3Command);
				streamWriter.Flush();
				CloseConnection();
			}
		}

		private bool CreateConnection(int nPort)
		{
			try
			{
				// Always connects to the loopback address on the given port.
				clientSocket = new System.Net.Sockets.TcpClient("127.0.0.1", nPort);
				networkStream = clientSocket.GetStream( );
				streamWriter = new System.IO.StreamWriter(networkStream);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private void CloseConnection()
		{
			// Errors while closing are swallowed, so closing after a failed or partial connection
			// does not throw.
			try
			{
				streamWriter.Close();
				networkStream.Close();
				clientSocket.Close();
			}
			catch
			{
			}
		}

		private void ExitApplication()
		{
			//Close connection first
			CloseConnection();
			
		}

		/// <summary>
		/// Probes by opening a connection and closing it at once; any connection failure counts as
		/// not started.
		/// </summary>
		private bool IsI3RemoteStarted(int nI3RemotePort)
		{
			bool bResult = false;
			
			if(CreateConnection(nI3RemotePort))
			{
				CloseConnection();
				bResult = true;
			}
			return bResult;
		}
	}
}
