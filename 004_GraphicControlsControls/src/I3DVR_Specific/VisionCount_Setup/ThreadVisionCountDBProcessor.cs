/*
 * Runs a polling loop that takes SQL-and-database records from a shared queue and executes each
 * statement against a daily Access file through the Jet OLE DB provider. Other code adds
 * CSExecuteAccessDataVisionCountObject items to VisionCountDBQueue, and ThreadVisionCountDBStart,
 * run on its own thread, removes them one at a time under m_lockQueue. Before each statement,
 * CheckExistsDB works out today's file path and creates the file from a template if it is missing.
 * One connection stays open across statements and is reopened when the target file changes or it
 * is found closed.
 */
using System;
using System.Threading;

namespace GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup
{
	/// <summary>
	/// Summary description for ThreadVisionCountDBProcessor.
	/// </summary>
	public class ThreadVisionCountDBProcessor
	{
		public Mutex m_lockQueue;
		private System.Collections.Queue m_VisionCountDBQueue;

		private string connectionString = string.Empty;
       
		private System.Data.OleDb.OleDbConnection conn;
		private System.Data.OleDb.OleDbCommand cmd;
		
		private string sqlQuery = string.Empty;
		private string currentDBName = string.Empty;
       		
		private bool m_bServerExit;

		public ThreadVisionCountDBProcessor()
		{
			m_lockQueue   = new Mutex();
			m_VisionCountDBQueue = new System.Collections.Queue();
			conn			= new System.Data.OleDb.OleDbConnection();
		}

		public void ThreadVisionCountDBStart()
		{
			// Handles at most one item per pass, then sleeps 100 ms, so a backlog drains at
			// roughly ten statements per second.
			while (!m_bServerExit)
			{
				int count = m_VisionCountDBQueue.Count;
				
				if (m_VisionCountDBQueue.Count > 0)
				{
					CSExecuteAccessDataVisionCountObject data = new CSExecuteAccessDataVisionCountObject();;
					
					try
					{
						m_lockQueue.WaitOne();
					}
					catch(Exception)
					{
					}
					
					data = (CSExecuteAccessDataVisionCountObject)m_VisionCountDBQueue.Dequeue();

					try
					{
						m_lockQueue.ReleaseMutex();
					}
					catch(Exception)
					{
					}
					
					if ( data!=null)
					{
						string currentFullDBName = string.Empty;
						
						// If today's file cannot be found or created, the item is discarded and
						// currentDBName stays as it was.
						if (CheckExistsDB(ref currentFullDBName))
						{
							// The caller's DBName is always replaced by today's path, so every
							// statement goes to the current daily file.
							data.DBName = currentFullDBName;
							if (String.Compare(data.DBName, currentDBName) == 0)
							{
								try
								{
									if (  conn.State == System.Data.ConnectionState.Open)
									{
										cmd = new System.Data.OleDb.OleDbCommand(data.SQLQuery, conn);
										cmd.ExecuteNonQuery();
									}
									else
									{
										connectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + data.DBName;
										conn.ConnectionString = this.ConnectionString;
										conn.Open();
										if (conn.State == System.Data.ConnectionState.Open)
										{
											cmd = new System.Data.OleDb.OleDbCommand(data.SQLQuery, conn);
											cmd.ExecuteNonQuery();
										}
									}
								}
								catch(System.Exception ex)
								{
									System.Console.WriteLine(ex.Message);
								}
							}
							else
							{
								// must close and connect new date db; p.s. current database already opened.
								CloseDB();

								try
								{
									connectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + data.DBName;
									conn.ConnectionString = this.ConnectionString;
									conn.Open();
									
									if (conn.State == System.Data.ConnectionState.Open)
									{
										cmd = new System.Data.OleDb.OleDbCommand(data.SQLQuery, conn);
										cmd.ExecuteNonQuery();
									}
								}
								catch(System.Exception ex)
								{
									System.Console.WriteLine(ex.Message);
								}
							}
							
							currentDBName = data.DBName;
						}
					}
				}

				Thread.Sleep(100);
			}      
		}
		
		/// <summary>
		/// Builds today's path as
		/// D:\PAC\IOPC\&lt;year&gt;\&lt;year&gt;_&lt;month&gt;\&lt;year&gt;_&lt;month&gt;_&lt;day&gt;.mdb
		/// with month and day padded to two digits, so month 3 day 7 ends in _03_07.mdb; on failure
		/// dbName is set to empty and false is returned.
		/// </summary>
		public bool CheckExistsDB(ref string dbName)
		{
			System.DateTime nowDate = System.DateTime.Now;

			int nowYear = nowDate.Year;
			int nowMonth = nowDate.Month;
			int nowDay = nowDate.Day;

			string dataPath = string.Format(@"D:\PAC\IOPC\{0}\{1}_{2:D2}", nowYear,nowYear, nowMonth);
			dbName = string.Format(@"{0}\{1}_{2:D2}_{3:D2}.mdb", dataPath, nowYear, nowMonth, nowDay);

			bool isDBExists = false;
			
			isDBExists = System.IO.File.Exists(dbName);

			if (!isDBExists)
			{
				//copy to DB;
				if (!System.IO.Directory.Exists(dataPath))
				{
					System.IO.Directory.CreateDirectory(dataPath);
				}

				try
				{
					// The template path is relative to the current working directory; a copy error
					// is only logged and is caught by the existence check below.
					System.IO.File.Copy(@"MineNia\objectdetection.mdb", dbName, true);
				}
				catch(System.Exception ex)
				{
					System.Console.WriteLine(ex.Message);
				}
				
				isDBExists= System.IO.File.Exists(dbName);

				if (!isDBExists)
				{
					dbName = string.Empty;
				}
			}

			return isDBExists;
		}
		
		public void CloseDB()
		{
			try
			{
				if (conn.State == System.Data.ConnectionState.Open)
				{
					conn.Close();
				}
			}
			catch
			{
			}
		}


		public System.Collections.Queue VisionCountDBQueue
		{
			get
			{
				return m_VisionCountDBQueue;
			}
			set
			{
				m_VisionCountDBQueue = value;
			}
		}

		public string SQLQuery
		{
			get
			{
				return sqlQuery;
			}
			set
			{
				sqlQuery = value;
			}
		}

		public string ConnectionString
		{
			get
			{
				return connectionString;
			}
			set
			{
				connectionString = value;
			}
		}

		public string CurrentDBName
		{
			get
			{
				return currentDBName;
			}
			set
			{
				currentDBName = value;
			}
		}

		/// <summary>
		/// Setting true stops the loop after its current pass and sleep.
		/// </summary>
		public bool IsServerExit
		{
			get
			{
				return m_bServerExit;
			}
			set
			{
				m_bServerExit = value;
			}
		}
	}
}
