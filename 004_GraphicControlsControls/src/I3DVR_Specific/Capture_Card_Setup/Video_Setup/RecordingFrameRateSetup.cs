/*
 * A Windows Forms dialog that sets a recording frame rate for each video input, with one slider,
 * an index label and a value label per input, laid out in two columns. The constructor builds the
 * controls and then fills default rates from per-chip limits computed by CalculateLimits. Dragging
 * a slider only updates its label; releasing it by mouse or key runs the rebalancing in
 * trackBarSetupVideoInputFPS_MouseUp. That handler trims other sliders to stay within a budget of
 * twice totalMaxFPS and repacks inputs onto chips, then SetVideoInputSettingsFPS writes the
 * results into the shared videoInputSettings array. Save copies slider values into RecordingFPS
 * and sets IsSave; Cancel copies RecordingFPS back into the sliders.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Reflection;

using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls;
using Resources;
using GraphicControls.Utils;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup
{
	/// <summary>
	/// Form for setting the recording frame rate per camera.
	/// </summary>
	public class RecordingFrameRateSetup : ParentForm, GlobalizationInterface
	{
		private System.Windows.Forms.GroupBox groupBoxSetupVideoInputFPS;
        private GraphicControls.Controls.Buttons.Button buttonSetupFPSDefault;
        /// <summary>
        /// Parallel arrays indexed by video input; each slider's Tag holds its index so handlers
        /// can find the matching value label and settings entry.
        /// </summary>
        private TrackBar[] trackBarSetupVideoInputFPS;
        private Label[] labelSetupVideoInputFPSIndex;
        private Label[] labelTrSetupVideoInputFPS;
        /// <summary>
        /// Public array shared with the caller; Load reads RecordingFPS from it, and the handlers
        /// and Save write CapturingFPS, NoSwitching and RecordingFPS back into it.
        /// </summary>
        public CaptureCardVideoInputSettings[] videoInputSettings;
        /// <summary>
        /// CalculateLimits lowers the per-chip frame cap only when a 640x480 input is present and
        /// there are more chips than this.
        /// </summary>
        private const int MAX_NUMBER_OF_640x240_CHIPS = 4;
        private const int DEFAULT_NUMBER_OF_VIDEO_INPUTS = 16;
        private const int DEFAULT_NUMBER_OF_CHIPS = 4;
        /// <summary>
        /// Also used as the 30 px row spacing when the sliders and labels are laid out.
        /// </summary>
        private const int MAX_FPS_PER_CHIP = 30;
        private const int MIN_NO_SWITCHING_FPS_THRESHOLD = 15;
        private int minNoSwitchingFpsThreshold = MIN_NO_SWITCHING_FPS_THRESHOLD;
        private int noSwitchingFpsThreshold;
        
        private int numberOfVideoInputs = DEFAULT_NUMBER_OF_VIDEO_INPUTS;
        private int numberOfVideoChips = DEFAULT_NUMBER_OF_CHIPS;
        private int numberOfFramesPerChip = MAX_FPS_PER_CHIP;
        private int maxNumberOfFramesPerChip = MAX_FPS_PER_CHIP;
        private CAPTURE_CARD_MODEL captureCardModel;
        
        /// <summary>
        /// Recomputed by CalculateLimits as frames per chip times chip count, e.g. 30 × 4 = 120.
        /// </summary>
        private int totalMaxFPS = 120;
        /// <summary>
        /// Number of inputs whose resolution is not VDR_Invalid, counted by
        /// SetVideoInputFPSDefaults and used to choose the default split and the MouseUp path.
        /// </summary>
        private int activeVICnt = 0;
        private int noSwitchingVICnt = 0;
        private int prevNoSwitchingVICnt = 0;
        /// <summary>
        /// Set by MouseUp to the budget minus the sum of all sliders, and read afterwards by
        /// SetVideoInputSettingsFPS.
        /// </summary>
        private int totalFPSLeftToSpare;
        /// <summary>
        /// Last accepted value per input; MouseUp restores the moved slider from it when no chip
        /// has room left.
        /// </summary>
        private int[] videoInputPrevFPS = new int[DEFAULT_NUMBER_OF_VIDEO_INPUTS];
        private int activeVideoInput = 0;
        private GraphicControls.Controls.Buttons.Button buttonOK;
        private GraphicControls.Controls.Buttons.Button buttonCancel;
		/// <summary>
		/// True only after Save; set back to false by Cancel.
		/// </summary>
		public bool IsSave = false;
        
        #region GlobalizationSupport
		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;

		public CultureInfo CurrentUICulture
		{
			get 
			{
				return cultureInfo;
			}
			set
			{   
				// The compare is case-sensitive and uses the invariant culture; when the new
				// culture has the same name, the images and strings are not reloaded.
				if (String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) != 0)
				{
					cultureInfo = value;
					ApplyCurrentUICulture();					
				}
			}
		}
		
		/// <summary>
		/// Images come from the shared setup-mode resources and strings from the video-setup
		/// resources, both in the same assembly.
		/// </summary>
		private readonly Assembly	resourceAssembly	= ResourcesInterface.Assembly;

		private readonly string		graphicResourceSharedFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
		private readonly string		stringResourceFileName		= "Resources.Resources.Main_Panel.Setup_Mode.Capture_Card_Setup.Video_Setup.VideoSetup";
		#endregion GlobalizationSupport

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RecordingFrameRateSetup()
		{
			// The order matters: InitializeComponent creates the group box and buttons,
			// InitializeFPSControls adds the sliders and settings to it, and the defaults need
			// both.
			InitializeComponent();
            InitializeFPSControls();
            SetVideoInputFPSDefaults();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RecordingFrameRateSetup));
            this.groupBoxSetupVideoInputFPS = new System.Windows.Forms.GroupBox();
            this.buttonSetupFPSDefault = new GraphicControls.Controls.Buttons.Button();
            this.buttonOK = new GraphicControls.Controls.Buttons.Button();
            this.buttonCancel = new GraphicControls.Controls.Buttons.Button();
            this.groupBoxSetupVideoInputFPS.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSetupVideoInputFPS
            // 
            this.groupBoxSetupVideoInputFPS.Controls.Add(this.buttonSetupFPSDefault);
            this.groupBoxSetupVideoInputFPS.Location = new System.Drawing.Point(8, 8);
            this.groupBoxSetupVideoInputFPS.Name = "groupBoxSetupVideoInputFPS";
            this.groupBoxSetupVideoInputFPS.Size = new System.Drawing.Size(480, 312);
            this.groupBoxSetupVideoInputFPS.TabIndex = 65;
            this.groupBoxSetupVideoInputFPS.TabStop = false;
            this.groupBoxSetupVideoInputFPS.Text = "Recording Frame Rate Per Camera";
            // 
            // buttonSetupFPSDefault
            // 
            this.buttonSetupFPSDefault.AllowToggleWhenEnableFalse = false;
            this.buttonSetupFPSDefault.BackColor = System.Drawing.Color.Transparent;
            this.buttonSetupFPSDefault.DisplayButtonText = "";
            this.buttonSetupFPSDefault.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSetupFPSDefault.DragAndDrop = false;
            this.buttonSetupFPSDefault.EnableText = false;
            this.buttonSetupFPSDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSetupFPSDefault.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSetupFPSDefault.Location = new System.Drawing.Point(200, 280);
            this.buttonSetupFPSDefault.Name = "buttonSetupFPSDefault";
            this.buttonSetupFPSDefault.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSetupFPSDefault.NormalImage")));
            this.buttonSetupFPSDefault.Size = new System.Drawing.Size(78, 24);
            this.buttonSetupFPSDefault.SizeOfFont = 15;
            this.buttonSetupFPSDefault.TabIndex = 87;
            this.buttonSetupFPSDefault.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSetupFPSDefault.TransparencyEnabled = false;
            this.buttonSetupFPSDefault.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSetupFPSDefault.UseAlphaChannel = false;
            this.buttonSetupFPSDefault.Click += new System.EventHandler(this.buttonSetupFPSDefault_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(288, 328);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.buttonOK.TabIndex = 66;
            this.buttonOK.Text = "Save";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(392, 328);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.buttonCancel.TabIndex = 67;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // RecordingFrameRateSetup
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(496, 358);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxSetupVideoInputFPS);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordingFrameRateSetup";
            this.Text = "Recording Frame Rate Per Camera";
            this.Load += new System.EventHandler(this.RecordingFrameRateSetup_Load);
            this.groupBoxSetupVideoInputFPS.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// Repeats the group box properties set by the designer code, then creates one settings
        /// entry, one slider and two labels per input and adds them to the group box.
        /// </summary>
        private void InitializeFPSControls()
        {
            this.groupBoxSetupVideoInputFPS.SuspendLayout();

            this.groupBoxSetupVideoInputFPS.Controls.Add(this.buttonSetupFPSDefault);           
            this.groupBoxSetupVideoInputFPS.Location = new System.Drawing.Point(8, 8);
            this.groupBoxSetupVideoInputFPS.Name = "groupBoxSetupVideoInputFPS";
            this.groupBoxSetupVideoInputFPS.Size = new System.Drawing.Size(480, 312);
            this.groupBoxSetupVideoInputFPS.TabIndex = 65;
            this.groupBoxSetupVideoInputFPS.TabStop = false;
            this.groupBoxSetupVideoInputFPS.Text = "Recording Frame Rate Per Camera";

            this.videoInputSettings = new CaptureCardVideoInputSettings[numberOfVideoInputs];
            this.trackBarSetupVideoInputFPS = new TrackBar[numberOfVideoInputs];
            this.labelSetupVideoInputFPSIndex = new Label[numberOfVideoInputs];
            this.labelTrSetupVideoInputFPS = new Label[numberOfVideoInputs];

            for (int videoInput=0; videoInput < numberOfVideoInputs; videoInput++)
            {
                // Each input starts with resolution VDR_640x240_1CHIP rather than VDR_Invalid, so
                // it counts as active in SetVideoInputFPSDefaults; the remaining numeric fields
                // start at zero.
                videoInputSettings[videoInput] = new CaptureCardVideoInputSettings
                        (CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_640x240_1CHIP, 
                        false, 0, 0, 0, 0, 0, false, false);

                trackBarSetupVideoInputFPS[videoInput] = CreateFPSTracker(videoInput);
                labelSetupVideoInputFPSIndex[videoInput] = this.CreateVideoInputFPSIndexLabel(videoInput);
                labelTrSetupVideoInputFPS[videoInput] = CreateFPSLabel(videoInput);

                this.groupBoxSetupVideoInputFPS.Controls.Add(
                    trackBarSetupVideoInputFPS[videoInput]);
                this.groupBoxSetupVideoInputFPS.Controls.Add(
                    labelSetupVideoInputFPSIndex[videoInput]);
                this.groupBoxSetupVideoInputFPS.Controls.Add(
                    labelTrSetupVideoInputFPS[videoInput]);

                // Rows are 30 px apart but sliders are 42 px tall, so consecutive sliders overlap;
                // each new slider is moved to the top of the z-order.
                this.trackBarSetupVideoInputFPS[videoInput].BringToFront();
            }
            this.groupBoxSetupVideoInputFPS.ResumeLayout();
        }

        private Label CreateVideoInputFPSIndexLabel(int _index) 
        {
            Label labelSetupVideoInputFPSIndex = new Label();
            labelSetupVideoInputFPSIndex.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            
            // With 16 inputs half is 8: indexes 0 to 7 go in the left column and 8 to 15 in the
            // right. For index 10, x is 240 and y is 24 + (10 − 8) × 30 = 84. Fewer than two
            // inputs makes half zero, and the division throws DivideByZeroException.
            int halfVideoInputs = numberOfVideoInputs / 2;
            int xPosition = _index / halfVideoInputs > 0 ? 240 : 8;
            int yPosition = 24 + (_index - halfVideoInputs * (_index / halfVideoInputs)) * MAX_FPS_PER_CHIP;
            labelSetupVideoInputFPSIndex.Location = new System.Drawing.Point(xPosition, yPosition);
            labelSetupVideoInputFPSIndex.Name = "labelSetupVideoInputFPSIndex" + _index.ToString();
            labelSetupVideoInputFPSIndex.Size = new System.Drawing.Size(32, 23);
            labelSetupVideoInputFPSIndex.Text = (_index + 1).ToString();
            labelSetupVideoInputFPSIndex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            return labelSetupVideoInputFPSIndex;
        }

        /// <summary>
        /// Range starts at 0 to 30; SetVideoInputFPSDefaults later resets Minimum and Maximum.
        /// Scroll only refreshes the label, while MouseUp and KeyUp run the rebalancing.
        /// </summary>
        private TrackBar CreateFPSTracker(int _index) 
        {
            TrackBar trackBarSetupVideoInputFPS = new TrackBar();
            trackBarSetupVideoInputFPS.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            trackBarSetupVideoInputFPS.AutoSize = false;

            int halfVideoInputs = numberOfVideoInputs / 2;
            int xPosition = _index / halfVideoInputs > 0 ? 272 : 40;
            int yPosition = 24 + (_index - halfVideoInputs * (_index / halfVideoInputs)) * MAX_FPS_PER_CHIP;
            trackBarSetupVideoInputFPS.Location = new System.Drawing.Point(xPosition, yPosition);
            trackBarSetupVideoInputFPS.Maximum = MAX_FPS_PER_CHIP;
            trackBarSetupVideoInputFPS.Minimum = 0;
            trackBarSetupVideoInputFPS.Name = "trackBarSetupVideoInputFPS" + _index.ToString();
            trackBarSetupVideoInputFPS.Size = new System.Drawing.Size(168, 42);
            trackBarSetupVideoInputFPS.Tag = _index;
            trackBarSetupVideoInputFPS.MouseUp += new MouseEventHandler(trackBarSetupVideoInputFPS_MouseUp);
            trackBarSetupVideoInputFPS.KeyUp += new KeyEventHandler(trackBarSetupVideoInputFPS_KeyUp); 
            trackBarSetupVideoInputFPS.Scroll += new System.EventHandler(this.trackBarSetupVideoInputFPS_Scroll);
            
            return trackBarSetupVideoInputFPS;
        }

        /// <summary>
        /// Shows the slider's value; Scroll, MouseUp and the defaults keep it in step, and it
        /// starts at "0".
        /// </summary>
        private Label CreateFPSLabel(int _index)
        {
            Label labelTrSetupVideoInputFPS = new Label();
            labelTrSetupVideoInputFPS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));

            int halfVideoInputs = numberOfVideoInputs / 2;
            int xPosition = _index / halfVideoInputs > 0 ? 440 : 208;
            int yPosition = 24 + (_index - halfVideoInputs * (_index / halfVideoInputs)) * MAX_FPS_PER_CHIP;
            labelTrSetupVideoInputFPS.Location = new System.Drawing.Point(xPosition, yPosition);
            labelTrSetupVideoInputFPS.Name = "labelTrSetupVideoInputFPS" + _index.ToString();
            labelTrSetupVideoInputFPS.Size = new System.Drawing.Size(36, 23);
            labelTrSetupVideoInputFPS.Text = "0";
            labelTrSetupVideoInputFPS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            
            return labelTrSetupVideoInputFPS;
        }
        /// <summary>
        /// Copies the current slider values into RecordingFPS and marks the dialog as saved, so a
        /// caller can check IsSave after the form closes.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            for(int videoInput=0; videoInput < numberOfVideoInputs; videoInput++) 
            {
                videoInputSettings[videoInput].RecordingFPS = trackBarSetupVideoInputFPS[videoInput].Value;
            }
            IsSave = true; 
            Close();
        }

        /// <summary>
        /// RecordingFPS is also written by SetVideoInputSettingsFPS on every slider release, so the
        /// values restored here are those from the last release.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            for(int videoInput=0; videoInput < numberOfVideoInputs; videoInput++) 
            {
                trackBarSetupVideoInputFPS[videoInput].Value = videoInputSettings[videoInput].RecordingFPS;
            }
            IsSave = false;
            Close();  
        }

        /// <summary>
        /// Recomputes the limits and overwrites every slider, label, CapturingFPS and RecordingFPS
        /// with the default split.
        /// </summary>
        private void buttonSetupFPSDefault_Click(object sender, System.EventArgs e)
        {
            SetVideoInputFPSDefaults();
        }

        /// <summary>
        /// Live label update while dragging; no limits are applied until the slider is released.
        /// </summary>
        private void trackBarSetupVideoInputFPS_Scroll(object sender, System.EventArgs e)
        {
            TrackBar trackBar = (TrackBar)sender;
            this.labelTrSetupVideoInputFPS[(int)trackBar.Tag].Text = trackBar.Value.ToString();
        }
        private void trackBarSetupVideoInputFPS_KeyUp(object sender, KeyEventArgs e) 
        {
            // A key release runs the same rebalancing as a mouse release; the event args are not
            // read there, so passing null is harmless.
            this.trackBarSetupVideoInputFPS_MouseUp(sender, null);
        }
        /// <summary>
        /// Rebalances after one slider (the sender) changes. It first trims later sliders to fit
        /// the overall budget, then caps the moved slider per chip or records it, then packs inputs
        /// onto chips of at most twice the per-chip rate, then pushes the results into
        /// videoInputSettings.
        /// </summary>
        private void trackBarSetupVideoInputFPS_MouseUp(object sender, MouseEventArgs e)
        {
            TrackBar trackBar = (TrackBar)sender;

            // Calculate # FPS left to spare.
            totalFPSLeftToSpare = totalMaxFPS;
            // The budget for all sliders is twice totalMaxFPS, e.g. 2 × 120 = 240. Subtracting
            // every slider's value leaves the spare, which is negative when the sum is over
            // budget.
            totalFPSLeftToSpare *= 2;
            for (int videoInput = 0; videoInput < numberOfVideoInputs; videoInput++)
            {
                TrackBar tempTrackBar = (TrackBar)trackBarSetupVideoInputFPS[videoInput];
                totalFPSLeftToSpare = totalFPSLeftToSpare - tempTrackBar.Value;
            }

            if (totalFPSLeftToSpare < 0) 
            {            
                // Walks from the last input down to the one just after the moved slider. Earlier
                // inputs and the moved one are never trimmed, so when the last slider is moved the
                // spare can stay negative.
                for (int videoInput = numberOfVideoInputs-1; videoInput > (int)trackBar.Tag; videoInput--) 
                {
                    // Adjust FPS to create more slack for seeting frame rate of current video input
                    TrackBar tempTrackBar = (TrackBar)trackBarSetupVideoInputFPS[videoInput];
                    if (tempTrackBar.Value > 1) 
                    {
                        int prevValue = tempTrackBar.Value - 1;
                        // prevValue is how much can be taken while keeping the slider at 1.
                        // Example: spare −10 and a slider at 15 gives prevValue 14 ≥ 10, so the
                        // slider drops to 5 and the spare becomes 0. Had the slider been at 6, it
                        // would drop to 1 and the spare would become −10 + 5 = −5.
                        if (prevValue >= Math.Abs(totalFPSLeftToSpare))
                        {
                            tempTrackBar.Value += totalFPSLeftToSpare;
                            totalFPSLeftToSpare = 0;
                        }
                        else
                        {
                            tempTrackBar.Value = 1;
                            totalFPSLeftToSpare += prevValue;
                        }
                        if (totalFPSLeftToSpare == 0)
                        {
                            break;
                        }
                    }
                }            
            }

            int[] videnInputCntInEachChip = new int[numberOfVideoChips];

            // Input i belongs to chip i mod numberOfVideoChips; with 4 chips, inputs 0, 4, 8 and
            // 12 share chip 0. Only inputs whose resolution is not VDR_Invalid are counted.
            if (captureCardModel == CSEnvironment.CAPTURE_CARD_MODEL.CC_DVR4XX) 
            {
                for (int videoInput = 0; videoInput < numberOfVideoInputs; videoInput++)
                {                
                    if (videoInputSettings[videoInput].Resolution != CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_Invalid) 
                    {
                        videnInputCntInEachChip[videoInput % numberOfVideoChips]++;            
                    }
                }
            }
            
            // With more active inputs than chips, the per-chip cap is skipped and only enabled
            // sliders' labels are refreshed; videoInputPrevFPS is not updated in this branch.
            if (activeVICnt > numberOfVideoChips) 
            {
                for(int videoInput=0; videoInput < numberOfVideoInputs; videoInput++) 
                {
                    TrackBar tempTrackBar = (TrackBar)trackBarSetupVideoInputFPS[videoInput];
                    if (tempTrackBar.Enabled) 
                    {
                        labelTrSetupVideoInputFPS[(int)tempTrackBar.Tag].
                            Text = tempTrackBar.Value.ToString();
                    }
                }
            }
            else if (captureCardModel == CSEnvironment.CAPTURE_CARD_MODEL.CC_DVR4XX) 
            {
                // A chip with no valid input caps the moved input at the full chip rate. Example:
                // 30 fps shared by 4 inputs on a chip gives 30 / 4 = 7.
                int videoInputCntOnThisChip = videnInputCntInEachChip[(int)trackBar.Tag % this.NumberOfVideoChips];
                // numberOfFramesPerChip / videoInputCntOnThisChip is integer division, so the
                // result is already truncated before Math.Floor.
                int maxFPSForThisChip = videoInputCntOnThisChip > 0 ?
                    (int)Math.Floor((double)(numberOfFramesPerChip / videoInputCntOnThisChip)) : numberOfFramesPerChip;

                if (trackBar.Value > maxFPSForThisChip) 
                {                    
                    trackBar.Value = maxFPSForThisChip;    
                } 
                else 
                {
                    // Only a value within the cap is recorded as the last accepted value; a
                    // clamped slider keeps its earlier record.
                    videoInputPrevFPS[(int)trackBar.Tag] = trackBar.Value;
                }
            }
            else 
            {
               videoInputPrevFPS[(int)trackBar.Tag] = trackBar.Value;
            }

            int[] fpsSum = new int[NumberOfVideoChips];
            int[] prevFPS = new int[numberOfVideoInputs];

            // prevFPS starts as a copy of every slider's value; the packing below sets an entry to
            // zero once its input has been placed on a chip.
            for(int videoInput=0; videoInput < numberOfVideoInputs; videoInput++) 
            {                
                prevFPS[videoInput] = trackBarSetupVideoInputFPS[videoInput].Value;
            }

            // Greedy packing: each chip in turn takes, in index order, every unplaced non-zero
            // input that still fits under twice the chip rate (60 at 30 fps). With 16 sliders at
            // 15, chip 0 takes inputs 0 to 3, chip 1 takes 4 to 7, and so on, leaving nothing
            // unplaced.
            for(int chip=0; chip < NumberOfVideoChips; chip++) 
            {
                fpsSum[chip] = 0;
                for(int videoInput=0; videoInput < numberOfVideoInputs; videoInput++) 
                {
                    if (prevFPS[videoInput] > 0 &&
                        fpsSum[chip] + prevFPS[videoInput] <= numberOfFramesPerChip * 2) 
                    {
                        fpsSum[chip] += prevFPS[videoInput];
                        prevFPS[videoInput] = 0;
                    }
                }
            }

            int[] sortedValueIndex = new int[NumberOfVideoChips];
            int[] sortedFPSIndex = new int[numberOfVideoInputs];

            for(int chip=0; chip < NumberOfVideoChips; chip++) 
            {
                sortedValueIndex[chip] = chip;
            }

            for (int videoInput=0; videoInput < numberOfVideoInputs; videoInput++) 
            {
                sortedFPSIndex[videoInput] = videoInput;
            }

            // Both sorts are ascending and carry index arrays along, so fpsSum[0] becomes the
            // least loaded chip and the last prevFPS entry becomes the largest input left
            // unplaced.
            System.Array.Sort(fpsSum, sortedValueIndex);
            System.Array.Sort(prevFPS, sortedFPSIndex);

            // Readjust FPS to align FPS to one or two chips
            for(int chip=0; chip < NumberOfVideoChips; chip++) 
            {
                // Pairs the c-th least loaded chip with the c-th largest unplaced input. Placed
                // inputs have a zero entry and chip sums never exceed the limit, so only unplaced
                // inputs can meet the condition below.
                int videoInput = sortedFPSIndex[numberOfVideoInputs - chip -1];
                TrackBar tempTrackBar = (TrackBar)trackBarSetupVideoInputFPS[videoInput];

                // Example: chip sum 50 and unplaced input at 20 gives 70 > 60, so newFPS = 60 − 50
                // = 10 and that input's slider drops to 10. If the sum plus the input fits,
                // nothing is changed.
                if (fpsSum[chip] + prevFPS[numberOfVideoInputs - chip - 1] > numberOfFramesPerChip * 2) 
                {
                    int newFPS = numberOfFramesPerChip * 2 - fpsSum[chip];

                    if (newFPS <= 0) 
                    {
                        // When the chip is already full, it is the moved slider, not the unplaced
                        // input, that goes back to its last accepted value.
                        trackBar.Value = videoInputPrevFPS[(int)trackBar.Tag];
                    } 
                    else 
                    {
                        if (newFPS > prevFPS[numberOfVideoInputs - chip - 1]) 
                        {
                            newFPS = prevFPS[numberOfVideoInputs - chip - 1];
                        }
                        tempTrackBar.Value = newFPS;
                        labelTrSetupVideoInputFPS[(int)tempTrackBar.Tag].
                            Text = tempTrackBar.Value.ToString();
                        videoInputPrevFPS[(int)tempTrackBar.Tag] = newFPS;
                    }
                }
            }
    
            // The moved slider may have been trimmed, capped or reverted above, so its label is
            // refreshed from the final value.
            labelTrSetupVideoInputFPS[(int)trackBar.Tag].Text = trackBar.Value.ToString();
    
            this.SetVideoInputSettingsFPS();
        }

        /// <summary>
        /// Turns slider values into settings. On CC_DVR4XX, the capture rate comes from how many
        /// valid inputs share the input's chip. On other models, the capture rate is the slider
        /// value and NoSwitching is left as it was for valid inputs. RecordingFPS always takes the
        /// slider value.
        /// </summary>
        private void SetVideoInputSettingsFPS()
        {
            int fpsElem = 0;
            int[] videoInputCntInEachChip = new int[numberOfVideoChips];
            
            if (captureCardModel == CSEnvironment.CAPTURE_CARD_MODEL.CC_DVR4XX)
            {
                for (int videoInput=0; videoInput < numberOfVideoInputs; videoInput++)
                {                
                    if (videoInputSettings[videoInput].Resolution != CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_Invalid) 
                    {
                        videoInputCntInEachChip[videoInput % numberOfVideoChips]++;
                    }
                }
            }

            if (captureCardModel == CSEnvironment.CAPTURE_CARD_MODEL.CC_DVR4XX) 
            {
                if (activeVICnt > numberOfVideoChips) 
                {
                    fpsElem = (int)Math.Floor((double)(totalFPSLeftToSpare / (activeVICnt - noSwitchingVICnt)));
                }
            } 
            else 
            {
                fpsElem = 0; 
            }
            
            for (int videoInput = 0; videoInput < videoInputSettings.Length; videoInput++)
            {
                if (captureCardModel == CSEnvironment.CAPTURE_CARD_MODEL.CC_DVR4XX)               
                {
                    if (videoInputSettings[videoInput].Resolution != CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_Invalid) 
                    {
                        // A valid input was counted on its own chip above, so the divisor is at
                        // least 1. Example: 4 valid inputs on one chip gives 30 / 4 = 7 each; a
                        // lone input gets 30 and NoSwitching true.
                        fpsElem = (int)Math.Floor((double)(numberOfFramesPerChip / videoInputCntInEachChip[videoInput % NumberOfVideoChips]));
                        videoInputSettings[videoInput].CapturingFPS = fpsElem;
                        videoInputSettings[videoInput].NoSwitching = videoInputCntInEachChip[videoInput % numberOfVideoChips] > 1 ? false : true;
                    } 
                    else 
                    {
                        // Inputs with VDR_Invalid resolution capture nothing and never run in
                        // no-switching mode.
                        videoInputSettings[videoInput].CapturingFPS = 0;
                        videoInputSettings[videoInput].NoSwitching = false;   
                    }
                }
                else 
                {   
                    if (videoInputSettings[videoInput].Resolution != CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_Invalid)
                    {
                        videoInputSettings[videoInput].CapturingFPS = trackBarSetupVideoInputFPS[videoInput].Value;
                    } 
                    else 
                    {
                        videoInputSettings[videoInput].CapturingFPS = 0;
                        videoInputSettings[videoInput].NoSwitching = false;     
                    }   
                }
                videoInputSettings[videoInput].RecordingFPS = trackBarSetupVideoInputFPS[videoInput].Value;            
            }            
        }

        /// <summary>
        /// Resets the per-chip cap to 30 and the threshold to 15 on each call. CC_DVR4XX raises the
        /// threshold to 30. On other models, any 640x480 input with more than four chips halves the
        /// cap to 15 and lowers the threshold to 15 − 8 = 7.
        /// </summary>
        private void CalculateLimits() 
        {
            this.maxNumberOfFramesPerChip = 30;
            this.minNoSwitchingFpsThreshold = MIN_NO_SWITCHING_FPS_THRESHOLD;

            if (this.captureCardModel == CSEnvironment.CAPTURE_CARD_MODEL.CC_DVR4XX) 
            {
                this.minNoSwitchingFpsThreshold = 30;                
            } 
            else {
                for (int videoInput = 0; videoInput < numberOfVideoInputs; videoInput++)
                {
                    if (videoInputSettings[videoInput].Resolution == CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_640x480 && 
                        numberOfVideoChips > MAX_NUMBER_OF_640x240_CHIPS) 
                    {
                        this.maxNumberOfFramesPerChip = MIN_NO_SWITCHING_FPS_THRESHOLD;
                        this.minNoSwitchingFpsThreshold = MIN_NO_SWITCHING_FPS_THRESHOLD-8;
                        break;
                    }
                }
            }

            numberOfFramesPerChip = maxNumberOfFramesPerChip;
            // Example: 30 fps × 4 chips gives 120; 15 fps × 8 chips also gives 120.
            totalMaxFPS = numberOfFramesPerChip * numberOfVideoChips;
        }

        /// <summary>
        /// Recomputes limits, sets slider ranges (minimum 1 for valid inputs, 0 for VDR_Invalid
        /// ones) and assigns a default split, then writes the result into the labels,
        /// videoInputPrevFPS and both FPS fields of every settings entry.
        /// </summary>
        private void SetVideoInputFPSDefaults()
        {
            this.CalculateLimits();
            activeVICnt = 0;
            noSwitchingVICnt = 0;
            prevNoSwitchingVICnt = 0;
            // With no chips, every slider is zeroed and the method returns before any per-chip
            // division.
            if (numberOfVideoChips == 0) 
            {
                for (int videoInput = 0; videoInput < numberOfVideoInputs; videoInput++)
                {                
                    trackBarSetupVideoInputFPS[videoInput].Minimum = 0;
                    trackBarSetupVideoInputFPS[videoInput].Maximum = numberOfFramesPerChip;
                    trackBarSetupVideoInputFPS[videoInput].Value = 0;
                }
                return;
            }
            for (int videoInput = 0; videoInput < numberOfVideoInputs; videoInput++)
            {
                if (videoInputSettings[videoInput].Resolution != CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_Invalid)
                {
                    trackBarSetupVideoInputFPS[videoInput].Minimum = 1;
                    activeVICnt++;
                }
                else
                {
                    trackBarSetupVideoInputFPS[videoInput].Minimum = 0;
                }

                trackBarSetupVideoInputFPS[videoInput].Maximum = numberOfFramesPerChip;
            }

            if (activeVICnt > 0)
            {
                // The threshold is the even share of totalMaxFPS but not below the minimum, then
                // capped at the per-chip maximum. Example: 120 / 10 = 12 < 15 gives 15; 120 / 4 =
                // 30 stays 30.
                noSwitchingFpsThreshold = totalMaxFPS/activeVICnt > minNoSwitchingFpsThreshold ?
                    totalMaxFPS/activeVICnt : minNoSwitchingFpsThreshold;
            }
            else 
            {
                noSwitchingFpsThreshold = 0;   
            }
            if (noSwitchingFpsThreshold > maxNumberOfFramesPerChip) 
            {
                noSwitchingFpsThreshold = maxNumberOfFramesPerChip;
            }

            int[] videoInputCntInEachChip = new int[numberOfVideoChips];
            if (captureCardModel == CSEnvironment.CAPTURE_CARD_MODEL.CC_DVR4XX) 
            {
                for (int videoInput = 0; videoInput < numberOfVideoInputs; videoInput++)
                {                
                    if (videoInputSettings[videoInput].Resolution != CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_Invalid) 
                    {
                        videoInputCntInEachChip[videoInput % numberOfVideoChips]++;
                    }
                }
            }

            int fpsSum = 0;
            int videoInputCntInLastFourChips = 0;
            for (int videoInput = 0; videoInput < numberOfVideoInputs; videoInput++)
            {                
                if (videoInputSettings[videoInput].Resolution != CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_Invalid) 
                {
                    if (captureCardModel == CSEnvironment.CAPTURE_CARD_MODEL.CC_DVR4XX) 
                    {
                        trackBarSetupVideoInputFPS[videoInput].Value = 
                            numberOfFramesPerChip / videoInputCntInEachChip[videoInput % numberOfVideoChips];
                        videoInputSettings[videoInput].NoSwitching = 
                            videoInputCntInEachChip[videoInput % numberOfVideoChips] > 1 ? false : true;
                    }
                    else 
                    {
                        // At most one active input per chip: each gets the full chip rate with no
                        // switching.
                        if (activeVICnt <= numberOfVideoChips) 
                        {                   
                            trackBarSetupVideoInputFPS[videoInput].Value = numberOfFramesPerChip;
                            videoInputSettings[videoInput].NoSwitching = true;   
                        } 
                        else if (activeVICnt <= numberOfVideoChips * 2) 
                        {
                            trackBarSetupVideoInputFPS[videoInput].Value = noSwitchingFpsThreshold;
                            videoInputSettings[videoInput].NoSwitching = false;
                        }
                        else 
                        {
                            // Counts active inputs in this branch so that every fourth one can
                            // close its group of four.
                            videoInputCntInLastFourChips ++;
                            trackBarSetupVideoInputFPS[videoInput].Value = 
                                (int)Math.Floor((double)(totalMaxFPS*2/activeVICnt));
                            // Every fourth active input takes totalMaxFPS / 2 minus the sum of the
                            // three before it, so each group of four adds up to half the total,
                            // but never less than the even share.
                            // Example with 16 active inputs and 120 total: 240 / 16 = 15, three
                            // inputs sum to 45, and the fourth gets 60 - 45 = 15.
                            if (videoInputCntInLastFourChips % 4 == 0) 
                            {
                                trackBarSetupVideoInputFPS[videoInput].Value = 
                                    Math.Max(totalMaxFPS/2 - fpsSum, trackBarSetupVideoInputFPS[videoInput].Value); 
                                fpsSum = 0;
                            }
                            else 
                            {
                                fpsSum += trackBarSetupVideoInputFPS[videoInput].Value;
                            }
                        
                            videoInputSettings[videoInput].NoSwitching = false;                
                        }   
                    }
                }
                else 
                {
                    trackBarSetupVideoInputFPS[videoInput].Value = 0;   
                }

                // Defaults are written straight into videoInputSettings, so they reach the shared
                // array before Save is pressed.
                videoInputPrevFPS[videoInput] = trackBarSetupVideoInputFPS[videoInput].Value;
                labelTrSetupVideoInputFPS[videoInput].
                    Text = trackBarSetupVideoInputFPS[videoInput].Value.ToString();
                videoInputSettings[videoInput].CapturingFPS = trackBarSetupVideoInputFPS[videoInput].Value;
                videoInputSettings[videoInput].RecordingFPS = trackBarSetupVideoInputFPS[videoInput].Value;
            }
        }
        
        private void RecordingFrameRateSetup_Load(object sender, EventArgs e)
        {
            // Runs when the form is first shown, after the constructor's defaults, so a caller
            // that filled videoInputSettings beforehand sees its RecordingFPS values; ranges and
            // limits are not recomputed here.
            for (int videoInput = 0; videoInput < numberOfVideoInputs; videoInput++)
            {
                // Sliders are restored from RecordingFPS. A value outside
                // the slider's Minimum to Maximum range throws ArgumentOutOfRangeException.
                trackBarSetupVideoInputFPS[videoInput].Value = videoInputSettings[videoInput].RecordingFPS;
                labelTrSetupVideoInputFPS[videoInput].Text = videoInputSettings[videoInput].RecordingFPS.ToString();
            }
        }
          
        #region GlobalizationSupport
		/// <summary>
		/// Member of the GlobalizationInterface
		/// </summary>
		public void ApplyCurrentUICulture()
		{		
			// Loads the normal, hover, pressed and disabled images for each of the three buttons
			// in the current culture; the CurrentUICulture setter calls this whenever the culture
			// name changes.
			buttonSetupFPSDefault.NormalImage		= ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "defaults1.png", CurrentUICulture);
			buttonSetupFPSDefault.OverImage		    = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "defaults2.png", CurrentUICulture);
			buttonSetupFPSDefault.PressedImage	    = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "defaults3.png", CurrentUICulture);
			buttonSetupFPSDefault.DisabledImage	    = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "defaults4.png", CurrentUICulture);

			buttonOK.NormalImage					= ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size1.png", CurrentUICulture);
			buttonOK.OverImage					    = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size2.png", CurrentUICulture);
			buttonOK.PressedImage					= ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size3.png", CurrentUICulture);
			buttonOK.DisabledImage				    = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size4.png", CurrentUICulture);
            
            buttonCancel.NormalImage				= ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "cancel1.png", CurrentUICulture);
            buttonCancel.OverImage				= ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "cancel2.png", CurrentUICulture);
			buttonCancel.PressedImage				= ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "cancel3.png", CurrentUICulture);
			buttonCancel.DisabledImage				= ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "cancel4.png", CurrentUICulture); 
             
            // The window title and the group box caption use the same string key.
            this.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "groupBoxRecordingFrame", CurrentUICulture);
            
            groupBoxSetupVideoInputFPS.Text	    = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "groupBoxRecordingFrame", CurrentUICulture);	 
		}
		#endregion GlobalizationSupport

        /// <summary>
        /// Hidden from the designer property grid; MouseUp sizes its per-chip arrays from this
        /// read-only count.
        /// </summary>
        [BrowsableAttribute(false)]
        public int NumberOfVideoChips 
        {
	        get { return numberOfVideoChips; }
        }
	}
}
