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
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.Ruler
{
	/// <summary>
	/// Setup page with a video preview of the selected channel. The recorder's settings are
	/// shown with LoadSettings; the main window reads them back for Save.
	/// </summary>
	public class RulerSetup : ParentUserControl, SetupPageInterface, GlobalizationInterface
	{
		#region Setup page interface

		/// <summary>
		/// The settings last loaded or saved; HasChanged is measured against them.
		/// </summary>
		private SetupPageLastSettings lastSettings;

		public object LastLoadedOrSavedSettings
		{
			get { return this.lastSettings.LastLoadedOrSavedSettings; }
			set { this.lastSettings.LastLoadedOrSavedSettings = value; }
		}

		public bool HasChanged
		{
			get { return this.lastSettings.HasChanged; }
			set { this.lastSettings.HasChanged = value; }
		}

		#endregion

		#region CommonGlobalization Variables

		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;

		public CultureInfo CurrentUICulture
		{
			get { return this.cultureInfo; }
			set
			{
				if (!Equals(this.cultureInfo, value))
				{
					this.cultureInfo = value;
					ApplyCurrentUICulture();
				}
			}
		}

		public void ApplyCurrentUICulture()
		{
		}

		#endregion

		#region Preview

		/// <summary>
		/// The page's video preview; the engine's frames reach it through BltMT.
		/// </summary>
		private DisplayRuler display;
		private System.Windows.Forms.ComboBox comboBoxChannel;

		public DisplayRuler Display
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
			set { this.videoStandard = value; }
		}

		/// <summary>
		/// Number of channels offered in the channel list.
		/// </summary>
		private const int NUMBER_OF_CHANNELS = 64;

		private void comboBoxChannel_SelectedIndexChanged(object sender, EventArgs e)
		{
			int channel = this.comboBoxChannel.SelectedIndex;
			if (channel < 0)
				return;
			this.display.ActiveChannel = channel;
			if (OnCommunicationFrameRateChangedHandler != null)
				OnCommunicationFrameRateChangedHandler(this, new CommunicationFrameRateChangedArgs(string.Empty, channel));
		}

		#endregion

		#region Start/End

		public RulerSetup()
		{
			InitializeComponent();
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.display = new DisplayRuler();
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
			this.Name = "rulerSetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		#endregion

		#region Rulers

		/// <summary>
		/// The rulers (RulerProperty), one per channel that has one.
		/// </summary>
		private ArrayList arrayRuler = new ArrayList();

		public ArrayList ArrayRuler
		{
			get { return this.arrayRuler; }
			set { this.arrayRuler = (value == null) ? new ArrayList() : value; }
		}

		public void SwitchServer()
		{
			this.display.RemoveRuler();
			this.arrayRuler = new ArrayList();
			this.LastLoadedOrSavedSettings = null;
		}

		#endregion

		#region Load

		/// <summary>
		/// Takes the recorder's rulers and keeps them as the baseline.
		/// </summary>
		public void LoadSettings(CSRulerSet _settings)
		{
			ArrayList rulers = new ArrayList(_settings.pcsRulerProp.Length);
			foreach (CSRulerProperty property in _settings.pcsRulerProp)
			{
				RulerProperty ruler = new RulerProperty();
				ruler.nColor			= property.nColor;
				ruler.nUnit				= property.nUnit;
				ruler.nPercentStartX	= property.nPercentStartX;
				ruler.nPercentStartY	= property.nPercentStartY;
				ruler.nPercentEndX		= property.nPercentEndX;
				ruler.nPercentEndY		= property.nPercentEndY;
				ruler.bLiveMode			= property.bLiveMode;
				ruler.fStartPoint		= property.fStartPoint;
				ruler.fEndPoint			= property.fEndPoint;
				ruler.fDistance			= property.fDistance;
				rulers.Add(ruler);
			}
			this.arrayRuler = rulers;

			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		#endregion
	}
}
