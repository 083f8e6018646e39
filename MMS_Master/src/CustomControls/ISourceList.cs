/*
 * Operations on a source list: refresh it, set or get the selected ID, filter text, scroll lock,
 * and enable the None button.
 */
namespace MMS_Master.CustomControls
{
    public interface ISourceList
    {
        void Refresh();
        void SetSelectedID(int id);
        int GetSelectedID();
        void SetNoneEnableButton(bool isEnabled);
        void SetFilterText(string text);
        void SetScrolllock(bool isLocked);
    }
}
