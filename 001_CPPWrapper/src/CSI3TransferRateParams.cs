/*
 * Managed mirror of a native transfer-rate header followed by one entry per connected server. Init
 * builds nSize default entries, Import reads a native struct into them, and Export writes them
 * back. SizeOfUnmanagedStruct gives the native byte count for the current server count.
 * nConnectedServer is the count these members share: Export and the size calculation both follow
 * it, so it should match the length of pICTRParams.
 */
using System;
using System.Runtime.InteropServices;

namespace CPPWrapper
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class CSI3TransferRateParams
    {
        public int nTotalTransferFrameRate;
        public int nConnectedServer;
        public int nTotalSelectedChannelCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public CSI3IndividualCTRParams[] pICTRParams;

        /// <summary>
        /// Sets the server count to nSize and zeroes the totals. Each new entry gets a 64-byte name
        /// buffer, workmode 1 and actionTFR CHANGED_BOTH, while nSelectedChannelsMask keeps its
        /// default of 0.
        /// </summary>
        public void Init(int nSize)
        {
            nConnectedServer = nSize;
            pICTRParams = new CSI3IndividualCTRParams[nSize];
            nTotalTransferFrameRate = 0;
            nTotalSelectedChannelCount = 0;
            for (int i = 0; i < nSize; ++i)
            {
                pICTRParams[i] = new CSI3IndividualCTRParams();
                pICTRParams[i].server_name = new sbyte[64];
                pICTRParams[i].nUserID = 0;
                pICTRParams[i].nTransferFrameRate = 0;
                pICTRParams[i].actionTFR = CS_TFR_ACTION.CHANGED_BOTH;
                pICTRParams[i].nSelectedChannelsCount = 0;
                pICTRParams[i].workmode = 1;
                pICTRParams[i].checkIdOfIP = false;
                pICTRParams[i].videoSourceIndex = 0;
            }
        }

        /// <summary>
        /// Loops over the native server count, reallocating the entries through Init when the
        /// current array is too small to hold them, and then takes the native count.
        /// </summary>
        unsafe public void Import(I3TransferRateParams* pTRParams)
        {
            // An array longer than the native count is kept as it is, so entries past that count
            // keep their earlier values.
            if (pICTRParams == null || pICTRParams.Length < pTRParams->nConnectedServer)
                Init(pTRParams->nConnectedServer);
            for (int index = 0; index < pTRParams->nConnectedServer; ++index)
            {
                pICTRParams[index].nSelectedChannelsMask = pTRParams->pICTRParams[index].nSelectedChannelsMask;
                Program.Char8ToC(pTRParams->pICTRParams[index].server_name, pICTRParams[index].server_name);
                pICTRParams[index].nUserID = pTRParams->pICTRParams[index].nUserID;
                pICTRParams[index].nTransferFrameRate = pTRParams->pICTRParams[index].nTransferFrameRate;
                pICTRParams[index].actionTFR = pTRParams->pICTRParams[index].actionTFR;
                pICTRParams[index].nSelectedChannelsCount = pTRParams->pICTRParams[index].nSelectedChannelsCount;
                pICTRParams[index].workmode = pTRParams->pICTRParams[index].workmode;
                pICTRParams[index].checkIdOfIP = pTRParams->pICTRParams[index].checkIdOfIP;
                pICTRParams[index].videoSourceIndex = pTRParams->pICTRParams[index].videoSourceIndex;
            }
            // The totals that Init may have zeroed are replaced here by the native values.
            nConnectedServer = pTRParams->nConnectedServer;
            nTotalTransferFrameRate = pTRParams->nTotalTransferFrameRate;
            nTotalSelectedChannelCount = pTRParams->nTotalSelectedChannelCount;
        }

        /// <summary>
        /// Writes nConnectedServer entries into the native array, so the native buffer must have
        /// room for that many; SizeOfUnmanagedStruct gives the size it needs.
        /// </summary>
        public unsafe void Export(I3TransferRateParams* pTRParams)
        {
            for (int index = 0; index < nConnectedServer; ++index)
            {
                pTRParams->pICTRParams[index].nSelectedChannelsMask = pICTRParams[index].nSelectedChannelsMask;
                Program.CharToC8(pICTRParams[index].server_name, pTRParams->pICTRParams[index].server_name);
                pTRParams->pICTRParams[index].nUserID = pICTRParams[index].nUserID;
                pTRParams->pICTRParams[index].nTransferFrameRate = pICTRParams[index].nTransferFrameRate;
                pTRParams->pICTRParams[index].actionTFR = pICTRParams[index].actionTFR;
                pTRParams->pICTRParams[index].nSelectedChannelsCount = pICTRParams[index].nSelectedChannelsCount;
                pTRParams->pICTRParams[index].workmode = pICTRParams[index].workmode;
                pTRParams->pICTRParams[index].checkIdOfIP = pICTRParams[index].checkIdOfIP;
                pTRParams->pICTRParams[index].videoSourceIndex = pICTRParams[index].videoSourceIndex;
            }
            pTRParams->nConnectedServer = nConnectedServer;
            pTRParams->nTotalTransferFrameRate = nTotalTransferFrameRate;
            pTRParams->nTotalSelectedChannelCount = nTotalSelectedChannelCount;
        }

        public uint SizeOfUnmanagedStruct()
        {
            int i = this.nConnectedServer;
            // Each server after the first adds 104 bytes to a base of 120: 3 servers give 2 * 104
            // + 120 = 328, and 0 or 1 server give 120.
            return Convert.ToUInt32((((i > 0) ? (i - 1) : 0) * 104) + 120);
        }
    }
}
