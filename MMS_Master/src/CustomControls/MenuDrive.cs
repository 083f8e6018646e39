/*
 * Item listed in place of C:\ in the drive view when the system drive is hidden, pointing to a
 * fixed user folder.
 */
namespace MMS_Master.CustomControls
{
    public class MenuDrive : IBrowserItem
    {
        #region Properties

        public string Name
        {
            get { return "Menu C:\\"; }
        }

        public string FullName
        {
            get { return @"C:\K_FRAME\user"; }
        }
        #endregion
    }
}
