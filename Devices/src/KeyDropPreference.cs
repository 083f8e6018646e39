using SharedEnums;
using Devices.CplParameters;

namespace Devices
{
    /// <summary>
    /// This class represents a system preference property that determines
    /// the behavior of a global key drop control on the control surface.
    /// </summary>
    public class KeyDropPreference : DeviceBase
    {
        #region Construction
        /// <summary>
        /// Subscribe based on the DID enum for this object passed in.
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="DID"></param>
        public KeyDropPreference(string Name, E_DID DID) : base(Name, DID)
        {
        }
        #endregion Construction

        /// <summary>
        /// Read-only. Control surface key drop preference.
        /// </summary>
        public IProperty KeyToDrop
        {
            get
            {
                // Only the key drop 0 entry is read, so every instance exposes whatever value its
                // own DID holds for that entry.
                return State[E_PID.kPrefsPnlKeyDrop0Value];
            }
        }
    }
}
