/*
 * Creates UI update messages for a SourceOpsAuxBus control. Each message stores the target control
 * and usually an index, and its UpdateUI forwards to the matching refresh method on the control's
 * ViewModel. The factory holds no state; each Create method builds one message and returns it as
 * the base UIUpdateMessage type, so callers deal with a single type. Message classes that carry an
 * index fold it into GetHashCode with XOR, so two messages with the same base hash but different
 * indices hash differently.
 */
using System.Windows;
using UIShared;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.SourceOps
{
    public class SrcOpsAuxBusUpdateUIMessageFactory
    {
        /// <summary>
        /// Each Create method only builds the message; nothing is run until the caller invokes
        /// UpdateUI on the result.
        /// </summary>
        public UIUpdateMessage CreateUpdateAuxBusSourceMessage(SourceOpsAuxBus control, int index)
        {
            var updateAuxBusSourceMessage = new UpdateAuxBusSourceMessage
            {
                TargetControl = control,
                AuxBusSrcIndex = index
            };

            return updateAuxBusSourceMessage;
        }

        /// <summary>
        /// This message has no index, so its hash is the base hash alone.
        /// </summary>
        public UIUpdateMessage CreateUpdateSoftwareOptionsListMessage(SourceOpsAuxBus control)
        {
            var updateSoftwareOptionsListMessage = new UpdateSoftwareOptionsListMessage
            {
                TargetControl = control
            };

            return updateSoftwareOptionsListMessage;
        }

        public UIUpdateMessage CreateUpdateSelectedAuxBusSrcMessage(SourceOpsAuxBus control, int index)
        {
            var updateSelectedAuxBusSrcMessage = new UpdateSelectedAuxBusSrcMessage
            {
                TargetControl = control,
                SelectedAuxBusSrcIndex = index
            };

            return updateSelectedAuxBusSrcMessage;
        }

        public UIUpdateMessage CreateUpdateRGBCorrectorColorMessage(SourceOpsAuxBus control, int index)
        {
            var updateRGBCorrectorColorMessage = new UpdateRGBCorrectorColorMessage
            {
                TargetControl = control,
                ColorIndex = index
            };

            return updateRGBCorrectorColorMessage;
        }
        
        /// <summary>
        /// The index is stored as LIDIndex. UpdateUI does not pass it on, so it only affects the
        /// hash.
        /// </summary>
        public UIUpdateMessage CreateUpdateAuxTransEnabledMessage(SourceOpsAuxBus control, int index)
        {
            UpdateAuxTransEnabledMessage updateAuxTransEnabled = new UpdateAuxTransEnabledMessage
            {
                TargetControl = control,
                LIDIndex = index
            };

            return updateAuxTransEnabled;
        }

        public UIUpdateMessage CreateUpdateSurfaceMessage(SourceOpsAuxBus control, int index)
        {
            UpdateSurfaceMessage updateSurfaceMessage = new UpdateSurfaceMessage
            {
                TargetControl = control,
                SurfaceIndex = index
            };

            return updateSurfaceMessage;
        }

        public UIUpdateMessage CreateUpdateAuxClipStoreMessage(SourceOpsAuxBus control, int index)
        {
            UpdateAuxClipStoreMessage updateAuxClipStoreMessage = new UpdateAuxClipStoreMessage
            {
                TargetControl = control,
                AuxClipStoreIndex = index
            };

            return updateAuxClipStoreMessage;
        }

        /// <summary>
        /// The index is stored as SelectedSrcIndex but only feeds the hash; UpdateUI refreshes the
        /// logical source and near name without it.
        /// </summary>
        public UIUpdateMessage CreateUpdateLogicalSourceMessage (SourceOpsAuxBus control, int index)
        {
            UpdateSrcOpsAuxBusLogicalSourceMessage updateLogicalSourceMessage = new UpdateSrcOpsAuxBusLogicalSourceMessage
            {
                TargetControl = control,
                SelectedSrcIndex = index
            };
            return updateLogicalSourceMessage;
        }

        public UIUpdateMessage CreateUpdateAuxVVKMessage(SourceOpsAuxBus control, int index)
        {
            UpdateAuxVVKMessage updateAuxVVKMessage = new UpdateAuxVVKMessage
            {
                TargetControl = control,
                AuxVVKIndex = index
            };

            return updateAuxVVKMessage;
        }

        public UIUpdateMessage CreateUpdateRGBMessage(SourceOpsAuxBus control, int index)
        {
            UpdateRGBMessage updateRGBMessage = new UpdateRGBMessage
            {
                TargetControl = control,
                RGBIndex = index
            };

            return updateRGBMessage;
        }

        public UIUpdateMessage CreateUpdateAuxTransRateMessage(SourceOpsAuxBus control, int index)
        {
            UpdateAuxTransRateMessage updateMessage = new UpdateAuxTransRateMessage
            {
                TargetControl = control,
                AuxTransRateIndex = index
            };

            return updateMessage;
        }

        /// <summary>
        /// The index goes into a property named AuxVVKIndex, which UpdateUI passes to
        /// UpdateAuxTranState.
        /// </summary>
        public UIUpdateMessage CreateUpdateAuxTransStateMessage(SourceOpsAuxBus control, int index)
        {
            UpdateAuxTransStateMessage updateMessage = new UpdateAuxTransStateMessage
            {
                TargetControl = control,
                AuxVVKIndex = index
            };

            return updateMessage;
        }
    }

    /// <summary>
    /// Refreshes the aux clip store on the view model for the stored index.
    /// </summary>
    public class UpdateAuxClipStoreMessage : UIUpdateMessage<SourceOpsAuxBus>
    {
        public int AuxClipStoreIndex { get; set; }

        /// <summary>
        /// TargetControl must be set before this runs; the factory always sets it.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxClipStore(AuxClipStoreIndex);
        }

        /// <summary>
        /// Example: a base hash of 0x10 with index 3 gives 0x13, and with index 0 it stays 0x10.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ AuxClipStoreIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the aux transition enabled state; the stored index takes part only in hashing.
    /// </summary>
    public class UpdateAuxTransEnabledMessage : UIUpdateMessage<SourceOpsAuxBus>
    {
        public int LIDIndex { get; set; }

        public override void UpdateUI()
        {
            // No argument is passed, so the view model decides for itself which transition state
            // it refreshes.
            TargetControl.ViewModel.UpdateAuxTransEnabled();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ LIDIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the surface view for the stored surface index.
    /// </summary>
    public class UpdateSurfaceMessage : UIUpdateMessage<SourceOpsAuxBus>
    {
        public int SurfaceIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSurface(SurfaceIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ SurfaceIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the logical source and the aux bus source near name together, in a single view
    /// model call.
    /// </summary>
    public class UpdateSrcOpsAuxBusLogicalSourceMessage : UIUpdateMessage<SourceOpsAuxBus>
    {
        public int SelectedSrcIndex { get; set; }

        public override void UpdateUI()
        {
            // SelectedSrcIndex is not passed, so the refresh does not depend on which index
            // created the message.
            TargetControl.ViewModel.UpdateLogicalSourceAndAuxBusSrcNearName();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ SelectedSrcIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Updates which aux bus source is selected in the view model, using the stored index.
    /// </summary>
    public class UpdateSelectedAuxBusSrcMessage : UIUpdateMessage<SourceOpsAuxBus>
    {
        public int SelectedAuxBusSrcIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSelectedAuxBusSource(SelectedAuxBusSrcIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ SelectedAuxBusSrcIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Rebuilds the software option report list; it does not override GetHashCode, so messages for
    /// the same control share the base hash.
    /// </summary>
    public class UpdateSoftwareOptionsListMessage : UIUpdateMessage<SourceOpsAuxBus>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSWOptionReportList();
        }
    }

    /// <summary>
    /// Pushes the RGB corrector colour at ColorIndex to the view model.
    /// </summary>
    public class UpdateRGBCorrectorColorMessage : UIUpdateMessage<SourceOpsAuxBus>
    {
        public int ColorIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateRGBCorrectorColor(ColorIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ColorIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the RGB state for the stored index.
    /// </summary>
    public class UpdateRGBMessage : UIUpdateMessage<SourceOpsAuxBus>
    {
        public int RGBIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateRGB(RGBIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ RGBIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the aux bus source at the stored index.
    /// </summary>
    public class UpdateAuxBusSourceMessage : UIUpdateMessage<SourceOpsAuxBus>
    {
        public int AuxBusSrcIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxBusSource(AuxBusSrcIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ AuxBusSrcIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the aux VVK state for the stored index.
    /// </summary>
    public class UpdateAuxVVKMessage : UIUpdateMessage<SourceOpsAuxBus>
    {
        public int AuxVVKIndex { get; set; }
    
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxVVK(AuxVVKIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ AuxVVKIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the aux transition rate for the stored index.
    /// </summary>
    public class UpdateAuxTransRateMessage : UIUpdateMessage<SourceOpsAuxBus>
    {
        public int AuxTransRateIndex { get; set; }
    
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxTransRate(AuxTransRateIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ AuxTransRateIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the aux transition state; the index lives in a property named AuxVVKIndex, which
    /// has the same name as UpdateAuxVVKMessage's but is a separate type.
    /// </summary>
    public class UpdateAuxTransStateMessage : UIUpdateMessage<SourceOpsAuxBus>
    {
        public int AuxVVKIndex { get; set; }
    
        public override void UpdateUI()
        {
            // The view model method called here is UpdateAuxTranState, not UpdateAuxVVK, even
            // though the property name matches the VVK message.
            TargetControl.ViewModel.UpdateAuxTranState(AuxVVKIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ AuxVVKIndex.GetHashCode();
        }
    }
}
