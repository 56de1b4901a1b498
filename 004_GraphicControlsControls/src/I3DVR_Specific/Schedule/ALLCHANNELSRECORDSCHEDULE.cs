/*
 * Holds one ChannelAllDaysRecordSchedule per channel. The constructor creates each one empty, so
 * no slot in the array is null after construction.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Schedule
{
	public class AllChannelsRecordSchedule
	{
		public AllChannelsRecordSchedule(int _numberOfChannels)
		{
			this.ChannelSchedule = new ChannelAllDaysRecordSchedule[_numberOfChannels];
			for(int i = 0; i < _numberOfChannels; ++ i)
				this.ChannelSchedule[i] = new ChannelAllDaysRecordSchedule();
		}

		// These should be private, but for simplicity...
		public ChannelAllDaysRecordSchedule[] ChannelSchedule;
	}
}
