/*
 * Builds deferred UI updates for the resource allocation settings control. Each factory method
 * packs the target control into a message and, for three of the four kinds, an index as well, then
 * returns it as the base UIUpdateMessage type. When a message's UpdateUI later runs, it passes the
 * stored index to the matching method on the control's ViewModel, so the factory only records what
 * to refresh and the work happens afterwards.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    public class ResourceAllocUpdateUIMessageFactory
    {
        /// <summary>
        /// No range check is made here; the index reaches the ViewModel untouched when UpdateUI
        /// runs.
        /// </summary>
        public UIUpdateMessage CreateUpdateAuxTransRateMessage(UserSetups_SPResourceAllocation control, 
            int index)
        {
            var message = new UpdateAuxTransRateMessage
            {
                TargetControl = control,
                AuxTransRateIndex = index
            };
            return message;
        }

        public UIUpdateMessage CreateUpdateAssignedKeyersMessage(UserSetups_SPResourceAllocation control, int index)
        {
            var message = new UpdateAssignedKeyersMessage
            {
                TargetControl = control,
                MEIndex = index
            };
            return message;
        }

        /// <summary>
        /// This kind carries only the control, and its UpdateUI calls the ViewModel with no
        /// argument.
        /// </summary>
        public UIUpdateMessage CreateUpdateRsrcAllocListMessage(UserSetups_SPResourceAllocation control)
        {
            var message = new UpdateRsrcAllocListMessage
            {
                TargetControl = control
            };
            return message;
        }

        public UIUpdateMessage CreateUpdateSelectedResourceMessage(UserSetups_SPResourceAllocation control, int index)
        {
            var message = new UpdateSelectedResourceMessage
            {
                TargetControl = control,
                ResourceIndex = index
            };
            return message;
        }
    }

    public class UpdateAuxTransRateMessage : UIUpdateMessage<UserSetups_SPResourceAllocation>
    {
        public int AuxTransRateIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxTransRate(AuxTransRateIndex);
        }

        /// <summary>
        /// Mixes the index into the base hash with XOR, so two messages that share a base hash but
        /// hold different indices get different hashes; with base 8, index 1 gives 9 and index 2
        /// gives 10.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ AuxTransRateIndex.GetHashCode();
        }
    }

    public class UpdateAssignedKeyersMessage : UIUpdateMessage<UserSetups_SPResourceAllocation>
    {
        public int MEIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAssignedKeyers(MEIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ MEIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Unlike the other three message kinds, this one has no GetHashCode override, so its hash is
    /// the base one alone.
    /// </summary>
    public class UpdateRsrcAllocListMessage : UIUpdateMessage<UserSetups_SPResourceAllocation>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateRsrcAllocListModel();
        }
    }

    public class UpdateSelectedResourceMessage : UIUpdateMessage<UserSetups_SPResourceAllocation>
    {
        public int ResourceIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSelectedResource(ResourceIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ResourceIndex.GetHashCode();
        }
    }
}
