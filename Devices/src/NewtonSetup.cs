using Devices.NewtonDotNet;

namespace Devices
{
    /// <summary>
    /// Newton setup class.
    /// </summary>
    public class NewtonSetup
    {
        /// <summary>
        /// Gets the current setup name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return NewtonProvider.Instance.GetSetupName(); }
        }

        /// <summary>
        /// Gets the name of the module.
        /// </summary>
        /// <value>
        /// The name of the module.
        /// </value>
        public string ModuleName
        {
            get { return NewtonProvider.Instance.GetModuleName(); }
        }

        /// <summary>
        /// Gets the name of the module frame.
        /// </summary>
        /// <value>
        /// The name of the module frame.
        /// </value>
        public string ModuleFrameName 
        {
            get { return NewtonProvider.Instance.GetModuleFrameName(); }
        }

        /// <summary>
        /// Gets the module IP address.
        /// </summary>
        /// <value>
        /// The module IP address.
        /// </value>
        public string ModuleIPAddress
        {
            get { return NewtonProvider.Instance.GetModuleIPAddress(); }
        }

        /// <summary>
        /// Gets the name of the module slot.
        /// </summary>
        /// <value>
        /// The name of the module slot.
        /// </value>
        public string ModuleSlotName
        {
            get { return NewtonProvider.Instance.GetModuleSlotName(); }
        }

        /// <summary>
        /// Gets or sets the current setup number.
        /// </summary>
        /// <value>
        /// The number.
        /// </value>
        public int Number
        {
            get { return NewtonProvider.Instance.GetSetupNumber(); }
            // Changing the setup keeps the current channel, since delegation always sets both
            // values together.
            set { NewtonProvider.Instance.SetDelegation(NewtonProvider.Instance.GetChannelNumber(), value); }
        }

        /// <summary>
        /// Determines whether this configuration instance has changed.
        /// </summary>
        /// <returns>
        /// True - has changed; False otherwise.
        /// </returns>
        public bool HasChanged()
        {
            // Each call goes to the shared provider, so every NewtonSetup instance reports the
            // same result.
            return NewtonProvider.Instance.HasConfigChanged();
        }
    }
}
