/*
 * Builds the UI update messages that target one EMemTimeline control. The three messages that need
 * only the control are created once in the constructor, and their Create methods hand back that
 * same instance on every call. Messages that carry a sublevel list or a level model are built new
 * on each call. UpdateAllLevelsMessage, when processed, asks the target control's view model to
 * update all levels.
 */
using UIShared.UIUpdate;
using Devices;

namespace MMS_Master.Pages.EMEMTimeline
{
    public class EMemtimelineUpdateUIMessageFactory
    {
        private EMemTimeline control;
        /// <summary>
        /// These three are built once in the constructor and never replaced, so repeated calls to
        /// their Create methods return the same object each time rather than a fresh message.
        /// </summary>
        private UpdateAllLevelsMessage updateAllLevelsMessage;
        private UpdateMasterEmemMessage updateMasterEmemMessage;
        private RefreshEmemLevelsCollectionMessage refreshEmemLevelsCollectionMessage;

        public EMemtimelineUpdateUIMessageFactory(EMemTimeline control)
        {
            this.control = control;
            updateAllLevelsMessage = new UpdateAllLevelsMessage
                                     {
                                         TargetControl = control
                                     };
            updateMasterEmemMessage = new UpdateMasterEmemMessage
                                      {
                                          TargetControl = control
                                      };
            refreshEmemLevelsCollectionMessage = new RefreshEmemLevelsCollectionMessage
                                      {
                                          TargetControl = control
                                      };
        }

        public UIUpdateMessage CreateUpdateAllLevelsMessage()
        {
            return updateAllLevelsMessage;
        }

        /// <summary>
        /// A new message is built on each call because each one carries the particular sublevel
        /// list passed in, unlike the cached messages above.
        /// </summary>
        public UIUpdateMessage CreateUpdateSubLevelsMessage(ListSubLevel listSubLevel)
        {
            return
                new UpdateSubLevelsMessage
                {
                    TargetControl = control,
                    ListSubLevel = listSubLevel
                };
        }

        public UIUpdateMessage CreateUpdateDefinableSubLevelsMessage(ListDefinableSubLevel listDefinableSubLevel)
        {
            return
                new UpdateDefinableSubLevelsMessage
                {
                    TargetControl = control,
                    ListDefinableSubLevel = listDefinableSubLevel
                };
        }

        /// <summary>
        /// Only Model is set here; TargetControl is left unassigned, unlike the sublevel messages,
        /// which also take the control.
        /// </summary>
        public UIUpdateMessage CreateUpdateLevelMessage(EmemLevelModelBase model)
        {
            return
                new UpdateLevelMessage
                {
                    Model = model
                };
        }

        public UIUpdateMessage CreateUpdateMasterEmemMessage()
        {
            return updateMasterEmemMessage;
        }

        public UIUpdateMessage CreateUpdateLevelKeyFramesMessage(EmemLevelModelBase model)
        {
            return
                new UpdateLevelKeyFramesMessage
                {
                    Model = model
                };
        }

        public UIUpdateMessage CreateRefreshEmemLevelModelCollectionMessage()
        {
            return refreshEmemLevelsCollectionMessage;
        }
    }

    public class UpdateAllLevelsMessage : UIUpdateMessage<EMemTimeline>
    {
        /// <summary>
        /// Dereferences TargetControl, so the message needs its target set before it is processed;
        /// the factory's constructor sets it on the one instance it hands out.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAllLevels();
        }
    }
}
