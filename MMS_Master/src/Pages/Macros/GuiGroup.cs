/*
 * Wraps one group for the group column of the line editor with a selection flag that notifies only
 * on a real change; the group reference raises no notification when set.
 */
using System.ComponentModel;

namespace MMS_Master.Pages.Macros
{
    public class GuiGroup : INotifyPropertyChanged
    {
        #region Private Properties
        private Group group;
        private bool isSelected;

        #endregion

        public Group Group
        {
            get { return group; }
            set { group = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // The comparison goes through the property, so setting the same value twice raises
                // a single event at most.
                if (IsSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion //INotifyPropertyChanged Members
    }
}
