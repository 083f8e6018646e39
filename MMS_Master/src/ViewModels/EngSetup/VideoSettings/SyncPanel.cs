/*
 * Builds the child models for the sync section and hands the same parent view model to each of
 * them. The order of the sync options matters, because FrameStatusModel treats the third entry as
 * the PTP option.
 */
using System.Collections.Generic;
using UIShared.ViewModel;

namespace MMS_Master.ViewModels.EngSetup.VideoSettings
{
    public class SyncPanel : ModelBase, ISyncPanel
    {
        private VideoSettingsVM parent;

        public ISyncRateModel SyncRateField { get; private set; }
        public IVideoInput VideoInput { get; private set; }
        public IFrameStatusModel FrameStatus { get; private set; }
        public IEnumerable<SynRecModel> SyncList { get; private set; }

        public SyncPanel(VideoSettingsVM parent)
        {
            this.parent = parent;

            this.VideoInput = new VideoInput(parent);
            this.SyncRateField = new SyncRateModel(parent);
            // FrameStatusModel reads SyncList only inside Update, so it can be built before the
            // list is assigned below.
            this.FrameStatus = new FrameStatusModel(parent);

            // Keep the PTP entry at index 2, because FrameStatusModel reads it by that position.
            this.SyncList = new List<SynRecModel>
            {
                new SynRecModel(SharedEnums.eReferenceInputType.REFERENCE_INPUT_TYPE_AUTO_SINGLE_SYNC_ANALOG, parent),
                new SynRecModel(SharedEnums.eReferenceInputType.REFERENCE_INPUT_TYPE_AUTO_SINGLE_SYNC_DIGITAL, parent),
                new SynRecModel(SharedEnums.eReferenceInputType.REFERENCE_INPUT_TYPE_PTP_AUTO_SINGLE_SYNC, parent),
            };
        }
    }
}
