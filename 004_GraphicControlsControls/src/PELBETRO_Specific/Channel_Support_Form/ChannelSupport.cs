/*
 * Shows a fixed, top-most dialog where the user picks a channel count and a video format (NTSC or
 * PAL), or only the format, and reports the choice when the form closes. Callers pass starting
 * values to SetInitData, which stores them and calls SetDisplayData to choose which buttons are
 * visible and checked. Pressing OK closes the form, and the Closed handler reads the buttons and
 * builds the result. In format-only mode that result goes to videoFormatEvent, and otherwise to
 * channelSupportEvent. The constructor reads the inherited isLiteVersion as it is at construction,
 * while the close handler reads it again when the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
 
namespace GraphicControls.Controls.PELBETRO_Specific.Channel_Support_Form 
{
	/// <summary>
	/// Summary description for ChannelSupport.
	/// </summary>
	public class ChannelSupport :  ParentForm
	{
		private System.Windows.Forms.RadioButton radioButton4Channels;
		private System.Windows.Forms.RadioButton radioButton9Channels;
		private System.Windows.Forms.RadioButton radioButton10Channels;
		private System.Windows.Forms.RadioButton radioButton6Channels;
		private System.Windows.Forms.RadioButton radioButton13Channels;
		private System.Windows.Forms.RadioButton radioButton16Channels;
		private System.Windows.Forms.RadioButton radioButton36Channels;
		private System.Windows.Forms.RadioButton radioButton64Channels;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// To set number_channel and pal mode
		/// </summary>
		public delegate void ChannelSupportEventHandler(object sender, ChannelSupportEventArgs e);
		/// <summary>
		/// Raised from the Closed handler with the count and format when bOnlyPal is false. If it
		/// is null, no one is told.
		/// </summary>
		public  ChannelSupportEventHandler channelSupportEvent;

        public delegate void VideoFormatEventHandler(object sender, ChannelSupportEventArgs e);
        /// <summary>
        /// Raised in place of channelSupportEvent when bOnlyPal is set, with the same argument
        /// type.
        /// </summary>
        public VideoFormatEventHandler videoFormatEvent;

        private System.Windows.Forms.RadioButton radioButton24Channels;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// The count is taken from the radio buttons when the dialog closes, unless only the format
        /// is asked for and this is positive.
        /// </summary>
        int nNumberChannel;

        private System.Windows.Forms.RadioButton radioButtonNTSC;
		private System.Windows.Forms.RadioButton radioButtonPAL;
        private System.Windows.Forms.GroupBox groupBoxFormat;
        private bool isPal;
        /// <summary>
        /// Set only by the three-argument SetInitData. It hides every channel button and keeps a
        /// positive incoming count unchanged.
        /// </summary>
        private bool bOnlyPal;

        public ChannelSupport()
		{
			// Required for Windows Form Designer support
            
			InitializeComponent();

            nNumberChannel = 0;
            isPal = false;
            bOnlyPal = false;

            // In the lite edition only 10 and 16 stay visible, the format group is hidden, and 10
            // is checked. The designer's initial check on 4 is replaced because both buttons share
            // the form as their container.
            if (isLiteVersion)
            {
                radioButton4Channels.Visible = false;
                radioButton6Channels.Visible = false;
                radioButton9Channels.Visible = false;
                radioButton13Channels.Visible = false; 
                radioButton24Channels.Visible = false; 
                radioButton36Channels.Visible = false; 
                radioButton64Channels.Visible = false; 
                
                groupBoxFormat.Visible = false;
                radioButtonNTSC.Visible = false;
                radioButtonPAL.Visible = false;

                // 10 moves to 13's spot at (144, 56), so it sits directly above 16 at (144, 88).
                radioButton10Channels.Location = radioButton13Channels.Location;
                radioButton10Channels.Checked = true;

            }
            else
            {
                // Outside the lite edition every channel button starts hidden, and SetDisplayData
                // later decides which ones to show.
                radioButton4Channels.Visible = false;
                radioButton6Channels.Visible = false;
                radioButton9Channels.Visible = false;
                radioButton10Channels.Visible = false;
                radioButton13Channels.Visible = false; 
                radioButton16Channels.Visible = false;
                radioButton24Channels.Visible = false; 
                radioButton36Channels.Visible = false; 
                radioButton64Channels.Visible = false; 
            }
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer container. The finalizer path goes
			// straight to the base class.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
            radioButton4Channels = new System.Windows.Forms.RadioButton();
            radioButton9Channels = new System.Windows.Forms.RadioButton();
            radioButton10Channels = new System.Windows.Forms.RadioButton();
            radioButton6Channels = new System.Windows.Forms.RadioButton();
            radioButton13Channels = new System.Windows.Forms.RadioButton();
            radioButton16Channels = new System.Windows.Forms.RadioButton();
            radioButton24Channels = new System.Windows.Forms.RadioButton();
            radioButton36Channels = new System.Windows.Forms.RadioButton();
            radioButton64Channels = new System.Windows.Forms.RadioButton();
            buttonOK = new System.Windows.Forms.Button();
            groupBoxFormat = new System.Windows.Forms.GroupBox();
            radioButtonPAL = new System.Windows.Forms.RadioButton();
            radioButtonNTSC = new System.Windows.Forms.RadioButton();
            groupBoxFormat.SuspendLayout();
            SuspendLayout();
            // 
            // radioButton4Channels
            // 
            radioButton4Channels.Checked = true;
            radioButton4Channels.Location = new System.Drawing.Point(24, 128);
            radioButton4Channels.Name = "radioButton4Channels";
            radioButton4Channels.Size = new System.Drawing.Size(96, 24);
            radioButton4Channels.TabIndex = 0;
            radioButton4Channels.TabStop = true;
            radioButton4Channels.Tag = "4";
            radioButton4Channels.Text = "4 channels";
            // 
            // radioButton9Channels
            // 
            radioButton9Channels.Location = new System.Drawing.Point(24, 128);
            radioButton9Channels.Name = "radioButton9Channels";
            radioButton9Channels.Size = new System.Drawing.Size(96, 24);
            radioButton9Channels.TabIndex = 2;
            radioButton9Channels.Tag = "9";
            radioButton9Channels.Text = "9 channels";
            // 
            // radioButton10Channels
            // 
            radioButton10Channels.Location = new System.Drawing.Point(144, 24);
            radioButton10Channels.Name = "radioButton10Channels";
            radioButton10Channels.Size = new System.Drawing.Size(96, 24);
            radioButton10Channels.TabIndex = 3;
            radioButton10Channels.Tag = "10";
            radioButton10Channels.Text = "10 channels";
            // 
            // radioButton6Channels
            // 
            radioButton6Channels.Location = new System.Drawing.Point(24, 128);
            radioButton6Channels.Name = "radioButton6Channels";
            radioButton6Channels.Size = new System.Drawing.Size(96, 24);
            radioButton6Channels.TabIndex = 1;
            radioButton6Channels.Tag = "6";
            radioButton6Channels.Text = "6 channels";
            // 
            // radioButton13Channels
            // 
            radioButton13Channels.Location = new System.Drawing.Point(144, 56);
            radioButton13Channels.Name = "radioButton13Channels";
            radioButton13Channels.Size = new System.Drawing.Size(96, 24);
            radioButton13Channels.TabIndex = 4;
            radioButton13Channels.Tag = "13";
            radioButton13Channels.Text = "13 channels";
            // 
            // radioButton16Channels
            // 
            radioButton16Channels.Location = new System.Drawing.Point(144, 88);
            radioButton16Channels.Name = "radioButton16Channels";
            radioButton16Channels.Size = new System.Drawing.Size(96, 24);
            radioButton16Channels.TabIndex = 5;
            radioButton16Channels.Tag = "16";
            radioButton16Channels.Text = "16 channels";
            // 
            // radioButton24Channels
            // 
            radioButton24Channels.Location = new System.Drawing.Point(264, 24);
            radioButton24Channels.Name = "radioButton24Channels";
            radioButton24Channels.Size = new System.Drawing.Size(96, 24);
            radioButton24Channels.TabIndex = 6;
            radioButton24Channels.Tag = "24";
            radioButton24Channels.Text = "24 channels";
            // 
            // radioButton36Channels
            // 
            radioButton36Channels.Location = new System.Drawing.Point(264, 56);
            radioButton36Channels.Name = "radioButton36Channels";
            radioButton36Channels.Size = new System.Drawing.Size(96, 24);
            radioButton36Channels.TabIndex = 7;
            radioButton36Channels.Tag = "36";
            radioButton36Channels.Text = "36 channels";
            // 
            // radioButton64Channels
            // 
            radioButton64Channels.Location = new System.Drawing.Point(264, 88);
            radioButton64Channels.Name = "radioButton64Channels";
            radioButton64Channels.Size = new System.Drawing.Size(96, 24);
            radioButton64Channels.TabIndex = 8;
            radioButton64Channels.Tag = "64";
            radioButton64Channels.Text = "64 channels";
            // 
            // buttonOK
            // 
            buttonOK.Location = new System.Drawing.Point(152, 136);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(64, 24);
            buttonOK.TabIndex = 9;
            buttonOK.Text = "OK";
            buttonOK.Click += new System.EventHandler(buttonOK_Click);
            // 
            // groupBoxFormat
            // 
            groupBoxFormat.Controls.Add(radioButtonPAL);
            groupBoxFormat.Controls.Add(radioButtonNTSC);
            groupBoxFormat.Location = new System.Drawing.Point(120, 16);
            groupBoxFormat.Name = "groupBoxFormat";
            groupBoxFormat.Size = new System.Drawing.Size(120, 96);
            groupBoxFormat.TabIndex = 11;
            groupBoxFormat.TabStop = false;
            groupBoxFormat.Text = "Video Format";
            // 
            // radioButtonPAL
            // 
            radioButtonPAL.Location = new System.Drawing.Point(24, 64);
            radioButtonPAL.Name = "radioButtonPAL";
            radioButtonPAL.Size = new System.Drawing.Size(80, 24);
            radioButtonPAL.TabIndex = 13;
            radioButtonPAL.Text = "PAL";
            // 
            // radioButtonNTSC
            // 
            radioButtonNTSC.Checked = true;
            radioButtonNTSC.Location = new System.Drawing.Point(24, 24);
            radioButtonNTSC.Name = "radioButtonNTSC";
            radioButtonNTSC.Size = new System.Drawing.Size(80, 24);
            radioButtonNTSC.TabIndex = 12;
            radioButtonNTSC.TabStop = true;
            radioButtonNTSC.Text = "NTSC";
            // 
            // ChannelSupport
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(362, 176);
            ControlBox = false;
            Controls.Add(groupBoxFormat);
            Controls.Add(buttonOK);
            Controls.Add(radioButton64Channels);
            Controls.Add(radioButton36Channels);
            Controls.Add(radioButton24Channels);
            Controls.Add(radioButton16Channels);
            Controls.Add(radioButton13Channels);
            Controls.Add(radioButton6Channels);
            Controls.Add(radioButton10Channels);
            Controls.Add(radioButton9Channels);
            Controls.Add(radioButton4Channels);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ChannelSupport";
            ShowInTaskbar = false;
            Text = "Channel Support";
            TopMost = true;
            Closed += new System.EventHandler(this.ChannelSupport_Closed);
            groupBoxFormat.ResumeLayout(false);
            ResumeLayout(false);

		}
		#endregion

        private void ChannelSupport_Closed(object sender, System.EventArgs e)
        {
			// Radio buttons are read unless the channel buttons are hidden for format-only mode and
			// a positive count came in through SetInitData, which is then passed on unchanged.
			if (nNumberChannel <= 0 || !bOnlyPal)
			{
				// Stays 0 if no channel button is checked. Because hidden buttons keep their
				// checked state, a hidden 4 that is still checked still yields 4.
				int chanNum = 0;
				if(radioButton4Channels.Checked == true) 
				{
					chanNum = 4;
				}
				else if(radioButton6Channels.Checked == true) 
				{
					chanNum = 6;
				}
				else if(radioButton9Channels.Checked == true) 
				{
					chanNum = 9;
				}
				else if(radioButton10Channels.Checked == true) 
				{
					chanNum = 10;
				}
				else if(radioButton13Channels.Checked == true) 
				{
					chanNum = 13;
				}
				else if(radioButton16Channels.Checked == true) 
				{
					chanNum = 16;
				}
				else if(radioButton24Channels.Checked == true) 
				{
					chanNum = 24;
				}
				else if(radioButton36Channels.Checked == true) 
				{
					chanNum = 36;
				}
				else if(radioButton64Channels.Checked == true) 
				{
					chanNum = 64;
				}
                // The lite edition accepts only 16 or 10. Any other result, including 0, becomes
                // 10; for example, a checked 4 is reported as 10.
                if (isLiteVersion)
                {
                    if (chanNum != 16)
                    {
                        chanNum = 10;
                    }
                }
				// Example: the user checks 16 and presses OK, so nNumberChannel becomes 16, unless
				// a count arrived earlier and the dialog is in format-only mode.
				nNumberChannel = chanNum;
			}

            // The format always comes from the radio buttons here, which SetDisplayData set to the
            // palmode given to SetInitData.
            if (radioButtonPAL.Checked == true)
            {
                isPal = true;
            }
            else
            {
                isPal = false;
            }

            // Example: after SetInitData(9, true, true) with PAL left checked, videoFormatEvent
            // receives (9, true).
            if (bOnlyPal)
            {
                if (videoFormatEvent != null)
                    videoFormatEvent(this, new ChannelSupportEventArgs(nNumberChannel, isPal));
            }
            else
            {
                if (channelSupportEvent != null)
                    channelSupportEvent(this, new ChannelSupportEventArgs(nNumberChannel, isPal));
            }
        }

        private  void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Closing raises Closed, where the result is built and sent, so the OK button itself
			// reports nothing.
			Close();
		}
		/// <summary>
		/// Leaves bOnlyPal as it is: false on a new form, or whatever an earlier three-argument
		/// call set.
		/// </summary>
		public void SetInitData(int numChannel, bool palmode)
		{
            nNumberChannel = numChannel;
            isPal = palmode;
			SetDisplayData();
		}
        /// <summary>
        /// Sets format-only mode before SetDisplayData runs, because SetDisplayData branches on
        /// bOnlyPal.
        /// </summary>
        public void SetInitData(int numChannel, bool palmode, bool bSetPalOnly)
        {
            nNumberChannel = numChannel;
            isPal = palmode;
            bOnlyPal = bSetPalOnly;
            SetDisplayData();
        }
        public void SetDisplayData()
		{
            // Both format buttons are set explicitly because they share the group box as their own
            // radio group.
            radioButtonNTSC.Checked = !isPal;
            radioButtonPAL.Checked = isPal;
            if (bOnlyPal)
            {
                radioButton4Channels.Visible = false;
                radioButton6Channels.Visible = false;
                radioButton9Channels.Visible = false;
                radioButton10Channels.Visible = false;
                radioButton13Channels.Visible = false;
                radioButton16Channels.Visible = false;
                radioButton24Channels.Visible = false;
                radioButton36Channels.Visible = false;
                radioButton64Channels.Visible = false;
                groupBoxFormat.Visible = true;
                radioButtonNTSC.Visible = true;
                radioButtonPAL.Visible = true;
                Text = "Video Format";
            }
            else
            {
                radioButton4Channels.Visible = false;
                radioButton6Channels.Visible = false;
                radioButton9Channels.Visible = false;
                radioButton13Channels.Visible = false;
                radioButton24Channels.Visible = false;
                radioButton36Channels.Visible = false;
                radioButton64Channels.Visible = false;
                groupBoxFormat.Visible = false;
                radioButtonNTSC.Visible = false;
                radioButtonPAL.Visible = false;

                // Only 10 and 16 are offered, with 16 preselected for a count of 16 and 10
                // otherwise, so an unchanged dialog yields 16 or 10.
                radioButton16Channels.Visible = true;
                // Same relocation as in the constructor, so the 10 and 16 buttons line up even if
                // the constructor did not move them.
                radioButton10Channels.Location = radioButton13Channels.Location;
                // Checking 10 first guarantees a checked choice. If the count is 16, checking 16
                // on the next line unchecks 10, since both share the form as their container.
                radioButton10Channels.Checked = true;
                radioButton16Channels.Checked = (nNumberChannel == 16);
                radioButton10Channels.Visible = true;

                Text = "Channel Support";
            }
		}
		/// <summary>
		/// Sets the inherited edition flags. The close handler reads isLiteVersion for its 10-or-16
		/// mapping, but the visibility that the constructor already chose is not redone here.
		/// </summary>
		public void SetServerTypeInfo(bool bRealDataCapture, bool bLiteVersion, bool bULVersion)
		{
			isLiteVersion = bLiteVersion;
			isULVersion = bULVersion;
			isRealDataCaptureVersion = bRealDataCapture;
		}
	}
}
