namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Settings of the EMEM recall/run menu that the timeline reads when it learns: whether the
    /// learn carries an effects dissolve rate, and that rate.
    /// </summary>
    public class EMEMRecallRunModel : PageModelBase
    {
        private static EMEMRecallRunModel instance;

        private bool isLearnEffDis;
        private float learnDelay;

        public static EMEMRecallRunModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new EMEMRecallRunModel();
                return instance;
            }
        }

        protected EMEMRecallRunModel()
        {
        }

        /// <summary>
        /// True when a learn passes LearnDelay as its effects dissolve rate.
        /// </summary>
        public bool IsLearnEffDis
        {
            get { return isLearnEffDis; }
            set { if (isLearnEffDis != value) { isLearnEffDis = value; OnPropertyChanged("IsLearnEffDis"); } }
        }

        public float LearnDelay
        {
            get { return learnDelay; }
            set { if (learnDelay != value) { learnDelay = value; OnPropertyChanged("LearnDelay"); } }
        }
    }
}
