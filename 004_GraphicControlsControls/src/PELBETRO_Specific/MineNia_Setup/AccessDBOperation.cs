/*
 * Holds one tracking-alarm or counting setup record in fields and writes it as a row into an .mdb
 * database through the Jet OLE DB provider. A caller sets CurrentDirectory, fills the fields
 * through AccessDBInit, SetObjectType or the properties, and calls OpenDB. It then calls
 * AddnewRecordTrackingAlarmSetup or AddnewRecordCountingSetup, and finally CloseDB. Both insert
 * methods build literal SQL text on the shared connection, doubling single quotes in text values,
 * and swallow execution errors, so a failed insert gives the caller no sign. Field values persist
 * after an insert, so several rows can be written by changing only some fields between calls.
 */
using System;
using System.Data.OleDb;

namespace GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup
{
    public class AccessDBOperation
    {
        //local variables ( for preparation of insertation )
        private Int32 Channel_No;
        private string Area_Name;
        private string Object_Type;
        private string Alarm_Type;
        private string Happen_Time;
        private string Happen_Date;
        private string PACId;
        private string startTime;
        private string endTime;
        private string startDate;
        private string endDate;
        private int internalCameraNo;
        private int functionChoice;
        private Int32 Pass_Count;
        /// <summary>
        /// Created once in the constructor and reused by every OpenDB/CloseDB cycle and by both
        /// inserts.
        /// </summary>
        private OleDbConnection conn;
        private OleDbCommand cmd;
        /// <summary>
        /// Folder that holds the MineNia subfolder; OpenDB inserts the backslash after it itself.
        /// </summary>
        private string currentDirectory = string.Empty;

        public AccessDBOperation()
        {
            // Until AccessDBInit or ChannelNumber sets a channel, an insert writes -1 as the
            // camera number.
            Channel_No = -1;
            Area_Name = "";
            Object_Type = "";
            Alarm_Type = "";
            Happen_Time = "";
            Happen_Date = "";
            // Goes through the PACID property, which writes the PACId field.
            PACID = "";
            Pass_Count = 0;

            conn = new OleDbConnection();
        }

        /// <summary>
        /// Overwrites every record field at once; the insert methods read these fields, so call
        /// this first.
        /// </summary>
        public void AccessDBInit(Int32 _Channel_No, string _Area_Name, string _Object_Type, string _Alarm_Type,
                                    string _Happen_Time, string _Happen_Date, string _PACId, string _startTime,
                                    string _endTime, string _startDate, string _endDate, int _internalCameraNo,
                                    int _functionChoice, Int32 _Pass_Count)
        {
            Channel_No = _Channel_No;
            Area_Name = _Area_Name;
            Object_Type = _Object_Type;
            Alarm_Type = _Alarm_Type;
            Happen_Time = _Happen_Time;
            Happen_Date = _Happen_Date;
            PACId = _PACId;

            startTime = _startTime;
            endTime = _endTime;
            startDate = _startDate;
            endDate = _endDate;
            internalCameraNo = _internalCameraNo;
            functionChoice = _functionChoice;
            Pass_Count = _Pass_Count;
        }

