/*
 * Names what a keyboard entry is used for: creating a folder or renaming.
 */
namespace MMS_Master.CustomControls
{
    public enum E_KeyboardUsage
    {
        CreateFolder,
        Renaming,  
    }
}
