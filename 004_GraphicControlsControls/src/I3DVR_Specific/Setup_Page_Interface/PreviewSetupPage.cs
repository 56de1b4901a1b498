#region using

using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface
{
	/// <summary>
	/// Setup page with a video preview of the selected channel. The recorder's settings are
	/// shown with LoadSettings; the main window reads them back for Save.
	/// </summary>
	public class PreviewSetupPage<TDisplay> : SetupPage
		where TDisplay : DisplayPreview, new()
	{
		#region Events

		public delegate void SubWindowCreatedDelegate(object sender, string strTitle);

		/// <summary>
		/// Raised when the page opens a dialog, so the main window can manage it.
		/// </summary>
		public event SubWindowCreatedDelegate OnSubWindowCreated;

		#endregion

		#region Preview

		/// <summary>
		/// The page's video preview; the engine's frames reach it through BltMT.
		/// </summary>
		protected TDisplay display;
		protected System.Windows.Forms.ComboBox comboBoxChannel;

		public TDisplay Display
		{
			get { return this.display; }
		}

		/// <summary>
		/// Raised when the previewed channel changes, so the recorder sends that channel at the
		/// preview's frame rate.
		/// </summary>
		public event CommunicationFrameRateChangedHandler OnCommunicationFrameRateChangedHandler;

		private ANALOG_VIDEO_INPUT_STANDARD videoStandard = ANALOG_VIDEO_INPUT_STANDARD.VIDEOINPUTSTANDARD_NTSC;

		public ANALOG_VIDEO_INPUT_STANDARD VideoStandard
		{
			get { return this.videoStandard; }
			set { this.videoStandard = this.display.VideoStandard = value; }
		}

		/// <summary>
		/// Number of channels offered in the channel list.
		/// </summary>
		protected const int NUMBER_OF_CHANNELS = 64;

		private void comboBoxChannel_SelectedIndexChanged(object sender, EventArgs e)
		{
			int channel = this.comboBoxChannel.SelectedIndex;
			if (channel < 0)
				return;
			this.display.ActiveChannel = channel;
			ChannelShown(channel);
			if (OnCommunicationFrameRateChangedHandler != null)
				OnCommunicationFrameRateChangedHandler(this, new CommunicationFrameRateChangedArgs(string.Empty, channel));
		}

		/// <summary>
		/// A page with options of its own per channel shows the chosen channel's here.
		/// </summary>
		protected virtual void ChannelShown(int _channel)
		{
		}

		#endregion

		#region Start/End

		/// <param name="_name">The control's name.</param>
		public PreviewSetupPage(string _name)
		{
			InitializeComponent(_name);
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		/// <summary>
		/// Controls a page adds beside the preview count as edits of the page, as the preview's do.
		/// </summary>
		protected void HookChangedEvents(params Control[] _controls)
		{
			foreach (Control control in _controls)
				this.lastSettings.IterateAndHook(control);
		}

		private void InitializeComponent(string _name)
		{
			this.SuspendLayout();
			this.display = new TDisplay();
			this.display.Name = "display";
			this.display.Location = new Point(8, 36);
			this.display.Size = new Size(480, 360);

			this.comboBoxChannel = new System.Windows.Forms.ComboBox();
			this.comboBoxChannel.Name = "comboBoxChannel";
			this.comboBoxChannel.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxChannel.Location = new Point(8, 8);
			this.comboBoxChannel.Size = new Size(160, 20);
			for (int i = 0; i < NUMBER_OF_CHANNELS; i++)
				this.comboBoxChannel.Items.Add((i + 1).ToString());
			this.comboBoxChannel.SelectedIndexChanged += new EventHandler(comboBoxChannel_SelectedIndexChanged);

			this.Controls.Add(this.display);
			this.Controls.Add(this.comboBoxChannel);
			this.Name = _name;
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
