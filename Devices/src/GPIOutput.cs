using Devices.CplParameters;
using LogNut;
using SharedEnums;
using System;
using System.ComponentModel;

namespace Devices
{
    /// <summary>
    /// Represents the GPIOutput device.
    /// </summary>
    public class GPIOutput : DeviceBase, INotifyPropertyChanged
    {
        // See GetExtraDataInfo() in m10/vt_framesvr/database/UCMemArea/UCMemAreaDB.cpp
        // See UCMemArea::GetCurrMENPtr() for how to determine GPIOutput changes
        // See RegisterGPIOutputExtraData() in m10/vdhost/pldisk/DataBase/IOGPO/GPIOutputDB.cpp
        // See UCList::SubscribeToGPIOutputInfo
        // See GPIOutputDB::GPIOutputDBAcquireReqHandlers
        // See GPIOutputDB::SubscribeToGPIOutput()

        #region Member Variables

        protected DeviceProperty suiteProperty = new DeviceProperty("Suite", SuiteIDType.GPI_SUITE);

        // Hack to allow Designer to bind to Physical DID.
        protected DeviceProperty physicalDIDProperty = new DeviceProperty("PhysicalDID", null);

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GPIOutput"/> class.
        /// </summary>
        /// <param name="Name">Pass the name of this module up to the DeviceBase.</param>
        /// <param name="DID">The DID for this device.</param>
        public GPIOutput(string Name, E_DID DID)
            : base(Name, DID, true)
        {
            // The acquire-list subscription happens first and for every instance. If it throws,
            // the suite handler below is never attached. WhatSuiteAmI must be a DeviceProperty
            // here, or the cast gives null and the subscription throws; that exception is then
            // caught and logged.
            try
            {
                // Note, we always create the SaveRecallGPIOutput device
                // See UCCollection::RegisterStage2AcquireList() for how SaveRecallGPIOutput is created
                SubscribeToGPIOutputAcquireList();

                // Setup the WhatSuiteAmI PropertyChangedEventHandler
                (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += OnWhatSuiteAmIPropertyChanged;
            }
            catch (Exception ex)
            {
                // Construction failures are logged and swallowed; the instance is still returned.
                LogManager.LogException(ex);
            }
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
            // do not receive these notifications.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the 'is enabled' property.
        /// </summary>
        /// <value>The 'is enabled' property.</value>
        public IProperty IsEnabled
        {
            get { return this.isEnabledProperty; }
        }

        /// <summary>
        /// Gets the 'suite' property.
        /// </summary>
        /// <value>The 'suite' property.</value>
        public IProperty Suite
        {
            // This is a local DeviceProperty fixed at GPI_SUITE when the instance is created. It
            // is not read from State.
            get { return this.suiteProperty; }
        }

        /// <summary>
        /// Gets the PhysicalDID property.
        /// </summary>
        /// <value>The PhysicalDID property.</value>
        public IProperty PhysicalDID
        {
            // This is not backed by State. It holds null unless something assigns it.
            get { return this.physicalDIDProperty; }
        }

        /// <summary>
        /// Gets the LastGPIOut trigger point.
        /// See UCList::SubscribeToGPIOutputInfo for the DIDs for GPIOutput.
        /// </summary>
        public IProperty TriggerPoint
        {
            get { return this.State[E_PID.PID_GPIO_WriteTriggerPoint]; }        // DID 0x40001130, PID_GPIOTriggerPoint
        }

        /// <value>
        ///  This property contains the physical GPI number.
        ///  This number is used when reading rtr file - converts virtual GPIO#'s to physical GPI#'s
        /// </value>
        public IProperty PhysicalGPINumber
        {
            get { return this.State[E_PID.PID_GPIO_GPINumber]; }
        }

        /// <summary>
		/// The 0 - 255 level of the gpioEvent related to the current virtual GPI
        /// </summary>
        public IProperty EMemLevel
        {
            get { return this.State[E_PID.PID_GPIO_WriteLevel]; }
        }

        #region Transport Control

        /// <summary>
        /// Run a GPI event. (SEND_INTERNAL_EMEM)
        /// </summary>
        public void Run()
        {                                   // 0x42
            // This sends with no payload, and it is the same event that GPIOutSysConfig.Run sends.
            SendEvent(E_EID.ED_EID_SendInternalEMem);
        }
        #endregion Transport Control

        protected override void OnWhatSuiteAmIPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This forwards unchanged. The delegate attached in the constructor binds to this
            // override, so anything added here runs on every suite change and on direct calls with
            // null arguments.
            base.OnWhatSuiteAmIPropertyChanged(sender, e);
        }

        #endregion
    }
}
