namespace CPPWrapper
{
    /// <summary>
    /// One IntelliZone preset of a channel: the zone in percent of the picture, the change that
    /// triggers it and what the PTZ and the control output do then.
    /// </summary>
    public class CSIZ_IndividualSetting
    {
        public sbyte[] szIntelliPresetName;
        public int xPercent;
        public int yPercent;
        public int wPercent;
        public int hPercent;
        public int nPercentOfChanges;
        public int nGoToPresetID;
        public int nDwellTime;
        public int nPriority;
        public int nControlOutput;
        public int nRelativeCameraID;
        public int nRelativePresetID;
    }

    public class CSIZ_Size
    {
        public int cx;
        public int cy;
    }

    public class CSIZ_Time
    {
        public int nHour;
        public int nMinute;
        public int nSecond;
    }

    /// <summary>
    /// IntelliZone settings of one channel: its presets and the active time from ATS to ATE.
    /// </summary>
    public class CSIZ_ChannelSetting
    {
        public bool bEnable;
        public int nFirstPresetPosition;
        public CSIZ_Size sImageSize;
        public int nSensitivity;
        public int nFleshTime;
        public bool bAdjustAllCamera;
        public bool b24Hour;
        public int nDwellTimeMovePreset;
        public CSIZ_Time ATS;
        public CSIZ_Time ATE;
        public CSIZ_IndividualSetting[] pIndivs;
    }

    /// <summary>
    /// IntelliZone settings of all 64 channels, 10 presets each.
    /// </summary>
    public class CSAllIZ_ChannelSetting
    {
        public CSIZ_ChannelSetting[] pAllSettings;

        /// <summary>
        /// Makes all 64 channels with their 10 presets, each preset name 64 bytes.
        /// </summary>
        public void Init()
        {
            pAllSettings = new CSIZ_ChannelSetting[64];
            for (int i = 0; i < 64; i++)
            {
                pAllSettings[i] = new CSIZ_ChannelSetting();
                pAllSettings[i].sImageSize = new CSIZ_Size();
                pAllSettings[i].ATS = new CSIZ_Time();
                pAllSettings[i].ATE = new CSIZ_Time();
                pAllSettings[i].pIndivs = new CSIZ_IndividualSetting[10];
                for (int j = 0; j < 10; j++)
                {
                    pAllSettings[i].pIndivs[j] = new CSIZ_IndividualSetting();
                    pAllSettings[i].pIndivs[j].szIntelliPresetName = new sbyte[64];
                }
            }
        }
    }
}
