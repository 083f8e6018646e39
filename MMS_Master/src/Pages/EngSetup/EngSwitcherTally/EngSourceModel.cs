/*
 * Represents one engine source entry in a list and keeps its IsSelected flag in step with the
 * parent's SelectedEngIndex by listening to the parent's PropertyChanged event. EngIndex is the
 * position compared against that selection. EngID is a separate identifier carried along for
 * callers.
 */
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class EngSourceModel : ModelBase
    {
        private EngSwitcherTallyVM parent = null;
        private bool isSelected;

        public int EngID { get; private set; }
        public int EngIndex { get; private set; }

        private string engName;
        public string EngName
        {
            get { return engName; }
            set
            {
                if (engName != value)
                {
                    engName = value;
                    OnPropertyChanged("EngName");
                }
            }
        }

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
        /// The subscription is made here and never detached, so the parent's event keeps this entry
        /// alive as long as the parent.
        /// </summary>
        public EngSourceModel(int index, int engID, EngSwitcherTallyVM parent)
        {
            EngIndex = index;
            EngID = engID;
            this.parent = parent;

            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedEngIndex"))
            {
                // Only the entry whose EngIndex equals the new selection becomes selected; every
                // other entry is cleared.
                this.IsSelected = (parent.SelectedEngIndex == EngIndex) ? true : false;
            }
        }
    }
}
