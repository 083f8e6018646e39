namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Enumeration to show conditions that will pops open paste to show the message
    /// </summary>
    public enum E_PasteToShowCondition
    {
        //User has the permission to rename the bundle
        RenameAllowed,

        //Bundle cannot be rename
        RenameNotAllowed,

        //Bundle name is the same and either trigger output or filestore cannot be override
        CannotOverride,

        //Paste should not show
        NotAShow
    }
}
