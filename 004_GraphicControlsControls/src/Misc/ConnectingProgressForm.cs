/*
 * A progress window shown while a connection is attempted. InitConnectingStatus fills in the
 * server and user labels, resets the result and elapsed time, and starts a timer. Each tick
 * advances the bar and adds to the elapsed time. The window closes itself once ConnectionResult is
 * positive or the elapsed time passes its limit. IsCancel is raised by the Cancel button or Escape
 * and is only read by the caller; it does not close the window.
 */
namespace GraphicControls.Controls.Misc
{
	using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
	using GraphicControls.Controls.PELBETRO_Specific.Parent;
	using GraphicControls.Utils;
	using System;
	using System.Globalization;
	using System.Reflection;
	using System.Windows.Forms;

    public class ConnectingProgressForm : ParentForm, GlobalizationInterface
    {
	    private bool bShow;
	    private System.ComponentModel.IContainer components;
	    private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
	    private bool bCancel;
	    private Button btnCancel;
	    /// <summary>
	    /// Set to -1 by InitConnectingStatus. The timer closes the window only for values above
	    /// zero, and a value of 0 keeps the faster tick interval.
	    /// </summary>
	    private int connectionResult;
	    private ProgressBar connectingProgress;
	    private Timer connectingTimer;
	    public readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Main_Form.MainForm";
	    private Label labelConnecting;
	    private Label labelServerIP;
	    private Label labelUsername;
	    /// <summary>
	    /// Elapsed milliseconds, summed from the timer interval on each tick.
	    /// </summary>
	    private int nTotalTime;
	    private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;

	    public ConnectingProgressForm()
		    {
			    this.InitializeComponent();
		    }

	    [System.ComponentModel.Browsable(false)]
	    public CultureInfo CurrentUICulture
	    {
		    get
		    {
			    return this.cultureInfo;
			}
		    set
		    {
			    // The texts are reloaded only when the culture name actually changes. A null value
			    // throws here, because value.Name is read.
			    if (string.Compare(this.cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) != 0)
			    {
				    this.cultureInfo = value;
				    this.ApplyCurrentUICulture();
			    }
		    }
		}

	    public int ConnectionResult
	    {
		    get
		    {
			    return this.connectionResult;
			}
		    set
		    {
			    this.connectionResult = value;
			}
		}

	    public bool IsCancel
	    {
		    get
		    {
			    return this.bCancel;
			}
		    set
		    {
			    this.bCancel = value;
			}
		}

	    public bool IsShow
	    {
		    get
		    {
			    return this.bShow;
			}
		    set
		    {
			    this.bShow = value;
			}
		}

	    public int TotalTime
	    {
		    get
		    {
			    return this.nTotalTime;
			}
		}

	    public void ApplyCurrentUICulture()
	    {
		    this.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strConnectingProgressTitle", this.CurrentUICulture);
		    this.labelConnecting.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strConnectingProgressMsg", this.CurrentUICulture);
		    this.labelServerIP.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strConnectingProgressServerIP", this.CurrentUICulture);
		    this.labelUsername.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strConnectingProgressUsername", this.CurrentUICulture);
		    this.btnCancel.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strCancelNextConnection", this.CurrentUICulture);
		}

	    public void CloseProgressWindow()
		    {
			    // Fills the bar before closing, so a finished connection shows a full bar.
			    this.connectingProgress.Value = this.connectingProgress.Maximum;
			    this.IsShow = false;
			    this.connectingTimer.Stop();
			    this.Close();
		    }

	    protected override void Dispose(bool disposing)
		    {
			    if (disposing && (this.components != null))
			    {
				    this.components.Dispose();
			    }
			    base.Dispose(disposing);
		    }

