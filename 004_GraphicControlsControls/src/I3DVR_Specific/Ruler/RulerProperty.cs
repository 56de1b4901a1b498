using System;
using System.Collections;

namespace GraphicControls.Controls.PELBETRO_Specific.Ruler
{
	#region Event Args.

	/// <summary>
	/// Event data for passing a ruler setup action between threads; the list of rulers is optional
	/// and stays null when the single-argument constructor is used.
	/// </summary>
	class ThreadRulerEventArgs : System.EventArgs
	{
		internal RULER_SETUP_ACTION action;
        internal ArrayList m_arrayRuler;
        public ThreadRulerEventArgs(RULER_SETUP_ACTION _action)
		{
			this.action = _action;
		}

        /// <summary>
        /// The list is stored by reference, so later changes by the sender are seen by the
        /// receiver.
        /// </summary>
        public ThreadRulerEventArgs(RULER_SETUP_ACTION _action, ArrayList arrayRuler)
        {
            action = _action;
            m_arrayRuler = arrayRuler;
        }
	}

	#endregion
    public class RulerProperty
    {
        /// <summary>
        /// Color of the Entire Annotation.
        /// </summary>
        public int nColor;

        /// <summary>
        /// Ruler Unit.
        /// </summary>
        public int nUnit; 

        /// <summary>
        /// Ruler StartX Percent.
        /// </summary>
        public int nPercentStartX;

        /// <summary>
        /// Ruler StartY Percent.
        /// </summary>
        public int nPercentStartY;

        /// <summary>
        /// Ruler EndX Percent.
        /// </summary>
        public int nPercentEndX;

        /// <summary>
        /// Ruler EndY Percent.
        /// </summary>
        public int nPercentEndY;

        /// <summary>
        /// Ruler Live Mode.
        /// </summary>
        public Boolean bLiveMode;

        /// <summary>
        /// Unlike the percent fields, these are floats with no unit shown.
        /// </summary>
        public float fStartPoint;
        public float fEndPoint;
        public float fDistance;
    }
}
