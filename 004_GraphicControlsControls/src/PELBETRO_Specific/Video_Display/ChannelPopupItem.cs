/*
 * Pairs a channel popup action with the text shown for it, both set once by the constructor.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	internal class ChannelPopupItem
	{
		internal CHANNEL_POPUP_ACTION action;
		internal string description;
		public ChannelPopupItem(CHANNEL_POPUP_ACTION _action, string _description)
		{
			action = _action;
			description = _description;
		}
	}
}
