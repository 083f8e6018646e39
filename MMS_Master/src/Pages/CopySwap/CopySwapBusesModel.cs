using System;
using System.Collections.ObjectModel;
using LogNut;
using BusInhibiting = Devices.CopySwapBus.BusInhibiting;

namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    ///     ViewModel for when user navigates to the CopySwapBuses Page.
    /// </summary>
    public class CopySwapBusesModel : PageModelBase
    {
        /// <summary>
        ///     Storage for <see cref="BusInhibit" />.
        /// </summary>
        private BusInhibiting _busInhibit;

        /// <summary>
        ///     Storage for <see cref="FromMEKeyer" />.
        /// </summary>
        private ObservableCollection<KeyerModelList> _fromMEKeyer;

        /// <summary>
        ///     Storage for <see cref="ToMEKeyer" />.
        /// </summary>
        private ObservableCollection<KeyerModelList> _toMEKeyer;

        /// <summary>
        ///     Storage for <see cref="CurrentFromSelectedMEIndex" />.
        /// </summary>
        private int _currentFromSelectedMEIndex;

        /// <summary>
        ///     Storage for <see cref="CurrentToSelectedMEIndex" />.
        /// </summary>
        private int _currentToSelectedMEIndex;

        /// <summary>
        ///     Storage for <see cref="CurrentFromME" />
        /// </summary>
        private KeyerModelList _currentFromME;

        /// <summary>
        ///     Storage for <see cref="CurrentToME" />
        /// </summary>
        private KeyerModelList _currentToME;

        /// <summary>
        ///     Storage for <see cref="IsCurrentFromMEEnabled" />.
        /// </summary>
        private bool _isCurrentFromMEEnabled;

        /// <summary>
        ///     Storage for <see cref="IsCurrentToMEEnabled" />.
        /// </summary>
        private bool _isCurrentToMEEnabled;

        /// <summary>
        ///     Buses offset for ME And Keyer Buses From
        /// </summary>
        public int MeEBusOffsetFrom = 0;

        /// <summary>
        ///     Keyer offset for Keyer Buses From
        /// </summary>
        public int KeyerBusOffsetFrom = 0;

        /// <summary>
        ///     Aux bus offset for Aux Buses From
        /// </summary>
        public int AuxBusOffsetFrom = 0;

        /// <summary>
        ///     Buses offset for ME And Keyer Buses To
        /// </summary>
        public int MeEBusOffsetTo = 0;
        /// <summary>
        ///     Keyer offset for Keyer Buses To
        /// </summary>
        public int KeyerBusOffsetTo = 0;
        /// <summary>
        ///     Aux bus offset for Aux Buses To
        /// </summary>
        public int AuxBusOffsetTo = 0;
        /// <summary>
        /// Near And Far Offset for ME/Keyer
        /// </summary>
        public int NearAndFarOffset = 0;
        /// <summary>
        ///     Default ctor.
        /// </summary>
        public CopySwapBusesModel()
        {
            // Any exception during setup is logged and swallowed, so construction always
            // completes. Whatever was filled before the failure stays filled, and the rest stays
            // empty or null.
            try
            {
                // Get-only properties can only be assigned in the constructor, so these four
                // objects live as long as the page model does.
                FromAuxBusList = new ObservableCollection<CopySwapAuxModel>();
                ToAuxBusList = new ObservableCollection<CopySwapAuxModel>();
                CurrentFromButtons = new CopySwapCurrentButtonsModel();
                CurrentToButtons = new CopySwapCurrentButtonsModel();

                FromMEKeyer = new ObservableCollection<KeyerModelList>();
                ToMEKeyer = new ObservableCollection<KeyerModelList>();

                // Both fields already default to 0, so the equality guard in the setters means
                // these assignments raise no PropertyChanged.
                CurrentFromSelectedMEIndex = 0;
                CurrentToSelectedMEIndex = 0;

                // There is one From and one To button for each entry in the first suite's aux
                // mapping. Labels count from 1 and AuxBusOffset counts from 0, so "Aux 3" has
                // offset 2.
                for (int i = 1; i <= SystemResources.Frame.AuxMappingPerSuite[0].Length; i++)
                {
                    // The From and To lines each get their own instance, so checking a button on
                    // one line never checks the one on the other line.
                    FromAuxBusList.Add(new CopySwapAuxModel
                    {
                        AuxDisplayName = string.Format("Aux {0}\r\n---", i),
                        IsChecked = false,
                        AuxBusOffset = i - 1,
                    });
                    ToAuxBusList.Add(new CopySwapAuxModel
                    {
                        AuxDisplayName = string.Format("Aux {0}\r\n---", i),
                        IsChecked = false,
                        AuxBusOffset = i - 1,
                    });
                }

                // This builds NumberOfMEPerFrame + 1 lists for each line, with indices 0 to N.
                // With 4 MEs per frame it builds five lists, 0 to 4.
                for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfMEPerFrame + 1; i++)
                {
                    FromMEKeyer.Add(new KeyerModelList(i));
                    ToMEKeyer.Add(new KeyerModelList(i));
                }

                // Indexing [0] is safe because the loop above always adds at least one list when
                // NumberOfMEPerFrame is 0 or more.
                CurrentFromME = FromMEKeyer[0];
                CurrentToME = ToMEKeyer[0];

                // Both flags start from ME 0 to match the index 0 selections above. The unboxing
                // cast throws if Property is not a bool, and that lands in the catch.
                IsCurrentFromMEEnabled = (bool) SystemResources.Frame.ME[0].IsEnabled.Property;
                IsCurrentToMEEnabled = (bool) SystemResources.Frame.ME[0].IsEnabled.Property;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        ///     ObservableCollection of all the Aux Buses in From Line
        /// </summary>
        public ObservableCollection<CopySwapAuxModel> FromAuxBusList { get; }

        /// <summary>
        ///     ObservableCollection of all the Aux Buses in To Line
        /// </summary>
        public ObservableCollection<CopySwapAuxModel> ToAuxBusList { get; }

        /// <summary>
        ///     CopySwapCurrentButtonsModel for the Current From Channel.
        /// </summary>
        public CopySwapCurrentButtonsModel CurrentFromButtons { get; }

        /// <summary>
        ///     CopySwapCurrentButtonsModel for the Current To Channel.
        /// </summary>
        public CopySwapCurrentButtonsModel CurrentToButtons { get; }

        /// <summary>
        ///     BusesInhibiting to maintain the inhibiting statues from
        ///     current operation.
        /// </summary>
        public BusInhibiting BusInhibit
        {
            get { return _busInhibit; }
            // This setter raises PropertyChanged on every assignment, even when the value is
            // unchanged, unlike the guarded setters below.
            set
            {
                _busInhibit = value;
                OnPropertyChanged("BusInhibit");
            }
        }

        /// <summary>
        ///     ObservableCollection of ME and Keyers in From Line
        /// </summary>
        public ObservableCollection<KeyerModelList> FromMEKeyer
        {
            get { return _fromMEKeyer; }
            // This raises PropertyChanged on every assignment. CurrentFromME is not reset here.
            set
            {
                _fromMEKeyer = value;
                OnPropertyChanged("FromMEKeyer");
            }
        }

        /// <summary>
        ///     ObservableCollection of ME and Keyers in To Line
        /// </summary>
        public ObservableCollection<KeyerModelList> ToMEKeyer
        {
            get { return _toMEKeyer; }
            set
            {
                _toMEKeyer = value;
                OnPropertyChanged("ToMEKeyer");
            }
        }

        /// <summary>
        ///     CurrentSelectedMEIndex for From ME.
        /// </summary>
        public int CurrentFromSelectedMEIndex
        {
            get { return _currentFromSelectedMEIndex; }
            set
            {
                // The equality guard keeps a binding that writes back the same value from raising
                // another notification.
                if (_currentFromSelectedMEIndex == value) return;
                _currentFromSelectedMEIndex = value;
                OnPropertyChanged("CurrentFromSelectedMEIndex");
            }
        }

        /// <summary>
        ///     CurrentSelectedMEIndex for To ME.
        /// </summary>
        public int CurrentToSelectedMEIndex
        {
            get { return _currentToSelectedMEIndex; }
            set
            {
                if (_currentToSelectedMEIndex == value) return;
                _currentToSelectedMEIndex = value;
                OnPropertyChanged("CurrentToSelectedMEIndex");
            }
        }

        /// <summary>
        ///     Current ME in From
        /// </summary>
        public KeyerModelList CurrentFromME
        {
            get { return _currentFromME; }
            set
            {
                // Reassigning the list that is already current raises no notification.
                if (_currentFromME == value) return;
                _currentFromME = value;
                OnPropertyChanged("CurrentFromME");
            }
        }

        /// <summary>
        ///     Current ME in To
        /// </summary>
        public KeyerModelList CurrentToME
        {
            get { return _currentToME; }
            set
            {
                if (_currentToME == value) return;
                _currentToME = value;
                OnPropertyChanged("CurrentToME");
            }
        }

        /// <summary>
        ///     Whether current selection for From ME is enabled or not
        /// </summary>
        public bool IsCurrentFromMEEnabled
        {
            get { return _isCurrentFromMEEnabled; }
            set
            {
                // This keeps the enabled flag that CopySwapOperationConverter reads at values[8].
                // While it is false, that converter returns false.
                if (_isCurrentFromMEEnabled == value) return;
                _isCurrentFromMEEnabled = value;
                OnPropertyChanged("IsCurrentFromMEEnabled");
            }
        }

        /// <summary>
        ///     Whether current selection for To ME is enabled or not
        /// </summary>
        public bool IsCurrentToMEEnabled
        {
            get { return _isCurrentToMEEnabled; }
            set
            {
                if (_isCurrentToMEEnabled == value) return;
                _isCurrentToMEEnabled = value;
                OnPropertyChanged("IsCurrentToMEEnabled");
            }
        }
    }
}
