#region using

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.E_Map
{
	/// <summary>
	/// Setup page. The recorder's settings (the CPPWrapper settings object) are shown with
	/// LoadSettings; the main window reads the controls back for Save.
	/// </summary>
	public class EMapSetup : SetupPage
	{
		#region Maps

		private System.Windows.Forms.ListBox listBoxMaps;
		private System.Windows.Forms.ListView listViewItems;

		/// <summary>
		/// The maps as the recorder holds them (CSEMap), in list order.
		/// </summary>
		private ArrayList maps = new ArrayList();
		private int numberOfChannels = 64;

		/// <summary>
		/// Channels that can be put on a map.
		/// </summary>
		public void SetSupportedChannels(int _numberOfChannels)
		{
			this.numberOfChannels = _numberOfChannels;
		}

		/// <summary>
		/// The items (channels, sensors, controls) of the selected map; channel items beyond what
		/// the recorder supports are not listed.
		/// </summary>
		private void listBoxMaps_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.listViewItems.Items.Clear();
			int index = this.listBoxMaps.SelectedIndex;
			if (index < 0)
				return;
			foreach (CSEMapItem item in ((CSEMap)this.maps[index]).emi)
			{
				if ((EMAP_ITEM_TYPE)item.type == EMAP_ITEM_TYPE.CHANNEL && item.index >= this.numberOfChannels)
					continue;
				ListViewItem row = new ListViewItem(((EMAP_ITEM_TYPE)item.type).ToString());
				row.SubItems.Add((item.index + 1).ToString());
				row.SubItems.Add(item.x.ToString() + ", " + item.y.ToString());
				this.listViewItems.Items.Add(row);
			}
		}

		#endregion

		#region Start/End

		public EMapSetup()
		{
			InitializeComponent();
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.listBoxMaps = new System.Windows.Forms.ListBox();
			this.listBoxMaps.Name = "listBoxMaps";
			this.listBoxMaps.Location = new Point(8, 8);
			this.listBoxMaps.Size = new Size(200, 540);
			this.listBoxMaps.SelectedIndexChanged += new EventHandler(listBoxMaps_SelectedIndexChanged);

			this.listViewItems = new System.Windows.Forms.ListView();
			this.listViewItems.Name = "listViewItems";
			this.listViewItems.View = View.Details;
			this.listViewItems.Location = new Point(216, 8);
			this.listViewItems.Size = new Size(600, 540);
			this.listViewItems.Columns.Add(string.Empty, 120);
			this.listViewItems.Columns.Add(string.Empty, 80);
			this.listViewItems.Columns.Add(string.Empty, 120);

			this.Controls.Add(this.listBoxMaps);
			this.Controls.Add(this.listViewItems);
			this.Name = "eMapSetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		#endregion

		#region Load

		/// <summary>
		/// Lists the recorder's maps and keeps them as the baseline.
		/// </summary>
		public void LoadSettings(CSAllEMap _settings)
		{
			this.maps = new ArrayList(_settings.em);
			this.listBoxMaps.Items.Clear();
			foreach (CSEMap map in _settings.em)
				this.listBoxMaps.Items.Add(StringUtils.CopySbyteArrayToString(map.name));

			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}


		/// <summary>
		/// The maps as the page holds them, in the form the recorder takes.
		/// </summary>
		public CSAllEMap GetSettings()
		{
			CSAllEMap settings = new CSAllEMap();
			settings.Init(this.maps.Count);
			for (int i = 0; i < this.maps.Count; i++)
			{
				CSEMap map = (CSEMap)this.maps[i];
				settings.Init(i, map.emi.Length);
				StringUtils.CopyStringToSbyteArray((string)this.listBoxMaps.Items[i], settings.em[i].name);
				settings.em[i].bg_path = (sbyte[])map.bg_path.Clone();
				for (int j = 0; j < map.emi.Length; j++)
				{
					settings.em[i].emi[j].type			= map.emi[j].type;
					settings.em[i].emi[j].index			= map.emi[j].index;
					settings.em[i].emi[j].image_index	= map.emi[j].image_index;
					settings.em[i].emi[j].x				= map.emi[j].x;
					settings.em[i].emi[j].y				= map.emi[j].y;
				}
			}
			return settings;
		}

		#endregion
	}
}
