using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting {
    #region C# class: PortModel
    /// <summary>
    /// One PCU port (1..8) and its assignment: to the prime side, to the alternate side, or reset
    /// (unassigned). The three states exclude each other.
    /// </summary>
    public class PortModel : ModelBase {
        private bool isReset;

        #region Constructor
        public PortModel(int port, EngPCUConfig_ViewModel parent) {
            Index = port;
            Prime = new PrimeModel(port, parent);
            Alt = new AltModel(port, parent);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The 1-based port number.
        /// </summary>
        public int Index { get; private set; }

        public PrimeModel Prime { get; private set; }

        public AltModel Alt { get; private set; }

        public bool IsReset {
            get { return isReset; }
            set {
                if (isReset != value) {
                    isReset = value;
                    OnPropertyChanged("IsReset");
                }
            }
        }
        #endregion

        #region Methods
        public void Reset() {
            Prime.IsChecked = false;
            Alt.IsChecked = false;
            IsReset = true;
        }

        public void SetPrime() {
            Alt.IsChecked = false;
            IsReset = false;
            Prime.IsChecked = true;
        }

        public void SetAlt() {
            Prime.IsChecked = false;
            IsReset = false;
            Alt.IsChecked = true;
        }
        #endregion
    }
    #endregion
}
