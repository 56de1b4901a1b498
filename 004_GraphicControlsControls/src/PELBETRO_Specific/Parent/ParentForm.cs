using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace GraphicControls.Controls.PELBETRO_Specific.Parent {
    // ********************************* ParentForm **********************************
    // Date: 02/07/2006
    // Purpose: This is a parent just in case the form needs to be reparented to
    //          a different control, specifically unmanaged ones.
    public class ParentForm : System.Windows.Forms.Form {
        #region declarations
        /// <summary>
        /// These flags are protected, so only derived forms can set them. All default to false.
        /// </summary>
        protected bool isLiteVersion;
        protected bool isULVersion;
        protected bool isRealDataCaptureVersion;
        #endregion

        #region custom create_param invocation
        /// <summary>
        /// Parent.Handle is read only once the parent has a window (Mono does not move a window
        /// created early back under its parent); this form's handle is recreated for the new parent.
        /// </summary>
        protected override void OnParentChanged(EventArgs e) {
            if (this.Parent != null) {
                if (this.Parent.IsHandleCreated)
                    this.CreateParams.Parent = this.Parent.Handle;
                this.RecreateHandle();
            }
            base.OnParentChanged(e);
        }

        /// <summary>
        /// Mono sizes the window of a form without a control box for a caption only if the form
        /// has a text when its client size or border is set; a text given afterwards (the designer
        /// sets it last) brings a caption the window was not sized for, and the bottom of the form
        /// is cut off. The client size is set again, so the window is sized with the caption.
        /// </summary>
        protected override void OnTextChanged(EventArgs e) {
            if (!this.IsHandleCreated && !this.ControlBox)
                this.ClientSize = this.ClientSize;
            base.OnTextChanged(e);
        }
        #endregion

        public bool IsRealDataCaptureVersion {
            get {
                return this.isRealDataCaptureVersion;
            }
        }

        public bool IsLiteVersion {
            get {
                return this.isLiteVersion;
            }
        }

        public bool IsULVersion {
            get {
                return this.isULVersion;
            }
        }

        /// <summary>
        /// The form hides before Closing handlers run, so it stays hidden even if a handler cancels
        /// the close. A modal form hidden with no result (its buttons hide it) ends as cancelled:
        /// under Mono only a dialog that ends with a result enables the forms its ShowDialog
        /// disabled again (the main window among them).
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            this.Hide();
            if (this.Modal && this.DialogResult == DialogResult.None)
                this.DialogResult = DialogResult.Cancel;
            base.OnClosing(e);
        }
    }
}
