/*
 * Keeps one static list shared by the whole process, with one ServerSensorsMotions entry per
 * AddServer call and emptied by Clear; SensorMotionSearch reads ServerItems to fill its lists.
 */
using System.Collections;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search
{
	/// <summary>
	/// Summary description for ServersSensorsMotions.
	/// </summary>
	public class ServersSensorsMotionsList
	{
		public static ArrayList ServerItems = new ArrayList();

		public static void AddServer(string _server)
		{
			ServerItems.Add(new ServerSensorsMotions(_server));
		}

		public static void Clear()
		{
			ServerItems.Clear();
		}

	}
}
