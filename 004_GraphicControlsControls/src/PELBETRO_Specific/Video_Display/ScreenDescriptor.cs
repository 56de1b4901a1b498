/*
 * Describes one screen of the video display as plain public fields: its view number, background
 * rectangle, caption text with its style and corner, frame style and margins, a time-search
 * instant and a raw surface pointer. Visible is derived from the background rectangle alone.
 * Setting the culture passes a changed culture on to the time-search instant.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Resources;
using System.Reflection;

using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	#region Screen_Descriptor
	public class Screen_Descriptor : GlobalizationInterface
	{
		#region Private Members
		CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
		#endregion ~Private Members

		#region Public Member
		public int ViewNumber = -1;

		public Rectangle BackgroundRect = Rectangle.Empty;

		public FontStyle TextStyle;
		public int TextSize;
		public Color TextColor;
		public FontFamily TextFamily;
		public Font TextFont;
		public String Text;
		public DRAW_CONNER TextConner;
		public int TextMarginX;
		public int TextMarginY;

		public Color FrameColor;
		public int FrameWidth;
		public DashCap FrameDashCap;
		public DashStyle FrameDashStyle;
		public int FrameMarginX;
		public int FrameMarginY;
		public DisplayTimeSearchInstant timeSearchInstant;

		public unsafe byte* SurfacePointer = null;
		#endregion ~Public Members

		public unsafe Screen_Descriptor()
		{
		}

		#region Public Properties
		/// <summary>
		/// Gets or sets the UI culture used by this screen.
		/// </summary>
		public CultureInfo CurrentUICulture
		{
			get
			{
				return (this.cultureInfo);
			}
			set
			{
				// The names are compared case-sensitively under the invariant culture, so
				// assigning a culture with the same name, such as "en-US" again, changes nothing
				// and skips the re-application.
				if(String.Compare(cultureInfo.Name,value.Name,false,CultureInfo.InvariantCulture) != 0 )
				{
					this.cultureInfo = value;
					this.timeSearchInstant.CurrentUICulture = value;
					ApplyCurrentUICulture();
				}
			}
		}


		/// <summary>
		/// Gets whether this screen is visible or not
		/// </summary>
		internal bool Visible
		{
			get
			{
				// A rectangle with zero width or height, such as the default Rectangle.Empty,
				// counts as hidden whatever its position.
				if ( (this.BackgroundRect.Width == 0) || (this.BackgroundRect.Height == 0) )
					return false;
				return (true);
			}
		}
		#endregion ~Public Properties

		#region Public Methods
		public void ApplyCurrentUICulture()
		{}
		#endregion ~Public Methods
	}
	#endregion Screen_Descriptor
}
