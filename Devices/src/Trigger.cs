/*
 * Exposes a trigger device's name, target device name and address as read-only properties, each
 * looked up in the base class's State by an E_PID key, and offers a PropertyChanged event for
 * bindings.
 */
#region

using System.ComponentModel;
using Devices.CplParameters;
using SharedEnums;

#endregion

namespace Devices
{
    public class Trigger : DeviceBase, INotifyPropertyChanged
    {
        public Trigger(string Name, E_DID DID)
            : base (Name, DID)
        {
        }

        //Store trigger name
        public IProperty TriggerName
        {
            get { return State[E_PID.TriggerName]; }
        }

        /// <summary>
        /// Reads the TriggerDeviceName key, so this is the name of the device tied to the trigger.
        /// </summary>
        public IProperty DeviceName
        {
            get { return State[E_PID.TriggerDeviceName]; }
        }

        public IProperty DeviceAddress
        {
            get { return State[E_PID.TriggerAddress]; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached, passing this object and the
        /// given name.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
