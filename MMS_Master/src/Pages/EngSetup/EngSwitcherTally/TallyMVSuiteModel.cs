/*
 * Tracks whether one multiviewer suite is the parent view model's current selection. Each instance
 * listens to the parent and recomputes IsSelected whenever SelectedMVSuite changes, so at most one
 * instance with a matching index reads true.
 */
using System;
using UIShared.ViewModel;
using System.ComponentModel;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class TallyMVSuiteModel : ModelBase
    {
        private bool isSelected;
        private EngSwitcherTallyVM parent;

        /// <summary>
        /// Fixed at construction and compared against the parent's SelectedMVSuite.
        /// </summary>
        public int Index
        {
            get;
            private set;
        }
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public TallyMVSuiteModel(int index, EngSwitcherTallyVM parent)
        {
            Index = index;
            this.parent = parent;
            // IsSelected starts false and stays false until the parent first raises
            // SelectedMVSuite.
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedMVSuite"))
            {
                // For example, with SelectedMVSuite set to 2, only the instance with Index 2
                // becomes selected, and each other instance clears.
                IsSelected = parent.SelectedMVSuite == Index;
            }
        }
    }
}
