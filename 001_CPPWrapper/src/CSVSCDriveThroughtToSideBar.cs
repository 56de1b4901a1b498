/*
 * Copies a native record whose field order differs from the declarations here: numberCar at 0,
 * stayPeriod at 4, ChannelID at 8 and the server IP from 12. Init allocates the 128-element IP
 * buffer and must run before Import, which fills that buffer in place.
 */
using System;

namespace CPPWrapper
{
    public class CSVSCDriveThroughtToSideBar
    {
        public Int32 ChannelID;
        public Int32 numberCar;
        public Int32 stayPeriod;
        public SByte[] serverIP;
        public void Init()
        {
            serverIP = new SByte[128];
            ChannelID = -1;
            numberCar = -1;
            stayPeriod = 0;
        }

        public unsafe void Import(tagVSCDriveThroughtToSideBar* pVSCDriveThroughtToSideBar)
        {
            byte* pParams = (byte*)pVSCDriveThroughtToSideBar;
            ChannelID = *(Int32*)(pParams + 8);
            numberCar = *(Int32*)pParams;
            stayPeriod = *(Int32*)(pParams + 4);
            Module1.CopyFromNative((SByte*)(pParams + 12), serverIP);
        }

        public unsafe void Export(tagVSCDriveThroughtToSideBar* pVSCDriveThroughtToSideBar)
        {
            byte* pParams = (byte*)pVSCDriveThroughtToSideBar;
            *(Int32*)(pParams + 8) = ChannelID;
            *(Int32*)pParams = numberCar;
            *(Int32*)(pParams + 4) = stayPeriod;
            Module1.CopyToNative(serverIP, (SByte*)(pParams + 12));
        }
    };
}