	    private void InitializeComponent()
		    {
			    this.components = new System.ComponentModel.Container();
			    this.labelServerIP = new Label();
			    this.labelUsername = new Label();
			    this.labelConnecting = new Label();
			    this.connectingTimer = new Timer(this.components);
			    this.connectingProgress = new ProgressBar();
			    this.btnCancel = new Button();
			    this.SuspendLayout();
			    this.labelServerIP.Location = new System.Drawing.Point(16, 0x20);
			    this.labelServerIP.Name = "labelServerIP";
			    this.labelServerIP.Size = new System.Drawing.Size(0xb8, 0x17);
			    this.labelServerIP.TabIndex = 0;
			    this.labelServerIP.Text = "Server IP : ";
			    this.labelServerIP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			    this.labelUsername.Location = new System.Drawing.Point(0xd8, 0x20);
			    this.labelUsername.Name = "labelUsername";
			    this.labelUsername.Size = new System.Drawing.Size(0xa8, 0x17);
			    this.labelUsername.TabIndex = 1;
			    this.labelUsername.Text = "Username : ";
			    this.labelUsername.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			    this.labelConnecting.Location = new System.Drawing.Point(0x10, 8);
			    this.labelConnecting.Name = "labelConnecting";
			    this.labelConnecting.Size = new System.Drawing.Size(0x170, 0x17);
			    this.labelConnecting.TabIndex = 2;
			    this.labelConnecting.Text = "Connecting, please wait...";
			    this.labelConnecting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			    this.connectingTimer.Enabled = true;
			    this.connectingTimer.Interval = 500;
			    this.connectingTimer.Tick += new EventHandler(this.connectingTimer_Tick);
			    this.connectingProgress.BackgroundBitmap = null;
			    this.connectingProgress.BackgroundColor = System.Drawing.Color.FromArgb(220, 0xd9, 0xd3);
			    this.connectingProgress.Border3D = Border3DStyle.Flat;
			    this.connectingProgress.BorderColor = System.Drawing.SystemColors.Highlight;
			    this.connectingProgress.Enable3DBorder = true;
			    this.connectingProgress.ForegroundBitmap = null;
			    this.connectingProgress.ForegroundColor = System.Drawing.SystemColors.Highlight;
			    this.connectingProgress.GradientEndColor = System.Drawing.Color.Empty;
			    this.connectingProgress.GradientMiddleColor = System.Drawing.Color.Empty;
			    this.connectingProgress.GradientStartColor = System.Drawing.Color.Empty;
			    this.connectingProgress.Location = new System.Drawing.Point(0x10, 0x40);
			    this.connectingProgress.Maximum = 20;
			    this.connectingProgress.Minimum = 0;
			    this.connectingProgress.Name = "connectingProgress";
			    this.connectingProgress.Orientation = Orientation.Horizontal;
			    this.connectingProgress.ProgressText = "";
			    this.connectingProgress.ProgressTextColor = System.Drawing.Color.Empty;
			    this.connectingProgress.ProgressTextHiglightColor = System.Drawing.Color.Empty;
			    this.connectingProgress.ShowProgressText = false;
			    this.connectingProgress.Size = new System.Drawing.Size(0x170, 0x10);
			    this.connectingProgress.Smooth = true;
			    this.connectingProgress.SmoothGradientStep = false;
			    this.connectingProgress.Step = 0;
			    this.connectingProgress.TabIndex = 4;
			    this.connectingProgress.Value = 0;
			    this.connectingProgress.ValuePrecise = 0f;
			    this.connectingProgress.WaitingGradientSize = 30;
			    this.connectingProgress.WaitingSpeed = 0x19;
			    this.connectingProgress.WaitingStep = 5;
			    this.btnCancel.Location = new System.Drawing.Point(0x69, 0x56);
			    this.btnCancel.Name = "btnCancel";
			    this.btnCancel.Size = new System.Drawing.Size(0xa5, 0x17);
			    this.btnCancel.TabIndex = 5;
			    this.btnCancel.Text = "Cancel next connection";
			    this.btnCancel.UseVisualStyleBackColor = true;
			    this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			    this.ClientSize = new System.Drawing.Size(0x188, 0x75);
			    this.ControlBox = false;
			    base.Controls.Add(this.btnCancel);
			    base.Controls.Add(this.labelConnecting);
			    base.Controls.Add(this.labelUsername);
			    base.Controls.Add(this.labelServerIP);
			    base.Controls.Add(this.connectingProgress);
			    this.FormBorderStyle = FormBorderStyle.FixedSingle;
			    this.MaximizeBox = false;
			    this.MinimizeBox = false;
			    this.Name = "ConnectingProgressForm";
			    this.ShowInTaskbar = false;
			    this.StartPosition = FormStartPosition.CenterScreen;
			    this.Text = "Connection";
			    this.ResumeLayout(false);
		    }

	    /// <summary>
	    /// The names are appended to the current label text, so the culture-loaded prefix must
	    /// already be set, and a second call appends again.
	    /// </summary>
	    public void InitConnectingStatus(string serverIP, string userName, bool bIsMulti)
		    {
			    this.labelServerIP.Text = this.labelServerIP.Text + serverIP;
			    this.labelUsername.Text = this.labelUsername.Text + userName;
			    this.connectionResult = -1;
			    this.nTotalTime = 0;
			    this.connectingProgress.Value = 0;
			    this.IsShow = true;
			    this.btnCancel.Visible = bIsMulti;
			    this.connectingTimer.Start();
		    }

	    protected override bool ProcessCmdKey(ref Message msg, Keys keys)
		    {
			    // The cast keeps only the low 16 bits, which drops the modifier flags, so Escape
			    // with or without modifiers also requests cancel. Base processing still runs.
			    if ((short) keys == 0x1b)
			    {
				    this.btnCancel_Click(this.btnCancel, EventArgs.Empty);
			    }
			    return base.ProcessCmdKey(ref msg, keys);
		    }

	    private void btnCancel_Click(object sender, EventArgs e)
		    {
			    // Only records the request and disables the button so it cannot be sent twice. The
			    // window stays open.
			    this.IsCancel = true;
			    this.btnCancel.Enabled = false;
			}

	    /// <summary>
	    /// Example with a result other than 0: ticks 1–10 at 500 ms reach 5000. Tick 11 pushes the
	    /// bar past 10 and switches to 1000 ms, giving 6000. The total first exceeds 25000 at tick
	    /// 31 (26000), which closes the window.
	    /// </summary>
	    private void connectingTimer_Tick(object sender, EventArgs e)
		    {
			    if (this.ConnectionResult > 0)
			    {
				    this.IsShow = false;
				    this.connectingTimer.Stop();
				    this.Close();
			    }
			    if (this.connectingProgress.Value < this.connectingProgress.Maximum)
			    {
				    this.connectingProgress.Value++;
			    }
			    if ((this.connectingProgress.Value > (this.connectingProgress.Maximum / 2)) && (this.ConnectionResult != 0))
			    {
				    this.connectingTimer.Interval = 0x3e8;
			    }
			    this.nTotalTime += this.connectingTimer.Interval;
			    if (this.nTotalTime > 0x61a8)
			    {
				    this.IsShow = false;
				    this.connectingTimer.Stop();
				    this.Close();
			    }
		}
    }
}
