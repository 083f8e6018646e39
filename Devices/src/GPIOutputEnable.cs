using System.ComponentModel;
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Class encapsulates behavior of GPIOutEnable
    /// </summary>
    public class GPIOutputEnable : DeviceBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Name">Name of the device</param>
        /// <param name="DID">DeviceID of the device</param>
        public GPIOutputEnable(string Name, E_DID DID)
            : base(Name, DID)
        {
        }

        #region Properties

        /// <summary>
        /// Gets the GpiOutEnable Property
        /// </summary>
        public IProperty GpiOutEnable
        {
            get
            {
                // This looks up the GpiOutEnable_G entry in the state kept by DeviceBase. This
                // class holds no copy of the value, so reads always go through that state entry.
                return State[E_PID.GpiOutEnable_G];
            }
        }

        #endregion

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event is raised only when at least one handler is attached; otherwise the call
            // does nothing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion //INotifyPropertyChanged Members
    }
}
