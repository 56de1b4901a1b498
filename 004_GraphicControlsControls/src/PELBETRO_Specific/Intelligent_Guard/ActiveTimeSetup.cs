/*
 * Shows a dialog of 24 hour-slot check boxes plus an All box, and converts between those boxes and
 * an int bitmask in which bit i stands for the hour starting at i. The caller sets ActiveTime
 * before the form loads. The Load handler then ticks the matching boxes and hooks each box's
 * CheckedChanged, which keeps a running count of ticked boxes that drives the All box. OK rebuilds
 * the mask from the ticked boxes and sets IsOK, while Cancel leaves IsOK false. The constructor
 * relabels the boxes from a time-format string, and setting CurrentUICulture reloads the button
 * images and caption from resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

using GraphicControls.Utils;

namespace GraphicControls.Controls.PELBETRO_Specific.Intelligent_Guard
{
    public class ActiveTimeSetup : ParentForm, GlobalizationInterface
    {
        GraphicControls.Controls.Buttons.Button buttonCancel;
        /// <summary>
        /// Bitmask of active hours: bit i set means the hour from i:00 to i+1:00 is active; Load
        /// reads and OK writes only bits 0 to 23.
        /// </summary>
        int iActiveTime = 0;
        bool isButtonOKClick;
        /// <summary>
        /// Running number of ticked hour boxes, kept by ActiveTimeSetup_CheckedChanged and compared
        /// with 24 to decide whether the All box is ticked.
        /// </summary>
        int intCheckedCheckBoxCount = 0;
        /// <summary>
        /// Set by checkBoxAll_MouseUp before each box it changes, so the resulting CheckedChanged
        /// skips syncing the All box back.
        /// </summary>
        bool bCheckAllMouseUp = false;
        CheckBox checkBoxActiveTime0;
        CheckBox checkBoxActiveTime1;
        CheckBox checkBoxActiveTime2;
        CheckBox checkBoxActiveTime3;
        CheckBox checkBoxActiveTime4;
        CheckBox checkBoxActiveTime5;
        CheckBox checkBoxActiveTime6;
        CheckBox checkBoxActiveTime7;
        CheckBox checkBoxActiveTime8;
        CheckBox checkBoxActiveTime9;
        CheckBox checkBoxActiveTime10;
        CheckBox checkBoxActiveTime11;
        CheckBox checkBoxActiveTime12;
        CheckBox checkBoxActiveTime13;
        CheckBox checkBoxActiveTime14;
        CheckBox checkBoxActiveTime15;
        CheckBox checkBoxActiveTime16;
        CheckBox checkBoxActiveTime17;
        CheckBox checkBoxActiveTime18;
        CheckBox checkBoxActiveTime19;
        CheckBox checkBoxActiveTime20;
        CheckBox checkBoxActiveTime21;
        CheckBox checkBoxActiveTime22;
        CheckBox checkBoxActiveTime23;
        GraphicControls.Controls.Buttons.Button buttonOK;
        private System.Windows.Forms.CheckBox checkBoxAll;
        private System.Windows.Forms.Panel panelTimeList;
        private bool viewInfoOnly = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Controls must exist first because SetClockDisplayFormat overwrites the labels the
        /// designer code sets.
        /// </summary>
        public ActiveTimeSetup(string _timeFormat)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Set clock checkbox display format
            SetClockDisplayFormat(_timeFormat);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ActiveTimeSetup));
            this.checkBoxActiveTime0 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime12 = new System.Windows.Forms.CheckBox();
            this.buttonOK = new GraphicControls.Controls.Buttons.Button();
            this.buttonCancel = new GraphicControls.Controls.Buttons.Button();
            this.checkBoxActiveTime13 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime1 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime14 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime2 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime15 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime3 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime16 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime4 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime17 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime5 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime18 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime6 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime19 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime7 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime20 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime8 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime21 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime9 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime22 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime10 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime23 = new System.Windows.Forms.CheckBox();
            this.checkBoxActiveTime11 = new System.Windows.Forms.CheckBox();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            this.panelTimeList = new System.Windows.Forms.Panel();
            this.panelTimeList.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxActiveTime0
            // 
            this.checkBoxActiveTime0.Location = new System.Drawing.Point(25, 21);
            this.checkBoxActiveTime0.Name = "checkBoxActiveTime0";
            this.checkBoxActiveTime0.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime0.TabIndex = 0;
            this.checkBoxActiveTime0.Tag = "0";
            this.checkBoxActiveTime0.Text = "0:00 - 1:00 (AM)";
            // 
            // checkBoxActiveTime12
            // 
            this.checkBoxActiveTime12.Location = new System.Drawing.Point(181, 21);
            this.checkBoxActiveTime12.Name = "checkBoxActiveTime12";
            this.checkBoxActiveTime12.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime12.TabIndex = 1;
            this.checkBoxActiveTime12.Tag = "12";
            this.checkBoxActiveTime12.Text = "12:00 - 1:00 (PM)";
            // 
            // buttonOK
            // 
            this.buttonOK.AllowToggleWhenEnableFalse = false;
            this.buttonOK.BackColor = System.Drawing.Color.Transparent;
            this.buttonOK.DisplayButtonText = "";
            this.buttonOK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonOK.DragAndDrop = false;
            this.buttonOK.EnableText = false;
            this.buttonOK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonOK.Location = new System.Drawing.Point(89, 461);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.NormalImage")));
            this.buttonOK.Size = new System.Drawing.Size(78, 24);
            this.buttonOK.SizeOfFont = 15;
            this.buttonOK.TabIndex = 2;
            this.buttonOK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonOK.TransparencyEnabled = false;
            this.buttonOK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonOK.UseAlphaChannel = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AllowToggleWhenEnableFalse = false;
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.DisplayButtonText = "";
            this.buttonCancel.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonCancel.DragAndDrop = false;
            this.buttonCancel.EnableText = false;
            this.buttonCancel.ForeColor = System.Drawing.Color.Transparent;
            this.buttonCancel.Location = new System.Drawing.Point(205, 461);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.NormalImage")));
            this.buttonCancel.Size = new System.Drawing.Size(78, 24);
            this.buttonCancel.SizeOfFont = 15;
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonCancel.TransparencyEnabled = false;
            this.buttonCancel.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonCancel.UseAlphaChannel = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkBoxActiveTime13
            // 
            this.checkBoxActiveTime13.Location = new System.Drawing.Point(181, 52);
            this.checkBoxActiveTime13.Name = "checkBoxActiveTime13";
            this.checkBoxActiveTime13.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime13.TabIndex = 5;
            this.checkBoxActiveTime13.Tag = "13";
            this.checkBoxActiveTime13.Text = "1:00 - 2:00 (PM)";
            // 
            // checkBoxActiveTime1
            // 
            this.checkBoxActiveTime1.Location = new System.Drawing.Point(25, 52);
            this.checkBoxActiveTime1.Name = "checkBoxActiveTime1";
            this.checkBoxActiveTime1.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime1.TabIndex = 4;
            this.checkBoxActiveTime1.Tag = "1";
            this.checkBoxActiveTime1.Text = "1:00 - 2:00 (AM)";
            // 
            // checkBoxActiveTime14
            // 
            this.checkBoxActiveTime14.Location = new System.Drawing.Point(181, 83);
            this.checkBoxActiveTime14.Name = "checkBoxActiveTime14";
            this.checkBoxActiveTime14.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime14.TabIndex = 7;
            this.checkBoxActiveTime14.Tag = "14";
            this.checkBoxActiveTime14.Text = "2:00 - 3:00 (PM)";
            // 
            // checkBoxActiveTime2
            // 
            this.checkBoxActiveTime2.Location = new System.Drawing.Point(25, 83);
            this.checkBoxActiveTime2.Name = "checkBoxActiveTime2";
            this.checkBoxActiveTime2.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime2.TabIndex = 6;
            this.checkBoxActiveTime2.Tag = "2";
            this.checkBoxActiveTime2.Text = "2:00 - 3:00 (AM)";
            // 
            // checkBoxActiveTime15
            // 
            this.checkBoxActiveTime15.Location = new System.Drawing.Point(181, 114);
            this.checkBoxActiveTime15.Name = "checkBoxActiveTime15";
            this.checkBoxActiveTime15.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime15.TabIndex = 9;
            this.checkBoxActiveTime15.Tag = "15";
            this.checkBoxActiveTime15.Text = "3:00 - 4:00 (PM)";
            // 
            // checkBoxActiveTime3
            // 
            this.checkBoxActiveTime3.Location = new System.Drawing.Point(25, 114);
            this.checkBoxActiveTime3.Name = "checkBoxActiveTime3";
            this.checkBoxActiveTime3.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime3.TabIndex = 8;
            this.checkBoxActiveTime3.Tag = "3";
            this.checkBoxActiveTime3.Text = "3:00 - 4:00  (AM)";
            // 
            // checkBoxActiveTime16
            // 
            this.checkBoxActiveTime16.Location = new System.Drawing.Point(181, 145);
            this.checkBoxActiveTime16.Name = "checkBoxActiveTime16";
            this.checkBoxActiveTime16.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime16.TabIndex = 11;
            this.checkBoxActiveTime16.Tag = "16";
            this.checkBoxActiveTime16.Text = "4:00 - 5:00 (PM)";
            // 
            // checkBoxActiveTime4
            // 
            this.checkBoxActiveTime4.Location = new System.Drawing.Point(25, 145);
            this.checkBoxActiveTime4.Name = "checkBoxActiveTime4";
            this.checkBoxActiveTime4.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime4.TabIndex = 10;
            this.checkBoxActiveTime4.Tag = "4";
            this.checkBoxActiveTime4.Text = "4:00 - 5:00  (AM)";
            // 
            // checkBoxActiveTime17
            // 
            this.checkBoxActiveTime17.Location = new System.Drawing.Point(181, 176);
            this.checkBoxActiveTime17.Name = "checkBoxActiveTime17";
            this.checkBoxActiveTime17.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime17.TabIndex = 13;
            this.checkBoxActiveTime17.Tag = "17";
            this.checkBoxActiveTime17.Text = "5:00 - 6:00 (PM)";
            // 
            // checkBoxActiveTime5
            // 
            this.checkBoxActiveTime5.Location = new System.Drawing.Point(25, 176);
            this.checkBoxActiveTime5.Name = "checkBoxActiveTime5";
            this.checkBoxActiveTime5.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime5.TabIndex = 12;
            this.checkBoxActiveTime5.Tag = "5";
            this.checkBoxActiveTime5.Text = "5:00 - 6:00  (AM)";
            // 
            // checkBoxActiveTime18
            // 
            this.checkBoxActiveTime18.Location = new System.Drawing.Point(181, 207);
            this.checkBoxActiveTime18.Name = "checkBoxActiveTime18";
            this.checkBoxActiveTime18.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime18.TabIndex = 15;
            this.checkBoxActiveTime18.Tag = "18";
            this.checkBoxActiveTime18.Text = "6:00 - 7:00 (PM)";
            // 
            // checkBoxActiveTime6
            // 
            this.checkBoxActiveTime6.Location = new System.Drawing.Point(25, 207);
            this.checkBoxActiveTime6.Name = "checkBoxActiveTime6";
            this.checkBoxActiveTime6.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime6.TabIndex = 14;
            this.checkBoxActiveTime6.Tag = "6";
            this.checkBoxActiveTime6.Text = "6:00 - 7:00  (AM)";
            // 
            // checkBoxActiveTime19
            // 
            this.checkBoxActiveTime19.Location = new System.Drawing.Point(181, 238);
            this.checkBoxActiveTime19.Name = "checkBoxActiveTime19";
            this.checkBoxActiveTime19.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime19.TabIndex = 17;
            this.checkBoxActiveTime19.Tag = "19";
            this.checkBoxActiveTime19.Text = "7:00 - 8:00 (PM)";
            // 
            // checkBoxActiveTime7
            // 
            this.checkBoxActiveTime7.Location = new System.Drawing.Point(25, 238);
            this.checkBoxActiveTime7.Name = "checkBoxActiveTime7";
            this.checkBoxActiveTime7.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime7.TabIndex = 16;
            this.checkBoxActiveTime7.Tag = "7";
            this.checkBoxActiveTime7.Text = "7:00 - 8:00  (AM)";
            // 
            // checkBoxActiveTime20
            // 
            this.checkBoxActiveTime20.Location = new System.Drawing.Point(181, 269);
            this.checkBoxActiveTime20.Name = "checkBoxActiveTime20";
            this.checkBoxActiveTime20.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime20.TabIndex = 19;
            this.checkBoxActiveTime20.Tag = "20";
            this.checkBoxActiveTime20.Text = "8:00 - 9:00 (PM)";
            // 
            // checkBoxActiveTime8
            // 
            this.checkBoxActiveTime8.Location = new System.Drawing.Point(25, 269);
            this.checkBoxActiveTime8.Name = "checkBoxActiveTime8";
            this.checkBoxActiveTime8.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime8.TabIndex = 18;
            this.checkBoxActiveTime8.Tag = "8";
            this.checkBoxActiveTime8.Text = "8:00 - 9:00  (AM)";
            // 
            // checkBoxActiveTime21
            // 
            this.checkBoxActiveTime21.Location = new System.Drawing.Point(181, 300);
            this.checkBoxActiveTime21.Name = "checkBoxActiveTime21";
            this.checkBoxActiveTime21.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime21.TabIndex = 21;
            this.checkBoxActiveTime21.Tag = "21";
            this.checkBoxActiveTime21.Text = "9:00 - 10:00 (PM)";
            // 
            // checkBoxActiveTime9
            // 
            this.checkBoxActiveTime9.Location = new System.Drawing.Point(25, 300);
            this.checkBoxActiveTime9.Name = "checkBoxActiveTime9";
            this.checkBoxActiveTime9.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime9.TabIndex = 20;
            this.checkBoxActiveTime9.Tag = "9";
            this.checkBoxActiveTime9.Text = "9:00 - 10:00  (AM)";
            // 
            // checkBoxActiveTime22
            // 
            this.checkBoxActiveTime22.Location = new System.Drawing.Point(181, 331);
            this.checkBoxActiveTime22.Name = "checkBoxActiveTime22";
            this.checkBoxActiveTime22.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime22.TabIndex = 23;
            this.checkBoxActiveTime22.Tag = "22";
            this.checkBoxActiveTime22.Text = "10:00 - 11:00 (PM)";
            // 
            // checkBoxActiveTime10
            // 
            this.checkBoxActiveTime10.Location = new System.Drawing.Point(25, 331);
            this.checkBoxActiveTime10.Name = "checkBoxActiveTime10";
            this.checkBoxActiveTime10.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime10.TabIndex = 22;
            this.checkBoxActiveTime10.Tag = "10";
            this.checkBoxActiveTime10.Text = "10:00 - 11:00  (AM)";
            // 
            // checkBoxActiveTime23
            // 
            this.checkBoxActiveTime23.Location = new System.Drawing.Point(181, 362);
            this.checkBoxActiveTime23.Name = "checkBoxActiveTime23";
            this.checkBoxActiveTime23.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime23.TabIndex = 25;
            this.checkBoxActiveTime23.Tag = "23";
            this.checkBoxActiveTime23.Text = "11:00 - 12:00 (PM)";
            // 
            // checkBoxActiveTime11
            // 
            this.checkBoxActiveTime11.Location = new System.Drawing.Point(25, 362);
            this.checkBoxActiveTime11.Name = "checkBoxActiveTime11";
            this.checkBoxActiveTime11.Size = new System.Drawing.Size(143, 24);
            this.checkBoxActiveTime11.TabIndex = 24;
            this.checkBoxActiveTime11.Tag = "11";
            this.checkBoxActiveTime11.Text = "11:00 - 12:00  (AM)";
            // 
            // checkBoxAll
            // 
            this.checkBoxAll.Location = new System.Drawing.Point(25, 393);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.TabIndex = 26;
            this.checkBoxAll.Text = "All";
            this.checkBoxAll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBoxAll_MouseUp);
            this.checkBoxAll.CheckedChanged += new System.EventHandler(this.checkBoxAll_CheckedChanged);
            // 
            // panelTimeList
            // 
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime0);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime12);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime14);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime2);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime15);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime3);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime16);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime4);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime17);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime5);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime18);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime6);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime19);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime7);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime20);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime8);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime21);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime9);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime22);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime10);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime23);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime11);
            this.panelTimeList.Controls.Add(this.checkBoxAll);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime13);
            this.panelTimeList.Controls.Add(this.checkBoxActiveTime1);
            this.panelTimeList.Location = new System.Drawing.Point(22, 4);
            this.panelTimeList.Name = "panelTimeList";
            this.panelTimeList.Size = new System.Drawing.Size(328, 444);
            this.panelTimeList.TabIndex = 27;
            // 
            // ActiveTimeSetup
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(372, 505);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.panelTimeList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActiveTimeSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Active Time";
            this.Load += new System.EventHandler(this.ActiveTimeSetup_Load);
            this.panelTimeList.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        // This property make setting dialog look like a info dialog 
        [Browsable(false)]
        internal bool ViewInfoOnly
        {
            get
            {
                return viewInfoOnly;
            }
            set
            {
                // Disabling the panel greys out every hour box and the All box at once, while OK
                // and Cancel, which sit outside the panel, stay usable.
                this.viewInfoOnly = value;
                if (value == true)
                {
                    panelTimeList.Enabled = false;
                }
                else
                {
                    panelTimeList.Enabled = true;
                }
            }
        }

        #region GlobalizationInterface 成員

        /// <summary>
        /// Culture used for every resource lookup in ApplyCurrentUICulture.
        /// </summary>
        CultureInfo cultureInfo = CultureInfo.InvariantCulture;

        [Browsable(false)]
        public CultureInfo CurrentUICulture
        {
            get
            {
                return cultureInfo;
            }
            set
            {
                // Case-sensitive name comparison; assigning a culture with the same name returns
                // before any images or text are reloaded.
                if (String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
                {
                    return;
                }

                cultureInfo = value;
                ApplyCurrentUICulture();
            }
        }
        #endregion

        /// <summary>
        /// Set before showing the form so Load can tick the matching boxes; read after OK to get
        /// the rebuilt mask.
        /// </summary>
        public int ActiveTime
        {
            get
            {
                return iActiveTime;
            }
            set
            {
                iActiveTime = value;
            }
        }

        // add a property in order to indicate whether OK button is clicked
        public bool IsOK
        {
            // True only after OK closes the form; the OK button sets no DialogResult, so this flag
            // is what tells OK apart from Cancel or closing the window.
            get { return isButtonOKClick; }
        }

        void buttonCancel_Click(object sender, System.EventArgs e)
        {
            isButtonOKClick = false;
            Close();
        }

        void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Starts from zero so hours unticked since load are cleared; e.g. ticking hours 0, 1
            // and 13 gives 1 | 2 | 8192 = 8195.
            iActiveTime = 0;
            foreach (Control ctrl in panelTimeList.Controls)
            {
                // Only the hour boxes carry a Tag holding their hour, so the untagged All box is
                // skipped; the cast relies on every tagged control in the panel being a CheckBox.
                if (ctrl.Tag != null && ((CheckBox)ctrl).Checked == true)
                {
                    int iCtrlTime = int.Parse(ctrl.Tag.ToString());
                    iActiveTime = iActiveTime | (1 << iCtrlTime);
                }
            }
            isButtonOKClick = true;
            Close();
        }

        private void ActiveTimeSetup_Load(object sender, System.EventArgs e)
        {
            // Each box is cleared before its handler is attached, so this reset does not change
            // the running count.
            foreach (Control ctrl in panelTimeList.Controls)
            {
                if (ctrl.Tag != null)
                {
                    ((CheckBox)ctrl).Checked = false;
                    ((CheckBox)ctrl).CheckedChanged += new EventHandler(this.ActiveTimeSetup_CheckedChanged);
                }
            }
            checkBoxAll.Checked = false;
            int iCheckedCount = 0;
            // Walks hours 0 to 23 and ticks the box whose Tag equals each set bit; each tick fires
            // ActiveTimeSetup_CheckedChanged and raises the running count, and bits above 23 are
            // ignored.
            for (int i = 0; i < 24; i++)
            {                
                if ((iActiveTime & (1 << i)) != 0)
                {
                    foreach (Control ctrl in panelTimeList.Controls)
                    {
                        if (ctrl.Tag != null && int.Parse(ctrl.Tag.ToString()) == i)
                        {
                            ((CheckBox)ctrl).Checked = true;
                            iCheckedCount++;
                            break;
                        }
                    }
                }
            }
            // The handler already ticks All when the count reaches 24; this sets it again straight
            // from the mask.
            if (iCheckedCount == 24)
            {
                checkBoxAll.Checked = true;
            }
        }

        /// <summary>
        /// Left empty: the All box pushes its state to the hour boxes from MouseUp instead, so
        /// setting checkBoxAll.Checked in code never cascades back into the hour boxes.
        /// </summary>
        private void checkBoxAll_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void ActiveTimeSetup_CheckedChanged(object sender, System.EventArgs e)
        {
            // The count is updated before the flag check so it stays right even when syncing the
            // All box is skipped.
            intCheckedCheckBoxCount = ((CheckBox)sender).Checked ? intCheckedCheckBoxCount + 1 : intCheckedCheckBoxCount - 1;
            // A change made by checkBoxAll_MouseUp: clear the flag and leave the All box as the
            // user set it.
            if (bCheckAllMouseUp == true)
            {
                bCheckAllMouseUp = false;
                return;
            }
            else
            {
                // Ticks All once all 24 hour boxes are ticked and clears it on any fewer; e.g.
                // unticking one box of a full set drops the count to 23 and clears All.
                if (intCheckedCheckBoxCount == 24)
                {
                    checkBoxAll.Checked = true;
                    return;
                }
                else
                {
                    checkBoxAll.Checked = false;
                }               
            }
        }

        private void checkBoxAll_MouseUp(object sender, MouseEventArgs e)
        {
            foreach (Control ctrl in panelTimeList.Controls)
            {
                if (ctrl.Tag != null)
                {
                    // Set before each assignment because each changed box's handler clears it; a
                    // box already in the target state raises no CheckedChanged.
                    bCheckAllMouseUp = true;
                    ((CheckBox)ctrl).Checked = checkBoxAll.Checked;
                }
            }
        }

        #region IApplyCurrentLanguage

        const string graphicResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
        readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;

        public void ApplyCurrentUICulture()
        {
            // Each button gets four state images (normal, over, pressed, disabled) loaded for the
            // current culture.
            buttonCancel.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "cancel1.png", this.CurrentUICulture);
            buttonCancel.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "cancel2.png", this.CurrentUICulture);
            buttonCancel.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "cancel3.png", this.CurrentUICulture);
            buttonCancel.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "cancel4.png", this.CurrentUICulture);

            buttonOK.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "ok_cancel_size1.png", this.CurrentUICulture);
            buttonOK.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "ok_cancel_size2.png", this.CurrentUICulture);
            buttonOK.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "ok_cancel_size3.png", this.CurrentUICulture);
            buttonOK.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "ok_cancel_size4.png", this.CurrentUICulture);

           
            const string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.Intelligent_Guard.IntelligentGuard";
            // The dialog caption and All box label come from a separate string resource set.
            this.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strDlgActiveTime", this.CurrentUICulture);
            checkBoxAll.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "checkBoxAll", this.CurrentUICulture);
        }
        #endregion

        /// <summary>
        /// Relabels hour box i with the span from hour i to i+1 of today, formatted with
        /// _timeFormat minus seconds; e.g. "HH:mm:ss" becomes "HH:mm", giving "13:00 - 14:00" for
        /// box 13 and "23:00 - 00:00" for box 23.
        /// </summary>
        private void SetClockDisplayFormat(string _timeFormat)
        {
            // Remove Second Display Format
            _timeFormat = _timeFormat.Replace( ":ss", "" );

            // Listed in hour order because the panel holds the boxes in a different order; the
            // array index is what ties each box to its hour.
            CheckBox[] CheckBoxList = new CheckBox[]
            {
                this.checkBoxActiveTime0,
                this.checkBoxActiveTime1,
                this.checkBoxActiveTime2,
                this.checkBoxActiveTime3,
                this.checkBoxActiveTime4,
                this.checkBoxActiveTime5,
                this.checkBoxActiveTime6,
                this.checkBoxActiveTime7,
                this.checkBoxActiveTime8,
                this.checkBoxActiveTime9,
                this.checkBoxActiveTime10,
                this.checkBoxActiveTime11,
                this.checkBoxActiveTime12,
                this.checkBoxActiveTime13,
                this.checkBoxActiveTime14,
                this.checkBoxActiveTime15,
                this.checkBoxActiveTime16,
                this.checkBoxActiveTime17,
                this.checkBoxActiveTime18,
                this.checkBoxActiveTime19,
                this.checkBoxActiveTime20,
                this.checkBoxActiveTime21,
                this.checkBoxActiveTime22,
                this.checkBoxActiveTime23
            };

            DateTime dateTime = DateTime.Today ;
            DateTime dateTimeAddHour = DateTime.Today.AddHours( 1 ) ;

            foreach ( CheckBox checkBox in CheckBoxList )
            {
                checkBox.Text = dateTime.ToString( _timeFormat ) + " - " + dateTimeAddHour.ToString( _timeFormat );
                dateTime = dateTime.AddHours( 1 );
                dateTimeAddHour = dateTimeAddHour.AddHours( 1 );
            }
        }
    }
}
