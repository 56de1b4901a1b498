/*
 * Shows a borderless, topmost form that holds one 38 by 38 image button and stays out of the
 * taskbar. A click on the button is passed on as PanicClicked. The button's tooltip text is loaded
 * from resources for CurrentUICulture whenever ApplyCurrentUICulture runs.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

using GraphicControls.Utils;

#endregion // Using Directives

namespace GraphicControls.Controls.PELBETRO_Specific.PanicButtonForm {
	public class PanicButtonForm : ParentForm, GlobalizationInterface {
		#region Events

		public event EventHandler PanicClicked;

		#endregion // Events

		#region Variables

		private GraphicControls.Controls.Buttons.Button buttonPanic;
		private System.Windows.Forms.ToolTip toolTip;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Starts as the invariant culture, so assigning another culture with the same name does
		/// not reload the tooltip.
		/// </summary>
		public CultureInfo cultureInfo = CultureInfo.InvariantCulture;

		public readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
		/// <summary>
		/// The image and string resource names are identical, so both lookups read the same
		/// resource base.
		/// </summary>
		public readonly String graphicResourceFileName = "Resources.Resources.Main_Panel.Main_Form.MainForm";
		public readonly String stringResourceFileName = "Resources.Resources.Main_Panel.Main_Form.MainForm";

		#endregion // Variables

		#region Constructor

		/// <summary>
		/// After InitializeComponent, the form is resized to the button's 38 by 38 size, replacing
		/// the designer's 64 by 48 client size.
		/// </summary>
		public PanicButtonForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Set the form's size.
			this.Size = buttonPanic.Size;
		}

		#endregion // Constructor

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The tooltip is created in components, so it is only released here when disposing is
			// true.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				} // end if
			} // end if
			base.Dispose(disposing);
		} // end method Dispose

		#endregion // Dispose

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PanicButtonForm));
			this.buttonPanic = new GraphicControls.Controls.Buttons.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// buttonPanic
			// 
			this.buttonPanic.AllowToggleWhenEnableFalse = false;
			this.buttonPanic.BackColor = System.Drawing.Color.Transparent;
			this.buttonPanic.DisplayButtonText = "";
			this.buttonPanic.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonPanic.DragAndDrop = false;
			this.buttonPanic.EnableText = false;
			this.buttonPanic.ForeColor = System.Drawing.Color.Transparent;
			this.buttonPanic.Location = new System.Drawing.Point(0, 0);
			this.buttonPanic.Name = "buttonPanic";
			this.buttonPanic.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonPanic.NormalImage")));
			this.buttonPanic.Size = new System.Drawing.Size(38, 38);
			this.buttonPanic.SizeOfFont = 15;
			this.buttonPanic.TabIndex = 0;
			this.buttonPanic.TabStop = false;
			this.buttonPanic.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonPanic.TransparencyEnabled = false;
			this.buttonPanic.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonPanic.UseAlphaChannel = false;
			this.buttonPanic.Click += new System.EventHandler(this.buttonPanic_Click);
			// 
			// toolTip
			// 
			this.toolTip.ShowAlways = true;
			// 
			// PanicButtonForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(64, 48);
			this.ControlBox = false;
			this.Controls.Add(this.buttonPanic);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(1, 1);
			this.Name = "PanicButtonForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "PanicButtonForm";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code

		#region Globalization

		public CultureInfo CurrentUICulture {
			get {
				return cultureInfo;
			} // end get
			set {
				// Cultures are compared by name, case-sensitively. For example, "de-DE" replacing
				// "de-DE" returns early, and only a different name triggers ApplyCurrentUICulture.
				if (String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0) {
					return;
				} // end if
				cultureInfo = value;
				ApplyCurrentUICulture();
			} // end set
		} // end property CurrentUICulture

		public void ApplyCurrentUICulture() {
			// toolTip
			toolTip.SetToolTip(buttonPanic, ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTooltipPanic", CurrentUICulture));
		} // end method ApplyCurrentUICulture

		#endregion // Globalization

		#region Event Handlers

		/// <summary>
		/// The form, not the button, is passed as sender, and nothing happens if no handler is
		/// attached.
		/// </summary>
		private void buttonPanic_Click(object sender, EventArgs e) {
			if (PanicClicked != null) {
				PanicClicked(this, e);
			} // end if
		} // end method buttonPanic_Click

		#endregion // Event Handlers

	} // end class PanicButtonForm
} // end namespace GraphicControls.Controls.PELBETRO_Specific.PanicButtonForm
