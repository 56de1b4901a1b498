/*
 * Shows a recorder's network and emergency call-out settings as plain controls and exposes each
 * value as a property that the main window reads back. LoadSettings fills those properties from
 * the wrapper's communication and emergency structures. It turns their byte-array strings into
 * text and their bit masks into checked list entries, then keeps the structure as the baseline and
 * clears HasChanged. Masks go through GetMask and SetMask, which map list entry i to bit i. The
 * motion list must therefore already hold as many entries as the recorder has channels, set by
 * SetSupportedChannels, before a motion mask is loaded.
 */
#region using

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.Communication_Setup
{
	#region Enums

	/// <summary>
	/// What a communication setup request carries: the settings, the names of a list, or the
	/// items to enable.
	/// </summary>
	internal enum COMMUNICATION_SETUP_ACTION : int {
		/// <summary>
		/// NONE is 0 and the following members take 1, 2 and 3 in order.
		/// </summary>
		NONE = 0,
		SET_SETTINGS,
		SET_LIST_ITEMS,
		ENABLE_ITEMS,
	}

	#endregion

	/// <summary>
	/// Setup page. The recorder's settings (the CPPWrapper settings object) are shown with
	/// LoadSettings; the main window reads the controls back for Save.
	/// </summary>
	public class CommunicationSetup : SetupPage
	{
		#region Events

		public delegate void SubWindowCreatedDelegate(object sender, string strTitle);

		/// <summary>
		/// Raised when the page opens a dialog, so the main window can manage it.
		/// </summary>
		public event SubWindowCreatedDelegate OnSubWindowCreated;

		#endregion

		#region Controls

		private System.Windows.Forms.NumericUpDown numericNetworkType;
		private System.Windows.Forms.NumericUpDown numericBandwidth;
		private System.Windows.Forms.NumericUpDown numericControlPort;
		private System.Windows.Forms.NumericUpDown numericTextOverlayPort;
		private System.Windows.Forms.NumericUpDown numericLiveSearchPort;
		private System.Windows.Forms.NumericUpDown numericPacDbPort;
		private System.Windows.Forms.NumericUpDown[] numericBackupPort;
		private System.Windows.Forms.NumericUpDown numericEMSPort;
		private System.Windows.Forms.TextBox textBoxEMSIP;
		private System.Windows.Forms.TextBox textBoxDVRPublicIP;
		private System.Windows.Forms.CheckBox checkBoxEMSConnected;

		private System.Windows.Forms.CheckBox checkBoxByPhone;
		private System.Windows.Forms.CheckBox checkBoxByIP;
		private System.Windows.Forms.CheckBox checkBoxByEMail;
		private System.Windows.Forms.NumericUpDown numericCallOutFrequency;
		private System.Windows.Forms.NumericUpDown numericTransferTime;
		private System.Windows.Forms.CheckedListBox checkedListBoxMotion;
		private System.Windows.Forms.CheckedListBox checkedListBoxSensor;
		private System.Windows.Forms.TextBox[] textBoxPhone;
		private System.Windows.Forms.TextBox[] textBoxIPAddress;
		private System.Windows.Forms.TextBox textBoxSMTP;
		private System.Windows.Forms.TextBox textBoxSourceAddress;
		private System.Windows.Forms.TextBox textBoxSubject;
		private System.Windows.Forms.ListBox listBoxRecipients;

		/// <summary>
		/// Set when the page edits a remote recorder.
		/// </summary>
		public bool isRemote = false;

		/// <summary>
		/// Number of sensors listed for the emergency call-out.
		/// </summary>
		private const int NUMBER_OF_SENSORS = 32;

		#endregion

		#region Start/End

		/// <summary>
		/// Starts with 16 motion entries and 32 sensor entries labelled from "1".
		/// SetSupportedChannels can later resize the motion list, but the sensor count stays at
		/// NUMBER_OF_SENSORS, within the 64 bits a mask holds.
		/// </summary>
		public CommunicationSetup()
		{
			InitializeComponent();
			SetSupportedChannels(16);
			for (int i = 0; i < NUMBER_OF_SENSORS; i++)
				this.checkedListBoxSensor.Items.Add((i + 1).ToString());
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		/// <summary>
		/// Builds two columns whose controls sit 160 pixels right of x = 8 and x = 420, each
		/// stacked 26 pixels apart by the ref counter. The left column reaches y = 346 after
		/// thirteen controls, just above the lists at 360. The right column restarts at 8 and
		/// reaches 320 after twelve, where the recipients list is placed at x = 420 itself.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			int y = 8;
			this.numericNetworkType		= AddNumeric("numericNetworkType", -1, 16, 8, ref y);
			this.numericBandwidth		= AddNumeric("numericBandwidth", -1, 64, 8, ref y);
			this.numericControlPort		= AddNumeric("numericControlPort", -1, 65535, 8, ref y);
			this.numericTextOverlayPort	= AddNumeric("numericTextOverlayPort", -1, 65535, 8, ref y);
			this.numericLiveSearchPort	= AddNumeric("numericLiveSearchPort", -1, 65535, 8, ref y);
			this.numericPacDbPort		= AddNumeric("numericPacDbPort", -1, 65535, 8, ref y);
			this.numericBackupPort		= new System.Windows.Forms.NumericUpDown[3];
			for (int i = 0; i < this.numericBackupPort.Length; i++)
				this.numericBackupPort[i] = AddNumeric("numericBackupPort" + i, -1, 65535, 8, ref y);
			this.numericEMSPort			= AddNumeric("numericEMSPort", -1, 65535, 8, ref y);
			this.textBoxEMSIP			= AddTextBox("textBoxEMSIP", 8, ref y);
			this.textBoxDVRPublicIP		= AddTextBox("textBoxDVRPublicIP", 8, ref y);
			this.checkBoxEMSConnected	= AddCheckBox("checkBoxEMSConnected", 8, ref y);

			y = 8;
			this.checkBoxByPhone			= AddCheckBox("checkBoxByPhone", 420, ref y);
			this.checkBoxByIP				= AddCheckBox("checkBoxByIP", 420, ref y);
			this.checkBoxByEMail			= AddCheckBox("checkBoxByEMail", 420, ref y);
			this.numericCallOutFrequency	= AddNumeric("numericCallOutFrequency", 0, 100, 420, ref y);
			this.numericTransferTime		= AddNumeric("numericTransferTime", 0, 3600, 420, ref y);
			this.textBoxPhone				= new System.Windows.Forms.TextBox[] { AddTextBox("textBoxPhone1", 420, ref y), AddTextBox("textBoxPhone2", 420, ref y) };
			this.textBoxIPAddress			= new System.Windows.Forms.TextBox[] { AddTextBox("textBoxIPAddress1", 420, ref y), AddTextBox("textBoxIPAddress2", 420, ref y) };
			this.textBoxSMTP				= AddTextBox("textBoxSMTP", 420, ref y);
			this.textBoxSourceAddress		= AddTextBox("textBoxSourceAddress", 420, ref y);
			this.textBoxSubject				= AddTextBox("textBoxSubject", 420, ref y);

			this.listBoxRecipients = new System.Windows.Forms.ListBox();
			this.listBoxRecipients.Name = "listBoxRecipients";
			this.listBoxRecipients.Location = new Point(420, y);
			this.listBoxRecipients.Size = new Size(200, 60);
			this.Controls.Add(this.listBoxRecipients);

			this.checkedListBoxMotion = new System.Windows.Forms.CheckedListBox();
			this.checkedListBoxMotion.Name = "checkedListBoxMotion";
			this.checkedListBoxMotion.Location = new Point(8, 360);
			this.checkedListBoxMotion.Size = new Size(200, 180);
			this.checkedListBoxMotion.CheckOnClick = true;
			this.Controls.Add(this.checkedListBoxMotion);

			this.checkedListBoxSensor = new System.Windows.Forms.CheckedListBox();
			this.checkedListBoxSensor.Name = "checkedListBoxSensor";
			this.checkedListBoxSensor.Location = new Point(216, 360);
			this.checkedListBoxSensor.Size = new Size(200, 180);
			this.checkedListBoxSensor.CheckOnClick = true;
			this.Controls.Add(this.checkedListBoxSensor);

			this.Name = "communicationSetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The min and max passed here become hard limits: assigning a Value outside them through
		/// the properties below throws ArgumentOutOfRangeException, so a loaded port of 70000 stops
		/// LoadSettings.
		/// </summary>
		private System.Windows.Forms.NumericUpDown AddNumeric(string _name, int _min, int _max, int _x, ref int _y)
		{
			System.Windows.Forms.NumericUpDown numeric = new System.Windows.Forms.NumericUpDown();
			numeric.Name = _name;
			numeric.Minimum = _min;
			numeric.Maximum = _max;
			numeric.Location = new Point(_x + 160, _y);
			numeric.Size = new Size(120, 20);
			this.Controls.Add(numeric);
			_y += 26;
			return numeric;
		}

		private System.Windows.Forms.TextBox AddTextBox(string _name, int _x, ref int _y)
		{
			System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
			textBox.Name = _name;
			textBox.Location = new Point(_x + 160, _y);
			textBox.Size = new Size(200, 20);
			this.Controls.Add(textBox);
			_y += 26;
			return textBox;
		}

		private System.Windows.Forms.CheckBox AddCheckBox(string _name, int _x, ref int _y)
		{
			System.Windows.Forms.CheckBox checkBox = new System.Windows.Forms.CheckBox();
			checkBox.Name = _name;
			checkBox.Location = new Point(_x + 160, _y);
			checkBox.Size = new Size(200, 20);
			this.Controls.Add(checkBox);
			_y += 26;
			return checkBox;
		}

		#endregion

		#region Communication settings

		/// <summary>
		/// These setters pass values straight to the controls with no clamping, so each value must
		/// lie in the range given to its control in InitializeComponent.
		/// </summary>
		public int NetworkTypeIndex		{ get { return (int)this.numericNetworkType.Value; }		set { this.numericNetworkType.Value = value; } }
		public int BandwidthIndex		{ get { return (int)this.numericBandwidth.Value; }			set { this.numericBandwidth.Value = value; } }
		public int MainControlPort		{ get { return (int)this.numericControlPort.Value; }		set { this.numericControlPort.Value = value; } }
		public int TextOverlayPort		{ get { return (int)this.numericTextOverlayPort.Value; }	set { this.numericTextOverlayPort.Value = value; } }
		public int LiveSearchPort		{ get { return (int)this.numericLiveSearchPort.Value; }		set { this.numericLiveSearchPort.Value = value; } }
		public int PacDbPort			{ get { return (int)this.numericPacDbPort.Value; }			set { this.numericPacDbPort.Value = value; } }
		public int EMSPort				{ get { return (int)this.numericEMSPort.Value; }			set { this.numericEMSPort.Value = value; } }
		public string EMSIP				{ get { return this.textBoxEMSIP.Text; }					set { this.textBoxEMSIP.Text = value; } }
		public string DVRPublicIP		{ get { return this.textBoxDVRPublicIP.Text; }				set { this.textBoxDVRPublicIP.Text = value; } }
		public bool EMSConnected		{ get { return this.checkBoxEMSConnected.Checked; }			set { this.checkBoxEMSConnected.Checked = value; } }

		public int[] BackupPort
		{
			get
			{
				// Builds a new array on every read, one element per backup port box.
				int[] ports = new int[this.numericBackupPort.Length];
				for (int i = 0; i < ports.Length; i++)
					ports[i] = (int)this.numericBackupPort[i].Value;
				return ports;
			}
			set
			{
				// Copies only as many entries as both sides have: a two-element array sets the
				// first two boxes and leaves the third as it was, and extra elements are ignored.
				for (int i = 0; i < this.numericBackupPort.Length && i < value.Length; i++)
					this.numericBackupPort[i].Value = value[i];
			}
		}

		/// <summary>
		/// Once connected to a recorder the ports can no longer be changed from this page.
		/// </summary>
		public void DisableChangingPort()
		{
			// Locks only the control, text-overlay, live-search, PacDb and backup ports; network
			// type, bandwidth and the EMS port stay editable, and nothing here enables the locked
			// boxes again.
			this.numericControlPort.Enabled = false;
			this.numericTextOverlayPort.Enabled = false;
			this.numericLiveSearchPort.Enabled = false;
			this.numericPacDbPort.Enabled = false;
			for (int i = 0; i < this.numericBackupPort.Length; i++)
				this.numericBackupPort[i].Enabled = false;
		}

		#endregion

		#region Emergency settings

		/// <summary>
		/// One bit per way of calling out (EmergencySettings.CALL_OUT_TYPE_MASK).
		/// </summary>
		public int CallOutTypeMask
		{
			get
			{
				// Builds the mask from the three boxes; with phone and e-mail checked the result
				// is BY_PHONE | BY_EMAIL.
				int mask = 0;
				if (this.checkBoxByPhone.Checked) mask |= (int)EmergencySettings.CALL_OUT_TYPE_MASK.BY_PHONE;
				if (this.checkBoxByIP.Checked) mask |= (int)EmergencySettings.CALL_OUT_TYPE_MASK.BY_IP;
				if (this.checkBoxByEMail.Checked) mask |= (int)EmergencySettings.CALL_OUT_TYPE_MASK.BY_EMAIL;
				return mask;
			}
			set
			{
				// Each box follows its own bit; any other bits in value are dropped, so reading
				// the property back returns only these three.
				this.checkBoxByPhone.Checked = (value & (int)EmergencySettings.CALL_OUT_TYPE_MASK.BY_PHONE) != 0;
				this.checkBoxByIP.Checked = (value & (int)EmergencySettings.CALL_OUT_TYPE_MASK.BY_IP) != 0;
				this.checkBoxByEMail.Checked = (value & (int)EmergencySettings.CALL_OUT_TYPE_MASK.BY_EMAIL) != 0;
			}
		}

		public int CallOutFrequency		{ get { return (int)this.numericCallOutFrequency.Value; }	set { this.numericCallOutFrequency.Value = value; } }
		public int TransferTime			{ get { return (int)this.numericTransferTime.Value; }		set { this.numericTransferTime.Value = value; } }
		public string EMailSMTP			{ get { return this.textBoxSMTP.Text; }						set { this.textBoxSMTP.Text = value; } }
		public string EMailSourceAddress	{ get { return this.textBoxSourceAddress.Text; }		set { this.textBoxSourceAddress.Text = value; } }
		public string EMailSubject		{ get { return this.textBoxSubject.Text; }					set { this.textBoxSubject.Text = value; } }

		/// <summary>
		/// Bit n stands for channel n.
		/// </summary>
		public long MotionMask
		{
			get { return GetMask(this.checkedListBoxMotion); }
			set { SetMask(this.checkedListBoxMotion, value); }
		}

		/// <summary>
		/// Bit n stands for sensor n.
		/// </summary>
		public long SensorMask
		{
			get { return GetMask(this.checkedListBoxSensor); }
			set { SetMask(this.checkedListBoxSensor, value); }
		}

		public string[] EmergencyPhone
		{
			get { return new string[] { this.textBoxPhone[0].Text, this.textBoxPhone[1].Text }; }
			// Needs an array of at least two strings; only the first two are used, and a shorter
			// array throws IndexOutOfRangeException.
			set { this.textBoxPhone[0].Text = value[0]; this.textBoxPhone[1].Text = value[1]; }
		}

		public string[] EmergencyIPAddress
		{
			get { return new string[] { this.textBoxIPAddress[0].Text, this.textBoxIPAddress[1].Text }; }
			set { this.textBoxIPAddress[0].Text = value[0]; this.textBoxIPAddress[1].Text = value[1]; }
		}

		public string[] EMailRecipients
		{
			get
			{
				// Copies the list items into a new array; they are the strings placed there by the
				// setter.
				string[] recipients = new string[this.listBoxRecipients.Items.Count];
				this.listBoxRecipients.Items.CopyTo(recipients, 0);
				return recipients;
			}
			set
			{
				// Replaces the whole list rather than merging into it.
				this.listBoxRecipients.Items.Clear();
				this.listBoxRecipients.Items.AddRange(value);
			}
		}

		/// <summary>
		/// Lists one motion entry per channel the recorder supports; checked channels stay checked.
		/// </summary>
		public void SetSupportedChannels(int _numberOfChannels)
		{
			// Reads the current checks first so they survive the rebuild by position: going from
			// 16 to 8 channels keeps bits 0..7 and drops the rest, and growing adds unchecked
			// entries.
			long mask = GetMask(this.checkedListBoxMotion);
			this.checkedListBoxMotion.Items.Clear();
			for (int i = 0; i < _numberOfChannels; i++)
				this.checkedListBoxMotion.Items.Add((i + 1).ToString());
			SetMask(this.checkedListBoxMotion, mask);
		}

		private static long GetMask(System.Windows.Forms.CheckedListBox _list)
		{
			long mask = 0;
			// Entry i sets bit i, so with entries "1" and "3" checked the mask is 1 | 4 = 5;
			// entries past the 64th are not counted, since a long has no more bits.
			for (int i = 0; i < _list.Items.Count && i < 64; i++)
			{
				if (_list.GetItemChecked(i))
					mask |= 1L << i;
			}
			return mask;
		}

		private static void SetMask(System.Windows.Forms.CheckedListBox _list, long _mask)
		{
			// Bits for entries the list does not have are dropped: with 16 motion entries, bit 20
			// of a loaded mask is lost and reading MotionMask back no longer has it.
			for (int i = 0; i < _list.Items.Count && i < 64; i++)
				_list.SetItemChecked(i, (_mask & (1L << i)) != 0);
		}

		#endregion

		#region Load

		/// <summary>
		/// Shows the recorder's communication and emergency settings and keeps them as the
		/// baseline Save compares against.
		/// </summary>
		public void LoadSettings(CSCommunicationSetup _settings)
		{
			// Each property setter below throws if its value is outside its control's range; the
			// baseline and HasChanged at the end are then left as they were, while the controls
			// already set keep their new values.
			CSCommunicationSetting com = _settings.comSetting;
			this.NetworkTypeIndex	= com.networkType;
			this.BandwidthIndex		= com.bandwidthIndex;
			this.MainControlPort	= com.controlPort;
			this.TextOverlayPort	= com.textOverlayPort;
			this.LiveSearchPort		= com.livesearchPort;
			this.PacDbPort			= com.pacdbPort;
			this.BackupPort			= com.backupPort;
			this.EMSPort			= com.emsPort;
			this.EMSIP				= StringUtils.CopySbyteArrayToString(com.emsIP);
			this.DVRPublicIP		= StringUtils.CopySbyteArrayToString(com.dvrPublicIP);
			this.EMSConnected		= com.emsIsConnected;

			CSEmergencySetting emg = _settings.emgSetting;
			// The masks are cast to the property types; the motion mask is applied to however many
			// motion entries SetSupportedChannels last created.
			this.CallOutTypeMask	= (int)emg.calloutTypeMask;
			this.CallOutFrequency	= emg.calloutFrequency;
			this.MotionMask			= (long)emg.motionMask;
			this.SensorMask			= emg.sensorMask;
			this.TransferTime		= emg.transferTime;
			// Each string field is converted from the wrapper's sbyte array with
			// StringUtils.CopySbyteArrayToString.
			this.EmergencyPhone		= new string[] { StringUtils.CopySbyteArrayToString(emg.phoneNumber1), StringUtils.CopySbyteArrayToString(emg.phoneNumber2) };
			this.EmergencyIPAddress	= new string[] { StringUtils.CopySbyteArrayToString(emg.ipAddress1), StringUtils.CopySbyteArrayToString(emg.ipAddress2) };
			this.EMailSMTP			= StringUtils.CopySbyteArrayToString(emg.eeService.serverSMTP);
			this.EMailSourceAddress	= StringUtils.CopySbyteArrayToString(emg.eeService.sourceEmail);
			this.EMailSubject		= StringUtils.CopySbyteArrayToString(emg.eeService.subject);
			// One recipient per element of recipientList, in order; an empty list clears the box.
			string[] recipients = new string[emg.eeService.recipientList.Length];
			for (int i = 0; i < recipients.Length; i++)
				recipients[i] = StringUtils.CopySbyteArrayToString(emg.eeService.recipientList[i].text);
			this.EMailRecipients	= recipients;

			// Set only after every control has been filled, and HasChanged is reset next so that
			// the control changes made above do not count as user edits.
			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		#endregion
	}
}
