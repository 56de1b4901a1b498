using System;
using System.Diagnostics;
using System.Threading;
using GraphicControls.Utils;

namespace GraphicControls.Utils
{
	/// <summary>
	/// Runs an external program and collects its output and error streams.
	/// </summary>
	public class ApplicationStarter
	{
		#region private fields
		Process process;
		string result = String.Empty;
		#endregion 
		
		
		#region Constructors
		public ApplicationStarter()
		{
		}
		#endregion


		#region Run method
		//returns the collected output, else null if the process did not start
		public String Run (String _filePath, String _args, String _input, string _workingDir, int _waitTime)
		{
			// Cleared on each call; the reader threads append to this shared field, so one
			// instance should run only one program at a time.
			result = "";
			process = new Process();

			ProcessStartInfo psi = null;

			// An empty or null argument string starts the program with no arguments.
			if ((_args == null) || (_args == ""))
			{
				psi = new ProcessStartInfo(_filePath);
			}
			else 
			{
				psi = new ProcessStartInfo(_filePath, _args);				

			}

			if ((_workingDir != null) && (_workingDir != ""))
			{
				psi.WorkingDirectory = _workingDir;
			}
			
			// Redirection needs UseShellExecute off; standard input is redirected only when there
			// is input to send.
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			psi.RedirectStandardError = true;
			if ((_input != null) && (_input != ""))
			{
				psi.RedirectStandardInput = true;
			}
			
			process.StartInfo = psi;
			if (process.Start())
			{
				//we need to asynchronousely read the streams to read the contents.
				//instead we are creating new threads to read until complete.
				Thread errThread = new Thread(new ThreadStart(GetError));
				Thread outThread = new Thread(new ThreadStart(GetOutput));
				
				//set state to STA, really don't think is needed but to be safe
				errThread.SetApartmentState(ApartmentState.STA);
				outThread.SetApartmentState(ApartmentState.STA);

				//start the threads
				errThread.Start();
				outThread.Start();

				if ((_input != null) && (_input != ""))
				{
					process.StandardInput.Write(_input);
					// Closing standard input signals end of input so programs that read until end
					// of input can finish.
					process.StandardInput.Close();
				}

				//reset the counter
				int cnt = 0;
				
				//sleep intervals to 50 ms.
				int sleepInterval = 50;
				
				//test whether the thread is still alive, using 50 ms interval to test
				while ((errThread.IsAlive) || (outThread.IsAlive))
				{
					Thread.Sleep(sleepInterval);
					cnt += sleepInterval;
					//abort th thread if not complete by waitTime
					if (cnt > ((_waitTime > 0) ? _waitTime : 60000))
					{
						if (errThread.IsAlive)
						{
							errThread.Abort();
						}
						if (outThread.IsAlive)
						{
							outThread.Abort();
						}
						break;
					}
				}

				//at the end test whether the process exited and explicitly kill
				if (!process.WaitForExit(Math.Max(0, ((_waitTime > 0) ? _waitTime : 60000) - cnt)))
				{
					process.Kill();
					result += "\r\nError: Hung process terminated ...\r\n";
				}
				
				//cleanup the process
				process.Close();
				process.Dispose();
				
				return result;
			}
			else
			{
				// Null means the program did not start; an empty string means it ran but printed
				// nothing.
				return null;
			}
		}
		#endregion


		#region GetError Method
		private void GetError()
		{
			if ((process != null) && (process.StandardError != null))
			{
				string error = "";
				//readend is synchronous so the thread will stay here until done.
				//but it will never returns instead hungs see process.WaitForExit in the calling method
				lock (process.StandardError)
				{
					error = process.StandardError.ReadToEnd();
				}
				if (error != "")
				{
					// Both reader threads append to result, so the append is serialized on this
					// instance.
					lock (this)
					{
						// Error text is wrapped in line breaks and prefixed with "Error:" so it
						// can be told apart from normal output in the combined result.
						result += "\r\nError:" + error +"\r\n";
					}
				}
			}
		}
		#endregion

		
		#region GetOutput Method
		private void GetOutput()
		{
			if ((process != null) && (process.StandardOutput != null))
			{
				string output = "";
				//readend is synchronous so the thread will stay here until done.
				//but it will never returns instead hungs see process.WaitForExit in the calling method
				lock (process.StandardOutput)
				{
					output = process.StandardOutput.ReadToEnd();
				}
				if (output != "")
				{
					lock (this)
					{
						result += "\r\n" + output;
					}
				}
			}
		}
		#endregion

	}
}
