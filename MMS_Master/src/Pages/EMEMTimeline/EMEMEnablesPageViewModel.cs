using System.Collections.Generic;
using MMS_Master.ViewModels;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Model of the EMEM enables page: one enables view model per level (ME1, ME2, ME3, ME4, PGM
    /// and eDPM), each tied to its timeline levels once the timeline has built them.
    /// </summary>
    public class EMEMEnablesPageViewModel : PageModelBase
    {
        private static EMEMEnablesPageViewModel instance;

        public static EMEMEnablesPageViewModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new EMEMEnablesPageViewModel();
                return instance;
            }
        }

        protected EMEMEnablesPageViewModel()
        {
            ME1 = new EMEMEnablesViewModel(EEMEMLevelType.EELT_ME1);
            ME2 = new EMEMEnablesViewModel(EEMEMLevelType.EELT_ME2);
            ME3 = new EMEMEnablesViewModel(EEMEMLevelType.EELT_ME3);
            ME4 = new EMEMEnablesViewModel(EEMEMLevelType.EELT_ME4);
            PGM = new EMEMEnablesViewModel(EEMEMLevelType.EELT_PGM);
            EDPM = new EMEMEnablesViewModel(EEMEMLevelType.EELT_EDPM);
        }

        public EMEMEnablesViewModel ME1 { get; private set; }
        public EMEMEnablesViewModel ME2 { get; private set; }
        public EMEMEnablesViewModel ME3 { get; private set; }
        public EMEMEnablesViewModel ME4 { get; private set; }
        public EMEMEnablesViewModel PGM { get; private set; }
        public EMEMEnablesViewModel EDPM { get; private set; }

        private IEnumerable<EMEMEnablesViewModel> All
        {
            get { return new[] { ME1, ME2, ME3, ME4, PGM, EDPM }; }
        }

        /// <summary>
        /// Ties every level's view model to the timeline levels; the timeline calls this once its
        /// levels exist.
        /// </summary>
        public void Update()
        {
            if (EmemTimelineViewModel.Instance.Levels == null)
                return;
            foreach (EMEMEnablesViewModel model in All)
                model.InitEmemLevel();
        }

        /// <summary>
        /// Called when the timeline page subscribes again: the levels are tied again (a level that
        /// is already tied keeps its subscriptions).
        /// </summary>
        public override void Subscribe()
        {
            Update();
            base.Subscribe();
        }
    }
}
