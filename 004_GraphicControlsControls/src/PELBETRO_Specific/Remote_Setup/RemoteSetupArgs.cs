/*
 * Passes two int settings to event handlers: a blt mode and a value stored as
 * StartRemoteWithPassword. Both are set only by the constructors and are read-only afterwards. The
 * three constructors give different defaults, so which one a caller picks decides the value of a
 * setting it does not pass.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Remote_Setup
{
        ////////////////////////////////////////////////////////////
        /// <summary>
        /// this class is used to forward the remote setup arguments
        /// </summary>
        public class RemoteSetupArgs : System.EventArgs
        {
                private int m_bltMode;
                /// <summary>
                /// Held as an int, not a bool, and no constructor limits it to 0 or 1.
                /// </summary>
                private int m_StartRemoteWithPassword;
                /////////////////////////////////////////////////////////////////////////////
                public RemoteSetupArgs()
                {
                        // The parameterless form sets both values to 1.
                        m_bltMode=1;
                        m_StartRemoteWithPassword=1;
                }
                /////////////////////////////////////////////////////////////////////////////
                public RemoteSetupArgs(int _mode)
                {
                        // This form does not set m_StartRemoteWithPassword, so it keeps the int
                        // default of 0, while the parameterless form gives 1.
                        m_bltMode=_mode;
                }
                /////////////////////////////////////////////////////////////////////////////
                public RemoteSetupArgs(int _mode, int _startRemoteWithPassword)
                {
                        m_bltMode=_mode;
                        m_StartRemoteWithPassword=_startRemoteWithPassword;     
                }
                /////////////////////////////////////////////////////////////////////////////
                public int BltMode
                {
                        // Read-only, so a handler cannot change the mode it receives.
                        get
                        {
                                return(m_bltMode);
                        }               
                }
                /////////////////////////////////////////////////////////////////////////////
                public int StartRemoteWithPassword
                {
                        get
                        {
                                return(m_StartRemoteWithPassword);
                        }               
                }
                /////////////////////////////////////////////////////////////////////////////
        }
}
