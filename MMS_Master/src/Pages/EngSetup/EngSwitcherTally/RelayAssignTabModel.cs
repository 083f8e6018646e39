/*
 * Tab model shared by the relay, LDK camera colour and MV tally assignment views. The constructor
 * builds one TallyGroupModel per relay block, one TallyColorModel per colour group and one
 * TallyMVSuiteModel per MV suite, sizing each list from the frame's resource counts.
 * InitTallyGroup also seeds the parent's RelayList and SelectedRelay from the first group. Update
 * only changes the tab's Name and Title to match the parent's CurrentTallySystem.
 */
using System.Collections.Generic;
using MMS_Master.Localization;
using MMS_Master.Properties;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class RelayAssignTabModel : TabModel
    {
        public List<TallyGroupModel> TallyGroupList { get; private set; }
        public List<TallyColorModel> TallyColorList { get; private set; }
        public List<TallyMVSuiteModel> TallyMVSuiteList { get; private set; }

        private string title;
        public string Title
        {
            get { return title; }
            set
            {
                if (title != value)
                {
                    title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        public RelayAssignTabModel(EngSwitcherTallyVM parent)
        {
            this.parent = parent;
            InitTallyGroup();
            InitColorTallyGroup();
            InitMVTallyGroup();
        }

        private void InitTallyGroup()
        {
            string tallyGroup = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/TallyGroup").InnerText;
            TallyGroupList = new List<TallyGroupModel>();

            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfTallyRelayBlk; i++)
            {
                // Groups are lettered by adding the index to the character code of 'A', so index 0
                // gives Group A and index 2 gives Group C.
                TallyGroupList.Add(new TallyGroupModel(i, string.Format("Group {0}", (char)('A' + i)), parent));
            }

            // This needs at least one relay block and one relay; otherwise indexing throws
            // ArgumentOutOfRangeException. The relay models subscribed to the parent in their
            // constructors, so they see any SelectedRelay notification raised here.
            parent.RelayList = TallyGroupList[0].RelayList;
            parent.SelectedRelay = parent.RelayList[0];
        }

        private void InitColorTallyGroup()
        {
            TallyColorList = new List<TallyColorModel>();

            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfTallyRelayColor; i++)
            {
                TallyColorList.Add(new TallyColorModel(i, parent));
            }
        }

        private void InitMVTallyGroup()
        {
            TallyMVSuiteList = new List<TallyMVSuiteModel>();

            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfTallyMVSuite; i++)
            {
                TallyMVSuiteList.Add(new TallyMVSuiteModel(i, parent));
            }
        }

        public override void Update()
        {
            // For any other tally system, Name and Title keep their previous values.
            if (parent.CurrentTallySystem == TallySystem.Relay)
            {
                this.Name = Resources.SWITCHER_TALLY_RELAY_ASSIGN;
                this.Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/TallyRelayGroup").InnerText;
            }
            else if (parent.CurrentTallySystem == TallySystem.LDKCamera)
            {
                this.Name = Resources.SWITCHER_TALLY_COLOR_ASSIGN;
                this.Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/TallyColor").InnerText;
            }
            else if (parent.CurrentTallySystem == TallySystem.MVTally)
            {
                this.Name = Resources.SWITCHER_TALLY_MV_TALLY;
                this.Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/MVTallyGreen").InnerText;
            }
        }
    }
}
