/*
 * Edits the recorder's maps (a name, an optional background picture and placed camera, sensor and
 * control items) in an EMapControl, with a name box, a picture browser and Add and Remove buttons
 * below it. LoadSettings turns each CSEMap into EMapItem arrays and adds them to the editor after
 * emptying it. GetSettings walks the editor's maps back into a new CSAllEMap. LoadSettings records
 * the loaded object as the baseline and clears HasChanged, while a successful Add and every Remove
 * set HasChanged. SetSupportedChannels and SetChannelNames tell the editor which channels, sensors
 * and controls exist and what they are called.
 */
#region using

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Utils;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.E_Map
{
	/// <summary>
	/// Setup page: the map editor (EMapControl), with a name, a background picture and Add and
	/// Remove for its maps. The recorder's maps (CSAllEMap) are shown with LoadSettings; the main
	/// window reads them back with GetSettings for Save.
	/// </summary>
	public class EMapSetup : SetupPage, GlobalizationInterface
	{
		#region Maps

		private EMapControl eMapControl;
		private System.Windows.Forms.Label labelEmapName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelEmapImage;
		private System.Windows.Forms.TextBox textBoxImage;
		private System.Windows.Forms.Button buttonImage;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonRemove;

		/// <summary>
		/// Resource set for the page's labels, button texts and Add's error messages, all loaded
		/// with ResourceHelper.LoadString.
		/// </summary>
		readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.EMap_Setup.EMapSetup";

		/// <summary>
		/// Channels that can be put on a map, with the sensor and control of each (up to 32).
		/// </summary>
		public void SetSupportedChannels(int _numberOfChannels)
		{
			// Holds every channel index below _numberOfChannels; for example, 4 channels gives [0,
			// 1, 2, 3].
			ArrayList enabled = new ArrayList();
			for (int i = 0; i < _numberOfChannels; i++)
				enabled.Add(i);
			this.eMapControl.SetSupportedChannels(_numberOfChannels);
			this.eMapControl.RequestSetEnabledChannels(enabled);
			// Caps sensors and controls at 32 entries. With 40 channels this keeps 0..31, and with
			// 4 it keeps all four. The same list is passed as both enabled sensors and enabled
			// controls.
			enabled = enabled.GetRange(0, Math.Min(_numberOfChannels, 32));
			this.eMapControl.SetEnabledSensorControls(enabled, enabled);
		}

		/// <summary>
		/// The cameras' names, by channel index, shown under their items (sensors and controls
		/// show their number).
		/// </summary>
		public void SetChannelNames(ArrayList _channelNames)
		{
			// Pads the names with empty strings up to 64 entries, so the empty list from the
			// constructor still gives every channel a slot. Sensors and controls get 32 empty
			// names each.
			ArrayList names = new ArrayList(_channelNames);
			while (names.Count < 64)
				names.Add(string.Empty);
			this.eMapControl.GetChannelNames(names, ArrayList.Repeat(string.Empty, 32), ArrayList.Repeat(string.Empty, 32));
		}

		private void buttonImage_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Title = this.labelEmapImage.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					this.textBoxImage.Text = dialog.FileName;
			}
		}

		/// <summary>
		/// A new map with the name and picture given (its cameras, sensors and controls are then
		/// dragged onto it from the items panel).
		/// </summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			// The trimmed name must not be blank. A picture path is optional, but a non-empty one
			// must be an existing file. The result is a resource key for the error message, or
			// null when both checks pass.
			string message = this.textBoxName.Text.Trim().Length == 0 ? "msgEmapName"
				: this.textBoxImage.Text.Length > 0 && !File.Exists(this.textBoxImage.Text) ? "strImageNotExist" : null;
			if (message != null)
				MessageBox.Show(this, ResourceHelper.LoadString(Resources.ResourcesInterface.Assembly, stringResourceFileName, message, CurrentUICulture), this.buttonAdd.Text);
			else if (this.eMapControl.AddEMap(this.textBoxName.Text.Trim(), this.textBoxImage.Text))
				this.HasChanged = true;
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			this.eMapControl.RemoveSelectedEMap();
			this.HasChanged = true;
		}

		#endregion

		#region Start/End

		public EMapSetup()
		{
			InitializeComponent();
			// Gives the editor 64 blank camera names until real ones are set.
			SetChannelNames(new ArrayList());
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.eMapControl = new EMapControl();
			this.eMapControl.Name = "eMapControl";
			this.eMapControl.Location = new Point(0, 0);
			this.eMapControl.Size = new Size(528, 500);

			this.labelEmapName = new System.Windows.Forms.Label();
			this.labelEmapName.Location = new Point(4, 524);
			this.labelEmapName.Size = new Size(44, 20);
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Location = new Point(48, 520);
			this.textBoxName.Size = new Size(140, 20);
			this.labelEmapImage = new System.Windows.Forms.Label();
			this.labelEmapImage.Location = new Point(200, 524);
			this.labelEmapImage.Size = new Size(44, 20);
			this.textBoxImage = new System.Windows.Forms.TextBox();
			this.textBoxImage.Name = "textBoxImage";
			this.textBoxImage.Location = new Point(244, 520);
			this.textBoxImage.Size = new Size(300, 20);
			this.buttonImage = new System.Windows.Forms.Button();
			this.buttonImage.Name = "buttonImage";
			this.buttonImage.Text = "...";
			this.buttonImage.Location = new Point(548, 518);
			this.buttonImage.Size = new Size(30, 24);
			this.buttonImage.Click += new EventHandler(buttonImage_Click);
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Location = new Point(590, 518);
			this.buttonAdd.Size = new Size(110, 24);
			this.buttonAdd.Click += new EventHandler(buttonAdd_Click);
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Location = new Point(708, 518);
			this.buttonRemove.Size = new Size(110, 24);
			this.buttonRemove.Click += new EventHandler(buttonRemove_Click);

			this.Controls.AddRange(new Control[] { this.eMapControl, this.labelEmapName, this.textBoxName, this.labelEmapImage, this.textBoxImage, this.buttonImage, this.buttonAdd, this.buttonRemove });
			this.Name = "eMapSetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		#endregion

		#region Culture

		/// <summary>
		/// The window's culture reaches the map editor and the page's own texts.
		/// </summary>
		CultureInfo GlobalizationInterface.CurrentUICulture
		{
			get { return this.CurrentUICulture; }
			set
			{
				// The editor gets the culture before the page's own texts are reloaded in it.
				// buttonAdd's text also serves as the title of Add's message boxes.
				this.CurrentUICulture = value;
				this.eMapControl.CurrentUICulture = value;
				this.labelEmapName.Text = ResourceHelper.LoadString(Resources.ResourcesInterface.Assembly, stringResourceFileName, "labelEmapName", value);
				this.labelEmapImage.Text = ResourceHelper.LoadString(Resources.ResourcesInterface.Assembly, stringResourceFileName, "labelEmapImage", value);
				this.buttonAdd.Text = ResourceHelper.LoadString(Resources.ResourcesInterface.Assembly, stringResourceFileName, "msgAddEmapTitle", value);
				this.buttonRemove.Text = ResourceHelper.LoadString(Resources.ResourcesInterface.Assembly, stringResourceFileName, "msgDeleteEmapTitle", value);
			}
		}

		#endregion

		#region Load

		/// <summary>
		/// Shows the recorder's maps in the editor and keeps them as the baseline. An item's place
		/// (x, y) is in percent of its map.
		/// </summary>
		public void LoadSettings(CSAllEMap _settings)
		{
			// Empties the editor first, so loading replaces the shown maps instead of appending to
			// them.
			this.eMapControl.RemoveAllEMaps();
			foreach (CSEMap map in _settings.em)
			{
				ArrayList items = new ArrayList();
				// A map whose item array is null loads with no items.
				foreach (CSEMapItem item in map.emi ?? new CSEMapItem[0])
				{
					EMapItem eMapItem = new EMapItem((EMAP_ITEM_TYPE)item.type, item.index, item.image_index);
					eMapItem.ItemRelativePosition = new Point(item.x, item.y);
					items.Add(eMapItem);
				}
				// The name and background path come from sbyte buffers and are converted to
				// strings.
				this.eMapControl.AddEMap(StringUtils.CopySbyteArrayToString(map.name), StringUtils.CopySbyteArrayToString(map.bg_path), (EMapItem[])items.ToArray(typeof(EMapItem)));
			}

			// Keeps the loaded object as the baseline and clears HasChanged, so the page reads as
			// unchanged right after loading.
			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}


		/// <summary>
		/// The editor's maps, in the form the recorder takes.
		/// </summary>
		public CSAllEMap GetSettings()
		{
			EMap[] maps = this.eMapControl.EMaps;
			CSAllEMap settings = new CSAllEMap();
			// Init(count) sizes the map array. Init(i, n) then sizes map i's items, and must run
			// before that map's name, path and items are written.
			settings.Init(maps.Length);
			for (int i = 0; i < maps.Length; i++)
			{
				EMapItem[] items = maps[i].AllItems;
				settings.Init(i, items.Length);
				StringUtils.CopyStringToSbyteArray(maps[i].Name, settings.em[i].name);
				StringUtils.CopyStringToSbyteArray(maps[i].BackgroundImagePath, settings.em[i].bg_path);
				for (int j = 0; j < items.Length; j++)
				{
					settings.em[i].emi[j].type			= (int)items[j].ItemType;
					settings.em[i].emi[j].index			= items[j].ItemIndex;
					settings.em[i].emi[j].image_index	= items[j].ItemImageIndex;
					// Positions are written back in the same percent units LoadSettings read, so a
					// load followed by GetSettings keeps each item's place.
					settings.em[i].emi[j].x				= items[j].ItemRelativePosition.X;
					settings.em[i].emi[j].y				= items[j].ItemRelativePosition.Y;
				}
			}
			return settings;
		}

		#endregion
	}
}
