/*
 * Wraps the start-number page's three refresh actions as UIUpdateMessage objects aimed at a
 * UserSetups_PPMacroEmemStartNumber control. The factory sets the target control and, for macro
 * and E-MEM messages, an Index. When a message runs UpdateUI, it calls the matching method on the
 * control's ViewModel, and that method refreshes every stripe whatever the Index.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MMS_Master.CustomControls;
using LogNut;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    public class UpdateUIMessageFactory
    {
        /// <summary>
        /// The Index is stored on the message but UpdateUI does not read it; it only feeds the
        /// hash.
        /// </summary>
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateMacroUIMessage(UserSetups_PPMacroEmemStartNumber control, int index)
        {
            UpdateMacroUIMessage message = new UpdateMacroUIMessage();
            message.TargetControl = control;
            message.Index = index;
            return message;
        }

        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateEMEMUIMessage(UserSetups_PPMacroEmemStartNumber control, int index)
        {
            UpdateEmemUIMessage message = new UpdateEmemUIMessage();
            message.TargetControl = control;
            message.Index = index;
            return message;
        }

        public UIShared.UIUpdate.UIUpdateMessage CreateUpdatE_PanelTypeMessage(UserSetups_PPMacroEmemStartNumber control)
        {
            UpdatePanelMessage message = new UpdatePanelMessage();
            message.TargetControl = control;
            return message;
        }
    }

    public class UpdateMacroUIMessage : UIShared.UIUpdate.UIUpdateMessage<UserSetups_PPMacroEmemStartNumber>
    {
        public int Index { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateMacroStartNumberUI(); ;
        }

        /// <summary>
        /// Index is XORed into the base hash, so macro messages with different indices usually hash
        /// differently; Index 0 leaves the base hash unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ Index.GetHashCode();
        }
    }

    public class UpdateEmemUIMessage : UIShared.UIUpdate.UIUpdateMessage<UserSetups_PPMacroEmemStartNumber>
    {
        public int Index { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateEMEMStartNumberUI();
        }

        public override int GetHashCode()
        {
            // Same hash rule as the macro message, with its own Index.
            return base.GetHashCode() ^ Index.GetHashCode();
        }
    }

    public class UpdatePanelMessage : UIShared.UIUpdate.UIUpdateMessage<UserSetups_PPMacroEmemStartNumber>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdatE_PanelType();
        }

        public override int GetHashCode()
        {
            // This message has no Index, so it keeps the base hash.
            return base.GetHashCode();
        }
    }
}
