using SharedEnums;
using Devices.CplParameters;


namespace Devices
{
    /// <summary>
    /// Class represents the aux panel found on the console.
    /// The two properties below refer to double click actions and changes
    /// in panel buttons.
    /// </summary>
    public class SurfaceAuxPanel : DeviceBase
    {
        #region Construction

        /// <summary>
        /// There is only one aux panel device in the console.
        /// </summary>
        /// <param name="Name"></param>
        internal SurfaceAuxPanel(string Name) :
            base(Name, E_DID.kControlPanelAux)
        {
        }
        #endregion Construction

        #region Public Properties
        /// <summary>
        /// Read-only. Determines the panel's crosspoint button double click action.
        /// </summary>
        public IProperty CrossbarSourceDoubleClickAction
        {
            get
            {
                // These two entries read the same property IDs as on SurfaceMEBus, but against the
                // aux panel device.
                return State[E_PID.kCrosspointSourceDoubleClickAction];
            }
        }
        
        /// <summary>
        /// Read-only. Determines if a crosspoint button, when pressed 
        /// will change the panel's shift button state.  See further notes for CrossbarSourceDoubleClickAction 
        /// property.
        /// </summary>
        public IProperty CrossbarSourceDoubleClickTogglesShiftState
        {
            get
            {
                // This is read together with CrossbarSourceDoubleClickAction to decide how a
                // double click behaves.
                return State[E_PID.kCrosspointSrcDoubleClkTogglesShiftState];
            }
        }
        #endregion Public Properties
    }
}
