using GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup;

namespace GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Usage
{
    #region Events and delegates
    public delegate void RequestStorageUsageEventHandler(object Sender, StorageUsageEventArgs e);
    internal delegate void ThreadStorageUsageEventDelegate(object sender, ThreadStorageUsageEventArgs e);
    #endregion

    #region Enumerations
    /// <summary>
    /// Specify the action for thread reset logic.
    /// </summary>
    internal enum STORAGE_USAGE_ACTION { NONE = 0, SET_USAGE, COUNT};
    #endregion

    #region Event arguments
    /// <summary>
    /// The storage figures a storage usage control shows or asks for (the units of the recorder's
    /// answer).
    /// </summary>
    public class StorageUsageEventArgs : System.EventArgs
    {
        public int totalSpace;
        public int freeSpace;

        public StorageUsageEventArgs(int _totalSpace, int _freeSpace)
        {
            totalSpace = _totalSpace;
            freeSpace = _freeSpace;
        }
    }

    /// <summary>
    /// A request to a storage usage control, carried to its UI thread.
    /// </summary>
    internal class ThreadStorageUsageEventArgs : System.EventArgs
    {
        internal STORAGE_USAGE_ACTION action;
        internal int totalSpace;
        internal int freeSpace;

        internal ThreadStorageUsageEventArgs(STORAGE_USAGE_ACTION _action, int _totalSpace, int _freeSpace)
        {
            action = _action;
            totalSpace = _totalSpace;
            freeSpace = _freeSpace;
        }
    }
    #endregion
}
