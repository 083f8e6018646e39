/*
 * Represents one device output as a DeviceBase, built from a name and device identifier plus a
 * fixed numeric ID. Device-side values are exposed as IProperty entries looked up in the inherited
 * State by parameter ID. Four local display values raise PropertyChanged when set. The
 * State-backed accessors never raise this class's event; only the four local setters call
 * OnPropertyChanged.
 */
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// corresponds to an Output
    /// </summary>
    public class OutputMapping : DeviceBase, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Assigned only in the constructor and exposed read-only through ID, so the output's
        /// number cannot change after construction.
        /// </summary>
        int myID;
        string sourceName;
        string outputDisplayName;
        bool isChecked;
        private bool _is4K;

        public OutputMapping(string Name, int ID, E_DID DID)
            : base(Name, DID)
        {
            myID = ID;
        }

        public int ID
        {
            get { return myID; }
        }

        #region Device Variables -- accessed using PIDs.
        /// <summary>
        /// Each accessor indexes State again on every get and stores nothing here, so what it
        /// returns depends entirely on the inherited State.
        /// </summary>
        public IProperty OutputName { get { return State[E_PID.OutputName]; } } 
        public IProperty Origin { get { return State[E_PID.OutputSelect]; } }
        public IProperty IsSideA { get { return State[E_PID.OutputSide]; } } 
        public IProperty IsSideAOfPair { get { return State[E_PID.OutputSideA]; } } 
        public IProperty Source { get { return State[E_PID.OutputSource]; } } 
        public IProperty OriginSuite { get { return State[E_PID.OriginSuite]; } } 
        public IProperty AutoTimingOn { get { return State[E_PID.OutputAutoTiming]; } } 
        public IProperty ShapingMethod { get { return State[E_PID.ShapingMethod]; } } 
        public IProperty AuxBus { get { return State[E_PID.AuxBusControl]; } } 
        public IProperty AuxBusPair { get { return State[E_PID.AuxBusPairControl]; } } 
        public IProperty OutputBlanking { get { return State[E_PID.OutputBlanking]; } } 
        public IProperty SourceResolution { get { return State[E_PID.OutputSourceResolution]; } }
        #endregion
        
        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate into a local before the null check means a handler removed by
            // another thread between the check and the call cannot cause a null invocation.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }


        public string SourceName
        {
            get { return sourceName; }
            // Raises PropertyChanged on every assignment, even when the value is unchanged;
            // OutputDisplayName behaves the same way.
            set
            {
                sourceName = value;
                OnPropertyChanged("SourceName");
            }
        }

        
        public string OutputDisplayName
        {
            get { return outputDisplayName; }
            set
            {
                outputDisplayName = value;
                OnPropertyChanged("OutputDisplayName");
            }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                // Notifies only on a real change, so setting false when already false sends no
                // event; Is4K uses the same early-return rule.
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public bool Is4K {
            get
            {
                return _is4K;
            }
            set
            {
                if (_is4K == value)
                    return;
                _is4K = value;
                OnPropertyChanged("Is4K");
            }
        }

        #endregion

    }
}
