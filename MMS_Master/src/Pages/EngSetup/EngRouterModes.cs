/*
 * Router setup mode: None, Add or Edit.
 */
namespace MMS_Master.Pages.EngSetup
{
    public enum EngRouterModes
    {
        None,
        Add,
        Edit
    }
}
