/*
 * Shows three pages of 16 toggle buttons for cameras, sensors and controls (64 cameras and 32
 * sensors/controls by default), and keeps the real per-channel on/off state in bool arrays while
 * the buttons mirror only the page on screen. Callers on other threads reach the control through
 * SetIndividualCSCBtnToggled, SetControlSetup, the Visible setter and RefreshSensorControlStatus,
 * which all move the work onto the UI thread with Invoke. Triggers turn a channel on and arm a
 * Win32 timer tied to this control's handle. WndProc turns each WM_TIMER into a TimerFunc call
 * that switches the channel off again. A one-second Forms timer opens and closes controls by the
 * daily time windows passed to ControlSetup, which has to run before any setup-based logic takes
 * effect. Every state change goes out through the four public events.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Runtime.InteropServices;

using GraphicControls.Utils;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using TimerProc = GraphicControls.Controls.PELBETRO_Specific.Video_Display.TimerProc;
using Button = System.Windows.Forms.Button;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Description of CameraStatusBar.
	/// </summary>
    
    public class CameraStatusBar : ParentUserControl
    {
        /// <summary>
        /// Raised with a bitmask of the controls that are on (bit i set when controlStatusOnOff[i]
        /// is true) and the absolute index of the control that changed; one path sends only the
        /// changed slot's bit instead.
        /// </summary>
        public event CSCOperationChangedEventHandler OnCSCOperationChangedHandler;
        /// <summary>
        /// Raised with one channel's new state, whether or not that channel is on the page
        /// currently shown, so other components can show which camera, sensor or control changed.
        /// </summary>
        public event CSCOperationChangedEventHandler OnButtonsIndicatorHandler;
        /// <summary>
        /// Raised with the absolute camera index when a camera goes off, either because the user
        /// released its button or because its two-second camera timer expired.
        /// </summary>
        public event StopRecordingEventHandler StopRecording;
        /// <summary>
        /// Raised with the absolute sensor or control index and its new state after sensor or
        /// control state changes.
        /// </summary>
        public event SensorControlToggledHandler OnSensorControlToggledHandler;

        /// <summary>
        /// The callback is always passed as null and the window handle is this control, so expiry
        /// arrives as WM_TIMER messages with the id in WParam, which WndProc handles. Calling
        /// SetTimer again with an id already running on the same window replaces that timer and
        /// restarts its countdown.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetTimer")]
        private static extern int SetTimer(IntPtr hwnd, int nIDEvent, int uElapse, TimerProc TimerCSC);

        /// <summary>
        /// Cancels the timer with the given id on this handle; used before re-arming and when a
        /// timer fires, so each armed timer fires once.
        /// </summary>
        [DllImport("user32", EntryPoint = "KillTimer")]
        private static extern int KillTimer(IntPtr hwnd, int nIDEvent);

        /// <summary>
        /// Points at TimerFunc from the constructor on; WndProc calls it for every WM_TIMER
        /// message.
        /// </summary>
        public event TimerEventHandler OnTimerEventHandler;
        public const int WM_TIMER = 0x0113;
        /// <summary>
        /// Sensor timer id = 7901 + sensor index, so 7901 to 7932 cover indices 0 to 31; TimerFunc
        /// gets the index back by subtracting 7901.
        /// </summary>
        private const int WM_TIMER_CSC_SENSOR_01 = 7901;
        private const int WM_TIMER_CSC_SENSOR_32 = 7932;
        /// <summary>
        /// Camera timer ids 7801 to 7864 cover camera indices 0 to 63.
        /// </summary>
        private const int WM_TIMER_CSC_CAMERA_01 = 7801;
        private const int WM_TIMER_CSC_CAMERA_64 = 7864;
        /// <summary>
        /// Control timer ids 7701 to 7732 cover control indices 0 to 31. The three ranges do not
        /// overlap, so TimerFunc can classify a timer by its id alone.
        /// </summary>
        private const int WM_TIMER_CSC_CONTROL_01 = 7701;
        private const int WM_TIMER_CSC_CONTROL_32 = 7732;

        /// <summary>
        /// One button per slot, reused for every page; each button's Tag holds its slot number 0 to
        /// 15, and handlers add the page offset to get the absolute channel.
        /// </summary>
        private GraphicControls.Controls.Buttons.ButtonToggle[] buttonCameras;
        private GraphicControls.Controls.Buttons.ButtonToggle[] buttonSensors;
        private GraphicControls.Controls.Buttons.ButtonToggle[] buttonControls;
        /// <summary>
        /// Per-control setup indexed by absolute control number: the enable flag, a daily window in
        /// seconds since midnight (begin_time, end_time) and work_seconds for the auto-off timer.
        /// ControlSetup replaces the whole array.
        /// </summary>
        private ThreadCSCControlSetupEventArgs[] controlSetups;
        /// <summary>
        /// The authoritative state of every control; a control button's Active only mirrors this
        /// for controls on the page being shown.
        /// </summary>
        private bool[] controlStatusOnOff;
        private bool[] sensorStatusOnOff;
        private bool[] cameraStatusOnOff;
        /// <summary>
        /// True while a work_seconds auto-off timer is running for that control;
        /// SetControlStatusChange leaves such controls on, and TimerFunc clears the flag when the
        /// timer fires.
        /// </summary>
        private bool[] controlOnTimer;
        /// <summary>
        /// Set by a CONTROL_OUT_FROM_OTHERTHREAD trigger. The next button toggle of that control
        /// then uses the duration in timeControlOutFromOtherThread (seconds) instead of
        /// work_seconds, and clears both.
        /// </summary>
        private bool[] bControlOutFromOtherThread;
        private int[] timeControlOutFromOtherThread;
        /// <summary>
        /// The delegates let the public entry points hand their work to the UI thread through
        /// Invoke.
        /// </summary>
        private ThreadCSCEventDelegate SetIndividualCSCMsgDelegate;
        private ThreadCSCEventDelegate SetCSCDelegate;
        private ThreadCSCControlSetupEventDelegate SetCSCControlDelegate;
        public delegate void RefreshSensorControlStatusDelegate(object sender, EventArgs e);
        /// <summary>
        /// Invoked by the public RefreshSensorControlStatus when it is called from a thread other
        /// than the UI thread.
        /// </summary>
        public RefreshSensorControlStatusDelegate m_RefreshSensorControlStatusDelegate;

        /// <summary>
        /// Page size. The constructor sizes the three button arrays with it, and all page
        /// arithmetic divides channels into blocks of this size.
        /// </summary>
        public int MAX_TOGGLE_CHANNEL = 16;
        /// <summary>
        /// Buttons per row: slots 0 to 7 go on the first row and slots 8 to 15 on the second.
        /// </summary>
        public int MAX_ROW_CHANNEL = 8;

        /// <summary>
        /// Camera count; UpdateCameraStatusBar replaces it and reallocates cameraStatusOnOff to
        /// match.
        /// </summary>
        private int numberOfChannels = 64;
        /// <summary>
        /// One count shared by sensors and controls. It limits paging and visible buttons, but the
        /// sensor and control arrays stay 32 long.
        /// </summary>
        private int numberOfSenCon = 32;

        /// <summary>
        /// 紀錄 目前顯示的 channel
        /// </summary>
        private int cameraindex = 1;
        /// <summary>
        /// Page numbers start at 1: page p shows absolute indices 16*(p-1) to 16*p-1, so page 2
        /// covers 16 to 31.
        /// </summary>
        private int sensorindex = 1;
        private int controlindex = 1;

      
        /// <summary>
        /// The CurrentUICulture setter compares against this by name and reloads the group captions
        /// only when the name differs.
        /// </summary>
        public CultureInfo cultureInfo = CultureInfo.InvariantCulture;  // initialized by English
        public readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        /// <summary>
        /// Resource base name; ApplyCurrentUICulture reads the three group box captions from it.
        /// </summary>
        public readonly string stringResourceFileName = @"Resources.Resources.Main_Panel.Main_Form.MainForm";

        private System.Windows.Forms.GroupBox groupCamera;
        private System.Windows.Forms.GroupBox groupSensor;
        private System.Windows.Forms.GroupBox groupControl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonCamera_Pre;
        private System.Windows.Forms.Button buttonCamera_Next;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button_Sensor_Pre;
        private System.Windows.Forms.Button button_Sensor_Next;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button button_Control_Pre;
        private System.Windows.Forms.Button button_Control_Next;
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.Windows.Forms.Timer timerControl;
		/// <summary>
		/// Stays null here; Dispose disposes it only when it is not null.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public CameraStatusBar()
		{
			// Must come first: the lines below use the paging buttons and group boxes that it
			// creates.
			InitializeComponent();

            // Each paging button's Tag holds its group's CSC_ACTION, which the click handlers cast
            // and pass to setDisplayTextAccordingToToggled to redraw the right group.
            buttonCamera_Next.Tag = CSC_ACTION.CAMERA_BTN;
            buttonCamera_Pre.Tag = CSC_ACTION.CAMERA_BTN;
            //
            button_Sensor_Next.Tag = CSC_ACTION.SENSOR_BTN;
            button_Sensor_Pre.Tag = CSC_ACTION.SENSOR_BTN;
            //
            button_Control_Next.Tag = CSC_ACTION.CONTROL_BTN;
            button_Control_Pre.Tag = CSC_ACTION.CONTROL_BTN;
            //
            SetIndividualCSCMsgDelegate = new ThreadCSCEventDelegate(IndividualCSCBtnToggled);
            SetCSCDelegate = new ThreadCSCEventDelegate(this.SetCSC);
            SetCSCControlDelegate = new ThreadCSCControlSetupEventDelegate(this.ControlSetup);
            this.m_RefreshSensorControlStatusDelegate = new RefreshSensorControlStatusDelegate(this.RefreshSensorControlStatus);
            //
            OnTimerEventHandler = new TimerEventHandler(this.TimerFunc);
            // One entry per control (32). It is replaced by ControlSetup, and EnableHardwareSetup
            // stays false until then.
            controlSetups = new ThreadCSCControlSetupEventArgs[32];

			/////////////////////////
			System.Drawing.Point p = new System.Drawing.Point(0,0);

			// Slot i goes to x = 20*(i mod 8)+2 and to y = 22 on the first row or 46 on the
			// second; for example slot 10 lands at (42, 46).
			buttonCameras = new GraphicControls.Controls.Buttons.ButtonToggle[MAX_TOGGLE_CHANNEL];
			for (int i=0; i<MAX_TOGGLE_CHANNEL; i++ )
			{
                if (i >= MAX_ROW_CHANNEL)
                {
                    p.X = i - MAX_ROW_CHANNEL;
                    p.Y = 46;
                }
                else
                {
                    p.X = i;
                    p.Y = 22;
                }
				buttonCameras[i] = new GraphicControls.Controls.Buttons.ButtonToggle();
                buttonCameras[i].AllowInactive = true;
				buttonCameras[i].Visible = true;
				buttonCameras[i].AllowToggleWhenEnableFalse = true;
				buttonCameras[i].BackColor = System.Drawing.Color.Transparent;
				buttonCameras[i].DisabledImage = GraphicControls.Utils.ResourceHelper.LoadBitmap( Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Button.camera_off.jpg");
				// Slots start labelled 1 to 16; setDisplayTextAccordingToToggled relabels them
				// with absolute numbers when the page changes.
				buttonCameras[i].DisplayButtonText = String.Format("{0:D}", i+1);
				buttonCameras[i].DisplayTextColor = System.Drawing.Color.Black;
				buttonCameras[i].DragAndDrop = false;
				// Camera buttons start disabled, unlike the control buttons created below.
				buttonCameras[i].Enabled = false;
				buttonCameras[i].EnableText = true;
				buttonCameras[i].EnableToggle = true;
				buttonCameras[i].ForeColor = System.Drawing.Color.Transparent;
				buttonCameras[i].Location = new System.Drawing.Point(20*p.X+2, p.Y);
				buttonCameras[i].Name = String.Format("buttonCamera{0:D2}", i+1);
				buttonCameras[i].NormalImage = GraphicControls.Utils.ResourceHelper.LoadBitmap( Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Button.camera_off.jpg");
				buttonCameras[i].NotifyOnInactive = true;
                buttonCameras[i].OverImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Button.camera_off.jpg");
				buttonCameras[i].PressedImage = GraphicControls.Utils.ResourceHelper.LoadBitmap( Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Button.camera_on.jpg");
				buttonCameras[i].SizeOfFont = 8;
				// Camera slots take tab indices 31 to 46; sensor and control slots all use 0.
				buttonCameras[i].TabIndex = 31 + i;
				buttonCameras[i].TextAlignment = System.Drawing.StringAlignment.Center;
				buttonCameras[i].TransparencyEnabled = false;
				buttonCameras[i].TransparentPoint = new System.Drawing.Point(1, 1);
				buttonCameras[i].UseAlphaChannel = false;		
				// The slot number, not the channel; buttonCamera_Toggled adds (cameraindex-1)*16
				// to it.
				buttonCameras[i].Tag = i;
                // Only camera-off transitions lead to an event; see buttonCamera_Toggled.
                buttonCameras[i].Toggled += new EventHandler(buttonCamera_Toggled);
                this.groupCamera.Controls.Add(buttonCameras[i]);
            }

            p = new System.Drawing.Point(0, 0);
            // Same two-row layout as the camera buttons, inside the sensor group.
            buttonSensors = new GraphicControls.Controls.Buttons.ButtonToggle[MAX_TOGGLE_CHANNEL];
            for (int i = 0; i < MAX_TOGGLE_CHANNEL; i++)
            {
                if (i >= MAX_ROW_CHANNEL)
                {
                    p.X = i - MAX_ROW_CHANNEL;
                    p.Y = 46;
                }
                else
                {
                    p.X = i;
                    p.Y = 22;
                }
                buttonSensors[i] = new GraphicControls.Controls.Buttons.ButtonToggle();
                buttonSensors[i].AllowInactive = true;
                buttonSensors[i].AllowToggleWhenEnableFalse = true;
                buttonSensors[i].BackColor = System.Drawing.Color.Transparent;
                buttonSensors[i].DisabledImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Button.sensor_off.jpg");
                buttonSensors[i].DisplayButtonText = String.Format("{0:D}", i + 1);
                buttonSensors[i].DisplayTextColor = System.Drawing.Color.Black;
                buttonSensors[i].DragAndDrop = false;
                buttonSensors[i].Enabled = false;
                buttonSensors[i].EnableText = true;
                buttonSensors[i].EnableToggle = true;
                buttonSensors[i].ForeColor = System.Drawing.Color.Transparent;
                buttonSensors[i].Location = new System.Drawing.Point(20 * p.X + 2, p.Y);
                buttonSensors[i].Name = String.Format("buttonSensor{0:D2}", i + 1);
                buttonSensors[i].NormalImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Button.sensor_off.jpg");
                buttonSensors[i].NotifyOnInactive = true;
                buttonSensors[i].OverImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Button.sensor_off.jpg");
                buttonSensors[i].PressedImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Button.sensor_on.jpg");
                buttonSensors[i].SizeOfFont = 8;
                buttonSensors[i].TabIndex = 0;
                buttonSensors[i].TextAlignment = System.Drawing.StringAlignment.Center;
                buttonSensors[i].TransparencyEnabled = false;
                buttonSensors[i].TransparentPoint = new System.Drawing.Point(1, 1);
                buttonSensors[i].UseAlphaChannel = false;
                buttonSensors[i].Tag = i;
                // Forwards the absolute sensor number and new state through
                // OnSensorControlToggledHandler.
                buttonSensors[i].Toggled += new EventHandler(buttonSensor_Toggled);
                this.groupSensor.Controls.Add(buttonSensors[i]);
            }

            p = new System.Drawing.Point(0, 0);
            // Same two-row layout as the camera buttons, inside the control group.
            buttonControls = new GraphicControls.Controls.Buttons.ButtonToggle[MAX_TOGGLE_CHANNEL];
            for (int i = 0; i < MAX_TOGGLE_CHANNEL; i++)
            {
                if (i >= MAX_ROW_CHANNEL)
                {
                    p.X = i - MAX_ROW_CHANNEL; 
                    p.Y = 46;
                }
                else
                {
                    p.X = i;
                    p.Y = 22;
                }
                buttonControls[i] = new GraphicControls.Controls.Buttons.ButtonToggle();
                buttonControls[i].AllowInactive = true;
                buttonControls[i].AllowToggleWhenEnableFalse = true;
                buttonControls[i].BackColor = System.Drawing.Color.Transparent;
                buttonControls[i].DisabledImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Button.control_off.jpg");
                buttonControls[i].DisplayButtonText = String.Format("{0:D}", i + 1);
                buttonControls[i].DisplayTextColor = System.Drawing.Color.Black;
                buttonControls[i].DragAndDrop = false;
                // Control buttons start enabled; once ControlSetup runs, a control whose setup has
                // con_enable false is disabled.
                buttonControls[i].Enabled = true;
                buttonControls[i].EnableText = true;
                buttonControls[i].EnableToggle = true;
                buttonControls[i].ForeColor = System.Drawing.Color.Transparent;
                buttonControls[i].Location = new System.Drawing.Point(20*p.X+2, p.Y);
                buttonControls[i].Name = String.Format("buttonSensor{0:D2}", i + 1);
                buttonControls[i].NormalImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Button.control_off.jpg");
                buttonControls[i].NotifyOnInactive = true;
                buttonControls[i].OverImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Button.control_off.jpg");
                buttonControls[i].PressedImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Button.control_on.jpg");
                buttonControls[i].SizeOfFont = 8;
                buttonControls[i].TabIndex = 0;
                buttonControls[i].TextAlignment = System.Drawing.StringAlignment.Center;
                buttonControls[i].TransparencyEnabled = false;
                buttonControls[i].TransparentPoint = new System.Drawing.Point(1, 1);
                buttonControls[i].UseAlphaChannel = false;
                buttonControls[i].Tag = i;
                // Clicks run buttonControl_Toggled, which updates state, timers and events.
                // IndividualCSCBtnToggled detaches this handler for a moment while it sets Active
                // itself.
                buttonControls[i].Toggled += new EventHandler(buttonControl_Toggled);
                this.groupControl.Controls.Add(buttonControls[i]);
            }

            // Cameras follow numberOfChannels (64 here). The sensor and control arrays are fixed
            // at 32, which matches the 32 ids in each timer range and the 32 bits of the int
            // control mask.
            cameraStatusOnOff = new bool[numberOfChannels];
            sensorStatusOnOff = new bool[32];
            controlStatusOnOff = new bool[32];
            controlOnTimer = new bool[32];
            bControlOutFromOtherThread = new bool[32];
            timeControlOutFromOtherThread = new int[32];
            // The arrays already hold false and 0 after allocation; the loops restate that
            // default.
            for (int i = 0; i < sensorStatusOnOff.Length; i++)
            {
                sensorStatusOnOff[i] = false;
                controlStatusOnOff[i] = false;
                controlOnTimer[i] = false;
                sensorStatusOnOff[i] = false;
                controlStatusOnOff[i] = false;
                controlOnTimer[i] = false;
                bControlOutFromOtherThread[i] = false;
                bControlOutFromOtherThread[i] = false;
                timeControlOutFromOtherThread[i] = 0;
                timeControlOutFromOtherThread[i] = 0;
            }

            for (int i = 0; i < cameraStatusOnOff.Length; i++)
            {
                cameraStatusOnOff[i] = false;
                cameraStatusOnOff[i] = false;
            }


            // A Forms timer whose Tick runs on the UI thread once a second and drives
            // checkTimeOfControl. That method does nothing until ControlSetup has set
            // EnableHardwareSetup.
            timerControl = new Timer();

            //設定 Timer 屬性對timer進行時間週期屬性設定
            timerControl.Interval = 1000;

            timerControl.Tick += new EventHandler(timerproc);            
            timerControl.Enabled = true;   

            // 初始化狀態 之後會有setDisplayTextAccordingToToggled 做校正   
            if (cameraStatusOnOff.Length <= MAX_TOGGLE_CHANNEL)
            {
                //正前與後兩個 switch 按鈕及 buttons 都 disable
                this.buttonCamera_Next.Enabled = this.buttonCamera_Pre.Enabled = false;
            }

            // With the default sizes (64 cameras, 32 controls and sensors) none of these checks is
            // true, so all paging buttons start enabled. UpdateCameraStatusBar and
            // UpdateSensorControlStatusBar recompute them from the real counts.
            if (controlStatusOnOff.Length <= MAX_TOGGLE_CHANNEL)
            {
                this.button_Control_Next.Enabled = this.button_Control_Pre.Enabled = false;
            }

            if (sensorStatusOnOff.Length <= MAX_TOGGLE_CHANNEL)
            {
                this.button_Sensor_Next.Enabled = this.button_Sensor_Pre.Enabled = false;
            }
        }
		
		
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here; Win32 timers still armed on the handle
			// are not cancelled by this method.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#region Localization
		/// <summary>
		/// Setting a culture whose Name equals the current one does nothing; a different name
		/// stores it and reloads the group captions.
		/// </summary>
		public CultureInfo CurrentUICulture
		{
			get
			{
				return cultureInfo;
			}
			set
			{
				// A case-sensitive comparison of the two culture names under the invariant
				// culture.
				if (String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
					return;
				cultureInfo = value;
				ApplyCurrentUICulture();
			}
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CameraStatusBar));
            this.groupCamera = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonCamera_Pre = new System.Windows.Forms.Button();
            this.buttonCamera_Next = new System.Windows.Forms.Button();
            this.groupSensor = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button_Sensor_Pre = new System.Windows.Forms.Button();
            this.button_Sensor_Next = new System.Windows.Forms.Button();
            this.groupControl = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button_Control_Pre = new System.Windows.Forms.Button();
            this.button_Control_Next = new System.Windows.Forms.Button();
            this.groupCamera.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupSensor.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupControl.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupCamera
            // 
            this.groupCamera.Controls.Add(this.panel1);
            this.groupCamera.Location = new System.Drawing.Point(0, 0);
            this.groupCamera.Name = "groupCamera";
            this.groupCamera.Size = new System.Drawing.Size(164, 87);
            this.groupCamera.TabIndex = 4;
            this.groupCamera.TabStop = false;
            this.groupCamera.Text = "Channel";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.buttonCamera_Pre);
            this.panel1.Controls.Add(this.buttonCamera_Next);
            this.panel1.Location = new System.Drawing.Point(5, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(154, 18);
            this.panel1.TabIndex = 0;
            // 
            // buttonCamera_Pre
            // 
            this.buttonCamera_Pre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCamera_Pre.Location = new System.Drawing.Point(1, 1);
            this.buttonCamera_Pre.Name = "buttonCamera_Pre";
            this.buttonCamera_Pre.Size = new System.Drawing.Size(20, 16);
            this.buttonCamera_Pre.TabIndex = 1;
            this.buttonCamera_Pre.Text = "<<";
            this.buttonCamera_Pre.Click += new System.EventHandler(this.buttonCamera_Pre_Click);
            // 
            // buttonCamera_Next
            // 
            this.buttonCamera_Next.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCamera_Next.Location = new System.Drawing.Point(133, 1);
            this.buttonCamera_Next.Name = "buttonCamera_Next";
            this.buttonCamera_Next.Size = new System.Drawing.Size(20, 16);
            this.buttonCamera_Next.TabIndex = 0;
            this.buttonCamera_Next.Text = ">>";
            this.buttonCamera_Next.Click += new System.EventHandler(this.buttonCamera_Next_Click);
            // 
            // groupSensor
            // 
            this.groupSensor.Controls.Add(this.panel2);
            this.groupSensor.Location = new System.Drawing.Point(1, 91);
            this.groupSensor.Name = "groupSensor";
            this.groupSensor.Size = new System.Drawing.Size(164, 87);
            this.groupSensor.TabIndex = 5;
            this.groupSensor.TabStop = false;
            this.groupSensor.Text = "Sensor";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.button_Sensor_Pre);
            this.panel2.Controls.Add(this.button_Sensor_Next);
            this.panel2.Location = new System.Drawing.Point(5, 65);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(154, 18);
            this.panel2.TabIndex = 2;
            // 
            // button_Sensor_Pre
            // 
            this.button_Sensor_Pre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Sensor_Pre.Location = new System.Drawing.Point(1, 1);
            this.button_Sensor_Pre.Name = "button_Sensor_Pre";
            this.button_Sensor_Pre.Size = new System.Drawing.Size(20, 16);
            this.button_Sensor_Pre.TabIndex = 1;
            this.button_Sensor_Pre.Text = "<<";
            this.button_Sensor_Pre.Click += new System.EventHandler(this.button_Sensor_Pre_Click);
            // 
            // button_Sensor_Next
            // 
            this.button_Sensor_Next.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Sensor_Next.Location = new System.Drawing.Point(133, 1);
            this.button_Sensor_Next.Name = "button_Sensor_Next";
            this.button_Sensor_Next.Size = new System.Drawing.Size(20, 16);
            this.button_Sensor_Next.TabIndex = 0;
            this.button_Sensor_Next.Text = ">>";
            this.button_Sensor_Next.Click += new System.EventHandler(this.button_Sensor_Next_Click);
            // 
            // groupControl
            // 
            this.groupControl.Controls.Add(this.panel3);
            this.groupControl.Location = new System.Drawing.Point(1, 180);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(164, 87);
            this.groupControl.TabIndex = 6;
            this.groupControl.TabStop = false;
            this.groupControl.Text = "Control";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.button_Control_Pre);
            this.panel3.Controls.Add(this.button_Control_Next);
            this.panel3.Location = new System.Drawing.Point(5, 65);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(154, 18);
            this.panel3.TabIndex = 3;
            // 
            // button_Control_Pre
            // 
            this.button_Control_Pre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Control_Pre.Location = new System.Drawing.Point(0, 0);
            this.button_Control_Pre.Name = "button_Control_Pre";
            this.button_Control_Pre.Size = new System.Drawing.Size(20, 16);
            this.button_Control_Pre.TabIndex = 1;
            this.button_Control_Pre.Text = "<<";
            this.button_Control_Pre.Click += new System.EventHandler(this.button_Control_Pre_Click);
            // 
            // button_Control_Next
            // 
            this.button_Control_Next.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Control_Next.Location = new System.Drawing.Point(131, 0);
            this.button_Control_Next.Name = "button_Control_Next";
            this.button_Control_Next.Size = new System.Drawing.Size(20, 16);
            this.button_Control_Next.TabIndex = 0;
            this.button_Control_Next.Text = ">>";
            this.button_Control_Next.Click += new System.EventHandler(this.button_Control_Next_Click);
            // 
            // CameraStatusBar
            // 
            this.BackColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.groupCamera);
            this.Controls.Add(this.groupSensor);
            this.Controls.Add(this.groupControl);
            this.Name = "CameraStatusBar";
            this.Size = new System.Drawing.Size(168, 272);
            this.groupCamera.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupSensor.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupControl.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Hides the base Visible with new, so the thread marshalling applies only to callers that
        /// use a CameraStatusBar reference. Off the UI thread the setter goes through SetCSC, which
        /// sets Visible again on the UI thread and so takes the direct branch.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    if (SetCSCDelegate != null)
                        this.Invoke(SetCSCDelegate, new object[] { this, new ThreadCSCEventArgs(CSC_OPERATION.VISIBLE, value) });
                }
                else
                {
                    base.Visible = value;
                }
            }
        }
        //

        private bool enableHardwareSetup;
        /// <summary>
        /// Becomes true when ControlSetup runs. Until then page redraws ignore the setup enable
        /// flags and checkTimeOfControl returns at once.
        /// </summary>
        public bool EnableHardwareSetup
        {
            get
            {
                return enableHardwareSetup;
            }
            set
            { 
                this.enableHardwareSetup = value;
            }
        }
      

        /// <summary>
        /// 接叫 by CameraStatusBar.SetCSCDelegate
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetCSC(object sender, ThreadCSCEventArgs e)
        {
            // Returns without action if no window handle is available.
            if (!this.IsHandleCreated && (this.Handle == IntPtr.Zero)) return;

            // Only VISIBLE is acted on; any other operation is ignored.
            CSC_OPERATION op = e.operation;
            switch (op)
            {
                case CSC_OPERATION.VISIBLE:
                    {
                        // This runs on the UI thread, so the Visible setter takes its direct
                        // branch and does not Invoke again.
                        this.Visible = e.visible;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        #region buttonsCSC控制
        //CameraStatusBar 全部的 sensor/control/camera 的 button
        private void setDisplayTextAccordingToToggled(bool toggled, CSC_ACTION action)
        {
            // Redraws one group's 16 slots for its current page from the status array. Slots past
            // the last channel are hidden. For example, 20 cameras on page 2 gives baseNum 16 and
            // visibleNum 4, so slots 0 to 3 show 17 to 20 and slots 4 to 15 are hidden.
            switch (action)
            {
                case CSC_ACTION.CAMERA_BTN:
                    {
                        // baseNum is the first absolute index of the page. With 64 cameras on page
                        // 4: baseNum 48, visibleNum 64-48 = 16, so the slots show 49 to 64.
                        int baseNum = (cameraindex - 1) * MAX_TOGGLE_CHANNEL;
                        int visibleNum = numberOfChannels - (cameraindex - 1) * MAX_TOGGLE_CHANNEL;
                        if (visibleNum > MAX_TOGGLE_CHANNEL)
                            visibleNum = MAX_TOGGLE_CHANNEL;

                        for (int i = 0; i < visibleNum; i++)
                        {
                            //Button 邏輯值 showOrNot
                            this.buttonCameras[i].DisplayButtonText = String.Format("{0:D}", baseNum + 1);
                            // Active is assigned while the button is disabled and has
                            // AllowToggleWhenEnableFalse cleared. Both flags are then restored,
                            // the button is repainted while enabled, and camera buttons are left
                            // disabled again.
                            this.buttonCameras[i].Enabled = false;
                            this.buttonCameras[i].AllowToggleWhenEnableFalse = false;
                            this.buttonCameras[i].Active = cameraStatusOnOff[baseNum];
                            this.buttonCameras[i].AllowToggleWhenEnableFalse = true;
                            this.buttonCameras[i].Enabled = true;
                            this.buttonCameras[i].Invalidate();
                            this.buttonCameras[i].Enabled = false;
                            this.buttonCameras[i].Visible = true;
                            baseNum++;
                        }
                        if (visibleNum < MAX_TOGGLE_CHANNEL)
                        {
                            for (int i = visibleNum; i < MAX_TOGGLE_CHANNEL; i++)
                                this.buttonCameras[i].Visible = false;
                        }

                        break;
                    }
                case CSC_ACTION.SENSOR_BTN:
                    {
                        // Equals (sensorindex-1)*16. Sensors and controls share numberOfSenCon, so
                        // both groups page over the same count.
                        int baseNum = sensorindex * MAX_TOGGLE_CHANNEL - MAX_TOGGLE_CHANNEL;
                        int visibleNum = numberOfSenCon - (sensorindex - 1) * MAX_TOGGLE_CHANNEL;

                        if (visibleNum > MAX_TOGGLE_CHANNEL)
                            visibleNum = MAX_TOGGLE_CHANNEL;

                        for (int i = 0; i < visibleNum; i++)
                        {
                            this.buttonSensors[i].DisplayButtonText = String.Format("{0:D}", baseNum + 1);
                            this.buttonSensors[i].Enabled = false;
                            this.buttonSensors[i].AllowToggleWhenEnableFalse = false;
                            this.buttonSensors[i].Active = sensorStatusOnOff[baseNum];
                            this.buttonSensors[i].AllowToggleWhenEnableFalse = true;
                            this.buttonSensors[i].Enabled = true;
                            this.buttonSensors[i].Invalidate();
                            this.buttonSensors[i].Enabled = false;
                            this.buttonSensors[i].Visible = true;
                            baseNum++;
                        }
                        if (visibleNum < MAX_TOGGLE_CHANNEL)
                        {
                            for (int i = visibleNum; i < MAX_TOGGLE_CHANNEL; i++)
                                this.buttonSensors[i].Visible = false;
                        }
                        break;
                    }
                case CSC_ACTION.CONTROL_BTN:
                    {
                        int baseNum = controlindex * MAX_TOGGLE_CHANNEL - MAX_TOGGLE_CHANNEL;
                        int visibleNum = numberOfSenCon - (controlindex - 1) * MAX_TOGGLE_CHANNEL;

                        if (visibleNum > MAX_TOGGLE_CHANNEL)
                            visibleNum = MAX_TOGGLE_CHANNEL;

                        for (int i = 0; i < visibleNum; i++)
                        {
                            this.buttonControls[i].DisplayButtonText = String.Format("{0:D}", baseNum + 1);
                            this.buttonControls[i].Enabled = false;
                            this.buttonControls[i].AllowToggleWhenEnableFalse = false;
                            this.buttonControls[i].Active = controlStatusOnOff[baseNum];
                            this.buttonControls[i].AllowToggleWhenEnableFalse = true;
                            this.buttonControls[i].Enabled = true;
                            this.buttonControls[i].Visible = true;
                            this.buttonControls[i].Invalidate();

                            // With setup active, a control whose setup has con_enable false is
                            // left disabled and not toggleable. Enabled controls keep the enabled
                            // state set just above.
                            if (this.EnableHardwareSetup) //如果不要做controlSetup的話，這個地方會強制將 Enabled 改成 false
                            {
                                if (controlSetups[baseNum].con_enable == false)
                                {
                                    this.buttonControls[i].AllowToggleWhenEnableFalse = controlSetups[baseNum].con_enable;		// Enable control only if spec. file control is ON (in addition to Active status)
                                    this.buttonControls[i].Enabled = controlSetups[baseNum].con_enable;

                                }
                            }
                            baseNum++;
                        }
                        if (visibleNum < MAX_TOGGLE_CHANNEL)
                        {
                            for (int i = visibleNum; i < MAX_TOGGLE_CHANNEL; i++)
                                this.buttonControls[i].Visible = false;
                        }
                        break;
                    }
            }
            return;
        }

        public void UpdateCameraStatusBar(int nMaxChannelSupport)
        {
            // The status array is reallocated, so every camera reads as off and the view returns
            // to page 1. TimerFunc and cameraToggledByTrigger ignore camera indices at or above
            // the new count.
            this.numberOfChannels = nMaxChannelSupport;
            this.cameraStatusOnOff = new bool[this.numberOfChannels];
            this.cameraindex = 1; // 重設在 channnel 1

            // Paging is only possible when the cameras do not fit one page; for example 20 cameras
            // enables both arrows and 16 disables them.
            if (this.numberOfChannels <= MAX_TOGGLE_CHANNEL)
            {
                this.buttonCamera_Next.Enabled = this.buttonCamera_Pre.Enabled = false;
            }
            else
            {
                this.buttonCamera_Next.Enabled = this.buttonCamera_Pre.Enabled = true;
            }
            setDisplayTextAccordingToToggled(true, CSC_ACTION.CAMERA_BTN);
        }

        public void UpdateSensorControlStatusBar(int nMaxSenConSupport)
        {
            // Only the count changes; the sensor and control arrays keep their 32 entries and
            // their states. Both groups return to page 1.
            this.numberOfSenCon = nMaxSenConSupport;
            this.controlindex = this.sensorindex = 1;

            if (numberOfSenCon <= MAX_TOGGLE_CHANNEL)
            {
                this.button_Control_Next.Enabled = this.button_Control_Pre.Enabled = false;
                this.button_Sensor_Next.Enabled = this.button_Sensor_Pre.Enabled = false;
            }
            else
            {
                this.button_Control_Next.Enabled = this.button_Control_Pre.Enabled = true;
                this.button_Sensor_Next.Enabled = this.button_Sensor_Pre.Enabled = true;
            }
            setDisplayTextAccordingToToggled(true, CSC_ACTION.SENSOR_BTN);
            setDisplayTextAccordingToToggled(true, CSC_ACTION.CONTROL_BTN);

            // A count of zero or less hides both the sensor and the control groups.
            if (numberOfSenCon <= 0)
            {
                this.groupSensor.Visible = false;
                this.groupControl.Visible = false;
            }
            else
            {
                this.groupSensor.Visible = true;
                this.groupControl.Visible = true;
            }
        }
        #endregion

        #region buttonsCSC 和 funcIngroupsCSC function 呼叫
        private void buttonCSCNext_Toggled(object sender, System.EventArgs e)
        {
            // Redraws the group named by the CSC_ACTION stored in the sender's Tag.
            setDisplayTextAccordingToToggled(((ButtonToggle)sender).Active, (CSC_ACTION)((ButtonToggle)sender).Tag);
        }

        private void buttonCamera_Toggled(object sender, System.EventArgs e)
        {
            int buttonId = (int)((GraphicControls.Controls.Buttons.ButtonToggle)sender).Tag;
            bool active = ((GraphicControls.Controls.Buttons.ButtonToggle)sender).Active;
            // Absolute camera = slot + page offset; slot 3 on page 2 gives 3 + 16 = 19.
            int _channel = buttonId + (cameraindex-1) * MAX_TOGGLE_CHANNEL;

            // Releasing a camera button is reported through StopRecording. Pressing one raises
            // nothing, and cameraStatusOnOff is not updated here.
            if (active == false)
            {
                // 只送出 camera off 的 signal	出去給 StreamFactory 接收
                // StreamFactory 會自動 trigger 下一個 camera on 
                if (this.StopRecording != null)
                    this.StopRecording(this, _channel);
            }
        }

        private void buttonSensor_Toggled(object sender, System.EventArgs e)
        {
            int buttonId = (int)((GraphicControls.Controls.Buttons.ButtonToggle)sender).Tag;
            bool active = ((GraphicControls.Controls.Buttons.ButtonToggle)sender).Active;
            // The sensor's absolute number is computed the same way as for cameras.
            // sensorStatusOnOff is not updated here; the state only goes out through the event.
            int _channel = buttonId + (sensorindex - 1) * MAX_TOGGLE_CHANNEL;
            if (this.OnSensorControlToggledHandler != null)
            {
                OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.SENSOR_BTN, _channel, active));
            }
        }
        public void ActiveateControl_Toggled(int _nIndex, bool _bPressed)
        {
            // Sets a control by absolute index (0 to 31) from code. The button is updated when the
            // control is on the current page; otherwise only the indicator event is raised.
            controlStatusOnOff[_nIndex] = _bPressed;
            if (isNextBtnsSychronizedWithCSC(_nIndex, MAX_TOGGLE_CHANNEL, CSC_ACTION.CONTROL_BTN))
            {
                // Subtracting 16 maps indices 16 to 31 onto slots 0 to 15, which covers the second
                // page of the 32 controls.
                if (_nIndex >= MAX_TOGGLE_CHANNEL)
                    this.buttonControls[_nIndex - MAX_TOGGLE_CHANNEL].Active = controlStatusOnOff[_nIndex];
                else
                    this.buttonControls[_nIndex].Active = controlStatusOnOff[_nIndex];
            }
            else
            {
                if (this.OnButtonsIndicatorHandler !=null)
                    OnButtonsIndicatorHandler(this,  new CSCOperationChangedEventArgs(CSC_ACTION.CONTROL_BTN, _nIndex, _bPressed ));	
            }
            // 準備送出 control status
            int controlmask = 0;
            // Rebuilds the full control mask; for example, controls 0 and 3 on gives 1 + 8 = 9.
            for (int i = 0; i < controlStatusOnOff.Length; i++)
            {
                if (controlStatusOnOff[i] == true)
                    controlmask |= 1 << i;
            }

            // 送出(coming from spec file ) 要 toggle 哪幾個 camera/control 及每個 camera 該開幾秒
            // 會 cause 修改 本身 CameraStatusBar 的 button
            if (this.OnCSCOperationChangedHandler != null)
                OnCSCOperationChangedHandler(this, new CSCOperationChangedEventArgs(CSC_ACTION.CONTROL_BTN, _nIndex, controlmask));
            
            // control 有設時間 見過要把它關掉

            bool bControlInTimeRange = CheckControlInActiveTime(_nIndex);
                
            // 不論(off/on)  都要砍掉 timer
            this.controlOnTimer[_nIndex] = false;
            // The running timer is killed first, so a new press restarts the countdown and a
            // release cancels the pending auto-off.
            KillTimer(this.Handle, WM_TIMER_CSC_CONTROL_01 + _nIndex);
            // The auto-off timer is armed only for a press outside the control's daily window with
            // positive work_seconds; work_seconds 10 gives 10*1000+500 = 10500 ms.
            if (_bPressed && !bControlInTimeRange && controlSetups[_nIndex].work_seconds > 0)
            {
                this.controlOnTimer[_nIndex] = true;
                SetTimer(this.Handle, WM_TIMER_CSC_CONTROL_01 + _nIndex, controlSetups[_nIndex].work_seconds * 1000 + 500, null);
            }
            if (this.OnSensorControlToggledHandler != null )
            {
                OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.CONTROL_BTN, _nIndex, _bPressed ));
            }
        }

        /// <summary>
        /// Returns true only when the control is enabled, has a real window (begin and end differ)
        /// and the current second falls inside it; begin is inclusive and end exclusive.
        /// </summary>
        public bool CheckControlInActiveTime(int controlID)// 判斷 control
        {
            DateTime dtout = DateTime.Now;
            // Seconds since midnight, 0 to 86399; for example 13:05:10 gives 46800+300+10 = 47110.
            long CurrentSeconds = dtout.Hour * 3600 + dtout.Minute * 60 + dtout.Second;

            if(controlSetups[controlID].con_enable == false || controlSetups[controlID].begin_time == controlSetups[controlID].end_time)
                return false; //不在時間範圍中，那control可以直接開

           // Same-day window: begin 8:00 (28800) and end 18:00 (64800) gives true at 12:00 (43200)
           // and false at exactly 18:00.
           if( controlSetups[controlID].begin_time < controlSetups[controlID].end_time)// 白天waitting
           {
                //目前時間小於 begin_time 絕對在 timeRange外
                if (CurrentSeconds < controlSetups[controlID].begin_time)
                   return false;
                // 目前時間大於 endTime 絕對在 timeRange外
                if (CurrentSeconds >= controlSetups[controlID].end_time)
                   return false;
           }
           else if (controlSetups[controlID].begin_time > controlSetups[controlID].end_time)//晚上waitting
           {
               // The window runs past midnight. With begin 22:00 (79200) and end 6:00 (21600),
               // times from 6:00 up to but not including 22:00 are outside; 23:00 and 3:00 are
               // inside.
               if (controlSetups[controlID].end_time <= CurrentSeconds && CurrentSeconds < controlSetups[controlID].begin_time)
                   return false;
           }
           // Also reached when begin and end are equal, but the first check has already returned
           // false for that case.
           return true;
        }
        
        private void buttonControl_Toggled(object sender, System.EventArgs e)
        {
            int buttonId = (int)((GraphicControls.Controls.Buttons.ButtonToggle)sender).Tag;
            bool active = ((GraphicControls.Controls.Buttons.ButtonToggle)sender).Active;
            int controlmask = 0;
            int index = 0;

            // Slot plus page offset; slot 5 on page 2 sets control 21.
            controlStatusOnOff[buttonId + (controlindex-1) * MAX_TOGGLE_CHANNEL] = active;
            index = buttonId + (controlindex-1) * MAX_TOGGLE_CHANNEL;
            // The indicator event uses the absolute index and goes out before the mask is rebuilt.
            if (this.OnButtonsIndicatorHandler != null)
                OnButtonsIndicatorHandler(this, new CSCOperationChangedEventArgs(CSC_ACTION.CONTROL_BTN, index, ((GraphicControls.Controls.Buttons.ButtonToggle)sender).Active)); 
            
            for (int i = 0; i < controlStatusOnOff.Length; i++)
            {
                if (controlStatusOnOff[i] == true)
                    controlmask |= 1 << i;
            }

            if (this.OnCSCOperationChangedHandler != null)
                OnCSCOperationChangedHandler(this, new CSCOperationChangedEventArgs(CSC_ACTION.CONTROL_BTN, index, controlmask));
            
            // control 有設時間 見過要把它關掉
            bool active1 = ((GraphicControls.Controls.Buttons.ButtonToggle)sender).Active;
            int chan = index;
            // Inside the daily window no auto-off timer is armed, so the control is held by the
            // window logic instead.
            bool bControlInTimeRange = CheckControlInActiveTime(index);

            // 不論(off/on)  都要砍掉 timer
            this.controlOnTimer[index] = false;
            // Any running timer is cancelled whether the button went on or off.
            KillTimer(this.Handle, WM_TIMER_CSC_CONTROL_01 + index);
            // Normal toggles use the setup's work_seconds. After a CONTROL_OUT_FROM_OTHERTHREAD
            // trigger, the duration it stored is used once instead.
            if (!bControlOutFromOtherThread[index])
            {
                if (active1 && !bControlInTimeRange && controlSetups[index].work_seconds > 0)
                {
                    this.controlOnTimer[index] = true;
                    SetTimer(this.Handle, WM_TIMER_CSC_CONTROL_01 + index, controlSetups[index].work_seconds * 1000 + 500, null);
                }
            }
            else
            {
                if (active1 && !bControlInTimeRange && timeControlOutFromOtherThread[index] > 0)
                {
                    this.controlOnTimer[index] = true;
                    SetTimer(this.Handle, WM_TIMER_CSC_CONTROL_01 + index, timeControlOutFromOtherThread[index] * 1000 + 500, null);
                }
                // The flag and duration are cleared on either state, so later toggles use
                // work_seconds again.
                ResetControlOutFromOtherThread(index, false, 0);
            }

            if (this.OnSensorControlToggledHandler != null)
            {
                OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.CONTROL_BTN, chan, active1));
            }
        }
       
        // camera
        private void cameraToggledByTrigger(int index, bool pressed)
        {
            // Indices at or above the configured camera count are ignored.
            if (index >= this.numberOfChannels)
                return ;

            cameraStatusOnOff[index] = pressed;
            if (this.OnButtonsIndicatorHandler != null) // 讓別的component知道
                OnButtonsIndicatorHandler(this, new CSCOperationChangedEventArgs(CSC_ACTION.CAMERA_BTN, index, pressed));
            if (isNextBtnsSychronizedWithCSC(index, MAX_TOGGLE_CHANNEL, CSC_ACTION.CAMERA_BTN))
            {
                // The slot is the index mod 16; for example camera 37 on page 3 lands in slot 5.
                int buttonindex = index % MAX_TOGGLE_CHANNEL;
                this.buttonCameras[buttonindex].Active = pressed;
            }
            if (pressed)
            {
                // Kill-then-set restarts the two-second window, so each repeated trigger extends
                // the time the camera stays on. When the timer fires, TimerFunc turns the camera
                // off and raises StopRecording.
                KillTimer(this.Handle, WM_TIMER_CSC_CAMERA_01 + index);
                SetTimer(this.Handle, WM_TIMER_CSC_CAMERA_01 + index, 2000, null); //ch的按紐會開2秒
            }
        }

        private void sensorToggledByTrigger(int index, bool pressed)
        {
            // The index is used directly as a sensor index in 0 to 31.
            sensorStatusOnOff[index] = pressed;
            if (this.OnButtonsIndicatorHandler != null) // 讓別的component知道
                OnButtonsIndicatorHandler(this, new CSCOperationChangedEventArgs(CSC_ACTION.SENSOR_BTN, index, pressed));

            if (isNextBtnsSychronizedWithCSC(index, MAX_TOGGLE_CHANNEL, CSC_ACTION.SENSOR_BTN))
            {
                // Indices of 16 and above map to slots by subtracting 16, which covers the second
                // of two pages.
                if (index >= MAX_TOGGLE_CHANNEL)
                    this.buttonSensors[index - MAX_TOGGLE_CHANNEL].Active = sensorStatusOnOff[index];
                else
                    this.buttonSensors[index].Active = sensorStatusOnOff[index];
            }
            if (this.OnSensorControlToggledHandler != null)
            {
                OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.SENSOR_BTN, index, sensorStatusOnOff[index]));
            }

            // No KillTimer first: re-arming the same id on this window replaces the running timer,
            // so a repeated trigger restarts the 5.5 s countdown.
            SetTimer(this.Handle, WM_TIMER_CSC_SENSOR_01 + index, 5500, null);
        }

        private void IndividualCSCBtnToggled(object sender, ThreadCSCEventArgs e)
        {
            // Runs on the UI thread (see SetIndividualCSCBtnToggled). It first records the trigger
            // in the status arrays, then resynchronises the control button and raises the control
            // events.
            if (!this.IsHandleCreated && (this.Handle == IntPtr.Zero)) return;

            int controlmask = 0;
            switch (e.action)
            {
                // Marks the control on and stores relatedCSCID as the seconds that the next button
                // toggle of this control will use for its auto-off timer.
                case CSC_ACTION.CONTROL_OUT_FROM_OTHERTHREAD:
                    {
                        ResetControlOutFromOtherThread(e.buttonID, true, e.relatedCSCID);
                        controlStatusOnOff[e.buttonID] = true;
                        break;
                    }
                case CSC_ACTION.CONTROL_BTN:
                    {
                        // Turns the control off and clears any pending other-thread duration.
                        ResetControlOutFromOtherThread(e.buttonID, false, 0);
                        controlStatusOnOff[e.buttonID] = false;
                        if (this.OnSensorControlToggledHandler != null)
                        {
                            OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.CONTROL_BTN, e.buttonID, controlStatusOnOff[e.buttonID]));
                        }
                        break;
                    }
                // relatedwithOtherCSC false means a sensor trigger (on, with a 5.5 s auto-off).
                // True means e.buttonID names a control that is switched on.
                case CSC_ACTION.SENSOR_BTN:
                    {
                        //如果是 Sensor 觸發的，一定是 TYPE_E 本來就要 Sensor 與 Control 一起開
                        if (e.relatedwithOtherCSC == false)
                        {
                            this.sensorToggledByTrigger(e.buttonID, true);
                        }
                        else //代表是 TYPE_E 所觸發出的 Contrl 的訊號
                        {
                            controlStatusOnOff[e.buttonID] = true;
                            if (this.OnSensorControlToggledHandler != null)
                            {
                                OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.CONTROL_BTN, e.buttonID, controlStatusOnOff[e.buttonID]));
                            }
                        }
                        break;
                    }
                case CSC_ACTION.CAMERA_BTN:
                    {
                        // Each set bit turns on that camera with its two-second timer; for example
                        // mask 0x5 turns on cameras 0 and 2.
                        for (int i = 0; i < 64; i++)
                        {
                            if (((long)e.cameraEnableMask & (1L << i)) != 0)
                            {
                                this.cameraToggledByTrigger(i, true);
                            }
                        }
                        break;
                    }
            }
            // Every action other than NONE continues below, and the code there uses e.buttonID as
            // a control index.
            if(e.action == CSC_ACTION.NONE) return ;
            
            for (int i = 0; i < controlStatusOnOff.Length; i++)
            {
                if (controlStatusOnOff[i] == true)
                    controlmask |= 1 << i;
            }
            // Control on the shown page: the button is brought in line with the state. Otherwise
            // the full mask is sent with relatedCSCID and the button is left as it is.
            if (isNextBtnsSychronizedWithCSC(e.buttonID, MAX_TOGGLE_CHANNEL, CSC_ACTION.CONTROL_BTN))
            {
                
                //真正對應到 Button 的 Index
                int trueButtonIndex = e.buttonID;
                if (e.buttonID >= MAX_TOGGLE_CHANNEL)
                    trueButtonIndex = e.buttonID - MAX_TOGGLE_CHANNEL;

                // With the handler detached, assigning Active below cannot run
                // buttonControl_Toggled; it is attached again at the end of this block.
                this.buttonControls[trueButtonIndex].Toggled -= new EventHandler(buttonControl_Toggled);
                Boolean bSensorTriggered = false;
                //如果 User 手動更動了 前面幾個 button 的邏輯值，order 的 controlMask 已經不 match 了
                if (this.buttonControls[trueButtonIndex].Active != controlStatusOnOff[e.buttonID])
                {
                    bSensorTriggered = true;
                }

                this.buttonControls[trueButtonIndex].Active = controlStatusOnOff[e.buttonID];

                //只有在前面幾個 button 的邏輯狀態，沒有被手動修改時，才重送 OnSensorControlToggledHandler 與 OnCSCOperationChangedHandler
                if (this.OnButtonsIndicatorHandler != null) // Change Title Bar 指示按了 control幾 ; 參考: MainForm_CSCOperationChanged()
                    OnButtonsIndicatorHandler(this, new CSCOperationChangedEventArgs(CSC_ACTION.CONTROL_BTN, e.buttonID, this.buttonControls[trueButtonIndex].Active));
                
                // Events go out only when the button ends up on and was changed here. The mask
                // then holds just the slot bit, so control 18 (slot 2) sends 4. relatedCSCID is
                // passed for other-thread triggers and -1 otherwise.
                if (this.buttonControls[trueButtonIndex].Active == true)
                {
                    if (bSensorTriggered)
                    {
                        int controlmaskdummy = 1 << trueButtonIndex;
                        // 送出(coming from spec file ) 要 toggle 哪幾個 camera/control 及每個 camera 該開幾秒
                        if (this.OnCSCOperationChangedHandler != null)
                            OnCSCOperationChangedHandler(this, new CSCOperationChangedEventArgs(CSC_ACTION.CONTROL_BTN, e.buttonID, controlmaskdummy, (CSC_ACTION.CONTROL_OUT_FROM_OTHERTHREAD == e.action ? e.relatedCSCID : -1)));
                        if (this.OnSensorControlToggledHandler != null)
                        {
                            OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.CONTROL_BTN, e.buttonID, this.buttonControls[trueButtonIndex].Active));
                        }
                    }
                }

                this.buttonControls[trueButtonIndex].Toggled += new EventHandler(buttonControl_Toggled);
                
            }
            else
            {
                
                // 送出(coming from spec file ) 要 toggle 哪幾個 camera/control 及每個 camera 該開幾秒
                if (this.OnCSCOperationChangedHandler != null)
                    OnCSCOperationChangedHandler(this, new CSCOperationChangedEventArgs(CSC_ACTION.CONTROL_BTN, e.buttonID, controlmask, e.relatedCSCID));
   
            }
        }
        public void SetIndividualCSCBtnToggled(ThreadCSCEventArgs _cscEventArgs)
        {
            try
            {
                // Invoke blocks the calling thread until the UI thread has run
                // IndividualCSCBtnToggled.
                if (this.InvokeRequired)
                {
                    if (this.SetIndividualCSCMsgDelegate != null)
                        this.Invoke(this.SetIndividualCSCMsgDelegate, new object[] { this, _cscEventArgs });
                }
                else
                {
                    this.IndividualCSCBtnToggled(this, _cscEventArgs);
                }

            }
            catch (Exception e)
            {
                Type aT = e.GetType();
            }
        }
        public void SetControlSetup(ThreadCSCControlSetupEventArgs[] _controlSetupArgs)
        {
            // The same marshalling as SetIndividualCSCBtnToggled, so ControlSetup always touches
            // the buttons on the UI thread.
            if (this.InvokeRequired)
            {
                if (this.SetCSCControlDelegate != null)
                    this.Invoke(this.SetCSCControlDelegate, new object[] { this, _controlSetupArgs });
            }
            else
            {
                this.ControlSetup(this, _controlSetupArgs);
            }
        }

        public void SetControlStatusChange()
        {
            // Brings each control into line with its setup at this moment. Disabled controls go
            // off. Controls with no window go off, and so do controls outside their window, unless
            // an auto-off timer is running. Controls inside their window go on.
            DateTime dtout = DateTime.Now;
            long CurrentSeconds = dtout.Hour * 3600 + dtout.Minute * 60 + dtout.Second;
            // Walks every setup entry and uses the same index into controlStatusOnOff, so the
            // setup array needs one entry per control.
            for (int ic = 0; ic < this.controlSetups.Length; ic++)
            {
                if (controlSetups[ic].con_enable == false)//如果 control 被 off，那就讓 control的 status 關閉
                {
                    if (controlStatusOnOff[ic] == true)
                    {
                        controlStatusOnOff[ic] = false;
                        // Updates the button if the control is on the shown page; otherwise sends
                        // the mask and a toggled event. The lines after this send one more toggled
                        // event.
                        activeControlBtnbyConstrolStatus(ic);//restore control status
                        if (this.OnSensorControlToggledHandler != null)
                            OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.CONTROL_BTN, ic, controlStatusOnOff[ic]));
                    }

                }
                else//如果 control 是 on，但沒設時間，那control一直on
                {
                    // With begin equal to end there is no window: a control that is on and has no
                    // running timer is turned off, and the daily checks below are skipped.
                    if (controlSetups[ic].begin_time == controlSetups[ic].end_time)
                    {
                        if (controlStatusOnOff[ic] == true)
                        {
                            if (controlOnTimer[ic] == false) // 有time 的control 是用timere觸發，所以要判斷這mode true or false
                            {
                                controlStatusOnOff[ic] = false;
                                activeControlBtnbyConstrolStatus(ic);//restore control status//有time的control是用timer控制，會自己電源下來
                                if (this.OnSensorControlToggledHandler != null)
                                    OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.CONTROL_BTN, ic, controlStatusOnOff[ic]));
                            }
                        }
                        continue; 
                    }
                    if (controlSetups[ic].begin_time < controlSetups[ic].end_time)//白天
                    {
                        // Same-day window: before begin or at or after end counts as outside.
                        if (CurrentSeconds < controlSetups[ic].begin_time || (CurrentSeconds >= controlSetups[ic].end_time ))
                        {
                            if (controlStatusOnOff[ic] == true) //controlStatus一定要 false
                            {
                                if (controlOnTimer[ic] == false) // 有time 的control 是用timere觸發，所以要判斷這mode true or false
                                {
                                    controlStatusOnOff[ic] = false;
                                    activeControlBtnbyConstrolStatus(ic);//restore control status//有time的control是用timer控制，會自己電源下來
                                    if (this.OnSensorControlToggledHandler != null)
                                        OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.CONTROL_BTN, ic, controlStatusOnOff[ic]));
                                }
                            }

                        }
                        else
                        {
                            // Inside the window, a control that is off is turned on.
                            if (controlStatusOnOff[ic] == false)//這會在weaking時，runtime 也不可能從false變成true, 所以也沒有用到 toggeleSensorControlDisplay
                            {
                                controlStatusOnOff[ic] = true;
                                activeControlBtnbyConstrolStatus(ic);//restore control status
                                if (this.OnSensorControlToggledHandler != null)
                                    OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.CONTROL_BTN, ic, controlStatusOnOff[ic]));
                            }
                        }
                    }
                    else if (controlSetups[ic].begin_time > controlSetups[ic].end_time)
                    {
                        // Overnight window: from end up to but not including begin counts as
                        // outside, as in CheckControlInActiveTime.
                        if (controlSetups[ic].end_time <= CurrentSeconds && CurrentSeconds < controlSetups[ic].begin_time)
                        {
                            if (controlStatusOnOff[ic] == true) //controlStatus一定要 false
                            {
                                if (controlOnTimer[ic] == false) // 有time 的control 是用timere觸發，所以要判斷這mode true or false
                                {
                                    controlStatusOnOff[ic] = false;
                                    activeControlBtnbyConstrolStatus(ic);//restore control status//有time的control是用timer控制，會自己電源下來
                                    if (this.OnSensorControlToggledHandler != null)
                                        OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.CONTROL_BTN, ic, controlStatusOnOff[ic]));
                                }
                            }

                        }
                        else
                        {
                            if (controlStatusOnOff[ic] == false)//這會在weaking時，runtime 也不可能從false變成true, 所以也沒有用到 toggeleSensorControlDisplay
                            {
                                controlStatusOnOff[ic] = true;
                                activeControlBtnbyConstrolStatus(ic);//restore control status
                                if (this.OnSensorControlToggledHandler != null)
                                    OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.CONTROL_BTN, ic, controlStatusOnOff[ic]));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the per-control setup from the spec file. The array is stored as given and is
        /// later indexed by control number, so it needs one entry per control, 32 in all. Button
        /// slots on the current page are then redrawn from controlStatusOnOff. Enabled comes from
        /// the setup entry of the control shown in each slot, so a disabled control cannot be pressed.
        /// </summary>
        public void ControlSetup(object sender, ThreadCSCControlSetupEventArgs[] _controlSetupArgs)
        {
            // Returns without action if no window handle is available.
            if (!this.IsHandleCreated && (this.Handle == IntPtr.Zero)) return;
            // From here on, page redraws honour con_enable and the one-second check applies the
            // daily windows.
            this.EnableHardwareSetup = true;
            this.controlSetups = _controlSetupArgs;
            // Starts at the first control of the current page, so the 16 slots get the setups of
            // the controls they show.
            int baseNum = (controlindex - 1) * MAX_TOGGLE_CHANNEL;
            for (int i = 0; i < MAX_TOGGLE_CHANNEL; i++)
            {
                this.buttonControls[i].AllowToggleWhenEnableFalse = false; // without this, the AllowToggleWhenEnableFalse sentence would be mal-function
                this.buttonControls[i].Enabled = false;
                this.buttonControls[i].Active = controlStatusOnOff[baseNum];
                this.buttonControls[i].AllowToggleWhenEnableFalse = true;
                this.buttonControls[i].Enabled = true;
                this.buttonControls[i].Invalidate();
                this.buttonControls[i].AllowToggleWhenEnableFalse = _controlSetupArgs[baseNum].con_enable;		// Enable control only if spec. file control is ON (in addition to Active status)
                this.buttonControls[i].Enabled = _controlSetupArgs[baseNum].con_enable;
                baseNum++;
            }
            //啟動時，要把 spec file記錄的 control狀態呈現出來
            this.SetControlStatusChange();
        }
        //===============
        private bool isNextBtnsSychronizedWithCSC(int index , int maxCSC, CSC_ACTION cscAction)
        {
            // True when index lies in the group's current page [16*(p-1), 16*p). With controlindex
            // 2, indices 16 to 31 give true and 5 gives false. Any other action gives true.
            bool sync = true;

            switch (cscAction)
            {
                case CSC_ACTION.CAMERA_BTN:
                    {
                        if (index >= maxCSC * this.cameraindex || index < maxCSC * (this.cameraindex - 1))
                        {
                            sync = false;
                        }
                        break;
                    }
                case CSC_ACTION.SENSOR_BTN:
                    {
                        if (index >= maxCSC * this.sensorindex || index < maxCSC * (this.sensorindex - 1))
                        {
                            sync = false;
                        }
                        break;
                    }
                case CSC_ACTION.CONTROL_BTN:
                    {
                        if (index >= maxCSC * this.controlindex || index < maxCSC * (this.controlindex - 1))
                        {
                            sync = false;
                        }
                        break;
                    }
            }
            return sync;
        }
        private void activeControlBtnbyConstrolStatus(int controlID)
        {
            // On-page controls only get their button Active set here. Off-page controls get the
            // full mask and a toggled event instead.
            if (isNextBtnsSychronizedWithCSC(controlID, MAX_TOGGLE_CHANNEL, CSC_ACTION.CONTROL_BTN))
            {
                if (controlID >= MAX_TOGGLE_CHANNEL)
                    this.buttonControls[controlID - MAX_TOGGLE_CHANNEL].Active = controlStatusOnOff[controlID];
                else
                    this.buttonControls[controlID].Active = controlStatusOnOff[controlID];
            }
            else
            {
                int controlmask = 0; 
                for (int i = 0; i < controlStatusOnOff.Length; i++)
                {
                    if (controlStatusOnOff[i] == true)
                        controlmask |= 1 << i;
                }

                if (this.OnCSCOperationChangedHandler != null)
                    OnCSCOperationChangedHandler(this, new CSCOperationChangedEventArgs(CSC_ACTION.CONTROL_BTN, controlID, controlmask));

                if (this.OnSensorControlToggledHandler != null)
                    OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.CONTROL_BTN, controlID, controlStatusOnOff[controlID]));
            }
        }

        private bool checkTimeOfControl()
        {
            // Does nothing until ControlSetup has run, and returns false in that case.
            if (this.EnableHardwareSetup == false)
                return false;
            DateTime dtout = DateTime.Now;
            long CurrentSeconds = dtout.Hour * 3600 + dtout.Minute * 60 + dtout.Second;
            for (int i = 0; i < this.controlSetups.Length; i++)
            {
                // Only enabled controls with a real window are handled; controls with begin equal
                // to end are left alone.
                if (controlSetups[i].con_enable == true && controlSetups[i].begin_time != controlSetups[i].end_time)
                {
                   
                    if( controlSetups[i].begin_time < controlSetups[i].end_time)
                    {
                        // At exactly the end second the control is switched off; anywhere inside
                        // the window it is switched on if it is off. So a control turned off by
                        // hand inside its window comes back on at the next tick, and outside the
                        // window (other than the end second) state is left as it is.
                        if(CurrentSeconds == controlSetups[i].end_time)
                        {
                            if(controlStatusOnOff[i] == true)
                            {
                                controlStatusOnOff[i] = false;
                                activeControlBtnbyConstrolStatus(i);
                            }
                        }
                        else if(controlSetups[i].begin_time <= CurrentSeconds && CurrentSeconds < controlSetups[i].end_time)
                        {
                            if (controlStatusOnOff[i] == false)
                            {
                                controlStatusOnOff[i] = true;
                                activeControlBtnbyConstrolStatus(i);
                            }
                        }
                    }
                    else if (controlSetups[i].begin_time > controlSetups[i].end_time)
                    {
                        // Overnight window: at exactly the end second the control goes off. The
                        // following check is a separate if, but at that second neither begin <=
                        // now nor now < end holds, so it stays off.
                        if (CurrentSeconds == controlSetups[i].end_time)
                        {
                            if (controlStatusOnOff[i] == true)
                            {
                                controlStatusOnOff[i] = false;
                                activeControlBtnbyConstrolStatus(i);
                            }
                        }
                        // Inside an overnight window means at or after begin, or before end; for
                        // example 23:00 and 3:00 for a 22:00 to 6:00 window.
                        if (controlSetups[i].begin_time <= CurrentSeconds || CurrentSeconds < controlSetups[i].end_time)
                        {
                            if (controlStatusOnOff[i] == false)
                            {
                                controlStatusOnOff[i] = true;
                                activeControlBtnbyConstrolStatus(i);
                            }
                        }
                    }
                }
            }
            // True means the check ran with setups available.
            return true;
        }
        private void timerproc(object o1, EventArgs e1)
        {
            // Runs once a second on the UI thread through the Forms timer.
            this.checkTimeOfControl();
        }
        private void TimerFunc(object sender, int timer)
        {
            // Returns without action if no window handle is available.
            if (!this.IsHandleCreated && (this.Handle == IntPtr.Zero)) return;

            // The id range picks the group and subtraction gives the index; for example id 7905 is
            // sensor 4. Each branch kills its timer so it fires once, then clears the state and
            // raises events.
            if (timer >= WM_TIMER_CSC_SENSOR_01 && timer <= WM_TIMER_CSC_SENSOR_32) //Sensor
            {
                int index = timer - WM_TIMER_CSC_SENSOR_01;
                KillTimer(this.Handle, timer);
                sensorStatusOnOff[index] = false;

                // 讓別的 module know（ COntrol_ini_file.style() 會把 sensor 和 control 一起下來 ）
                if (this.OnButtonsIndicatorHandler != null)
                    OnButtonsIndicatorHandler(this, new CSCOperationChangedEventArgs(CSC_ACTION.SENSOR_BTN, index, false));

                if (isNextBtnsSychronizedWithCSC(index, MAX_TOGGLE_CHANNEL, CSC_ACTION.SENSOR_BTN))
                {   
                    // Index mod 16 gives the slot on the shown page.
                    int buttonindex = index % MAX_TOGGLE_CHANNEL;
                    this.buttonSensors[buttonindex].Active = sensorStatusOnOff[index];
                }

                if (this.OnSensorControlToggledHandler != null)
                {
                    OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.SENSOR_BTN, index, sensorStatusOnOff[index]));
                }
            }
            else if (timer >= WM_TIMER_CSC_CAMERA_01 && timer <= WM_TIMER_CSC_CAMERA_64) //Camera
            {
                int index = timer - WM_TIMER_CSC_CAMERA_01;
               
                // Timers for cameras beyond the configured count return here without changing
                // anything.
                if (index >= this.numberOfChannels)
                    return; 
                
                KillTimer(this.Handle, timer);

                cameraStatusOnOff[index] = false;
               
                // 讓別的 module know
                if (this.OnButtonsIndicatorHandler != null)
                    OnButtonsIndicatorHandler(this, new CSCOperationChangedEventArgs(CSC_ACTION.CAMERA_BTN, index, false));

                // Camera expiry is always reported as a stop, matching the user-release path in
                // buttonCamera_Toggled.
                if (this.StopRecording != null)
                    StopRecording(this, index);

                if (isNextBtnsSychronizedWithCSC(index, MAX_TOGGLE_CHANNEL, CSC_ACTION.CAMERA_BTN))
                {
                    
                    int buttonindex = index % MAX_TOGGLE_CHANNEL;
                    this.buttonCameras[buttonindex].Active = cameraStatusOnOff[index];
                    
                }
                return;
            }
            else if (timer >= WM_TIMER_CSC_CONTROL_01 && timer <= WM_TIMER_CSC_CONTROL_32) //Control
            {
                int index = timer - WM_TIMER_CSC_CONTROL_01;
                // Clearing this lets SetControlStatusChange manage the control again.
                this.controlOnTimer[index] = false;
                KillTimer(this.Handle, timer);

                // A control whose auto-off timer fires is switched off, whether or not it is
                // inside its daily window.
                controlStatusOnOff[index] = false;

                // 讓別的 module know
                if (this.OnButtonsIndicatorHandler != null)
                    OnButtonsIndicatorHandler(this, new CSCOperationChangedEventArgs(CSC_ACTION.CONTROL_BTN, index, false));

                if (isNextBtnsSychronizedWithCSC(index, MAX_TOGGLE_CHANNEL, CSC_ACTION.CONTROL_BTN))
                {
                    
                    int buttonindex = index % MAX_TOGGLE_CHANNEL;
                    this.buttonControls[buttonindex].Active = controlStatusOnOff[index];
                }

                if (this.OnSensorControlToggledHandler != null)
                {
                    OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.CONTROL_BTN, index, controlStatusOnOff[index]));
                }
                return;
            }
            
        }

        protected override void WndProc(ref Message m)
        {
           try
           {
                switch (m.Msg)
                {
                    // Timers armed with SetTimer on this handle arrive here with their id in
                    // WParam. WM_TIMER is handled here and not passed to the base class; ids
                    // outside the three ranges are ignored by TimerFunc.
                    case WM_TIMER:
                        int timer = (int)m.WParam;
                        if (this.OnTimerEventHandler != null)
                        {
                            if (this.InvokeRequired)
                            {
                                this.Invoke(this.OnTimerEventHandler, new object[] { this, timer });
                            }
                            else
                            {
                                OnTimerEventHandler(this, timer);
                            }
                        }
                        break;
                    default:
                        // All other messages get the default control processing.
                        base.WndProc(ref m);
                        break;
                }
            }
            catch (Exception e)
            {
                Type aT = e.GetType();
            }
        }

        private void buttonSensorNext_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region  6個切換button
        //Cameras 的 button 切換到下一個
        private void buttonCamera_Next_Click(object sender, System.EventArgs e)
        {
            // Moves forward only while channels remain beyond the current page; with 64 cameras,
            // page 4 gives 4*16 = 64, which is not below 64, so the page stays 4.
            if ((this.cameraindex * MAX_TOGGLE_CHANNEL) < this.numberOfChannels)
                this.cameraindex++;

            setDisplayTextAccordingToToggled(true, (CSC_ACTION)((Button)sender).Tag);
        }
        //切幕到上一個 
        private void buttonCamera_Pre_Click(object sender, System.EventArgs e)
        {
            // Never goes below page 1.
            this.cameraindex = this.cameraindex > 1 ? this.cameraindex - 1 : this.cameraindex;
            setDisplayTextAccordingToToggled(true, (CSC_ACTION)((Button)sender).Tag);
        }
        //Sensor 的 button 切換到下一個
        private void button_Sensor_Next_Click(object sender, System.EventArgs e)
        {
            // The same forward limit as for cameras, using the shared sensor and control count;
            // with 32, the page stops at 2.
            this.sensorindex = (this.sensorindex * MAX_TOGGLE_CHANNEL) >= this.numberOfSenCon ? this.sensorindex : this.sensorindex + 1;
            setDisplayTextAccordingToToggled(true, (CSC_ACTION)((Button)sender).Tag);
        }
        //切幕到上一個 
        private void button_Sensor_Pre_Click(object sender, System.EventArgs e)
        {
            this.sensorindex = this.sensorindex > 1 ? this.sensorindex - 1 : this.sensorindex;
            setDisplayTextAccordingToToggled(true, (CSC_ACTION)((Button)sender).Tag);
        }
        //Control 的 button 切換到下一個
        private void button_Control_Next_Click(object sender, System.EventArgs e)
        {
            // Controls page over the same count as sensors, but each group keeps its own page
            // number.
            this.controlindex = (this.controlindex * MAX_TOGGLE_CHANNEL) >= this.numberOfSenCon ? this.controlindex : this.controlindex + 1;
            setDisplayTextAccordingToToggled(true, (CSC_ACTION)((Button)sender).Tag);
        }
        //切幕到上一個 
        private void button_Control_Pre_Click(object sender, System.EventArgs e)
        {
            this.controlindex = this.controlindex > 1 ? this.controlindex - 1 : this.controlindex;
            setDisplayTextAccordingToToggled(true, (CSC_ACTION)((Button)sender).Tag);
        }
        #endregion
        #region//load csring
        public void ApplyCurrentUICulture()
        {
            // Loads the three group captions for CurrentUICulture; the CurrentUICulture setter
            // calls this when the culture changes.
            this.groupCamera.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "groupBoxCamera", this.CurrentUICulture);
            this.groupSensor.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "groupBoxSensor", this.CurrentUICulture);
            this.groupControl.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "groupBoxControl", this.CurrentUICulture);
           
        }

        #endregion

        #region Container Refresh
        /// <summary>
        /// Refresh CameraStatusBar's Sensor and Control status when container changed.
        /// </summary>
        public void RefreshSensorControlStatus()   
        {
            // Off the UI thread this Invoke blocks until the private overload has run on the UI
            // thread.
            if (this.InvokeRequired)
            {
                if (this.m_RefreshSensorControlStatusDelegate != null)
                    this.Invoke(this.m_RefreshSensorControlStatusDelegate, new object[] { this, EventArgs.Empty });
            }
            else
            {
                this.RefreshSensorControlStatus(this, EventArgs.Empty);
            }
        }
        private void RefreshSensorControlStatus(object sender, EventArgs e)
        {
            // Returns without action if no window handle is available.
            if (!this.IsHandleCreated && (this.Handle == IntPtr.Zero)) return;
            if (this.OnSensorControlToggledHandler != null)
            {
                // Re-announces only the sensors and controls that are on, sensors before controls
                // at each index; channels that are off are not reported. Both arrays are 32 long,
                // so one loop covers both.
                for (int _nIndex = 0; _nIndex < this.sensorStatusOnOff.Length; _nIndex++)
                {
                    if (this.sensorStatusOnOff[_nIndex] == true)
                    {
                        OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.SENSOR_BTN, _nIndex, true));
                    }
                    if (this.controlStatusOnOff[_nIndex] == true)
                    {
                        OnSensorControlToggledHandler(this, new SensorControlToggledArgs(CSC_ACTION.CONTROL_BTN, _nIndex, true));
                    }
                }
            }
        }
        #endregion

        private void ResetControlOutFromOtherThread(int nControl, bool _bControlOutFromOtherThread, int _timeControlOutFromOtherThread)
        {
            // Called with (true, seconds) when another thread switches a control on, and with
            // (false, 0) to clear it after the next toggle or an explicit off.
            this.bControlOutFromOtherThread[nControl] = _bControlOutFromOtherThread;
            this.timeControlOutFromOtherThread[nControl] = _timeControlOutFromOtherThread;
            return;
        }
    }
}
