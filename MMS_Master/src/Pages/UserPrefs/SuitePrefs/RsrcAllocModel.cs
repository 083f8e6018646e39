/*
 * Holds one selectable row of the resource allocation list, with its display strings and IDs, and
 * keeps its checked state in step with the parent ViewModel's selected resource. The constructor
 * subscribes to the parent's PropertyChanged event, and each later SelectedResource change sets
 * IsChecked by comparing it with ResourceIndex. The display properties raise change notifications
 * only when their value actually changes, while the numeric IDs are stored without notification.
 */
using System.ComponentModel;
using UIShared.ViewModel;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    public class RsrcAllocModel : ModelBase
    {
        ResourceAllocation_ViewModel parent;

        public RsrcAllocModel(int index, ResourceAllocation_ViewModel parent)
        {
            this.parent = parent;

            // The subscription is not removed in this class, so the parent's event keeps a
            // reference to this row for as long as the parent lives.
            parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
            // The constructor's index only seeds the initial check, so only row 0 starts checked.
            // It is not copied to ResourceIndex, which stays 0 until a caller sets it, so it must
            // be set for later selection changes to match this row.
            IsChecked = index == 0;                            
        }

        int resourceIndex = 0;
        /// <summary>
        /// No change notification is raised here, so bound views do not refresh when this value
        /// alone changes; the same holds for MEID, PartID and Allocation.
        /// </summary>
        public int ResourceIndex
        {
            get { return resourceIndex; }
            set
            {
                if (resourceIndex != value)
                {
                    resourceIndex = value;
                }
            }
        }

        void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedResource"))
            {
                // With ResourceIndex 2, a parent SelectedResource of 2 checks this row and any
                // other value unchecks it.
                IsChecked = ResourceIndex == parent.SelectedResource;
            }
        }

        bool isChecked = false;
        public bool IsChecked
        {
            get { return isChecked; }
            // The setter is private, so the check state changes only through the constructor and
            // the parent's selection notification.
            private set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        string name = string.Empty;
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        string appAllocName = string.Empty;
        public string AppAllocName
        {
            get { return appAllocName; }
            set
            {
                if (appAllocName != value)
                {
                    appAllocName = value;
                    OnPropertyChanged("AppAllocName");
                }
            }
        }

        string assignedKeyersName = string.Empty;
        public string AssignedKeyersName
        {
            get { return assignedKeyersName; }
            set
            {
                if (assignedKeyersName != value)
                {
                    assignedKeyersName = value;
                    OnPropertyChanged("AssignedKeyersName");
                }
            }
        }

        bool isEnabled = true;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        int meID = 0;
        public int MEID
        {
            get { return meID; }
            set 
            { 
                if (meID != value) 
                { 
                    meID = value;
                } 
            }
        }

        int partID = 0;
        public int PartID
        {
            get { return partID; }
            set 
            { 
                if (partID != value) 
                { 
                    partID = value;
                } 
            }
        }

        int allocation = 0;
        public int Allocation
        {
            get { return allocation; }
            set 
            { 
                if (allocation != value) 
                { 
                    allocation = value;
                } 
            }
        }
    }
}
