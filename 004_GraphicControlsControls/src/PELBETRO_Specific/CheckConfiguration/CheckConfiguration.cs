using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using Resources;
using GraphicControls.Utils;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.PELBETRO_Specific.CheckConfiguration
{
	/// <summary>
	/// CheckConfiguration class.
	/// </summary>
	public class CheckConfiguration : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentForm, GlobalizationInterface
	{
		#region Locals
		private System.Windows.Forms.RichTextBox richTextBoxResult;
		private GraphicControls.Controls.Buttons.Button buttonClose;
		private System.Windows.Forms.Label labelCheckConfig;

		/// <summary>
		/// Results are ORed together bit by bit. CheckComputerConfiguration sets only CPU_SPEED
		/// through VIDEO_CHIPSET, and IsCheckedConfiguration passes only when the result equals
		/// exactly those four bits (0x0F).
		/// </summary>
		enum CONFIGURATION_FLAGS : long { NONE = 0,
											 CPU_SPEED = 1,
											 PHYSICAL_MEMORY = 2,
											 VIDEO_MEMORY = 4,
											 VIDEO_CHIPSET = 8,
											 OS_NAME = 0x20,
											 CPU_DUAL = 0x40,
											 COUNT = 0x41
		}
			
		private System.ComponentModel.Container components = null;

		//If this process is on server side, then it will be true;
		private bool bServerSide = false;

		// GUI Globalization
		private System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
		private readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
		private readonly string graphicResourceSharedFileName = @"Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
		private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Main_Form.MainForm";

		private string strCPUSpeed = string.Empty;
		private string strRam = string.Empty;
		private string strVideoMemory = string.Empty;
		private string strVideoChipset = string.Empty;
		private string strUpgradeRecommended = string.Empty;
		private string strMeetMinimumHW = string.Empty;
		private string strUpgradeTitle = string.Empty;
		
		#endregion
	
		#region Construction / Destruction
		public CheckConfiguration()
		{

			InitializeComponent();
			// Set after InitializeComponent so it replaces the icon the designer code assigns.
			Icon = ResourceHelper.LoadIcon(Resources.ResourcesInterface.Assembly, MainForm.strAppIconsInResource);
		}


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
		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckConfiguration));
			this.labelCheckConfig = new System.Windows.Forms.Label();
			this.richTextBoxResult = new System.Windows.Forms.RichTextBox();
			this.buttonClose = new GraphicControls.Controls.Buttons.Button();
			this.SuspendLayout();
			// 
			// labelCheckConfig
			// 
			this.labelCheckConfig.Location = new System.Drawing.Point(8, 8);
			this.labelCheckConfig.Name = "labelCheckConfig";
			this.labelCheckConfig.Size = new System.Drawing.Size(384, 32);
			this.labelCheckConfig.TabIndex = 0;
			this.labelCheckConfig.Text = "The system will check the following items required for minimum Prerequisite Configu" +
				"ration";
			// 
			// richTextBoxResult
			// 
			this.richTextBoxResult.Location = new System.Drawing.Point(6, 48);
			this.richTextBoxResult.Name = "richTextBoxResult";
			this.richTextBoxResult.ReadOnly = true;
			this.richTextBoxResult.Size = new System.Drawing.Size(384, 139);
			this.richTextBoxResult.TabIndex = 1;
			this.richTextBoxResult.Text = "";
			// 
			// buttonClose
			// 
			this.buttonClose.AllowToggleWhenEnableFalse = false;
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonClose.DisplayButtonText = "";
			this.buttonClose.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonClose.DragAndDrop = false;
			this.buttonClose.EnableText = false;
			this.buttonClose.ForeColor = System.Drawing.Color.Transparent;
			this.buttonClose.Location = new System.Drawing.Point(157, 210);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.NormalImage")));
			this.buttonClose.Size = new System.Drawing.Size(78, 25);
			this.buttonClose.SizeOfFont = 15;
			this.buttonClose.TabIndex = 57;
			this.buttonClose.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonClose.TransparencyEnabled = false;
			this.buttonClose.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonClose.UseAlphaChannel = false;
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// CheckConfiguration
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(396, 247);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.richTextBoxResult);
			this.Controls.Add(this.labelCheckConfig);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "CheckConfiguration";
			this.Text = "Checking Configuration";
			this.Load += new System.EventHandler(this.CheckConfiguration_Load);
			this.ResumeLayout(false);

		}
		#endregion//Windows Form Designer generated code

		#region Globalization
		[Browsable (false)]
		public System.Globalization.CultureInfo CurrentUICulture
		{
			get
			{
				return		cultureInfo;
			}

			set
			{
				if (string.Compare(cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) == 0 )
					return; // NOP.

				cultureInfo	= value;
				ApplyCurrentUICulture();
			}
		}
		#endregion


		#region Public Property
		/// <declaration>properties</declaration>
		public bool ServerSide
		{
			get 
			{
				return this.bServerSide;
			}
			set
			{
				this.bServerSide = value;
			}
		}
		#endregion

		#region Public Method
		public void ApplyCurrentUICulture()
		{
			buttonClose.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "close_sub1.png", CurrentUICulture);
			buttonClose.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "close_sub2.png", CurrentUICulture);
			buttonClose.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "close_sub3.png", CurrentUICulture);
			buttonClose.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "close_sub4.png", CurrentUICulture);

			this.strCPUSpeed = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strCPUSpeed", CurrentUICulture);
			this.strRam = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strRam", CurrentUICulture);
			this.strVideoMemory = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strVideoMemory", CurrentUICulture);
			this.strVideoChipset = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strVideoChipset", CurrentUICulture);
			this.strUpgradeRecommended = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strUpgradeRecommended", CurrentUICulture);
			this.strMeetMinimumHW = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strMeetMinimumHW", CurrentUICulture);
			this.strUpgradeTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strUpgradeTitle", CurrentUICulture);
		}
		#endregion

		#region Internal Method
		/// <summary>
		/// Display one line of the list item
		/// </summary>
		/// <param name="_showText">
		/// The text which should be shown
		/// </param>
		/// <param name="_caption">
		/// The caption which will be inserted into '{}' in the _showText
		/// </param>
		/// <param name="_componentName">
		/// The caption which will be inserted into '{}' in the _showText
		/// </param>
		/// <param name="_check">
		/// Flags which indicate checking configuration result
		/// </param>
		/// <param name="_arrRed">
		/// Array list which contains the lines where text color is displayed in red
		/// </param>
		/// <param name="_arrBlue">
		/// Array list which contains the lines where text color is displayed in blue
		/// </param>
		private void ShowInfoLine(string _showText, string _caption, string _componentName, bool _check, ArrayList _arrRed, ArrayList _arrBlue)
		{
			// Records a (start, length) pair in the list chosen by the result. Start is the text
			// length before appending, and the trailing "\r\n" is excluded from the length.
			ArrayList arr = _check ? _arrBlue : _arrRed;

			// {0} is the caption, {1} the requirement text, {2} the verdict. The verdict words are
			// fixed English and are not loaded from resources.
			string text = string.Format(_showText, _caption, _componentName, _check ? "Pass" : "Upgrade Recommended");

			arr.Add(richTextBoxResult.Text.Length);
			arr.Add(text.Length);

			richTextBoxResult.Text += text + "\r\n";
		
		}

		/// <summary>
		/// Display the result of Checking Computer Configuration.
		/// </summary>
		/// <param name="_result">
		/// Flags of checking, which indicates if their components satisfy the minimum requirements.
		/// </param>
		private void ShowResult(CONFIGURATION_FLAGS _result)
		{
			// Clear text box
			richTextBoxResult.Clear();

			// Each list holds flat pairs (start, length), which is why the loops below step by
			// two.
			ArrayList arrRed = new ArrayList();
			ArrayList arrBlue = new ArrayList();

			//
			// To keep the requirment simple, this configuration requirment has been simplified to read:
			//
			//	CPU: Intel P4 1.8 GHz and above, or equivalent AMD
			//	Memory: 256 MBs of RAM or higher
			//	Video Memory: 64 MBs of RAM or higher
			//	Video Card: ATI Radeon 9250 or high, Nvdia GeForceFX 5200, or Xpress 200 Chipset, or higher equivalent.

			string strRamRequirement = "256MB of RAM";
			string strCPURequirment = "1.7Ghz";

			if (bServerSide == true)
			{
				strRamRequirement = "256MB of RAM";
				strCPURequirment = "1.7Ghz";
			}

			// Setup CPU speed
			ShowInfoLine("{0} : {1} \t\t\t {2}", strCPUSpeed, strCPURequirment, (_result & CONFIGURATION_FLAGS.CPU_SPEED) !=0 ? true : false, arrRed, arrBlue);
			
			// Setup Memory
			ShowInfoLine("{0} : {1} \t\t {2}", strRam, strRamRequirement, (_result & CONFIGURATION_FLAGS.PHYSICAL_MEMORY) !=0 ? true : false, arrRed, arrBlue);

			// Setup video memory
			ShowInfoLine("{0} : {1} \t {2}", strVideoMemory, "64MB of RAM", (_result & CONFIGURATION_FLAGS.VIDEO_MEMORY) !=0 ? true : false, arrRed, arrBlue);
			
			// Setup Video Card
			ShowInfoLine("{0} : {1} \t {2}", strVideoChipset, "ATI Technologies", (_result & CONFIGURATION_FLAGS.VIDEO_CHIPSET) !=0 ? true : false, arrRed, arrBlue);

			// Does your machine meet the minimum requirement?
			CONFIGURATION_FLAGS required = CONFIGURATION_FLAGS.CPU_SPEED | CONFIGURATION_FLAGS.PHYSICAL_MEMORY | CONFIGURATION_FLAGS.VIDEO_MEMORY | CONFIGURATION_FLAGS.VIDEO_CHIPSET;
			string strEnding = "\r\n" + ((_result & required) == required ? strMeetMinimumHW : strUpgradeRecommended);
			arrRed.Add(richTextBoxResult.Text.Length);
			arrRed.Add(strEnding.Length);

			richTextBoxResult.Text += strEnding;
			
			// Select the text ranges
			for (int i = 0; i < arrRed.Count; i += 2)
			{
				richTextBoxResult.SelectionStart = (int)arrRed[i];
				richTextBoxResult.SelectionLength = (int)arrRed[i + 1];
			}

			for (int i = 0; i < arrBlue.Count; i += 2)
			{
				richTextBoxResult.SelectionStart = (int)arrBlue[i];
				richTextBoxResult.SelectionLength = (int)arrBlue[i + 1];
			}

			// Moves the caret to the end so no range stays selected after the loops.
			richTextBoxResult.SelectionStart = richTextBoxResult.Text.Length;
			richTextBoxResult.SelectionLength = 0;
		}


		/// <summary>
		///		Check the CPU and verify if it is Dual Core.
		/// </summary>
		/// <param name="currentCPUSpeed">
		///		Current CPU speed
		/// </param>
		private bool IsCheckedDualCore(uint currentCPUSpeed)
		{

			string strCPU = GetCPUNameFromReg();
			int iNumCPU = System.Environment.ProcessorCount;

			// Above 2900 MHz passes whatever the core count. Otherwise at least two logical
			// processors are needed, so a single core reporting two logical processors also
			// qualifies, together with one of the name markers.
			if(currentCPUSpeed > 2900)
			{
				return true;
			}
			else if(iNumCPU >= 2 && (strCPU.Contains("Core") || strCPU.Contains("CORE") || strCPU.Contains("Duo") || strCPU.Contains(" D ")))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		///		Function to Check the Computer Configuration.
		/// </summary>
		/// <returns>
		///		Value of bitfield composed of flags which indicates the hardware of computer satisfy the
		///		minimum requirement or not. To check if hardware satisfies the minimum requirement,
		///		use AND operator with corresponding flags.
		/// </returns>
		private CONFIGURATION_FLAGS CheckComputerConfiguration()
		{
			ManagementObjectSearcher mgSearcher;
			CONFIGURATION_FLAGS flags = CONFIGURATION_FLAGS.NONE;
			// Check CPU
			// Recommend CPU type - Intel P4 1.8 GHz and above or equivalent AMD
			// Can be karied as Server or Client
 			uint current_cpu_speed = 0;
			current_cpu_speed = GetCPUSpeedFromReg();

			// CPU spec greater than 1.6GHz
			if (current_cpu_speed > 1600)
			{
				flags |= CONFIGURATION_FLAGS.CPU_SPEED;
			}

			bool bCheckedDualCore = IsCheckedDualCore (current_cpu_speed);			
			// On the client a qualifying dual-core CPU sets CPU_SPEED even below 1600 MHz. On the
			// server only the clock speed counts.
			if(bServerSide == false)
			{
				if(bCheckedDualCore == true)
				{
					flags |= CONFIGURATION_FLAGS.CPU_SPEED;
				}
			}

			// Check memory configuration
			// Recommended system memory - 256 MB or high
			// Can be karied as Server or Client
			try
			{
				mgSearcher = new ManagementObjectSearcher ("SELECT TotalPhysicalMemory FROM Win32_ComputerSystem");
				// Any returned row that passes sets the flag. A WMI failure only writes to Debug,
				// and the flag stays clear.
				foreach (ManagementObject manObj in mgSearcher.Get ())
				{
					PropertyDataCollection searchProperties = manObj.Properties;
					PropertyData pd = searchProperties["TotalPhysicalMemory"];
					ulong uliMemory = (ulong)(pd.Value);

					if(bServerSide == true)
					{
						// The limit is decimal bytes, below 256 MiB: 268,435,456 bytes passes,
						// 250,000,000 fails.
						if (uliMemory > 256000000)
						{
							flags |= CONFIGURATION_FLAGS.PHYSICAL_MEMORY;
						}
					}
					else
					{
						if (uliMemory > 256000000)
						{
							flags |= CONFIGURATION_FLAGS.PHYSICAL_MEMORY;
						}
					}
				}
			}
			catch (Exception e)
			{
				Debug.WriteLine(e.Message);
			}

			// Video memory - 64 MB on-board memory or higher
			try
			{
				mgSearcher = new ManagementObjectSearcher ("SELECT AdapterRAM FROM Win32_VideoController");
				foreach (ManagementObject manObj in mgSearcher.Get ())
				{
					PropertyDataCollection searchProperties = manObj.Properties;
					PropertyData pd = searchProperties["AdapterRAM"];
					// AdapterRAM is a WMI uint32. A null value makes the unboxing throw, which
					// ends the loop and leaves the remaining adapters unchecked.
					uint uiVideoMemory = (uint)pd.Value;

					// 64 MiB is 67,108,864 bytes, which passes. Any single adapter over the limit
					// is enough.
					if(uiVideoMemory > 64000000) // 64MB
					{
						flags |= CONFIGURATION_FLAGS.VIDEO_MEMORY;
					}
				}
			}
			catch (Exception e)
			{
				Debug.WriteLine(e.Message);
			}

			// Video chipset
			try
			{
				mgSearcher = new ManagementObjectSearcher ("SELECT AdapterCompatibility FROM Win32_VideoController");
				foreach (ManagementObject manObj in mgSearcher.Get ())
				{
					PropertyDataCollection searchProperties = manObj.Properties;
					PropertyData pd = searchProperties["AdapterCompatibility"];
					// A null AdapterCompatibility throws here and skips the remaining adapters.
					// The IndexOf match below is case-sensitive.
					string VideoCard = (pd.Value).ToString();

					// VideoCard is just only ATI Radeon now
					if(VideoCard.IndexOf("ATI Technologies") >= 0)
					{
						flags |= CONFIGURATION_FLAGS.VIDEO_CHIPSET;
					}
				}
			}
			catch (Exception e)
			{
				Debug.WriteLine(e.Message);
			}

			return flags;
		}

		/// <summary>
		/// Read Configuration value 'IsCheckedConfig'
		/// If not exist, create
		/// </summary>
		/// <returns>
		/// The value of 'IsCheckedConfig'
		///	true mean client side checked the hardware status and return the result,
		///	false mean client side haven't checked hardware.
		/// </returns>
		public bool ReadRegIsCheckedConfig()
		{
			if(bServerSide == true)
			{
				string subkey = @"SOFTWARE\PELBETRO\I3Pro\Settings";
				RegistryKey HKLM = Registry.LocalMachine; 
				RegistryKey rk = (RegistryKey)HKLM.OpenSubKey(subkey, true);
				if (rk == null)
				{
					HKLM.Close();
					return false;
				}
	        
				bool isChecked = false;
				try
				{
					isChecked = Convert.ToBoolean(rk.GetValue("IsCheckedConfig"));
				}
				catch
				{
				}
				finally
				{
					HKLM.Close();
				}

				return isChecked;
			}
			else
			{
				// Client side treats an empty or unparsable entry as false.
				string strChecked=CSEnvironment.ConfigFile.GetConfigValue("IsCheckedConfig");
				if(strChecked==string.Empty)
					strChecked="False";
				bool isChecked = false;
				try
				{
					isChecked = Convert.ToBoolean(strChecked);
				}
				catch
				{
					isChecked=false;
				}
				return isChecked;
			}
		}

		/// <summary>
		/// Record the result of checking, whether if computer satisfies the minimum requirements.
		/// </summary>
		/// <param name="_isChecked">true - checked and pass, false - could not check and not pass.</param>
		private void WriteRegIsCheckedConfig(bool _isChecked)
		{
			if(bServerSide == true)
			{
				string subkey = @"SOFTWARE\PELBETRO\I3Pro\Settings";
				RegistryKey HKLM = Registry.LocalMachine; 
				RegistryKey rk = (RegistryKey)HKLM.OpenSubKey(subkey, true);
				if (rk == null)
				{
					HKLM.Close();
					return;
				}
                
				// A bool passed to SetValue is stored as its string form ("True"/"False"), which
				// Convert.ToBoolean reads back in ReadRegIsCheckedConfig.
				rk.SetValue("IsCheckedConfig", _isChecked);
	        
				HKLM.Close();
			}
			else
			{
				CSEnvironment.ConfigFile.SetConfigValue("IsCheckedConfig",_isChecked.ToString());
			}
		}

		/// <summary>
		/// Check if computer configuration is satisfied according to minimum configuration requirements.
		/// </summary>
		/// <returns>true - configuration pass, false - failure</returns>
		public bool IsCheckedConfiguration()
		{
			// for the setup program
			if (ReadRegIsCheckedConfig() == true)
			{
				return true;
			}

			CONFIGURATION_FLAGS result = CheckComputerConfiguration();

			CONFIGURATION_FLAGS mask = CONFIGURATION_FLAGS.CPU_SPEED | 
									   CONFIGURATION_FLAGS.PHYSICAL_MEMORY | 
						 			   CONFIGURATION_FLAGS.VIDEO_MEMORY | 
									   CONFIGURATION_FLAGS.VIDEO_CHIPSET;
			bool checked_passed = result == mask ? true : false;
			// The flag is written as true whether or not the check passed, so only the first call
			// can return false.
			WriteRegIsCheckedConfig(true);
			return checked_passed;
		}
		#endregion //Public Methods

		#region Event Handlers
		/// <summary>
		/// Runs the WMI queries on the UI thread every time the form loads. This path shows results
		/// but never writes the flag.
		/// </summary>
		private void CheckConfiguration_Load(object sender, System.EventArgs e)
		{
			CONFIGURATION_FLAGS result = CheckComputerConfiguration();

			ShowResult (result);
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion //Event Handlers

		#region Local Methods
		/// <summary>
		/// Returns 0 for null, non-numeric or overflowing input instead of throwing.
		/// </summary>
		private int ConvertToInt(string str)
		{
			int digit = 0;
			try
			{
				digit = Convert.ToInt32(str);
			}
			catch(Exception)
			{
				digit = 0;
			}
			return digit;
		}

		/// <summary>
		/// Returns 1, 0 or -1. Parts are compared as numbers, so "1.10" &gt; "1.9". Non-numeric
		/// parts count as 0, and missing trailing parts count as 0, so "1.2" equals "1.2.0".
		/// </summary>
		private int Compareversion(string ver1, string ver2)
		{
			int pf = 0;     // 0 means equl, 1 means larger, -1 means smaller
			string[] verarr1 = ver1.Split(new Char[] { '.' });
			string[] verarr2 = ver2.Split(new Char[] { '.' });
			int digit1 = 0;
			int digit2 = 0;
			int i = 0;
			for(i = 0; i < verarr1.Length; i++)
			{
				digit1 = ConvertToInt(verarr1[i]);
				if(i >= verarr2.Length)
				{
					if(digit1 > 0)
					{
						pf = 1;
						break;
					}
					continue;
				}
				digit2 = ConvertToInt(verarr2[i]);
				if(digit1 > digit2)
				{
					pf = 1;
					break;
				}
				else if(digit1 < digit2)
				{
					pf = -1;
					break;
				}
			}
			if(pf == 0)
			{
				// Reached only when ver1 ran out with all parts equal. Any nonzero extra part in
				// ver2 makes it larger.
				for(; i < verarr2.Length; i++)
				{
					digit2 = ConvertToInt(verarr2[i]);
					if(digit2 > 0)
					{
						pf = -1;
						break;
					}
				}
			}
			return pf;
		}

		/// <summary>
		/// Reads the "~MHz" value of processor 0 only. Returns 0 when the key or value is missing
		/// or cannot be converted.
		/// </summary>
		private uint GetCPUSpeedFromReg()
		{
			string subkey = @"HARDWARE\DESCRIPTION\System\CentralProcessor\0";
			RegistryKey HKLM = Registry.LocalMachine; 
			RegistryKey rk = (RegistryKey)HKLM.OpenSubKey(subkey, false);
			if (rk == null)
			{
				HKLM.Close();
				return 0;
			}

			uint cpu_Speed = 0;
	        
			try
			{
				cpu_Speed = Convert.ToUInt32(rk.GetValue("~MHz"));
			}
			catch
			{
			}
			finally
			{
				HKLM.Close();
			}

			return cpu_Speed;
		}

		/// <summary>
		/// Returns null when the key is missing, and an empty string when the value is missing
		/// (Convert.ToString(null)).
		/// </summary>
		private string GetCPUNameFromReg()
		{
			string subkey = @"HARDWARE\DESCRIPTION\System\CentralProcessor\0";
			RegistryKey HKLM = Registry.LocalMachine; 
			RegistryKey rk = (RegistryKey)HKLM.OpenSubKey(subkey, false);
			if (rk == null)
			{
				HKLM.Close();
				return null;
			}

			string cpu_Name = null;
	        
			try
			{
				cpu_Name = Convert.ToString(rk.GetValue("ProcessorNameString"));
			}
			catch
			{
			}
			finally
			{
				HKLM.Close();
			}

			return cpu_Name;
		}
		#endregion //Local Methods
	}
}
