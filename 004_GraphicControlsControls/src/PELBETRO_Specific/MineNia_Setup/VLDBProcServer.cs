/*
 * Runs a background loop that takes SQL commands from a queue and executes them against a database
 * file named for the current day. Producers enqueue CSExecuteAccessDataObject items into
 * VLDBQueue. ThreadVLDBStart, run on its own thread, polls every 100 ms and dequeues one item per
 * pass while holding m_lockQueue. It asks CheckExistsDB for today's file, copying a template when
 * absent, and runs the item's SQL over one shared connection. That connection stays open while the
 * file name matches currentDBName and is reopened when it changes, as at a day change. Setting
 * IsServerExit ends the loop after the current pass.
 */
using System;
using System.Data.OleDb;
using System.Threading;
using System.Collections;
using System.Collections.Generic;


namespace GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup
{
    public class ThreadVLDBProcessor
    {
        /// <summary>
        /// Queue is not synchronized, so any thread that enqueues must hold this mutex, the same
        /// one the loop holds around Dequeue.
        /// </summary>
        public Mutex m_lockQueue;

        Queue m_VLDBQueue;
        OleDbConnection conn;
        OleDbCommand cmd;
        string connectionString = string.Empty;
        string sqlQuery = string.Empty;
        string currentDirectory = string.Empty;
        string currentDBName = string.Empty;
        /// <summary>
        /// Checked once per pass of the loop; set through IsServerExit.
        /// </summary>
        bool m_bServerExit = false;

        public ThreadVLDBProcessor()
        {
            m_lockQueue = new Mutex();
            m_VLDBQueue = new Queue();
            conn = new OleDbConnection();
        }

        public void ThreadVLDBStart()
        {
            while (!m_bServerExit)
            {

                // One item is handled per pass, so a backlog of n items takes at least about n ×
                // 100 ms to drain.
                int count = m_VLDBQueue.Count;
                if (count > 0)
                {
                    CSExecuteAccessDataObject accessDataObject = new CSExecuteAccessDataObject();

                    try
                    {
                        m_lockQueue.WaitOne();
                    }
                    catch (Exception)
                    {
                    }
                    accessDataObject = (CSExecuteAccessDataObject)m_VLDBQueue.Dequeue();
                    try
                    {
                        m_lockQueue.ReleaseMutex();
                    }
                    catch (Exception)
                    {
                    }

                    if (accessDataObject != null)
                    {
                        string DBName = string.Empty;
                        //Verify the vl database exists
                        if (CheckExistsDB(ref DBName))
                        {
                            // The item's own DBName is overwritten with today's path, so every
                            // command goes to the daily file whatever the producer set.
                            accessDataObject.DBName = DBName;

                            // Same file as the previous item: reuse the open connection, or open
                            // it again if an earlier failure left it closed.
                            if (string.Compare(accessDataObject.DBName, currentDBName) == 0)
                            {
                                try
                                {
                                    if (conn.State == System.Data.ConnectionState.Open)
                                    {
                                        cmd = new OleDbCommand(accessDataObject.SQLQuery, conn);
                                        cmd.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + accessDataObject.DBName;
                                        conn.ConnectionString = connectionString;
                                        conn.Open();
                                        if (conn.State == System.Data.ConnectionState.Open)
                                        {
                                            cmd = new OleDbCommand(accessDataObject.SQLQuery, conn);
                                            cmd.ExecuteNonQuery();
                                        }
                                    }

                                }
                                catch (System.Exception openException)
                                {
                                    // Errors are only written to the console; the item is dropped
                                    // and not retried.
                                    System.Console.WriteLine(openException.Message);
                                }

                            }
                            else
                            {
                                // The file changed, so the old connection is closed first, because
                                // ConnectionString cannot be changed while a connection is open.
                                CloseDB();
                                try
                                {
                                    connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + accessDataObject.DBName;
                                    conn.ConnectionString = connectionString;
                                    conn.Open();
                                    if (conn.State == System.Data.ConnectionState.Open)
                                    {
                                        cmd = new OleDbCommand(accessDataObject.SQLQuery, conn);
                                        cmd.ExecuteNonQuery();
                                    }
                                }
                                catch (System.Exception openException)
                                {
                                    System.Console.WriteLine(openException.Message);
                                }

                            }
                            // Recorded even when the open or the command failed, so the next item
                            // for the same file takes the reuse branch and tries to open there.
                            currentDBName = accessDataObject.DBName;


                        }
                    }

                }
                // Sleeps after each pass, including one that handled an item; an item whose daily
                // file could not be resolved has already been dropped without notice.
                Thread.Sleep(100);
            }
        }

        // Added to Check and Create Daily Databases

        public bool CheckExistsDB(ref string dbName)
        {
            // Returns true with dbName set to today's file path. When the file is missing, it
            // creates the year_month folder if needed and copies the template into it. Any
            // exception, such as a missing template, returns false, and a copy that leaves no file
            // clears dbName.
            try
            {
                //		Build the path name and the file name

                DateTime today = System.DateTime.Now;
                //Extract the current year
                int nYear = today.Year;
                //Extract the month
                int nMonth = today.Month;
                //Extract the current day
                int nDay = today.Day;

                // Folder is D:\PAC\IOPC\<year>\<year>_<MM> with the month padded to two digits, so
                // month 3 becomes 03; the file name adds the padded day as <year>_<MM>_<DD>.mdb.
                string path = String.Format("D:\\PAC\\IOPC\\{0}\\{1}_{2:D2}", nYear, nYear, nMonth);
                //PAC\IOPC\2013_10_16.mdb
                dbName = String.Format("{0}\\{1}_{2:D2}_{3:D2}.mdb", path, nYear, nMonth, nDay);

                if (System.IO.File.Exists(dbName))
                {
                    return true;
                }
                else
                {
                    if (!System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }

                    // No separator is inserted before MineNia, so CurrentDirectory must end with a
                    // backslash here, unlike AccessDBOperation, which adds one.
                    System.IO.File.Copy(currentDirectory + "MineNia\\objectdetection.mdb", dbName, true);

                    if (System.IO.File.Exists(dbName))
                    {
                        return true;
                    }
                }

            }
            catch
            {
                return false;
            }
            dbName = string.Empty;
            return false;
        }

        /// <summary>
        /// Swallows close errors; the loop calls this before pointing the connection at a different
        /// file.
        /// </summary>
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

        #region Public Functions

        public Queue VLDBQueue
        {
            get { return m_VLDBQueue; }
            set { m_VLDBQueue = value; }
        }

        public string CurrentDirectory
        {
            get { return currentDirectory; }
            set { currentDirectory = value; }
        }

        public string SQLQuery
        {
            get { return sqlQuery; }
            set { sqlQuery = value; }
        }

        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public string CurrentDBName
        {
            get { return currentDBName; }
            set { currentDBName = value; }
        }

        public bool IsServerExit
        {
            get { return m_bServerExit; }
            set { m_bServerExit = value; }
        }
        #endregion
    }

    /// <summary>
    /// One unit of work: the SQL text to run and a database name, which the processor replaces with
    /// today's file before use.
    /// </summary>
    public class CSExecuteAccessDataObject
    {
        private string sqlQuery;
        private string dbName;

        public CSExecuteAccessDataObject()
        {

        }

        public CSExecuteAccessDataObject(string _sqlQuery, string _dbName)
        {
            sqlQuery = _sqlQuery;
            dbName = _dbName;
        }

        public string SQLQuery
        {
            get { return sqlQuery; }
            set { sqlQuery = value; }
        }

        public string DBName
        {
            get { return dbName; }
            set { dbName = value; }
        }
    }
}
