using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Parent {
    /// <summary>
    /// User control that can be reparented to a different control, specifically unmanaged ones.
    /// </summary>
    public class ParentUserControl : System.Windows.Forms.UserControl {
        /// <summary>
        /// Retrieve isRealDataCaptureVersion
        /// </summary>
        public bool IsRealDataCaptureVersion {
            get {
                return this.isRealDataCaptureVersion;
            }
        }

        /// <summary>
        /// Retrieve isLiteVersion
        /// </summary>
        public bool IsLiteVersion {
            get {
                return this.isLiteVersion;
            }
        }

        /// <summary>
        /// Retrieve isULVersion
        /// </summary>
        public bool IsULVersion {
            get {
                return this.isULVersion;
            }
        }

        /// <summary>
        /// Only derived controls can set these flags. ComboBox derives from this class and sets
        /// none of them.
        /// </summary>
        protected bool isLiteVersion;
        protected bool isULVersion;
        protected bool isRealDataCaptureVersion;

        #region custom create_param invocation
        /// <summary>
        /// Same as ParentForm: Parent.Handle is read only once the parent has a window, and
        /// this control's handle is rebuilt for every new parent.
        /// </summary>
        protected override void OnParentChanged(EventArgs e) {
            if (this.Parent != null) {
                if (this.Parent.IsHandleCreated)
                    this.CreateParams.Parent = this.Parent.Handle;
                this.RecreateHandle();
            }
            base.OnParentChanged(e);
        }
        #endregion

        /// <summary>
        /// Parameterless Constructor
        /// </summary>
        public ParentUserControl() {
        }
    }
}
