/*
 * Shows a side panel with two lists: a daily summary of people and car counts, and a per-channel
 * tracking detail list. It also has a button that starts, or brings forward, an external mini
 * report program. Worker threads push data through public methods that use Invoke to run private
 * handlers on the UI thread. Those handlers keep per-channel data in two hashtables keyed by
 * zero-based channel number and redraw the lists. The enabled-channel lists must be set first,
 * because data for a channel whose hashtable entry is null is dropped. The small classes at the
 * end hold the greet time, pickup time and delay for each tracked object.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using System.Diagnostics;
using System.IO;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup
{
	public class SideBar : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// These titles are the summary row text, and they are also used to tell which row sits at
		/// index 0 when the summary list holds only one row.
		/// </summary>
		private const string PeopleCountTitle="People Count";
		private const string CarCountTitle="Car Count";

		public delegate void SetEnabledChannelDelegate(object sender, System.Collections.ArrayList _vctEnabledChannel);
		public delegate void SetEnabledDriverThruChannelDelegate(object sender, System.Collections.ArrayList _vctEnabledChannel);

		/// <summary>
		/// Maps a zero-based channel number to its QtimeChanelInfor; the value is null for channels
		/// that are not enabled.
		/// </summary>
		private System.Collections.Hashtable m_AllDetailInfo;
		/// <summary>
		/// Drive-thru counterpart of m_AllDetailInfo, holding DriverThruChanelInfor values under
		/// the same zero-based channel keys.
		/// </summary>
		private System.Collections.Hashtable m_DriveThruInfo;
		/// <summary>
		/// Boxed zero-based channel numbers. Combo box item i shows the channel stored at position
		/// i. The setter handlers replace this reference with the caller's list rather than copying
		/// it.
		/// </summary>
		private System.Collections.ArrayList vctEnabledChannel = new System.Collections.ArrayList();
		private System.Collections.ArrayList vctEnabledDriveThruChannel = new System.Collections.ArrayList();

		private System.Windows.Forms.Label labelChan;
		private System.Windows.Forms.ComboBox comboBox_Chanel;
		private SideBarListView listView_detail;
		private System.Windows.Forms.Button buttonViewRegisterSumary;

		/// <summary>
		/// Delegate control for Visual control thread
		/// </summary>
		private ThreadTrackingViewItemEventDelegate SetupTrackingViewDelegate;
		/// <summary>
		/// Delegates created in the constructor, so the Invoke branches of the public update
		/// methods have a UI-thread target.
		/// </summary>
		private ThreadStatisticEventDelegate SetupStatisticViewDelegate;
		private ThreadDriveThruStatisticEventDelegate SetupDriveThruStatisticViewDelegate;
		
		/// <summary>
		/// Raised by the close button just before the control hides itself.
		/// </summary>
		public QTimeCheckChangedEventHandler OnQtimeCheckChanged ;
		public SideBar.SetEnabledChannelDelegate SetEnabledChannelHandler;
		public SideBar.SetEnabledDriverThruChannelDelegate SetEnabledDriverThruChannelHandler;

		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.GroupBox groupBoxQtimeTracking;
		private System.Windows.Forms.GroupBox groupBoxChannel;
		private System.Windows.Forms.ListView listViewSummary;
		private System.Windows.Forms.GroupBox groupBoxSummary;
        private System.Windows.Forms.ColumnHeader columnHeaderNameView;
		private System.Windows.Forms.ColumnHeader columnHeaderValueView;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderValue;
		private System.Windows.Forms.Label labelQTime;
        private System.Windows.Forms.ColumnHeader columnHeaderId;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Read only by DisableViewReportOnRemote; false hides the report button.
		/// </summary>
		private bool onServerSide = true;
		public bool OnServerSide
		{
			get { return onServerSide; }
			set { this.onServerSide = value; }
		}

		public SideBar()
		{
			InitializeComponent();

			m_AllDetailInfo 	= new System.Collections.Hashtable(64);
            m_DriveThruInfo     = new Hashtable(64);

			// The public methods pass these delegates to Invoke. If one were null, the matching
			// cross-thread call would return without doing anything.
			SetupTrackingViewDelegate 		= new ThreadTrackingViewItemEventDelegate(SetTrackingView);
			SetupStatisticViewDelegate		= new ThreadStatisticEventDelegate(SetStatisticsView);
			SetupDriveThruStatisticViewDelegate = new ThreadDriveThruStatisticEventDelegate(SetStatisticsDriveThruView);
			SetEnabledChannelHandler 		= new SetEnabledChannelDelegate(OnSetEnabledVSCChannelHandler);
			SetEnabledDriverThruChannelHandler = new SetEnabledDriverThruChannelDelegate(OnSetEnabledVSCDiverThruChannelHandler);
			ShowPacMiniReportHandler 		= new ShowPacMiniReport(ShowPacMiniReportRequest);
            ResetListViewsHandler           = new ResetListViewsDelegate(ResetListViews);

			// These settings run after InitializeComponent, so they override the designer colours.
			this.BackColor 				= Resources.GRAPHIC_RESOURCES.BG_COLOR;
			this.groupBoxSummary.BackColor 	= Resources.GRAPHIC_RESOURCES.BG_COLOR;
			this.groupBoxQtimeTracking.BackColor 	= Resources.GRAPHIC_RESOURCES.BG_COLOR;
			this.buttonViewRegisterSumary.BackColor 	= Resources.GRAPHIC_RESOURCES.BG_COLOR;
			this.buttonViewRegisterSumary.ForeColor 	= Color.White;
			this.groupBoxSummary.ForeColor 	= Color.White;
			this.groupBoxQtimeTracking.ForeColor 	= Color.White;
			this.buttonClose.ForeColor 	= Color.White;

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SideBar));
            this.listView_detail = new SideBarListView();
			this.columnHeaderId = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderNameView = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderValueView = new System.Windows.Forms.ColumnHeader();
			this.groupBoxQtimeTracking = new System.Windows.Forms.GroupBox();
			this.groupBoxChannel = new System.Windows.Forms.GroupBox();
			this.comboBox_Chanel = new System.Windows.Forms.ComboBox();
			this.labelChan = new System.Windows.Forms.Label();
			this.listViewSummary = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
			this.groupBoxSummary = new System.Windows.Forms.GroupBox();
			this.buttonViewRegisterSumary = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.labelQTime = new System.Windows.Forms.Label();
			this.groupBoxQtimeTracking.SuspendLayout();
			this.groupBoxChannel.SuspendLayout();
			this.groupBoxSummary.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView_detail
			// 
			this.listView_detail.BackColor = System.Drawing.Color.White;
			this.listView_detail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView_detail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.columnHeaderId,
																							   this.columnHeaderNameView,
																							   this.columnHeaderValueView});
			this.listView_detail.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.listView_detail.ForeColor = System.Drawing.Color.Black;
			this.listView_detail.FullRowSelect = true;
			this.listView_detail.GridLines = true;
			this.listView_detail.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_detail.Location = new System.Drawing.Point(8, 16);
			this.listView_detail.LockColumnSize = true;
			this.listView_detail.Name = "listView_detail";
			this.listView_detail.Size = new System.Drawing.Size(136, 208);
			this.listView_detail.TabIndex = 2;
			this.listView_detail.UseCompatibleStateImageBehavior = false;
			this.listView_detail.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderId
			// 
			this.columnHeaderId.Text = "ID";
			this.columnHeaderId.Width = 23;
			// 
			// columnHeaderNameView
			// 
			this.columnHeaderNameView.Text = "Name";
			this.columnHeaderNameView.Width = 62;
			// 
			// columnHeaderValueView
			// 
			this.columnHeaderValueView.Text = "Value";
			this.columnHeaderValueView.Width = 50;
			// 
			// groupBoxQtimeTracking
			// 
			this.groupBoxQtimeTracking.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                 this.listView_detail,
                                                                                                 this.groupBoxChannel});
			this.groupBoxQtimeTracking.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.groupBoxQtimeTracking.ForeColor = System.Drawing.Color.Black;
			this.groupBoxQtimeTracking.Location = new System.Drawing.Point(8, 274);
			this.groupBoxQtimeTracking.Name = "groupBoxQtimeTracking";
			this.groupBoxQtimeTracking.Size = new System.Drawing.Size(152, 390);
			this.groupBoxQtimeTracking.TabIndex = 4;
			this.groupBoxQtimeTracking.TabStop = false;
			this.groupBoxQtimeTracking.Text = "Tracking View";
			// 
			// groupBoxChannel
			// 
			this.groupBoxChannel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.comboBox_Chanel,
                                                                                          this.labelChan});
			this.groupBoxChannel.ForeColor = System.Drawing.Color.Black;
			this.groupBoxChannel.Location = new System.Drawing.Point(0, 328);
			this.groupBoxChannel.Name = "groupBoxChannel";
			this.groupBoxChannel.Size = new System.Drawing.Size(152, 48);
			this.groupBoxChannel.TabIndex = 10;
			this.groupBoxChannel.TabStop = false;
			this.groupBoxChannel.Text = "Channel Option";
			this.groupBoxChannel.Visible = false;
			// 
			// comboBox_Chanel
			// 
			this.comboBox_Chanel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Chanel.ItemHeight = 13;
			this.comboBox_Chanel.Items.AddRange(new object[] {
																 "1",
																 "2",
																 "3",
																 "4"});
			this.comboBox_Chanel.Location = new System.Drawing.Point(88, 16);
			this.comboBox_Chanel.Name = "comboBox_Chanel";
			this.comboBox_Chanel.Size = new System.Drawing.Size(40, 21);
			this.comboBox_Chanel.TabIndex = 9;
			this.comboBox_Chanel.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
			// 
			// labelChan
			// 
			this.labelChan.ForeColor = System.Drawing.Color.Black;
			this.labelChan.Location = new System.Drawing.Point(16, 16);
			this.labelChan.Name = "labelChan";
			this.labelChan.Size = new System.Drawing.Size(56, 23);
			this.labelChan.TabIndex = 8;
			this.labelChan.Text = "Channel:";
			// 
			// listViewSummary
			// 
			this.listViewSummary.BackColor = System.Drawing.Color.White;
			this.listViewSummary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listViewSummary.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.columnHeaderName,
																							   this.columnHeaderValue});
			this.listViewSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.listViewSummary.ForeColor = System.Drawing.Color.Black;
			this.listViewSummary.FullRowSelect = true;
			this.listViewSummary.GridLines = true;
			this.listViewSummary.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewSummary.Location = new System.Drawing.Point(8, 16);
			this.listViewSummary.Name = "listViewSummary";
			this.listViewSummary.Size = new System.Drawing.Size(136, 168);
			this.listViewSummary.TabIndex = 3;
			this.listViewSummary.UseCompatibleStateImageBehavior = false;
			this.listViewSummary.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Area name";
			this.columnHeaderName.Width = 80;
			// 
			// columnHeaderValue
			// 
			this.columnHeaderValue.Text = "T1";
			this.columnHeaderValue.Width = 55;
			// 
			// groupBoxSummary
			// 
			this.groupBoxSummary.BackColor = System.Drawing.Color.Silver;
			this.groupBoxSummary.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.buttonViewRegisterSumary,
                                                                                          this.listViewSummary});
			this.groupBoxSummary.ForeColor = System.Drawing.Color.Black;
			this.groupBoxSummary.Location = new System.Drawing.Point(8, 32);
			this.groupBoxSummary.Name = "groupBoxSummary";
			this.groupBoxSummary.Size = new System.Drawing.Size(152, 240);
			this.groupBoxSummary.TabIndex = 5;
			this.groupBoxSummary.TabStop = false;
			this.groupBoxSummary.Text = "Daily Register Summary";
			// 
			// buttonViewRegisterSumary
			// 
			this.buttonViewRegisterSumary.Location = new System.Drawing.Point(8, 192);
			this.buttonViewRegisterSumary.Name = "buttonViewRegisterSumary";
			this.buttonViewRegisterSumary.Size = new System.Drawing.Size(136, 23);
			this.buttonViewRegisterSumary.TabIndex = 4;
			this.buttonViewRegisterSumary.Text = "View Register Summary";
			this.buttonViewRegisterSumary.Click += new System.EventHandler(this.buttonViewRegisterSumary_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonClose.ForeColor = System.Drawing.Color.Black;
			this.buttonClose.Location = new System.Drawing.Point(138, 10);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(18, 18);
			this.buttonClose.TabIndex = 12;
			this.buttonClose.Text = "x";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// labelQTime
			// 
			this.labelQTime.Image = ((System.Drawing.Image)(resources.GetObject("labelQTime.Image")));
			this.labelQTime.Location = new System.Drawing.Point(8, 8);
			this.labelQTime.Name = "labelQTime";
			this.labelQTime.Size = new System.Drawing.Size(152, 24);
			this.labelQTime.TabIndex = 11;
			// 
			// SideBar
			// 
			this.BackColor = System.Drawing.Color.Silver;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBoxSummary,
                                                                          this.groupBoxQtimeTracking,
                                                                          this.buttonClose,
                                                                          this.labelQTime});
			this.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.Name = "SideBar";
			this.Size = new System.Drawing.Size(168, 672);
			this.groupBoxQtimeTracking.ResumeLayout(false);
			this.groupBoxChannel.ResumeLayout(false);
			this.groupBoxSummary.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// Update the tracking view detail
		private void UpdateTrackingView(int index)
		{
			// Negative indexes are ignored. A non-negative index must belong to an enabled
			// channel, otherwise the cast yields null and reading TrackingViewItems throws.
			if(index < 0)
				return;

			// The detail list is rebuilt from scratch on every call rather than updated row by
			// row.
			this.listView_detail.Items.Clear();

			ArrayList vctViewItems = ((QtimeChanelInfor)m_AllDetailInfo[index]).TrackingViewItems;

			for (int i = 0; i < vctViewItems.Count; i++)
			{
				TrackingViewItem item = (TrackingViewItem)vctViewItems[i];

				string humanID = item.ToStringHumanID();

                // Each tracking item becomes three rows sharing its ID: greet time, pickup time
                // and delay. For example, 5 items give 15 rows.
                ListViewItem viewItem0 = new ListViewItem(new string[]{humanID, item.GreatTime.Name, item.ToStringGreatTime()}, -1);
                ListViewItem viewItem1 = new ListViewItem(new string[] { humanID, item.PickupTime.Name, item.ToStringPickupTime() }, -1);
				ListViewItem viewItem2 = new ListViewItem(new string[]{humanID, "Delay", item.ToStringDelayTime()}, -1);            

				// update panel 
                this.listView_detail.Items.AddRange(new ListViewItem[] { viewItem0, viewItem1, viewItem2 });

			}		

		}
		
		/// <summary>
		/// Keeps the people-count row at index 0 of the summary list. With two or more rows, row 0
		/// is overwritten. With none, the row is added. With exactly one row, it is replaced if it
		/// is the people row; otherwise it is the car row and the people row is inserted before it.
		/// </summary>
		private void UpdategeneralInfor(int index)
		{
			GeneralQTimeInfor info		= ((QtimeChanelInfor)m_AllDetailInfo[index]).GeneralInfor;
	
			// update panel
			ListViewItem viewItem0 		= new ListViewItem(new string[]{PeopleCountTitle, info.PeopleCount.ToString()},-1);

			if(listViewSummary.Items.Count >= 2)
			{
				listViewSummary.Items[0]	= viewItem0;
			}
			else if(listViewSummary.Items.Count == 0)
			{
				listViewSummary.Items.Add(viewItem0);
			}
			else
			{
				// check the first item is reading for count from 
				if(listViewSummary.Items[0].Text == PeopleCountTitle)
				{
					listViewSummary.Items[0]	= viewItem0;
				}
				else
				{
					listViewSummary.Items.Insert(0, viewItem0);
				}
			}
		}

		/// <summary>
		/// Keeps the car-count row after the people row. With two or more rows, row 1 is
		/// overwritten. With none, the row is added. With one row, it is replaced if it is already
		/// the car row; otherwise it is inserted at index 1, after the people row.
		/// </summary>
		private void UpdategeneralDriveThruInfor(int index)
		{
            GeneralDriverThruInfor info = ((DriverThruChanelInfor)m_DriveThruInfo[index]).GeneralInfor;
			
			// update panel
			ListViewItem viewItem0 		= new ListViewItem(new string[]{CarCountTitle, info.carCount.ToString()},-1);

			if(listViewSummary.Items.Count >= 2)
			{
				listViewSummary.Items[1]	= viewItem0;
			}
			else if(listViewSummary.Items.Count == 0)
			{
				listViewSummary.Items.Add(viewItem0);
			}
			else
			{
				// check the first item is reading for count from 
				if(listViewSummary.Items[0].Text == CarCountTitle)
				{
					listViewSummary.Items[0]	= viewItem0;
				}
				else
				{
					listViewSummary.Items.Insert(1, viewItem0);
				}
			}
		}

		/// <summary>
		/// The selected position is mapped through vctEnabledChannel. For example, with enabled
		/// channels {2, 5}, choosing the second item ("6") shows channel 5.
		/// </summary>
		private void comboBox3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(comboBox_Chanel.SelectedIndex < 0)
				return;

			UpdategeneralInfor((int)vctEnabledChannel[comboBox_Chanel.SelectedIndex]);
			UpdateTrackingView((int)vctEnabledChannel[comboBox_Chanel.SelectedIndex]);
		}

		private void buttonViewRegisterSumary_Click(object sender, System.EventArgs e)
		{
			if(CSEnvironment.PAC_INFO.PAC_PATH == string.Empty)
				return;

			string sPACPath = CSEnvironment.PAC_INFO.PAC_PATH;
			// Adds the separator so the file name joins correctly, for example "C:\PAC" becomes
			// "C:\PAC\PAC_mini_report.exe".
			if(!sPACPath.EndsWith("\\"))
				sPACPath+="\\";
			sPACPath += @"PAC_mini_report.exe";
			string strWarning="Fail to Load PAC mini report, please check it again.";

			// Check file existed
			if (!File.Exists(sPACPath))
			{
				MessageBox.Show(this, strWarning, "PACDM", MessageBoxButtons.OK);
				return;
			}

			// The button stays disabled while the program is being started or brought forward.
			this.buttonViewRegisterSumary.Enabled = false;
			// Process names are matched without the ".exe" extension.
			Process[] processes = Process.GetProcessesByName("PAC_mini_report");
		
			Process instance = new Process();
			// With no running copy, a new process is started. Otherwise the running copy is
			// brought forward, unless FindPACSerchResult reports the window titled "PACDM Mini
			// Report" as found.
			if(processes.Length == 0)
			{
				try
				{
					instance.StartInfo.FileName = sPACPath;
					instance.Start();
				}
				catch
				{
					MessageBox.Show(this, strWarning, "PACDM", MessageBoxButtons.OK);
					return;
				}
			}
			else
			{
				GraphicControls.Controls.Misc.ExtApplication win32API
					= new GraphicControls.Controls.Misc.ExtApplication(null, null, null);

				if(!win32API.FindPACSerchResult("PACDM Mini Report"))
				{
					// There was another instance running - let's restore and focus it
					HandleRunningInstance(processes[0]);
				}
			}
			this.buttonViewRegisterSumary.Enabled = true;
		}

		/// <summary>
		/// Restores and focuses the main window of the first matching process.
		/// </summary>
		private static void HandleRunningInstance(Process instance)
		{
			CSEnvironment.WindowsAPI.ShowWindowAsync(instance.MainWindowHandle, 1); // SW_SHOWNORMAL
			CSEnvironment.WindowsAPI.SetForegroundWindow(instance.MainWindowHandle);
		}

		/// <summary>
		/// Show PAC mini report search result
		/// </summary>
		/// <returns>void</returns>
		public delegate void ShowPacMiniReport();
		public SideBar.ShowPacMiniReport ShowPacMiniReportHandler = null;
		/// <summary>
		/// When called off the UI thread, it re-enters itself through ShowPacMiniReportHandler. On
		/// the UI thread, the report button is shown only when a PAC path is configured.
		/// </summary>
		public void ShowPacMiniReportRequest()
		{
			if(this.InvokeRequired)
			{
				if(this.ShowPacMiniReportHandler != null)
				{
					this.Invoke(this.ShowPacMiniReportHandler);
				}
				else
				{
					return;
				}
			}
			else
			{
				if(CSEnvironment.PAC_INFO.PAC_PATH == string.Empty)
				{
					this.buttonViewRegisterSumary.Visible = false;
					return;
				}
				else
				{
					this.buttonViewRegisterSumary.Visible = true;
				}
			}
		}

		/// <summary>
		/// Marshals to the UI thread with Invoke when needed, so the combo box and lists are always
		/// changed on the thread that owns them.
		/// </summary>
		public void RequestSetEnabledChannels(System.Collections.ArrayList _vctEnabledChannel)
		{
			if(this.InvokeRequired)
			{
				if(this.SetEnabledChannelHandler != null)
				{
                    this.Invoke(this.SetEnabledChannelHandler, new object[] { this, _vctEnabledChannel });
				}
				else
				{
					return;
				}
			}
			else
			{
				OnSetEnabledVSCChannelHandler(this, _vctEnabledChannel);
			}
		}

		/// <summary>
		/// If channels were already enabled, the people row (index 0) and the detail rows are
		/// removed before the new list is applied.
		/// </summary>
		private void OnSetEnabledVSCChannelHandler(object sender, System.Collections.ArrayList _vctEnabledChannel)
		{	
			if(vctEnabledChannel.Count > 0)
			{
				listViewSummary.Items.RemoveAt(0);
				listView_detail.Items.Clear();
			}
			this.vctEnabledChannel = _vctEnabledChannel;			
			
			// The selection handler is detached while the items are cleared and refilled, so it
			// does not run against a half-built mapping.
			comboBox_Chanel.SelectedIndexChanged -= new EventHandler(comboBox3_SelectedIndexChanged);
			comboBox_Chanel.Items.Clear();

			for(int i = 0; i < vctEnabledChannel.Count; i++)
			{			
				// The combo box shows one-based numbers; channel 3 is shown as "4", and chanlength
				// - 1 gives back key 3.
				int chanlength					= (int)vctEnabledChannel[i] + 1;
				comboBox_Chanel.Items.Add(chanlength.ToString());

				// Existing channel data is kept, and only newly enabled channels get a fresh
				// QtimeChanelInfor.
				if(m_AllDetailInfo[chanlength - 1] == null)
					m_AllDetailInfo[chanlength - 1] = new QtimeChanelInfor();
			}

			// Keys 0 to 63 not in the enabled list are set to null. Afterwards all 64 keys exist
			// in the hashtable, some with null values.
			for(int count = 0; count < 64; count++)
			{
				if(!vctEnabledChannel.Contains(count))
					m_AllDetailInfo[count] = null;
			}

			comboBox_Chanel.SelectedIndexChanged += new EventHandler(comboBox3_SelectedIndexChanged);

			if(vctEnabledChannel.Count > 0)
			{
				// Selecting the first item runs the re-attached handler, which draws the people
				// row and the tracking view for that channel.
				comboBox_Chanel.SelectedIndex = 0;
			}
		
			// With one channel or none there is nothing to choose, so the combo box is disabled.
			if(vctEnabledChannel.Count <= 1)
			{
				comboBox_Chanel.Enabled = false;
			}
			else
			{
				comboBox_Chanel.Enabled = true;
			}			
		}

		public void RequestSetEnabledDiverThruChannels(System.Collections.ArrayList _vctEnabledChannel)
		{
			if(this.InvokeRequired)
			{
				if(this.SetEnabledDriverThruChannelHandler != null)
				{
                    this.Invoke(this.SetEnabledDriverThruChannelHandler, new object[] { this, _vctEnabledChannel });
				}
				else
				{
                    return;
				}
			}
			else
			{
				OnSetEnabledVSCDiverThruChannelHandler(this, _vctEnabledChannel);
			}
		}

		/// <summary>
		/// If drive-thru channels were already enabled, the last summary row, taken to be the car
		/// row, is removed first.
		/// </summary>
		private void OnSetEnabledVSCDiverThruChannelHandler(object sender, System.Collections.ArrayList _vctEnabledChannel)
		{
			if(vctEnabledDriveThruChannel.Count > 0)
			{
				listViewSummary.Items.RemoveAt(listViewSummary.Items.Count - 1);
			}

			this.vctEnabledDriveThruChannel = _vctEnabledChannel;

			for(int i = 0; i < vctEnabledDriveThruChannel.Count; i++)
			{			
				int chanlength = (int)vctEnabledDriveThruChannel[i] + 1;
				if(m_DriveThruInfo[chanlength - 1] == null)
					m_DriveThruInfo[chanlength - 1] = new DriverThruChanelInfor();
			}

			for(int count = 0; count < 64; count++)
			{
				if(!vctEnabledDriveThruChannel.Contains(count))
					m_DriveThruInfo[count] = null;
			}

			// The car row is redrawn from the stored count of the first drive-thru channel,
			// because its previous row was removed above.
			if(vctEnabledDriveThruChannel.Count >= 1)
			{
                int numHuman = ((DriverThruChanelInfor)m_DriveThruInfo[(vctEnabledDriveThruChannel[0])]).GeneralInfor.carCount;
                UpdateDriveThruStatistics(numHuman, (int)vctEnabledDriveThruChannel[0]);
			}
		}


		#region Visual control thread communication event handler
		/// <summary>
		/// Data for a channel whose entry is null is dropped. The detail list is redrawn only when
		/// the channel is the one selected in the combo box. The return value is always null.
		/// </summary>
		private TrackingViewItem SetTrackingView(object sender, ThreadTrackingViewItemEventArgs e)
		{
			if(m_AllDetailInfo[e.ChanId] != null)
			{
				QtimeChanelInfor t_ChannelInfo = (QtimeChanelInfor)m_AllDetailInfo[e.ChanId];
				t_ChannelInfo.insertTrackingView(e.m_TrackingViewItem);

				// check channel of selected index channel ID
				if((int)vctEnabledChannel[comboBox_Chanel.SelectedIndex] == e.ChanId)
				{
					UpdateTrackingView(e.ChanId);
				}
			}
			return null;
		}

        /// <summary>
        /// The car count is refreshed for any enabled drive-thru channel, since drive-thru channels
        /// have no selector.
        /// </summary>
        private void SetStatisticsDriveThruView(object sender, ThreadStatisticDriveThruEventArgs e)
        {
            if (m_DriveThruInfo[e.ChanId] != null)
            {
                DriverThruChanelInfor t_ChannelInfo = (DriverThruChanelInfor)m_DriveThruInfo[e.ChanId];
                t_ChannelInfo.GeneralInfor = e.m_generalDriverThruInfor;

                if (vctEnabledDriveThruChannel.Count > 0)
                {
                    UpdategeneralDriveThruInfor(e.ChanId);
                }
            }
        }

        /// <summary>
        /// The stored counts are always replaced, but the people row is redrawn only for the
        /// channel selected in the combo box.
        /// </summary>
        private GeneralQTimeInfor SetStatisticsView(object sender, ThreadStatisticEventArgs e)
		{		
			if(m_AllDetailInfo[e.ChanId] != null)
			{
				QtimeChanelInfor t_ChannelInfo = (QtimeChanelInfor)m_AllDetailInfo[e.ChanId];
				t_ChannelInfo.GeneralInfor = e.m_generalQTimeInfor;

				if((int)vctEnabledChannel[comboBox_Chanel.SelectedIndex] == e.ChanId)
				{
					UpdategeneralInfor(e.ChanId);
				}
			}

			return null;
		}

		#endregion

        #region PanelIPControl

        public delegate void ResetListViewsDelegate();
        public SideBar.ResetListViewsDelegate ResetListViewsHandler = null;
        /// <summary>
        /// Clears both lists, both channel lists and the combo box, and sets every stored channel
        /// entry to null. The selection handler is detached while this runs.
        /// </summary>
        public void ResetListViews()
        {
            if (this.InvokeRequired == true)
            {
                if (this.ResetListViewsHandler != null)
                {
                    this.Invoke(this.ResetListViewsHandler);
                }
            }
            else
            {
                comboBox_Chanel.SelectedIndexChanged -= new EventHandler(comboBox3_SelectedIndexChanged);
                this.listView_detail.Items.Clear();
                this.listViewSummary.Items.Clear();
                this.vctEnabledChannel.Clear();
                this.vctEnabledDriveThruChannel.Clear();
                this.comboBox_Chanel.Items.Clear();
                // A Hashtable keeps a key whose value is set to null. After a channel update,
                // Count is therefore 64, and this loop clears keys 0 to Count - 1.
                for (int i = 0; i < m_DriveThruInfo.Count; i++)
                {
                    m_DriveThruInfo[i] = null;
                }

                for (int i = 0; i < m_AllDetailInfo.Count; i++)
                {
                    m_AllDetailInfo[i] = null;
                }
                comboBox_Chanel.SelectedIndexChanged += new EventHandler(comboBox3_SelectedIndexChanged);
            }
        }
        public delegate void DisableViewReportOnRemoteDelegate();
        public SideBar.DisableViewReportOnRemoteDelegate DisableViewReportOnRemoteHandle = null;

        public void DisableViewReportOnRemote()
        {
            if (this.InvokeRequired)
            {
                if (this.DisableViewReportOnRemoteHandle != null)
                {
                    this.Invoke(this.DisableViewReportOnRemoteHandle);
                }
            }
            else
            {
                // The report button is hidden only when the control is not on the server side.
                if (this.onServerSide == false)
                {
                    this.buttonViewRegisterSumary.Visible = false;
                }
            }
        }
        /// <summary>
        /// Wraps the item and channel in event arguments. Invoke blocks until SetTrackingView has
        /// run on the UI thread.
        /// </summary>
        public void UpdateViewDetail(TrackingViewItem viewItem, int ChannelID)
        {
            if (this.InvokeRequired)
            {
                if (this.SetupTrackingViewDelegate != null)
                {
                    ThreadTrackingViewItemEventDelegate thsi = this.SetupTrackingViewDelegate;

                    object[] objList = new object[2];
                    objList[0] = this;
                    objList[1] = new ThreadTrackingViewItemEventArgs(viewItem, ChannelID);

                    this.Invoke(thsi, objList);
                }
                else
                {
                    return;
                }
            }
            else
            {
                SetTrackingView(this, new ThreadTrackingViewItemEventArgs(viewItem, ChannelID));
            }
        }

        /// <summary>
        /// The count is wrapped in a new GeneralQTimeInfor, which replaces the channel's whole
        /// stored summary.
        /// </summary>
        public void UpdateStatistics(int numberHuman, int ChannelID)
        {
            if (this.InvokeRequired)
            {
                if (this.SetupStatisticViewDelegate != null)
                {
                    ThreadStatisticEventDelegate thsiStatisctic = this.SetupStatisticViewDelegate;

                    object[] objList = new object[2];
                    objList[0] = this;
                    objList[1] = new ThreadStatisticEventArgs(new GeneralQTimeInfor(numberHuman), ChannelID);

                    this.Invoke(thsiStatisctic, objList);
                }
                else
                {
                    return;
                }
            }
            else
            {
                SetStatisticsView(this, new ThreadStatisticEventArgs(new GeneralQTimeInfor(numberHuman), ChannelID));
            }
        }

        /// <summary>
        /// The drive-thru counterpart of UpdateStatistics, replacing the channel's
        /// GeneralDriverThruInfor with a new one built from numberCar.
        /// </summary>
        public void UpdateDriveThruStatistics(int numberCar, int ChannelID)
        {
            if (this.InvokeRequired)
            {
                if (this.SetupDriveThruStatisticViewDelegate != null)
                {
                    ThreadDriveThruStatisticEventDelegate thsiStatisctic = this.SetupDriveThruStatisticViewDelegate;

                    object[] objList = new object[2];
                    objList[0] = this;
                    objList[1] = new ThreadStatisticDriveThruEventArgs(new GeneralDriverThruInfor(numberCar), ChannelID);

                    this.Invoke(thsiStatisctic, objList);
                }
                else
                {
                    return;
                }
            }
            else
            {
                SetStatisticsDriveThruView(this, new ThreadStatisticDriveThruEventArgs(new GeneralDriverThruInfor(numberCar), ChannelID));
            }
        }

        #endregion
        private void buttonClose_Click(object sender, EventArgs e)
		{
			// Listeners are told before the control hides itself.
			if(this.OnQtimeCheckChanged != null) {
                OnQtimeCheckChanged(this, EventArgs.Empty);
			}
			this.Hide();
		}

	}
		
	/// <summary>
	/// Holds a label and an entry time, formatted as 24-hour HH:mm:ss.
	/// </summary>
	public class GreetTimeItem
	{
		public string Name;
		public DateTime EnterTime;

		public GreetTimeItem(string _name, DateTime _starttime)
		{
			Name		 = _name;
			EnterTime	 = _starttime;
		}

		public string ToStringTime()
		{
			return EnterTime.ToString("HH:mm:ss");
		}
	}

	public class PickupTimeItem
	{
		public string Name;
		public DateTime LeaveTime;
		public bool readyToView;

        /// <summary>
        /// Without a leave time, readyToView stays false and ToStringTime returns an empty string.
        /// </summary>
        public PickupTimeItem(string _name)
        {
            readyToView = false;
            Name = _name;
        }
		public PickupTimeItem(string _name, DateTime _leavingtime)
		{
			Name		 = _name;
			LeaveTime	 = _leavingtime;
			readyToView  = true;
		}

		public string ToStringTime()
		{
			if(readyToView)
				return LeaveTime.ToString("HH:mm:ss");
			else
				return "";
		}
	}

	public class TrackingViewItem
	{
		/// <summary>
		/// Spans of 300 seconds (five minutes) or more leave the greet time and delay blank.
		/// </summary>
		private const int MAX_DURATION_SECOND = 300;
		public bool m_breadyToview;
		public bool m_fullDetail;

		public int ObjectID = -1;
		public GreetTimeItem GreatTime;
		public PickupTimeItem PickupTime;
		
        /// <summary>
        /// Stamps the greet time with the current time and leaves pickup pending. Because
        /// m_breadyToview is false, all display strings are empty.
        /// </summary>
        public TrackingViewItem()
        {
            m_breadyToview = false;
            m_fullDetail = false;
            
            System.DateTime currentTime = System.DateTime.Now;
            GreatTime = new GreetTimeItem("Greet Time", currentTime);
            PickupTime = new PickupTimeItem("Pickup Time");
        }

		/// <summary>
		/// Marks the item ready, so its ID and greet time can be shown. Pickup time and delay also
		/// need _fullDetail.
		/// </summary>
		public TrackingViewItem(int _ObjectID, bool _fullDetail, GreetTimeItem _greatTime, PickupTimeItem _pickupTime)
		{
			ObjectID 	 = _ObjectID;
			GreatTime	 = _greatTime;
			PickupTime	 = _pickupTime;
			m_breadyToview = true;
			m_fullDetail = _fullDetail;
		}

		public string ToStringGreatTime()
		{
			if(m_breadyToview)
			{
				TimeSpan spanValue = PickupTime.LeaveTime - GreatTime.EnterTime;			
				// Only the hour, minute and second parts are summed, so whole days are ignored.
				// For example, greet 10:00:00 and pickup 10:03:20 give 200, which is shown;
				// 10:06:00 gives 360, which is blank.
				int durationsec    = spanValue.Hours*3600 + spanValue.Minutes*60 + spanValue.Seconds;
                if (durationsec < MAX_DURATION_SECOND)
				{
					return GreatTime.ToStringTime();
				}
			}
			return "";
		}

		public string ToStringPickupTime()
		{
            // Unlike the greet time, the pickup time needs both the ready flag and the full-detail
            // flag.
            if (m_breadyToview && m_fullDetail)
            {
                return PickupTime.ToStringTime();
            }
            return "";
		}

		public string ToStringDelayTime()
		{
			if(m_breadyToview && m_fullDetail)
			{
				TimeSpan spanValue = PickupTime.LeaveTime - GreatTime.EnterTime;			
				// Same duration rule as the greet time. For example, a 200-second span is shown as
				// "200".
				int durationsec    = spanValue.Hours*3600 + spanValue.Minutes*60 + spanValue.Seconds;
				if(durationsec < MAX_DURATION_SECOND)
				{
					return durationsec.ToString();
				}
			}
			return "";
		}

		public string ToStringHumanID()
		{
            // An item that is not ready shows an empty ID, so its three rows appear without a
            // number.
            if (m_breadyToview)
            {
                return ObjectID.ToString();
            }
            return "";
		}
	}

	/// <summary>
	/// Holds one channel's people count. The parameterless constructor starts it at zero.
	/// </summary>
	public class GeneralQTimeInfor
	{
		public int PeopleCount;
		
		public GeneralQTimeInfor(int _peopleCount)
		{
			PeopleCount			= _peopleCount;
		}

		public GeneralQTimeInfor()
		{
			PeopleCount			= 0;
		}
	}
}
