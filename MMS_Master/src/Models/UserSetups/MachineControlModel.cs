/*
 * Models one selectable machine-control row that follows a parent view model's selection. The
 * constructor subscribes to the parent's PropertyChanged event. Whenever the parent reports
 * "SelectedMachineCtriIndex", the row sets IsChecked by comparing that index with its own. Each
 * setter raises change notification only when the value actually differs.
 */
using System.ComponentModel;
using UIShared.ViewModel;
using MMS_Master.Pages.UserSetups.PanelPrefs;

namespace MMS_Master.Models.UserSetups
{
    public class MachineControlModel : ModelBase
    {
        private UserSetups_PPPanelUserInteractions_ViewModel parent = null;
        private string machineCtrlName = null;
        private string machineCtrlAssignDevName = null;
        private bool isChecked = false;

        public MachineControlModel(int index, UserSetups_PPPanelUserInteractions_ViewModel parent)
        {
            MachineCtrlIndex = index;
            // One-based form of the zero-based index, so index 2 is shown as 3.
            DisplayedIndex = index + 1;
            this.parent = parent;
            parent.PropertyChanged += OnParentPropertyChanged;
            // Starts with only the first row checked, before any selection change arrives from the
            // parent.
            IsChecked = index == 0;
        }

        public int MachineCtrlIndex { get; private set; }

        public int DisplayedIndex { get; private set; }

        public string MachineCtrlName
        {
            get { return machineCtrlName; }
            set
            {
                if (machineCtrlName != value)
                {
                    machineCtrlName = value;
                    OnPropertyChanged("MachineCtrlName");
                }
            }
        }

        public string MachineCtrlAssignDevName
        {
            get { return machineCtrlAssignDevName; }
            set
            {
                if (machineCtrlAssignDevName != value)
                {
                    machineCtrlAssignDevName = value;
                    OnPropertyChanged("MachineCtrlAssignDevName");
                }
            }
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignores every other parent property, so the string must exactly match the parent's
            // property name.
            if (e.PropertyName.Equals("SelectedMachineCtriIndex"))
            {
                IsChecked = MachineCtrlIndex == parent.SelectedMachineCtriIndex;
            }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            // Private setter, so checked state changes only through the constructor or the
            // parent's selection.
            private set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
    }
}
