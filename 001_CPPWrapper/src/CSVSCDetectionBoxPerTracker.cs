/*
 * Fixed set of 50 boxes for one tracker plus the native blockNum count.
 */
using System;

namespace CPPWrapper
{
    public class CSVSCDetectionBoxPerTracker
    {
        public CSVSCDetectionBox[] humanBlock;
        public Int32 blockNum;
    };
}
