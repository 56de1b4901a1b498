/*
 * Draws a circular playback control: a rotating dial (the "shuffle") with notch positions 0 to 12
 * and the centre at 6, plus eight image buttons for play, pause, step, jump and stop. A
 * left-button drag on the dial turns the pointer angle into a notch through GetValueFromPosition
 * and stores it through the Value property. A notch change during the drag raises JogDialChanged
 * with a direction and a speed ratio from ValueToSpeedRatio. The buttons set Value to a fixed
 * notch and raise their own action. Painting, hit testing and event raising share Value, state and
 * the dial geometry built by SetDimensions, so that geometry must be rebuilt whenever the dial
 * image or the size changes.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Search.Jog_Dial
{
    using GraphicControls.Controls.Buttons;
    using GraphicControls.Controls.PELBETRO_Specific.Parent;
    using GraphicControls.Utils;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Button = GraphicControls.Controls.Buttons.Button;

    /// <summary>
    /// The Designer attribute attaches the nested Designer class, which passes the properties
    /// through unchanged.
    /// </summary>
    [Browsable(true), Designer(typeof(JogDial.Designer))]
    public class JogDial : ParentUserControl
    {
        #region Constructors and Destructor

        public JogDial()
        {
            // Must run first: it creates the eight buttons that every later line of this
            // constructor configures.
            InitializeComponent();

            // OnPaint draws every layer and OnPaintBackground is left empty, so with double
            // buffering and AllPaintingInWmPaint each repaint is a single pass; ResizeRedraw
            // repaints after every resize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            this.SetJogDialDelegate = SetJogDial;

            // These settings override the TransparencyEnabled = false written by
            // InitializeComponent, so each of these buttons is drawn with transparency and alpha.
            this.buttonTogglePlayFW.TransparencyEnabled = true;
            this.buttonTogglePlayFW.TransparentPoint = new Point(10, 10);
            this.buttonTogglePlayFW.UseAlphaChannel = true;

            this.buttonTogglePlayBW.TransparencyEnabled = true;
            this.buttonTogglePlayBW.TransparentPoint = new Point(10, 10);
            this.buttonTogglePlayBW.UseAlphaChannel = true;

            this.buttonJumpStart.TransparencyEnabled = true;
            this.buttonJumpStart.TransparentPoint = new Point(10, 10);
            this.buttonJumpStart.UseAlphaChannel = true;

            this.buttonJumpEnd.TransparencyEnabled = true;
            this.buttonJumpEnd.TransparentPoint = new Point(10, 10);
            this.buttonJumpEnd.UseAlphaChannel = true;

            // The three toggles are registered with one another as one panel; SetState later
            // activates one of them according to the sign of value - 6.
            this.toggleButtons = new ButtonToggleMulti[] { this.buttonTogglePlayFW, this.buttonTogglePlayBW, this.buttonTogglePause };
            this.buttonTogglePlayFW.AddPanelButtons(this.toggleButtons);
            this.buttonTogglePlayBW.AddPanelButtons(this.toggleButtons);
            this.buttonTogglePause.AddPanelButtons(this.toggleButtons);

            this.buttonStepFW.TransparencyEnabled = true;
            this.buttonStepFW.TransparentPoint = new Point(10, 10);
            this.buttonStepFW.UseAlphaChannel = true;

            this.buttonStepBW.TransparencyEnabled = true;
            this.buttonStepBW.TransparentPoint = new Point(10, 10);
            this.buttonStepBW.UseAlphaChannel = true;

            this.buttonTogglePause.TransparencyEnabled = true;
            this.buttonTogglePause.TransparentPoint = new Point(10, 10);
            this.buttonTogglePause.UseAlphaChannel = true;

            this.buttonStop.TransparencyEnabled = true;
            this.buttonStop.TransparentPoint = new Point(10, 10);
            this.buttonStop.UseAlphaChannel = true;

            // The field is set directly rather than through Value, so the setter does not switch
            // the state to PLAYING; the dial starts centred at notch 6 and STOPPED.
            this.value = 6;
            // shuffleImage is still null here, so this call only enforces the 40-pixel minimum and
            // leaves the hit path null; assigning ShuffleImage below builds the path.
            this.SetDimensions();
            this.state = JOG_DIAL_STATE.STOPPED;

            // Order matters: BackgroundImage and then ShuffleImage each resize the control to
            // their own image, so the control ends at the shuffle image size, and ShuffleImage
            // then rebuilds the hit path.
            this.BackgroundImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.grey-bg.png");
            this.ShuffleImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.bg-cut-out.png");
            this.ShuffleSpikesImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.spikes.png");

            // These bitmaps replace the images that InitializeComponent loaded from the resource
            // manager; the pause button only gets its over and pressed images here.
            this.buttonTogglePlayFW.NormalImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.forward1.png");
            this.buttonTogglePlayFW.OverImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.forward2.png");
            this.buttonTogglePlayFW.PressedImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.forward3.png");

            this.buttonTogglePlayBW.NormalImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.reverse1.png");
            this.buttonTogglePlayBW.OverImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.reverse2.png");
            this.buttonTogglePlayBW.PressedImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.reverse3.png");

            this.buttonStepFW.NormalImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.forward_step1.png");
            this.buttonStepFW.OverImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.forward_step2.png");
            this.buttonStepFW.PressedImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.forward_step3.png");

            this.buttonStepBW.NormalImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.reverse_step1.png");
            this.buttonStepBW.OverImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.reverse_step2.png");
            this.buttonStepBW.PressedImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.reverse_step3.png");

            this.buttonJumpEnd.NormalImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.fast_forward1.png");
            this.buttonJumpEnd.OverImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.fast_forward2.png");
            this.buttonJumpEnd.PressedImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.fast_forward3.png");

            this.buttonJumpStart.NormalImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.fast_reverse1.png");
            this.buttonJumpStart.OverImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.fast_reverse2.png");
            this.buttonJumpStart.PressedImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.fast_reverse3.png");

            this.buttonTogglePause.NormalImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.pause1.png");
            this.buttonTogglePause.OverImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.pause2.png");
            this.buttonTogglePause.PressedImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.pause3.png");

            this.buttonStop.NormalImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.stop1.png");
            this.buttonStop.OverImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.stop2.png");
            this.buttonStop.PressedImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.stop3.png");
        }

        /// <summary>
        /// Creates the eight buttons, wires Toggled for the three toggles and Click for the other
        /// five, and places all eight at the same location with the same 169 by 169 size inside a
        /// 176 by 176 control.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.Resources.ResourceManager resources =
                new global::System.Resources.ResourceManager(typeof(JogDial));
            this.buttonTogglePlayFW =
                new global::GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.buttonTogglePlayBW =
                new global::GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.buttonTogglePause =
                new global::GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.buttonJumpStart =
                new global::GraphicControls.Controls.Buttons.Button();
            this.buttonJumpEnd =
                new global::GraphicControls.Controls.Buttons.Button();
            this.buttonStepFW =
                new global::GraphicControls.Controls.Buttons.Button();
            this.buttonStepBW =
                new global::GraphicControls.Controls.Buttons.Button();
            this.buttonStop =
                new global::GraphicControls.Controls.Buttons.Button();
            this.SuspendLayout();
            // 
            // buttonTogglePlayFW
            // 
            this.buttonTogglePlayFW.AllowInactive = false;
            this.buttonTogglePlayFW.AllowToggleWhenEnableFalse = false;
            this.buttonTogglePlayFW.BackColor =
                System.Drawing.Color.Transparent;
            this.buttonTogglePlayFW.DisplayButtonText = "";
            this.buttonTogglePlayFW.DisplayTextColor =
                System.Drawing.Color.WhiteSmoke;
            this.buttonTogglePlayFW.DragAndDrop = false;
            this.buttonTogglePlayFW.EnableText = false;
            this.buttonTogglePlayFW.EnableToggle = true;
            this.buttonTogglePlayFW.ForeColor =
                System.Drawing.Color.Transparent;
            this.buttonTogglePlayFW.Location = new System.Drawing.Point(0, 0);
            this.buttonTogglePlayFW.Name = "buttonTogglePlayFW";
            this.buttonTogglePlayFW.NormalImage = (
                (System.Drawing.Image)(resources.GetObject("buttonTogglePlayFW.NormalImage")));
            this.buttonTogglePlayFW.NotifyOnInactive = false;
            this.buttonTogglePlayFW.OverImage = (
                (System.Drawing.Image)(resources.GetObject("buttonTogglePlayFW.OverImage")));
            this.buttonTogglePlayFW.PressedImage = (
                (System.Drawing.Image)(resources.GetObject("buttonTogglePlayFW.PressedImage")));
            this.buttonTogglePlayFW.Size = new System.Drawing.Size(169, 169);
            this.buttonTogglePlayFW.SizeOfFont = 15;
            this.buttonTogglePlayFW.TabIndex = 0;
            this.buttonTogglePlayFW.TextAlignment =
                System.Drawing.StringAlignment.Center;
            this.buttonTogglePlayFW.TransparencyEnabled = false;
            this.buttonTogglePlayFW.TransparentPoint =
                new System.Drawing.Point(10, 10);
            this.buttonTogglePlayFW.UseAlphaChannel = true;
            this.buttonTogglePlayFW.Toggled +=
                new System.EventHandler(this.buttonTogglePlayFW_Toggled);
            // 
            // buttonTogglePlayBW
            // 
            this.buttonTogglePlayBW.AllowInactive = false;
            this.buttonTogglePlayBW.AllowToggleWhenEnableFalse = false;
            this.buttonTogglePlayBW.BackColor =
                System.Drawing.Color.Transparent;
            this.buttonTogglePlayBW.DisplayButtonText = "";
            this.buttonTogglePlayBW.DisplayTextColor =
                System.Drawing.Color.WhiteSmoke;
            this.buttonTogglePlayBW.DragAndDrop = false;
            this.buttonTogglePlayBW.EnableText = false;
            this.buttonTogglePlayBW.EnableToggle = true;
            this.buttonTogglePlayBW.ForeColor =
                System.Drawing.Color.Transparent;
            this.buttonTogglePlayBW.Location = new System.Drawing.Point(0, 0);
            this.buttonTogglePlayBW.Name = "buttonTogglePlayBW";
            this.buttonTogglePlayBW.NormalImage = (
                (System.Drawing.Image)(resources.GetObject("buttonTogglePlayBW.NormalImage")));
            this.buttonTogglePlayBW.NotifyOnInactive = false;
            this.buttonTogglePlayBW.OverImage = (
                (System.Drawing.Image)(resources.GetObject("buttonTogglePlayBW.OverImage")));
            this.buttonTogglePlayBW.PressedImage = (
                (System.Drawing.Image)(resources.GetObject("buttonTogglePlayBW.PressedImage")));
            this.buttonTogglePlayBW.Size = new System.Drawing.Size(169, 169);
            this.buttonTogglePlayBW.SizeOfFont = 15;
            this.buttonTogglePlayBW.TabIndex = 1;
            this.buttonTogglePlayBW.TextAlignment =
                System.Drawing.StringAlignment.Center;
            this.buttonTogglePlayBW.TransparencyEnabled = false;
            this.buttonTogglePlayBW.TransparentPoint =
                new System.Drawing.Point(10, 10);
            this.buttonTogglePlayBW.UseAlphaChannel = true;
            this.buttonTogglePlayBW.Toggled +=
                new System.EventHandler(this.buttonTogglePlayBW_Toggled);
            // 
            // buttonTogglePause
            // 
            this.buttonTogglePause.AllowInactive = false;
            this.buttonTogglePause.AllowToggleWhenEnableFalse = false;
            this.buttonTogglePause.BackColor =
                System.Drawing.Color.Transparent;
            this.buttonTogglePause.DisplayButtonText = "";
            this.buttonTogglePause.DisplayTextColor =
                System.Drawing.Color.WhiteSmoke;
            this.buttonTogglePause.DragAndDrop = false;
            this.buttonTogglePause.EnableText = false;
            this.buttonTogglePause.EnableToggle = true;
            this.buttonTogglePause.ForeColor =
                System.Drawing.Color.Transparent;
            this.buttonTogglePause.Location = new System.Drawing.Point(0, 0);
            this.buttonTogglePause.Name = "buttonTogglePause";
            this.buttonTogglePause.NormalImage = (
                (System.Drawing.Image)(resources.GetObject("buttonTogglePause.NormalImage")));
            this.buttonTogglePause.NotifyOnInactive = false;
            this.buttonTogglePause.Size = new System.Drawing.Size(169, 169);
            this.buttonTogglePause.SizeOfFont = 15;
            this.buttonTogglePause.TabIndex = 0;
            this.buttonTogglePause.TextAlignment =
                System.Drawing.StringAlignment.Center;
            this.buttonTogglePause.TransparencyEnabled = false;
            this.buttonTogglePause.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonTogglePause.UseAlphaChannel = false;
            this.buttonTogglePause.Toggled +=
                new System.EventHandler(this.buttonTogglePause_Toggled);
            // 
            // buttonJumpStart
            // 
            this.buttonJumpStart.AllowToggleWhenEnableFalse = false;
            this.buttonJumpStart.BackColor =
                System.Drawing.Color.Transparent;
            this.buttonJumpStart.DisplayButtonText = "";
            this.buttonJumpStart.DisplayTextColor =
                System.Drawing.Color.WhiteSmoke;
            this.buttonJumpStart.DragAndDrop = false;
            this.buttonJumpStart.EnableText = false;
            this.buttonJumpStart.ForeColor =
                System.Drawing.Color.Transparent;
            this.buttonJumpStart.Location = new System.Drawing.Point(0, 0);
            this.buttonJumpStart.Name = "buttonJumpStart";
            this.buttonJumpStart.NormalImage = (
                (System.Drawing.Image)(resources.GetObject("buttonJumpStart.NormalImage")));
            this.buttonJumpStart.Size = new System.Drawing.Size(169, 169);
            this.buttonJumpStart.SizeOfFont = 15;
            this.buttonJumpStart.TabIndex = 2;
            this.buttonJumpStart.TextAlignment =
                System.Drawing.StringAlignment.Center;
            this.buttonJumpStart.TransparencyEnabled = false;
            this.buttonJumpStart.TransparentPoint =
                new System.Drawing.Point(10, 10);
            this.buttonJumpStart.UseAlphaChannel = true;
            this.buttonJumpStart.Click +=
                new System.EventHandler(this.buttonJumpStart_Click);
            // 
            // buttonJumpEnd
            // 
            this.buttonJumpEnd.AllowToggleWhenEnableFalse = false;
            this.buttonJumpEnd.BackColor =
                System.Drawing.Color.Transparent;
            this.buttonJumpEnd.DisplayButtonText = "";
            this.buttonJumpEnd.DisplayTextColor =
                System.Drawing.Color.WhiteSmoke;
            this.buttonJumpEnd.DragAndDrop = false;
            this.buttonJumpEnd.EnableText = false;
            this.buttonJumpEnd.ForeColor =
                System.Drawing.Color.Transparent;
            this.buttonJumpEnd.Location = new System.Drawing.Point(0, 0);
            this.buttonJumpEnd.Name = "buttonJumpEnd";
            this.buttonJumpEnd.NormalImage = (
                (System.Drawing.Image)(resources.GetObject("buttonJumpEnd.NormalImage")));
            this.buttonJumpEnd.Size = new System.Drawing.Size(169, 169);
            this.buttonJumpEnd.SizeOfFont = 15;
            this.buttonJumpEnd.TabIndex = 3;
            this.buttonJumpEnd.TextAlignment =
                System.Drawing.StringAlignment.Center;
            this.buttonJumpEnd.TransparencyEnabled = false;
            this.buttonJumpEnd.TransparentPoint =
                new System.Drawing.Point(10, 10);
            this.buttonJumpEnd.UseAlphaChannel = true;
            this.buttonJumpEnd.Click +=
                new System.EventHandler(this.buttonJumpEnd_Click);
            // 
            // buttonStepFW
            // 
            this.buttonStepFW.AllowToggleWhenEnableFalse = false;
            this.buttonStepFW.BackColor =
                System.Drawing.Color.Transparent;
            this.buttonStepFW.DisplayButtonText = "";
            this.buttonStepFW.DisplayTextColor =
                System.Drawing.Color.WhiteSmoke;
            this.buttonStepFW.DragAndDrop = false;
            this.buttonStepFW.EnableText = false;
            this.buttonStepFW.ForeColor =
                System.Drawing.Color.Transparent;
            this.buttonStepFW.Location = new System.Drawing.Point(0, 0);
            this.buttonStepFW.Name = "buttonStepFW";
            this.buttonStepFW.NormalImage = (
                (System.Drawing.Image)(resources.GetObject("buttonStepFW.NormalImage")));
            this.buttonStepFW.Size = new System.Drawing.Size(169, 169);
            this.buttonStepFW.SizeOfFont = 15;
            this.buttonStepFW.TabIndex = 4;
            this.buttonStepFW.TextAlignment =
                System.Drawing.StringAlignment.Center;
            this.buttonStepFW.TransparencyEnabled = false;
            this.buttonStepFW.TransparentPoint =
                new System.Drawing.Point(10, 10);
            this.buttonStepFW.UseAlphaChannel = true;
            this.buttonStepFW.Click +=
                new System.EventHandler(this.buttonStepFW_Click);
            // 
            // buttonStepBW
            // 
            this.buttonStepBW.AllowToggleWhenEnableFalse = false;
            this.buttonStepBW.BackColor =
                System.Drawing.Color.Transparent;
            this.buttonStepBW.DisplayButtonText = "";
            this.buttonStepBW.DisplayTextColor =
                System.Drawing.Color.WhiteSmoke;
            this.buttonStepBW.DragAndDrop = false;
            this.buttonStepBW.EnableText = false;
            this.buttonStepBW.ForeColor =
                System.Drawing.Color.Transparent;
            this.buttonStepBW.Location = new System.Drawing.Point(0, 0);
            this.buttonStepBW.Name = "buttonStepBW";
            this.buttonStepBW.NormalImage = (
                (System.Drawing.Image)(resources.GetObject("buttonStepBW.NormalImage")));
            this.buttonStepBW.Size = new System.Drawing.Size(169, 169);
            this.buttonStepBW.SizeOfFont = 15;
            this.buttonStepBW.TabIndex = 5;
            this.buttonStepBW.TextAlignment =
                System.Drawing.StringAlignment.Center;
            this.buttonStepBW.TransparencyEnabled = false;
            this.buttonStepBW.TransparentPoint =
                new System.Drawing.Point(10, 10);
            this.buttonStepBW.UseAlphaChannel = true;
            this.buttonStepBW.Click +=
                new System.EventHandler(this.buttonStepBW_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.AllowToggleWhenEnableFalse = false;
            this.buttonStop.BackColor =
                System.Drawing.Color.Transparent;
            this.buttonStop.DisplayButtonText = "";
            this.buttonStop.DisplayTextColor =
                System.Drawing.Color.WhiteSmoke;
            this.buttonStop.DragAndDrop = false;
            this.buttonStop.EnableText = false;
            this.buttonStop.ForeColor =
                System.Drawing.Color.Transparent;
            this.buttonStop.Location = new System.Drawing.Point(0, 0);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.NormalImage = (
                (System.Drawing.Image)(resources.GetObject("buttonStop.NormalImage")));
            this.buttonStop.OverImage = (
                (System.Drawing.Image)(resources.GetObject("buttonStop.OverImage")));
            this.buttonStop.PressedImage = (
                (System.Drawing.Image)(resources.GetObject("buttonStop.PressedImage")));
            this.buttonStop.Size = new System.Drawing.Size(169, 169);
            this.buttonStop.SizeOfFont = 15;
            this.buttonStop.TabIndex = 6;
            this.buttonStop.TextAlignment =
                System.Drawing.StringAlignment.Center;
            this.buttonStop.TransparencyEnabled = false;
            this.buttonStop.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonStop.UseAlphaChannel = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // JogDial
            // 
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonTogglePause);
            this.Controls.Add(this.buttonStepBW);
            this.Controls.Add(this.buttonStepFW);
            this.Controls.Add(this.buttonJumpEnd);
            this.Controls.Add(this.buttonJumpStart);
            this.Controls.Add(this.buttonTogglePlayBW);
            this.Controls.Add(this.buttonTogglePlayFW);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ForeColor = System.Drawing.Color.Yellow;
            this.Name = "JogDial";
            this.Size = new System.Drawing.Size(176, 176);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Gets or sets the size of the <see cref="T:System.Windows.Forms.Control"/> in pixel coordinates.
        /// Read-only if a background image is set.
        /// </summary>
        [Browsable(false)]
        public new Size Size
        {
            get
            {
                return (base.Size);
            }
            set
            {
                // While a background image is set, assignments are ignored and the size stays at
                // the image size; BackgroundImage and ShuffleImage write base.Size directly to get
                // past this.
                if (this.backgroundImage == null)
                {
                    base.Size = value;
                }
            }
        }

        #region Events

        /// <summary>
        /// Occurs when <see cref="JogDial"/> has changed.
        /// </summary>
        /// <seealso cref="ThreadJogDialEventDelegate"/>
        public event ThreadJogDialEventDelegate JogDialChanged;

        #endregion

        #region Constants and Fields

        /// <summary>
        /// Full sweep of the dial in degrees; divided by NUMBER_OF_SHUFFLE_NOTCHES it gives 22.5
        /// degrees per notch, so values 0 to 12 span -135 to +135 degrees around the top.
        /// </summary>
        private const float ROTATION_ANGLE = 270;

        /// <summary>
        /// Highest notch. Valid values run from 0 to 12, and the centre, 6, is written as a literal
        /// throughout the class.
        /// </summary>
        private const int NUMBER_OF_SHUFFLE_NOTCHES = 12;

        private static readonly Size DEFAULT_SIZE = new Size(128, 128);

        private Image backgroundImage;
        private Image shuffleImage;
        private Image shuffleSpikesImage;

        /// <summary>
        /// Hit-test path, its bounds and its centre, all in shuffle image pixels and built by
        /// SetDimensions; mouse hit tests, knob placement and the angle-to-notch conversion all
        /// read them.
        /// </summary>
        private GraphicsPath shuffleGraphicsPath;
        private Rectangle shuffleRectangle = Rectangle.Empty;
        private Point shuffleCenterPoint = Point.Empty;

        /// <summary>
        /// True from a left press on the dial until the release or mouse leave that ends the drag.
        /// </summary>
        private bool isShuffleRotating;

        /// <summary>
        /// Current notch, 0 to 12; written through Value everywhere except the constructor.
        /// </summary>
        private int value;
        /// <summary>
        /// Set by the first right-button release during a drag, which keeps the drag going; cleared
        /// by every change of Value.
        /// </summary>
        private bool shuffleLock;

        private JOG_DIAL_STATE state;

        private ButtonToggleMulti[] toggleButtons;
        private ButtonToggleMulti buttonTogglePlayFW;
        private ButtonToggleMulti buttonTogglePlayBW;
        private ButtonToggleMulti buttonTogglePause;
        private Button buttonStepFW;
        private Button buttonStepBW;
        private Button buttonStop;
        private Button buttonJumpStart;
        private Button buttonJumpEnd;
        private System.ComponentModel.Container components = null;

        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Overrides of Control

        /// <summary>
        /// Empty, so the base class paints no background; OnPaint clears the surface and draws
        /// every layer itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        /// <summary>
        /// Layers go back to front: clear, background, dial cut-out, rotated spikes, then the knob
        /// mark or speed label on top. Reordering the calls would hide a layer under an earlier
        /// one.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            g.SmoothingMode = SmoothingMode.AntiAlias;

            g.Clear(this.BackColor);
            this.DrawBackground(g);
            this.DrawShuffle(g);
            this.DrawShuffleSpikes(g);
            this.DrawPlaybackSpeedRatio(g);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.isShuffleRotating)
            {
                // Every move during a drag snaps to a notch, and an event is raised only when the
                // notch changes, so small moves inside one 22.5-degree band do nothing.
                int tempValue = GetValueFromPosition(new Point(e.X, e.Y));
                if (this.value != tempValue)
                {
                    this.Value = tempValue;
                    GeneratePlayEvent();
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only a left press inside the visible part of the dial starts a drag. The path exists
            // only after SetDimensions has run with a shuffle image set.
            if ((this.shuffleGraphicsPath.IsVisible(new Point(e.X, e.Y))) && (e.Button == MouseButtons.Left))
            {
                this.isShuffleRotating = true;
                this.Cursor = Cursors.VSplit;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The first right-button release during a drag sets shuffleLock and returns, so the
            // drag continues. Any other release during a drag ends it, and a release with no drag
            // is ignored.
            if (this.isShuffleRotating)
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (!this.shuffleLock)
                    {
                        this.shuffleLock = true;
                        return;
                    }
                }
            }
            else
            {
                return;
            }
            this.isShuffleRotating = false;
            this.Cursor = Cursors.Default;
            // By default the dial springs back to the centre; only a kept position (shuffleLock,
            // or a right-button release) reads the notch under the pointer. For example, a left
            // release over notch 10 without the lock sets Value to 6.
            int tempValue = 6;
            if (this.shuffleLock || e.Button == MouseButtons.Right)
            {
                tempValue = GetValueFromPosition(new Point(e.X, e.Y));
            }

            if (this.value != tempValue)
            {
                this.Value = tempValue;
                // The Value setter above has already cleared shuffleLock, so this test sees its
                // cleared value.
                if (this.shuffleLock || e.Button == MouseButtons.Right)
                {
                    this.GeneratePlayEvent();
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Ends a drag the same way as OnMouseUp when the pointer leaves the control. With no
            // MouseEventArgs, the buttons come from Control.MouseButtons and the position from
            // Control.MousePosition converted to client coordinates.
            if (this.isShuffleRotating)
            {
                this.isShuffleRotating = false;
                this.Cursor = Cursors.Default;
                int tempValue = 6;
                if (this.shuffleLock || Control.MouseButtons == MouseButtons.Right)
                {
                    tempValue =
                        GetValueFromPosition(this.PointToClient(Control.MousePosition));
                }

                if (this.value != tempValue)
                {
                    this.Value = tempValue;

                    if (this.shuffleLock || Control.MouseButtons == MouseButtons.Right)
                    {
                        this.GeneratePlayEvent();
                    }
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // The dial geometry depends on the size, so every resize rebuilds the hit path and
            // enforces the 40-pixel minimum.
            this.SetDimensions();
        }

        #endregion

        #region Call back events

        /// <summary>
        /// Delegate for the callback SetJogDial.
        /// </summary>
        ThreadJogDialEventDelegate SetJogDialDelegate;


        /// <summary>
        /// Callback for the SetJogDial delegate.
        /// </summary>
        /// <param name="sender"/>
        /// <param name="e"></param>
        private void SetJogDial(
            object sender,
            ThreadJogDialEventArgs e)
        {
            JOG_DIAL_ACTION action = e.Action;
            switch (action)
            {
                case JOG_DIAL_ACTION.NONE:
                    break;
            }
        }

        #endregion

        #region Custom method definitions

        #region Drawing methods

        private void DrawBackground(Graphics _g)
        {
            if (this.backgroundImage != null)
            {
                _g.DrawImage(this.backgroundImage, this.ClientRectangle);
            }
        }

        private void DrawShuffle(Graphics _g)
        {
            if (this.shuffleImage != null)
            {
                // Stretched to the whole client area. The hit path from SetDimensions is in image
                // pixels, so drawing and hit testing line up only while the control size equals
                // the image size.
                _g.DrawImage(this.shuffleImage, this.ClientRectangle);
            }
        }

        private void DrawShuffleSpikes(Graphics _g)
        {
            if (this.shuffleSpikesImage != null)
            {
                // Rotation is -135 + value * 22.5 degrees, so notch 6 gives 0 (upright spikes),
                // notch 0 gives -135 and notch 12 gives +135.
                float val =
                    -135 + this.value * ROTATION_ANGLE /
                    NUMBER_OF_SHUFFLE_NOTCHES;

                // The rotated image is disposed right after it is drawn, on every paint.
                using (Image img = DrawHelper.RotateImage(this.shuffleSpikesImage, val))
                {
                    _g.DrawImage(img, this.ClientRectangle);
                }
            }
        }

        private void DrawPlaybackSpeedRatio(Graphics _g)
        {
            // Uses the same 22.5 degrees per notch as the spikes, offset by 135 degrees, in screen
            // coordinates where y grows downward.
            Point p = this.GetKnobPosition();

            // STOPPED shows a 9 by 9 square centred on the knob point (from p - 4 to p + 4); any
            // other state shows the speed text.
            if (this.state == JOG_DIAL_STATE.STOPPED)
            {
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    _g.FillRectangle(brush, p.X - 4, p.Y - 4, 9, 9);
                }
            }
            else
            {
                // A ratio of 0 (notch 6) shows "II"; otherwise the float is formatted with the
                // current culture, so notch 9 shows 1 and notch 4 shows 0.5.
                String val = (this.ValueToSpeedRatio(this.value) == 0) ? "II" : this.ValueToSpeedRatio(this.value).ToString();
                SizeF size = _g.MeasureString(val, this.Font);
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    // Subtracting half the text size minus 2 centres the text on the knob point
                    // and then shifts it 2 pixels right and 2 pixels down.
                    p.X -= (int)Math.Round(size.Width / 2) - 2;
                    p.Y -= (int)Math.Floor(size.Height / 2) - 2;
                    _g.DrawString(val, this.Font, brush, p);
                }
            }
        }

        /// <summary>
        /// Maps the distance from the centre to a power of two starting at 0.25: a distance of 1
        /// gives 0.25, 2 gives 0.5, 3 gives 1, 4 gives 2, 5 gives 4 and 6 gives 8; the centre gives
        /// 0. Math.Abs drops the direction, so notches 5 and 7 both give 0.25.
        /// </summary>
        private float ValueToSpeedRatio(int _value)
        {
            int val = Math.Abs(_value - 6);
            if (val == 0) return val;
            float toReturn = 0.25f;

            for (int i = 1; i < val; i++)
            {
                toReturn *= 2;
            }

            return toReturn;
        }

        #endregion

        #region State setting

        [Category("Appearance")]
        public new Image BackgroundImage
        {
            get
            {
                return this.backgroundImage;
            }
            set
            {
                // Resizes the control to the image, or to DEFAULT_SIZE (128 by 128) when null. It
                // writes base.Size because this class's Size setter ignores assignments while a
                // background image is set. A real size change reaches SetDimensions through
                // OnResize.
                this.backgroundImage = value;
                if (this.backgroundImage != null)
                {
                    base.Size = this.backgroundImage.Size;
                }
                else
                {
                    base.Size = DEFAULT_SIZE;
                }
                this.Invalidate(false);
            }
        }

        [Browsable(false)]
        [Category("Appearance")]
        public Image ShuffleImage
        {
            get
            {
                return this.shuffleImage;
            }

            set
            {
                // Follows the same resize rule as BackgroundImage, then calls SetDimensions to
                // rebuild the hit path from the new image even when the size did not change, which
                // OnResize alone would miss.
                this.shuffleImage = value;
                if (this.shuffleImage != null)
                {
                    base.Size = this.shuffleImage.Size;
                }
                else
                {
                    base.Size = DEFAULT_SIZE;
                }

                this.SetDimensions();
                this.Invalidate(false);
            }
        }

        [Browsable(false)]
        [Category("Appearance")]
        public Image ShuffleSpikesImage
        {
            get
            {
                return this.shuffleSpikesImage;
            }
            set
            {
                // The spikes only affect drawing, so no resize or geometry rebuild is needed.
                this.shuffleSpikesImage = value;
                this.Invalidate(false);
            }
        }

        public int Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // Assigning the current value does nothing: no state change, no repaint, and
                // shuffleLock is kept.
                if (this.value == value)
                {
                    return;
                }

                this.value = value;
                // Every real change clears shuffleLock and switches to PLAYING, which activates
                // the toggle for the side of the centre (pause at 6). No event is raised here;
                // callers raise JogDialChanged themselves.
                this.shuffleLock = false;

                this.SetState(JOG_DIAL_STATE.PLAYING);

                this.Invalidate(false);
            }
        }

        #endregion

        #region Support methods

        private void SetDimensions()
        {
            // Enforces a minimum of 40 by 40. Assigning a new Width or Height raises Resize and
            // re-enters this method through OnResize, which then finds the size already valid.
            this.Width = (this.Width >= 40) ? this.Width : 40;
            this.Height = (this.Height >= 40) ? this.Height : 40;

            if (this.shuffleImage != null)
            {
                using (Bitmap img = new Bitmap(this.shuffleImage))
                {
                    // The colour of the top-left pixel is the colour key: pixels of that colour
                    // are left out of the path, so only the visible dial counts for hit tests.
                    this.shuffleGraphicsPath =
                        ResourceHelper.BitmapToGraphicsPath(
                        img,
                        img.GetPixel(0, 0),
                        TransparencyMode.ColorKeyTransparent);

                    // The bounds and centre feed GetKnobPosition (radius and centre) and
                    // GetValueFromPosition (centre). For example, bounds of 168 by 168 at (4, 4)
                    // give a centre of (88, 88).
                    this.shuffleRectangle =
                        Rectangle.Round(this.shuffleGraphicsPath.GetBounds());

                    this.shuffleCenterPoint = new Point(
                        this.shuffleRectangle.X + this.shuffleRectangle.Width / 2,
                        this.shuffleRectangle.Y + this.shuffleRectangle.Height / 2);
                }
            }
            else
            {
                // Without a shuffle image the path is cleared, but shuffleRectangle and
                // shuffleCenterPoint keep their previous values.
                this.shuffleGraphicsPath = null;
            }
        }

        private Point GetKnobPosition()
        {
            // Converts the notch to a screen angle of value * 22.5 + 135 degrees. Notch 6 gives
            // 270 degrees (cos 0, sin -1), which is straight above the centre; notch 0 gives 135
            // degrees, lower left; notch 12 gives 405, that is 45 degrees, lower right.
            double angleInDegrees = ROTATION_ANGLE * this.Value / NUMBER_OF_SHUFFLE_NOTCHES;
            angleInDegrees = (angleInDegrees + 135) * Math.PI / 180;

            Point toReturn = new Point();
            // The radius is half the path bounds minus 10 pixels, so the mark sits inside the dial
            // edge; Width / 2 uses integer division.
            toReturn.X = (int)(Math.Cos(angleInDegrees) * (shuffleRectangle.Width / 2 - 10) + shuffleRectangle.X + shuffleRectangle.Width / 2);
            toReturn.Y = (int)(Math.Sin(angleInDegrees) * (shuffleRectangle.Height / 2 - 10) + shuffleRectangle.Y + shuffleRectangle.Height / 2);

            return toReturn;
        }

        private int GetValueFromPosition(Point p)
        {
            double angle = 0;
            int toReturn = 0;
            // The left half includes the vertical through the centre, where the double division
            // gives an infinity and atan gives ±90 degrees. Adding 45 to atan of the slope makes
            // straight left 45 (notch 2), up-left at 45 degrees 90 (notch 4) and straight up 135
            // (notch 6).
            if (p.X <= this.shuffleCenterPoint.X)
            {
                angle =
                    ((double)(this.shuffleCenterPoint.Y - p.Y)) / (this.shuffleCenterPoint.X - p.X);
                angle = Math.Atan(angle);

                angle = angle * 180 / Math.PI + 45;
                toReturn = (int)(angle * NUMBER_OF_SHUFFLE_NOTCHES / ROTATION_ANGLE);
            }
            else if (p.X > this.shuffleCenterPoint.X)
            {
                // The slope is measured with y downward and shifted by 225 degrees: up-right at 45
                // degrees gives 180 (notch 8), straight right gives 225 (notch 10) and down-right
                // at 45 degrees gives 270 (notch 12).
                angle = ((double)(p.Y - this.shuffleCenterPoint.Y)) / (p.X - this.shuffleCenterPoint.X);
                angle = Math.Atan(angle);

                angle = 225 + angle * 180 / Math.PI;
                toReturn = (int)(angle * NUMBER_OF_SHUFFLE_NOTCHES / ROTATION_ANGLE);
            }

            // The int cast truncates toward zero and these lines clamp the result to 0..12, so
            // angles past either end snap to the end; for example, 305 degrees gives 13.5, which
            // truncates to 13 and clamps to 12.
            if (toReturn > NUMBER_OF_SHUFFLE_NOTCHES) toReturn = NUMBER_OF_SHUFFLE_NOTCHES;
            if (toReturn < 0) toReturn = 0;

            return toReturn;
        }

        private void SetState(JOG_DIAL_STATE _stateToSet)
        {
            switch (_stateToSet)
            {
                case JOG_DIAL_STATE.STOPPED:
                    // Deactivates the first active toggle it finds and stops searching.
                    foreach (ButtonToggleMulti button in this.toggleButtons)
                    {
                        if (button.Active)
                        {
                            button.Active = false;
                            break;
                        }
                    }
                    break;
                case JOG_DIAL_STATE.PLAYING:
                    // The sign of value - 6 picks the toggle: below 6 activates reverse play,
                    // above 6 forward play, and exactly 6 pause.
                    int temp = this.value - 6;
                    if (temp < 0) this.buttonTogglePlayBW.Active = true;
                    else if (temp > 0) this.buttonTogglePlayFW.Active = true;
                    else this.buttonTogglePause.Active = true;
                    break;
            }
            // The state is stored after the buttons are updated, and the repaint switches the knob
            // mark between the square and the text.
            this.state = _stateToSet;

            this.Invalidate(false);
        }

        /// <summary>
        /// Builds the event from the current notch: direction from the sign of value - 6 (PAUSE at
        /// 6), ratio from ValueToSpeedRatio. For example, notch 3 gives PLAY_BW with ratio 1.
        /// Nothing is raised without subscribers.
        /// </summary>
        private void GeneratePlayEvent()
        {
            if (this.JogDialChanged != null)
            {
                float ratio = ValueToSpeedRatio(this.value);
                JOG_DIAL_ACTION action = JOG_DIAL_ACTION.PAUSE;
                if (this.value - 6 > 0) action = JOG_DIAL_ACTION.PLAY_FW;
                else if (this.value - 6 < 0) action = JOG_DIAL_ACTION.PLAY_BW;

                this.JogDialChanged(
                    this,
                    new ThreadJogDialEventArgs(action, ratio));
            }
        }

        #endregion

        #endregion

        #region Button click handlers

        private void buttonStepFW_Click(object sender, EventArgs e)
        {
            // Centres the dial first, which switches to PLAYING with pause active if the value
            // changed, then reports the step with no speed ratio; the step-back handler below
            // follows the same pattern.
            this.Value = 6;
            if (this.JogDialChanged != null)
            {
                this.JogDialChanged(
                    this,
                    new ThreadJogDialEventArgs(
                    JOG_DIAL_ACTION.STEP_FW));
            }
        }

        private void buttonStepBW_Click(object sender, EventArgs e)
        {
            this.Value = 6;
            if (this.JogDialChanged != null)
            {
                this.JogDialChanged(
                    this,
                    new ThreadJogDialEventArgs(
                    JOG_DIAL_ACTION.STEP_BW));
            }
        }

        private void buttonTogglePlayFW_Toggled(object sender, EventArgs e)
        {
            // Notch 7 is the first forward notch, so the play toggle always starts at ratio 0.25;
            // the reverse handler uses notch 5 for the same ratio backwards.
            this.Value = 7;
            if (this.JogDialChanged != null)
            {
                this.JogDialChanged(
                    this,
                    new ThreadJogDialEventArgs(
                    JOG_DIAL_ACTION.PLAY_FW,
                    this.ValueToSpeedRatio(this.value)));
            }
        }

        private void buttonTogglePlayBW_Toggled(object sender, EventArgs e)
        {
            this.Value = 5;
            if (this.JogDialChanged != null)
            {
                this.JogDialChanged(
                    this,
                    new ThreadJogDialEventArgs(
                    JOG_DIAL_ACTION.PLAY_BW,
                    this.ValueToSpeedRatio(this.value)));
            }
        }

        private void buttonTogglePause_Toggled(object sender, EventArgs e)
        {
            // Pausing centres the dial, so ValueToSpeedRatio gives 0 and the label reads "II".
            this.Value = 6;
            if (this.JogDialChanged != null)
            {
                this.JogDialChanged(
                    this,
                    new ThreadJogDialEventArgs(
                    JOG_DIAL_ACTION.PAUSE));
            }
        }

        private void buttonJumpStart_Click(object sender, EventArgs e)
        {
            // Both jump handlers centre the dial and report the jump without a speed ratio.
            this.Value = 6;
            if (this.JogDialChanged != null)
            {
                this.JogDialChanged(
                    this,
                    new ThreadJogDialEventArgs(
                    JOG_DIAL_ACTION.JUMP_START));
            }
        }

        private void buttonJumpEnd_Click(object sender, EventArgs e)
        {
            this.Value = 6;
            if (this.JogDialChanged != null)
            {
                this.JogDialChanged(
                    this,
                    new ThreadJogDialEventArgs(
                    JOG_DIAL_ACTION.JUMP_END));
            }
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            // Value = 6 may activate the pause toggle through the setter; SetState(STOPPED) then
            // deactivates the first active toggle and switches the knob mark to the square. If the
            // value was already 6, the setter does nothing and only SetState acts.
            this.Value = 6;
            this.SetState(JOG_DIAL_STATE.STOPPED);

            if (this.JogDialChanged != null)
            {
                this.JogDialChanged(
                    this,
                    new ThreadJogDialEventArgs(
                    JOG_DIAL_ACTION.STOP));
            }
        }

        #endregion

        #endregion

        #region Enums

        /// <summary>
        /// Only PLAYING and STOPPED are ever assigned in this class.
        /// </summary>
        public enum JOG_DIAL_STATE
        {
            NONE,
            PLAYING,
            STOPPED,
            COUNT
        }

        #endregion

        /// <summary>
        /// Attached through the Designer attribute on JogDial; PostFilterProperties only calls the
        /// base implementation, so the properties shown at design time are unchanged.
        /// </summary>
        internal class Designer
            : ControlDesigner
        {
            #region Protected methods

            protected override void PostFilterProperties(
                System.Collections.IDictionary properties)
            {
                base.PostFilterProperties(properties);
            }

            #endregion
        }
    }
}
