/*
 * Pairs an SQL statement with a database file name as a plain mutable record;
 * ThreadVisionCountDBProcessor dequeues these, replaces DBName with the current daily file path
 * and runs SQLQuery against it.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup
{
	/// <summary>
	/// Summary description for CSExecuteAccessDataVisionCountObject.
	/// </summary>
	public class CSExecuteAccessDataVisionCountObject
	{
		private string sqlQuery;
		private string dbName;
	
		public CSExecuteAccessDataVisionCountObject()
		{
		}

		public CSExecuteAccessDataVisionCountObject(string _sqlQuery, string _dbName)
		{
			sqlQuery = _sqlQuery;
			dbName = _dbName;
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
		
		public string DBName
		{
			get
			{
				return dbName;
			}
			set
			{
				dbName = value;
			}
		}
	}

}
