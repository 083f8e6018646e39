/*
 * Selects how much of a file goes into a string: name, name with extension, or full path.
 */
namespace MMS_Master.CustomControls
{
    public enum E_FileStringType
    {
        NameOnly,
        NameExt,
        FullPath
    }
}
