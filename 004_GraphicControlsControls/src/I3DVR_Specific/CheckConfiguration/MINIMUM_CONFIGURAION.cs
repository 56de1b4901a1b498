using System;

namespace GraphicControls.Controls.PELBETRO_Specific.CheckConfiguration
{
    /// <summary>
    /// Holds only constants. Changing a value changes both the checked threshold and, for the TEXT
    /// fields, only what is shown, so keep each pair in step by hand.
    /// </summary>
    class MINIMUM_CONFIGURAION
    {
        // CPU speed 
        public const string CPU_NAME = "Intel(R) Pentium(R) 4";
        public const int CPU_SPEED = 1600;           //note: frequency MHZ
        /// <summary>
        /// Uses the same MHz unit as CPU_SPEED, with a higher bar for a single-processor
        /// configuration.
        /// </summary>
        public const int CPU_SINGLE_SPEED = 2900;   //Single processor configuration
        // physical memory
        public const int PHYSICAL_MEMORY = 256000000;
        // video adapter
        public const int VIDEO_MEMORY = 64000000;
        public const string VIDEO_CHIPSET = "ATI Technologies";
        // operating system
	    public const string OS_NAME = "Microsoft Windows XP";
        // These are for Trade_show
        public const string CPU_NAME_TEXT = "Intel(R) Pentium(R) 4";
        public const string CPU_SPEED_TEXT = "1.7Ghz";       //module value = 1600mhz
        /// <summary>
        /// Display text only. The checked value is PHYSICAL_MEMORY, 256,000,000 bytes, which is
        /// below 256 MiB (268,435,456).
        /// </summary>
        public const string PHYSICAL_MEMORY_TEXT = "256MB of RAM";
        public const string VIDEO_MEMORY_TEXT = "64MB of RAM";
        public const string VIDEO_CHIPSET_TEXT = "ATI Technologies";
        public const string OS_NAME_TEXT = "Microsoft Windows XP";
        // These are for Remote
        public const int PHYSICAL_MEMORY_REMOTE =  256000000;
        public const string PHYSICAL_MEMORY_TEXT_REMOTE = "256MB of RAM";
        public const string CPU_SPEED_TEXT_REMOTE = "1.7Ghz";
    }
}
