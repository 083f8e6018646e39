/*
 * Dialog outcomes: yes and no for one item or for all, IgnoreAll, Ok, Cancel and None.
 */
namespace MMS_Master.CustomControls
{
    public enum MMS_DialogResult
    {
        Yes,
        YesToAll,
        No,
        NoToAll,
        IgnoreAll,
        Ok,
        Cancel,
        None,
    }
}
