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
}
