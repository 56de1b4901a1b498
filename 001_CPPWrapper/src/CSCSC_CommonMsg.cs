/*
 * Converts a 48-byte unmanaged message to and from managed fields, with Export and Import using
 * mirrored offsets.
 */
namespace CPPWrapper
{
	public class CSCSC_CommonMsg
	{
		/// <summary>
		/// Writes each field at its fixed offset; action is cut to its low byte before widening to
		/// a 4-byte int, and the flag becomes a single 0 or 1 byte at offset 12.
		/// </summary>
		public unsafe void Export(CSC_CommonMsg* _pCSC_CommonMsg)
		{
			*(int*)_pCSC_CommonMsg = (int)((byte)action);
			*(int*)((byte*)_pCSC_CommonMsg + 4 /*0x4*/) = buttonID;
			*(int*)((byte*)_pCSC_CommonMsg + 8 /*0x8*/) = controlStatusOnOff;
			*(long*)((byte*)_pCSC_CommonMsg + 24 /*0x18*/) = (long)cameraEnableMask;
			*(int*)((byte*)_pCSC_CommonMsg + 32 /*0x20*/) = sensorEnableMask;
			*(int*)((byte*)_pCSC_CommonMsg + 36 /*0x24*/) = controlEnableMask;
			*(sbyte*)((byte*)_pCSC_CommonMsg + 12 /*0xC*/) = (sbyte)(relatedwithOtherCSC ? 1 : 0);
			*(int*)((byte*)_pCSC_CommonMsg + 16 /*0x10*/) = relatedCSCID;
			*(int*)((byte*)_pCSC_CommonMsg + 40 /*0x28*/) = rtype;
		}

		public unsafe void Import(CSC_CommonMsg* _pCSC_CommonMsg)
		{
			// Only the low byte of the stored int becomes the action, so any higher bits are
			// dropped.
			action = (CS_CSC_ACTION)((byte)(*(int*)_pCSC_CommonMsg));
			buttonID = (int)(*(int*)((byte*)_pCSC_CommonMsg + 4 /*0x4*/));
			controlStatusOnOff = (int)(*(int*)((byte*)_pCSC_CommonMsg + 8 /*0x8*/));
			cameraEnableMask = (ulong)(*(long*)((byte*)_pCSC_CommonMsg + 24 /*0x18*/));
			sensorEnableMask = (int)(*(int*)((byte*)_pCSC_CommonMsg + 32 /*0x20*/));
			controlEnableMask = (int)(*(int*)((byte*)_pCSC_CommonMsg + 36 /*0x24*/));
			relatedwithOtherCSC = ((*(sbyte*)((byte*)_pCSC_CommonMsg + 12 /*0xC*/) != 0) ? true : false);
			relatedCSCID = (int)(*(int*)((byte*)_pCSC_CommonMsg + 16 /*0x10*/));
			rtype = (int)(*(int*)((byte*)_pCSC_CommonMsg + 40 /*0x28*/));
		}

		/// <summary>
		/// Resets only three fields; the others keep their prior values, which are the type
		/// defaults on a new instance.
		/// </summary>
		public void Init()
		{
			controlStatusOnOff = 0;
			relatedwithOtherCSC = false;
			relatedCSCID = 0;
		}

		public uint SizeOfUnmanagedStruct()
		{
			return 48u;
		}

		public CS_CSC_ACTION action;
		public int buttonID;
		public bool relatedwithOtherCSC;
		public int relatedCSCID;
		public int rtype;
		public int controlStatusOnOff;
		public ulong cameraEnableMask;
		public int sensorEnableMask;
		public int controlEnableMask;
	}
}
