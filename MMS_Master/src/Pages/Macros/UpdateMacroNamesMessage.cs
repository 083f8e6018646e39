using UIShared.UIUpdate;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Refreshes the macro names of the copy/swap model once the macro name list is ready.
    /// </summary>
    public class UpdateMacroNamesMessage : UIModelUpdateMessage<MacroCopySwapModel>
    {
        public override void UpdateUI()
        {
            Model.UpdateMacroItems();
        }
    }
}
