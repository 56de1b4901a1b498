/*
 * Reads only the first 4-byte int of the message into rs.
 */
namespace CPPWrapper
{
	public class CSRec_Indicate_Msg
	{
		public unsafe void import(Rec_Indicate_Msg* riMsg)
		{
			rs = (int)(*(int*)riMsg);
		}

		public int rs;
	}
}
