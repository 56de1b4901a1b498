using System;
using System.Drawing;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Borderless splash form showing the splash image. It closes itself on the next timer tick
	/// (every 500 ms) after HideSplash is set, on its own thread.
	/// </summary>
	class SplashForm : ParentForm
	{
		private System.Windows.Forms.Timer m_Timer;
		private bool m_HideSplash;
		private System.ComponentModel.IContainer components;

		public SplashForm(Bitmap splashImage)
		{
			this.components = new System.ComponentModel.Container();
			this.m_Timer = new System.Windows.Forms.Timer(this.components);
			this.m_Timer.Interval = 500;
			this.m_Timer.Tick += new System.EventHandler(this.OnTick);
			this.m_Timer.Enabled = true;

			BackgroundImage = splashImage;
			ClientSize = splashImage.Size;
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			Cursor = Cursors.AppStarting;
			ShowInTaskbar = false;
			TopMost = true;
		}

		private void OnTick(object sender, EventArgs e)
		{
			if (HideSplash)
			{
				m_Timer.Enabled = false;
				Close();
			}
		}

		/// <summary>
		/// Locked because the caller's thread writes this flag and the splash thread reads it.
		/// </summary>
		public bool HideSplash
		{
			get { lock (this) { return m_HideSplash; } }
			set { lock (this) { m_HideSplash = value; } }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Start-up state shared with the displays: IsServer is true when the program runs on the
	/// recorder itself rather than as a remote client, which picks the logo the displays show.
	/// </summary>
	public static class SplashScreenFade
	{
		private static bool isServer;

		public static bool IsServer
		{
			get { return isServer; }
			set { isServer = value; }
		}
	}

	/// <summary>
	/// Request to the fading splash screen, e.g. the remaining-time text.
	/// </summary>
	internal class ThreadSplashScreenFadeEventArgs : EventArgs
	{
		public SPLASH_SCREEN_FADE_ACTION Action;
		public string Text;

		public ThreadSplashScreenFadeEventArgs(SPLASH_SCREEN_FADE_ACTION _action, string _text)
		{
			Action = _action;
			Text = _text;
		}
	}
}
