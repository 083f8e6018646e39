/*
 * Holds one transition type button of the transition page. The index, name, transition type and
 * owning METrans_ViewModel are fixed by the constructor. The checked state and visibility raise
 * PropertyChanged on every set, so bound buttons follow them.
 */
using System.ComponentModel;
using Devices;
using SharedEnums;
using System.Windows;

namespace MMS_Master.Pages.ME
{
    /// <summary>
    /// One transition type button (a user or wipe transition) of the transition page.
    /// </summary>
    public class TransitionTypeModel : INotifyPropertyChanged
    {
        private bool _IsChecked;
        /// <summary>
        /// Starts Visible, so each button shows until IsVisible is set to something else.
        /// </summary>
        private Visibility _IsVisible = Visibility.Visible;

        public TransitionTypeModel(int index, string name, eMETransitionType transitionType, METrans_ViewModel parent)
        {
            Index = index;
            Name = name;
            TransitionType = transitionType;
            Parent = parent;
        }

        public int Index { get; private set; }

        public string Name { get; private set; }

        public eMETransitionType TransitionType { get; private set; }

        public METrans_ViewModel Parent { get; private set; }

        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                // No equality check is made, so assigning the same value still notifies listeners.
                _IsChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public Visibility IsVisible
        {
            get { return _IsVisible; }
            set
            {
                _IsVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
