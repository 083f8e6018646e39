/*
 * Keeps the current selection for a DPM tab: a list of assigned items plus one master key. The
 * behaviour depends on a multi-select predicate that is read on every call. The iDPM subclass
 * binds it to the shared common model, whose IsMultiSelect both supplies the predicate and,
 * whenever it changes, trims the list to its first entry. SelectModel toggles items as they are
 * clicked, SetMasterKey makes an item the master and puts it first, and picking an item whose
 * METype differs from the master's starts a new selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MMS_Master.Pages.Shared;
using UIShared.ViewModel;


namespace MMS_Master.Pages.iDPM.Common
{
    public class SelectionManager : SelectionManager<iDPMMECommonModel>
    {
        /// <summary>
        /// The lambda reads IsMultiSelect on every call, so a mode change takes effect without
        /// rebuilding the manager.
        /// </summary>
        public SelectionManager(iDPMTabViewModel viewModel)
            : base(viewModel.commonModel, () => viewModel.commonModel.IsMultiSelect)
        {
        }
    }

    /// <summary>
    /// Tracks the assigned items and the master key for one tab (iDPM or eDPM). AssignedListEvent is raised after
    /// every public change and after a multi-select toggle.
    /// </summary>
    public class SelectionManager<T> : ModelBase where T : DPMCommonModel
    {
        public event EventHandler AssignedListEvent;

        private readonly Func<bool> isMultiSelect;

        /// <summary>
        /// SetMasterKey in multi-select inserts the master at index 0, while MultiSelect appends to
        /// the end.
        /// </summary>
        private readonly List<T> assignedList;
        public List<T> AssignedList
        {
            get { return this.assignedList; }
        }

        private T masterKey;

        public T MasterKey
        {
            get { return this.masterKey; }
            set
            {
                if (this.masterKey != value)
                {
                    this.masterKey = value;
                    OnPropertyChanged("MasterKey");
                }
            }
        }

        public SelectionManager(INotifyPropertyChanged commonModel, Func<bool> isMultiSelect)
        {
            assignedList = new List<T>();

            this.isMultiSelect = isMultiSelect;
            commonModel.PropertyChanged += OnMultiSelectChanged;
        }

        private void OnMultiSelectChanged(object sender, PropertyChangedEventArgs e)
        {
            // Matches on the property name only; since the common model raises this on every
            // assignment, setting the same value still trims the list.
            if(e.PropertyName.Equals("IsMultiSelect"))
            {
                RemoveRange();
            }
        }

        public void SelectModel(T s)
        {
            if (this.masterKey != null)
            {
                //Add or minus item from selected list.
                if (this.masterKey == s)
                {
                    // Selecting the current master again clears the master and every assigned
                    // item.
                    this.MasterKey = null;
                    assignedList.Clear();
                }
                else if (this.masterKey.METype != s.METype)
                {
                    // Sets the field directly, so no MasterKey notification is raised here.
                    // AddModel then sets the new master, through MultiSelect when it is empty or
                    // through SingleSelect.
                    this.masterKey = null;
                    assignedList.Clear();
                    AddModel(s);
                }
                else
                {
                    AddModel(s);
                }
            }
            else
            {
                AddModel(s);
            }
            TriggerEvent();
        }

        private void AddAndSetModel(T s)
        {
            // In multi-select the item is moved to the front and made master. For example, [A,B,C]
            // with master A becomes [C,A,B] with master C after SetMasterKey(C).
            if (isMultiSelect())
            {
                if (assignedList.Contains(s))
                {
                    assignedList.Remove(s);
                }

                assignedList.Insert(0, s);
                this.MasterKey = s;
            }
            else
            {
                SingleSelect(s);
            }
        }
        private void AddModel(T s)
        {
            if (isMultiSelect())
            {
                MultiSelect(s);
            }
            else
            {
                SingleSelect(s);
            }
        }

        public void SetMasterKey(T s)
        {
            if (this.masterKey != null)
            {
                //Add or minus item from selected list.
                if (this.masterKey == s)
                {
                    //the item is already the master key, do nothing.
                }
                else if (this.masterKey.METype != s.METype)
                {
                    this.masterKey = null;
                    assignedList.Clear();
                    this.AddAndSetModel(s);
                }
                else
                {
                    this.AddAndSetModel(s);
                }
            }
            else
            {
                this.AddAndSetModel(s);
            }
            TriggerEvent();
        }

        public void ClearAll()
        {
            assignedList.Clear();
            MasterKey = null;
            TriggerEvent();
        }

        private void MultiSelect(T s)
        {
            // Toggles membership. Removing the master from the list leaves MasterKey unchanged.
            // For example, master A with [A,B]: selecting B gives [A], and selecting it again
            // gives [A,B].
            if (assignedList.Contains(s))
            {
                assignedList.Remove(s);
            }
            else 
            {
                if (this.masterKey == null)
                {
                    MasterKey = s;
                }
                assignedList.Add(s);
            }
        }

        private void SingleSelect(T s)
        {
            // Single-select always leaves exactly one item, which is also the master.
            assignedList.Clear();
            assignedList.Add(s);

            MasterKey = s;
        }

        private void RemoveRange()
        {
            // Keeps only index 0 and leaves the master key as it is. For example, [C,A,B] becomes
            // [C].
            if (assignedList.Count > 1)
            {
                //First element is the default item when not multiselect. When switch from not multi-select to multiselect, it should be removed.
                assignedList.RemoveRange(1, assignedList.Count - 1);
            }
            TriggerEvent();
        }

        /// <summary>
        /// Called when an item is deactivated: it drops the item as master and from the list, and
        /// notifies listeners even if the item was in neither.
        /// </summary>
        public void ItemDeactivated(T s)
        {
            if (this.MasterKey == s)
            {
                MasterKey = null;
            }

            if (assignedList.Contains(s))
            {
                assignedList.Remove(s);
            }
            TriggerEvent();
        }

        private void TriggerEvent()
        {
            if (AssignedListEvent != null)
            {
                AssignedListEvent(this, EventArgs.Empty);
            }
        }
    }
}
