/*
 * Loads the named skins from SkinResource.resx once, in the static constructor, and exposes them
 * as an array and through a lookup by name. Each resource entry becomes a Skin whose Name is the
 * entry key and whose Path is the string form of its value.
 */
using System.Collections;
using System.Resources;

namespace GraphicControls.Utils
{
	public class Skin
	{
        private string name = "";
        private string path = "";

        public Skin(string _name, string _path)
        {
			name = _name;
			path = _path;
		}

        #region Properties
		#region Name
		public string Name
		{
			get
			{
				return name;
			}
		}
		#endregion
		#region Path
		public string Path
		{
			get
			{
				return path;
			}
		}
		#endregion
		#endregion
	}

	public class Skins
	{
		private static ArrayList items;

		static Skins()
		{
			items = new ArrayList();

			// The file name is relative to the process's current directory; if reading fails, the
			// static constructor throws and every later use of Skins throws
			// TypeInitializationException.
			ResXResourceReader reader = new ResXResourceReader("SkinResource.resx");

			foreach(System.Collections.DictionaryEntry entry in reader)
			{
				items.Add(new Skin(entry.Key.ToString(), entry.Value.ToString()));
			}
            
			reader.Close();
		}
		#region Properties
        #region Items
        public static Skin[] Items
        {
            get
            {
                // Each read returns a new array, so changes to it do not reach the stored list.
                return (Skin[])items.ToArray(typeof(Skin));
            }
        }
        #endregion
		#endregion

        #region Public methods
        public static bool Contains(string _skinName)
        {
            // Each read of Items builds a fresh copy of the list. The name comparison is exact and
            // case-sensitive.
            for (int j = 0; j < Items.GetLength(0); j++)
            {
                if (Items[j].Name == _skinName)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
