using System.Windows;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// The dialog the image store library keeps a list of (ImageStore_Library.dlgBoxes); nothing
    /// shows one yet.
    /// </summary>
    public class MMS_AllOkCancel_Dialog_Box : Window
    {
    }
}
