/*
 * Shows and edits two remote settings kept in ConfigFile, "BltMode" and "StartRemoteWithPassword".
 * The constructor reads both into fields and sets the radio buttons and checkbox from them. Save
 * maps the controls back to integers, writes both keys, raises the remote setup event with the new
 * values and closes the form. Cancel resets the controls from the fields, which still hold the
 * values from load or the last save. Setting Support16Bit can force normal mode and lock the
 * DirectX choice, and changing the culture reloads the localized images and texts.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using CSEnvironment;
using Resources;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Utils;

namespace GraphicControls.Controls.PELBETRO_Specific.Remote_Setup
{
	/// <summary>
	/// Offline setup of the remote display mode and password start option.
	/// </summary>
	public class RemoteSetupOfflineForm : ParentForm, GlobalizationInterface
	{
		private System.Windows.Forms.GroupBox groupBoxDisplayMode;
		private System.Windows.Forms.RadioButton radioButtonDirectXMode;
		private System.Windows.Forms.RadioButton radioButtonRGBMode;
		private Controls.Buttons.Button buttonSave;
		private System.Windows.Forms.CheckBox checkBoxStartRemoteWithPassword;
		private Controls.Buttons.Button buttonCancel;

		#region Private - Sub Form Variables
		#region Globalization
		/// <summary>
		/// Starts as the invariant culture, so assigning the invariant culture again does not
		/// reload any resources.
		/// </summary>
		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		private readonly Assembly resourceAssembly = ResourcesInterface.Assembly;
		private readonly string graphicResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
		private readonly string stringResourceFileName	= "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
		#endregion
		#endregion

		private System.ComponentModel.Container components;

		/// <summary>
		/// These are the integers stored under "BltMode": 0 matches the DirectX radio button and 1
		/// matches the RGB radio button.
		/// </summary>
		private const int BLT_MODE_DIRECTX = 0;
		private const int BLT_MODE_NORMAL = 1;

		/// <summary>
		/// Subscribers are added to and removed from the backing delegate bu under an instance
		/// lock, and buttonSave_Click invokes bu.
		/// </summary>
		public event RemoteSetupDelegate m_remoteSetupEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				bu += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				bu -= value;
			}
		}
		/// <summary>
		/// These hold the last loaded or saved values, and buttonCancel_Click uses them to undo
		/// unsaved edits to the controls.
		/// </summary>
		int m_bltMode = 0;
		int m_StartRemoteWithPassword = 0;
		RemoteSetupDelegate bu;
		bool m_bSupport16Bit = false;

		public RemoteSetupOfflineForm()
		{			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Icon = ResourceHelper.LoadIcon(ResourcesInterface.Assembly, MainForm.strAppIconsInResource);
	        // This runs after InitializeComponent, so the stored values replace the designer
	        // default of RGB being checked.
	        ReadRemoteOfflineSetup(ref m_bltMode, ref m_StartRemoteWithPassword);
            // Only 0 selects DirectX; any other stored number, such as 2, selects RGB.
            if (m_bltMode == 0)
				radioButtonDirectXMode.Checked = true;
			else
				radioButtonRGBMode.Checked = true;
			// Only the value 1 checks the box, so a stored 0 or 2 leaves it unchecked.
			checkBoxStartRemoteWithPassword.Checked =  m_StartRemoteWithPassword == 1 ? true : false;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RemoteSetupOfflineForm));
			this.groupBoxDisplayMode = new System.Windows.Forms.GroupBox();
			this.radioButtonDirectXMode = new System.Windows.Forms.RadioButton();
			this.radioButtonRGBMode = new System.Windows.Forms.RadioButton();
			this.buttonSave = new GraphicControls.Controls.Buttons.Button();
			this.buttonCancel = new GraphicControls.Controls.Buttons.Button();
			this.checkBoxStartRemoteWithPassword = new System.Windows.Forms.CheckBox();
			this.groupBoxDisplayMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxDisplayMode
			// 
			this.groupBoxDisplayMode.Controls.Add(this.radioButtonDirectXMode);
			this.groupBoxDisplayMode.Controls.Add(this.radioButtonRGBMode);
			this.groupBoxDisplayMode.Location = new System.Drawing.Point(8, 8);
			this.groupBoxDisplayMode.Name = "groupBoxDisplayMode";
			this.groupBoxDisplayMode.Size = new System.Drawing.Size(392, 112);
			this.groupBoxDisplayMode.TabIndex = 0;
			this.groupBoxDisplayMode.TabStop = false;
			this.groupBoxDisplayMode.Text = "Display Mode";
			// 
			// radioButtonDirectXMode
			// 
			this.radioButtonDirectXMode.Location = new System.Drawing.Point(16, 48);
			this.radioButtonDirectXMode.Name = "radioButtonDirectXMode";
			this.radioButtonDirectXMode.Size = new System.Drawing.Size(120, 24);
			this.radioButtonDirectXMode.TabIndex = 0;
			this.radioButtonDirectXMode.Text = "DirectX";
			// 
			// radioButtonRGBMode
			// 
			this.radioButtonRGBMode.Checked = true;
			this.radioButtonRGBMode.Location = new System.Drawing.Point(208, 48);
			this.radioButtonRGBMode.Name = "radioButtonRGBMode";
			this.radioButtonRGBMode.Size = new System.Drawing.Size(120, 24);
			this.radioButtonRGBMode.TabIndex = 0;
			this.radioButtonRGBMode.TabStop = true;
			this.radioButtonRGBMode.Text = "RGB";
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
			this.buttonSave.Location = new System.Drawing.Point(88, 160);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSave.NormalImage")));
			this.buttonSave.Size = new System.Drawing.Size(78, 24);
			this.buttonSave.SizeOfFont = 15;
			this.buttonSave.TabIndex = 55;
			this.buttonSave.TabStop = false;
			this.buttonSave.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonSave.TransparencyEnabled = false;
			this.buttonSave.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonSave.UseAlphaChannel = false;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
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
			this.buttonCancel.Location = new System.Drawing.Point(240, 160);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.NormalImage")));
			this.buttonCancel.Size = new System.Drawing.Size(78, 24);
			this.buttonCancel.SizeOfFont = 15;
			this.buttonCancel.TabIndex = 98;
			this.buttonCancel.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonCancel.TransparencyEnabled = false;
			this.buttonCancel.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonCancel.UseAlphaChannel = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// checkBoxStartRemoteWithPassword
			// 
			this.checkBoxStartRemoteWithPassword.Location = new System.Drawing.Point(11, 130);
			this.checkBoxStartRemoteWithPassword.Name = "checkBoxStartRemoteWithPassword";
			this.checkBoxStartRemoteWithPassword.Size = new System.Drawing.Size(387, 24);
			this.checkBoxStartRemoteWithPassword.TabIndex = 100;
			this.checkBoxStartRemoteWithPassword.Text = "Start Remote with password";
			// 
			// RemoteSetupOfflineForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Silver;
			this.ClientSize = new System.Drawing.Size(410, 192);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.groupBoxDisplayMode);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.checkBoxStartRemoteWithPassword);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RemoteSetupOfflineForm";
			this.Text = "Remote Setup";
			this.groupBoxDisplayMode.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		//////////////////////////////////////////////////////////////////////////
		//
		//    Name			: ReadRemoteOfflineSetup
		//    Description   : Init the settings		
		//
		//////////////////////////////////////////////////////////////////////////
		public static void ReadRemoteOfflineSetup(ref int _bltMode, ref int _StartRemoteWithPassword)
		{
			// A missing or empty value gives normal mode. An unparsable value such as "abc" also
			// stays normal because the exception is swallowed. No range check is made, so "5"
			// yields 5.
			string strMode = ConfigFile.GetConfigValue("BltMode");
			if(strMode==String.Empty)
				_bltMode=BLT_MODE_NORMAL;
			else
			{
				_bltMode=BLT_MODE_NORMAL;
				try
				{
					_bltMode = Int32.Parse(strMode);
				}
				catch
				{
				}
			}

			strMode = ConfigFile.GetConfigValue("StartRemoteWithPassword");
			// The default is 1, so when the key is missing or cannot be parsed, starting with a
			// password is switched on.
			_StartRemoteWithPassword = 1;
			if(strMode!=String.Empty)
			{
				try
				{
					_StartRemoteWithPassword = Int32.Parse(strMode);
				}
				catch
				{
				}
			}
		}
		//////////////////////////////////////////////////////////////////////////
		//
		//    Name			: SaveBltMode
		//    Description   : Save the blit mode setting		
		//
		//////////////////////////////////////////////////////////////////////////	
		public void SaveBltMode(int nBltMode)
		{
			// Writes only "BltMode"; Support16Bit uses this without touching the password setting.
			ConfigFile.SetConfigValue("BltMode", nBltMode.ToString());			
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// The fields are updated first, so the BltMode and StartRemoteWithPassword getters
			// report the saved choice after the form closes.
			if(radioButtonDirectXMode.Checked == true)
				m_bltMode = BLT_MODE_DIRECTX ;
			else
				m_bltMode = BLT_MODE_NORMAL ;
			m_StartRemoteWithPassword = checkBoxStartRemoteWithPassword.Checked ? 1 : 0;
			ConfigFile.SetConfigValue("BltMode", m_bltMode.ToString());
			ConfigFile.SetConfigValue("StartRemoteWithPassword", m_StartRemoteWithPassword.ToString());
			// Handlers run only when someone has subscribed, and only after both keys are written,
			// so they see the config already updated.
			if(bu != null)
			{
				RemoteSetupArgs e1 = new RemoteSetupArgs(m_bltMode, m_StartRemoteWithPassword);
				bu(this, e1);
			}
			Close();
		}
		/// <summary>
		/// Nothing is written here; the controls are reset so that reopening this same instance
		/// shows the stored values.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			if(m_bltMode== BLT_MODE_NORMAL)
				radioButtonRGBMode.Checked = true;
			else
				radioButtonDirectXMode.Checked = true;
			checkBoxStartRemoteWithPassword.Checked =  m_StartRemoteWithPassword == 1 ? true : false;
			Close();		
		}

		/// <summary>
		/// Retrieve / Change the current used culture setting used for this form
		/// </summary>
		public System.Globalization.CultureInfo CurrentUICulture
		{
			set
			{
				// The names are compared ordinally and case-sensitively; the resources are
				// reloaded only when the name actually changes.
				if (string.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) != 0)
				{
					cultureInfo = value;
					ApplyCurrentUICulture();
				}
			}
			get
			{
				return cultureInfo;
			}
		}

		public int BltMode
		{
			get
			{
				return m_bltMode ;
			}
		}

		public int StartRemoteWithPassword
		{
			get
			{
				return m_StartRemoteWithPassword;
			}
		}

		/// <summary>
		/// Write-only property. Setting it to true while the mode is DirectX (0) switches to normal
		/// (1), checks RGB and saves the mode, then unchecks and disables DirectX. Setting it to
		/// false only re-enables DirectX and does not restore the earlier mode.
		/// </summary>
		public bool Support16Bit
		{
			set
			{
				m_bSupport16Bit = value;
				if (m_bSupport16Bit) 
				{
					if(m_bltMode != BLT_MODE_NORMAL) 
					{
						m_bltMode = BLT_MODE_NORMAL ;
						radioButtonRGBMode.Checked = true;
						SaveBltMode(m_bltMode);
					}
					this.radioButtonDirectXMode.Checked = false;
					this.radioButtonDirectXMode.Enabled = false;
				}
				else
				{
					this.radioButtonDirectXMode.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Apply the resource to the current form
		/// </summary>
		public void ApplyCurrentUICulture()
		{
			// Buttons images
			buttonCancel.NormalImage			= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "cancel1.png", CurrentUICulture);
			// Each button gets four state images: normal, over, pressed and disabled. They come
			// from the same resource base name, localized by CurrentUICulture.
			buttonCancel.OverImage				= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "cancel2.png", CurrentUICulture);
			buttonCancel.PressedImage			= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "cancel3.png", CurrentUICulture);
			buttonCancel.DisabledImage			= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "cancel4.png", CurrentUICulture);

			buttonSave.NormalImage			= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "ok_cancel_size1.png", CurrentUICulture);
			buttonSave.OverImage			= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "ok_cancel_size2.png", CurrentUICulture);
			buttonSave.PressedImage			= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "ok_cancel_size3.png", CurrentUICulture);
			buttonSave.DisabledImage		= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "ok_cancel_size4.png", CurrentUICulture);

			// Label string
			groupBoxDisplayMode.Text	= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "groupBoxDisplayModeText", CurrentUICulture);
			// Sets the form's title bar text.
			Text						= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelRemoteSetupOfflineForm", CurrentUICulture);
			checkBoxStartRemoteWithPassword.Text		= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "checkBoxStartRemoteWithPassword", CurrentUICulture);
		}
		#region Public Delegate Sub Form
		#region OtherDelegate
		/// <summary>
		/// Signature of the remote setup event; RemoteSetupArgs carries the blit mode and the
		/// password flag as passed from buttonSave_Click.
		/// </summary>
		public delegate void RemoteSetupDelegate(Object sender, RemoteSetupArgs e); 
		#endregion
		#endregion
	}
}
