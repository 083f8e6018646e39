/*
 * Wraps one device component for the component column, adding a selection flag that raises
 * PropertyChanged only when its value actually changes. The component reference is assigned
 * without notification, so reassigning it later does not update bindings.
 */
using System.ComponentModel;
using Devices;

namespace MMS_Master.Pages.Macros
{
    public class GuiComponent : INotifyPropertyChanged
    {
        #region Private Properties
        private IComponent component;
        private bool isSelected;

        #endregion

        public IComponent Component
        {
            get { return component; }
            set { component = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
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
            // The handler is copied to a local before the null check, so a handler removed between
            // the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion //INotifyPropertyChanged Members
    }
}
