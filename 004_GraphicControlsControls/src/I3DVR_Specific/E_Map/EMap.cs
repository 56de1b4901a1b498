using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.E_Map
{
	/// <summary>
	/// Represents an E-Map (Electronic map).
	/// </summary>
	public class EMap : IDisposable
	{
		#region Private Members

		private string				name 			= String.Empty;
		private string				bgImagePath 	= String.Empty;
		private System.Drawing.Bitmap bgImage;

		private ArrayList			channelItems	= new ArrayList(64);
		private ArrayList			sensorItems 	= new ArrayList(32);
		private ArrayList			controlItems 	= new ArrayList(32);

		private bool 				disposed = false; // Safety if dispose is called twice

		#endregion
		
		#region Constructor / Destructor

		/// <summary>
		/// Creates an E-Map with a name and a background image.
		/// <BR></BR><BR>WARNING: Never call this constructor. It is internally used.</BR>
		/// </summary>
		public EMap(string _name, string _bgImagePath)
		{
			name = _name;
			bgImagePath = _bgImagePath;
			#region Load The Background Image
			// Any load failure only shows a message; the map is still created, and BackgroundImage
			// stays null.
			try
			{
				// An empty path means a map with no background image.
				if (_bgImagePath != "")
				{
					if (bgImage != null)
					{
						bgImage.Dispose();
					}
					// Copying into a new Bitmap and disposing the one read from disk releases the
					// file, which GDI+ otherwise keeps locked for the bitmap's lifetime.
					Bitmap img = new Bitmap(_bgImagePath);
					//Resize the image if its size is too high
					if (img.Width > 640
						&& img.Height > 480 )
					{
						bgImage = new Bitmap(img, new Size(640,
							(img.Height*640)/img.Width));
					}
					else
					{
						bgImage = new Bitmap(img);
					}
					img.Dispose();
				}
				else
				{
					//Release the image
					bgImage = null;
				}
			}
			catch
			{
				
				MessageBox.Show("Can\'t load the specified E-Map image.\n" +
					" Creating the E-Map without image.", "Error While Loading Image",
					MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
			#endregion
		}

		/// <summary>
		/// Finalizer.
		/// </summary>
		~EMap()
		{
			Dispose(false);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the name of the EMap.
		/// </summary>
		public string	Name
		{
			get { return name; }
		}

		/// <summary>
		/// Gets the path of the background image of the EMap.
		/// </summary>
		public string	BackgroundImagePath
		{
			get { return bgImagePath; }
		}

		/// <summary>
		/// Gets all the channel items in this EMap.
		/// </summary>
		public EMapItem[]	ChannelItems
		{
			get
			{
				// ToArray returns a new array, so callers cannot change the stored list through
				// it.
				return (EMapItem[])channelItems.ToArray(typeof(EMapItem));
			}
		}

		/// <summary>
		/// Gets all the sensor items in this EMap.
		/// </summary>
		public EMapItem[]	SensorItems
		{
			get
			{
				return (EMapItem[])sensorItems.ToArray(typeof(EMapItem));
			}
		}

		/// <summary>
		/// Gets all the control items in this EMap.
		/// </summary>
		public EMapItem[]	ControlItems
		{
			get
			{
				return (EMapItem[])controlItems.ToArray(typeof(EMapItem));
			}
		}

		/// <summary>
		/// Gets all the items in this EMap.
		/// </summary>
		public EMapItem[]	AllItems
		{
			get
			{
				// Items come out as all channels first, then sensors, then controls, each in the
				// order they were added.
				ArrayList tmpAr = new ArrayList(128);
				for (int i=0; i < channelItems.Count; i++)
				{
					tmpAr.Add(channelItems[i]);
				}

				for (int i=0; i < sensorItems.Count; i++)
				{
					tmpAr.Add(sensorItems[i]);
				}

				for (int i=0; i < controlItems.Count; i++)
				{
					tmpAr.Add(controlItems[i]);
				}

				return (EMapItem[])tmpAr.ToArray(typeof(EMapItem));
			}
		}

		public System.Drawing.Image BackgroundImage
		{
			get 
			{
				return this.bgImage; 
			}
			set
			{
				// The map disposes whatever bitmap it holds when disposed, so an assigned image
				// becomes owned by it. An Image that is not a Bitmap throws InvalidCastException
				// here.
				this.bgImage = (Bitmap)value;
			}
		}

		#endregion

		#region Internal Methods
		
		/// <summary>
		/// Adds an EMap_Item to the appropriate ArrayList.
		/// </summary>
		/// <param name="_item"></param>
		internal void AddItem(EMapItem _item)
		{
			// An item whose type is none of the three is ignored. The same item can be added more
			// than once.
			switch(_item.ItemType)
			{
				case EMAP_ITEM_TYPE.CHANNEL:
				channelItems.Add(_item);
				break;
				case EMAP_ITEM_TYPE.SENSOR:
				sensorItems.Add(_item);
				break;
				case EMAP_ITEM_TYPE.CONTROL:
				controlItems.Add(_item);
				break;
			}
		}
		
		/// <summary>
		/// Removes an item from the appropriate array list.
		/// </summary>
		/// <param name="_item"></param>
		internal void RemoveItem(EMapItem _item)
		{
			switch(_item.ItemType)
			{
				case EMAP_ITEM_TYPE.CHANNEL:
				for (int i = 0; i < channelItems.Count; i++)
				{
					// Matching is by ItemType and ItemIndex, not by reference, so another instance
					// with the same pair removes the stored one.
					if (((EMapItem)channelItems[i]).ItemType == _item.ItemType &&
						((EMapItem)channelItems[i]).ItemIndex == _item.ItemIndex)
					{
						channelItems.Remove(((EMapItem)channelItems[i]));
					}
				}
				break;
				case EMAP_ITEM_TYPE.SENSOR:
				for (int i = 0; i < sensorItems.Count; i++)
				{
					if (((EMapItem)sensorItems[i]).ItemType == _item.ItemType &&
						((EMapItem)sensorItems[i]).ItemIndex == _item.ItemIndex)
					{
						sensorItems.Remove(((EMapItem)sensorItems[i]));
					}
				}
				break;
				case EMAP_ITEM_TYPE.CONTROL:
				for (int i = 0; i < controlItems.Count; i++)
				{
					if (((EMapItem)controlItems[i]).ItemType == _item.ItemType &&
						((EMapItem)controlItems[i]).ItemIndex == _item.ItemIndex)
					{
						controlItems.Remove(((EMapItem)controlItems[i]));
					}
				}
				break;
			}
		}

		/// <summary>
		/// Removes all items.
		/// </summary>
		internal void RemoveAllItems()
		{
			// This only empties the lists; the background image is kept.
			channelItems.Clear();
			sensorItems.Clear();
			controlItems.Clear();
		}

		#endregion

		#region IDisposable implementation
		public void Dispose()
		{
			// Dispose of managed and unmanaged resources.
			Dispose(true);
			// Tell the garbage collector not to call this object's
			// finalizer, since we've already done all the cleanup, 
			// and finalization will waste time.
			GC.SuppressFinalize(this);
		}
				
		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing">
		/// This Boolean will be true for Dispose calls and false for finalizer calls.
		/// It indicates whether or not to dispose of managed resources.
		/// Managed resources should not be disposed of during a finalizer call because
		/// this can cause problems if the managed resource has already been finalized.
		/// The runtime makes no guarantees regarding the order of finalization,
		/// so managed resources might already have been cleaned up.
		/// </param>
		private void Dispose(bool disposing)
		{
			//Have we been disposed already?
			//If not ...
			if(!this.disposed)
			{
				if (bgImage != null )
				{
					bgImage.Dispose();
				}
			}
			// After the first call later calls do nothing, so calling Dispose twice does not
			// dispose the bitmap twice.
			disposed = true;
		}
		#endregion
	}
}
