/*
 * Names the two file browser tabs: remote storage and system storage.
 */
namespace MMS_Master.CustomControls
{
    public enum E_FileBrowserTab
    {
        RemoteStorageTab,
        SystemStorageTab
    }
}
