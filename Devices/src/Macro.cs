using LogNut;
using SharedEnums;

namespace Devices
{
    using Devices.CplParameters;

    public class Macro : DeviceBase
    {
        public Macro(string Name, E_DID DID)
            : base(Name, DID)
        {
        }

        #region Properties ---------------------------------

        /// <summary>
        /// This gets the Friendly name for the macro 
        /// which is used for display
        /// </summary>
        public IProperty MacroName
        {
            get { return State[E_PID.Macro_Name]; }
        }

        /// <summary>
        /// This gets the macro size in bytes so that we can calculate
        /// the length of time for the macro to playout.  We must do this
        /// since there is no end of macro event that comes from the backend
        /// </summary>
        public IProperty Size
        {
            get { return State[E_PID.Macro_Size]; }
        }

        #endregion
    }
}
