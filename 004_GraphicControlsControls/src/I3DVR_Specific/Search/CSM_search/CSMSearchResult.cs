/*
 * A Windows Forms user control that lists search results (begin time, end time, filter label) in a
 * sortable list view, under a strip of two time pickers and a filter combo box. Callers on any
 * thread use Add, Clear, FinishAddItems and DisableEnableResultListView; each wraps an action code
 * in ThreadCSMResultEventArgs and routes it to SetCSMResult, through Invoke when off the UI
 * thread. Accepted items are stored in arrayListCSM, and the visible rows are rebuilt from that
 * list whenever the filter or either time changes. The expected order is Clear, one or more Add
 * batches, then FinishAddItems, which is what actually fills the list view.
 */
#define INTELLIGENT

#define USE_CUSTOM_CONTROLS

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Globalization;
/*
 * custom controls
 */
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.Misc;

// interface
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

// utils
using GraphicControls.Utils;
using Resources;

// for ENV_CONSTS
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search
{
	/// <summary>
	/// The nested Designer removes TimeZone from the designer's property list.
	/// </summary>
	[Designer(typeof(CSMSearchResult.Designer))]  
	public class CSMSearchResult : ParentUserControl, GlobalizationInterface
	{
		/*
		 * for threading
		 */
		private ThreadCSMResultEventDelegate		SetCSMResultDelegate;

		/// <summary>
		/// Raised when a row is selected, with the row's index in the visible list and its item.
		/// </summary>
		public event SelectedCSMResultChangedEventHandler OnSelectedCSMResultChangedEventHandler;

		/// <summary>
		/// Index of the filter last applied by the rebuild; comboBoxFilter_TextChanged uses it to
		/// restore the combo text.
		/// </summary>
		private int selectedFilterIndex;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox comboBoxFilter;
		private GraphicControls.Controls.Misc.DateTimePicker timeEnd;
		private GraphicControls.Controls.Misc.DateTimePicker timeBegin;
		private System.Windows.Forms.ColumnHeader columnHeaderBeginTime;
		private System.Windows.Forms.ColumnHeader columnHeaderEndTime;
		private System.Windows.Forms.ColumnHeader columnHeaderFilter;
		private GraphicControls.Controls.Misc.ListView listViewResults;
		private System.Windows.Forms.ColumnHeader columnHeaderSign;
		private GraphicControls.Controls.Misc.ListViewExtendedSorter listViewExSort;
		private System.ComponentModel.IContainer components;

		#region Globalization users interface implement
		/// <summary>
		/// Starts as the invariant culture until CurrentUICulture is set; it is also pushed into
		/// each item as it is added.
		/// </summary>
		private System.Globalization.CultureInfo
			cultureInfo = CultureInfo.InvariantCulture;

		readonly private System.Reflection.Assembly	resourceAssembly = Resources.ResourcesInterface.Assembly;
		readonly private string graphicResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
		readonly private string stringResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";

		[Browsable(false)]
		public CultureInfo CurrentUICulture 
		{
			get { return cultureInfo; }
			set
			{	// is differential
				// Cultures are compared by name, so assigning an equal culture skips the resource
				// reload; value must be non-null because its Name is read.
				if (0 != String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture))
				{
					cultureInfo = value;	// is changed, so set

					ApplyCurrentUICulture();
				}
			} // set
		}

		/// <summary>
		/// Static, so every instance shares one time zone and the setter changes it for all of
		/// them.
		/// </summary>
		static internal TimeZoneExtended timeZone = new GraphicControls.Controls.Misc.TimeZoneExtended();
		public TimeZoneExtended TimeZone
		{
			get { return timeZone; }
			set { timeZone = value; }
		}
		#endregion

		/// <summary>
		/// Holds every accepted item, whatever the current filter; the list view only shows a
		/// filtered copy.
		/// </summary>
		private ArrayList		arrayListCSM = new ArrayList();

		public CSMSearchResult()
		{
			InitializeComponent();

			// One comparer per column index as the sorter uses them: the first slot has none, the
			// next two compare date-times and the last compares text.
			listViewExSort.Comparer = new IListViewComparer[] 
							{
								null, 
								new DateTimeComparer(), 
								new DateTimeComparer(), 
								new TextComparer()};

			// Created once here; every public entry point passes this delegate to Invoke to reach
			// SetCSMResult on the UI thread.
			SetCSMResultDelegate = new ThreadCSMResultEventDelegate(SetCSMResult);
		}
		public bool CSMResultListView
		{
			get { return listViewResults.Enabled; }
		}

		public void ApplyCurrentUICulture()
		{
			columnHeaderBeginTime.Text
				= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "listViewColumnBeginTime", CurrentUICulture);      
			columnHeaderEndTime.Text
				= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "listViewColumnEndTime", CurrentUICulture);      
			columnHeaderFilter.Text
				= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "listViewColumnFilter", CurrentUICulture);      
		}
		/// <summary>
		/// Runs on the UI thread and carries out one action code; each branch pairs BeginUpdate
		/// with EndUpdate.
		/// </summary>
		private void SetCSMResult(Object sender, ThreadCSMResultEventArgs e)
		{
			switch (e.action)
			{
				case CSM_RESULT_ACTION.ADD_ITEMS:
					listViewResults.BeginUpdate();
					if (e.csmListViewItems.Length > 0)
					{
						// The first item's search type decides how the whole batch is handled.
						if (e.csmListViewItems[0].SensorMotion.SearchType == RECORD_TYPE.SENSOR)
						{
							bool	addOk = true;
							CSMListViewItem itemExist = null;
							// for sensor, check latest added start/end/sensorMotionId
							foreach (CSMListViewItem item in e.csmListViewItems)
							{
								addOk = true;

								// search for
								for (int i=0; i<arrayListCSM.Count; i++)
								{
									itemExist = (CSMListViewItem)arrayListCSM[i];
									// A duplicate has the same begin, end and sensor-motion id;
									// because Add appends as it goes, repeats within the same
									// batch are also dropped.
									if ( item.BeginTime == itemExist.BeginTime &&
										item.EndTime == itemExist.EndTime &&
										item.SensorMotion.SensorMotionId == itemExist.SensorMotion.SensorMotionId )
									{
										// found
										addOk = false;
										break;
									}
						
								} // for

								if (addOk)
								{
									// add
									Add(item);
								}

							} // foreach

							listViewResults.EndUpdate();
						}
						else
						{	// channel, is ok to add
							// Channel items are appended without a duplicate check.
							foreach (CSMListViewItem item in e.csmListViewItems)
							{
								Add(item);
							}

							listViewResults.EndUpdate();
						}
					}
					else
					{
						listViewResults.EndUpdate();
					}
					break;
				case CSM_RESULT_ACTION.CLEAR_ALL_ITEMS:
					arrayListCSM.Clear();
					listViewResults.BeginUpdate();
					listViewResults.Items.Clear();
					listViewResults.EndUpdate();

					// combobox
					comboBoxFilter.BeginUpdate();
					comboBoxFilter.Items.Clear();
					comboBoxFilter.Text = "None";
					comboBoxFilter.Enabled = false;
					comboBoxFilter.EndUpdate();
					// Resets the window to the whole day: 86399 seconds is 24 × 3600 − 1, so the
					// end is 23:59:59.
					timeBegin.Value		= ENV_CONSTS.UTC_START_DATE;
					timeBegin.Enabled	= false;
					timeEnd.Value		= ENV_CONSTS.UTC_START_DATE.AddSeconds(86399);
					timeEnd.Enabled		= false;
					break;
				case CSM_RESULT_ACTION.FINISH_ADD_ITEMS:
					// Rebuilds the visible rows from arrayListCSM with the current filter and
					// times.
					comboBoxFilter_SelectedIndexChanged(this, EventArgs.Empty);
					break;
				case CSM_RESULT_ACTION.DISABLE:
					// Toggles, so two DISABLE actions restore the previous state.
					listViewResults.Enabled = !listViewResults.Enabled;
					break;
			} // switch
		} // SetCSMResult()
		public void Add(CSMListViewItem[] _csmListViewItems)
		{
			if (this.InvokeRequired)
			{
				if (SetCSMResultDelegate != null)
				{
					// Invoke blocks the calling thread until the UI thread has added the batch.
					this.Invoke(SetCSMResultDelegate, 
								new Object[] 
								{
									this, 
									new ThreadCSMResultEventArgs(CSM_RESULT_ACTION.ADD_ITEMS, _csmListViewItems)
								});
				}
			}
			else
			{
				SetCSMResult(this, new ThreadCSMResultEventArgs(CSM_RESULT_ACTION.ADD_ITEMS, _csmListViewItems));
			}
		} // Add()
		public void DisableEnableResultListView()
		{
			if (this.InvokeRequired)
			{
				if (SetCSMResultDelegate != null)
				{
					this.Invoke(SetCSMResultDelegate, 
								new Object[] 
					{
						this, 
						new ThreadCSMResultEventArgs(CSM_RESULT_ACTION.DISABLE, null)
					});
				}
			}
			else
			{
				SetCSMResult(this, new ThreadCSMResultEventArgs(CSM_RESULT_ACTION.DISABLE, null));
			}
		}
		private System.Threading.Thread		m_thread;
		private System.Threading.ThreadStart		m_threadStart;

		/// <summary>
		/// Runs on its own thread and blocks there, not in the caller, until the UI thread finishes
		/// the rebuild.
		/// </summary>
		private void	ThreadProc()
		{
			this.Invoke(SetCSMResultDelegate, 
						new Object[] 
			{
				this, 
				new ThreadCSMResultEventArgs(CSM_RESULT_ACTION.FINISH_ADD_ITEMS, null)
			});
		}
		public void FinishAddItems()
		{
			if (this.InvokeRequired)
			{
				if (SetCSMResultDelegate != null)
				{
					// Off the UI thread, a new STA thread is started for each call, so the caller
					// returns without waiting for the rebuild; m_thread keeps only the latest one.
					m_threadStart = new System.Threading.ThreadStart(this.ThreadProc);
					m_thread = new System.Threading.Thread(m_threadStart);
					m_thread.Name = "Adding_CSMResult_Thread";

					m_thread.SetApartmentState(System.Threading.ApartmentState.STA);
					m_thread.Start();
				}
			}
			else
			{
				SetCSMResult(this, new ThreadCSMResultEventArgs(CSM_RESULT_ACTION.FINISH_ADD_ITEMS, null));
			}
		}
		public void Clear()
		{
			if (this.InvokeRequired)
			{
				if (SetCSMResultDelegate != null)
				{
					this.Invoke(SetCSMResultDelegate, 
								new Object[] 
								{
									this, 
									new ThreadCSMResultEventArgs(CSM_RESULT_ACTION.CLEAR_ALL_ITEMS, null)
								});
				}
			}
			else
			{
				SetCSMResult(this, new ThreadCSMResultEventArgs(CSM_RESULT_ACTION.CLEAR_ALL_ITEMS, null));
			}
		}
		private void Add(CSMListViewItem _csmListViewItem)
		{
			// The item takes the control's culture and the begin picker's format at the time it is
			// added.
			_csmListViewItem.CurrentUICulture = cultureInfo;
			_csmListViewItem.TimeFormat       = timeBegin.CustomFormat;

			arrayListCSM.Add(_csmListViewItem);

			if (comboBoxFilter.Items.Count == 0)
			{	// first
				comboBoxFilter.Enabled = true;
				// The handler is detached while "All" is added and shown, so seeding the combo
				// does not start a rebuild.
				comboBoxFilter.SelectedIndexChanged -= new System.EventHandler(this.comboBoxFilter_SelectedIndexChanged);
				comboBoxFilter.Items.Add("All");
				comboBoxFilter.Text = "All";
				comboBoxFilter.SelectedIndexChanged += new System.EventHandler(this.comboBoxFilter_SelectedIndexChanged);
				timeBegin.Enabled  = true;
				timeEnd.Enabled    = true;
			}

			bool isAdded = false;
			// The label is the channel's text in BY_CHANNEL mode and the sensor-motion's text
			// otherwise; a label already present is not added again.
			for (int i=0; i<comboBoxFilter.Items.Count; i++)
			{	// compare
				if (comboBoxFilter.Items[i].ToString() == 
					((SEARCH_MODE.BY_CHANNEL == _csmListViewItem.Mode) ? _csmListViewItem.Channel.ToString() 
					: _csmListViewItem.SensorMotion.ToString()))
				{	// equal
					isAdded = true;
					break;
				}
			} // for

			if (!isAdded)
			{	// is not equal
				if (SEARCH_MODE.BY_CHANNEL == _csmListViewItem.Mode)
				{	// channel
					// The object itself is stored and the combo shows its ToString, which is the
					// same text that was compared above.
					comboBoxFilter.Items.Add(_csmListViewItem.Channel);
				}
				else
				{
					comboBoxFilter.Items.Add(_csmListViewItem.SensorMotion);
				}
			}
		}

		/// <summary>
		/// Updates both pickers and every stored item, including items hidden by the filter.
		/// </summary>
		public void SetClockDisplayFormat(string _timeFormat)
		{
			timeBegin.CustomFormat = _timeFormat;
			timeEnd.CustomFormat = _timeFormat;

			foreach (CSMListViewItem item in arrayListCSM)
			{
				item.TimeFormat = _timeFormat;
			}
		}

		private void graphicListViewResults_OnSelectedIndexChangedEventHandler(Object Sender, SelectedIndexChangedEventArgs e)
		{
			if (OnSelectedCSMResultChangedEventHandler != null)
			{
				// e.Index counts rows in the filtered list view, not positions in arrayListCSM.
				OnSelectedCSMResultChangedEventHandler(this, 
					new SelectedCSMResultChangedEventArgs(e.Index, (CSMListViewItem)listViewResults.Items[e.Index]));
			}
		}

		private void comboBoxFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// With no filter entries there is nothing to rebuild, and the current rows are
				// left as they are.
				if (0 == comboBoxFilter.Items.Count)
				{
					return;
				}
				selectedFilterIndex = comboBoxFilter.SelectedIndex;

				/*
				 * adding! not insert b/c interacting with dataDBAccess
				 */
				listViewResults.BeginUpdate();
				listViewResults.Items.Clear();

				string strFilter = comboBoxFilter.Items[selectedFilterIndex].ToString();
				/*
				 * initialize basic sort
				 */
				listViewResults.ListViewItemSorter = null;

				if (0 == String.Compare("All", strFilter, false, CultureInfo.InvariantCulture))
				{
					foreach (CSMListViewItem item in arrayListCSM)
					{
						// Only time of day is compared and dates are ignored: with 08:00–17:00
						// set, an item from 07:59 to 09:00 is dropped, while one from 08:00 to
						// 17:00 is kept.
						if (item.BeginTime.TimeOfDay >= timeBegin.Value.TimeOfDay)
						{
							if (item.EndTime.TimeOfDay <= timeEnd.Value.TimeOfDay)
							{
								listViewResults.Items.Add(item);
							}
						}
					} // foreach
				}
				else
				{
					foreach (CSMListViewItem item in arrayListCSM)
					{
						if (item.BeginTime.TimeOfDay >= timeBegin.Value.TimeOfDay)
						{
							// Sub-item 2 holds the filter column text; it must match the chosen
							// label exactly, case included.
							if (item.EndTime.TimeOfDay <= timeEnd.Value.TimeOfDay && 
								0 == String.Compare(item.SubItems[2].Text,
													strFilter,
													false,
													CultureInfo.InvariantCulture) )
							{
								listViewResults.Items.Add(item);
							}
						}
					} // foreach
				}

				/*
				 * reset ListViewItemSorter
				 */
				listViewExSort.ListView = listViewResults;
				// With no column chosen yet, rows are sorted ascending by the first column.
				if (listViewExSort.SortColumn == -1)
				{	// 정렬 되지 않는 경우-순차대로 쌓임
					listViewExSort.SortColumn = 0;
					listViewExSort.Sorting = SortOrder.Ascending;
				}
				listViewResults.Sort();
			}
			catch (Exception exc)
			{
				// Errors are shown in a message box; the single-row selection and EndUpdate below
				// still run.
				System.Windows.Forms.MessageBox.Show("Adding indexSearch result error: " + exc.Message);
			}
			// When exactly one row matches, it is selected and the list takes focus, which can
			// raise the selection event.
			if (listViewResults.Items.Count == 1)
			{	// select the only item
				listViewResults.Items[0].Selected = true;
				listViewResults.Select();
			}
			listViewResults.EndUpdate();
		} // comboBoxFilter_SelectedIndexChanged()

		private void comboBoxFilter_TextChanged(object sender, System.EventArgs e)
		{
			// 콤보박스 리스트에 없는것이 입력될 경우 Text값을 리스트에 있는 값으로 변경
			bool	result = false;
			// Matching is exact and case-sensitive against each entry's ToString.
			for (int i=0; i<comboBoxFilter.Items.Count; i++)
			{	// compare
				if (comboBoxFilter.Text == comboBoxFilter.Items[i].ToString())
				{	// equal
					result = true;
					break;
				}
			} // for

			if (!result && comboBoxFilter.Items.Count > 0)
			{	// is not equal
				// The text reverts to the filter last applied, not to the first entry.
				comboBoxFilter.Text = comboBoxFilter.Items[selectedFilterIndex].ToString();
			}
		} // comboBoxFilter_TextChanged()
		/// <summary>
		/// Both pickers share this handler; any time change rebuilds the rows with the current
		/// filter.
		/// </summary>
		private void timeBeginEnd_ValueChanged(object sender, System.EventArgs e)
		{
			comboBoxFilter_SelectedIndexChanged(this, EventArgs.Empty);
		}
		private void graphicListViewResults_OnColumnWidthChangedEventHandler(object Sender, GraphicControls.Controls.Misc.ColumnWidthChangedEventArgs e)
		{
			// Lines up the strip above the columns with a 1-pixel gap: with column widths 87 and
			// 88, timeEnd starts at 88 and the combo at 88 + 88 + 1 = 177.
			timeBegin.Width   = listViewResults.Columns[0].Width;
			timeEnd.Left      = timeBegin.Width + 1;
			timeEnd.Width     = listViewResults.Columns[1].Width;
			comboBoxFilter.Left = timeEnd.Left + timeEnd.Width + 1;
			comboBoxFilter.Width = listViewResults.Columns[2].Width;
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					// The container also holds listViewExSort, which was created with it.
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.comboBoxFilter = new System.Windows.Forms.ComboBox();
			this.timeEnd = new GraphicControls.Controls.Misc.DateTimePicker();
			this.timeBegin = new GraphicControls.Controls.Misc.DateTimePicker();
			this.listViewResults = new GraphicControls.Controls.Misc.ListView();
			this.columnHeaderSign = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderBeginTime = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderEndTime = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFilter = new System.Windows.Forms.ColumnHeader();
			this.listViewExSort = new GraphicControls.Controls.Misc.ListViewExtendedSorter(this.components);
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.comboBoxFilter);
			this.panel1.Controls.Add(this.timeEnd);
			this.panel1.Controls.Add(this.timeBegin);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(264, 20);
			this.panel1.TabIndex = 4;
			// 
			// comboBoxFilter
			// 
			this.comboBoxFilter.Enabled = false;
			this.comboBoxFilter.Location = new System.Drawing.Point(176, 0);
			this.comboBoxFilter.MaxDropDownItems = 16;
			this.comboBoxFilter.Name = "comboBoxFilter";
			this.comboBoxFilter.Size = new System.Drawing.Size(88, 21);
			this.comboBoxFilter.Sorted = true;
			this.comboBoxFilter.TabIndex = 5;
			this.comboBoxFilter.Text = "None";
			this.comboBoxFilter.TextChanged += new System.EventHandler(this.comboBoxFilter_TextChanged);
			this.comboBoxFilter.SelectedIndexChanged += new System.EventHandler(this.comboBoxFilter_SelectedIndexChanged);
			// 
			// timeEnd
			// 
			this.timeEnd.Enabled = false;
			this.timeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.timeEnd.Location = new System.Drawing.Point(88, 0);
			this.timeEnd.Name = "timeEnd";
			this.timeEnd.ShowUpDown = true;
			this.timeEnd.Size = new System.Drawing.Size(88, 20);
			this.timeEnd.TabIndex = 4;
			this.timeEnd.Value = new System.DateTime(2003, 8, 25, 23, 59, 59, 0);
			this.timeEnd.ValueChanged += new System.EventHandler(this.timeBeginEnd_ValueChanged);
			// 
			// timeBegin
			// 
			this.timeBegin.Enabled = false;
			this.timeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.timeBegin.Location = new System.Drawing.Point(0, 0);
			this.timeBegin.Name = "timeBegin";
			this.timeBegin.ShowUpDown = true;
			this.timeBegin.Size = new System.Drawing.Size(88, 20);
			this.timeBegin.TabIndex = 3;
			this.timeBegin.Value = new System.DateTime(2003, 8, 25, 0, 0, 0, 0);
			this.timeBegin.ValueChanged += new System.EventHandler(this.timeBeginEnd_ValueChanged);
			// 
			// listViewResults
			// 
			this.listViewResults.AutosizeLastColumn = true;
			this.listViewResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listViewResults.Columns.AddRange(
				new System.Windows.Forms.ColumnHeader[]
				{
					this.columnHeaderBeginTime,
					this.columnHeaderEndTime,
					this.columnHeaderFilter
				});
			this.listViewResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewResults.FullRowSelect = true;
			this.listViewResults.HideSelection = false;
			this.listViewResults.Location = new System.Drawing.Point(0, 20);
			this.listViewResults.MultiSelect = false;
			this.listViewResults.Name = "listViewResults";
			this.listViewResults.Size = new System.Drawing.Size(264, 280);
			this.listViewResults.SymbolImageSize = new System.Drawing.Size(0, 0);
			this.listViewResults.TabIndex = 5;
			this.listViewResults.View = System.Windows.Forms.View.Details;
			this.listViewResults.OnSelectedIndexChangedEventHandler += new GraphicControls.Controls.Misc.SelectedIndexChangedEventHandler(this.graphicListViewResults_OnSelectedIndexChangedEventHandler);
			this.listViewResults.OnColumnWidthChangedEventHandler += new GraphicControls.Controls.Misc.ColumnWidthChangedEventHandler(this.graphicListViewResults_OnColumnWidthChangedEventHandler);
			// 
			// columnHeaderSign
			// 
			this.columnHeaderSign.Width = 0;
			// 
			// columnHeaderBeginTime
			// 
			this.columnHeaderBeginTime.Text = "Begin Time";
			this.columnHeaderBeginTime.Width = 87;
			// 
			// columnHeaderEndTime
			// 
			this.columnHeaderEndTime.Text = "End Time";
			this.columnHeaderEndTime.Width = 88;
			// 
			// columnHeaderFilter
			// 
			this.columnHeaderFilter.Text = "Filter";
			this.columnHeaderFilter.Width = 89;
			// 
			// listViewExSort
			// 
			this.listViewExSort.Comparer = null;
			this.listViewExSort.ListView = this.listViewResults;
			this.listViewExSort.ShadeColor = System.Drawing.Color.WhiteSmoke;
			// 
			// CSMSearchResult
			// 
			this.Controls.Add(this.listViewResults);
			this.Controls.Add(this.panel1);
			this.Name = "CSMSearchResult";
			this.Size = new System.Drawing.Size(264, 300);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		// class
		internal class Designer: ControlDesigner
		{
			protected override void PostFilterProperties(IDictionary properties)
			{
				// Removed before the base call, so TimeZone never shows in the designer.
				properties.Remove("TimeZone");
				base.PostFilterProperties(properties);
			}
		}
	} // class
} // namespace
