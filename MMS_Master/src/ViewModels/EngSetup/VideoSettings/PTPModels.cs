/*
 * Holds the values of the PTP page's two kinds of entry, a master and a port configuration. Each
 * entry is built from given values, marked primary or secondary and given a label that cannot
 * change afterwards. Every editable property stores a value and raises its change notification
 * only when the value differs, so setting the same value again notifies nothing. IsChanged markers
 * and the HasChange flag are kept apart from the values: none of the value setters here touches
 * them.
 */
using System.Collections.ObjectModel;
using UIShared.ViewModel;

namespace MMS_Master.Models.EngSetup
{
    /// <summary>
    /// One PTP master entry (primary or secondary SFP) of the PTP page. IsChanged holds one marker
    /// per PTPMasterValues slot: empty when the value came from the frame, "Unsaved" after an edit.
    /// </summary>
    public class PTPMasterModel : ModelBase
    {
        /// <summary>
        /// Lock state of the SFP's PTP master.
        /// </summary>
        public enum SFPStateText { NotPresent, Locked, Unlocked }

        private string _ipAddress;
        private int _domain;
        private int _announceInterval;
        private int _announceTimeOut;
        private bool _isActive;
        private bool _hasChange;
        /// <summary>
        /// A master counts as not present until a status is assigned.
        /// </summary>
        private SFPStateText _statusText = SFPStateText.NotPresent;

        /// <summary>
        /// The constructor fills the backing fields directly, so building the entry raises no
        /// change notifications.
        /// </summary>
        public PTPMasterModel(bool isPrimary, string label, string ipAddress, int domain, int announceInterval, int announceTimeOut)
        {
            IsPrimary = isPrimary;
            Label = label;
            _ipAddress = ipAddress;
            _domain = domain;
            _announceInterval = announceInterval;
            _announceTimeOut = announceTimeOut;
            // Four empty markers, one per PTPMasterValues slot, so every slot starts as read from
            // the frame.
            IsChanged = new ObservableCollection<string> { "", "", "", "" };
        }

        public bool IsPrimary { get; private set; }

        public string Label { get; private set; }

        /// <summary>
        /// Only the constructor assigns the collection, so bindings to it stay on the same instance
        /// and its markers are changed through its items.
        /// </summary>
        public ObservableCollection<string> IsChanged { get; private set; }

        /// <summary>
        /// String inequality here is ordinal, so a different spelling of the same address counts as
        /// a change.
        /// </summary>
        public string IPAddress
        {
            get { return _ipAddress; }
            set { if (_ipAddress != value) { _ipAddress = value; OnPropertyChanged("IPAddress"); } }
        }

        public int Domain
        {
            get { return _domain; }
            set { if (_domain != value) { _domain = value; OnPropertyChanged("Domain"); } }
        }

        public int AnnounceInterval
        {
            get { return _announceInterval; }
            set { if (_announceInterval != value) { _announceInterval = value; OnPropertyChanged("AnnounceInterval"); } }
        }

        public int AnnounceTimeOut
        {
            get { return _announceTimeOut; }
            set { if (_announceTimeOut != value) { _announceTimeOut = value; OnPropertyChanged("AnnounceTimeOut"); } }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set { if (_isActive != value) { _isActive = value; OnPropertyChanged("IsActive"); } }
        }

        /// <summary>
        /// No setter in this class sets this flag; it changes only when assigned directly.
        /// </summary>
        public bool HasChange
        {
            get { return _hasChange; }
            set { if (_hasChange != value) { _hasChange = value; OnPropertyChanged("HasChange"); } }
        }

        public SFPStateText StatusText
        {
            get { return _statusText; }
            set { if (_statusText != value) { _statusText = value; OnPropertyChanged("StatusText"); } }
        }
    }

    /// <summary>
    /// The port configuration (local IP, subnet mask, gateway) of one PTP SFP. IsChanged holds one
    /// marker per PTPPortConfigValues slot.
    /// </summary>
    public class PTPPortConfigModel : ModelBase
    {
        private string _localIP;
        private string _subnetMask;
        private string _gateway;
        private bool _hasChange;

        /// <summary>
        /// As with the master entry, the constructor sets the backing fields without notifying.
        /// </summary>
        public PTPPortConfigModel(bool isPrimary, string label, string localIP, string subnetMask, string gateway)
        {
            IsPrimary = isPrimary;
            Label = label;
            _localIP = localIP;
            _subnetMask = subnetMask;
            _gateway = gateway;
            // Three empty markers, one per PTPPortConfigValues slot.
            IsChanged = new ObservableCollection<string> { "", "", "" };
        }

        public bool IsPrimary { get; private set; }

        public string Label { get; private set; }

        public ObservableCollection<string> IsChanged { get; private set; }

        public string LocalIP
        {
            get { return _localIP; }
            set { if (_localIP != value) { _localIP = value; OnPropertyChanged("LocalIP"); } }
        }

        public string SubnetMask
        {
            get { return _subnetMask; }
            set { if (_subnetMask != value) { _subnetMask = value; OnPropertyChanged("SubnetMask"); } }
        }

        public string Gateway
        {
            get { return _gateway; }
            set { if (_gateway != value) { _gateway = value; OnPropertyChanged("Gateway"); } }
        }

        /// <summary>
        /// Editing LocalIP, SubnetMask or Gateway leaves this flag as it is; it changes only when
        /// assigned directly.
        /// </summary>
        public bool HasChange
        {
            get { return _hasChange; }
            set { if (_hasChange != value) { _hasChange = value; OnPropertyChanged("HasChange"); } }
        }
    }
}
