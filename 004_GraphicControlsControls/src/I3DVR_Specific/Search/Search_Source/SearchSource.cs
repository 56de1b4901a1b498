/*
 * A small fixed-size dialog with a "Backup" check box, a read-only path text box and OK/Cancel
 * image buttons. Checking the box opens a folder browser: a chosen folder is shown in the text
 * box, and a cancelled choice unchecks the box again, using a flag to ignore the event this
 * raises. Setting CurrentUICulture to a culture with a different name calls ApplyCurrentUICulture,
 * which reloads the button images and the caption texts from the resource assembly. The
 * constructor does not call it, so the designer images and texts stay until a culture is applied.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Search.Search_Source
{
//Using


using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Security;
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using System.Globalization;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.Misc;
using GraphicControls.Utils;
using Button = GraphicControls.Controls.Buttons.Button;
using FolderBrowserDialog = GraphicControls.Controls.Misc.FolderBrowserDialog;


/// <summary>
/// 
/// This source file:
/// 
///		The member functions of the Search_Source Class which maintain the Search Source panel.  This panel is used to specify a database 
///		backup that was previously created, thus not allowing the meta-data files to be used in their current form during the search.
///		
/// Revision History
///    First Created:  2004.05.05
///    Last Revision:  2004.11.23
/// </summary>


//=============================================================================


	/// <summary>
	///		Summary description for SearchSource.
	/// </summary>

	public class SearchSource : ParentForm, GlobalizationInterface
	{

	//Private Fields


		//Resource Members

		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		/// <summary>
		/// Assembly that both the image and string lookups in ApplyCurrentUICulture read from.
		/// </summary>
		private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
		/// <summary>
		/// Both resource base names are the same, so images and strings come from the same resource
		/// set.
		/// </summary>
		private readonly string graphicResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
		private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";

		

		//Search Source Controls

		private CheckBox checkBoxSearchSourceBackup;
		private TextBox textBoxSearchSourceBackup;
		/// <summary>
		/// Set just before the code unchecks the box itself. The CheckedChanged call that follows
		/// sees it, clears it and returns at once.
		/// </summary>
		private bool suppressCheckBoxSearchSourceBackup;


		//Button Members

		private Button buttonOk;
		private Button buttonCancel;


		//Private Members

		private System.ComponentModel.Container components = null;




	//Constructor and Destructor
	

		public SearchSource ()
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
		}



		/// <summary>
		/// The designer container is released only when disposing is true, meaning an explicit
		/// Dispose. The finalizer path leaves managed components alone, and the base form is always
		/// disposed afterwards.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}




	//Initialiation

	#region Windows Form Designer generated code
		private void InitializeComponent ()
		{
			// Supplies the designer-time OK/Cancel images. ApplyCurrentUICulture later replaces
			// them with culture-specific bitmaps.
			ResourceManager buttonResources = new ResourceManager (typeof (SearchSource));
			this.checkBoxSearchSourceBackup = new CheckBox ();
			this.textBoxSearchSourceBackup = new TextBox ();
			this.buttonOk = new Button ();
			this.buttonCancel = new Button ();
			// Layout is suspended while the controls are configured. It is resumed with false at
			// the end, so no immediate layout pass is forced.
			this.SuspendLayout ();
			// 
			// checkBoxSearchSourceBackup
			// 
			this.checkBoxSearchSourceBackup.FlatStyle = FlatStyle.Flat;
			this.checkBoxSearchSourceBackup.Font = new Font ("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(204)));
			this.checkBoxSearchSourceBackup.Location = new Point (8, 8);
			this.checkBoxSearchSourceBackup.Name = "checkBoxSearchSourceBackup";
			this.checkBoxSearchSourceBackup.TabIndex = 3;
			this.checkBoxSearchSourceBackup.Text = "Backup";
			this.checkBoxSearchSourceBackup.CheckedChanged += new EventHandler (this.checkBoxSearchSourceBackup_CheckedChanged);
			// 
			// textBoxSearchSourceBackup
			// 
			this.textBoxSearchSourceBackup.BorderStyle = BorderStyle.FixedSingle;
			// Starts disabled and read-only, so a path can only get into it through the folder
			// dialog in the check box handler.
			this.textBoxSearchSourceBackup.Enabled = false;
			this.textBoxSearchSourceBackup.Font = new Font ("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBoxSearchSourceBackup.Location = new Point (8, 40);
			this.textBoxSearchSourceBackup.Name = "textBoxSearchSourceBackup";
			this.textBoxSearchSourceBackup.ReadOnly = true;
			this.textBoxSearchSourceBackup.Size = new Size (216, 20);
			this.textBoxSearchSourceBackup.TabIndex = 2;
			this.textBoxSearchSourceBackup.Text = "";
			// 
			// buttonOk
			// 
			this.buttonOk.AllowToggleWhenEnableFalse = false;
			this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonOk.BackColor = Color.Transparent;
			// The OK and Cancel buttons carry DialogResult values, and no Click handlers are
			// attached to them in this code.
			this.buttonOk.DialogResult = DialogResult.OK;
			this.buttonOk.DisplayButtonText = "";
			this.buttonOk.DisplayTextColor = Color.WhiteSmoke;
			this.buttonOk.DragAndDrop = false;
			this.buttonOk.EnableText = false;
			this.buttonOk.ForeColor = Color.Transparent;
			this.buttonOk.Location = new Point (24, 72);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.NormalImage = ((Image) (buttonResources.GetObject ("buttonOk.NormalImage")));
			this.buttonOk.Size = new Size (78, 24);
			this.buttonOk.SizeOfFont = 15;
			this.buttonOk.TabIndex = 45;
			this.buttonOk.TextAlignment = StringAlignment.Center;
			this.buttonOk.TransparencyEnabled = false;
			this.buttonOk.TransparentPoint = new Point (1, 1);
			this.buttonOk.UseAlphaChannel = false;
			// 
			// buttonCancel
			// 
			this.buttonCancel.AllowToggleWhenEnableFalse = false;
			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonCancel.BackColor = Color.Transparent;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.DisplayButtonText = "";
			this.buttonCancel.DisplayTextColor = Color.WhiteSmoke;
			this.buttonCancel.DragAndDrop = false;
			this.buttonCancel.EnableText = false;
			this.buttonCancel.ForeColor = Color.Transparent;
			this.buttonCancel.Location = new Point (120, 72);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.NormalImage = ((Image) (buttonResources.GetObject ("buttonCancel.NormalImage")));
			this.buttonCancel.Size = new Size (78, 24);
			this.buttonCancel.SizeOfFont = 15;
			this.buttonCancel.TabIndex = 46;
			this.buttonCancel.TextAlignment = StringAlignment.Center;
			this.buttonCancel.TransparencyEnabled = false;
			this.buttonCancel.TransparentPoint = new Point (1, 1);
			this.buttonCancel.UseAlphaChannel = false;
			// 
			// SearchSource
			// 
			this.AutoScaleBaseSize = new Size (5, 13);
			// Sized to fit the controls: the text box spans x 8 to 224 of the 232 width, and the
			// buttons end at y 96 of the 109 height.
			this.ClientSize = new Size (232, 109);
			// With ControlBox, MaximizeBox and MinimizeBox off, the title bar shows no system
			// buttons.
			this.ControlBox = false;
			this.Controls.Add (this.buttonCancel);
			this.Controls.Add (this.buttonOk);
			this.Controls.Add (this.checkBoxSearchSourceBackup);
			this.Controls.Add (this.textBoxSearchSourceBackup);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchSource";
			this.Text = "SearchSource";
			this.ResumeLayout (false);
		}
	#endregion




	//Patterns

		#region Globalization_Interface


		public void ApplyCurrentUICulture ()
		{
			// Each button gets four state bitmaps, numbered 1 to 4 for normal, over, pressed and
			// disabled. They are loaded for the current culture from graphicResourceFileName. The
			// OK button uses the ok_cancel_size set.
			this.buttonCancel.NormalImage = ResourceHelper.LoadBitmap (this.resourceAssembly, this.graphicResourceFileName, "cancel1.png", this.CurrentUICulture);
			this.buttonCancel.OverImage = ResourceHelper.LoadBitmap (this.resourceAssembly, this.graphicResourceFileName, "cancel2.png", this.CurrentUICulture);
			this.buttonCancel.PressedImage = ResourceHelper.LoadBitmap (this.resourceAssembly, this.graphicResourceFileName, "cancel3.png", this.CurrentUICulture);
			this.buttonCancel.DisabledImage = ResourceHelper.LoadBitmap (this.resourceAssembly, this.graphicResourceFileName, "cancel4.png", this.CurrentUICulture);
			this.buttonOk.NormalImage = ResourceHelper.LoadBitmap (this.resourceAssembly, this.graphicResourceFileName, "ok_cancel_size1.png", this.CurrentUICulture);
			this.buttonOk.OverImage = ResourceHelper.LoadBitmap (this.resourceAssembly, this.graphicResourceFileName, "ok_cancel_size2.png", this.CurrentUICulture);
			this.buttonOk.PressedImage = ResourceHelper.LoadBitmap (this.resourceAssembly, this.graphicResourceFileName, "ok_cancel_size3.png", this.CurrentUICulture);
			this.buttonOk.DisabledImage = ResourceHelper.LoadBitmap (this.resourceAssembly, this.graphicResourceFileName, "ok_cancel_size4.png", this.CurrentUICulture);

			// Only the caption and the check box label are localized. The text box is left as is,
			// so a chosen path survives a culture change.
			this.Text = ResourceHelper.LoadString (this.resourceAssembly, this.stringResourceFileName, "labelSearchSource", this.CurrentUICulture);
			this.checkBoxSearchSourceBackup.Text = ResourceHelper.LoadString (this.resourceAssembly, this.stringResourceFileName, "labelBackup", this.CurrentUICulture);
		}


		
		/// <summary>
		/// Runs for user clicks and also for the code's own reset of Checked. The reset case is
		/// told apart only by suppressCheckBoxSearchSourceBackup.
		/// </summary>
		private void checkBoxSearchSourceBackup_CheckedChanged (object sender, EventArgs e)
		{
			//Skip the nested call raised when the check box is reset below after a cancelled folder selection

			if (this.suppressCheckBoxSearchSourceBackup)
			{
				this.suppressCheckBoxSearchSourceBackup = false;

				return;
			}


			//Set enable/disable state and textbox texst content

			if (checkBoxSearchSourceBackup.Checked)
			{
				// The dialog title and the starting folder are fixed here and are not taken from
				// the culture resources.
				FolderBrowserDialog folderBrowserDialogSearchSourceBackup = new FolderBrowserDialog ("Select I3DVR Backup Directory", "C:\\");

				if (folderBrowserDialogSearchSourceBackup.ShowDialog (this) != DialogResult.OK)
				{
					// The flag must be set before Checked is changed, because that assignment
					// raises CheckedChanged again re-entrantly. Trace: the user checks the box,
					// cancels the dialog, the flag becomes true, Checked becomes false, the nested
					// call clears the flag and returns, and then this call disables and empties
					// the text box.
					this.suppressCheckBoxSearchSourceBackup = true;

					checkBoxSearchSourceBackup.Checked = false;
					textBoxSearchSourceBackup.Enabled = false;
					textBoxSearchSourceBackup.Text = "";

					// The dialog is disposed on both the cancel path and the success path.
					folderBrowserDialogSearchSourceBackup.Dispose ();

					return;
				}

				// Enabling only makes the path readable. The text box stays read-only, so the user
				// cannot edit the folder by hand.
				textBoxSearchSourceBackup.Enabled = true;
				textBoxSearchSourceBackup.Text = folderBrowserDialogSearchSourceBackup.SelectedFolder;

				folderBrowserDialogSearchSourceBackup.Dispose();
			}
			else
			{
				// Unchecking drops the previously chosen path, so a later check always asks for a
				// folder again.
				textBoxSearchSourceBackup.Enabled = false;
				textBoxSearchSourceBackup.Text = "";
			}
		}

		#endregion




	//Properties

		#region Globalization_Interface


		[Browsable (false)]
		public CultureInfo CurrentUICulture
		{
			get
			{
				return this.cultureInfo;
			}

			set
			{
				// Names are compared case-sensitively with the invariant culture. Assigning
				// another CultureInfo instance with the same name, such as "en-US" twice, does not
				// reload resources. Any differing name stores the value and calls
				// ApplyCurrentUICulture.
				if (String.Compare (this.cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) != 0)
				{
					this.cultureInfo = value;

					ApplyCurrentUICulture ();
				}
			}		
		}


		#endregion
	}
}
