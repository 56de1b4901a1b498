/*
 * Carries an action code plus at most one kind of payload between threads of the communication
 * setup: a list of item names, a pair of settings objects, or an ArrayList of items. The first
 * three public constructors chain into the private one, so their unused fields get an empty name
 * array or null settings. The ArrayList constructor sets only the action and the list.
 */
using System;
using System.Collections;

namespace GraphicControls.Controls.PELBETRO_Specific.Communication_Setup
{
    internal class ThreadCommunicationSetupEventArgs : EventArgs
    {   
        internal COMMUNICATION_SETUP_ACTION action;
        internal string[] listItemNames;
        internal CommunicationSettings communicationSettings;
        internal EmergencySettings emergencySettings;
        internal ArrayList enableItems;

        /// <summary>
        /// An empty array is used instead of null, so readers of listItemNames can loop over it
        /// without a null check.
        /// </summary>
        public ThreadCommunicationSetupEventArgs(COMMUNICATION_SETUP_ACTION _action):this(_action, new string[0], null, null)
        {
        }

        public ThreadCommunicationSetupEventArgs(COMMUNICATION_SETUP_ACTION _action,string[] _listItemNames):this(_action, _listItemNames, null, null)
        {
        }
        public ThreadCommunicationSetupEventArgs(COMMUNICATION_SETUP_ACTION _action, CommunicationSettings _communicationSettings, EmergencySettings _emergencySettings) :this(_action, new string[0], _communicationSettings, _emergencySettings)
        {
    
        }
        /// <summary>
        /// Private so that callers pick one of the payload shapes; every chained constructor ends
        /// here.
        /// </summary>
        private ThreadCommunicationSetupEventArgs(COMMUNICATION_SETUP_ACTION _action, string[] _listItemNames, CommunicationSettings _communicationSettings, EmergencySettings _emergencySettings)
        {
            action = _action;
            listItemNames = _listItemNames;
            communicationSettings = _communicationSettings;
            emergencySettings = _emergencySettings;
        }
        /// <summary>
        /// This constructor does not chain, so listItemNames stays null here, unlike the other
        /// constructors, and both settings fields stay null.
        /// </summary>
        public ThreadCommunicationSetupEventArgs(COMMUNICATION_SETUP_ACTION _action, ArrayList _enableItems)
        {
            action = _action;
            enableItems = _enableItems;
        }
    }
}
