/*
 * Builds UI update messages for a Macro_Catalog control and carries out their refresh. The factory
 * wraps the control, plus an index for catalog updates, in a message. Each message's UpdateUI then
 * calls the matching refresh method on TargetControl.ViewModel.
 */
using Devices.CplParameters;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.Macros
{
    public class MacroCatalogUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdateMacroCatalogMessage(Macro_Catalog control, int index)
        {
            var message = new UpdateMacroCatalogMessage()
            {
                TargetControl = control,
                Index = index
            };

            return message;
        }

        public UIUpdateMessage CreateUpdateMacroItemsMessage(Macro_Catalog control)
        {
            var message = new UpdateMacroItemsMessage()
            {
                TargetControl = control
            };

            return message;
        }
    }

    public class UpdateMacroCatalogMessage : UIUpdateMessage<Macro_Catalog>
    {
        public int Index { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateMacroCatalog();
        }

        /// <summary>
        /// Mixes Index into the base hash with XOR, so catalog messages that differ only in index
        /// usually hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ Index.GetHashCode();
        }
    }

    public class UpdateMacroItemsMessage : UIUpdateMessage<Macro_Catalog>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateMacroItems();
        }
    }
}
