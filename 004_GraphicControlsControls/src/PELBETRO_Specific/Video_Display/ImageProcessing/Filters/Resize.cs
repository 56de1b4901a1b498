using System;
using System.Drawing.Imaging;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters
{
	//
	// class: Resize
	//		Implements image resizing functionality
	//
	public class Resize : IFilter
	{
        #region Instance variables

        /// <summary>
        /// Zero until set; the constructors store values as given, while the properties keep them
        /// in 1 to 5000.
        /// </summary>
        private int newWidth = 0;
        private int newHeight = 0;

		private InterpolationMethod method = InterpolationMethod.Bilinear;
        private byte[] result_buffer;

        #endregion

		#region Constructors

		public Resize()
		{
		}

		public Resize(int newWidth, int newHeight)
		{
			this.newWidth = newWidth;
			this.newHeight = newHeight;
		}

		public Resize(int newWidth, int newHeight, InterpolationMethod method)
		{
			this.newWidth = newWidth;
			this.newHeight = newHeight;
			this.method = method;
		}
		#endregion

        #region Public methods

        public int NewWidth
		{
			get { return newWidth; }
			// Limited to 1 to 5000, e.g. 0 becomes 1 and 8000 becomes 5000.
			set { newWidth = Math.Max(1, Math.Min(5000, value)); }
		}

        /// <summary>
        /// Returns the internal array itself, not a copy.
        /// </summary>
        public byte[] Buffer
        {
            get { return result_buffer; }
        }

		public int NewHeight
		{
			get { return newHeight; }
			set { newHeight = Math.Max(1, Math.Min(5000, value)); }
		}

		public InterpolationMethod Method
		{
			get { return method; }
			set { method = value; }
		}

		#endregion
	}
}
