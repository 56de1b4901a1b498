/*
 * Marks a setup page as edited once any direct child of its parent control raises Validating, and
 * keeps the settings last loaded or saved. HookParentControlsChangedEvent should run after the
 * children exist, because children added later are not hooked.
 */
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface
{
    class SetupPageLastSettings : SetupPageInterface
    {
        #region Protected field
        protected Control parent;
        protected bool hasChanged ;
        protected object lastLoadedOrSavedSettings ;
        #endregion
        #region Constructor

        internal SetupPageLastSettings() : this(null) { }
        internal SetupPageLastSettings(Control _parent)
        {
            parent = _parent;
        }
        #endregion
        #region property
        public object LastLoadedOrSavedSettings
        {
            get { return lastLoadedOrSavedSettings; }
            set { lastLoadedOrSavedSettings = value; }
        }
        public bool HasChanged
        {
            get { return hasChanged; }
            set { hasChanged = value; }
        }
        #endregion

        internal void HookParentControlsChangedEvent()
        {
            if (parent == null)
                return;
            foreach (Control c in parent.Controls)
            {
                IterateAndHook(c);
            }

        }
        /// <summary>
        /// Hooks only the given control, not the controls inside it. Hooking one control twice adds
        /// a second handler, which has the same effect.
        /// </summary>
        internal void IterateAndHook(Control _container)
        {
                _container.Validating += new System.ComponentModel.CancelEventHandler(_container_Validating);    
        }

        /// <summary>
        /// Validating fires when focus leaves a control, so the flag turns true even if no value
        /// was edited.
        /// </summary>
        private void _container_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            hasChanged = true;
        }

 
    }
}
