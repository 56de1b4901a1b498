/*
 * Mirrors a native block that holds a server address plus one description per I/O card, so managed
 * code can read and fill it. Init must run first: it sets the card count and allocates the
 * 128-byte address buffer, the card array and each 16-byte port-name buffer, and Import and Export
 * write into those instead of creating new ones. Import copies native fields in and turns byte
 * flags into bools. Export writes the fields back with flags as 1 or 0. SizeOfUnmanagedStruct
 * gives the byte count the native block needs for the current card count.
 */
using System.Windows.Forms;

namespace CPPWrapper
{
    public class CSIOCardInfo
    {
        public int cardType;
        public byte numberOfSensors;
        public byte numberOfControls;
        public bool externalMonitorSupported;
        public bool PTZSupported;
        public bool watchDogSupported;
        public sbyte[] COMPortName;
    }

    public class CSIOCardInfoAll
    {
        public sbyte[] serverIP;
        public CSIOCardInfo [] ioCardInfo;

        /// <summary>
        /// Creates numOfCards zeroed entries; this count decides how many entries Import and Export
        /// touch and what SizeOfUnmanagedStruct reports.
        /// </summary>
        public void Init(int numOfCards)
        {
            serverIP = new sbyte[128];
            ioCardInfo = new CSIOCardInfo[numOfCards];

            for (int i = 0; i < numOfCards; ++i)
            {
                ioCardInfo[i] = new CSIOCardInfo();
                ioCardInfo[i].cardType = 0;
                ioCardInfo[i].numberOfSensors = 0;
                ioCardInfo[i].numberOfControls = 0;
                ioCardInfo[i].externalMonitorSupported = false;
                ioCardInfo[i].PTZSupported = false;
                ioCardInfo[i].watchDogSupported = false;
                ioCardInfo[i].COMPortName = new sbyte[16];
            }
        }

        unsafe public void Import(DLLIMPORT.IOCardInfoAll* pIOCardInfoAll)
        {
            Module1.CopyFromNative(pIOCardInfoAll->serverIP, serverIP);
            // The loop runs over the managed array length, so the native block must hold at least
            // as many card entries as were given to Init.
            for (int i = 0; i < ioCardInfo.Length; ++i)
            {
                ioCardInfo[i].cardType = pIOCardInfoAll->ioCardInfo[i].cardType;
                ioCardInfo[i].numberOfSensors = pIOCardInfoAll->ioCardInfo[i].numberOfSensors;
                ioCardInfo[i].numberOfControls = pIOCardInfoAll->ioCardInfo[i].numberOfControls;
                // Any nonzero native byte counts as true.
                ioCardInfo[i].externalMonitorSupported = pIOCardInfoAll->ioCardInfo[i].externalMonitorSupported != 0;
                ioCardInfo[i].PTZSupported = pIOCardInfoAll->ioCardInfo[i].PTZSupported != 0;
                ioCardInfo[i].watchDogSupported = pIOCardInfoAll->ioCardInfo[i].watchDogSupported != 0;
                Module1.CopyFromNative(pIOCardInfoAll->ioCardInfo[i].COMPortName, ioCardInfo[i].COMPortName);
            }
        }

        unsafe public void Export(DLLIMPORT.IOCardInfoAll* pIOCardInfoAll)
        {
            Module1.CopyToNative(serverIP, pIOCardInfoAll->serverIP);
            for (int i = 0; i < ioCardInfo.Length; ++i)
            {
                pIOCardInfoAll->ioCardInfo[i].cardType = ioCardInfo[i].cardType;
                pIOCardInfoAll->ioCardInfo[i].numberOfSensors = ioCardInfo[i].numberOfSensors;
                pIOCardInfoAll->ioCardInfo[i].numberOfControls = ioCardInfo[i].numberOfControls;
                // Always writes exactly 1 or 0, whatever nonzero value was imported.
                pIOCardInfoAll->ioCardInfo[i].externalMonitorSupported = (byte)(ioCardInfo[i].externalMonitorSupported ? 1 : 0);
                pIOCardInfoAll->ioCardInfo[i].PTZSupported = (byte)(ioCardInfo[i].PTZSupported ? 1 : 0);
                pIOCardInfoAll->ioCardInfo[i].watchDogSupported = (byte)(ioCardInfo[i].watchDogSupported ? 1 : 0);
                Module1.CopyToNative(ioCardInfo[i].COMPortName, pIOCardInfoAll->ioCardInfo[i].COMPortName);
            }
        }

        public uint SizeOfUnmanagedStruct()
        {
            // Worked example: 4 cards give len 3, and 3*28+132+28 = 244 bytes. Both 0 and 1 card
            // give 160, so the base already covers one 28-byte card entry.
            uint len = (uint)(ioCardInfo.Length > 0 ? ioCardInfo.Length - 1 : 0);
            return (len * 28 + 132 + 28);
        }
    }
}
