/*
 * Serves as the base type for entries in a macro list bound to a WPF view. Subclasses must supply
 * DisplayName and ItemType, and may override the other text properties, which default to empty
 * strings with IsEnabled false. IsVisible is computed from DisplayName and a feature-support
 * check, and IsSelected raises PropertyChanged so bindings refresh.
 */
using System.ComponentModel;
using System.Windows;

namespace MMS_Master.Pages.Macros
{
    public abstract class GuiListItem : INotifyPropertyChanged
    {
        public enum EGuiListItemType
        {
            Separater,
            Container,
            Parameter,
            Event,
            Compound,
            Data
        }

        private bool _isSelected;

        public virtual string DeviceID => "";
        public abstract string DisplayName { get;  }

        public virtual string IDNumber => "";
        public virtual string Description => "";
        public virtual string DataType => "";
        public virtual string BytesInBuffer => "";
        public virtual bool IsEnabled => false;
        public abstract EGuiListItemType ItemType { get; }

        public virtual Visibility IsVisible
        {
            get
            {
                // An empty or null name gives Hidden, which keeps the row's layout space, and the
                // support check is skipped; an unsupported item gives Collapsed, which removes the
                // row.
                if (string.IsNullOrEmpty(DisplayName))
                    return Visibility.Hidden;
                else if (!FeatureSupportIdentifier.Instance.IsSupportBuilder(this))
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Notification fires only on an actual change, so assigning the same value again
                // raises nothing.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The local copy keeps the null check and the call on the same delegate even if a
            // subscriber detaches in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
