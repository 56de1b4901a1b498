/*
 * Sends an event command from the command line to a helper program that listens on local TCP port
 * 6111. Main joins the arguments into one string. StartApplication then probes the port; if
 * nothing answers, it launches the program in strRemote and polls for it before probing again.
 * ParseCommand takes the flagged values from the string, builds one comma-separated message padded
 * to 187 characters, and writes it over a new connection. The socket, stream and writer fields
 * hold one connection at a time: CreateConnection sets them and CloseConnection releases them.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Net.Sockets;

namespace VideoEMS
{
	class MainClass
	{
		[DllImport("kernel32.dll",SetLastError=true)]
		public static extern int WinExec(string strPath,int nShow);
		/// <summary>
		/// Passed to WinExec as nShow so the launched program's window is shown.
		/// </summary>
		public const int	SW_SHOW=5;	//激活窗口


		//telbero-Remote检测变量
		int nI3RemotePort=6111;
		string strRemote="i3dvr_Remote.exe";
		TcpClient clientSocket;
		NetworkStream networkStream; 
		StreamWriter  streamWriter;


		static void Main(string[] args)
		{
			// With fewer than two arguments the program exits silently, since a flag and its value
			// already make two.
			if (args.Length<2)
				return;

			string strCommand=(string)String.Empty;

			//产生完整命令参数
			for (int i=0;i<args.Length;i++)
			{
				// Example: args {"-s","7","-i","2"} become "-s 7 -i 2" after Trim.
				strCommand=strCommand+args[i]+" ";
			}
			strCommand=strCommand.Trim();

			MainClass mc=new MainClass();
			mc.StartApplication(strCommand);

			return;
		}

		private void StartApplication(string strCommand)
		{
			if (this.IsI3RemoteStarted()==false)
			{
				// Whether the launch worked is judged by the later window and port checks, not by
				// WinExec's return value.
				WinExec(strRemote,SW_SHOW);
				bool bIsRemoteStarted=false;

				
				int	nWaitCount			= 0;		//计数
				int	nMaxWaitCount		= 45;
				int	nWaitSpanTime		= 2000;		//等待时间 

				// In the worst case this waits 45 × 2000 ms, which is 90 seconds.
				while(nWaitCount<nMaxWaitCount && bIsRemoteStarted==false)
				{
					nWaitCount++;

					Thread.Sleep(nWaitSpanTime);

					//检查窗口是否已经出现，而且Window Title已经正常（已读取到本地化字符串资源）
					Process[] RunningProcessArray=Process.GetProcessesByName("i3dvr_Remote");
					foreach(Process iterProcess in RunningProcessArray)
					{
						string strMainWindowTitle=iterProcess.MainWindowTitle;
						// A non-empty main window title is taken to mean the process has loaded;
						// the port probe then checks that it accepts connections.
						if (strMainWindowTitle.Length>0)
						{
							//窗口已经出现，则检查是否可以建立连接

							//再次检查是否已经启动
							if(!IsI3RemoteStarted())
								break;

							//表示启动成功
							bIsRemoteStarted=true;

							break;
						}
					}
				}

				


				// The port is probed once more after the wait loop; if it still fails, the command
				// is dropped without any output.
				if(IsI3RemoteStarted())
				{
					//建立连接
					ParseCommand(strCommand);

					return;
				
				}
				
			}
			else
			{
				//建立连接
				ParseCommand(strCommand);
						
			}  
					



 
		}


		private void ParseCommand(string strCommand)
		{
			// The trailing space gives the last value a closing space, so the inner loops can find
			// where it ends.
			strCommand+=" ";

			string strValue=(string)String.Empty;

			bool	bGotEMSId=false;
			string	strFormat="-s";
			string	strEMSId=(string)String.Empty;
			bool	bGotChannelId=false;
			string	strChannelFormat="-i";
			string	strChannelId=(string)String.Empty;
			bool	bGotEMSEventType=false;
			string	strEMSEventTypeFormat="-t";
			string	strEMSEventType=(string)String.Empty;
			bool	bGotUserName=false;
			string	strUserNameFormat="-u";
			string	strUserName=(string)String.Empty;
			bool	bGotPassword=false;
			string	strPasswordFormat="-p";
			string	strPassword=(string)String.Empty;
			bool	bGotFileName=false;
			string	strFileNameFormat="-c";
			string	strFileName=(string)String.Empty;
			bool	bGotRecordId=false;
			string	strRecordIdFormat="-d";
			string	strRecordId=(string)String.Empty;
			// Each flag is two characters, and its value starts three characters after it and runs
			// to the next space. Example "-s 7 -i 2 ": "-s" matches at 0, i becomes 3, the space
			// is at 4, and the value is "7". Then "-i" matches at 5 and its value is "2".
			for (int i=0;i<strCommand.Length-3;i++)
			{
				if (strCommand.Substring(i,2).CompareTo(strFormat)==0)
				{
					i=i+3;
					for(int j=i;j<strCommand.Length;j++)
					{
						if(strCommand[j]==' ')
						{
							strValue=strCommand.Substring(i,j-i);

							strEMSId=strValue.Trim();

							if (strEMSId.Length>0)
							{
								bGotEMSId=true;
							}

							break;

						}
					}
					// An -s flag with an empty value abandons the whole command.
					if (bGotEMSId==false)
						return;
				}
				else if (strCommand.Substring(i,2).CompareTo(strChannelFormat)==0)
				{
					i=i+3;
					for(int j=i;j<strCommand.Length;j++)
					{
						if(strCommand[j]==' ')
						{
							strValue=strCommand.Substring(i,j-i);

							strChannelId=strValue.Trim();
							
							bGotChannelId=true;

							break;							

						}
					}
				}
				else if (strCommand.Substring(i,2).CompareTo(strEMSEventTypeFormat)==0)
				{
					i=i+3;
					for(int j=i;j<strCommand.Length;j++)
					{
						if(strCommand[j]==' ')
						{
							strValue=strCommand.Substring(i,j-i);

							strEMSEventType=strValue.Trim();

							bGotEMSEventType=true;

							break;							

						}
					}
				}
				else if (strCommand.Substring(i,2).CompareTo(strUserNameFormat)==0)
				{
					i=i+3;
					for(int j=i;j<strCommand.Length;j++)
					{
						if(strCommand[j]==' ')
						{
							strValue=strCommand.Substring(i,j-i);

							strUserName=strValue.Trim();
							
							bGotUserName=true;

							break;							

						}
					}
				}
				else if (strCommand.Substring(i,2).CompareTo(strPasswordFormat)==0)
				{
					i=i+3;
					for(int j=i;j<strCommand.Length;j++)
					{
						if(strCommand[j]==' ')
						{
							strValue=strCommand.Substring(i,j-i);

							strPassword=strValue.Trim();
							
							bGotPassword=true;

							break;							

						}
					}
				}
				else if (strCommand.Substring(i,2).CompareTo(strFileNameFormat)==0)
				{
					i=i+3;
					for(int j=i;j<strCommand.Length;j++)
					{
						if(strCommand[j]==' ')
						{
							strValue=strCommand.Substring(i,j-i);

							strFileName=strValue.Trim();
							
							bGotFileName=true;

							break;							

						}
					}
				}
				else if (strCommand.Substring(i,2).CompareTo(strRecordIdFormat)==0)
				{
					i=i+3;
					for(int j=i;j<strCommand.Length;j++)
					{
						if(strCommand[j]==' ')
						{
							strValue=strCommand.Substring(i,j-i);

							strRecordId=strValue.Trim();
							
							bGotRecordId=true;

							break;							

						}
					}
				}
			}
	

			// The flags -s, -i, -t, -u, -p and -c are required; -d is optional.
			bool bOK=false;
			if (bGotEMSId)
			{
				if (bGotChannelId)
				{
					if (bGotEMSEventType)
					{
						if (bGotUserName)
						{
							if (bGotPassword)
							{
								if (bGotFileName)
								{
									bOK=true;
								}
							}
						}
					}
				}
			}

			if (bOK)
			{
				string strClientMessage=(string)string.Empty;
				try
				{
					// If the event type or the record id is not numeric, the parse throws. The
					// catch below then empties the message, so nothing is sent.
					strClientMessage=strClientMessage+"ems,"+strEMSId+","+strChannelId+","+int.Parse(strEMSEventType)+","
										+strUserName+","+strPassword+","+strFileName;
					if (bGotRecordId)
					{
						strClientMessage=strClientMessage+","+long.Parse(strRecordId);
					}
					else 
					{
						// A missing record id is sent as -1.
						strClientMessage=strClientMessage+",-1";
					}

					// Messages longer than 187 characters are not sent. Shorter ones are padded
					// with spaces, so every message sent is exactly 187 characters.
					if (strClientMessage.Length>187)
					{
						return;
					}
				
					int nMessageLength=strClientMessage.Length;
					for(int i=0;i<187-nMessageLength;i++)
					{
						strClientMessage=strClientMessage+" ";
					}
				}
				catch
				{
					strClientMessage=(string)String.Empty;
				}
 
  
				if (strClientMessage.Length>0 && strClientMessage!=(string)String.Empty)
				{
					if (this.CreateConnection(this.nI3RemotePort))
					{
						// Flush pushes the buffered text onto the socket before the connection is
						// closed.
						streamWriter.Write(strClientMessage);
						streamWriter.Flush();

						this.CloseConnection();
					}
				}





			}


		}


		//建立和i3-Remote的连接
		private bool CreateConnection(int nPort)
		{
			try
			{
				// Connects only to the loopback address. Any exception, such as a refused
				// connection, prints a message and returns false.
				clientSocket    = new TcpClient("127.0.0.1",nPort);
				networkStream   = clientSocket.GetStream(); 
				streamWriter = new StreamWriter(networkStream);

			}
			catch
			{
				Console.WriteLine("Failed to establish the connection. Please make sure telbero-Remote is running!");
				return false;
			}

			return true;
		}

		//关闭和i3-Remote的通信
		private void CloseConnection()
		{
			// Exceptions raised while closing are ignored, so callers can always continue.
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
			this.CloseConnection();

			return;
		}

		/// <summary>
		/// Returns true when something accepts a connection on the port; that connection is closed
		/// at once.
		/// </summary>
		private bool IsI3RemoteStarted()
		{
			if (this.CreateConnection(this.nI3RemotePort))
			{
				this.CloseConnection();

				return true;
			}
			else
				return false;
		}






	}


}
