/*
 * Mirrors the defocus message set for the film look page. Each factory method puts the
 * iDPMFilmlook control on a new message, plus a tab, key or list where needed, and that message's
 * UpdateUI calls one method of the control's ViewModel when it runs. The message classes share
 * names with the defocus ones but live in this namespace and target iDPMFilmlook. The tab, key and
 * list messages fold their payload into GetHashCode.
 */
using System.Collections.Generic;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.FilmLook
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the film look page. Each message calls a single
    /// update method on the page's view model when it runs.
    /// </summary>
    public class iDPMFilmLookUIUpdateMessageFactory
    {
        public UIUpdateMessage CreateAdjustPathMessage(iDPMFilmlook control)
        {
            return new UpdateAdjustPathMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreatePathControlMessage(iDPMFilmlook control)
        {
            return new UpdatePathControlMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateStrobeMessage(iDPMFilmlook control)
        {
            return new UpdateStrobeMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateInterpolationMessage(iDPMFilmlook control)
        {
            return new UpdateInterpolationMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateTabChangedMessage(iDPMFilmlook control, DPMContent tab)
        {
            // The tab is stored by value, so the message keeps the tab chosen at creation.
            return new UpdateTabChangedMessage() { TargetControl = control, Tab = tab };
        }

        public UIUpdateMessage CreateMasterKeyMessage(iDPMFilmlook control, iDPMMECommonModel masterKey)
        {
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(iDPMFilmlook control, List<iDPMMECommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }
    }

    public class UpdateAdjustPathMessage : UIUpdateMessage<iDPMFilmlook>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateAdjustPath(); }
    }

    public class UpdatePathControlMessage : UIUpdateMessage<iDPMFilmlook>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdatePathControl(); }
    }

    public class UpdateStrobeMessage : UIUpdateMessage<iDPMFilmlook>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateStrobe(); }
    }

    public class UpdateInterpolationMessage : UIUpdateMessage<iDPMFilmlook>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateInterpolation(); }
    }

    public class UpdateTabChangedMessage : UIUpdateMessage<iDPMFilmlook>
    {
        public DPMContent Tab { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateTabSelection(Tab); }

        public override int GetHashCode()
        {
            // A DPMContent enum hashes by its underlying value, so messages for different tabs XOR
            // different numbers into the base hash. Unlike the key and list messages there is no
            // null case, since an enum cannot be null.
            return base.GetHashCode() ^ Tab.GetHashCode();
        }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<iDPMFilmlook>
    {
        public iDPMMECommonModel MasterKey { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        public override int GetHashCode()
        {
            // A null key leaves the base hash; otherwise the key's DID hash is XORed in, so
            // messages for keys with different DIDs usually hash apart.
            if (MasterKey != null)
            {
                return base.GetHashCode() ^ MasterKey.DID.GetHashCode();
            }
            return base.GetHashCode();
        }
    }

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<iDPMFilmlook>
    {
        public List<iDPMMECommonModel> AssignedList { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        public override int GetHashCode()
        {
            // The list's hash is its reference hash, since List<T> does not override GetHashCode,
            // so only the same list instance repeats it, whatever the contents.
            if (AssignedList != null)
            {
                return base.GetHashCode() ^ AssignedList.GetHashCode();
            }
            return base.GetHashCode();
        }
    }
}
