using Devices.CplParameters;
using LogNut;
using SharedEnums;
using System;
using System.ComponentModel;

namespace Devices
{
    /// <summary>
    /// Represents the GPI output system configuration device.
    /// </summary>
    public class GPIOutSysConfig : DeviceBase, INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GPIOutSysConfig"/> class.
        /// </summary>
        /// <param name="Name">Pass the name of this module up to the DeviceBase.</param>
        /// <param name="DID">The DID for this device.</param>
        public GPIOutSysConfig(string Name, E_DID DID)
            : base(Name, DID)
        {
        }

        #endregion


        #region Events

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property changes value.
        /// </summary>
        /// <param name="propertyName">Name of the property that changed.</param>
        protected virtual new void OnPropertyChanged(String propertyName)
        {
            // The event is declared with new, so handlers attached through a DeviceBase reference
            // are not called from here.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the trigger name property.
        /// </summary>
        /// <value>The trigger name property.</value>
        public IProperty TriggerName
        {
            // The trigger name comes from the PID_SIGeneratorCueName entry of State, not from a
            // GPIO-prefixed PID.
            get { return State[E_PID.PID_SIGeneratorCueName]; }        // 0x40001244
        }

        /// <summary>
        /// Gets the duration property.
        /// </summary>
        public IProperty Duration
        {
            get { return this.State[E_PID.PID_GPIO_AnimationDuration]; }// 0x40001245, PID_GPIODuration
        }

        /// <summary>
        /// The GPI enabled.
        /// </summary>
        /// <value>The GPI enabled.</value>
        public IProperty Enable
        {
            get { return this.State[E_PID.PID_GPIO_OutEnable]; }  // 0x40001485
        }

        #region Transport Control

        public void Run()
        {                                   // 0x42
            // This sends no payload, and it is the same event as GPIOutput.Run. This class
            // attaches no suite handler of its own.
            SendEvent(E_EID.ED_EID_SendInternalEMem);
        }
        #endregion Transport Control

        #endregion
    }
}
