/*
 * One relay row inside a tally group. It carries a fixed Index and display Name, the engine ID and
 * name currently assigned to the relay, and an IsSelected flag. TallyGroupModel.Update fills
 * SelectedEngID and SelectedEngName from the device. IsSelected follows the parent's SelectedRelay
 * through this row's own PropertyChanged subscription.
 */
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class RelayModelBase : ModelBase
    {
        public int Index { get; private set; }
        public string Name { get; private set; }

        private bool isSelected = false;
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

        /// <summary>
        /// Starts at 0, which TallyGroupModel.Update treats as no engine assigned.
        /// </summary>
        private int selectedID = 0;
        public int SelectedEngID
        {
            get { return selectedID; }
            set
            {
                if (selectedID != value)
                {
                    selectedID = value;
                    OnPropertyChanged("SelectedEngID");
                }
            }
        }

        private string selectedEngName;
        public string SelectedEngName
        {
            get { return selectedEngName; }
            set
            {
                if (selectedEngName != value)
                {
                    selectedEngName = value;
                    OnPropertyChanged("SelectedEngName");
                }
            }
        }

        EngSwitcherTallyVM parent = null;

        public RelayModelBase(int index, string name, EngSwitcherTallyVM parent)
        {
            this.Name = name;
            this.Index = index;
            this.parent = parent;

            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedRelay") == true)
            {
                // The comparison is by reference, so only the exact instance held in the parent's
                // SelectedRelay is marked. A relay with the same Index in another group stays
                // unselected.
                this.IsSelected = parent.SelectedRelay == this;
            }
        }
    }
}
