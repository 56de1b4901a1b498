using System;
using System.Linq;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Log_View;
using GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search;
using RECORD_TYPE = GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.RECORD_TYPE;

namespace ClientInterface
{
	partial class Interop
	{
		// -----------------------------------------------------------------------
		/// <summary>
		/// The replies of search, playback and PTZ that are neither a main-form action nor a
		/// setup page's settings: each goes to the control it updates.
		/// </summary>
		private static void SearchReply(
			CS_MSG			_message,
			object			_param,
			CS_RETURN_VALUE	_extra )
		{
			switch (_message)
			{
				case CS_MSG.CS_SEARCH_RESPONSE_TIME_INTERVAL:
				case CS_MSG.CS_SEARCH_RESPONSE_TIME_INTERVAL_UPDATE:
					mainForm.SetRecordIntervalsMT( (CSAllDayInterval) _param );
					break;

				case CS_MSG.CS_RESPONSE_LIVE_TO_SEARCH:
					// A live view switched to instant playback: its recorded minutes go to its
					// instant timeline.
					CSAllDayInterval recorded = (CSAllDayInterval) _param;
					mainForm.Invoke( (System.Windows.Forms.MethodInvoker) delegate
					{
						for (int view = 0; view < recorded.di.Length; view++)
							if ((recorded.channel_mask & (1UL << view)) != 0)
								foreach (CSTimeInterval t in recorded.di[view].ti)
									mainForm.displayLive.SetInstantSearchRecordIntervalType( view, t.begin, t.end, t.type, true );
					} );
					break;

				case CS_MSG.CS_SEARCH_RESPONSE_DAY_LIST:
					// The calendar marks the recorder's days anew: those of the recorded times
					// (UTC seconds) in the list.
					mainForm.calendar.CleanRecordedDates();
					mainForm.calendar.AddRecordedDateList( (System.Collections.ArrayList) _param );
					break;

				case CS_MSG.CS_SEARCH_RESPONSE_PLAY_FW:
					mainForm.SetMainFormMT( new ThreadMainFormEventArgs( MAIN_FORM_ACTION.UPDATE_SEARCH_STATE, SEARCH_STATE.SEARCH_STATE_FW ) );
					break;

				case CS_MSG.CS_SEARCH_RESPONSE_PLAY_BW:
					mainForm.SetMainFormMT( new ThreadMainFormEventArgs( MAIN_FORM_ACTION.UPDATE_SEARCH_STATE, SEARCH_STATE.SEARCH_STATE_BW ) );
					break;

				case CS_MSG.CS_SEARCH_RESPONSE_ALL_SENSOR_MOTION:
				case CS_MSG.CS_SEARCH_RESPONSE_SENSOR_LIST:
					// The index search's choices: the cameras with events that day, a sensor (the
					// camera's number) for each with sensor events, the motion (the camera's number,
					// as a search names it) of each with motion.
					CSAllDayInterval found = (CSAllDayInterval) _param;
					System.Collections.ArrayList channels = new System.Collections.ArrayList(), sensors = new System.Collections.ArrayList(), motions = new System.Collections.ArrayList();
					// Only the sensors and motions the panel does not offer yet: adding rebuilds the
					// band's list, which drops its ticks unseen (a tick made before a late answer was
					// then left out of the next tick's search).
					ServerSensorsMotions offered = (ServerSensorsMotions) ServersSensorsMotionsList.ServerItems[0];
					for (int ch = 0; ch < found.di.Length; ch++)
					{
						if ((found.channel_mask & (1UL << ch)) == 0 || found.di[ch] == null || found.di[ch].ti.Length == 0)
							continue;
						channels.Add( new ChannelItem( ch, RECORD_TYPE.ALL ) );
						if (Array.Exists( found.di[ch].ti, t => (t.type & (int) RECORD_TYPE.SENSOR) != 0 ) && !offered.SensorItems.Cast<SensorMotionItem>().Any( s => s.ChannelId == ch ))
							sensors.Add( new SensorMotionItem( ch, ch, RECORD_TYPE.SENSOR, false ) );
						if (Array.Exists( found.di[ch].ti, t => (t.type & (int) RECORD_TYPE.MOTION) != 0 ) && !offered.MotionItems.Cast<SensorMotionItem>().Any( m => m.ChannelId == ch ))
							motions.Add( new SensorMotionItem( ch, ch, RECORD_TYPE.MOTION, true ) );
					}
					if (sensors.Count > 0)
						mainForm.csmSearch.AddSensorsToServer( (SensorMotionItem[]) sensors.ToArray( typeof(SensorMotionItem) ) );
					if (motions.Count > 0)
						mainForm.csmSearch.AddMotionsToServer( (SensorMotionItem[]) motions.ToArray( typeof(SensorMotionItem) ) );
					mainForm.csmSearch.AddChannels( (ChannelItem[]) channels.ToArray( typeof(ChannelItem) ) );
					break;

				case CS_MSG.CS_SEARCH_RESPONSE_SENSOR_TIME_INTERVAL:
					// The index search's results: each event of the day, by its sensor or motion. A
					// search carries all that is checked, so its results take the place of those before.
					CSAllDayInterval result = (CSAllDayInterval) _param;
					System.Collections.ArrayList items = new System.Collections.ArrayList(), cameras = new System.Collections.ArrayList();
					for (int ch = 0; ch < result.di.Length; ch++)
					{
						if ((result.channel_mask & (1UL << ch)) == 0 || result.di[ch] == null)
							continue;
						if (result.di[ch].ti.Length > 0)
							cameras.Add( new ChannelItem( ch, RECORD_TYPE.ALL ) );
						// The camera's sensor and its motion, each one item shared by its rows: an item
						// loads its labels from the resources (a reply took seconds on a loaded machine).
						SensorMotionItem[] labelled = new SensorMotionItem[2];
						foreach (CSTimeInterval t in result.di[ch].ti)
						{
							int sensor = (t.type & (int) RECORD_TYPE.SENSOR) != 0 ? 1 : 0;
							// The item has its labels ("Motion", "Channel") before the row reads its text.
							if (labelled[sensor] == null)
							{
								labelled[sensor] = new SensorMotionItem( ch, ch, sensor == 1 ? RECORD_TYPE.SENSOR : RECORD_TYPE.MOTION, true );
								labelled[sensor].CurrentUICulture = mainForm.csmSearchResult.CurrentUICulture;
							}
							items.Add( new CSMListViewItem( t.begin, t.end, labelled[sensor], GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.SEARCH_MODE.BY_SENSOR_MOTION, mainForm.csmSearchResult.CurrentUICulture ) );
						}
					}
					mainForm.csmSearchResult.Clear();
					mainForm.csmSearchResult.Add( (CSMListViewItem[]) items.ToArray( typeof(CSMListViewItem) ) );
					mainForm.csmSearchResult.FinishAddItems();
					// A search by sensors and motions alone (mode 1): the cameras it found events on.
					if (result.mode == 1)
						mainForm.csmSearch.AddChannels( (ChannelItem[]) cameras.ToArray( typeof(ChannelItem) ) );
					break;

				case CS_MSG.CS_SMARTSEARCH_RESPONSE_START:
					mainForm.smartSearch.ResponseStartSmartSearchMT( _extra == CS_RETURN_VALUE.SUCCESS );
					break;

				case CS_MSG.CS_SMARTSEARCH_SEARCHED_DATA:
					// An object found: its camera, time and picture (read before the reply returns).
					CSImageDataInfo image = (CSImageDataInfo) _param;
					unsafe
					{
						mainForm.smartSearch.SearchedImageSetting = new GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SearchedImageDataParam( image.chID, image.index, image.time, (int) image.pImage );
					}
					break;

				case CS_MSG.CS_SMARTSEARCH_PRO_STATE:
					mainForm.smartSearch.SetSmartSearchPro( ((CSSmartSearchPro) _param).time );
					break;

				case CS_MSG.CS_SMARTSEARCH_FINISH:
					mainForm.smartSearch.SetSmartSearchState( GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SMART_SEARCH_STATE.FINISHED );
					// The search's start took the search controls' input away: it comes back.
					mainForm.ChageToSmartSearch( true );
					break;

				case CS_MSG.CS_RESPONSE_GET_ALL_BOOKMARKS:
					mainForm.bookMarkForm.OnGetAllBookmarks( (CSAllBookmarksInfo) _param );
					break;

				case CS_MSG.CS_RESPONSE_CHECK_DUMP_DATA_PRESENCE:
					// The bookmark plays when any of its views has video then.
					mainForm.bookMarkForm.OnGetBookmarkMatchesExistData( ((CSDumpDataSession) _param).channelMask != 0 );
					break;

				case CS_MSG.CS_RESPONSE_STORAGE_USAGE:
					// The status bar's bar: the recorder's storage size and what is free of it (MB).
					CSStorageUsage usage = (CSStorageUsage) _param;
					mainForm.storageUsage.SetProgress( usage.total_size, usage.free_size );
					break;

				case CS_MSG.CS_LOG_RESPONSE_GET_TREE:
					// The log page's tree: the recorder's log days under their years and months.
					CSLogYearFileListAll tree = (CSLogYearFileListAll) _param;
					LogTreeNode[] years = new LogTreeNode[tree.yearFileList.Length];
					for (int y = 0; y < years.Length; y++)
					{
						years[y] = new LogTreeNode( LOG_NODE_TYPE.YEAR, tree.yearFileList[y].year );
						foreach (CSLogMonthFileList month in tree.yearFileList[y].monthFileList)
						{
							LogTreeNode monthNode = new LogTreeNode( LOG_NODE_TYPE.MONTH, years[y].Year, month.month );
							foreach (CSLogDayFile day in month.dayFile)
							{
								monthNode.Nodes.Add( new LogTreeNode( LOG_NODE_TYPE.DAY, years[y].Year, month.month, day.day, StringUtils.CopySbyteArrayToString( day.filename ) ) );
								// The multi-log search picks its days from these names, oldest first.
								mainForm.OnSetUpdateSearchMultiLogList( StringUtils.CopySbyteArrayToString( day.filename ) );
							}
							years[y].Nodes.Add( monthNode );
						}
					}
					mainForm.logView.ClearLogTree();
					mainForm.logView.AddLogViewTreeNodes( years );
					mainForm.EnableInputMT();
					break;

				case CS_MSG.CS_LOG_RESPONSE_GET_CONTENT:
				case CS_MSG.CS_LOG_RESPONSE_GET_MULTI_CONTENT:
					// The log page's list: the entries of the day picked in its tree, or of the
					// days a multi-log search picked (listed with their dates).
					CSLogUserAccessAll log = (CSLogUserAccessAll) _param;
					mainForm.logView.OnSetMultiLogView( _message == CS_MSG.CS_LOG_RESPONSE_GET_MULTI_CONTENT );
					DayLogListViewItem[] entries = new DayLogListViewItem[log.logUserAccess.Length];
					for (int i = 0; i < entries.Length; i++)
					{
						CSLogUserAccess entry = log.logUserAccess[i];
						entries[i] = new DayLogListViewItem( StringUtils.CopySbyteArrayToString( entry.user_name ), StringUtils.CopySbyteArrayToString( entry.address ),
							new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc ).AddSeconds( entry.time ).ToLocalTime(), StringUtils.CopySbyteArrayToString( entry.operation ),
							entry.ope_extra, StringUtils.CopySbyteArrayToString( entry.opeStr_extra ), StringUtils.CopySbyteArrayToString( entry.description ) );
					}
					mainForm.logView.ClearDayLogList();
					mainForm.logView.AddDayLogListViewItems( entries );
					mainForm.EnableInputMT();
					break;

				case CS_MSG.CS_PTZCTRL_RESPONSE_STARTPTZ:
					// A refused start (nExtra below 0) lets the view go at once.
					mainForm.ResponseStartPTZ( (CSPTZ_CommonMsg) _param );
					break;

				case CS_MSG.CS_PTZCTRL_RESPONSE_STOPPTZ:
					mainForm.ResponseStopPTZ( (CSPTZ_CommonMsg) _param );
					break;

				case CS_MSG.CS_PTZCTRL_UPDATE_HOLDER_VECTOR:
					mainForm.RequestUpdateHolderVector( (CSPTZ_CommonMsg) _param );
					break;

				case CS_MSG.CS_PTZCTRL_UPDATE_PANTILT_INDICATOR_STATE:
					// Which views of the recorder show a PTZ camera (entry i for view i).
					CSPTZ_IndicatorParams indicators = (CSPTZ_IndicatorParams) _param;
					for (int i = 0; i < indicators.bPanTiltSupport.Length; i++)
						mainForm.RequestUpdatePanTiltIndicatorState( StringUtils.CopySbyteArrayToString( indicators.server_name ), i, indicators.bPanTiltSupport[i], i == indicators.bPanTiltSupport.Length - 1 );
					break;

				default:
					break;
			}
		}
	}
}
