/*
 * Edits motion-tracking settings for up to 64 camera channels in one dialog. The constructor and
 * the MotionTrackingSetting setter copy the given settings into a private working instance and
 * rebuild two channel lists. One is a checked list of supported channels whose bit mask drives
 * each channel's enabled flag. The other lists enabled channels and picks the one channel whose
 * values the shared widgets show. Picking a channel there saves the widgets into the old channel
 * before loading the new one, so the widgets act as a view onto one slot of the working instance
 * at a time. Save exports the working instance through the native wrapper and disables the page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.ComboBoxes.ComboCheckedBoxFlat;
using GraphicControls.Controls.ComboBoxes.ComboBoxFlat;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GCUtils = GraphicControls.Utils;
using CPPWrapper;
using CSEnvironment;
using Resources;

namespace GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup
{
	/// <summary>
	/// A fixed-size dialog whose per-channel widgets are shared by all channels. Which channel they
	/// belong to is tracked only by activeChannel.
	/// </summary>
	public class MotionTrackingDlg : ParentForm, GlobalizationInterface
	{
		private System.Windows.Forms.GroupBox groupBoxSetValues;
		private System.Windows.Forms.Label labelPanAngle;
		private System.Windows.Forms.Label labelTiltAngle;
		private System.Windows.Forms.Label labelSensitivity;
		private System.Windows.Forms.TrackBar trackBarPanAngle;
		private System.Windows.Forms.TrackBar trackBarTiltAngle;
		private System.Windows.Forms.TrackBar trackBarSensitivity;
		private System.Windows.Forms.CheckBox checkBoxCameraFlip;
		private System.Windows.Forms.GroupBox groupBoxRange;
		private System.Windows.Forms.Label labelTilt;
		private System.Windows.Forms.Label labelPan;
		private System.Windows.Forms.Label labelPanLeft;
		private System.Windows.Forms.GroupBox groupBoxHorzLine;
		private System.Windows.Forms.Label labelTiltMinimum;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxTiltMinimum;
		private System.Windows.Forms.CheckBox checkBoxTiltEnable;
		private System.Windows.Forms.CheckBox checkBoxPanEnable;
		private System.Windows.Forms.Label labelPanRight;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxPanLeft;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxPanRight;
		private System.Windows.Forms.Label labelHint;
		private System.Windows.Forms.GroupBox groupBoxStartPosition;
		private System.Windows.Forms.Label labelStartPositionPan;
		private System.Windows.Forms.Label labelStartPositionTilt;
		private System.Windows.Forms.Label labelReturnStartPosition;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxPanStartPosition;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxTiltStartPosition;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxReturnStartPosition;
		private System.Windows.Forms.GroupBox groupBoxOnOffTime;
		private System.Windows.Forms.CheckBox checkBoxAll;
		private System.Windows.Forms.Label labelFrom;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxStartHour;
		private System.Windows.Forms.Label labelColon1;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxStartMinute;
		private System.Windows.Forms.Label labelTo;
		private System.Windows.Forms.Label labelColon2;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxEndMinute;
		private System.Windows.Forms.CheckBox checkBoxDisablePtzMode;
		public GraphicControls.Controls.PELBETRO_Specific.Video_Display.DisplayPreview displayPreview;
		private System.Windows.Forms.GroupBox groupBoxEnableCamera;
		private GraphicControls.Controls.Buttons.Button buttonTiltMinimum;
		private GraphicControls.Controls.Buttons.Button buttonPanRight;
		private GraphicControls.Controls.Buttons.Button buttonPanLeft;
		private GraphicControls.Controls.Buttons.Button buttonTiltStartPosition;
		private GraphicControls.Controls.Buttons.Button buttonPanStartPosition;
		private GraphicControls.Controls.Buttons.Button buttonMotionTrackingSave;
		private System.Windows.Forms.Panel panelPreview;
		private System.Windows.Forms.Label labelCurrentChannel;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxCurrentChannel;
		private GraphicControls.Controls.Buttons.Button buttonMotionTrackingClose;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxEndHour;
		/// <summary>
		/// Not created in InitializeComponent. The constructor builds it and adds it to
		/// groupBoxEnableCamera, so it exists only after the constructor has run.
		/// </summary>
		private GraphicControls.Controls.ComboBoxes.ComboCheckedBoxFlat.ComboCheckedBox comboBoxEnableCameraList;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Working copy that the dialog edits. The widgets write into the slot chosen by
		/// activeChannel, and only the getter and the save handler hand its contents out.
		/// </summary>
		private MotionTrackingSetting motionTrackingSetting = null;
		private System.Windows.Forms.Label labelEnableChannel;
		/// <summary>
		/// Hidden and placed at the same location and size as comboBoxEnableCameraList. Nothing
		/// else in this class reads it.
		/// </summary>
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxTest;
		/// <summary>
		/// Kept as fields so that the exact delegate instances can be removed with -= while the
		/// lists are rebuilt.
		/// </summary>
		private System.EventHandler EventUpdateCurrentChannel;
		private System.EventHandler EventUpdatePage;
		/// <summary>
		/// Zero-based channel index whose values the widgets currently show. It is -1 when no
		/// channel is selected, and then Load/Save/EnableInput treat it as out of range.
		/// </summary>
		private int activeChannel = (int) -1;

		/// <summary>
		/// Starts as the invariant culture, so setting CurrentUICulture to the invariant culture
		/// does nothing until another culture has been applied.
		/// </summary>
		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;

		// For globalization resources
		private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
		/// <summary>
		/// Base names of the embedded resources handed to ResourceHelper. The graphic and string
		/// names are identical, so images and strings for this page come from the same resource
		/// set, and the shared one supplies the Save/Close button images.
		/// </summary>
		private readonly string graphicResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.IntelliZone_Setup.MotionTracking_Setup.MotionTrackingSetup";
		private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.IntelliZone_Setup.MotionTracking_Setup.MotionTrackingSetup";
		private readonly string graphicResourceSharedFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";

		/// <summary>
		/// The caller's setting is not kept. Init prepares a fresh instance and CloneFrom fills it,
		/// and all later edits go to that instance.
		/// </summary>
		public MotionTrackingDlg(MotionTrackingSetting _motionTrackingSetting)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			motionTrackingSetting = new MotionTrackingSetting();
			motionTrackingSetting.Init();
			// Copy input data
			motionTrackingSetting.CloneFrom(_motionTrackingSetting);

			// Built here rather than in the designer code. Its size and position match the hidden
			// comboBoxTest.
			comboBoxEnableCameraList = new GraphicControls.Controls.ComboBoxes.ComboCheckedBoxFlat.ComboCheckedBox();
			comboBoxEnableCameraList.Location = new System.Drawing.Point(152, 24);
			comboBoxEnableCameraList.Name = "comboBoxEnableCameraList";
			comboBoxEnableCameraList.Size = new System.Drawing.Size(104, 21);
			comboBoxEnableCameraList.DropDownWidth = 104;
			comboBoxEnableCameraList.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			comboBoxEnableCameraList.VisibleItemsNumber = 8;
			// Both lists are built in one pass over the 64 slots. The checked list gets one
			// "Channel #n" item per supported channel, and the current-channel list gets the
			// 1-based number of every channel whose enabled flag is set. Support is tested
			// separately from enabled for that second list.
			for (int i=0; i<64; i++)
			{
				if (motionTrackingSetting.motionTrackingChannelSetting[i].bMotionTrackingSupport)
				{
					comboBoxEnableCameraList.Items.Add("Channel #" + (i+1));
				}
				if (motionTrackingSetting.motionTrackingChannelSetting[i].bMotionTrackingEnabled)
				{
					comboBoxCurrentChannel.Items.Add((i+1).ToString());
				}
			}
			// Nothing is selected and the inputs are disabled until the user picks a channel. Both
			// happen before the handlers are attached, so this reset does not run
			// UpdateCurrentChannel.
			comboBoxCurrentChannel.SelectedIndex = -1;
			EnableInput(-1);
			activeChannel = -1;
			this.EventUpdateCurrentChannel = new System.EventHandler(this.UpdateCurrentChannel);
			this.EventUpdatePage = new System.EventHandler(this.UpdateEnableChannel);
			comboBoxEnableCameraList.SelectedIndexChanged += EventUpdatePage;
			comboBoxCurrentChannel.SelectedIndexChanged += EventUpdateCurrentChannel;

			// Example: if channels 1, 3 and 4 are supported and 3 and 4 are enabled, the list
			// holds three items at positions 0, 1 and 2. The mask becomes binary 110, which is 6.
			ulong mask = 0;
			int nPosition = 0;
			for (int i=0; i<64; i++)
			{
				if (motionTrackingSetting.motionTrackingChannelSetting[i].bMotionTrackingSupport)
				{
					// The cast to ulong is needed: with an int, C# uses only the low five bits of
					// the shift count, so 1 << 32 would give 1 and channels above 32 would alias
					// lower bits. Bit n stands for the n-th supported channel, which is the item
					// at list position n.
					if (motionTrackingSetting.motionTrackingChannelSetting[i].bMotionTrackingEnabled)
						mask |= ((ulong) 1 << nPosition);
					nPosition++;
				}
			}
			comboBoxEnableCameraList.CheckedIndicesMask = mask;

			groupBoxEnableCamera.Controls.Add(comboBoxEnableCameraList);

			// Each option list is filled in array order, so an item's position equals its array
			// index. LoadChannelInfo and SaveChannelInfo move the per-channel fields through
			// SelectedIndex using those positions.
			for (int i=0; i<GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.hours.Length; i++)
			{
				comboBoxEndHour.Items.Add(GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.hours[i], i);
				comboBoxStartHour.Items.Add(GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.hours[i], i);
			}
			for (int i=0; i<GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.minutes.Length; i++)
			{
				comboBoxEndMinute.Items.Add(GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.minutes[i], i);
				comboBoxStartMinute.Items.Add(GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.minutes[i], i);
			}
			for (int i=0; i<GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.startPosition.Length; i++)
			{
				comboBoxPanStartPosition.Items.Add(GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.startPosition[i], i);
				comboBoxTiltStartPosition.Items.Add(GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.startPosition[i], i);
				// The tilt-minimum list uses the same startPosition array as the two
				// start-position lists.
				comboBoxTiltMinimum.Items.Add(GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.startPosition[i], i);
			}
			for (int i=0; i<GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.range.Length; i++)
			{
				comboBoxPanLeft.Items.Add(GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.range[i], i);
				comboBoxPanRight.Items.Add(GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.range[i], i);
			}
			for (int i=0; i<GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.returnAfter.Length; i++)
			{
				comboBoxReturnStartPosition.Items.Add(GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.MotionTrackingSetting.returnAfter[i], i);
			}

			// The preview is pointed at channel 0 whatever activeChannel holds.
			displayPreview.ActiveChannel = 0;
			displayPreview.OverlayRestore();
		}

		/// <summary>
		/// Releases the designer container's components when disposing explicitly, then lets the
		/// base form dispose the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MotionTrackingDlg));
			this.groupBoxSetValues = new System.Windows.Forms.GroupBox();
			this.checkBoxCameraFlip = new System.Windows.Forms.CheckBox();
			this.trackBarSensitivity = new System.Windows.Forms.TrackBar();
			this.trackBarTiltAngle = new System.Windows.Forms.TrackBar();
			this.trackBarPanAngle = new System.Windows.Forms.TrackBar();
			this.labelSensitivity = new System.Windows.Forms.Label();
			this.labelTiltAngle = new System.Windows.Forms.Label();
			this.labelPanAngle = new System.Windows.Forms.Label();
			this.groupBoxRange = new System.Windows.Forms.GroupBox();
			this.buttonTiltMinimum = new GraphicControls.Controls.Buttons.Button();
			this.buttonPanRight = new GraphicControls.Controls.Buttons.Button();
			this.buttonPanLeft = new GraphicControls.Controls.Buttons.Button();
			this.labelHint = new System.Windows.Forms.Label();
			this.comboBoxPanRight = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxPanLeft = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.labelPanRight = new System.Windows.Forms.Label();
			this.checkBoxPanEnable = new System.Windows.Forms.CheckBox();
			this.checkBoxTiltEnable = new System.Windows.Forms.CheckBox();
			this.comboBoxTiltMinimum = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.labelTiltMinimum = new System.Windows.Forms.Label();
			this.labelPanLeft = new System.Windows.Forms.Label();
			this.labelPan = new System.Windows.Forms.Label();
			this.labelTilt = new System.Windows.Forms.Label();
			this.groupBoxHorzLine = new System.Windows.Forms.GroupBox();
			this.groupBoxStartPosition = new System.Windows.Forms.GroupBox();
			this.buttonTiltStartPosition = new GraphicControls.Controls.Buttons.Button();
			this.buttonPanStartPosition = new GraphicControls.Controls.Buttons.Button();
			this.comboBoxReturnStartPosition = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxTiltStartPosition = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxPanStartPosition = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.labelReturnStartPosition = new System.Windows.Forms.Label();
			this.labelStartPositionTilt = new System.Windows.Forms.Label();
			this.labelStartPositionPan = new System.Windows.Forms.Label();
			this.groupBoxOnOffTime = new System.Windows.Forms.GroupBox();
			this.comboBoxEndHour = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxEndMinute = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.labelColon2 = new System.Windows.Forms.Label();
			this.labelTo = new System.Windows.Forms.Label();
			this.comboBoxStartMinute = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.labelColon1 = new System.Windows.Forms.Label();
			this.comboBoxStartHour = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.labelFrom = new System.Windows.Forms.Label();
			this.checkBoxAll = new System.Windows.Forms.CheckBox();
			this.checkBoxDisablePtzMode = new System.Windows.Forms.CheckBox();
			this.panelPreview = new System.Windows.Forms.Panel();
			this.displayPreview = new GraphicControls.Controls.PELBETRO_Specific.Video_Display.DisplayPreview();
			this.groupBoxEnableCamera = new System.Windows.Forms.GroupBox();
			this.comboBoxTest = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.labelEnableChannel = new System.Windows.Forms.Label();
			this.labelCurrentChannel = new System.Windows.Forms.Label();
			this.comboBoxCurrentChannel = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.buttonMotionTrackingSave = new GraphicControls.Controls.Buttons.Button();
			this.buttonMotionTrackingClose = new GraphicControls.Controls.Buttons.Button();
			this.groupBoxSetValues.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSensitivity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarTiltAngle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPanAngle)).BeginInit();
			this.groupBoxRange.SuspendLayout();
			this.groupBoxStartPosition.SuspendLayout();
			this.groupBoxOnOffTime.SuspendLayout();
			this.panelPreview.SuspendLayout();
			this.groupBoxEnableCamera.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxSetValues
			// 
			this.groupBoxSetValues.Controls.Add(this.checkBoxCameraFlip);
			this.groupBoxSetValues.Controls.Add(this.trackBarSensitivity);
			this.groupBoxSetValues.Controls.Add(this.trackBarTiltAngle);
			this.groupBoxSetValues.Controls.Add(this.trackBarPanAngle);
			this.groupBoxSetValues.Controls.Add(this.labelSensitivity);
			this.groupBoxSetValues.Controls.Add(this.labelTiltAngle);
			this.groupBoxSetValues.Controls.Add(this.labelPanAngle);
			this.groupBoxSetValues.Location = new System.Drawing.Point(16, 384);
			this.groupBoxSetValues.Name = "groupBoxSetValues";
			this.groupBoxSetValues.Size = new System.Drawing.Size(328, 160);
			this.groupBoxSetValues.TabIndex = 0;
			this.groupBoxSetValues.TabStop = false;
			this.groupBoxSetValues.Text = "Set Values";
			// 
			// checkBoxCameraFlip
			// 
			this.checkBoxCameraFlip.Location = new System.Drawing.Point(8, 128);
			this.checkBoxCameraFlip.Name = "checkBoxCameraFlip";
			this.checkBoxCameraFlip.Size = new System.Drawing.Size(128, 16);
			this.checkBoxCameraFlip.TabIndex = 6;
			this.checkBoxCameraFlip.Text = "Camera Flip";
			// 
			// trackBarSensitivity
			// 
			this.trackBarSensitivity.AutoSize = false;
			this.trackBarSensitivity.Location = new System.Drawing.Point(120, 88);
			this.trackBarSensitivity.Maximum = 100;
			this.trackBarSensitivity.Name = "trackBarSensitivity";
			this.trackBarSensitivity.Size = new System.Drawing.Size(200, 30);
			this.trackBarSensitivity.SmallChange = 5;
			this.trackBarSensitivity.TabIndex = 5;
			this.trackBarSensitivity.TickFrequency = 10;
			// 
			// trackBarTiltAngle
			// 
			this.trackBarTiltAngle.AutoSize = false;
			this.trackBarTiltAngle.Location = new System.Drawing.Point(120, 56);
			this.trackBarTiltAngle.Maximum = 100;
			this.trackBarTiltAngle.Name = "trackBarTiltAngle";
			this.trackBarTiltAngle.Size = new System.Drawing.Size(200, 30);
			this.trackBarTiltAngle.SmallChange = 5;
			this.trackBarTiltAngle.TabIndex = 4;
			this.trackBarTiltAngle.TickFrequency = 10;
			// 
			// trackBarPanAngle
			// 
			this.trackBarPanAngle.AutoSize = false;
			this.trackBarPanAngle.Location = new System.Drawing.Point(120, 24);
			this.trackBarPanAngle.Maximum = 100;
			this.trackBarPanAngle.Name = "trackBarPanAngle";
			this.trackBarPanAngle.Size = new System.Drawing.Size(200, 30);
			this.trackBarPanAngle.SmallChange = 5;
			this.trackBarPanAngle.TabIndex = 3;
			this.trackBarPanAngle.TickFrequency = 10;
			// 
			// labelSensitivity
			// 
			this.labelSensitivity.AutoSize = true;
			this.labelSensitivity.Location = new System.Drawing.Point(16, 96);
			this.labelSensitivity.Name = "labelSensitivity";
			this.labelSensitivity.Size = new System.Drawing.Size(96, 16);
			this.labelSensitivity.TabIndex = 2;
			this.labelSensitivity.Text = "Sensitivity";
			// 
			// labelTiltAngle
			// 
			this.labelTiltAngle.AutoSize = true;
			this.labelTiltAngle.Location = new System.Drawing.Point(16, 64);
			this.labelTiltAngle.Name = "labelTiltAngle";
			this.labelTiltAngle.Size = new System.Drawing.Size(112, 24);
			this.labelTiltAngle.TabIndex = 1;
			this.labelTiltAngle.Text = "TILT Angle";
			// 
			// labelPanAngle
			// 
			this.labelPanAngle.AutoSize = true;
			this.labelPanAngle.Location = new System.Drawing.Point(8, 32);
			this.labelPanAngle.Name = "labelPanAngle";
			this.labelPanAngle.Size = new System.Drawing.Size(60, 16);
			this.labelPanAngle.TabIndex = 0;
			this.labelPanAngle.Text = "PAN Angle";
			// 
			// groupBoxRange
			// 
			this.groupBoxRange.Controls.Add(this.buttonTiltMinimum);
			this.groupBoxRange.Controls.Add(this.buttonPanRight);
			this.groupBoxRange.Controls.Add(this.buttonPanLeft);
			this.groupBoxRange.Controls.Add(this.labelHint);
			this.groupBoxRange.Controls.Add(this.comboBoxPanRight);
			this.groupBoxRange.Controls.Add(this.comboBoxPanLeft);
			this.groupBoxRange.Controls.Add(this.labelPanRight);
			this.groupBoxRange.Controls.Add(this.checkBoxPanEnable);
			this.groupBoxRange.Controls.Add(this.checkBoxTiltEnable);
			this.groupBoxRange.Controls.Add(this.comboBoxTiltMinimum);
			this.groupBoxRange.Controls.Add(this.labelTiltMinimum);
			this.groupBoxRange.Controls.Add(this.labelPanLeft);
			this.groupBoxRange.Controls.Add(this.labelPan);
			this.groupBoxRange.Controls.Add(this.labelTilt);
			this.groupBoxRange.Controls.Add(this.groupBoxHorzLine);
			this.groupBoxRange.Location = new System.Drawing.Point(352, 336);
			this.groupBoxRange.Name = "groupBoxRange";
			this.groupBoxRange.Size = new System.Drawing.Size(400, 208);
			this.groupBoxRange.TabIndex = 1;
			this.groupBoxRange.TabStop = false;
			this.groupBoxRange.Text = "Range";
			// 
			// buttonTiltMinimum
			// 
			this.buttonTiltMinimum.AllowToggleWhenEnableFalse = false;
			this.buttonTiltMinimum.BackColor = System.Drawing.Color.Transparent;
			this.buttonTiltMinimum.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonTiltMinimum.DisabledImage")));
			this.buttonTiltMinimum.DisplayButtonText = "";
			this.buttonTiltMinimum.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonTiltMinimum.DragAndDrop = false;
			this.buttonTiltMinimum.EnableText = true;
			this.buttonTiltMinimum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonTiltMinimum.ForeColor = System.Drawing.Color.Transparent;
			this.buttonTiltMinimum.Location = new System.Drawing.Point(144, 152);
			this.buttonTiltMinimum.Name = "buttonTiltMinimum";
			this.buttonTiltMinimum.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonTiltMinimum.NormalImage")));
			this.buttonTiltMinimum.OverImage = ((System.Drawing.Image)(resources.GetObject("buttonTiltMinimum.OverImage")));
			this.buttonTiltMinimum.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonTiltMinimum.PressedImage")));
			this.buttonTiltMinimum.Size = new System.Drawing.Size(121, 25);
			this.buttonTiltMinimum.SizeOfFont = 15;
			this.buttonTiltMinimum.TabIndex = 48;
			this.buttonTiltMinimum.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonTiltMinimum.TransparencyEnabled = false;
			this.buttonTiltMinimum.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonTiltMinimum.UseAlphaChannel = false;
			// 
			// buttonPanRight
			// 
			this.buttonPanRight.AllowToggleWhenEnableFalse = false;
			this.buttonPanRight.BackColor = System.Drawing.Color.Transparent;
			this.buttonPanRight.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonPanRight.DisabledImage")));
			this.buttonPanRight.DisplayButtonText = "";
			this.buttonPanRight.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonPanRight.DragAndDrop = false;
			this.buttonPanRight.EnableText = true;
			this.buttonPanRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonPanRight.ForeColor = System.Drawing.Color.Transparent;
			this.buttonPanRight.Location = new System.Drawing.Point(144, 72);
			this.buttonPanRight.Name = "buttonPanRight";
			this.buttonPanRight.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonPanRight.NormalImage")));
			this.buttonPanRight.OverImage = ((System.Drawing.Image)(resources.GetObject("buttonPanRight.OverImage")));
			this.buttonPanRight.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonPanRight.PressedImage")));
			this.buttonPanRight.Size = new System.Drawing.Size(121, 25);
			this.buttonPanRight.SizeOfFont = 15;
			this.buttonPanRight.TabIndex = 47;
			this.buttonPanRight.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonPanRight.TransparencyEnabled = false;
			this.buttonPanRight.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonPanRight.UseAlphaChannel = false;
			// 
			// buttonPanLeft
			// 
			this.buttonPanLeft.AllowToggleWhenEnableFalse = false;
			this.buttonPanLeft.BackColor = System.Drawing.Color.Transparent;
			this.buttonPanLeft.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonPanLeft.DisabledImage")));
			this.buttonPanLeft.DisplayButtonText = "";
			this.buttonPanLeft.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonPanLeft.DragAndDrop = false;
			this.buttonPanLeft.EnableText = true;
			this.buttonPanLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonPanLeft.ForeColor = System.Drawing.Color.Transparent;
			this.buttonPanLeft.Location = new System.Drawing.Point(144, 40);
			this.buttonPanLeft.Name = "buttonPanLeft";
			this.buttonPanLeft.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonPanLeft.NormalImage")));
			this.buttonPanLeft.OverImage = ((System.Drawing.Image)(resources.GetObject("buttonPanLeft.OverImage")));
			this.buttonPanLeft.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonPanLeft.PressedImage")));
			this.buttonPanLeft.Size = new System.Drawing.Size(121, 25);
			this.buttonPanLeft.SizeOfFont = 15;
			this.buttonPanLeft.TabIndex = 46;
			this.buttonPanLeft.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonPanLeft.TransparencyEnabled = false;
			this.buttonPanLeft.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonPanLeft.UseAlphaChannel = false;
			// 
			// labelHint
			// 
			this.labelHint.Location = new System.Drawing.Point(272, 24);
			this.labelHint.Name = "labelHint";
			this.labelHint.Size = new System.Drawing.Size(120, 88);
			this.labelHint.TabIndex = 13;
			this.labelHint.Text = "The minimum of Left, Right is 40. The maximum sum of Left, Right is 360. If the v" +
				"alue is out of range, it will be adjusted automatically.";
			// 
			// comboBoxPanRight
			// 
			this.comboBoxPanRight.DropDownWidth = 64;
			this.comboBoxPanRight.Location = new System.Drawing.Point(72, 75);
			this.comboBoxPanRight.Name = "comboBoxPanRight";
			this.comboBoxPanRight.SelectedIndex = -1;
			this.comboBoxPanRight.SelectedItem = null;
			this.comboBoxPanRight.Size = new System.Drawing.Size(64, 21);
			this.comboBoxPanRight.TabIndex = 10;
			this.comboBoxPanRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxPanRight.VisibleItemsNumber = 8;
			// 
			// comboBoxPanLeft
			// 
			this.comboBoxPanLeft.DropDownWidth = 64;
			this.comboBoxPanLeft.Location = new System.Drawing.Point(72, 43);
			this.comboBoxPanLeft.Name = "comboBoxPanLeft";
			this.comboBoxPanLeft.SelectedIndex = -1;
			this.comboBoxPanLeft.SelectedItem = null;
			this.comboBoxPanLeft.Size = new System.Drawing.Size(64, 21);
			this.comboBoxPanLeft.TabIndex = 9;
			this.comboBoxPanLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxPanLeft.VisibleItemsNumber = 8;
			// 
			// labelPanRight
			// 
			this.labelPanRight.AutoSize = true;
			this.labelPanRight.Location = new System.Drawing.Point(8, 80);
			this.labelPanRight.Name = "labelPanRight";
			this.labelPanRight.Size = new System.Drawing.Size(31, 16);
			this.labelPanRight.TabIndex = 8;
			this.labelPanRight.Text = "Right";
			// 
			// checkBoxPanEnable
			// 
			this.checkBoxPanEnable.Location = new System.Drawing.Point(8, 104);
			this.checkBoxPanEnable.Name = "checkBoxPanEnable";
			this.checkBoxPanEnable.Size = new System.Drawing.Size(152, 16);
			this.checkBoxPanEnable.TabIndex = 7;
			this.checkBoxPanEnable.Text = "Enable";
			// 
			// checkBoxTiltEnable
			// 
			this.checkBoxTiltEnable.Location = new System.Drawing.Point(16, 184);
			this.checkBoxTiltEnable.Name = "checkBoxTiltEnable";
			this.checkBoxTiltEnable.Size = new System.Drawing.Size(176, 16);
			this.checkBoxTiltEnable.TabIndex = 6;
			this.checkBoxTiltEnable.Text = "Enable";
			// 
			// comboBoxTiltMinimum
			// 
			this.comboBoxTiltMinimum.DropDownWidth = 64;
			this.comboBoxTiltMinimum.Location = new System.Drawing.Point(72, 155);
			this.comboBoxTiltMinimum.Name = "comboBoxTiltMinimum";
			this.comboBoxTiltMinimum.SelectedIndex = -1;
			this.comboBoxTiltMinimum.SelectedItem = null;
			this.comboBoxTiltMinimum.Size = new System.Drawing.Size(64, 21);
			this.comboBoxTiltMinimum.TabIndex = 4;
			this.comboBoxTiltMinimum.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxTiltMinimum.VisibleItemsNumber = 8;
			// 
			// labelTiltMinimum
			// 
			this.labelTiltMinimum.AutoSize = true;
			this.labelTiltMinimum.Location = new System.Drawing.Point(16, 160);
			this.labelTiltMinimum.Name = "labelTiltMinimum";
			this.labelTiltMinimum.Size = new System.Drawing.Size(50, 16);
			this.labelTiltMinimum.TabIndex = 3;
			this.labelTiltMinimum.Text = "Minimum";
			// 
			// labelPanLeft
			// 
			this.labelPanLeft.AutoSize = true;
			this.labelPanLeft.Location = new System.Drawing.Point(8, 48);
			this.labelPanLeft.Name = "labelPanLeft";
			this.labelPanLeft.Size = new System.Drawing.Size(23, 16);
			this.labelPanLeft.TabIndex = 2;
			this.labelPanLeft.Text = "Left";
			// 
			// labelPan
			// 
			this.labelPan.AutoSize = true;
			this.labelPan.Location = new System.Drawing.Point(8, 24);
			this.labelPan.Name = "labelPan";
			this.labelPan.Size = new System.Drawing.Size(27, 16);
			this.labelPan.TabIndex = 1;
			this.labelPan.Text = "PAN";
			// 
			// labelTilt
			// 
			this.labelTilt.AutoSize = true;
			this.labelTilt.Location = new System.Drawing.Point(16, 136);
			this.labelTilt.Name = "labelTilt";
			this.labelTilt.Size = new System.Drawing.Size(27, 16);
			this.labelTilt.TabIndex = 0;
			this.labelTilt.Text = "TILT";
			// 
			// groupBoxHorzLine
			// 
			this.groupBoxHorzLine.Location = new System.Drawing.Point(8, 120);
			this.groupBoxHorzLine.Name = "groupBoxHorzLine";
			this.groupBoxHorzLine.Size = new System.Drawing.Size(376, 8);
			this.groupBoxHorzLine.TabIndex = 2;
			this.groupBoxHorzLine.TabStop = false;
			// 
			// groupBoxStartPosition
			// 
			this.groupBoxStartPosition.Controls.Add(this.buttonTiltStartPosition);
			this.groupBoxStartPosition.Controls.Add(this.buttonPanStartPosition);
			this.groupBoxStartPosition.Controls.Add(this.comboBoxReturnStartPosition);
			this.groupBoxStartPosition.Controls.Add(this.comboBoxTiltStartPosition);
			this.groupBoxStartPosition.Controls.Add(this.comboBoxPanStartPosition);
			this.groupBoxStartPosition.Controls.Add(this.labelReturnStartPosition);
			this.groupBoxStartPosition.Controls.Add(this.labelStartPositionTilt);
			this.groupBoxStartPosition.Controls.Add(this.labelStartPositionPan);
			this.groupBoxStartPosition.Location = new System.Drawing.Point(472, 204);
			this.groupBoxStartPosition.Name = "groupBoxStartPosition";
			this.groupBoxStartPosition.Size = new System.Drawing.Size(280, 120);
			this.groupBoxStartPosition.TabIndex = 2;
			this.groupBoxStartPosition.TabStop = false;
			this.groupBoxStartPosition.Text = "Start Position";
			// 
			// buttonTiltStartPosition
			// 
			this.buttonTiltStartPosition.AllowToggleWhenEnableFalse = false;
			this.buttonTiltStartPosition.BackColor = System.Drawing.Color.Transparent;
			this.buttonTiltStartPosition.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonTiltStartPosition.DisabledImage")));
			this.buttonTiltStartPosition.DisplayButtonText = "";
			this.buttonTiltStartPosition.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonTiltStartPosition.DragAndDrop = false;
			this.buttonTiltStartPosition.EnableText = true;
			this.buttonTiltStartPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonTiltStartPosition.ForeColor = System.Drawing.Color.Transparent;
			this.buttonTiltStartPosition.Location = new System.Drawing.Point(152, 51);
			this.buttonTiltStartPosition.Name = "buttonTiltStartPosition";
			this.buttonTiltStartPosition.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonTiltStartPosition.NormalImage")));
			this.buttonTiltStartPosition.OverImage = ((System.Drawing.Image)(resources.GetObject("buttonTiltStartPosition.OverImage")));
			this.buttonTiltStartPosition.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonTiltStartPosition.PressedImage")));
			this.buttonTiltStartPosition.Size = new System.Drawing.Size(121, 25);
			this.buttonTiltStartPosition.SizeOfFont = 15;
			this.buttonTiltStartPosition.TabIndex = 48;
			this.buttonTiltStartPosition.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonTiltStartPosition.TransparencyEnabled = false;
			this.buttonTiltStartPosition.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonTiltStartPosition.UseAlphaChannel = false;
			// 
			// buttonPanStartPosition
			// 
			this.buttonPanStartPosition.AllowToggleWhenEnableFalse = false;
			this.buttonPanStartPosition.BackColor = System.Drawing.Color.Transparent;
			this.buttonPanStartPosition.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonPanStartPosition.DisabledImage")));
			this.buttonPanStartPosition.DisplayButtonText = "";
			this.buttonPanStartPosition.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonPanStartPosition.DragAndDrop = false;
			this.buttonPanStartPosition.EnableText = true;
			this.buttonPanStartPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonPanStartPosition.ForeColor = System.Drawing.Color.Transparent;
			this.buttonPanStartPosition.Location = new System.Drawing.Point(152, 16);
			this.buttonPanStartPosition.Name = "buttonPanStartPosition";
			this.buttonPanStartPosition.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonPanStartPosition.NormalImage")));
			this.buttonPanStartPosition.OverImage = ((System.Drawing.Image)(resources.GetObject("buttonPanStartPosition.OverImage")));
			this.buttonPanStartPosition.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonPanStartPosition.PressedImage")));
			this.buttonPanStartPosition.Size = new System.Drawing.Size(121, 25);
			this.buttonPanStartPosition.SizeOfFont = 15;
			this.buttonPanStartPosition.TabIndex = 47;
			this.buttonPanStartPosition.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonPanStartPosition.TransparencyEnabled = false;
			this.buttonPanStartPosition.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonPanStartPosition.UseAlphaChannel = false;
			// 
			// comboBoxReturnStartPosition
			// 
			this.comboBoxReturnStartPosition.DropDownWidth = 96;
			this.comboBoxReturnStartPosition.Location = new System.Drawing.Point(136, 87);
			this.comboBoxReturnStartPosition.Name = "comboBoxReturnStartPosition";
			this.comboBoxReturnStartPosition.SelectedIndex = -1;
			this.comboBoxReturnStartPosition.SelectedItem = null;
			this.comboBoxReturnStartPosition.Size = new System.Drawing.Size(96, 21);
			this.comboBoxReturnStartPosition.TabIndex = 5;
			this.comboBoxReturnStartPosition.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxReturnStartPosition.VisibleItemsNumber = 8;
			// 
			// comboBoxTiltStartPosition
			// 
			this.comboBoxTiltStartPosition.DropDownWidth = 64;
			this.comboBoxTiltStartPosition.Location = new System.Drawing.Point(80, 54);
			this.comboBoxTiltStartPosition.Name = "comboBoxTiltStartPosition";
			this.comboBoxTiltStartPosition.SelectedIndex = -1;
			this.comboBoxTiltStartPosition.SelectedItem = null;
			this.comboBoxTiltStartPosition.Size = new System.Drawing.Size(64, 21);
			this.comboBoxTiltStartPosition.TabIndex = 4;
			this.comboBoxTiltStartPosition.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxTiltStartPosition.VisibleItemsNumber = 8;
			// 
			// comboBoxPanStartPosition
			// 
			this.comboBoxPanStartPosition.DropDownWidth = 64;
			this.comboBoxPanStartPosition.Location = new System.Drawing.Point(80, 19);
			this.comboBoxPanStartPosition.Name = "comboBoxPanStartPosition";
			this.comboBoxPanStartPosition.SelectedIndex = -1;
			this.comboBoxPanStartPosition.SelectedItem = null;
			this.comboBoxPanStartPosition.Size = new System.Drawing.Size(64, 21);
			this.comboBoxPanStartPosition.TabIndex = 3;
			this.comboBoxPanStartPosition.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxPanStartPosition.VisibleItemsNumber = 8;
			// 
			// labelReturnStartPosition
			// 
			this.labelReturnStartPosition.AutoSize = true;
			this.labelReturnStartPosition.Location = new System.Drawing.Point(16, 92);
			this.labelReturnStartPosition.Name = "labelReturnStartPosition";
			this.labelReturnStartPosition.Size = new System.Drawing.Size(152, 24);
			this.labelReturnStartPosition.TabIndex = 2;
			this.labelReturnStartPosition.Text = "Return Start Position";
			// 
			// labelStartPositionTilt
			// 
			this.labelStartPositionTilt.AutoSize = true;
			this.labelStartPositionTilt.Location = new System.Drawing.Point(16, 59);
			this.labelStartPositionTilt.Name = "labelStartPositionTilt";
			this.labelStartPositionTilt.Size = new System.Drawing.Size(88, 16);
			this.labelStartPositionTilt.TabIndex = 1;
			this.labelStartPositionTilt.Text = "TILT";
			// 
			// labelStartPositionPan
			// 
			this.labelStartPositionPan.AutoSize = true;
			this.labelStartPositionPan.Location = new System.Drawing.Point(8, 24);
			this.labelStartPositionPan.Name = "labelStartPositionPan";
			this.labelStartPositionPan.Size = new System.Drawing.Size(27, 16);
			this.labelStartPositionPan.TabIndex = 0;
			this.labelStartPositionPan.Text = "PAN";
			// 
			// groupBoxOnOffTime
			// 
			this.groupBoxOnOffTime.Controls.Add(this.comboBoxEndHour);
			this.groupBoxOnOffTime.Controls.Add(this.comboBoxEndMinute);
			this.groupBoxOnOffTime.Controls.Add(this.labelColon2);
			this.groupBoxOnOffTime.Controls.Add(this.labelTo);
			this.groupBoxOnOffTime.Controls.Add(this.comboBoxStartMinute);
			this.groupBoxOnOffTime.Controls.Add(this.labelColon1);
			this.groupBoxOnOffTime.Controls.Add(this.comboBoxStartHour);
			this.groupBoxOnOffTime.Controls.Add(this.labelFrom);
			this.groupBoxOnOffTime.Controls.Add(this.checkBoxAll);
			this.groupBoxOnOffTime.Location = new System.Drawing.Point(472, 112);
			this.groupBoxOnOffTime.Name = "groupBoxOnOffTime";
			this.groupBoxOnOffTime.Size = new System.Drawing.Size(280, 80);
			this.groupBoxOnOffTime.TabIndex = 3;
			this.groupBoxOnOffTime.TabStop = false;
			this.groupBoxOnOffTime.Text = "On/Off Time";
			// 
			// comboBoxEndHour
			// 
			this.comboBoxEndHour.DropDownWidth = 56;
			this.comboBoxEndHour.Location = new System.Drawing.Point(120, 48);
			this.comboBoxEndHour.Name = "comboBoxEndHour";
			this.comboBoxEndHour.SelectedIndex = -1;
			this.comboBoxEndHour.SelectedItem = null;
			this.comboBoxEndHour.Size = new System.Drawing.Size(56, 21);
			this.comboBoxEndHour.TabIndex = 9;
			this.comboBoxEndHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxEndHour.VisibleItemsNumber = 8;
			// 
			// comboBoxEndMinute
			// 
			this.comboBoxEndMinute.DropDownWidth = 56;
			this.comboBoxEndMinute.Location = new System.Drawing.Point(191, 48);
			this.comboBoxEndMinute.Name = "comboBoxEndMinute";
			this.comboBoxEndMinute.SelectedIndex = -1;
			this.comboBoxEndMinute.SelectedItem = null;
			this.comboBoxEndMinute.Size = new System.Drawing.Size(56, 21);
			this.comboBoxEndMinute.TabIndex = 8;
			this.comboBoxEndMinute.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxEndMinute.VisibleItemsNumber = 8;
			// 
			// labelColon2
			// 
			this.labelColon2.AutoSize = true;
			this.labelColon2.Location = new System.Drawing.Point(180, 53);
			this.labelColon2.Name = "labelColon2";
			this.labelColon2.Size = new System.Drawing.Size(7, 16);
			this.labelColon2.TabIndex = 7;
			this.labelColon2.Text = ":";
			// 
			// labelTo
			// 
			this.labelTo.AutoSize = true;
			this.labelTo.Location = new System.Drawing.Point(80, 53);
			this.labelTo.Name = "labelTo";
			this.labelTo.Size = new System.Drawing.Size(17, 16);
			this.labelTo.TabIndex = 6;
			this.labelTo.Text = "To";
			// 
			// comboBoxStartMinute
			// 
			this.comboBoxStartMinute.DropDownWidth = 56;
			this.comboBoxStartMinute.Location = new System.Drawing.Point(191, 16);
			this.comboBoxStartMinute.Name = "comboBoxStartMinute";
			this.comboBoxStartMinute.SelectedIndex = -1;
			this.comboBoxStartMinute.SelectedItem = null;
			this.comboBoxStartMinute.Size = new System.Drawing.Size(56, 21);
			this.comboBoxStartMinute.TabIndex = 5;
			this.comboBoxStartMinute.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxStartMinute.VisibleItemsNumber = 8;
			// 
			// labelColon1
			// 
			this.labelColon1.AutoSize = true;
			this.labelColon1.Location = new System.Drawing.Point(180, 21);
			this.labelColon1.Name = "labelColon1";
			this.labelColon1.Size = new System.Drawing.Size(7, 16);
			this.labelColon1.TabIndex = 3;
			this.labelColon1.Text = ":";
			// 
			// comboBoxStartHour
			// 
			this.comboBoxStartHour.DropDownWidth = 56;
			this.comboBoxStartHour.Location = new System.Drawing.Point(120, 16);
			this.comboBoxStartHour.Name = "comboBoxStartHour";
			this.comboBoxStartHour.SelectedIndex = -1;
			this.comboBoxStartHour.SelectedItem = null;
			this.comboBoxStartHour.Size = new System.Drawing.Size(56, 21);
			this.comboBoxStartHour.TabIndex = 2;
			this.comboBoxStartHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxStartHour.VisibleItemsNumber = 8;
			// 
			// labelFrom
			// 
			this.labelFrom.AutoSize = true;
			this.labelFrom.Location = new System.Drawing.Point(80, 21);
			this.labelFrom.Name = "labelFrom";
			this.labelFrom.Size = new System.Drawing.Size(31, 16);
			this.labelFrom.TabIndex = 1;
			this.labelFrom.Text = "From";
			// 
			// checkBoxAll
			// 
			this.checkBoxAll.Location = new System.Drawing.Point(16, 21);
			this.checkBoxAll.Name = "checkBoxAll";
			this.checkBoxAll.Size = new System.Drawing.Size(48, 16);
			this.checkBoxAll.TabIndex = 0;
			this.checkBoxAll.Text = "All";
			// 
			// checkBoxDisablePtzMode
			// 
			this.checkBoxDisablePtzMode.Location = new System.Drawing.Point(16, 352);
			this.checkBoxDisablePtzMode.Name = "checkBoxDisablePtzMode";
			this.checkBoxDisablePtzMode.Size = new System.Drawing.Size(264, 24);
			this.checkBoxDisablePtzMode.TabIndex = 4;
			this.checkBoxDisablePtzMode.Text = "Disable PTZ Mode";
			// 
			// panelPreview
			// 
			this.panelPreview.Controls.Add(this.displayPreview);
			this.panelPreview.Location = new System.Drawing.Point(16, 16);
			this.panelPreview.Name = "panelPreview";
			this.panelPreview.Size = new System.Drawing.Size(448, 304);
			this.panelPreview.TabIndex = 5;
			// 
			// displayPreview
			// 
			this.displayPreview.BackgroundColor = System.Drawing.Color.Black;
			this.displayPreview.ChannelName = "Channel #";
			this.displayPreview.EnableDisplay = true;
			this.displayPreview.Location = new System.Drawing.Point(8, 8);
			this.displayPreview.Name = "displayPreview";
			this.displayPreview.OverlayColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(1)), ((System.Byte)(1)));
			this.displayPreview.Size = new System.Drawing.Size(486, 324);
			this.displayPreview.TabIndex = 6;
			this.displayPreview.TextMargin = new System.Drawing.Point(10, 10);
			this.displayPreview.VideoStandard = CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.NTSC_M;
			// 
			// groupBoxEnableCamera
			// 
			this.groupBoxEnableCamera.Controls.Add(this.comboBoxTest);
			this.groupBoxEnableCamera.Controls.Add(this.labelEnableChannel);
			this.groupBoxEnableCamera.Controls.Add(this.labelCurrentChannel);
			this.groupBoxEnableCamera.Controls.Add(this.comboBoxCurrentChannel);
			this.groupBoxEnableCamera.Location = new System.Drawing.Point(472, 16);
			this.groupBoxEnableCamera.Name = "groupBoxEnableCamera";
			this.groupBoxEnableCamera.Size = new System.Drawing.Size(280, 80);
			this.groupBoxEnableCamera.TabIndex = 6;
			this.groupBoxEnableCamera.TabStop = false;
			this.groupBoxEnableCamera.Text = "Enable Camera";
			// 
			// comboBoxTest
			// 
			this.comboBoxTest.DropDownWidth = 104;
			this.comboBoxTest.Location = new System.Drawing.Point(152, 24);
			this.comboBoxTest.Name = "comboBoxTest";
			this.comboBoxTest.SelectedIndex = -1;
			this.comboBoxTest.SelectedItem = null;
			this.comboBoxTest.Size = new System.Drawing.Size(104, 21);
			this.comboBoxTest.TabIndex = 7;
			this.comboBoxTest.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxTest.Visible = false;
			this.comboBoxTest.VisibleItemsNumber = 8;
			// 
			// labelEnableChannel
			// 
			this.labelEnableChannel.AutoSize = true;
			this.labelEnableChannel.Location = new System.Drawing.Point(16, 24);
			this.labelEnableChannel.Name = "labelEnableChannel";
			this.labelEnableChannel.Size = new System.Drawing.Size(104, 16);
			this.labelEnableChannel.TabIndex = 6;
			this.labelEnableChannel.Text = "Enabled Channel(s)";
			// 
			// labelCurrentChannel
			// 
			this.labelCurrentChannel.AutoSize = true;
			this.labelCurrentChannel.Location = new System.Drawing.Point(16, 53);
			this.labelCurrentChannel.Name = "labelCurrentChannel";
			this.labelCurrentChannel.Size = new System.Drawing.Size(97, 16);
			this.labelCurrentChannel.TabIndex = 5;
			this.labelCurrentChannel.Text = "Current Channel #";
			// 
			// comboBoxCurrentChannel
			// 
			this.comboBoxCurrentChannel.DropDownWidth = 56;
			this.comboBoxCurrentChannel.Location = new System.Drawing.Point(152, 48);
			this.comboBoxCurrentChannel.Name = "comboBoxCurrentChannel";
			this.comboBoxCurrentChannel.SelectedIndex = -1;
			this.comboBoxCurrentChannel.SelectedItem = null;
			this.comboBoxCurrentChannel.Size = new System.Drawing.Size(56, 21);
			this.comboBoxCurrentChannel.TabIndex = 4;
			this.comboBoxCurrentChannel.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxCurrentChannel.VisibleItemsNumber = 8;
			// 
			// buttonMotionTrackingSave
			// 
			this.buttonMotionTrackingSave.AllowToggleWhenEnableFalse = false;
			this.buttonMotionTrackingSave.BackColor = System.Drawing.Color.Transparent;
			this.buttonMotionTrackingSave.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonMotionTrackingSave.DisabledImage")));
			this.buttonMotionTrackingSave.DisplayButtonText = "";
			this.buttonMotionTrackingSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonMotionTrackingSave.DragAndDrop = false;
			this.buttonMotionTrackingSave.EnableText = true;
			this.buttonMotionTrackingSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonMotionTrackingSave.ForeColor = System.Drawing.Color.Transparent;
			this.buttonMotionTrackingSave.Location = new System.Drawing.Point(472, 560);
			this.buttonMotionTrackingSave.Name = "buttonMotionTrackingSave";
			this.buttonMotionTrackingSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonMotionTrackingSave.NormalImage")));
			this.buttonMotionTrackingSave.OverImage = ((System.Drawing.Image)(resources.GetObject("buttonMotionTrackingSave.OverImage")));
			this.buttonMotionTrackingSave.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonMotionTrackingSave.PressedImage")));
			this.buttonMotionTrackingSave.Size = new System.Drawing.Size(78, 24);
			this.buttonMotionTrackingSave.SizeOfFont = 15;
			this.buttonMotionTrackingSave.TabIndex = 49;
			this.buttonMotionTrackingSave.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonMotionTrackingSave.TransparencyEnabled = false;
			this.buttonMotionTrackingSave.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonMotionTrackingSave.UseAlphaChannel = false;
			this.buttonMotionTrackingSave.Click += new System.EventHandler(this.buttonMotionTrackingSave_Click);
			// 
			// buttonMotionTrackingClose
			// 
			this.buttonMotionTrackingClose.AllowToggleWhenEnableFalse = false;
			this.buttonMotionTrackingClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonMotionTrackingClose.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonMotionTrackingClose.DisabledImage")));
			this.buttonMotionTrackingClose.DisplayButtonText = "";
			this.buttonMotionTrackingClose.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonMotionTrackingClose.DragAndDrop = false;
			this.buttonMotionTrackingClose.EnableText = true;
			this.buttonMotionTrackingClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonMotionTrackingClose.ForeColor = System.Drawing.Color.Transparent;
			this.buttonMotionTrackingClose.Location = new System.Drawing.Point(600, 560);
			this.buttonMotionTrackingClose.Name = "buttonMotionTrackingClose";
			this.buttonMotionTrackingClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonMotionTrackingClose.NormalImage")));
			this.buttonMotionTrackingClose.OverImage = ((System.Drawing.Image)(resources.GetObject("buttonMotionTrackingClose.OverImage")));
			this.buttonMotionTrackingClose.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonMotionTrackingClose.PressedImage")));
			this.buttonMotionTrackingClose.Size = new System.Drawing.Size(78, 24);
			this.buttonMotionTrackingClose.SizeOfFont = 15;
			this.buttonMotionTrackingClose.TabIndex = 50;
			this.buttonMotionTrackingClose.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonMotionTrackingClose.TransparencyEnabled = false;
			this.buttonMotionTrackingClose.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonMotionTrackingClose.UseAlphaChannel = false;
			this.buttonMotionTrackingClose.Click += new System.EventHandler(this.buttonMotionTrackingClose_Click);
			// 
			// MotionTrackingDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(770, 615);
			this.ControlBox = false;
			this.Controls.Add(this.buttonMotionTrackingClose);
			this.Controls.Add(this.buttonMotionTrackingSave);
			this.Controls.Add(this.groupBoxEnableCamera);
			this.Controls.Add(this.panelPreview);
			this.Controls.Add(this.checkBoxDisablePtzMode);
			this.Controls.Add(this.groupBoxOnOffTime);
			this.Controls.Add(this.groupBoxStartPosition);
			this.Controls.Add(this.groupBoxRange);
			this.Controls.Add(this.groupBoxSetValues);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MotionTrackingDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Motion Tracking";
			this.groupBoxSetValues.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarSensitivity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarTiltAngle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPanAngle)).EndInit();
			this.groupBoxRange.ResumeLayout(false);
			this.groupBoxStartPosition.ResumeLayout(false);
			this.groupBoxOnOffTime.ResumeLayout(false);
			this.panelPreview.ResumeLayout(false);
			this.groupBoxEnableCamera.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Exposes the dialog's working setting without handing out the private instance itself.
		/// </summary>
		public MotionTrackingSetting MotionTrackingSetting
		{
			get
			{
				// A fresh instance is prepared and CloneTo fills it from the working setting.
				// Callers receive that new object, not the field.
				MotionTrackingSetting motionTrackingSetting = new MotionTrackingSetting();
				motionTrackingSetting.Init();
				this.motionTrackingSetting.CloneTo(motionTrackingSetting);
				return motionTrackingSetting;
			}
		
			set
			{
				// Replaces the working setting and rebuilds both channel lists the same way the
				// constructor does. Widget values not yet saved for the previous channel are not
				// written back, because activeChannel is reset to -1 without calling
				// SaveChannelInfo.
				this.motionTrackingSetting.CloneFrom(value);
				ulong mask = 0;
				int nPosition = 0;

				// The handlers are detached first so that clearing, refilling and resetting the
				// lists do not run UpdateEnableChannel or UpdateCurrentChannel. Those would save
				// the widgets into the freshly cloned data.
				comboBoxEnableCameraList.SelectedIndexChanged -= EventUpdatePage;
				comboBoxCurrentChannel.SelectedIndexChanged -= EventUpdateCurrentChannel;
				comboBoxCurrentChannel.Items.Clear();
				comboBoxEnableCameraList.Items.Clear();
				for (int i=0; i<64; i++)
				{
					if (this.motionTrackingSetting.motionTrackingChannelSetting[i].bMotionTrackingSupport)
					{
						comboBoxEnableCameraList.Items.Add("Channel #" + (i+1));
						if (this.motionTrackingSetting.motionTrackingChannelSetting[i].bMotionTrackingEnabled)
							mask |= ((ulong) 1 << nPosition);
						nPosition++;
					}
					if (this.motionTrackingSetting.motionTrackingChannelSetting[i].bMotionTrackingEnabled)
					{
						comboBoxCurrentChannel.Items.Add((i+1).ToString());
					}
				}
				comboBoxEnableCameraList.CheckedIndicesMask = mask;
				comboBoxCurrentChannel.SelectedIndex = -1;
				EnableInput(-1);
				activeChannel = -1;
				// New delegate instances are stored so that the next detach removes exactly the
				// ones attached here.
				this.EventUpdateCurrentChannel = new System.EventHandler(this.UpdateCurrentChannel);
				this.EventUpdatePage = new System.EventHandler(this.UpdateEnableChannel);
				comboBoxEnableCameraList.SelectedIndexChanged += EventUpdatePage;
				comboBoxCurrentChannel.SelectedIndexChanged += EventUpdateCurrentChannel;
			}
		}

		public int ActiveChannel
		{
			// Loads and enables the widgets for the given zero-based channel, then selects its
			// 1-based entry in the current-channel list. Unlike UpdateCurrentChannel, it does not
			// save the widgets for the previously active channel first. Values outside 0..63 leave
			// the widgets disabled and unchanged.
			set
			{
				activeChannel = value;
				EnableInput(activeChannel);
				LoadChannelInfo(activeChannel);
				// If this selection raises SelectedIndexChanged, UpdateCurrentChannel saves the
				// just-loaded widget values back into the same channel and reloads it.
				comboBoxCurrentChannel.SelectedItem = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboItem("" + (activeChannel+1));	// prefix is used to make it text
			}

			get {
				return activeChannel;
			}
		}

		// Globalization
		public CultureInfo CurrentUICulture
		{
			get {return this.cultureInfo;}
			set
			{
				// Compares names case-sensitively with invariant rules. Reapplying the same
				// culture would reload every image and string for nothing. A null value throws at
				// value.Name.
				if (String.Compare(this.cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture)==0) // no change is needed
					return;

				this.cultureInfo = value;
				this.ApplyCurrentUICulture();
			}
		}

		/// <summary>
		/// The form is only hidden, so the object and its working setting stay alive. Unsaved edits
		/// remain in the working instance.
		/// </summary>
		private void buttonMotionTrackingClose_Click(object sender, System.EventArgs e)
		{
		    this.Hide();
		}

		/// <summary>
		/// The widgets are saved into the active channel first, so values shown but not yet stored
		/// are included in the export.
		/// </summary>
		private void buttonMotionTrackingSave_Click(object sender, System.EventArgs e)
		{
			SaveChannelInfo(activeChannel);
			CSMotionTrackingSetting param = new CSMotionTrackingSetting();
			param.Init();
			// Between LoadChannelInfo and SaveChannelInfo the per-channel fields hold list
			// positions. This sequence converts them for Export and then returns them to the index
			// form those methods read and write.
			motionTrackingSetting.ConvertToValue();
			motionTrackingSetting.Export(param);
			motionTrackingSetting.ConvertToIndex();
			// EnablePageInput is public, and re-enabling the page after the native side answers is
			// left to its caller.
			EnablePageInput(false);	// cannot input while validating
			CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.SETUP_MSG_DVR_SENSOR_MOTION_TRACKING_PAGE, param, 0);
		}

		/// <summary>
		/// Runs when the current-channel list changes. The widgets are saved into the old
		/// activeChannel before it moves, so each channel keeps the values that were on screen for
		/// it.
		/// </summary>
		private void UpdateCurrentChannel(Object sender, EventArgs  e)
		{
			SaveChannelInfo(activeChannel);
			// With no selection, activeChannel keeps its old value and that channel is simply
			// reloaded. Otherwise an item text of "5" gives channel 4.
			if (comboBoxCurrentChannel.SelectedIndex > -1)
			{
				activeChannel = Convert.ToInt32(comboBoxCurrentChannel.SelectedItem.ToString()) - 1;
			}
			LoadChannelInfo(activeChannel);
			EnableInput(activeChannel);
		}

		/// <summary>
		/// Runs when the checked channel list changes. The mask is read first, then the active
		/// channel's widgets are saved. Every enabled flag is then recomputed and the
		/// current-channel list is rebuilt from those flags.
		/// </summary>
		private void UpdateEnableChannel(Object sender, EventArgs e)
		{
			ulong mask = comboBoxEnableCameraList.CheckedIndicesMask;
			SaveChannelInfo(activeChannel);
			// Detached so that clearing the list and resetting its selection do not run
			// UpdateCurrentChannel mid-rebuild.
			comboBoxCurrentChannel.SelectedIndexChanged -= EventUpdateCurrentChannel;
			comboBoxCurrentChannel.Items.Clear();
			int nPosition = 0;
			for (int i=0; i<64; i++)
			{
				// Every one of the 64 enabled flags is rewritten from the mask, so a channel whose
				// bit is clear becomes disabled even if it was enabled before. Bit n belongs to the
				// n-th supported channel, which is the item at list position n.
				bool bSupport = motionTrackingSetting.motionTrackingChannelSetting[i].bMotionTrackingSupport;
				// Example: supported channels 1, 3 and 4 with mask binary 101 give channel 1
				// enabled (bit 0), channel 2 skipped without moving the position, channel 3
				// disabled (bit 1) and channel 4 enabled (bit 2). The current list becomes "1" and
				// "4".
				motionTrackingSetting.motionTrackingChannelSetting[i].bMotionTrackingEnabled = bSupport && ((mask & ((ulong) 1 << nPosition)) != 0);
				if (bSupport)
				{
					nPosition++;
				}
				if (motionTrackingSetting.motionTrackingChannelSetting[i].bMotionTrackingEnabled)
				{
					comboBoxCurrentChannel.Items.Add((i+1).ToString());
				}
			}
			comboBoxCurrentChannel.SelectedIndex = -1;
			// activeChannel keeps its value here while the inputs are disabled. A later save or
			// channel switch still writes the unchanged widget values back into that channel.
			EnableInput(-1);
			comboBoxCurrentChannel.SelectedIndexChanged += EventUpdateCurrentChannel;
		}

		/// <summary>
		/// Turns the per-channel controls listed below on or off together. They are on only when
		/// the index is 0..63 and that channel is both supported and enabled.
		/// </summary>
		private void EnableInput(int nChannel)
		{
			bool bEnable;
			if ((nChannel < 0) || (nChannel >= 64))
			{
				bEnable = false;
			}
			else
			{
				bEnable = motionTrackingSetting.motionTrackingChannelSetting[nChannel].bMotionTrackingSupport && motionTrackingSetting.motionTrackingChannelSetting[nChannel].bMotionTrackingEnabled;
			}
			comboBoxStartHour.Enabled = bEnable;
			comboBoxStartMinute.Enabled = bEnable;
			comboBoxEndHour.Enabled = bEnable;
			comboBoxEndMinute.Enabled = bEnable;
			comboBoxPanLeft.Enabled = bEnable;
			comboBoxPanRight.Enabled = bEnable;
			checkBoxPanEnable.Enabled = bEnable;
			comboBoxTiltMinimum.Enabled = bEnable;
			checkBoxTiltEnable.Enabled = bEnable;
			comboBoxPanStartPosition.Enabled = bEnable;
			comboBoxTiltStartPosition.Enabled = bEnable;
			comboBoxPanStartPosition.Enabled = bEnable;
			trackBarPanAngle.Enabled = bEnable;
			trackBarTiltAngle.Enabled = bEnable;
			trackBarSensitivity.Enabled = bEnable;
			checkBoxCameraFlip.Enabled = bEnable;
			checkBoxDisablePtzMode.Enabled = bEnable;
			checkBoxAll.Enabled = bEnable;
			labelColon1.Enabled = bEnable;
			labelColon2.Enabled = bEnable;
			labelFrom.Enabled = bEnable;
			labelHint.Enabled = bEnable;
			labelPan.Enabled = bEnable;
			labelPanAngle.Enabled = bEnable;
			labelPanLeft.Enabled = bEnable;
			labelPanRight.Enabled = bEnable;
			labelReturnStartPosition.Enabled = bEnable;
			labelSensitivity.Enabled = bEnable;
			labelStartPositionPan.Enabled = bEnable;
			labelStartPositionTilt.Enabled = bEnable;
			labelTilt.Enabled = bEnable;
			labelTiltAngle.Enabled = bEnable;
			labelTiltMinimum.Enabled = bEnable;
			labelTo.Enabled = bEnable;
			buttonPanLeft.Enabled = bEnable;
			buttonPanRight.Enabled = bEnable;
			buttonPanStartPosition.Enabled = bEnable;
			buttonTiltMinimum.Enabled = bEnable;
			buttonTiltStartPosition.Enabled = bEnable;
			groupBoxHorzLine.Enabled = bEnable;
			groupBoxOnOffTime.Enabled = bEnable;
			groupBoxRange.Enabled = bEnable;
			groupBoxSetValues.Enabled = bEnable;
			groupBoxStartPosition.Enabled = bEnable;
		}

		/// <summary>
		/// Locks or unlocks the whole page, including the channel selectors and both buttons.
		/// Passing true re-enables the per-channel controls only if activeChannel still qualifies
		/// under EnableInput.
		/// </summary>
		public void EnablePageInput(bool bEnable)
		{
			EnableInput(bEnable ? activeChannel : -1);
			labelCurrentChannel.Enabled = bEnable;
			labelEnableChannel.Enabled = bEnable;
			groupBoxEnableCamera.Enabled = bEnable;
			comboBoxCurrentChannel.Enabled = bEnable;
			comboBoxEnableCameraList.Enabled = bEnable;
			buttonMotionTrackingClose.Enabled = bEnable;
			buttonMotionTrackingSave.Enabled = bEnable;
		}

		/// <summary>
		/// Copies one channel's stored values into the widgets. Indices outside 0..63 return
		/// silently, leaving the widgets as they were. Combo fields are used directly as list
		/// positions, and TrackBar.Value throws ArgumentOutOfRangeException for values outside
		/// 0..100.
		/// </summary>
		private void LoadChannelInfo(int nChannel)
		{
			if ((nChannel < 0) || (nChannel >= 64))
			{
				return;
			}
			comboBoxStartHour.SelectedIndex = motionTrackingSetting.motionTrackingChannelSetting[nChannel].nStartHour;
			comboBoxStartMinute.SelectedIndex = motionTrackingSetting.motionTrackingChannelSetting[nChannel].nStartMin;
			comboBoxEndHour.SelectedIndex = motionTrackingSetting.motionTrackingChannelSetting[nChannel].nEndHour;
			comboBoxEndMinute.SelectedIndex = motionTrackingSetting.motionTrackingChannelSetting[nChannel].nEndMin;
			comboBoxPanLeft.SelectedIndex = motionTrackingSetting.motionTrackingChannelSetting[nChannel].nRangePanLeftAngle;
			comboBoxPanRight.SelectedIndex = motionTrackingSetting.motionTrackingChannelSetting[nChannel].nRangePanRightAngle;
			checkBoxPanEnable.Checked = motionTrackingSetting.motionTrackingChannelSetting[nChannel].bPanEnabled;
			comboBoxTiltMinimum.SelectedIndex = motionTrackingSetting.motionTrackingChannelSetting[nChannel].nMinimumTiltAngle;
			checkBoxTiltEnable.Checked = motionTrackingSetting.motionTrackingChannelSetting[nChannel].bTiltEnabled;
			comboBoxPanStartPosition.SelectedIndex = motionTrackingSetting.motionTrackingChannelSetting[nChannel].nStartPosPan;
			comboBoxTiltStartPosition.SelectedIndex = motionTrackingSetting.motionTrackingChannelSetting[nChannel].nStartPosTilt;
			comboBoxReturnStartPosition.SelectedIndex = motionTrackingSetting.motionTrackingChannelSetting[nChannel].nStartPosReturn;
			
			trackBarPanAngle.Value = motionTrackingSetting.motionTrackingChannelSetting[nChannel].nPanAngle;
			trackBarTiltAngle.Value = motionTrackingSetting.motionTrackingChannelSetting[nChannel].nTiltAngle;
			trackBarSensitivity.Value = motionTrackingSetting.motionTrackingChannelSetting[nChannel].nSensitivity;
			checkBoxCameraFlip.Checked = motionTrackingSetting.motionTrackingChannelSetting[nChannel].bFlipCamera;
			// The checkbox is bound to bPtzModeEnabled both here and in SaveChannelInfo, so the
			// stored value round-trips unchanged.
			checkBoxDisablePtzMode.Checked = motionTrackingSetting.motionTrackingChannelSetting[nChannel].bPtzModeEnabled;
		}

		/// <summary>
		/// Mirror of LoadChannelInfo that stores the widget state into one channel. A combo with no
		/// selection stores -1. Out-of-range indices, including -1 for no active channel, write
		/// nothing.
		/// </summary>
		private void SaveChannelInfo(int nChannel)
		{
			if ((nChannel < 0) || (nChannel >= 64))
			{
				return;
			}
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].nStartHour = comboBoxStartHour.SelectedIndex;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].nStartMin = comboBoxStartMinute.SelectedIndex;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].nEndHour = comboBoxEndHour.SelectedIndex;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].nEndMin = comboBoxEndMinute.SelectedIndex;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].nRangePanLeftAngle = comboBoxPanLeft.SelectedIndex;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].nRangePanRightAngle = comboBoxPanRight.SelectedIndex;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].bPanEnabled = checkBoxPanEnable.Checked;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].nMinimumTiltAngle = comboBoxTiltMinimum.SelectedIndex;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].bTiltEnabled = checkBoxTiltEnable.Checked;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].nStartPosPan = comboBoxPanStartPosition.SelectedIndex;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].nStartPosTilt = comboBoxTiltStartPosition.SelectedIndex;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].nStartPosReturn = comboBoxReturnStartPosition.SelectedIndex;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].nPanAngle = trackBarPanAngle.Value;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].nTiltAngle = trackBarTiltAngle.Value;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].nSensitivity = trackBarSensitivity.Value;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].bFlipCamera = checkBoxCameraFlip.Checked;
			motionTrackingSetting.motionTrackingChannelSetting[nChannel].bPtzModeEnabled = checkBoxDisablePtzMode.Checked;
		}

		// Globalization
		public void ApplyCurrentUICulture()
		{
			// Each button gets four state images (normal, over, pressed, disabled) loaded for the
			// current culture. Several buttons share the same image set.
			this.buttonTiltMinimum.NormalImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue1.png", this.CurrentUICulture);
			this.buttonTiltMinimum.OverImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue2.png", this.CurrentUICulture);
			this.buttonTiltMinimum.PressedImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue3.png", this.CurrentUICulture);
			this.buttonTiltMinimum.DisabledImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue4.png", this.CurrentUICulture);

			this.buttonPanLeft.NormalImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue1.png", this.CurrentUICulture);
			this.buttonPanLeft.OverImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue2.png", this.CurrentUICulture);
			this.buttonPanLeft.PressedImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue3.png", this.CurrentUICulture);
			this.buttonPanLeft.DisabledImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue4.png", this.CurrentUICulture);

			this.buttonPanRight.NormalImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue1.png", this.CurrentUICulture);
			this.buttonPanRight.OverImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue2.png", this.CurrentUICulture);
			this.buttonPanRight.PressedImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue3.png", this.CurrentUICulture);
			this.buttonPanRight.DisabledImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue4.png", this.CurrentUICulture);

			this.buttonTiltStartPosition.NormalImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "movecamera1.png", this.CurrentUICulture);
			this.buttonTiltStartPosition.OverImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "movecamera2.png", this.CurrentUICulture);
			this.buttonTiltStartPosition.PressedImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "movecamera3.png", this.CurrentUICulture);
			this.buttonTiltStartPosition.DisabledImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "movecamera4.png", this.CurrentUICulture);

			this.buttonPanStartPosition.NormalImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue1.png", this.CurrentUICulture);
			this.buttonPanStartPosition.OverImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue2.png", this.CurrentUICulture);
			this.buttonPanStartPosition.PressedImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue3.png", this.CurrentUICulture);
			this.buttonPanStartPosition.DisabledImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "screenvalue4.png", this.CurrentUICulture);

			// The Save and Close buttons take their images from the shared setup-mode resources
			// instead of this page's own.
			this.buttonMotionTrackingSave.NormalImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size1.png", this.CurrentUICulture);
			this.buttonMotionTrackingSave.OverImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size2.png", this.CurrentUICulture);
			this.buttonMotionTrackingSave.PressedImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size3.png", this.CurrentUICulture);
			this.buttonMotionTrackingSave.DisabledImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size4.png", this.CurrentUICulture);

			this.buttonMotionTrackingClose.NormalImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "cancel1.png", this.CurrentUICulture);
			this.buttonMotionTrackingClose.OverImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "cancel2.png", this.CurrentUICulture);
			this.buttonMotionTrackingClose.PressedImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "cancel3.png", this.CurrentUICulture);
			this.buttonMotionTrackingClose.DisabledImage = GCUtils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "cancel4.png", this.CurrentUICulture);

			// String keys must match the resource entries exactly as written here. Both PAN labels
			// read "labelPAN" and both TILT labels read "labelTILT".
			this.groupBoxEnableCamera.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "groupBoxEnableCam", CurrentUICulture);
			this.labelEnableChannel.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelEnableChannel", CurrentUICulture);
			this.labelCurrentChannel.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelCurrentChannel", CurrentUICulture);

			this.groupBoxOnOffTime.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "groupBoxOnOffTime", CurrentUICulture);
			this.checkBoxAll.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "checkBoxAll", CurrentUICulture);
			this.labelFrom.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelFrom", CurrentUICulture);
			this.labelTo.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelTo", CurrentUICulture);

			this.groupBoxStartPosition.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "groupBoxStartPosition", CurrentUICulture);
			this.labelStartPositionPan.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelPAN", CurrentUICulture);
			this.labelStartPositionTilt.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelTILT", CurrentUICulture);
			this.labelReturnStartPosition.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelReturnStartPostition", CurrentUICulture);
			this.checkBoxDisablePtzMode.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "checkBoxDisablePTZMode", CurrentUICulture);

			this.groupBoxSetValues.Text= GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "groupBoxSetValues", CurrentUICulture);
			this.labelPanAngle.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelPANAngle", CurrentUICulture);
			this.labelTiltAngle.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelTILTAngle", CurrentUICulture);
			this.labelSensitivity.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelSensitivity", CurrentUICulture);
			this.checkBoxCameraFlip.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "checkBoxCameraFlip", CurrentUICulture);

			this.groupBoxRange.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "groupBoxRange", CurrentUICulture);
			this.labelPan.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelPAN", CurrentUICulture);
			this.labelPanLeft.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelPANLeft", CurrentUICulture);
			this.labelPanRight.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelPANRight", CurrentUICulture);
			this.checkBoxPanEnable.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "checkBoxPANEnable", CurrentUICulture);
			this.labelTilt.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelTILT", CurrentUICulture);
			this.labelTiltMinimum.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelTiltMinimum", CurrentUICulture);
			this.checkBoxTiltEnable.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "checkBoxTiltEnable", CurrentUICulture);
			this.labelHint.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelHint", CurrentUICulture);

			// The window title comes from the same string resources as the control texts.
			this.Text = GCUtils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelMotionTracking", this.CurrentUICulture);
		}
	}
}
