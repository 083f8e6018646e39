/*
 * Wraps one structure level for the three level columns, adding a selection flag that notifies
 * bindings only when it changes; the wrapped Level is assigned once with no notification.
 */
using System.ComponentModel;

namespace MMS_Master.Pages.Macros
{
    public class GuiLevel : INotifyPropertyChanged
    {
        #region Private Properties
        private Level level;
        private bool isSelected;

        #endregion

        public Level Level
        {
            get { return level; }
            set { level = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Equality guard prevents redundant change events when the editor deselects an
                // item that is already unmarked.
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
