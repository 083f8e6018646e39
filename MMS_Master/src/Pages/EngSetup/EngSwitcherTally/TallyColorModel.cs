/*
 * Selectable entry for one camera colour group. IsSelected is kept equal to whether the parent's
 * SelectedColorGroup matches this entry's Index, and it is updated each time the parent reports
 * that property changing.
 */
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class TallyColorModel : ModelBase
    {
        public int Index { get; private set; }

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

        EngSwitcherTallyVM parent = null;

        public TallyColorModel(int index, EngSwitcherTallyVM parent)
        {
            this.Index = index;
            this.parent = parent;

            // The subscription is never removed, so the parent keeps every colour entry reachable
            // for its own lifetime.
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedColorGroup") == true)
            {
                this.IsSelected = parent.SelectedColorGroup == Index ? true : false;
            }
        }
    }
}
