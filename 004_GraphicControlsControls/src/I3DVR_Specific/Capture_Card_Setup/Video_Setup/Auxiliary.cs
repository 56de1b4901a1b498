/*
 * Turns a resolution and video standard into display text and orders combo items by the pixel area
 * that such text describes. CameraResolution yields "Disabled" or a "WxH" string sized by
 * DisplayAux, and ComboBoxResolutionComparer parses each item's text back into width and height,
 * multiplying them for the comparison.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.ComboBoxes;
using ComboBoxFlat = GraphicControls.Controls.ComboBoxes.ComboBoxFlat;

namespace GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup
{
	/// <summary>
	/// Holds a camera video resolution and formats it for display.
	/// </summary>
	internal class CameraResolution
	{
		protected  ANALOG_VIDEO_INPUT_STANDARD videoStandard;
		private  VIDEO_DATA_RESOLUTION resolution;
	  
		//-----------------------------------------------------------------------------------
		public CameraResolution(ANALOG_VIDEO_INPUT_STANDARD _videoStandard, VIDEO_DATA_RESOLUTION _resolution)
		{
			videoStandard = _videoStandard;
			resolution    = _resolution;
		}

		//-----------------------------------------------------------------------------------
		public override string ToString()
		{
			// An unknown resolution skips the pixel lookup and is shown as "Disabled".
			if(resolution == VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_UNKNOWN)
				return "Disabled";
			
			Size videoInputSize = DisplayAux.VideoResolutionToPixels(resolution, videoStandard);
			return (videoInputSize.Width.ToString() + "x" + videoInputSize.Height.ToString());
		}

		internal VIDEO_DATA_RESOLUTION Resolution 
		{ 
			get { return resolution; } 
		}

		internal ANALOG_VIDEO_INPUT_STANDARD VideoStandard 
		{ 
			get { return videoStandard; } 
		} 
	}

	//===================================================================================
	internal class ComboBoxResolutionComparer : IComparer
	{
		/// <summary>
		/// Public so callers can switch direction; the default Descending negates each comparison
		/// result.
		/// </summary>
		public  SortOrder order = SortOrder.Descending;

		public int Compare(object x, object y)
		{
			int result = 0;
			try
			{
				ComboBoxFlat.ComboItem iX = (ComboBoxFlat.ComboItem) x;
				ComboBoxFlat.ComboItem iY = (ComboBoxFlat.ComboItem) y;

				string[] xStrSplit = iX.ToString().Split('x');
				string[] yStrSplit = iY.ToString().Split('x');
				
				// Sorting is by area: "640x480" gives 307200 and "320x240" gives 76800, so the raw
				// result is 1, negated to -1 under Descending, which puts 640x480 first.
				int w1 = int.Parse(xStrSplit[0]) * int.Parse(xStrSplit[1]);
				int w2 = int.Parse(yStrSplit[0]) * int.Parse(yStrSplit[1]);

				if(w1 < w2)
					result = -1;
				else if(w1 > w2)
					result = 1;
				else result = 0;
			}
			catch(Exception) 
			{
				// Text not in WxH form, such as "Disabled" whose split has no second part,
				// compares equal to everything.
				result = 0;
			}
			return (order == SortOrder.Descending) ? (-result) : result;
		}
	}
}
