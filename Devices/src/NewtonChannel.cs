using Devices.NewtonDotNet;

namespace Devices
{
    /// <summary>
    /// Newton channel class.
    /// </summary>
    public class NewtonChannel
    {
        /// <summary>
        /// Gets current panel channel name.
        /// </summary>
        /// <value>
        /// The channel name.
        /// </value>
        public string Name
        {
            get { return NewtonProvider.Instance.GetChannelName(); }
        }

        /// <summary>
        /// Gets or sets panel channel number.
        /// </summary>
        /// <value>
        /// The channel number.
        /// </value>
        public int Number
        {
            get { return NewtonProvider.Instance.GetChannelNumber(); }
            // Changing the channel re-sends the current setup number with it, since delegation
            // always takes both values together.
            set { NewtonProvider.Instance.SetDelegation(value, NewtonProvider.Instance.GetSetupNumber()); }
        }
    }
}
