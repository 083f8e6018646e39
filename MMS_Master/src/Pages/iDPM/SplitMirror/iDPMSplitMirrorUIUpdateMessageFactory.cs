/*
 * Builds the UI update messages for the split-mirror control, one factory method per message type.
 * Each call returns a new message whose TargetControl is the given control, plus any data it
 * carries, typed as the untyped UIUpdateMessage. When a message is run, its UpdateUI calls the
 * matching refresh method on that control's view model.
 */
using System.Collections.Generic;
using MMS_Master.Pages.iDPM.Common;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.SplitMirror
{
    public class iDPMSplitMirrorUIUpdateMessageFactory
    {
        /// <summary>
        /// The result refreshes the adjust path through UpdateAdjustPathMessage.
        /// </summary>
        public UIUpdateMessage CreateAdjustPathMessage(iDPMSplitMirror control)
        {
            return new UpdateAdjustPathMessage()
            {
                TargetControl = control
            };
        }

        /// <summary>
        /// The result refreshes the path control through UpdatePathControlMessage.
        /// </summary>
        public UIUpdateMessage CreatePathControlMessage(iDPMSplitMirror control)
        {
            return new UpdatePathControlMessage()
            {
                TargetControl = control
            };
        }

        /// <summary>
        /// The result refreshes the split features through UpdateSplitsFrFeatureMessage.
        /// </summary>
        public UIUpdateMessage CreateSplitsFrMessage(iDPMSplitMirror control)
        {
            return new UpdateSplitsFrFeatureMessage()
            {
                TargetControl = control
            };
        }

        /// <summary>
        /// The result refreshes the split parameters through UpdateSplitsParamMessage.
        /// </summary>
        public UIUpdateMessage CreateSplitsParameterGroupMessage(iDPMSplitMirror control)
        {
            return new UpdateSplitsParamMessage()
            {
                TargetControl = control
            };
        }

        public UIUpdateMessage CreateMasterKeyMessage(iDPMSplitMirror control, iDPMMECommonModel masterKey)
        {
            // The master key passes through unchecked; a null key gives a message whose hash falls
            // back to the base value.
            return new UpdateMasterKeyMessage()
            {
                TargetControl = control,
                MasterKey = masterKey
            };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(iDPMSplitMirror control, List<iDPMMECommonModel> assignedList)
        {
            // The list is passed by reference, so changes made to it before the message runs are
            // seen by UpdateUI.
            return new UpdateAssignedListEffectMessage()
            {
                TargetControl = control, 
                AssignedList = assignedList
            };
        }
    }
}
