
namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    /// One aux button on either the From or To line. CopySwapOperationConverter compares
    /// AuxDisplayName text, so two buttons with the same label count as the same bus.
    /// </summary>
    public class CopySwapAuxModel : PageModelBase
    {
        /// <summary>
        ///     Storage for <see cref="IsChecked" />.
        /// </summary>
        private bool _isChecked;
        /// <summary>
        ///     Storage for <see cref="AuxDisplayName" />.
        /// </summary>
        private string _auxDisplayName;
        /// <summary>
        ///     Storage for <see cref="AuxBusOffset" />.
        /// </summary>
        private int _auxBusOffset;
        /// <summary>
        ///     The CopySwap Aux Bus Name
        /// </summary>
        public string AuxDisplayName
        {
            get
            {
                return _auxDisplayName;
            }
            set
            {
                // This is an ordinal string comparison, so a label that differs only in case still
                // raises a notification.
                if (_auxDisplayName != value)
                {
                    _auxDisplayName = value;
                    OnPropertyChanged("AuxDisplayName");
                }
            }
        }
        /// <summary>
        ///     Value updated based on whether the Aux Button is checked in the UI.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                if (_isChecked == value) return;
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }
        /// <summary>
        ///     Aux Source Id
        /// </summary>
        public int AuxBusOffset
        {
            get { return _auxBusOffset; }
            // This is a 0-based position in the first suite's aux mapping, one less than the
            // number shown in the label.
            set
            {
                if (_auxBusOffset == value) return;
                _auxBusOffset = value;
                OnPropertyChanged("AuxBusOffset");
            }
        }
    }
}
