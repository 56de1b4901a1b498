/*
 * Provides small display items for list controls and an event argument for dump destinations.
 * CodecListItem pairs a codec's display name with a four-character-code handler value and a flag
 * for whether it can be configured. CheckedListBoxChannel pairs a channel index with a name and an
 * optional description. Both override ToString, which is what list controls show for each entry,
 * and all three types set their values once in the constructor and expose them read-only.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{
    class CodecListItem
    {
        private uint fccHandler;
        private bool supportConfigure;
        private string name = string.Empty;

        internal CodecListItem(string _name, uint _fccHandler, bool _supportConfigure)
        {
            name = _name;
            fccHandler = _fccHandler;
            supportConfigure = _supportConfigure;
        }

        /// <summary>
        /// Returns only the name, so the handler code and the configure flag stay out of the
        /// displayed text.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        internal string Name
        {
            get { return name; }
        }

        internal uint FccHandler
        {
            get { return fccHandler; }
        }

        internal bool SupportConfigure
        {
            get { return supportConfigure; }
        }
    }

    class CheckedListBoxChannel
    {
        private int index = -1;
        private string name = string.Empty;
        private string description = string.Empty;

        internal CheckedListBoxChannel(int _index, string _name, string _description)
        {
            index = _index;
            name = _name;
            description = _description;
        }

        public override string ToString()
        {
            // Appends the description after " : " only when it is not empty. For name "Ch1" and
            // description "Left" the text is "Ch1 : Left"; with an empty description it is just
            // "Ch1".
            string temp = name;
            if (description != string.Empty)
            {
                temp += " : " + description;
            }
            return temp;
        }

        internal int Index
        {
            get { return index; }
        }

        internal string Name
        {
            get { return name; }
        }

        internal string Description
        {
            get { return description; }
        }
    }

	// ExportDestination is the public one in DumpDestiantion.cs.

	/// <summary>
	/// Carries the destination selected when the tab page changes. The parameterless constructor
	/// reports NONE as the destination.
	/// </summary>
	public class DumpDestinationEventArgs : EventArgs
	{
		private EXPORT_DESTINATION dumpDestination;

		public DumpDestinationEventArgs() : this(EXPORT_DESTINATION.NONE){}

		public DumpDestinationEventArgs(EXPORT_DESTINATION _dumpDestination)
		{
			dumpDestination = _dumpDestination;
		}

		public EXPORT_DESTINATION DumpDestination
		{
			get{return dumpDestination;}
		}
	}
}
