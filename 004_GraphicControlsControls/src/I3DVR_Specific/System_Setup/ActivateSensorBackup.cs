/*
 * Shows a dialog for choosing which sensors trigger a backup and how many post-activation minutes
 * to wait, and stores the result in a CSActivateSensorBackup object. The caller sets Sensors and
 * CSActivateSensor, then calls LoadSensorFromConfig, which builds one checkbox per sensor and
 * applies the stored wait time and checked states. SetActivateSensor, SetWaitTime and
 * ShowActivateSensorForm may be called from other threads; they route through SetASDelegate into
 * SetAS on the UI thread. Saving copies the checkbox states into the object, raises
 * OnActivateSensorBackupSaved, passes the object to I3Wrapper and hides the form.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using CPPWrapper;
using GraphicControls.Utils;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace GraphicControls.Controls.PELBETRO_Specific.System_Setup
{
	public class ActivateSensorBackup : ParentForm , GlobalizationInterface
	{
		private System.Windows.Forms.Label labelNote;
		private System.Windows.Forms.Label labelNote2;
		private System.Windows.Forms.Label labelSelectSensors;
	    /// <summary>
	    /// Rebuilt by CreateCheckBoxSensor; index i is sensor i, matching _sensor and
	    /// CSActivateSensor._sensor.
	    /// </summary>
	    private System.Windows.Forms.CheckBox[] SensorCheckBox;
        private System.Windows.Forms.Panel panelSensor;
	    /// <summary>
	    /// Per-sensor flag that decides whether each checkbox is enabled; its length sets how many
	    /// checkboxes exist.
	    /// </summary>
	    private bool[] _sensor;
		private CSActivateSensorBackup _csActivateSensor;
		private ThreadActivateSensorEventDelegate SetASDelegate;
        public  event LoadActivateSensorFormDelegate ShowDialogActivateSensorForm;
        public  event ActivateSensorBackupSaved OnActivateSensorBackupSaved;
        public  ActivateSensorBackup.FillActvBkSnsSensorInputDelegate FillActvBkSnsSensorInputHandler;
        public delegate void ActivateSensorBackupSaved(object sender, ArrayList _vctActvUsedSensor, string _strSetupPage);
        public delegate void FillActvBkSnsSensorInputDelegate(object sender, ArrayList _vctEnabledSensor);
        public  delegate void LoadActivateSensorFormDelegate(object sender, bool _show);
        private System.Windows.Forms.Panel panel1;
		private GraphicControls.Controls.Buttons.Button buttonSave;
		private GraphicControls.Controls.Buttons.Button buttonClose;
		private System.Windows.Forms.CheckBox checkBoxAll;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxWaitTime;
		private System.ComponentModel.Container components = null;
        private CultureInfo cultureInfo = CultureInfo.InvariantCulture;

        private readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        private readonly string graphicResourceFileNameSetup = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
        private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.System_Setup.SystemSetup";

        private string strCheckboxAllTitle = string.Empty;
        private string strActivateSensorBackupTitle = string.Empty;
        private string strSensor = string.Empty;
        /// <summary>
        /// Number of checked sensor boxes, kept up to date by each CheckedChanged event and reset
        /// to 0 when the boxes are recreated.
        /// </summary>
        private int intCheckedCount;
		/// <summary>
		/// Set by checkBoxAll_MouseUp before it changes a box, so that the next CheckedChanged does
		/// not write back to checkBoxAll.
		/// </summary>
		private bool bCheckAllMouseUp;
		public ActivateSensorBackup()
		{
			//
			// Required for Windows Form Designer support.
			//
			InitializeComponent();
			SetASDelegate	= new ThreadActivateSensorEventDelegate(this.SetAS);
			// SetAS and SetData find a wait time by parsing each item's text as an int, and Save
			// parses the combo text, so every item must be numeric.
			comboBoxWaitTime.Items.Add(new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboItem("0"));
			comboBoxWaitTime.Items.Add(new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboItem("5"));
			comboBoxWaitTime.Items.Add(new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboItem("10"));
			comboBoxWaitTime.Items.Add(new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboItem("20"));
			comboBoxWaitTime.Items.Add(new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboItem("30"));
            // Handler invoked by RequestFillActvBkSnsSensorInput, directly or through Invoke.
            FillActvBkSnsSensorInputHandler = OnFillActvBkSnsSensorInputHandler;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		[System.ComponentModel.Browsable(false)]
		internal bool CanChangeValues
		{
			// Write-only; disabling panelSensor also disables every sensor box and checkBoxAll
			// inside it.
			set {
					comboBoxWaitTime.Enabled = value;
					panelSensor.Enabled		 = value;
				}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ActivateSensorBackup));
			this.labelNote = new System.Windows.Forms.Label();
			this.labelNote2 = new System.Windows.Forms.Label();
			this.labelSelectSensors = new System.Windows.Forms.Label();
			this.panelSensor = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonClose = new GraphicControls.Controls.Buttons.Button();
			this.buttonSave = new GraphicControls.Controls.Buttons.Button();
			this.comboBoxWaitTime = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelNote
			// 
			this.labelNote.Location = new System.Drawing.Point(8, 8);
			this.labelNote.Name = "labelNote";
			this.labelNote.Size = new System.Drawing.Size(448, 32);
			this.labelNote.TabIndex = 0;
            this.labelNote.Text = "When Panic button is pressed, or sensor is activated, the system will record 5 minutes pre-activation and ";
			this.labelNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelNote2
			// 
			this.labelNote2.AutoSize = true;
			this.labelNote2.Location = new System.Drawing.Point(80, 64);
			this.labelNote2.Name = "labelNote2";
			this.labelNote2.Size = new System.Drawing.Size(126, 16);
			this.labelNote2.TabIndex = 2;
			this.labelNote2.Text = "minute[s] post-activation";
			this.labelNote2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelSelectSensors
			// 
			this.labelSelectSensors.AutoSize = true;
			this.labelSelectSensors.Location = new System.Drawing.Point(8, 104);
			this.labelSelectSensors.Name = "labelSelectSensors";
			this.labelSelectSensors.Size = new System.Drawing.Size(202, 16);
			this.labelSelectSensors.TabIndex = 3;
			this.labelSelectSensors.Text = "Select sensors to activate a CD Backup";
			this.labelSelectSensors.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelSensor
			// 
			this.panelSensor.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelSensor.Location = new System.Drawing.Point(0, 136);
			this.panelSensor.Name = "panelSensor";
			this.panelSensor.Size = new System.Drawing.Size(482, 272);
			this.panelSensor.TabIndex = 4;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonClose);
			this.panel1.Controls.Add(this.buttonSave);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 415);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(482, 48);
			this.panel1.TabIndex = 34;
			// 
			// buttonClose
			// 
			this.buttonClose.AllowToggleWhenEnableFalse = false;
			this.buttonClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonClose.DisplayButtonText = "";
			this.buttonClose.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonClose.DragAndDrop = false;
			this.buttonClose.EnableText = false;
			this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonClose.ForeColor = System.Drawing.Color.Transparent;
			this.buttonClose.Location = new System.Drawing.Point(240, 8);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.NormalImage")));
			this.buttonClose.Size = new System.Drawing.Size(78, 24);
			this.buttonClose.SizeOfFont = 15;
			this.buttonClose.TabIndex = 55;
			this.buttonClose.TabStop = false;
			this.buttonClose.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonClose.TransparencyEnabled = false;
			this.buttonClose.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonClose.UseAlphaChannel = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.AllowToggleWhenEnableFalse = false;
			this.buttonSave.BackColor = System.Drawing.Color.Transparent;
			this.buttonSave.DisplayButtonText = "";
			this.buttonSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonSave.DragAndDrop = false;
			this.buttonSave.EnableText = false;
			this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonSave.ForeColor = System.Drawing.Color.Transparent;
			this.buttonSave.Location = new System.Drawing.Point(136, 8);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSave.NormalImage")));
			this.buttonSave.Size = new System.Drawing.Size(78, 24);
			this.buttonSave.SizeOfFont = 15;
			this.buttonSave.TabIndex = 54;
			this.buttonSave.TabStop = false;
			this.buttonSave.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonSave.TransparencyEnabled = false;
			this.buttonSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSave.UseAlphaChannel = false;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// comboBoxWaitTime
			// 
			this.comboBoxWaitTime.DropDownWidth = 64;
			this.comboBoxWaitTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.comboBoxWaitTime.Location = new System.Drawing.Point(8, 62);
			this.comboBoxWaitTime.Name = "comboBoxWaitTime";
			this.comboBoxWaitTime.SelectedIndex = -1;
			this.comboBoxWaitTime.SelectedItem = null;
			this.comboBoxWaitTime.Size = new System.Drawing.Size(64, 21);
			this.comboBoxWaitTime.TabIndex = 129;
			this.comboBoxWaitTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxWaitTime.VisibleItemsNumber = 8;
			// 
			// ActivateSensorBackup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(482, 463);
			this.ControlBox = false;
			this.Controls.Add(this.comboBoxWaitTime);
			this.Controls.Add(this.labelNote2);
			this.Controls.Add(this.labelSelectSensors);
			this.Controls.Add(this.panelSensor);
			this.Controls.Add(this.labelNote);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivateSensorBackup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Activate Sensor Backup";
			this.Load += new System.EventHandler(this.ActivateSensorBackup_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		public CSActivateSensorBackup CSActivateSensor
		{
			get{return _csActivateSensor;}
			set{_csActivateSensor = value;}
		}
		public bool[] Sensors
		{
			get{return _sensor;}
			set{_sensor = value;}
		}

		[System.ComponentModel.Browsable(false)]
		public CultureInfo CurrentUICulture
		{
			get { return this.cultureInfo;}
			set
			{
				// Identical names return early, so setting the same culture again does not reload
				// the images and strings.
				if (string.Compare(this.cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
					return;
				this.cultureInfo = value;
				this.ApplyCurrentUICulture();
			}
		}

        protected override bool ProcessCmdKey(ref Message msg, Keys keys)
        {
            const Keys altF4 = Keys.F4 | Keys.Alt;
            // Any key combination containing both Alt and F4 matches; returning true marks it
            // handled, so Alt+F4 cannot close the dialog.
            if ((altF4 & keys) == altF4)
            {
                return true;
            }


            return base.ProcessCmdKey(ref msg, keys);

        }
		/// <summary>
		/// strSensor and strCheckboxAllTitle are read only when CreateCheckBoxSensor runs, so the
		/// culture must be applied before the boxes are built for them to be labelled.
		/// </summary>
		public void ApplyCurrentUICulture()
		{
            this.buttonSave.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileNameSetup, "ok_cancel_size1.png", CurrentUICulture);
            this.buttonSave.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileNameSetup, "ok_cancel_size2.png", CurrentUICulture);
            this.buttonSave.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileNameSetup, "ok_cancel_size3.png", CurrentUICulture);
            this.buttonSave.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileNameSetup, "ok_cancel_size4.png", CurrentUICulture);

            this.buttonClose.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileNameSetup, "cancel1.png", CurrentUICulture);
            this.buttonClose.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileNameSetup, "cancel2.png", CurrentUICulture);
            this.buttonClose.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileNameSetup, "cancel3.png", CurrentUICulture);
            this.buttonClose.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileNameSetup, "cancel4.png", CurrentUICulture);

			this.labelNote.Text						= ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "lableNote", CurrentUICulture);
			this.labelNote2.Text					= ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "labelNote2", CurrentUICulture);
			this.labelSelectSensors.Text			= ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "labelSelectSensors", CurrentUICulture);
			this.strCheckboxAllTitle				= ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "strSelectAllSensorsTitle", CurrentUICulture);
			this.strActivateSensorBackupTitle		= ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "strBackupActivateSensorTitle", CurrentUICulture);

            this.strSensor							= ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "strSensor", CurrentUICulture);
            this.Text = this.strActivateSensorBackupTitle;
        }
		public void CreateCheckBoxSensor(bool[] _sensor)
		{
			intCheckedCount = 0;
			this.SensorCheckBox = new System.Windows.Forms.CheckBox[_sensor.Length];
			panelSensor.Controls.Clear();
			int Count = 0;
			for(int i= 0; i< _sensor.Length; i++)
			{
				this.SensorCheckBox[i] = new System.Windows.Forms.CheckBox();
				this.SensorCheckBox[i].Enabled					= _sensor[i];
				if(this.SensorCheckBox[i].Enabled)
				{
					Count++;
				}
				// Boxes fill columns of 8; the column is i/8 times a quarter of the panel width,
				// the row is i%8 times 30. Example: i=10 on a 482-wide panel gives x=25+1*120=145,
				// y=2*30=60.
				this.SensorCheckBox[i].Location					= new System.Drawing.Point(25+((i/8)*(panelSensor.Width/4)),((i%8)*30));
				this.SensorCheckBox[i].Name						= "checkBoxSensor"+(i+1);
				this.SensorCheckBox[i].TabIndex					= i;
				this.SensorCheckBox[i].CheckedChanged				+= new System.EventHandler(ActivateSensorBackup_CheckedChanged);
				this.SensorCheckBox[i].Text						= strSensor+(i+1);
				this.panelSensor.Controls.Add(this.SensorCheckBox[i]);
			}
			this.checkBoxAll									= new System.Windows.Forms.CheckBox();
			// Placed 30 pixels below the last sensor box, so at least one sensor is required; an
			// empty array would index -1.
			this.checkBoxAll.Location							= new System.Drawing.Point(SensorCheckBox[_sensor.Length-1].Location.X,SensorCheckBox[_sensor.Length-1].Location.Y+30);
			this.checkBoxAll.Name								= "checkBoxAll";
			this.checkBoxAll.Size								= new System.Drawing.Size(48, 24);
			this.checkBoxAll.TabIndex							= 56;
			// Enabled only if at least one sensor box is enabled.
			this.checkBoxAll.Enabled							= (Count>0);
			this.checkBoxAll.Text								= strCheckboxAllTitle;	
			this.checkBoxAll.MouseUp							+= new System.Windows.Forms.MouseEventHandler(this.checkBoxAll_MouseUp);
			this.panelSensor.Controls.Add(this.checkBoxAll);

		}

		/// <summary>
		/// Requires Sensors and CSActivateSensor to be set. The loop runs over _sensor's length but
		/// reads CSActivateSensor._sensor, so that array must be at least as long.
		/// </summary>
		public void LoadSensorFromConfig()
		{
			CreateCheckBoxSensor(this.Sensors);
			SetWaitTime(_csActivateSensor.waitTime);
			for(int i=0;i<this._sensor.Length;i++)
			{
				SetActivateSensor(i,_csActivateSensor._sensor[i]._enable,_csActivateSensor._sensor[i]._used);
			}

		}


		/// <summary>
		/// Needs checkboxes already created, at least as many as CSActivateSensor._sensor. If no
		/// item matches waitTime, the combo selection is left unchanged.
		/// </summary>
		public void SetData(CSActivateSensorBackup csActivateSensorBackup)
		{
			this.CSActivateSensor		= csActivateSensorBackup;
			for(int i=0; i < CSActivateSensor._sensor.Length; i++)
			{
				SensorCheckBox[i].Checked	= CSActivateSensor._sensor[i]._enable;
			}
			for(int i=0; i < comboBoxWaitTime.Items.Count; i++)
			{
				if(Convert.ToInt32(comboBoxWaitTime.Items[i].Text)== CSActivateSensor.waitTime)
				{
					comboBoxWaitTime.SelectedIndex = i;
					break;
				}
			}
		}

		/// <summary>
		/// Runs on the UI thread; all cross-thread setters end up here.
		/// </summary>
		private void SetAS(object sender, ThreadActivateSensorEventArgs e)
		{
			switch(e.action)
			{
				case ACTIVATESENSOR_ACTION.SET_WAITTIME :
				{
					for(int i=0; i<comboBoxWaitTime.Items.Count;i++)
					{
						if(Convert.ToInt32(comboBoxWaitTime.Items[i].Text)==e.waitTime)
						{
							comboBoxWaitTime.SelectedIndex = i;
							break;
						}
					}
					// An unmatched value keeps any earlier selection. Only when nothing is
					// selected does it fall back to item 0. Example: 15 on a fresh combo selects
					// "0".
					if(comboBoxWaitTime.SelectedIndex == -1)comboBoxWaitTime.SelectedIndex = 0;
					break;
				}
				case ACTIVATESENSOR_ACTION.SET_ACTIVATESENSOR  :
				{
					// Setting Checked raises CheckedChanged, which updates intCheckedCount and
					// checkBoxAll. The used flag in the arguments is not applied here.
					this.SensorCheckBox[e.SensorId].Checked = e.enable;
					break ;
				}				
				case ACTIVATESENSOR_ACTION.SHOW :
					{
						if(ShowDialogActivateSensorForm!=null)
						{
							// The form is not shown here; the event receiver is told to show it.
							ShowDialogActivateSensorForm(this, true);
						}
						break ;
					}
				case ACTIVATESENSOR_ACTION.CLOSE :
				{
					this.Close();
					break ; 
				}
			}
		}
		public void SetActivateSensor(int SensorId, bool enable, bool used)
		{

			if(this.InvokeRequired)
			{
				if(this.SetASDelegate!=null)
				{
					// Invoke blocks until the UI thread has run SetAS. If SetASDelegate is null,
					// an off-thread call does nothing.
					this.Invoke(SetASDelegate, new object[] {this, new ThreadActivateSensorEventArgs(ACTIVATESENSOR_ACTION.SET_ACTIVATESENSOR,SensorId,enable,used,0)});
				}
			}
			else 
			{
				SetAS(this,new ThreadActivateSensorEventArgs(ACTIVATESENSOR_ACTION.SET_ACTIVATESENSOR,SensorId,enable,used,0));				
			}
		}

		public void ShowActivateSensorForm()
		{
			if(this.InvokeRequired)
			{
				if(this.SetASDelegate!=null)
				{
					// BeginInvoke queues the request and returns without waiting.
					this.BeginInvoke(SetASDelegate, new object[] {this, new ThreadActivateSensorEventArgs(ACTIVATESENSOR_ACTION.SHOW)});
				}
			}
			else 
			{
				SetAS(this,new ThreadActivateSensorEventArgs(ACTIVATESENSOR_ACTION.SHOW));				
			}
		}


		public void SetWaitTime(int waitTime)
		{

			if(this.InvokeRequired)
			{
				if(this.SetASDelegate!=null)
				{
					this.Invoke(SetASDelegate, new object[] {this, new ThreadActivateSensorEventArgs(ACTIVATESENSOR_ACTION.SET_WAITTIME,0,false,false,waitTime)});
				}
			}
			else 
			{
				SetAS(this,new ThreadActivateSensorEventArgs(ACTIVATESENSOR_ACTION.SET_WAITTIME,0,false,false,waitTime));				
			}
		}

		public void SetEnableSensor(int SensorId, bool enable)
		{
			// Sets the box directly without marshalling, so it must be called on the UI thread.
			this.SensorCheckBox[SensorId].Checked = enable;
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// With no config object yet, one is created sized to the number of sensors, with a
			// wait time of 0.
			if(_csActivateSensor == null)
			{
				_csActivateSensor = new CSActivateSensorBackup();
				_csActivateSensor.Init(_sensor.Length,0);
			}
			_csActivateSensor.waitTime	= Convert.ToInt32(comboBoxWaitTime.Text);
			ArrayList _vctActvUsedSensor	= new ArrayList();
			for(int i=0; i < SensorCheckBox.Length; i++)
			{
				_csActivateSensor._sensor[i]._enable	= SensorCheckBox[i].Checked;
				// _used records whether the box was enabled, which FillActvBkSnsSensorInput later
				// uses to keep a sensor's enable flag.
				_csActivateSensor._sensor[i]._used		= SensorCheckBox[i].Enabled;
                if (SensorCheckBox[i].Checked)
                {
                    GraphicControls.Controls.Misc.UsedSensor u = new GraphicControls.Controls.Misc.UsedSensor();
                    // Only checked sensors are listed, each identified by its index i.
                    u.Init(i, -1, GraphicControls.Controls.Misc.UsedSensor.SETUP_PAGE.ACTIVESENSOR, "");
                    _vctActvUsedSensor.Add(u);
                }
			}
            if (OnActivateSensorBackupSaved != null)
            {
                OnActivateSensorBackupSaved(this, _vctActvUsedSensor, strActivateSensorBackupTitle);
            }

			// The event is raised before the object goes to the wrapper. Hide, not Close, keeps
			// the form and its checkboxes for reuse.
			I3Wrapper.ParameterFromCSharp(CS_MSG.DO_SET_ACTIVATESENSORBACKUP, _csActivateSensor,0);
			this.Hide();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// Hides without reverting any edits; the boxes keep their state until they are next
			// loaded or set.
			this.Hide();
		}

		private void ActivateSensorBackup_Load(object sender, System.EventArgs e)
		{
		
		}

		private void ActivateSensorBackup_CheckedChanged(object sender, System.EventArgs e)
		{
			// The count is updated before the early return, so it stays correct even when the
			// checkBoxAll sync is skipped.
			intCheckedCount += ((CheckBox)sender).Checked?1:-1;
			// The flag is consumed by the next CheckedChanged event after it is set.
			if(bCheckAllMouseUp)
			{
				bCheckAllMouseUp = false;
				return;
			}
			// checkBoxAll is checked only when every sensor, enabled or not, is checked. Requires
			// _csActivateSensor to be set.
			if(intCheckedCount == _csActivateSensor._sensor.Length )
			{
				checkBoxAll.Checked = true;
			}
			else
			{
				checkBoxAll.Checked = false;
			}
		}

		/// <summary>
		/// Copies checkBoxAll's state to every enabled box; disabled boxes are left as they are.
		/// Only a mouse release triggers this, not a keyboard toggle.
		/// </summary>
		private void checkBoxAll_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			foreach(CheckBox cb in SensorCheckBox)
			{
				if(cb.Enabled)
				{
					bCheckAllMouseUp = true;
					cb.Checked = checkBoxAll.Checked;
				}
			}
		}
        public void OnFillActvBkSnsSensorInputHandler(object sender, ArrayList _vctEnabledSensor)
        {
            FillActvBkSnsSensorInput(_vctEnabledSensor);
        }
        /// <summary>
        /// Runs the handler on the UI thread; off-thread with a null handler, nothing happens.
        /// </summary>
        public void RequestFillActvBkSnsSensorInput(ArrayList _vctEnabledSensor)
        {
            if (this.InvokeRequired)
            {
                if (this.FillActvBkSnsSensorInputHandler != null)
                {
                    this.Invoke(this.FillActvBkSnsSensorInputHandler, new object[] { this, _vctEnabledSensor });
                }
            }
            else
            {
                this.FillActvBkSnsSensorInputHandler(this, _vctEnabledSensor);
            }
        }
        public string GetTitle()
        {
            return this.strActivateSensorBackupTitle;
        }

        /// <summary>
        /// Clears _enable for each sensor whose index is not in the list and that was not marked
        /// _used. Contains compares with Equals, so the list must hold boxed ints. Example: list
        /// {0,2}, sensor 1 with _used false is disabled, sensor 1 with _used true is kept. Only the
        /// config object changes, not the checkboxes.
        /// </summary>
        public void FillActvBkSnsSensorInput(ArrayList _vctEnabledSensor)
        {
            for (int i = 0; i < _csActivateSensor._sensor.Length; i++)
            {
                if (!_vctEnabledSensor.Contains(i) && !_csActivateSensor._sensor[i]._used)
                {
                    _csActivateSensor._sensor[i]._enable = false;
                }
            }
        }

    }

	/// <summary>
	/// Carries an action and its values into SetAS. The one-argument constructor sets SensorId to
	/// -1 and clears the rest, for actions such as SHOW and CLOSE that need no data.
	/// </summary>
	internal class ThreadActivateSensorEventArgs : EventArgs
	{
		internal ACTIVATESENSOR_ACTION action;
		internal int SensorId;
		internal bool enable;
		internal bool used;
		internal int waitTime;
		public ThreadActivateSensorEventArgs(ACTIVATESENSOR_ACTION _action)
		{
			action = _action;
			SensorId = -1;
			enable = false;
			used = false;
			waitTime = 0;
		}
		public ThreadActivateSensorEventArgs(ACTIVATESENSOR_ACTION _action,int _sensorId, bool _enable, bool _used,int _waitTime)
		{
			action = _action; SensorId = _sensorId; enable = _enable; used = _used; waitTime = _waitTime;
		}
	}
}
