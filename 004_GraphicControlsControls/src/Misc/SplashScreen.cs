/*
 * Shows a splash bitmap in a top-most form while the caller keeps working, either through
 * SplashFormWave with its LogoWave ripple or through SplashForm. Each wrapper starts its own STA
 * thread, whose Show builds the form, signals a ManualResetEvent and runs the form with
 * ShowDialog. Close, on the caller's thread, waits for that signal, sets the form's lock-guarded
 * HideSplash flag and joins the thread. The form's 500 ms timer polls the flag on the splash
 * thread and closes the form, which ends ShowDialog and so the thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Utils;
using System.ComponentModel;
using GraphicControls.Win32;

namespace GraphicControls.Controls.Misc
{
    /// <summary>
    /// Splash form showing the splash image with a ripple effect.
    /// </summary>
    class SplashFormWave : ParentForm
    {
        /// <summary>
        /// Ticks every 500 ms on the splash thread and is the only shown reader of HideSplash, so
        /// the form closes up to one interval after the flag is set.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer;
        private bool				 m_HideSplash;
        private System.ComponentModel.IContainer components;
        private GraphicControls.Controls.Misc.LogoWave logoWave;
        /// <summary>
        /// Read only by InitTrans: when true, the pixel at transPoint picks the colour made
        /// transparent, and transPoint must lie inside the image or GetPixel throws.
        /// </summary>
        public bool transEnabled = false;
        public Point transPoint = new Point(1, 1);

        public SplashFormWave(Bitmap splashImage)
        {
            InitializeComponent();

            BackgroundImage = splashImage;

            logoWave.LakeImage = splashImage;

            logoWave.Width = splashImage.Width;

            // The ripple area is 1.8 times the image height, e.g. a 100-pixel-high image gives 200
            // - 20 = 180; the cast drops any fraction.
            logoWave.Height = (int)(splashImage.Height * 2 - (splashImage.Height*.2));

            ClientSize = logoWave.Size;

            logoWave.Start = true;

            ShowInTaskbar = false;
            TopMost = true;
        }

        /// <summary>
        /// Sizes the client area to the background image and clips the window to it, using either a
        /// colour-key region built from a temporary copy of the bitmap or the image's full pixel
        /// rectangle. Does nothing when there is no background image.
        /// </summary>
        protected void InitTrans()
        {
            if (BackgroundImage != null)
            {
                ClientSize = new System.Drawing.Size(BackgroundImage.Width, BackgroundImage.Height);
                if (transEnabled)
                {
                    Bitmap bitmap = new Bitmap(BackgroundImage);
                    Color tColor = bitmap.GetPixel(transPoint.X, transPoint.Y);
                    Region = ResourceHelper.BitmapToRegion(bitmap, tColor, GraphicControls.Utils.TransparencyMode.ColorKeyTransparent);
                    bitmap.Dispose();
                }
                else
                {
                    System.Drawing.GraphicsUnit gu = System.Drawing.GraphicsUnit.Pixel;

                    Region = new System.Drawing.Region(BackgroundImage.GetBounds(ref gu));
                }
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.logoWave = new GraphicControls.Controls.Misc.LogoWave();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.m_Timer.Enabled = true;
            this.m_Timer.Interval = 500;
            this.m_Timer.Tick += new System.EventHandler(this.OnTick);
            // 
            // logoWave
            // 
            this.logoWave.Damping = 1;
            this.logoWave.LakeImage = null;
            this.logoWave.Name = "logoWave";
            this.logoWave.NumFrames = 24;
            this.logoWave.RippleGranularity = 30D;
            this.logoWave.Size = new System.Drawing.Size(298, 248);
            this.logoWave.Start = false;
            this.logoWave.TabIndex = 1;
            this.logoWave.Text = "logoWave";
            this.logoWave.WaveHeight = 100D;
            // 
            // SplashFormWave
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(298, 248);
            this.ControlBox = false;
            this.Controls.Add(this.logoWave);
            this.Cursor = System.Windows.Forms.Cursors.AppStarting;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SplashFormWave";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        private void OnTick(object sender, EventArgs e)
        {
            if(HideSplash)
            {
                m_Timer.Enabled = false;
                Close();
            }
        }

        /// <summary>
        /// Written by Close on the caller's thread and read by OnTick on the splash thread, so both
        /// accessors lock the form.
        /// </summary>
        public bool HideSplash
        {
            get
            {
                lock(this)
                {
                    return m_HideSplash;
                }
            }
            set
            {
                lock(this)
                {
                    m_HideSplash = value;
                }
            }
        }
    }

    /// <summary>
    /// A splash screen.
    /// </summary>
    public class SplashScreenWave
    {
        private Bitmap			m_SplashImage;
        private SplashFormWave m_SplashFormWave;
        /// <summary>
        /// Stays unsignaled until Show has assigned the form, so Close never reads m_SplashFormWave
        /// before it exists.
        /// </summary>
        private ManualResetEvent m_FormCreated = new ManualResetEvent(false);
        private Thread			m_WorkerThread;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="splash"></param>
        public SplashScreenWave(Bitmap splash)
        {
            m_SplashImage  = splash;

            ThreadStart threadStart = new ThreadStart(Show);
            m_WorkerThread = new Thread(threadStart);
            // Windows Forms needs an STA thread; ShowDialog runs a message loop of its own there,
            // apart from the caller's thread.
            m_WorkerThread.SetApartmentState(ApartmentState.STA);
            m_WorkerThread.Start();
        }

        private void Show()
        {
            m_SplashFormWave = new SplashFormWave(m_SplashImage);
            m_FormCreated.Set();
            m_SplashFormWave.ShowDialog();
        }

        /// <summary>
        /// Close the splash screen.
        /// </summary>
        public void Close()
        {
            m_FormCreated.WaitOne();
            m_SplashFormWave.HideSplash = true;
            // Returns once the timer has closed the form; being a foreground thread, it also keeps
            // the process alive until then.
            m_WorkerThread.Join();
        }
    }

    /// <summary>
    /// A splash screen.
    /// </summary>
    public class SplashScreen
    {
        private Bitmap			m_SplashImage;
        private SplashForm m_SplashForm;
        private ManualResetEvent m_FormCreated = new ManualResetEvent(false);
        private Thread			m_WorkerThread;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="splash"></param>
        public SplashScreen(Bitmap splash)
        {
            m_SplashImage  = splash;

            // Same thread, event and close sequence as SplashScreenWave, but building a
            // SplashForm.
            ThreadStart threadStart = new ThreadStart(Show);
            m_WorkerThread = new Thread(threadStart);
            m_WorkerThread.SetApartmentState(ApartmentState.STA);
            m_WorkerThread.Start();
        }

        private void Show()
        {
            m_SplashForm = new SplashForm(m_SplashImage);
            m_FormCreated.Set();
            m_SplashForm.ShowDialog();
        }

        /// <summary>
        /// Close the splash screen.
        /// </summary>
        public void Close()
        {
            // Waits for the form to exist, sets its flag, then blocks until the splash thread ends.
            m_FormCreated.WaitOne();
            m_SplashForm.HideSplash = true;
            m_WorkerThread.Join();
        }
    }
}
