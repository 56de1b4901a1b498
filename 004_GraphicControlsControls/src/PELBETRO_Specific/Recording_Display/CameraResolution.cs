/*
 * Pairs a video input standard with a recording resolution so the pair can be shown as text.
 * ToString gives "Disabled" when the resolution is VDR_NONE; otherwise it asks DisplayAux to turn
 * the two values into a pixel size and prints it as width x height.
 */
using System.Drawing;
using CSEnvironment;

using GraphicControls.Controls.PELBETRO_Specific.Video_Display;

namespace GraphicControls.Controls.PELBETRO_Specific.Recording_Display
{
		/// <summary>
		/// Summary description for CameraResolution.
		/// </summary>
		internal class CameraResolution
		{
				protected ANALOG_VIDEO_INPUT_STANDARD videoStandard;
				private VIDEO_DATA_RESOLUTION resolution;

				public CameraResolution(ANALOG_VIDEO_INPUT_STANDARD _videoStandard, 
						VIDEO_DATA_RESOLUTION _resolution) 
				{
						videoStandard = _videoStandard;
						resolution = _resolution;
				}

				public override string ToString()
				{
						// VDR_NONE is caught first, so DisplayAux is never asked to convert it.
						if (resolution == VIDEO_DATA_RESOLUTION.VDR_NONE)
						{
								return "Disabled";
						}
						else
						{
								Size s = DisplayAux.VideoResolutionToPixels(resolution, videoStandard);
								// A Size of 640 by 480 is printed as "640x480", with no spaces.
								return s.Width+"x"+s.Height;                              
						}
				}

				internal VIDEO_DATA_RESOLUTION Resolution
				{
						get { return resolution; }
				}
		}
}
