/*
 * One detected box with its region, a 16-element label and two trigger flags.
 */
using System;

namespace CPPWrapper
{
    public class CSVSCDetectionBox
    {
        public CSVLGRect humanRegion;
        public SByte[] humanLabel;
        public bool bCoffeeTriggered;
        public bool bCashierTriggered;
    };
}
