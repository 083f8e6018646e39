/*
 * Classifies browser items by their concrete type; a DriveAdapter counts as none of file, folder
 * or menu drive, so all three return false for it.
 */
namespace MMS_Master.CustomControls
{
    public static class IBrowserItemExtension
    {
        public static bool IsFile(this IBrowserItem obj)
        {
            return ((obj is FileAdapter) && !((obj as FileAdapter).IsFolder));
        }

        public static bool IsFolder(this IBrowserItem obj)
        {
            return ((obj is FileAdapter) && ((obj as FileAdapter).IsFolder));
        }

        public static bool IsMenuDrive(this IBrowserItem obj)
        {
            return (obj is MenuDrive);
        }
    }
}
