/*
 * A small always-on-top tool window that binds a vertical track bar and a mute check box to the
 * playback mixer's master line. The line is found by name, with the first playback line as the
 * fallback. The constructor sizes the track bar from that line's volume range and temporarily
 * mutes any microphone and line-in playback lines, saving their previous mute states so Dispose
 * can restore them. User input is written to the master line, and the mixer's change event pushes
 * outside changes back into the controls while muting microphone and line-in again. Closing only
 * hides the window, so the same instance is reused until it is disposed.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Globalization;
using System.Reflection;
using System.Resources;
using GraphicControls.Utils;

/// <summary>
///	Provides volume control for the playback control.
/// </summary>
namespace GraphicControls.Controls.AudioMixer
{
    public class VolumeControl : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TrackBar trackBar;
        private System.Windows.Forms.CheckBox checkBoxMute;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;


        /// <summary>
        /// Source of every mixer line used here; only its Playback mixer is read, and its
        /// line-change event is handled by mixer_MixerLineChanged.
        /// </summary>
        private Mixers mixers;

        /// <summary>
        /// Mixer line for the output Wave.
        /// </summary>
        private MixerLine outLineWave;
        /// <summary>
        /// Mixer line for the output Microphone.
        /// </summary>
        private MixerLine outLineMicrophone;
        /// <summary>
        /// Mixer line for the output LineIn.
        /// </summary>
        private MixerLine outLineLineIn;

        /// <summary>
        /// Mute flag value for the output Microphone.
        /// </summary>
        private bool isMicrophoneMute;
        /// <summary>
        /// Mute flag value for the output LineIn.
        /// </summary>
        private bool isLineInMute;


        // Event
        public event System.EventHandler OnMuteChecked;


        public VolumeControl()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // Set a window title.
            this.Text = "Volume";
            // Placeholder text until ApplyCurrentUICulture replaces both strings from the
            // resources.
            this.checkBoxMute.Text = "Mute";


            try
            {
                // Get the Mixers
                this.mixers = new Mixers();
                // Subscribed before the line fields are assigned; until they are set, the
                // handler's reference checks against null fields match no line.
                this.mixers.Playback.MixerLineChanged +=
                    new Mixer.MixerLineChangeHandler(mixer_MixerLineChanged);


                // Check for each mixer line.
                for (int i = 0; i < this.mixers.Playback.Lines.Count; i++)
                {
                    // Names are compared exactly and case-sensitively; if several lines share a
                    // matching name, the last one in the list is kept.
                    if (this.mixers.Playback.Lines[i].Name == "Volume Control" ||
                        this.mixers.Playback.Lines[i].Name == "Master Volume")
                    {
                        outLineWave = this.mixers.Playback.Lines[i];
                    }
                    else if (this.mixers.Playback.Lines[i].Name == "Microphone")
                    {
                        outLineMicrophone = this.mixers.Playback.Lines[i];
                    }
                    else if (this.mixers.Playback.Lines[i].Name == "Line in")
                    {
                        outLineLineIn = this.mixers.Playback.Lines[i];
                    }
                }
                if (outLineWave == null)
                {
					// Fallback when neither master-volume name is present, so the slider still
					// drives some playback line.
					outLineWave = this.mixers.Playback.Lines[0];
                }

                // Initialize the controls.
                if (outLineWave != null)
                {
                    this.trackBar.Enabled = true;
                    this.checkBoxMute.Enabled = true;

                    int volumeMinimum = outLineWave.VolumeMin;
                    int volumeMaximum = outLineWave.VolumeMax;
                    // With VolumeMin 0 and VolumeMax 65535, for example, the range is 65535,
                    // giving TickFrequency 6553, SmallChange 655 and LargeChange 3276; integer
                    // division truncates, so a range below 100 gives a SmallChange of 0.
                    int volumeRange = volumeMaximum - volumeMinimum;

                    trackBar.Minimum = volumeMinimum;
                    trackBar.Maximum = volumeMaximum;
                    trackBar.TickFrequency = volumeRange / 10;
                    trackBar.SmallChange = volumeRange / 100;
                    trackBar.LargeChange = volumeRange / 20;
                    // Value is assigned only after Minimum and Maximum, so the line's current
                    // volume is checked against the line's own range rather than the TrackBar
                    // defaults.
                    trackBar.Value = outLineWave.Volume;
                    // If the line is already muted, this raises CheckedChanged, which writes the
                    // same value back to the line; no OnMuteChecked handlers can be attached yet
                    // inside the constructor.
                    checkBoxMute.Checked = outLineWave.Mute;
                }
                else
                {
                    this.trackBar.Enabled = false;
                    this.checkBoxMute.Enabled = false;
                }


                // Temporarily mute the volume of the microphone and line in.
                if (outLineMicrophone != null)
                {
                    // The previous state is saved before mute is forced, so Dispose can put it
                    // back.
                    this.isMicrophoneMute = outLineMicrophone.Mute;
                    outLineMicrophone.Mute = true;
                }
                if (outLineLineIn != null)
                {
                    this.isLineInMute = outLineLineIn.Mute;
                    outLineLineIn.Mute = true;
                }
            }
            catch (System.Exception)
            {
                // Any failure while reading the mixer disables both controls instead of letting
                // the constructor throw.
                this.checkBoxMute.Enabled = false;
                this.trackBar.Enabled = false;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The mute states are restored after base disposal and whether disposing is true or
            // false, so closing the window, which only hides it, does not restore them.
            base.Dispose(disposing);

            // Restore the volume of microphone and line in.
            if (outLineMicrophone != null)
            {
                outLineMicrophone.Mute = isMicrophoneMute;
            }
            if (outLineLineIn != null)
            {
                outLineLineIn.Mute = isLineInMute;
            }
        }

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.trackBar = new System.Windows.Forms.TrackBar();
            this.checkBoxMute = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBar
            // 
            this.trackBar.Location = new System.Drawing.Point(16, 0);
            this.trackBar.Name = "trackBar";
            this.trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar.Size = new System.Drawing.Size(42, 104);
            this.trackBar.TabIndex = 0;
            this.trackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // checkBoxMute
            // 
            this.checkBoxMute.Location = new System.Drawing.Point(9, 104);
            this.checkBoxMute.Name = "checkBoxMute";
            this.checkBoxMute.Size = new System.Drawing.Size(56, 24);
            this.checkBoxMute.TabIndex = 1;
            this.checkBoxMute.Text = "Mute";
            this.checkBoxMute.CheckedChanged += new System.EventHandler(this.checkBoxMute_CheckedChanged);
            // 
            // VolumeControl
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(74, 135);
            this.Controls.Add(this.checkBoxMute);
            this.Controls.Add(this.trackBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VolumeControl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Volume";
            this.TopMost = true;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.VolumeControl_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion


        #region Culture update support
        /// <summary>
        /// Resrouce Assembly
        /// </summary>
        private readonly Assembly resourceAssembly = global::Resources.ResourcesInterface.Assembly;

        /// <summary>
        /// Name of resource file. Name must be passed in as full name
        /// including namespace.
        /// </summary>       
        private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Main_Form.MainForm";
        /// <summary>
        /// CultureInfo
        /// </summary>
        private CultureInfo cultureInfo = CultureInfo.InvariantCulture; // default culture

        /// <summary>
        /// CultureInfo
        /// </summary>
        public CultureInfo CurrentUICulture
        {
            get
            {
                return cultureInfo;
            }
            set
            {
                // Culture names are compared ordinally and case-sensitively; an equal name returns
                // early and skips reloading the strings.
                if (string.Compare(cultureInfo.Name, value.Name, false,
                    CultureInfo.InvariantCulture) == 0)
                {
                    // Do nothing
                    return;
                }

                // set the cultureInfo
                cultureInfo = value;
                ApplyCurrentUICulture();
            }
        }

        /// <summary>
        /// Update all strings in the control 
        /// </summary>
        public void ApplyCurrentUICulture()
        {
            // Reads both strings from the resource set for the culture now stored in
            // CurrentUICulture, so the setter must store the value before calling this.
            this.Text = ResourceHelper.LoadString(
                resourceAssembly, stringResourceFileName,
                "strVolumeControlTitle", CurrentUICulture);
            checkBoxMute.Text = ResourceHelper.LoadString(
                resourceAssembly, stringResourceFileName,
                "strVolumeControlMute", CurrentUICulture);
        }
        #endregion

        /// <summary>
        /// The value is already in the line's VolumeMin..VolumeMax units, because the track bar
        /// range was copied from the line.
        /// </summary>
        private void trackBar_Scroll(object sender, System.EventArgs e)
        {
            if (this.outLineWave != null)
            {
                this.outLineWave.Volume = this.trackBar.Value;
            }
        }

        /// <summary>
        /// Runs for user clicks and also when the constructor or mixer_MixerLineChanged sets
        /// Checked; in those cases the same mute value is written back to the line, and subscribers
        /// are still notified.
        /// </summary>
        private void checkBoxMute_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.outLineWave != null)
            {
                this.outLineWave.Mute = this.checkBoxMute.Checked;
            }

            // RaiseEvent
            if (this.OnMuteChecked != null)
            {
                this.OnMuteChecked(this, System.EventArgs.Empty);
            }
        }

        #region Event handling.

        /// <summary>
        /// Responds to the MixerLineChanged event.
        /// </summary>
        private void mixer_MixerLineChanged(Mixer mixer, MixerLine line)
        {
            // Changes reported after the form is disposed are ignored, so its disposed controls
            // are never touched.
            if (this.IsDisposed)
            {
                return;
            }

            // The object casts force a reference comparison, so only the exact line instance
            // chosen in the constructor matches.
            if ((object)this.outLineWave == (object)line)
            {
                // Setting Value does not raise Scroll, so the outside volume change is not written
                // back to the line; setting Checked does go through checkBoxMute_CheckedChanged.
                this.trackBar.Value = line.Volume;
                this.checkBoxMute.Checked = line.Mute;
            }
            if ((object)this.outLineMicrophone == (object)line)
            {
                // Keeps the microphone muted while this window exists by undoing an outside
                // unmute; if the assignment reports another change, this check stops there because
                // the line is now muted.
                if (!line.Mute)
                {
                    line.Mute = true;
                }
            }
            if ((object)this.outLineLineIn == (object)line)
            {
                if (!line.Mute)
                {
                    line.Mute = true;
                }
            }
        }


        /// <summary>
        /// Hide the window instead of closing it.
        /// </summary>
        private void VolumeControl_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling and hiding keeps the instance and its mixer state alive for reuse.
            e.Cancel = true;
            this.Visible=false;
        }

        #endregion

        /// <summary>
        /// Mute flag value for the output Wave.
        /// </summary>
        public bool Mute
        {
            // Reflects the check box rather than reading the line, so it matches what the user
            // last saw.
            get { return this.checkBoxMute.Checked; }
        }
	}
}
