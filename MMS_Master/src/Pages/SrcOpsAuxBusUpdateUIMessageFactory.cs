/*
 * Builds UI update messages for the aux bus source page and defines what each one does when
 * processed. Each factory method sets the target SourceOps_AuxBus control and, in most cases, an
 * index. Each message's UpdateUI then calls the matching refresh method on that control's
 * ViewModel, passing the index where that method takes one. The GetHashCode overrides mix the
 * index into the base hash, so two messages of the same type that differ only by index hash
 * differently.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Holds no state; each method returns a new message object per call.
    /// </summary>
    public class SrcOpsAuxBusUpdateUIMessageFactory
    {
        /// <summary>
        /// The index names which aux bus source the message refreshes when UpdateUI runs.
        /// </summary>
        public UIUpdateMessage CreateUpdateAuxBusSourceMessage(SourceOps_AuxBus control, int index)
        {
            UpdateAuxBusSourceMessage message = new UpdateAuxBusSourceMessage();
            message.TargetControl = control;
            message.AuxBusSrcIndex = index;
            return message;
        }

        /// <summary>
        /// The software options message carries no index, only the target control.
        /// </summary>
        public UIUpdateMessage CreateUpdateSoftwareOptionsListMessage(SourceOps_AuxBus control)
        {
            UpdateSoftwareOptionsListMessage message = new UpdateSoftwareOptionsListMessage();
            message.TargetControl = control;
            return message;
        }

        /// <summary>
        /// The index becomes the argument to UpdateSelectedAuxBusSource, so it must be a value that
        /// method accepts.
        /// </summary>
        public UIUpdateMessage CreateUpdateSelectedAuxBusSrcMessage(SourceOps_AuxBus control, int index)
        {
            UpdateSelectedAuxBusSrcMessage message = new UpdateSelectedAuxBusSrcMessage();
            message.TargetControl = control;
            message.SelectedAuxBusSrcIndex = index;
            return message;
        }

        /// <summary>
        /// The color index is passed straight to UpdateRGBCorrectorColor.
        /// </summary>
        public UIUpdateMessage CreateUpdateRGBCorrectorColorMessage(SourceOps_AuxBus control, int index)
        {
            UpdateRGBCorrectorColorMessage message = new UpdateRGBCorrectorColorMessage();
            message.TargetControl = control;            
            message.ColorIndex = index;
            return message;
        }
        /// <summary>
        /// The index is stored as LIDIndex, but UpdateAuxTransEnabled takes no argument, so the
        /// index only affects the message's hash.
        /// </summary>
        public UIUpdateMessage CreateUpdateAuxTransEnabledMessage(SourceOps_AuxBus control, int index)
        {
            UpdateAuxTransEnabledMessage message = new UpdateAuxTransEnabledMessage();
            message.TargetControl = control;
            message.LIDIndex = index;
            return message;
        }
        public UIUpdateMessage CreateUpdateSurfaceMessage(SourceOps_AuxBus control, int index)
        {
            UpdateSurfaceMessage message = new UpdateSurfaceMessage();
            message.TargetControl = control;
            message.SurfaceIndex = index;
            return message;
        }
        public UIUpdateMessage CreateUpdateAuxClipStoreMessage(SourceOps_AuxBus control, int index)
        {
            UpdateAuxClipStoreMessage message = new UpdateAuxClipStoreMessage();
            message.TargetControl = control;
            message.AuxClipStoreIndex = index;
            return message;
        }
        /// <summary>
        /// SelectedSrcIndex likewise only feeds the hash, because UpdateUI calls a method that
        /// takes no index.
        /// </summary>
        public UIUpdateMessage CreateUpdateLogicalSourceMessage(SourceOps_AuxBus control, int index)
        {
            UpdateSrcOpsAuxBusLogicalSourceMessage message = new UpdateSrcOpsAuxBusLogicalSourceMessage();
            message.TargetControl = control;
            message.SelectedSrcIndex = index;
            return message;
        }
        /// <summary>
        /// The index is passed straight to UpdateAuxVVK.
        /// </summary>
        public UIUpdateMessage CreateUpdateAuxVVKMessage(SourceOps_AuxBus control, int index)
        {
            UpdateAuxVVKMessage message = new UpdateAuxVVKMessage();
            message.TargetControl = control;
            message.AuxVVKIndex = index;
            return message;
        }
        public UIUpdateMessage CreateUpdateRGBMessage(SourceOps_AuxBus control, int index)
        {
            UpdateRGBMessage message = new UpdateRGBMessage();
            message.TargetControl = control;
            message.RGBIndex = index;
            return message;
        }
        /// <summary>
        /// The transition rate index is passed straight to UpdateAuxTransRate.
        /// </summary>
        public UIUpdateMessage CreateUpdateAuxTransRateMessage(SourceOps_AuxBus control, int index)
        {
            UpdateAuxTransRateMessage message = new UpdateAuxTransRateMessage();
            message.TargetControl = control;
            message.AuxTransRateIndex = index;
            return message;
        }
        /// <summary>
        /// Stores the index in AuxVVKIndex, as the VVK message does, but the resulting message
        /// calls UpdateAuxTranState instead of UpdateAuxVVK.
        /// </summary>
        public UIUpdateMessage CreateUpdateAuxTransStateMessage(SourceOps_AuxBus control, int index)
        {
            UpdateAuxTransStateMessage message = new UpdateAuxTransStateMessage();
            message.TargetControl = control;
            message.AuxVVKIndex = index;
            return message;
        }
    }

    /// <summary>
    /// UpdateUI relies on TargetControl being set, which each factory method does before returning.
    /// </summary>
    public class UpdateAuxClipStoreMessage : UIUpdateMessage<SourceOps_AuxBus>
    {
        public int AuxClipStoreIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxClipStore(AuxClipStoreIndex);
        }
        /// <summary>
        /// Combines by XOR: a base hash h with index 3 gives h ^ 3, and index 0 leaves h unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                AuxClipStoreIndex.GetHashCode();
        }
    }

    public class UpdateAuxTransEnabledMessage : UIUpdateMessage<SourceOps_AuxBus>
    {
        public int LIDIndex { get; set; }

        /// <summary>
        /// Refreshes the transition-enabled state as a whole; LIDIndex is not passed on.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxTransEnabled();
        }
        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                LIDIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes one surface; the same index goes into both UpdateSurface and the hash.
    /// </summary>
    public class UpdateSurfaceMessage : UIUpdateMessage<SourceOps_AuxBus>
    {
        public int SurfaceIndex { get; set; }
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSurface(SurfaceIndex);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ 
                SurfaceIndex.GetHashCode();
        }
    }

    public class UpdateSrcOpsAuxBusLogicalSourceMessage : UIUpdateMessage<SourceOps_AuxBus>
    {
        public int SelectedSrcIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateLogicalSourceAndAuxBusSrcNearName();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                SelectedSrcIndex.GetHashCode();
        }     
    }

    public class UpdateSelectedAuxBusSrcMessage : UIUpdateMessage<SourceOps_AuxBus>
    {
        public int SelectedAuxBusSrcIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSelectedAuxBusSource(SelectedAuxBusSrcIndex);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                SelectedAuxBusSrcIndex.GetHashCode();
        }
    }

    /// <summary>
    /// The only message here with neither an index nor a GetHashCode override, so its hash is
    /// whatever the base class gives.
    /// </summary>
    public class UpdateSoftwareOptionsListMessage : UIUpdateMessage<SourceOps_AuxBus>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSWOptionReportList();
        }
    }

    public class UpdateRGBCorrectorColorMessage : UIUpdateMessage<SourceOps_AuxBus>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateRGBCorrectorColor(ColorIndex);
        }
        public int ColorIndex { get; set; }
        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                ColorIndex.GetHashCode();
        }
    }

    public class UpdateRGBMessage : UIUpdateMessage<SourceOps_AuxBus>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateRGB(RGBIndex);
        }
        public int RGBIndex { get; set; }
        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                RGBIndex.GetHashCode();
        }
    }

    public class UpdateAuxBusSourceMessage : UIUpdateMessage<SourceOps_AuxBus>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxBusSource(AuxBusSrcIndex);
        }
        public int AuxBusSrcIndex { get; set; }
        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                AuxBusSrcIndex.GetHashCode();
        }
    }
    /// <summary>
    /// Refreshes one VVK, and two such messages with different indices hash differently.
    /// </summary>
    public class UpdateAuxVVKMessage : UIUpdateMessage<SourceOps_AuxBus>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxVVK(AuxVVKIndex);
        }
        public int AuxVVKIndex { get; set; }
        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                AuxVVKIndex.GetHashCode();
        }
    }
    public class UpdateAuxTransRateMessage : UIUpdateMessage<SourceOps_AuxBus>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxTransRate(AuxTransRateIndex);
        }
        public int AuxTransRateIndex { get; set; }
        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                AuxTransRateIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Shares the AuxVVKIndex name with UpdateAuxVVKMessage. The two types differ only in which
    /// view model method UpdateUI calls.
    /// </summary>
    public class UpdateAuxTransStateMessage : UIUpdateMessage<SourceOps_AuxBus>
    {
        public override void UpdateUI()
        {
            // Calls UpdateAuxTranState with the VVK index set by CreateUpdateAuxTransStateMessage.
            TargetControl.ViewModel.UpdateAuxTranState(AuxVVKIndex);
        }
        public int AuxVVKIndex { get; set; }
        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                AuxVVKIndex.GetHashCode();
        }
    }

}
