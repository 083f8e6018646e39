/*
 * One relay block, named by its creator, holding a RelayModelBase for every relay the frame
 * reports and tracking whether it is the parent's selected tally group. Update reads each relay's
 * assigned engine number from this block's relay instances. It resolves each number to a name
 * through the parent's EngSourceListModel.
 */
using System.Collections.Generic;
using UIShared.ViewModel;
using MMS_Master.Localization;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class TallyGroupModel : ModelBase
    {
        public int Index { get; private set; }
        public string Name { get; private set; }

        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public List<RelayModelBase> RelayList { get; private set; }

        EngSwitcherTallyVM parent = null;

        public TallyGroupModel(int index, string name, EngSwitcherTallyVM parent)
        {
            this.Name = name;
            this.Index = index;
            this.parent = parent;

            InitializeRelay();
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        private void InitializeRelay()
        {
            string relayInfo = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/Relay").InnerText;
            RelayList = new List<RelayModelBase>();
            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfRelay; i++)
            {
                // Relay labels count from 1 while Index stays zero-based, so Index 0 is shown as
                // the localized relay word followed by 1.
                RelayList.Add(new RelayModelBase(i, string.Format("{0} {1}", relayInfo, i + 1), parent));
            }
        }

        public void Update()
        {
            foreach (RelayModelBase relay in RelayList)
            {
                Devices.IProperty property = SystemResources.Frame.TallyRelayBlks[Index].RelayInstance[relay.Index].RelayNum;
                // A null RelayNum leaves the relay's previous ID and name in place.
                if (property.Property != null)
                {
                    relay.SelectedEngID = System.Convert.ToInt32(property.Property);
                    // Zero or a negative number means no engine and shows ---. A positive ID that
                    // no source matches gets an empty name.
                    if (relay.SelectedEngID > 0)
                    {
                        relay.SelectedEngName = GetNameFromLogicalSourceListModel(relay.SelectedEngID);
                    }
                    else
                    {
                        relay.SelectedEngName = "---";
                    }
                }
            }
        }

        private string GetNameFromLogicalSourceListModel(int ID)
        {
            foreach (var item in parent.EngSourceListModel)
            {
                // When IDs repeat, the first source with a matching ID wins.
                if (item.ID == ID) return item.Name;
            }

            return "";
        }

        void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedTGIndex") == true)
            {
                this.IsSelected = parent.SelectedTGIndex == Index ? true : false;
            }
        }
    }
}
