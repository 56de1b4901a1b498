/*
 * Edits the recorder's e-mail settings: recipient, sender, mail server and login, periodic status
 * mail and which sensors trigger mail. The controls are created in code and stacked in one column,
 * with the sensor checklist to their right. Each setting is a property that reads or writes its
 * control directly, so the controls are the only place the values are held. LoadSettings copies a
 * CSEmailInfo into the controls and records it as the baseline. MaxSenConSupport sets the length
 * of the sensor list, and RequestFillEmailSensorInput narrows the ticks to the sensors the
 * hardware page has enabled.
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

namespace GraphicControls.Controls.PELBETRO_Specific.EMail_Setup
{
	/// <summary>
	/// Setup page. The recorder's settings (the CPPWrapper settings object) are shown with
	/// LoadSettings; the main window reads the controls back for Save.
	/// </summary>
	public class EMailSetup : SetupPage
	{
		#region Nested types

		/// <summary>
		/// The "send to" part of the e-mail settings, handed to the backup forms so they can
		/// offer e-mail as a destination.
		/// </summary>
		public class SendValueParams
		{
			public bool		enableEmail;
			/// <summary>
			/// String fields start empty rather than null; the numeric fields start at zero and
			/// enableEmail at false.
			/// </summary>
			public string	sendTo_EmailAddress = string.Empty;
			public int		sendTo_EmailTransDelay;
			public int		sendTo_Threshold;
			public string	sendFrom_Name = string.Empty;
			public string	sendFrom_Email = string.Empty;

			public SendValueParams()
			{
			}

			/// <summary>
			/// Copies every field of _other. Strings are immutable, so sharing their references is
			/// enough. A null _other throws NullReferenceException before any field is set.
			/// </summary>
			public SendValueParams(SendValueParams _other)
				: this(_other.enableEmail, _other.sendTo_EmailAddress, _other.sendTo_EmailTransDelay,
					   _other.sendTo_Threshold, _other.sendFrom_Name, _other.sendFrom_Email)
			{
			}

			/// <summary>
			/// Stores the arguments exactly as given, null strings included; only the parameterless
			/// constructor guarantees non-null strings.
			/// </summary>
			public SendValueParams(bool _enableEmail, string _sendTo_EmailAddress, int _sendTo_EmailTransDelay,
								   int _sendTo_Threshold, string _sendFrom_Name, string _sendFrom_Email)
			{
				enableEmail				= _enableEmail;
				sendTo_EmailAddress		= _sendTo_EmailAddress;
				sendTo_EmailTransDelay	= _sendTo_EmailTransDelay;
				sendTo_Threshold		= _sendTo_Threshold;
				sendFrom_Name			= _sendFrom_Name;
				sendFrom_Email			= _sendFrom_Email;
			}
		}

		#endregion

		#region Controls

		private System.Windows.Forms.CheckBox checkBoxEnableEmail;
		private System.Windows.Forms.TextBox textBoxSendTo;
		private System.Windows.Forms.NumericUpDown numericTransDelay;
		private System.Windows.Forms.NumericUpDown numericThreshold;
		private System.Windows.Forms.TextBox textBoxFromName;
		private System.Windows.Forms.TextBox textBoxFromEmail;
		private System.Windows.Forms.TextBox textBoxIP;
		private System.Windows.Forms.NumericUpDown numericPort;
		private System.Windows.Forms.ComboBox comboBoxLoginMethod;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.CheckBox checkBoxServerStatus;
		private System.Windows.Forms.NumericUpDown numericChannelImage;
		private System.Windows.Forms.NumericUpDown numericSendEvery;
		private System.Windows.Forms.TextBox textBoxTitle;
		private System.Windows.Forms.CheckBox checkBoxVideoLoss;
		private System.Windows.Forms.CheckBox checkBoxAllSensors;
		private System.Windows.Forms.CheckedListBox checkedListBoxSensors;

		/// <summary>
		/// Sensors the hardware page has enabled; only these can trigger an e-mail.
		/// </summary>
		private ArrayList vctEnabledSensor = new ArrayList();

		#endregion

		#region Start/End

		public EMailSetup()
		{
			// Must run first, because MaxSenConSupport and every property setter below work on the
			// controls it creates.
			InitializeComponent();
			// The list is still empty at this point, so this builds sixteen unticked entries
			// labelled "1" to "16".
			this.MaxSenConSupport = 16;
			// Created only after every control has been added, since it is handed the page and the
			// hook call that follows works on the controls already present.
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		/// <summary>
		/// Lays the controls out top to bottom at x = 160, each row 26 px below the last. The
		/// enable box sits at y = 8, the send-to box at 34 and the delay at 60, so the login combo,
		/// ninth in line, lands at 8 + 8 × 26 = 216. The sensor list is placed by hand at the top
		/// right and takes no part in the column.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			int y = 8;
			this.checkBoxEnableEmail	= AddCheckBox("checkBoxEnableEmail", ref y);
			this.textBoxSendTo			= AddTextBox("textBoxSendTo", ref y);
			this.numericTransDelay		= AddNumeric("numericTransDelay", 0, 3600, ref y);
			this.numericThreshold		= AddNumeric("numericThreshold", 0, 100000, ref y);
			this.textBoxFromName		= AddTextBox("textBoxFromName", ref y);
			this.textBoxFromEmail		= AddTextBox("textBoxFromEmail", ref y);
			this.textBoxIP				= AddTextBox("textBoxIP", ref y);
			this.numericPort			= AddNumeric("numericPort", 0, 65535, ref y);

			this.comboBoxLoginMethod = new System.Windows.Forms.ComboBox();
			this.comboBoxLoginMethod.Name = "comboBoxLoginMethod";
			this.comboBoxLoginMethod.Location = new Point(160, y);
			this.comboBoxLoginMethod.Size = new Size(200, 20);
			this.Controls.Add(this.comboBoxLoginMethod);
			y += 26;

			this.textBoxUserName		= AddTextBox("textBoxUserName", ref y);
			this.textBoxPassword		= AddTextBox("textBoxPassword", ref y);
			this.textBoxPassword.PasswordChar = '*';
			this.checkBoxServerStatus	= AddCheckBox("checkBoxServerStatus", ref y);
			this.numericChannelImage	= AddNumeric("numericChannelImage", 0, 64, ref y);
			this.numericSendEvery		= AddNumeric("numericSendEvery", 0, 100000, ref y);
			this.textBoxTitle			= AddTextBox("textBoxTitle", ref y);
			this.checkBoxVideoLoss		= AddCheckBox("checkBoxVideoLoss", ref y);
			this.checkBoxAllSensors		= AddCheckBox("checkBoxAllSensors", ref y);
			this.checkBoxAllSensors.CheckedChanged += new EventHandler(checkBoxAllSensors_CheckedChanged);

			this.checkedListBoxSensors = new System.Windows.Forms.CheckedListBox();
			this.checkedListBoxSensors.Name = "checkedListBoxSensors";
			this.checkedListBoxSensors.Location = new Point(420, 8);
			this.checkedListBoxSensors.Size = new Size(200, 400);
			this.checkedListBoxSensors.CheckOnClick = true;
			this.Controls.Add(this.checkedListBoxSensors);

			this.Name = "eMailSetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Adds a 200 × 20 text box at the current row and moves the shared row cursor _y down by
		/// 26 through the ref parameter, so consecutive calls stack.
		/// </summary>
		private System.Windows.Forms.TextBox AddTextBox(string _name, ref int _y)
		{
			System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
			textBox.Name = _name;
			textBox.Location = new Point(160, _y);
			textBox.Size = new Size(200, 20);
			this.Controls.Add(textBox);
			_y += 26;
			return textBox;
		}

		/// <summary>
		/// Works like AddTextBox with a narrower box limited to _min.._max; the numeric property
		/// setters below depend on these bounds.
		/// </summary>
		private System.Windows.Forms.NumericUpDown AddNumeric(string _name, int _min, int _max, ref int _y)
		{
			System.Windows.Forms.NumericUpDown numeric = new System.Windows.Forms.NumericUpDown();
			numeric.Name = _name;
			numeric.Minimum = _min;
			numeric.Maximum = _max;
			numeric.Location = new Point(160, _y);
			numeric.Size = new Size(120, 20);
			this.Controls.Add(numeric);
			_y += 26;
			return numeric;
		}

		/// <summary>
		/// Works like AddTextBox, but for a check box.
		/// </summary>
		private System.Windows.Forms.CheckBox AddCheckBox(string _name, ref int _y)
		{
			System.Windows.Forms.CheckBox checkBox = new System.Windows.Forms.CheckBox();
			checkBox.Name = _name;
			checkBox.Location = new Point(160, _y);
			checkBox.Size = new Size(200, 20);
			this.Controls.Add(checkBox);
			_y += 26;
			return checkBox;
		}

		#endregion

		#region E-mail settings

		/// <summary>
		/// Each property goes straight to its control; there is no separate copy of the settings.
		/// Numeric getters cast the decimal Value to int. Numeric setters throw
		/// ArgumentOutOfRangeException outside the ranges set in InitializeComponent: for example,
		/// a Port of 70000 fails against 0..65535.
		/// </summary>
		public bool EnableEmail				{ get { return this.checkBoxEnableEmail.Checked; }		set { this.checkBoxEnableEmail.Checked = value; } }
		public string SendToEmailAddress	{ get { return this.textBoxSendTo.Text; }				set { this.textBoxSendTo.Text = value; } }
		public int SendToEmailTransDelay	{ get { return (int)this.numericTransDelay.Value; }		set { this.numericTransDelay.Value = value; } }
		public int SendToThreshold			{ get { return (int)this.numericThreshold.Value; }		set { this.numericThreshold.Value = value; } }
		public string SendFromName			{ get { return this.textBoxFromName.Text; }				set { this.textBoxFromName.Text = value; } }
		public string SendFromEmail			{ get { return this.textBoxFromEmail.Text; }			set { this.textBoxFromEmail.Text = value; } }
		public string IP					{ get { return this.textBoxIP.Text; }					set { this.textBoxIP.Text = value; } }
		public int Port						{ get { return (int)this.numericPort.Value; }			set { this.numericPort.Value = value; } }
		/// <summary>
		/// The combo has no items, so any text is shown and returned as it is.
		/// </summary>
		public string LoginMethod			{ get { return this.comboBoxLoginMethod.Text; }			set { this.comboBoxLoginMethod.Text = value; } }
		public string UserName				{ get { return this.textBoxUserName.Text; }				set { this.textBoxUserName.Text = value; } }
		public string Password				{ get { return this.textBoxPassword.Text; }				set { this.textBoxPassword.Text = value; } }
		public bool ServerStatusSendEmail	{ get { return this.checkBoxServerStatus.Checked; }		set { this.checkBoxServerStatus.Checked = value; } }
		public int ChannelImage				{ get { return (int)this.numericChannelImage.Value; }	set { this.numericChannelImage.Value = value; } }
		public int SendEmailEvery			{ get { return (int)this.numericSendEvery.Value; }		set { this.numericSendEvery.Value = value; } }
		public string EmailTitle			{ get { return this.textBoxTitle.Text; }				set { this.textBoxTitle.Text = value; } }
		public bool VideoLoss				{ get { return this.checkBoxVideoLoss.Checked; }		set { this.checkBoxVideoLoss.Checked = value; } }

		/// <summary>
		/// Checking it selects every sensor in the list.
		/// </summary>
		public bool AllSensors
		{
			get { return this.checkBoxAllSensors.Checked; }
			set { this.checkBoxAllSensors.Checked = value; }
		}

		/// <summary>
		/// Ticks every entry only when the box becomes checked; unchecking it leaves the entries as
		/// they are.
		/// </summary>
		private void checkBoxAllSensors_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.checkBoxAllSensors.Checked)
				return;
			for (int i = 0; i < this.checkedListBoxSensors.Items.Count; i++)
				this.checkedListBoxSensors.SetItemChecked(i, true);
		}

		/// <summary>
		/// The number of sensors the I/O card supports; the sensor list is rebuilt with that many
		/// entries and keeps the ticks it had.
		/// </summary>
		public int MaxSenConSupport
		{
			// Reads the number of entries, so it returns whatever length the setter last built.
			get { return this.checkedListBoxSensors.Items.Count; }
			set
			{
				// Saves the ticks before Clear. Going from 16 to 8 keeps the first eight ticks;
				// going from 8 to 16 adds eight unticked entries. Zero or a negative value leaves
				// the list empty.
				bool[] old = new bool[this.checkedListBoxSensors.Items.Count];
				for (int i = 0; i < old.Length; i++)
					old[i] = this.checkedListBoxSensors.GetItemChecked(i);
				this.checkedListBoxSensors.Items.Clear();
				for (int i = 0; i < value; i++)
					this.checkedListBoxSensors.Items.Add((i + 1).ToString(), i < old.Length && old[i]);
			}
		}

		/// <summary>
		/// Whether sensor _index sends an e-mail; sensors beyond the list never do.
		/// </summary>
		public bool getSensor(int _index)
		{
			// Negative indexes also return false.
			if (_index < 0 || _index >= this.checkedListBoxSensors.Items.Count)
				return false;
			return this.checkedListBoxSensors.GetItemChecked(_index);
		}

		/// <summary>
		/// Takes the sensors the hardware page has enabled (their indexes).
		/// </summary>
		public void RequestFillEmailSensorInput(ArrayList _vctEnabledSensor)
		{
			// Keeps its own copy, so later changes to the caller's list do not reach the page. A
			// null argument makes the ArrayList constructor throw.
			this.vctEnabledSensor = new ArrayList(_vctEnabledSensor);
			ValidateEmailSensorAssociation();
		}

		/// <summary>
		/// Unticks the sensors the hardware page has not enabled, so an e-mail is tied only to
		/// sensors that exist.
		/// </summary>
		public void ValidateEmailSensorAssociation()
		{
			for (int i = 0; i < this.checkedListBoxSensors.Items.Count; i++)
			{
				// Contains compares with Equals, so an entry matches only if it is a boxed int
				// equal to the zero-based index i. Ticks are only ever removed here, never added.
				if (!this.vctEnabledSensor.Contains(i))
					this.checkedListBoxSensors.SetItemChecked(i, false);
			}
		}

		/// <summary>
		/// Puts the cursor in the field Save found wrong.
		/// </summary>
		public void SetFocus(FOCUS_CONTROL _control)
		{
			// Any other FOCUS_CONTROL value leaves the focus where it is.
			switch (_control)
			{
				case FOCUS_CONTROL.FOCUS_TOEMAIL:	this.textBoxSendTo.Focus();		break;
				case FOCUS_CONTROL.FOCUS_FROMEMAIL:	this.textBoxFromEmail.Focus();	break;
				case FOCUS_CONTROL.FOCUS_IP:		this.textBoxIP.Focus();			break;
				case FOCUS_CONTROL.FOCUS_PORT:		this.numericPort.Focus();		break;
			}
		}

		#endregion

		#region Load

		/// <summary>
		/// Shows the recorder's e-mail settings and keeps them as the baseline Save compares
		/// against.
		/// </summary>
		public void LoadSettings(CSEmailInfo _settings)
		{
			// Strings arrive as sbyte arrays and are converted through StringUtils. Numeric values
			// must fit the control ranges, or the property setters throw partway through the load.
			CSEmail email = _settings.email;
			this.EnableEmail			= email.sValues.enableEmail;
			this.SendToEmailTransDelay	= email.sValues.sendTo_EmailTransDelay;
			this.SendToThreshold		= email.sValues.sendTo_Threshold;
			this.SendToEmailAddress		= StringUtils.CopySbyteArrayToString(email.sValues.sendTo_EmailAddress);
			this.SendFromName			= StringUtils.CopySbyteArrayToString(email.sValues.sendFrom_Name);
			this.SendFromEmail			= StringUtils.CopySbyteArrayToString(email.sValues.sendFrom_Email);
			this.Port					= email.sParams.port;
			this.IP						= StringUtils.CopySbyteArrayToString(email.sParams.iP);
			this.LoginMethod			= StringUtils.CopySbyteArrayToString(email.sParams.loginMethod);
			this.UserName				= StringUtils.CopySbyteArrayToString(email.sParams.userName);
			this.Password				= StringUtils.CopySbyteArrayToString(email.sParams.password);
			this.ServerStatusSendEmail	= email.sStatus.serverStatus_SendEmail;
			this.ChannelImage			= email.sStatus.channelImage;
			this.SendEmailEvery			= email.sStatus.sendEmailEvery;
			this.EmailTitle				= StringUtils.CopySbyteArrayToString(email.sStatus.emailTitle);
			this.VideoLoss				= email.videoLoss;
			// Sensors beyond the length of email.sensor are unticked; entries in email.sensor
			// beyond the list length are ignored.
			for (int i = 0; i < this.checkedListBoxSensors.Items.Count; i++)
				this.checkedListBoxSensors.SetItemChecked(i, i < email.sensor.Length && email.sensor[i]);

			// Done last, only after every control holds the loaded values.
			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		#endregion
	}
}
