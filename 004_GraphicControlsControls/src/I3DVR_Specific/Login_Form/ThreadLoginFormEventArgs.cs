/*
 * Event data for a login form: an action, an optional owner window, and a user name and password.
 * All constructors chain to the four-argument one, so an omitted owner stays null and omitted
 * credentials stay empty strings.
 */
using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Login_Form
{
    public class ThreadLoginFormEventArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor; callers read it through the get-only Action property.
        /// </summary>
        private LOGIN_FORM_ACTION action;
        public ThreadLoginFormEventArgs(LOGIN_FORM_ACTION _action)
            : this(_action, null, String.Empty, String.Empty) { }

        public ThreadLoginFormEventArgs(LOGIN_FORM_ACTION _action, IWin32Window _owner)
            : this(_action, _owner, String.Empty, String.Empty) { }

        public ThreadLoginFormEventArgs(LOGIN_FORM_ACTION _action, String _userName, String _password)
            : this(_action, null, _userName, _password) { }

        private String userName = String.Empty;
        private String password = String.Empty;
        /// <summary>
        /// The other three constructors pass null for a missing owner and String.Empty for missing
        /// credentials.
        /// </summary>
        public ThreadLoginFormEventArgs(LOGIN_FORM_ACTION _action, IWin32Window owner, String _userName, String _password)
            : base()
        {
            action = _action;
            this.owner = owner;
            userName = _userName;
            password = _password;
        }

        public LOGIN_FORM_ACTION Action
        {
            get
            {
                return this.action;
            }
        }

        /// <summary>
        /// Exposed only internally and read-only; null when a constructor without an owner was
        /// used.
        /// </summary>
        private IWin32Window owner;
        internal IWin32Window Owner
        {
            get
            {
                return this.owner;
            }
        }

        /// <summary>
        /// Unlike Action and Owner, the credentials can still be changed after construction.
        /// </summary>
        public String UserName
        {
            get
            {
                return this.userName;
            }
            set
            {
                this.userName = value;
            }
        }
        public String Password
        {
            get
            {
                return this.password;
            }
            set
            {
                this.password = value;
            }
        }

    }
}