        /// <summary>
        /// Returns false without throwing when the file is missing or Open throws; only a
        /// connection left in Open state yields true. Calling it again while already open also ends
        /// in the catch, because an open OleDbConnection refuses a new connection string.
        /// </summary>
        public bool OpenDB()
        {
            string source;
            try
            {
                // Resolves to <CurrentDirectory>\MineNia\TrackingSetup.mdb; with an empty
                // CurrentDirectory the path starts at the root of the current drive.
                source = currentDirectory + "\\MineNia\\TrackingSetup.mdb";
                if (!System.IO.File.Exists(source))
                    return false;

                conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + source;
                conn.Open();

            }
            catch (Exception )
            {
                return false;

            }


            if (conn.State != System.Data.ConnectionState.Open)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Errors on close are swallowed, and a connection that is not open is left as it is.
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

        /// <summary>
        /// Null becomes an empty string, and every ' becomes '' so a value such as Gate 'A' stays
        /// one SQL literal: Gate ''A''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        public void AddnewRecordTrackingAlarmSetup()
        {
            // An empty area name writes nothing. The connection must already be open for the
            // insert to take effect.
            if (Area_Name == string.Empty)
                return;

            string sqlQuery;

            sqlQuery = @"INSERT INTO [TrackingAlarmSetup]";
            sqlQuery += "(";
            sqlQuery += "A_CameraNumber,";
            sqlQuery += "A_AreaName,";
            sqlQuery += "A_ObjectType,";
            sqlQuery += "A_AlarmType,";
            sqlQuery += "SetupTime,";
            sqlQuery += "SetupDate";
            sqlQuery += ")";
            sqlQuery += "VALUES";
            sqlQuery += "(";
            // Channel_No goes in unquoted as a number; the other five values become quoted text
            // literals.
            sqlQuery += String.Format("{0}, '{1}', '{2}', '{3}', '{4}', '{5}'",
                                Channel_No,
            Area_Name.Replace("'","''"),
                                EscapeSql(Object_Type),
                                EscapeSql(Alarm_Type),
                                EscapeSql(Happen_Time),
                                EscapeSql(Happen_Date));
            sqlQuery += ")";

            // cmd is replaced on each insert. On a closed connection ExecuteNonQuery throws, the
            // empty catch takes it, and the method simply returns.
            cmd = new OleDbCommand(sqlQuery, conn);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Same as the alarm insert but targets CountingSetup, with five columns and no alarm type.
        /// </summary>
        public void AddnewRecordCountingSetup()
        {
            if (Area_Name == string.Empty)
                return;

            string sqlQuery;

            sqlQuery = @"INSERT INTO [CountingSetup]";
            sqlQuery += "(";
            sqlQuery += "C_CameraNumber,";
            sqlQuery += "C_AreaName,";
            sqlQuery += "C_ObjectType,";
            sqlQuery += "C_SetupTime,";
            sqlQuery += "C_SetupDate";
            sqlQuery += ")";
            sqlQuery += "VALUES";
            sqlQuery += "(";
            sqlQuery += String.Format("{0}, '{1}', '{2}', '{3}', '{4}'",
                                Channel_No,
                                Area_Name.Replace("'", "''"),
                                EscapeSql(Object_Type),
                                EscapeSql(Happen_Time),
                                EscapeSql(Happen_Date));
            sqlQuery += ")";

            cmd = new OleDbCommand(sqlQuery, conn);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Same effect as the ObjectType setter; lets a caller change only the object type between
        /// inserts.
        /// </summary>
        public void SetObjectType(string objType)
        {
            Object_Type = objType;
        }
        public string CurrentDirectory
        {
            get { return currentDirectory; }
            set { currentDirectory = value; }
        }
        public Int32 ChannelNumber
        {
            get { return Channel_No; }
            set { Channel_No = value; }
        }
        public string AreaName
        {
            get { return Area_Name; }
            set { Area_Name = value; }
        }
        public string ObjectType
        {
            get { return Object_Type; }
            set { Object_Type = value; }
        }
        public string AlarmType
        {
            get { return Alarm_Type; }
            set { Alarm_Type = value; }
        }
        public string HappenTime
        {
            get { return Happen_Time; }
            set { Happen_Time = value; }
        }
        public string HappenDate
        {
            get { return Happen_Date; }
            set { Happen_Date = value; }
        }
        public string PACID
        {
            get { return PACId; }
            set { PACId = value; }
        }
        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        public string EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }
        public string StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }
        public string EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }
        public int InternalCameraNo
        {
            get { return internalCameraNo; }
            set { internalCameraNo = value; }
        }
        public int FunctionChoice
        {
            get { return functionChoice; }
            set { functionChoice = value; }
        }
        public Int32 PassCount
        {
            get { return Pass_Count; }
            set { Pass_Count = value; }
        }
    }
}
