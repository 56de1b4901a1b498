/*
 * Two plain data holders for text overlay setup: event arguments pairing a setup action with
 * either a list or a flag, and a set of integer overlay settings that all start at zero.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Text;

namespace GraphicControls.Controls.PELBETRO_Specific.Text_Overlay
{
    internal class ThreadTextOverlayEventArgs : EventArgs
    {
        internal TEXTOVERLAY_SETUP_ACTION action;
        internal ArrayList mtextoverlay;
        internal bool bEnableDataCollector;

        /// <summary>
        /// Only the action is set; mtextoverlay stays null and bEnableDataCollector stays false.
        /// </summary>
        public ThreadTextOverlayEventArgs(TEXTOVERLAY_SETUP_ACTION _action)
        {
            action = _action;
        }

        /// <summary>
        /// Holds the caller's list reference itself; bEnableDataCollector stays false.
        /// </summary>
        public ThreadTextOverlayEventArgs(TEXTOVERLAY_SETUP_ACTION _action, ArrayList rts)
        {
            action = _action;
            mtextoverlay = rts;
        }

        /// <summary>
        /// mtextoverlay stays null with this constructor.
        /// </summary>
        public ThreadTextOverlayEventArgs(TEXTOVERLAY_SETUP_ACTION _action, bool bEnableDC)
        {
            action = _action;
            bEnableDataCollector = bEnableDC;
        }
    }

    public class TextOverlayParam
    {
        public int child = 0;
        public int nshowColor = 0;
        public int toLive = 0;
        public int todFunction = 0;
        public int nBrightness = 0;
        public int sd = 0;
        public int tdt = 0;
        /// <summary>
        /// Each of these four arrays has exactly two entries, both zero until assigned.
        /// </summary>
        public int[] widthPercent = new Int32[2] { 0, 0 };
        public int[] hsPercent = new Int32[2] { 0, 0 };
        public int[] heightPercent = new Int32[2] { 0, 0 };
        public int[] vsPercent = new Int32[2] { 0, 0 };

        public TextOverlayParam()
        {
        }
    }
}
