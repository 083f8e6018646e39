using System;
using System.Collections.ObjectModel;

using SharedEnums;
using LogNut;
using Devices.CplParameters;

namespace Devices
{
    /// <summary>
    /// Class holds button types for surface M/E buses (dest buses).
    /// You can lock control to a specific bus or link it to the current
    /// primary bus being displayed.  The primary bus dictates what is shown
    /// on key panels.
    /// </summary>
    public class SurfaceMEBus : DeviceBase
    {
        #region Private Members
        /// <summary>
        /// This holds child buses of the same type, giving a two-level tree under one parent.
        /// </summary>
        private ObservableCollection<SurfaceMEBus> bus;

        #endregion Private Members
        #region Public Properties

        /// <summary>
        /// Read-only. Returns collection of dest buses
        /// </summary>
        public ObservableCollection<SurfaceMEBus> Bus
        {
            get { return bus; }
        }
        #endregion Public Properties
        #region Construction
        /// <summary>
        /// Create a control surface object with an empty collection
        /// of dest bus objects.
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="DID"></param>
        public SurfaceMEBus(string Name, E_DID DID) : base(Name, DID)
        {
            // If creating the collection throws, bus stays null and a later AddSurfaceMEBus call
            // fails.
            try
            {
                bus = new ObservableCollection<SurfaceMEBus>();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion Construction
        #region Public Methods
        /// <summary>
        /// Add a single property object to the collection.  There
        /// must be 6 added in this sequence corresponding to the control surface
        /// button bus ordering:
        /// 
        ///     ME 1 bus button: bus 1 = 0
        ///     ME 2 bus button: bus 2 = 1
        ///     ME 3 bus button: bus 3 = 2
        ///     PVW/PST bus button = 3
        ///     ME 50 bus button = 4
        ///     Aux bus button = 5
        ///     
        /// </summary>
        /// <param name="mebus">SurfaceMEBus object</param>
        public void AddSurfaceMEBus(SurfaceMEBus mebus)
        {
            // Position in this list stands for the bus, so the six buses must be added in the
            // documented order, and no duplicate or count check is made.
            bus.Add(mebus);
        }
        #endregion Public Methods

        #region Public Methods For SurfaceMEBus Objects

        /// <summary>
        /// Property holds the crosspoint source double click action.
        /// 
        /// These properties correspond to Preferences in PreferenceProperties:
        /// 
        /// PrefsPnlCrossptSrcDblClkAction [CrossbarSourceDoubleClickAction]
        /// </summary>
        public IProperty CrossbarSourceDoubleClickAction
        {
            get
            {
                return State[E_PID.kCrosspointSourceDoubleClickAction];
            }
        }

        /// <summary>
        /// Property returns true if the crosspoint double click sets 
        /// the shift state.  This true or false value can be used with
        /// the CrossbarSourceDoubleClickAction property.
        ///     
        /// The property corresponds to the preferences property found in 
        /// PreferenceProperties:
        /// 
        /// PrefsPnlCrossptSrcDblClkTogglesShiftState [CrossbarSourceDoubleClickTogglesShiftState]
        /// </summary>
        public IProperty CrossbarSourceDoubleClickTogglesShiftState
        {
            get
            {
                return State[E_PID.kCrosspointSrcDoubleClkTogglesShiftState];
            }
        }
        /// <summary>
        /// This is one of the shared panel preferences read from the device state.
        /// </summary>
        public IProperty PanelLatchMode
        {
            get
            {
                return State[E_PID.kPanelLatchMode];
            }
        }

        /// <summary>
        /// This value controls whether or not the preference command / panel
        /// option button is enabled.  If its not enabled then the panel option 
        /// is not available in Setup.
        /// </summary>
        public IProperty ShiftBusPrefsOn
        {
            get
            {
                return State[E_PID.kShiftBusPrefsOn];
            }
        }

        #region Button Preference Properties 

        /// <summary>
        /// This property retrieves all crosspoint button enable settings.
        /// 
        /// All of these properties correspond to the individual KeyButtonAutoTransEnableState_NN
        /// Preference properties.
        /// </summary>
        public IProperty KeyButtonAutoTransEnables
        {
            get
            {
                // A single property carries every crosspoint enable setting together, rather than
                // one entry per button.
                return State[E_PID.kKeyButtonAutoTransEnables];
            }
        }
        #endregion Button Preference Properties
        #endregion Public Methods For SurfaceMEBus Objects
   }
}
