/*
 * A user control that shows storage usage as a progress bar with a localized free-space label
 * under it. SetProgress takes total and free space, works out the used percentage and updates both
 * the bar and the label. When it is called off the UI thread, it re-queues itself through
 * BeginInvoke to SetStorageUsage, which calls SetProgress again on the UI thread. A timer raises
 * OnRequestStorageUsageEventHandler every RequestInterval milliseconds (30000 by default) and
 * passes the last stored totals. Setting CurrentUICulture reloads the label prefix from the
 * resource file.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using GraphicControls.Utils;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.Misc;
using CSEnvironment;


namespace GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Usage
{
	public class StorageUsage : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentUserControl, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		private GraphicControls.Controls.Misc.ProgressBar	progressBar;
		private float										usagePercentage;
		private int											freeSpace;
		private int                                         totalSpace;
		private System.Windows.Forms.Label					labelFreeSpace;
		/// <summary>
		/// Backing multicast delegate for the request event; the synchronized add and remove lock
		/// the instance, so concurrent subscriptions do not overwrite each other.
		/// </summary>
		private RequestStorageUsageEventHandler             hm;
		/// <summary>
		/// Target of the cross-thread BeginInvoke in SetProgress; it is created in the constructor,
		/// before any SetProgress call can use it.
		/// </summary>
		private ThreadStorageUsageEventDelegate				SetStorageUsageDelegate;
		private System.Windows.Forms.Timer					timerRequestStorageUsage;
		private System.ComponentModel.IContainer			components;
      
		public event RequestStorageUsageEventHandler OnRequestStorageUsageEventHandler
		{
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add
			{
				hm = ( RequestStorageUsageEventHandler )RequestStorageUsageEventHandler.Combine( hm, value );
			}
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove
			{
				hm = ( RequestStorageUsageEventHandler )RequestStorageUsageEventHandler.Remove( hm, value );
			}
		}

		/// <summary>
		///	Culture Info class object
		/// </summary>
		private System.Globalization.CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		/// <summary>
		///	Assembly from witch a requested String or Image is taken
		/// </summary>
		private readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;    
		/// <summary>
		///	Requested Resource File Name where a requested object is stored
		/// </summary>
		private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.Storage_Setup.StorageSetup";
        
		/// <summary>
		/// Localized label prefix; it stays empty until ApplyCurrentUICulture runs, so before that
		/// the label reads only ": N MB".
		/// </summary>
		private string strFreeSpace = string.Empty;

		public StorageUsage()
		{
			InitializeComponent();

			SetStorageUsageDelegate = new ThreadStorageUsageEventDelegate( SetStorageUsage );

			// The bar is built after InitializeComponent, which already resizes the control;
			// OnResize therefore has to cope with progressBar still being null.
			progressBar								= new GraphicControls.Controls.Misc.ProgressBar( Color.Green, Color.Yellow, Color.Red );
			progressBar.Location					= new System.Drawing.Point( 0, 0 );
			progressBar.Name						= "progressBar";
			progressBar.Size						= new System.Drawing.Size( this.Width, 24 );
			progressBar.TabIndex                    = 0;
			// Both the bar and the field start at 100, so a later UsagePercentage of exactly 100
			// is ignored as unchanged.
			progressBar.ValuePrecise                = this.usagePercentage = 100f;
			progressBar.BorderColor					= System.Drawing.Color.Black;
			progressBar.BackgroundColor				= System.Drawing.Color.White;
			progressBar.ForegroundColor				= System.Drawing.Color.Olive;
			progressBar.Smooth						= true;
			progressBar.Enable3DBorder				= false;
			progressBar.Border3D					= Border3DStyle.Sunken;
			progressBar.ShowProgressText			= true;
			progressBar.SmoothGradientStep			= true;

			this.Controls.AddRange( new System.Windows.Forms.Control[] {progressBar} );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelFreeSpace = new System.Windows.Forms.Label();
			this.timerRequestStorageUsage = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelFreeSpace
			// 
			this.labelFreeSpace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelFreeSpace.Location = new System.Drawing.Point(0, 24);
			this.labelFreeSpace.Name = "labelFreeSpace";
			this.labelFreeSpace.Size = new System.Drawing.Size(240, 23);
			this.labelFreeSpace.TabIndex = 0;
			this.labelFreeSpace.Text = "Free Space:";
			this.labelFreeSpace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timerRequestStorageUsage
			// 
			this.timerRequestStorageUsage.Enabled = true;
			this.timerRequestStorageUsage.Interval = 30000;
			this.timerRequestStorageUsage.Tick += new System.EventHandler(this.timerRequestStorageUsage_Tick);
			// 
			// StorageUsage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.labelFreeSpace});
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "StorageUsage";
			this.Size = new System.Drawing.Size(240, 48);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties
		[System.ComponentModel.Browsable( false ) ]
		public System.Globalization.CultureInfo CurrentUICulture
		{
			get
			{
				return cultureInfo;
			}
			set
			{
				// Culture names are compared ordinally, so setting the same culture again skips
				// the resource reload; value must not be null.
				if( string.Compare( this.cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture ) == 0 ) return;
				cultureInfo = value;
				ApplyCurrentUICulture();
			}
		}
		public float UsagePercentage
		{
			get
			{
				return this.usagePercentage;
			}
			set
			{
				// Values below 0, above 100 or equal to the current one are dropped silently, so
				// the bar only ever holds 0 to 100.
				if( this.usagePercentage == value || value < 0f || value > 100f ) return;
				this.usagePercentage = value;
				progressBar.ValuePrecise = usagePercentage;
				progressBar.Invalidate( false );
			}
		}

		public int RequestInterval
		{
			get
			{
				return this.timerRequestStorageUsage.Interval;
			}
			set
			{
				this.timerRequestStorageUsage.Interval = value;
			}
		}
		#endregion

		#region Methods
		public void ApplyCurrentUICulture()
		{
			this.labelFreeSpace.Text = GraphicControls.Utils.ResourceHelper.LoadString( resourceAssembly, stringResourceFileName, "labelHDDUsageFreeSpace", this.CurrentUICulture );
			this.strFreeSpace = GraphicControls.Utils.ResourceHelper.LoadString( resourceAssembly, stringResourceFileName, "labelHDDUsageFreeSpace", this.CurrentUICulture );
		}

		private void SetStorageUsage( object sender, ThreadStorageUsageEventArgs e )
		{
			switch( e.action )
			{
				case STORAGE_USAGE_ACTION.SET_USAGE:
					this.SetProgress( e.totalSpace, e.freeSpace );
					return;
			
				default:
					return;
			}
		}
		/// <summary>
		///	Sets Usage Progress Percentage
		/// </summary>
		public void SetProgress( int _totalSpace, int _freeSpace )
		{
			// Off the UI thread, the call is packed into event args and replayed through
			// SetStorageUsage on the UI thread, and this call returns at once.
			if( this.InvokeRequired )
			{
				if( SetStorageUsageDelegate != null )
					this.BeginInvoke( SetStorageUsageDelegate, new object[] {  this, new ThreadStorageUsageEventArgs( STORAGE_USAGE_ACTION.SET_USAGE, _totalSpace, _freeSpace ) } );
				return;
			}

			this.totalSpace = _totalSpace;
			this.freeSpace  = _freeSpace;

            // Free space above total, or a zero total that would divide by zero, shows 0% and "0
            // MB".
            if( this.freeSpace > this.totalSpace || this.totalSpace == 0 )
			{
				this.UsagePercentage = 0f;
				this.labelFreeSpace.Text = this.strFreeSpace + ": 0 MB";
				return;
			}

			// For example, total 1000 and free 250 give 250/1000 = 0.25, times 100 is 25, so usage
			// is 75.
			this.UsagePercentage     = 100f - ( ( ( float )freeSpace / ( float )totalSpace ) * 100f );
			this.labelFreeSpace.Text = this.strFreeSpace + ": " + this.freeSpace.ToString() + " MB";
		}


		protected override void OnResize(EventArgs e)
		{
			base.OnResize( e );

			// Guards against the resize that InitializeComponent triggers before progressBar
			// exists.
			if( this != null && this.progressBar != null && this.labelFreeSpace != null )
			{
				// Height is pinned to the bar plus the label, for example 24 + 23 = 47, and both
				// children stretch to the control's width.
				this.Height = progressBar.Height + labelFreeSpace.Height;
				this.progressBar.Width = this.labelFreeSpace.Width = this.Width;
			}
		}

		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void timerRequestStorageUsage_Tick(object sender, System.EventArgs e)
		{
			// Sends the totals from the last SetProgress call, which are 0 and 0 before the first
			// one.
			if( hm != null )
				hm( this, new StorageUsageEventArgs( totalSpace, freeSpace ) );
		}

	}
}
