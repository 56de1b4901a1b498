/*
 * A list entry carrying an index, a name and a NAME_LIST_ITEM_TYPE, plus a channel input and a
 * port that only the longer constructor sets; the shorter one leaves both at 0.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup
{
	class NameListItem
	{
		internal int index;
		internal string name;
		internal int channelInput;
		internal int port;
		internal NAME_LIST_ITEM_TYPE type;

        public NameListItem(int _index, string _name, NAME_LIST_ITEM_TYPE _type)
        {
			index = _index;
			name = _name;
			type = _type;
		}


        public NameListItem(int _index, string _name, int _channelInput, int _port, NAME_LIST_ITEM_TYPE _type)
        {
			index = _index;
			name = _name;
			channelInput = _channelInput;
			port = _port;
			type = _type;
		}

        public override string ToString()
        {
			// Only the three listed kinds show their name; any other type value displays as an
			// empty string.
			switch (type)
			{
				case NAME_LIST_ITEM_TYPE.VIDEO_SOURCE:
					return name;
				case NAME_LIST_ITEM_TYPE.AUDIO_SOURCE:
					return name;
				case NAME_LIST_ITEM_TYPE.PTZ:
					return name;
				default:
					return "";
			}
		}
	}
}
