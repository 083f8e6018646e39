/*
 * Builds small update messages that each carry a target shift-preferences control and, for three
 * of the four kinds, an index, and that forward to the matching method on the control's ViewModel
 * when UpdateUI runs. The factory only fills in the properties, and each message class decides
 * which view-model method runs. Each indexed message mixes its index into the base hash code,
 * while the panel-type message adds nothing to it.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    public class ShiftPrefsUpdateUIMessageFactory
    {
        /// <summary>
        /// The index is passed on whole; the view model later splits it into an ME nibble and a bus
        /// nibble, so callers must pack both values into this one number.
        /// </summary>
        public UIUpdateMessage CreateUpdateMEShiftPrefMessage(UserSetups_PPShiftPrefs control, int index)
        {
            var message = new UpdateMEShiftPrefMessage
            {
                TargetControl = control,
                SurfaceMEIndex = index
            };

            return message;
        }

        /// <summary>
        /// The view model ignores this index when the message runs; only the target control matters
        /// for the aux refresh.
        /// </summary>
        public UIUpdateMessage CreateUpdateAuxShiftPrefMessage(UserSetups_PPShiftPrefs control, int index)
        {
            var message = new UpdateAuxShiftPrefMessage
            {
                TargetControl = control,
                SurfaceAuxIndex = index
            };

            return message;
        }

        public UIUpdateMessage CreateUpdateBusMessage(UserSetups_PPShiftPrefs control, int index)
        {
            var message = new UpdateBusMessage
            {
                TargetControl = control,
                SelectedBusIndex = index
            };

            return message;
        }

        public UIUpdateMessage CreateUpdatE_PanelTypeMessage(UserSetups_PPShiftPrefs control)
        {
            var message = new UpdatePPPanelTypeMessage
            {
                TargetControl = control,
            };

            return message;
        }
    }

    /// <summary>
    /// Which ME in surface?
    /// </summary>
    public class UpdateMEShiftPrefMessage : UIUpdateMessage<UserSetups_PPShiftPrefs>
    {
        public int SurfaceMEIndex { get; set; }

        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateMEShiftPref(this.SurfaceMEIndex);
        }

        /// <summary>
        /// XOR with the index makes messages of the same kind that carry different indices hash
        /// differently in most cases.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ this.SurfaceMEIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Which Aux in surface?
    /// </summary>
    public class UpdateAuxShiftPrefMessage : UIUpdateMessage<UserSetups_PPShiftPrefs>
    {
        public int SurfaceAuxIndex { get; set; }

        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateAuxShiftPref(this.SurfaceAuxIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ this.SurfaceAuxIndex.GetHashCode();
        }
    }
    /// <summary>
    /// Which Bus in M/E?
    /// </summary>
    public class UpdateBusMessage : UIUpdateMessage<UserSetups_PPShiftPrefs>
    {
        public int SelectedBusIndex { get; set; }

        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateBus(this.SelectedBusIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ this.SelectedBusIndex.GetHashCode();
        }
    }

    public class UpdatePPPanelTypeMessage : UIUpdateMessage<UserSetups_PPShiftPrefs>
    {

        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdatE_PanelType();
        }

        /// <summary>
        /// Unlike the other three messages, this one carries no index, so it adds nothing beyond
        /// the base hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
