/*
 * Exposes the NMOS node settings of the system-config device as IProperty values read from a
 * shared device state keyed by PID, plus typed getters over them. Each public property reads State
 * at one PID constant, and each Get method unboxes that property's current value to a concrete
 * type or parses it. The constructor also builds named DeviceProperty wrappers seeded from private
 * fields and hooks one handler to each wrapper. A handler copies the new value into its field and
 * pushes it back through ModifyProperty on the same wrapper. Resubscribe resets the shared state.
 */
using System;
using System.ComponentModel;
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Bound to E_DID.DID_SYSTEM_CONFIG under the name NmosConfig, so every PID constant below is
    /// resolved against that device's state.
    /// </summary>
    public class NmosConfig: CplParameters.DeviceBase, INotifyPropertyChanged
    {
        #region Member Variables
        private uint ipAddress;
        private ushort portInput;
        private ushort portOutput;
        /// <summary>
        /// The first four PIDs reuse SubId slots of the event-signal-source range; the rest are raw
        /// numbers cast to E_PID.
        /// </summary>
        const E_PID NNODE_CONFIG_ENABLED_NMOS = E_PID.PID_EVENT_SIGNAL_SOURCE_SubId7;
        const E_PID NODE_CONFIG_MGMT_IPV4 = E_PID.PID_EVENT_SIGNAL_SOURCE_SubId8;
        const E_PID NODE_CONFIG_MGMT_PORT_LAN_RX = E_PID.PID_EVENT_SIGNAL_SOURCE_SubId9;
        const E_PID NODE_CONFIG_MGMT_PORT_LAN_TX = E_PID.PID_EVENT_SIGNAL_SOURCE_SubId11;
        const E_PID NODE_CONFIG_NMOS = (E_PID)4520;
        const E_PID NODE_CONFIG_DHCP_BROACAST = (E_PID)4522;
        const E_PID NODE_CONFIG_NMOS_VERSION = (E_PID)4523;
        const E_PID NODE_CONFIG_GROUP_PREFIX_HINT = (E_PID)4524;
        const E_PID NODE_CONFIG_NMOS_BASIS_VERSION = (E_PID)4525;
        /// <summary>
        /// Hold the last values copied in by the change handlers and seed the wrappers at
        /// construction, so the strings start null, the numbers at zero and isEnabled false.
        /// </summary>
        int dhcpBoardConfig;
        string groupPrefixHint;
        string version;
        bool isEnabled;

        /// <summary>
        /// Starts true, so the EnableNmos wrapper is created holding true while every other wrapper
        /// holds its type's default.
        /// </summary>
        private bool enableNMOS = true;
        private DeviceProperty enableNMOSProperty;
        private DeviceProperty ipAddressProperty;
        private DeviceProperty portInputProperty;
        private DeviceProperty portOutputProperty;
        private DeviceProperty isNmosEnabledProperty;
        private DeviceProperty dhcpBoardConfigProperty;
        private DeviceProperty groupPrefixHintProperty;
        private DeviceProperty versionProperty;
        #endregion
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        internal NmosConfig() : base("NmosConfig", E_DID.DID_SYSTEM_CONFIG)
        {
            try
            {
                // Only the enabled PID is found or created here, with the manual update flag; the
                // other PIDs are reached only through the State indexer.
                State.FindOrCreateProperty(NNODE_CONFIG_ENABLED_NMOS, E_SubscribeFlags.UPDATE_MANUAL);
                // Each wrapper is seeded with the field's current value, e.g. EnableNmos with true
                // and NmosIPAddress with 0u.
                enableNMOSProperty = new DeviceProperty("EnableNmos", this.enableNMOS);
                ipAddressProperty = new DeviceProperty("NmosIPAddress", this.ipAddress);
                portInputProperty = new DeviceProperty("NmosPortInput", this.portInput);
                portOutputProperty = new DeviceProperty("NmosPortOutput", this.portOutput);
                isNmosEnabledProperty = new DeviceProperty("NMosEnabled", this.isEnabled);
                dhcpBoardConfigProperty = new DeviceProperty("NmosDHCPBoardConfig", this.dhcpBoardConfig);
                groupPrefixHintProperty = new DeviceProperty("NmosGroupPrefixHint", this.groupPrefixHint);
                versionProperty = new DeviceProperty("NmosVersion", this.version);
                // Handlers are attached only after all wrappers exist; each handler reads the
                // value from the sender, not from its field.
                enableNMOSProperty.PropertyChanged += OnEnableNmosPropertyChanged;
                ipAddressProperty.PropertyChanged += OnIpAddressPropertyChanged;
                portInputProperty.PropertyChanged += OnPortInputPropertyChanged;
                portOutputProperty.PropertyChanged += OnPortOutputPropertyChanged;
                isNmosEnabledProperty.PropertyChanged += OnIsNmosEnabledPropertyChanged;
                dhcpBoardConfigProperty.PropertyChanged += OnDHCPBoardConfigPropertyChanged;
                groupPrefixHintProperty.PropertyChanged += OnGroupHintPrefixPropertyChanged;
                versionProperty.PropertyChanged += OnVersionPropertyChanged;
            }
            catch (Exception ex)
            {
                // A failure is logged and swallowed, so wrappers created before it keep their
                // values while later ones and their handlers stay unset.
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Create the engine device state on demand.
        /// </summary>
        /// <returns>A device state.</returns>
        protected override DeviceState CreateDeviceState()
        {
            try
            {
                // Returns the state already registered for this DID in the global factory rather
                // than building a new one.
                return CplPidManager.Instance.GlobalDeviceStateFactory.Find(DID);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                // On failure the exception is logged and the caller receives null instead of a
                // state.
                return null;
            }
        }
        private void OnEnableNmosPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                var prop = sender as IProperty;
                // The cast unboxes the sender's value and needs a boxed bool; a null sender, a
                // null value or any other type throws, and the catch below logs it, leaving
                // enableNMOS unchanged.
                bool? updatedProp = (bool)prop.Property;
                if (updatedProp != null)
                {
                    enableNMOS = (bool)updatedProp;
                    // Writes the same value back into the wrapper that raised the event.
                    enableNMOSProperty.ModifyProperty((bool)updatedProp);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        private void OnIpAddressPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                var prop = (sender as IProperty);
                // Unboxing needs an exact boxed uint, e.g. a boxed int 5 throws
                // InvalidCastException, which is logged and leaves ipAddress as it was.
                uint? updatedProp = (uint)prop.Property;
                if (updatedProp != null)
                {
                    ipAddress = (uint)updatedProp;
                    ipAddressProperty.ModifyProperty((uint)updatedProp);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        private void OnPortInputPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                var prop = sender as IProperty;
                // Needs an exact boxed ushort; a port such as 8080 boxed as int throws and is only
                // logged.
                ushort? updatedProp = (ushort)prop.Property;
                if (updatedProp != null)
                {
                    portInput = (ushort)updatedProp;
                    portInputProperty.ModifyProperty((ushort)updatedProp);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        private void OnPortOutputPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                var prop = sender as IProperty;
                // Same unboxing rule as the input port, storing into portOutput.
                ushort? updatedProp = (ushort)prop.Property;
                if (updatedProp != null)
                {
                    portOutput = (ushort)updatedProp;
                    portOutputProperty.ModifyProperty((ushort)updatedProp);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        private void OnIsNmosEnabledPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                var prop = sender as IProperty;
                // Same pattern as the EnableNmos handler, but it stores into isEnabled; the
                // IsEnabled property does not read this field, it reads State at NODE_CONFIG_NMOS.
                bool? updatedProp = (bool)prop.Property;
                if (updatedProp != null)
                {
                    isEnabled = (bool)updatedProp;
                    isNmosEnabledProperty.ModifyProperty((bool)updatedProp);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        private void OnDHCPBoardConfigPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                var prop = sender as IProperty;
                // Needs an exact boxed int; a boxed uint or byte throws and is logged.
                int? updatedProp = (int)prop.Property;
                if (updatedProp != null)
                {
                    dhcpBoardConfig = (int)updatedProp;
                    dhcpBoardConfigProperty.ModifyProperty((int)updatedProp);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        private void OnGroupHintPrefixPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Any value type is accepted because it is turned into text, e.g. a boxed 12
                // becomes "12"; a null sender or null Property throws and is logged.
                var prop = (sender as IProperty).Property;
                string updatedProp = prop.ToString();
                if (updatedProp != null)
                {
                    groupPrefixHint = updatedProp.ToString();
                    groupPrefixHintProperty.ModifyProperty(updatedProp.ToString());
                }
            }
            catch(Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        private void OnVersionPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Same text conversion as the group prefix hint handler, storing into version.
                var prop = (sender as IProperty).Property;
                string updatedProp = prop.ToString();
                if (updatedProp != null)
                {
                    version = updatedProp.ToString();
                    versionProperty.ModifyProperty(updatedProp.ToString());
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Each property returns whatever the State indexer gives for its PID, so reads reflect the
        /// shared device state rather than the private fields.
        /// </summary>
        public IProperty EnableNMOS
        {
            get
            {
                return State[NNODE_CONFIG_ENABLED_NMOS];
            }
        }
        public IProperty IPAddress
        {
            get
            {
                return State[NODE_CONFIG_MGMT_IPV4];
            }
        }
        public IProperty PortInput
        {
            get
            {
                return State[NODE_CONFIG_MGMT_PORT_LAN_RX];
            }
        }
        public IProperty PortOutput
        {
            get
            {
                return State[NODE_CONFIG_MGMT_PORT_LAN_TX];
            }
        }
        /// <summary>
        /// Reads NODE_CONFIG_NMOS, a different PID from the one EnableNMOS reads.
        /// </summary>
        public IProperty IsEnabled
        {
            get
            {
                return State[NODE_CONFIG_NMOS];
            }
        }
        public IProperty DHCPBoardConfig
        {
            get
            {
                return State[NODE_CONFIG_DHCP_BROACAST];
            }
        }

        public IProperty GroupPrefixHint
        {
            get
            {
                return State[NODE_CONFIG_GROUP_PREFIX_HINT];
            }
        }

        /// <summary>
        /// Reads NODE_CONFIG_NMOS_BASIS_VERSION.
        /// </summary>
        public IProperty Version
        {
            get
            {
                return State[NODE_CONFIG_NMOS_BASIS_VERSION];
            }
        }
        #endregion
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with this object as sender; the null-conditional call makes it a
        /// no-op when nothing is subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #region Method

            /// <summary>
            /// Unlike the handlers, these getters have no try/catch, so a null IProperty, a null
            /// value or a differently boxed type throws to the caller.
            /// </summary>
            public bool NmosEnable()
            {
                return (bool)EnableNMOS.Property;
            }
            public uint GetIPAddress() {
                return (uint)IPAddress.Property;
            }
            public ushort GetPortInput()
            { 
                return (ushort)PortInput.Property;
            }
            public ushort GetPortOutput()
            { 
                return (ushort)PortOutput.Property;
            }

        public bool IsNmosEnabled()
            {
                return (bool)IsEnabled.Property;
            }
            public int GetDHCPBoardConfig()
            {
                return (int)DHCPBoardConfig.Property;
            }
            public string GetGroupPrefixHint()
            {
                // The stored value is converted with ToString, so a boxed number comes back as its
                // text and a null value throws.
                return GroupPrefixHint.Property.ToString();
            }
            public eNmosVersion GetVersion()
            {
                // Enum.Parse accepts a member name or a numeric string, e.g. "1" yields the value
                // 1 even if no member has it; other text throws ArgumentException.
                return (eNmosVersion)Enum.Parse(typeof(eNmosVersion), Version.Property.ToString());
            }

            public void Resubscribe()
            {
                // Resets the shared device state.
                State.Reset();
            } 
        #endregion
    }
}
