/*
 * Shows storage usage as a caption, a progress bar and a percentage. SetProgress turns total and
 * free space into a used percentage and passes it through UsagePercentage to the progress bar.
 * Calls from other threads are queued with BeginInvoke to SetStorageUsage, which calls SetProgress
 * again on the UI thread. A timer, enabled at construction, raises
 * OnRequestStorageUsageEventHandler with the last totals on each tick, and a subscriber can answer
 * by calling SetProgress. OnResize places the bar between the caption and the percentage that
 * OnPaint draws.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Usage
{
	/// <summary>
	/// Summary description for StorageUsage.
	/// </summary>
	public class StorageUsageType2 : Parent.ParentUserControl, PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		#region Events and delegate
		
        /// <summary>
        /// Raised on every timer tick with the last stored total and free space.
        /// </summary>
        public event RequestStorageUsageEventHandler OnRequestStorageUsageEventHandler;
		
		#endregion
		
		#region Variables and Controls

		private GraphicControls.Controls.Misc.ProgressBar progressBar;
		/// <summary>
		/// Kept between 0 and 100 by the UsagePercentage setter; OnPaint divides it by 100 to draw
		/// the percentage text.
		/// </summary>
		private float usagePercentage = 0f;
		/// <summary>
		/// The last values given to SetProgress, reported back in the timer event.
		/// </summary>
		private int freeSpace = 0;
		private int totalSpace = 0;
        
		// Used for delegate
		private ThreadStorageUsageEventDelegate SetStorageUsageDelegate;
		
		/// <summary>
		/// Enabled in InitializeComponent, so it starts ticking as soon as the control is built;
		/// RequestInterval changes its period.
		/// </summary>
		private System.Windows.Forms.Timer timerRequestStorageUsage;
        private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Explicitly sets the current UI culture for the designer
		/// </summary>

		private System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
		
		// Our Resource File
        private readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.Storage_Setup.StorageSetup";
        
        // Graphic strings
        private string strStorageUsage = "Storage:";
		
        #endregion
        
        #region Constructor, Destructor, etc
		
		/// <summary>
		/// Constructor
		/// </summary>
		public StorageUsageType2() : base()
		{
		    // This call is required by the Windows.Forms Designer.
		    InitializeComponent();
		    
		    // Init delegate
		    this.SetStorageUsageDelegate = new ThreadStorageUsageEventDelegate(SetStorageUsage);
		    
		    // Created after InitializeComponent, so any resize raised earlier found progressBar
		    // null and skipped the layout in OnResize.
		    this.progressBar = new GraphicControls.Controls.Misc.ProgressBar();
			this.progressBar.Location = new System.Drawing.Point(0, 0);
			this.progressBar.Name = "progressBar";
			// This full client size is temporary; the OnResize call below sets the real size and
			// position.
			this.progressBar.Size = new System.Drawing.Size(this.ClientRectangle.Width, this.ClientRectangle.Height);
			this.progressBar.TabIndex = 0;
			this.progressBar.Value = 0;
			this.progressBar.BorderColor = Color.Transparent;
			this.progressBar.BackgroundColor = Color.Black;
			this.progressBar.ForegroundColor = Color.Cyan;
			this.progressBar.Smooth = false;
			this.progressBar.Enable3DBorder = false;
			this.progressBar.Border3D = Border3DStyle.Flat;
			this.progressBar.ShowProgressText = true;
			this.progressBar.SmoothGradientStep = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.progressBar });
            // Calls OnResize directly so the bar gets its layout between the two text areas now
            // that it exists.
            this.OnResize(EventArgs.Empty);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerRequestStorageUsage = new System.Windows.Forms.Timer(this.components);
			this.timerRequestStorageUsage.Enabled = true;
			this.timerRequestStorageUsage.Interval = 30000;
			this.timerRequestStorageUsage.Tick += new System.EventHandler(this.timerRequestStorageUsage_Tick);
			// 
			// StorageUsageType2
			// 
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "StorageUsageType2";
			this.Size = new System.Drawing.Size(264, 24);
}
		
		#endregion Constructor, Destructor, etc
		
		#region Public interface
        
        [Browsable(false)]
		public CultureInfo CurrentUICulture
	    {
            get { return cultureInfo; }
			set 
			{
                if (string.Compare(cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    return;
                    
				cultureInfo = value;
                
                // We call our own override of ApplyCurrentUICulture
                ApplyCurrentUICulture();
			}
	    }        
			
		/// <summary>
		/// UsagePercentage
		/// </summary>
		public float UsagePercentage
		{
			get { return this.usagePercentage; }
			set
			{
                // Values outside 0 to 100, or equal to the current one, are ignored and the old
                // value stays; for example, 120 leaves the bar unchanged.
                if (this.usagePercentage != value && value >= 0f && value <= 100f)
				{
					this.usagePercentage = value;
					
					// Set Value
					this.progressBar.ValuePrecise = this.usagePercentage;
					
					// Redraw
					this.progressBar.Invalidate(false);
				}
			}
		}
		
		/// <summary>
		/// RequestInterval
		/// </summary>
		public int RequestInterval
		{
			get { return timerRequestStorageUsage.Interval; }
			// Sets the timer period in milliseconds, the same unit as the default 30000.
			set { timerRequestStorageUsage.Interval = value; }
		}
		
		#endregion Public interface

		#region Public methods and delegates
		/// <summary>
		/// Perform all the necessary reloading of culture-dependent resources
		/// </summary>
        public void ApplyCurrentUICulture()
		{
            // String resources
            strStorageUsage = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strStorageUsage", this.CurrentUICulture);
		}
		
		/// <summary>
		/// Thread safe version of SetStorageUsage
		/// </summary>
		private void SetStorageUsage(object sender, ThreadStorageUsageEventArgs e)
		{
			// Only SET_USAGE is handled; other actions do nothing.
			switch (e.action)
			{
				case STORAGE_USAGE_ACTION.SET_USAGE:
					this.SetProgress(e.totalSpace, e.freeSpace);
					break;
			}
		}
		
		/// <summary>
		/// Set Progress
		/// </summary>
		public void SetProgress(int _totalSpace, int _freeSpace)
		{
			// Check that we are on the same thread as our Form
			if (this.InvokeRequired)
			{
				// Assign current StorageUsageType2 here to sender
				if (this.SetStorageUsageDelegate != null)
					this.BeginInvoke(this.SetStorageUsageDelegate, new object[] {this, new ThreadStorageUsageEventArgs(STORAGE_USAGE_ACTION.SET_USAGE, _totalSpace, _freeSpace)});
				// BeginInvoke does not wait, so the caller returns before the values are stored
				// and the bar is updated.
				return;
			}
			
			this.totalSpace = _totalSpace;
			this.freeSpace = _freeSpace;

			// A zero total would divide by zero, and free space larger than the total has no
			// meaningful usage, so both show 0%.
			if (this.freeSpace > this.totalSpace || this.totalSpace == 0)
			{
				this.UsagePercentage = 0;
			}
			else
			{
				// Usage is the share that is not free: with total 500 and free 125, 125/500 = 25%,
				// so the result is 75.
				this.UsagePercentage = 100f - (((float) this.freeSpace / (float) this.totalSpace) * 100f);
			}
			
			// Redraw
			this.Invalidate(false);
		}
		#endregion Public methods and delegates

		#region Protected method (overrides)
		
		/// <summary>
		/// OnPaintBackground
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
            ControlPaint.DrawBorder3D(pevent.Graphics, this.ClientRectangle, Border3DStyle.SunkenInner, Border3DSide.All);
			Rectangle _bgRectangle = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height);
			
			using (SolidBrush _bgSolidBrush = new SolidBrush(this.BackColor))
			{
				pevent.Graphics.FillRectangle(_bgSolidBrush, _bgRectangle);
			}
		}
		
		/// <summary>
		/// On OnPaint
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			Graphics g = e.Graphics;
			// Measures the caption to size its left text area; the sample width sets the right
			// area for the percentage.
			SizeF _strUsageSize = g.MeasureString(this.strStorageUsage, this.Font);
			SizeF _strSampleSize = g.MeasureString("100.0%", this.Font);

			RectangleF _strUsageRect = new RectangleF(2, 2, _strUsageSize.Width + 10, this.ClientRectangle.Height - 4);
			// Right-aligns the percentage area: it starts sample width + 17 pixels from the right
			// edge and is sample width + 10 wide.
			RectangleF _strSampleRect = new RectangleF(this.ClientRectangle.Width - (2 + _strSampleSize.Width + 15), 2, _strSampleSize.Width + 10, this.ClientRectangle.Height - 4);

			StringFormat strFormat = new StringFormat();
			strFormat.Alignment = StringAlignment.Center;
			strFormat.LineAlignment = StringAlignment.Center;
			
			g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			
		  	using (SolidBrush _foreSolidBrush = new SolidBrush(this.ForeColor))
			{
				g.DrawString(this.strStorageUsage, this.Font, _foreSolidBrush, _strUsageRect, strFormat);
				// Divides by 100 because the "p" format multiplies by 100; 75 becomes 0.75 and
				// prints in the current culture's percent format.
				g.DrawString((this.usagePercentage / 100f).ToString("p"), this.Font, _foreSolidBrush, _strSampleRect, strFormat);
			}
		}

		/// <summary>
		/// On OnResize
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			
			// progressBar is null during resizes raised before the constructor creates it, so
			// layout is skipped then.
			if (this != null && this.progressBar != null)
			{
				// Set correct Height so that we can see borders
				this.progressBar.Height = this.ClientRectangle.Height - 4;
				
				// Adjust width also
				SizeF _strUsageSize = SizeF.Empty;
				SizeF _strSampleSize = SizeF.Empty;
				
				using (Graphics g = this.CreateGraphics())
				{
					_strUsageSize = g.MeasureString(this.strStorageUsage, this.Font);
					// The bar's width is based on the widest percentage text.
					_strSampleSize = g.MeasureString("100.00%", this.Font);
				}
				
				// The bar fills the space left between the two text areas. For example, with width
				// 264, caption 50 and sample 45, the bar is 264 - 4 - (50 + 45 + 20) = 145 wide
				// and starts at x = 65.
				this.progressBar.Width = this.ClientRectangle.Width - 4 - ((int)Math.Ceiling(_strUsageSize.Width) + (int)Math.Ceiling(_strSampleSize.Width) + 20);
				this.progressBar.Location = new Point((int)Math.Ceiling(_strUsageSize.Width) + 15, 2);
			}
		}
		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Dispose our own stuff
			if (disposing)
			{
				// Dispose controls
				if (components != null)
					components.Dispose();
			}
			
			// Call base 
			base.Dispose (disposing);
		}		
		#endregion Protected method (overrides)
		
		#region All events handled here
		
		// Timer
		private void timerRequestStorageUsage_Tick(object sender, System.EventArgs e)
		{
			// Raise event
			if (this.OnRequestStorageUsageEventHandler != null)
				this.OnRequestStorageUsageEventHandler(this, new StorageUsageEventArgs(this.totalSpace, this.freeSpace));
		}

		#endregion All events handled here
	}

}
