/*
 * Bindable state for one keyer's transition-element toggle. The two indices, the name and the
 * parent are fixed at construction, and the three flags raise PropertyChanged on every write, even
 * when the value does not change.
 */
using System.ComponentModel;
using Devices;
using SharedEnums;

namespace MMS_Master.Pages.ME
{
    /// <summary>
    /// One keyer as a transition element: its keyer index, the element number the transition
    /// elements value uses for it, and whether it is in the next transition.
    /// </summary>
    public class KeyerTransElementModel : INotifyPropertyChanged
    {
        /// <summary>
        /// IsEnabled starts true while IsMasterKeyer and IsChecked start false, so a new element
        /// shows as enabled, not master and not in the next transition.
        /// </summary>
        private bool _IsEnabled = true;
        private bool _IsMasterKeyer;
        private bool _IsChecked;

        /// <summary>
        /// Takes the keyer index and the element number as two separate values. Nothing here
        /// derives one from the other, so callers must pass both consistently.
        /// </summary>
        public KeyerTransElementModel(int keyIndex, int transElementKeyIndex, string name, METrans_ViewModel parent)
        {
            KeyIndex = keyIndex;
            TransElementKeyIndex = transElementKeyIndex;
            Name = name;
            Parent = parent;
        }

        public int KeyIndex { get; private set; }

        public int TransElementKeyIndex { get; private set; }

        public string Name { get; private set; }

        public METrans_ViewModel Parent { get; private set; }

        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set
            {
                _IsEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        public bool IsMasterKeyer
        {
            get { return _IsMasterKeyer; }
            set
            {
                _IsMasterKeyer = value;
                OnPropertyChanged("IsMasterKeyer");
            }
        }

        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                _IsChecked = value;
                OnPropertyChanged("IsChecked");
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
