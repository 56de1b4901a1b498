using System;

namespace GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup
{
	/// <summary>
	/// The picture settings of an IP camera input, as its colour settings control changed them.
	/// </summary>
	public class IpCameraColorSettingsEventArgs : EventArgs
	{
		public int Brightness;
		public int Contrast;
		public int Hue;
		public int Saturation;

		public IpCameraColorSettingsEventArgs(int _brightness, int _contrast, int _hue, int _saturation)
		{
			Brightness = _brightness;
			Contrast = _contrast;
			Hue = _hue;
			Saturation = _saturation;
		}
	}
}
