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
	public class RulerSetup : PreviewSetupPage<DisplayRuler>
	{
		#region Start/End

		public RulerSetup()
			: base("rulerSetup")
		{
		}

		#endregion

		#region Rulers

		/// <summary>
		/// The rulers (RulerProperty), one per channel that has one.
		/// </summary>
		private ArrayList arrayRuler = new ArrayList();

		public ArrayList ArrayRuler
		{
			get { KeepShownRuler(); return this.arrayRuler; }
			set { this.arrayRuler = (value == null) ? new ArrayList() : value; }
		}

		/// <summary>
		/// The channel whose ruler the preview shows; -1 until a channel is picked.
		/// </summary>
		private int shownChannel = -1;

		/// <summary>
		/// The picked channel's ruler is shown in the preview (in one division, as the preview
		/// starts a ruler); the ruler of the channel shown before, as drawn there, is kept.
		/// </summary>
		protected override void ChannelShown(int _channel)
		{
			KeepShownRuler();
			this.shownChannel = _channel;
			ShowRuler();
		}

		private void ShowRuler()
		{
			if (this.shownChannel < 0 || this.shownChannel >= this.arrayRuler.Count)
				return;
			RulerProperty ruler = (RulerProperty)this.arrayRuler[this.shownChannel];
			this.display.SetRulerPos(ruler.nPercentStartX, ruler.nPercentStartY, ruler.nPercentEndX, ruler.nPercentEndY, 1);
		}

		/// <summary>
		/// The ruler drawn in the preview becomes the shown channel's.
		/// </summary>
		private void KeepShownRuler()
		{
			if (this.shownChannel < 0 || this.shownChannel >= this.arrayRuler.Count)
				return;
			RulerProperty ruler = (RulerProperty)this.arrayRuler[this.shownChannel];
			this.display.GetRulerPos(ref ruler.nPercentStartX, ref ruler.nPercentStartY, ref ruler.nPercentEndX, ref ruler.nPercentEndY);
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
			ShowRuler();

			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		#endregion
	}
}
