using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using GraphicControls.Controls.Misc;
using CSEnvironment;

namespace GraphicControls.Utils
{
	public class ResourceHelper
	{

		/// <summary>
		/// Builds a path of one-pixel-high rectangles, one per horizontal run of shape pixels.
		/// Default mode keeps pixels not equal to the key; ColorKeyOpaque keeps only pixels equal
		/// to it.
		/// </summary>
		public static GraphicsPath BitmapToGraphicsPath(Bitmap bitmap, Color transparencyKey, TransparencyMode mode)
		{
			if (bitmap == null)
			{
				throw new ArgumentNullException("Bitmap", "Bitmap cannot be null!");
			}
			bool reverse = (mode == TransparencyMode.ColorKeyOpaque);
			GraphicsUnit unit = GraphicsUnit.Pixel;
			RectangleF bounds = bitmap.GetBounds(ref unit);
			Rectangle r = new Rectangle((int)bounds.Left, (int)bounds.Top, (int)bounds.Width, (int)bounds.Height);
			// Packs the key in the same ARGB order as a locked 32bpp pixel, e.g. opaque magenta
			// (A255 R255 G0 B255) gives 0xFFFF00FF.
			uint tRGBA = (uint)(((transparencyKey.A << 24) | (transparencyKey.R << 16) | (transparencyKey.G << 8) | transparencyKey.B) & 0xffffffff);
			// Locking as Format32bppArgb makes every pixel exactly one uint whatever the bitmap's
			// own format, so one compare per pixel matches the key.
			BitmapData bmData = bitmap.LockBits(r, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			unsafe
			{
				var pixelPtr = (uint*)bmData.Scan0;
				int pixelCount = (int)bounds.Height;
				int pixelPerRow = (int)bounds.Width;
				var path = new GraphicsPath();
				for (int i = 0; i < pixelCount; i++)
				{
					var address = (byte*)pixelPtr;
					int j = 0;
					while (j < pixelPerRow)
					{
						// Comparison is exact, so a pixel differing from the key in alpha alone
						// still counts as different.
						if (reverse ^ ((*pixelPtr & 0xffffffff) != tRGBA))
						{
							// Example: row K K X X X K with key K in default mode adds the
							// rectangle (2, i, 3, 1).
							int startX = j;
							while (j < pixelPerRow && (reverse ^ ((*pixelPtr & 0xffffffff) != tRGBA)))
							{
								j++;
								pixelPtr++;
							}
							path.AddRectangle(new Rectangle(startX, i, j - startX, 1));
						}
						// Steps past the pixel that ended the run, which does not belong to the
						// shape; after a run reaching the row end this overshoots and ends the
						// row.
						j++;
						pixelPtr++;
					}
					// Rows start at the saved row address plus Stride, because Stride can exceed
					// Width*4 and the pointer is past the row end by now.
					pixelPtr = (uint*)(address + bmData.Stride);
				}
				bitmap.UnlockBits(bmData);
				return path;
			}
		}

		public static Region BitmapToRegion(Bitmap bitmap, Color transparencyKey, TransparencyMode mode)
		{
			// The path is only needed to build the region, so it is disposed here.
			var path = BitmapToGraphicsPath(bitmap, transparencyKey, mode);
			var reg = new Region(path);
			path.Dispose();
			return reg;
		}

		public static Cursor LoadCursor(Type assemblyType, string cursorName)
		{
			Assembly assembly = Assembly.GetAssembly(assemblyType);
			//cursorName is something like MyCompany.MyApp.open.cur (where MyApp is namespace of assemblyType)
			Stream stream = assembly.GetManifestResourceStream(cursorName);
			return new Cursor(stream);
		}

		public static Icon LoadIcon(Type assemblyType, string iconName)
		{
			Assembly assembly = Assembly.GetAssembly(assemblyType);
			//iconName is something like MyCompany.MyApp.test.ico (where MyApp is namespace of assemblyType)
			Stream stream = assembly.GetManifestResourceStream(iconName);
			return new Icon(stream);
		}

		public static Icon LoadIcon(Assembly _assembly, string iconName)
		{
			//iconName is something like MyCompany.MyApp.test.ico (where MyApp is namespace of assemblyType)
			Stream stream = _assembly.GetManifestResourceStream(iconName);
			return new Icon(stream);
		}

		/// <summary>
		/// Picks the image of the requested size from the icon, or the closest one it holds.
		/// </summary>
		public static Icon LoadIcon(Type assemblyType, string iconName, Size iconSize)
		{
			Icon _icon = LoadIcon(assemblyType, iconName);
			return new Icon(_icon, iconSize);
		}

		public static Bitmap LoadBitmap(Assembly _assembly, string _resourceName, string _stringName, CultureInfo _culture)
		{
			return LoadBitmap(_assembly, _resourceName, _stringName, _culture, false, new Point(0, 0));
		}

		/// <summary>
		/// Errors are shown in a message box and null is returned, as it is when the name is
		/// absent. With _makeTransparent, the colour at _transparentPixel becomes transparent
		/// across the whole bitmap.
		/// </summary>
		public static Bitmap LoadBitmap(Assembly _assembly, string _resourceName, string _stringName, CultureInfo _culture, bool _makeTransparent, Point _transparentPixel)
		{
			ResourceManager resManager = new ResourceManager(_resourceName, _assembly);
			Bitmap bmp = null;
			try
			{
				bmp = (Bitmap)resManager.GetObject(_stringName, _culture);
			}
			catch (MissingManifestResourceException)
			{
				MessageBox.Show("Missing " + _resourceName + ".resx resource file", "Resource not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return bmp;
			}
			catch (Exception _e)
			{
				MessageBox.Show(_e.ToString(), "Resource Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return bmp;
			}
			if (bmp == null)
			{
				//the object does not exist in resource
				return bmp;
			}
			if (_makeTransparent == true)
			{
				bmp.MakeTransparent(bmp.GetPixel(_transparentPixel.X, _transparentPixel.Y));
			}
			return bmp;
		}

		public static Bitmap LoadBitmap(string imageName)
		{
			return LoadBitmap(Assembly.GetExecutingAssembly(), imageName, false, new Point(0, 0));
		}

		public static Bitmap LoadBitmap(Assembly assembly, string imageName)
		{
			return LoadBitmap(assembly, imageName, false, new Point(0, 0));
		}

		public static Bitmap LoadBitmap(Type assemblyType, string imageName)
		{
			return LoadBitmap(assemblyType, imageName, false, new Point(0, 0));
		}

		public static Bitmap LoadBitmap(Type assemblyType, string imageName, Point transparentPixel)
		{
			return LoadBitmap(assemblyType, imageName, true, transparentPixel);
		}

		protected static Bitmap LoadBitmap(Type assemblyType, string imageName, bool makeTransparent, Point transparentPixel)
		{
			Bitmap image = null;
			Assembly assembly = Assembly.GetAssembly(assemblyType);
			image = LoadBitmap(assembly, imageName, makeTransparent, transparentPixel);
			return image;
		}

		//imageName is something like $assembly$.MyCompany.MyApp.open.bmp (where MyApp is namespace of assemblyType)
		protected static Bitmap LoadBitmap(Assembly assembly, string imageName, bool makeTransparent, Point transparentPixel)
		{
			Bitmap image = null;
			Stream stream = assembly.GetManifestResourceStream(imageName);
			if (stream != null)
			{
				image = new Bitmap(stream);
				if (makeTransparent == true)
				{
					Color c = image.GetPixel(transparentPixel.X, transparentPixel.Y);
					image.MakeTransparent(c);
				}
			}
			return image;
		}

		public static ImageList LoadBitmapStrip(Type assemblyType, string imageName, Size imageSize)
		{
			return LoadBitmapStrip(assemblyType, imageName, imageSize, false, new Point(0, 0));
		}

		public static ImageList LoadBitmapStrip(Type assemblyType, string imageName, Size imageSize, Point transparentPixel)
		{
			return LoadBitmapStrip(assemblyType, imageName, imageSize, true, transparentPixel);
		}

		public static ImageList LoadBitmapStrip(Assembly assembly, string imageName, Size imageSize)
		{
			return LoadBitmapStrip(assembly, imageName, imageSize, false, Point.Empty);
		}

		public static ImageList LoadBitmapStrip(Type assemblyType, string imageName, Size imageSize, bool makeTransparent, Point transparentPixel)
		{
			return LoadBitmapStrip(Assembly.GetAssembly(assemblyType), imageName, imageSize, makeTransparent, transparentPixel);
		}
		//imageName is something like $assembly$.Controls.comboArrow.bmp (where Controls is namespace of assemblyType)
		public static ImageList LoadBitmapStrip(Assembly assembly, string imageName, Size imageSize, bool makeTransparent, Point transparentPixel)
		{
			ImageList imlist = new ImageList();
			imlist.ImageSize = imageSize;
			Assembly _assembly = assembly;
			Stream stream = _assembly.GetManifestResourceStream(imageName);
			if (stream != null)
			{
				var image = new Bitmap(stream);
				if (makeTransparent == true)
				{
					Color c = image.GetPixel(transparentPixel.X, transparentPixel.Y);
					image.MakeTransparent(c);
				}
				imlist.Images.AddStrip(image);
			}
			return imlist;
		}

		public static string LoadString(Assembly _assembly, string _resourceName, string _stringName)
		{
			// Invariant culture reads the neutral resources; GetString returns null for an unknown
			// name.
			return LoadString(_assembly, _resourceName, _stringName, CultureInfo.InvariantCulture);
		}

		public static string LoadString(Assembly _assembly, string _resourceName, string _stringName, string _culture)
		{
			// A neutral name such as "en" becomes a specific culture, e.g. "en-US".
			return LoadString(_assembly, _resourceName, _stringName, CultureInfo.CreateSpecificCulture(_culture));
		}

		public static string LoadString(Assembly _assembly, string _resourceName, string _stringName, CultureInfo _culture)
		{
			ResourceManager resManager = new ResourceManager(_resourceName, _assembly);
			return resManager.GetString(_stringName, _culture);
		}
		
	}

	//application wait and normal cursor class
	//it must connected with a form as the main object
	//we can add any control (or its parent form)to the array of controles or form
	//and then set the settain state for all added controls (or form)
	public class CursorHelper
	{
		public enum CURSOR_STATE
		{
			NORMAL = 0,
			WAIT = 1,
		};

		private System.Windows.Forms.Form form; //main form handle
		private Cursor cursorOld; //holding the old state of cursor
		private Cursor cursor; //holding the current state of cursor
		private CURSOR_STATE state; //holding current state of cursor

		public CursorHelper()
			: this(null)
		{
		}
		/// <summary>
		/// Duplicates are refused by JoinControl, so each control appears at most once.
		/// </summary>
		private System.Collections.ArrayList controls = new System.Collections.ArrayList();
		public CursorHelper(System.Windows.Forms.Form _form)
		{
			Form = _form;
		}

		// insert a control into controls list
		// input: Control object
		// output: true upon success
		public bool JoinControl(Control _control)
		{
			if (!controls.Contains(_control)) //check to see if the same control havn't already exist
			{
				controls.Add(_control); //if not, add the control
				return true;
			}
			return false;
		}

		//to remove a control from array
		public bool ReleaseControl(Control _control)
		{
			if (controls.Contains(_control)) //see or the control exist in array
			{
				controls.Remove(_control); //remove it
				return true;
			}
			return false;
		}

		//to clear control list
		public bool ReleaseAllControls()
		{
			if (controls.Count > 0)
			{
				controls.Clear();
				return true;
			}
			return false;
		}

		//Indicate whether the list contains the specified control
		public bool ContainsControl(Control _control)
		{
			return controls.Contains(_control);
		}

		public System.Windows.Forms.Form Form
		{
			get { return form; }
			set { form = value; }
		}

		/// <summary>
		/// State starts as NORMAL, so setting NORMAL first does nothing. WAIT also disables the
		/// form to block input until NORMAL enables it again.
		/// </summary>
		public CURSOR_STATE SetState
		{
			get { return state; }
			set
			{
				//object should not be null,
				//and new state should be different from old state
				if (form == null || state == value)
				{
					return;
				}
				state = value;
				// Keeps the cursor shown before this change.
				cursorOld = cursor;
				switch (state)
				{
					case CURSOR_STATE.NORMAL:
						cursor = Cursors.Default;
						form.Enabled = true;
						break;
					case CURSOR_STATE.WAIT:
						cursor = Cursors.WaitCursor;
						form.Enabled = false;
						break;
				}
				form.Cursor = cursor;
			}
		}
	}
}
