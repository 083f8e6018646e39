/*
 * Holds the per-keyer display state of the transition page as bindable properties. The index and
 * the two labels are fixed by the constructor, while the state properties are written from
 * outside, and each write raises PropertyChanged with that property's own name. No setter compares
 * the old and new value, so writing the same value again still notifies a bound view. Nothing in
 * the class reads the frame; it only stores what it is given.
 */
using System.ComponentModel;
using Devices;
using SharedEnums;

namespace MMS_Master.Pages.ME
{
    /// <summary>
    /// One keyer of the selected ME on the transition page: its cut and auto labels and the state
    /// METrans_ViewModel shows for it (on air, partitions, iDPM, near sources, auto rate).
    /// </summary>
    public class KeyerModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields start at the type defaults: false for the flags and null for the strings,
        /// until a caller first sets them.
        /// </summary>
        private bool _AirState;
        private bool _PriPartition;
        private bool _SecPartition;
        private string _IdpmIndicator;
        private string _NearFill;
        private string _NearCut;
        private string _AutoTransitionRate;
        /// <summary>
        /// Starts true, so a new keyer shows as enabled until something turns it off.
        /// </summary>
        private bool _IsEnabled = true;

        /// <summary>
        /// Identity and labels are taken only here, and their setters are private, so they stay
        /// fixed for the life of the model.
        /// </summary>
        public KeyerModel(int keyIndex, string keyCutText, string keyAutoText, METrans_ViewModel parent)
        {
            KeyIndex = keyIndex;
            KeyCutText = keyCutText;
            KeyAutoText = keyAutoText;
            Parent = parent;
        }

        public int KeyIndex { get; private set; }

        public string KeyCutText { get; private set; }

        public string KeyAutoText { get; private set; }

        public METrans_ViewModel Parent { get; private set; }

        public bool AirState
        {
            get { return _AirState; }
            set
            {
                _AirState = value;
                OnPropertyChanged("AirState");
            }
        }

        public bool PriPartition
        {
            get { return _PriPartition; }
            set
            {
                _PriPartition = value;
                OnPropertyChanged("PriPartition");
            }
        }

        public bool SecPartition
        {
            get { return _SecPartition; }
            set
            {
                _SecPartition = value;
                OnPropertyChanged("SecPartition");
            }
        }

        public string IdpmIndicator
        {
            get { return _IdpmIndicator; }
            set
            {
                _IdpmIndicator = value;
                OnPropertyChanged("IdpmIndicator");
            }
        }

        public string NearFill
        {
            get { return _NearFill; }
            set
            {
                _NearFill = value;
                OnPropertyChanged("NearFill");
            }
        }

        public string NearCut
        {
            get { return _NearCut; }
            set
            {
                _NearCut = value;
                OnPropertyChanged("NearCut");
            }
        }

        public string AutoTransitionRate
        {
            get { return _AutoTransitionRate; }
            set
            {
                _AutoTransitionRate = value;
                OnPropertyChanged("AutoTransitionRate");
            }
        }

        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set
            {
                _IsEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises nothing when no handler is attached. The name passed must match the property name
        /// for a binding to refresh.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
