/*
 * Copies a native per-object record to and from managed fields; it holds a channel, a label, enter
 * and exit values, a human count and a server IP. fullDetail is a single byte at offset 0, and
 * bytes 1 to 3 are untouched. The nine 32-bit values follow from 4 to 36 in declaration order, and
 * the server IP starts at 40. Init allocates the 128-element IP buffer, so it must run before
 * Import.
 */
using System;

namespace CPPWrapper
{
    public class CSVSCQtimeObjectToShow
    {
        //Current status
        public bool fullDetail;
        public Int32 ChannelID;
        public Int32 objectLabel;

        //Object tracking
        public Int32 srvEnter;
        public Int32 srvExit;
        public Int32 regEnter;
        public Int32 regExit;
        public Int32 pickEnter;
        public Int32 pickExit;
        public Int32 numberHuman;

        //Server IP
        public SByte[] serverIP;
        public void Init()
        {
            // Import overwrites every field set here, including the -1 enter and exit values.
            serverIP = new SByte[128];
            fullDetail = false;
            ChannelID = -1;
            objectLabel = -1;

            srvEnter = -1;
            srvExit = -1;
            regEnter = -1;
            regExit = -1;
            pickEnter = -1;
            pickExit = -1;
            numberHuman = 0;
        }

        public unsafe void Import(tagVSCObjectLeaveToShow* pVSCQtimeObjectToShow)
        {
            byte* pParams = (byte*)pVSCQtimeObjectToShow;
            // Only the first byte is read, and any non-zero value there counts as true.
            fullDetail = *pParams != 0;
            ChannelID = *(Int32*)(pParams + 4);
            objectLabel = *(Int32*)(pParams + 8);
            srvEnter = *(Int32*)(pParams + 12);
            srvExit = *(Int32*)(pParams + 16);
            regEnter = *(Int32*)(pParams + 20);
            regExit = *(Int32*)(pParams + 24);
            pickEnter = *(Int32*)(pParams + 28);
            pickExit = *(Int32*)(pParams + 32);
            numberHuman = *(Int32*)(pParams + 36);
            // The IP begins right after numberHuman, at 40.
            Module1.CopyFromNative((SByte*)(pParams + 40), serverIP);
        }

        public unsafe void Export(tagVSCObjectLeaveToShow* pVSCQtimeObjectToShow)
        {
            byte* pParams = (byte*)pVSCQtimeObjectToShow;
            *(bool*)pParams = fullDetail;
            *(Int32*)(pParams + 4) = ChannelID;
            *(Int32*)(pParams + 8) = objectLabel;
            *(Int32*)(pParams + 12) = srvEnter;
            *(Int32*)(pParams + 16) = srvExit;
            *(Int32*)(pParams + 20) = regEnter;
            *(Int32*)(pParams + 24) = regExit;
            *(Int32*)(pParams + 28) = pickEnter;
            *(Int32*)(pParams + 32) = pickExit;
            *(Int32*)(pParams + 36) = numberHuman;
            Module1.CopyToNative(serverIP, (SByte*)(pParams + 40));
        }
    };
}
