/*
 * Wraps one DID entry for the location column with a notifying selection flag; the editor matches
 * these wrappers by DidInfo.Number rather than by reference when it locates a line.
 */
using System.ComponentModel;

namespace MMS_Master.Pages.Macros
{
    public class GuiLocation : INotifyPropertyChanged
    {
        #region Private Properties
        private DidInfo didInfo;
        private bool isSelected;

        #endregion

        public DidInfo DidInfo
        {
            get { return didInfo; }
            set { didInfo = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Raises IsSelected only when the flag flips, keeping list items quiet during
                // repeated deselects.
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
