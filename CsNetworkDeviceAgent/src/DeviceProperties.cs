/*
 * Keeps one device's reported properties as bindable state, filled from decoded protocol messages.
 * Messages come in through the list constructor or AddMessages, which passes each one to
 * AddMessage; that switch casts the message by its key and writes the matching properties. The
 * setters raise change notices only when the value actually differs. Editable fields come in
 * reported/Display pairs: every incoming report overwrites both halves of its pair, so
 * HasChangedValue drops back to false, while an edit to a Display half alone makes it true.
 * Message order matters, because the hardware revision text is shortened according to a DeviceName
 * that an earlier type description must already have set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace CsNetworkDeviceAgent
{
    /// <summary>
    /// Bindable record of one device. Each editable field has a reported value and a Display copy,
    /// and HasChangedValue is true when any pair differs.
    /// </summary>
    public class DeviceProperties : CsLib.BaseViewModel
    {
        #region --- Fields ---
        /// <summary>
        /// All string fields start as empty strings, so every reported/Display pair is equal at
        /// construction and HasChangedValue starts false.
        /// </summary>
        private string _deviceDescription = "";
        private string _device = "";
        private string _deviceType = "";
        private string _deviceGroup = "";
        private string _deviceName = "";
        private string _deviceModel = "";

        /// <summary>
        /// DeviceNameFrame and DeviceNameIse are compared with DeviceName in the HardwareRevision
        /// setter using exact, case-sensitive string equality.
        /// </summary>
        public const string DeviceNameFrame = "Frame";
        public const string DeviceNameIse = "Image Store";
        public const string DeviceNamePanel = "panel";

        public const string HwRevisionLinux = "Linux CYLAREX-Frame";

        private string _ipAddress = "";
        private string _ipAddressDisplay = "";

        private string _subnetMask = "";
        private string _subnetMaskDisplay = "";

        private string _gatewayAddress = "";
        private string _gatewayAddressDisplay = "";

        private string _deviceAlias = "";
        private string _deviceAliasDisplay = "";

        private string _softwareName = "";
        private string _softwareVersion = "";
        private string _softwareDate = "";
        private string _hardwareRevision = "";
        private string _hardwareRevisionToDisplay = "";

        private PhysicalAddress _macAddress;

        private IPAddress _server1Address;
        /// <summary>
        /// The server display strings have no initializer and the constructor does not set them, so
        /// they stay null until a server address message arrives.
        /// </summary>
        private string _server1AddressDisplay;

        private IPAddress _server2Address;
        private string _server2AddressDisplay;

        /// <summary>
        /// The default value is 0, which is kUnknownID, until a non-zero class id message is
        /// applied.
        /// </summary>
        EClassId _classId;
        /// <summary>
        /// This stays "Unknown" until a non-zero class id arrives, because a zero id never updates
        /// it.
        /// </summary>
        private string _classIdDisplay = "Unknown";

        string _partNumber = "";
        string _serialNumber = "";
        string _status = "";
        string _location = "";
        string _locationDisplay = "";
        string _assetTag = "";
        string _assetTagDisplay = "";
        #endregion --- Fields ---

        #region --- Public Properties ---
        /// <summary>
        /// Joins description and alias with a single backslash.
        /// </summary>
        public string FullDescription
        {
            // No setter raises a notice for FullDescription, so a binding only reads it again when
            // it refreshes for some other reason. Example: description "Frame A" with alias
            // "Rack1" gives Frame A\Rack1.
            get { return String.Format("{0}\\{1}", DeviceDescription, DeviceAlias); }
        }

        public string DeviceDescription
        {
            get { return _deviceDescription; }
            set
            {
                // String != compares by value, so assigning the same text again leaves the field
                // alone and raises no notice. The other plain setters below follow the same
                // pattern.
                if (_deviceDescription != value)
                {
                    _deviceDescription = value;
                    Notify("DeviceDescription");
                }
            }
        }

        public string Device
        {
            get { return _device; }
            set
            {
                if (_device != value)
                {
                    _device = value;
                    Notify("Device");
                }
            }
        }

        public string DeviceType
        {
            get { return _deviceType; }
            set
            {
                // Upper-case family names from the device are turned into mixed case before
                // comparing, so repeated values raise no notification.
                if ("K-FRAME" == value)
                {
                    // Only these three exact spellings are mapped. Any other text, including text
                    // already in mixed case, passes through unchanged.
                    value = "K-Frame";
                }
                else if ("K-FRAME S-series" == value)
                {
                    value = "K-Frame S-series";
                }
                else if ("K-FRAME V-series" == value)
                {
                    value = "K-Frame V-series";
                }
                // The comparison runs on the normalized value, so "K-FRAME" arriving while
                // "K-Frame" is stored changes nothing.
                if (_deviceType != value)
                {
                    _deviceType = value;
                    Notify("DeviceType");
                }
            }
        }

        public string DeviceGroup
        {
            get { return _deviceGroup; }
            set
            {
                if (_deviceGroup != value)
                {
                    _deviceGroup = value;
                    Notify("DeviceGroup");
                }
            }
        }

        public string DeviceName
        {
            get { return _deviceName; }
            set
            {
                if (_deviceName != value)
                {
                    _deviceName = value;
                    Notify("DeviceName");
                }
            }
        }

        public string DeviceModel
        {
            get { return _deviceModel; }
            set
            {
                if (_deviceModel != value)
                {
                    _deviceModel = value;
                    Notify("DeviceModel");
                }
            }
        }

        public string DeviceIPAddress
        {
            get { return _ipAddress; }
            set
            {
                if (_ipAddress!= value)
                {
                    _ipAddress = value;
                    // The notification name matches the property name, so bindings to
                    // DeviceIPAddress get a change notice from this setter.
                    Notify("DeviceIPAddress");
                    // Every editable pair also notifies HasChangedValue, because that value is
                    // computed and has no setter of its own.
                    Notify("HasChangedValue");
                }
            }
        }

        /// <summary>
        /// In this class, HasChangedValue is the only code that reads the Display half of a pair.
        /// Apart from that, only bindings use it.
        /// </summary>
        public string DeviceIPAddressDisplay
        {
            get { return _ipAddressDisplay; }
            set
            {
                if (_ipAddressDisplay != value)
                {
                    _ipAddressDisplay = value;
                    Notify("DeviceIPAddressDisplay");
                    Notify("HasChangedValue");
                }
            }
        }

        public string SubnetMask
        {
            get { return _subnetMask; }
            set
            {
                if (_subnetMask != value)
                {
                    _subnetMask = value;
                    Notify("SubnetMask");
                    Notify("HasChangedValue");
                }
            }
        }

        public string SubnetMaskDisplay
        {
            get { return _subnetMaskDisplay; }
            set
            {
                if (_subnetMaskDisplay != value)
                {
                    _subnetMaskDisplay = value;
                    Notify("SubnetMaskDisplay");
                    Notify("HasChangedValue");
                }
            }
        }

        public string GatewayAddress
        {
            get { return _gatewayAddress; }
            set
            {
                if (_gatewayAddress != value)
                {
                    _gatewayAddress = value;
                    Notify("GatewayAddress");
                    Notify("HasChangedValue");
                }
            }
        }

        public string GatewayAddressDisplay
        {
            get { return _gatewayAddressDisplay; }
            set
            {
                if (_gatewayAddressDisplay != value)
                {
                    _gatewayAddressDisplay = value;
                    Notify("GatewayAddressDisplay");
                    Notify("HasChangedValue");
                }
            }
        }

        public string DeviceAlias
        {
            get { return _deviceAlias; }
            set
            {
                if (_deviceAlias != value)
                {
                    _deviceAlias = value;
                    Notify("DeviceAlias");
                    Notify("HasChangedValue");
                }
            }
        }

        public string DeviceAliasDisplay
        {
            get { return _deviceAliasDisplay; }
            set
            {
                if (_deviceAliasDisplay != value)
                {
                    _deviceAliasDisplay = value;
                    Notify("DeviceAliasDisplay");
                    Notify("HasChangedValue");
                }
            }
        }

        public string SoftwareName
        {
            get { return _softwareName; }
            set
            {
                if (_softwareName != value)
                {
                    _softwareName = value;
                    Notify("SoftwareName");
                }
            }
        }

        public string SoftwareVersion
        {
            get { return _softwareVersion; }
            set
            {
                if (_softwareVersion != value)
                {
                    _softwareVersion = value;
                    Notify("SoftwareVersion");
                }
            }
        }

        public string SoftwareDate
        {
            get { return _softwareDate; }
            set
            {
                if (_softwareDate != value)
                {
                    _softwareDate = value;
                    Notify("SoftwareDate");
                }
            }
        }

        public string HardwareRevision
        {
            get { return _hardwareRevision; }
            set
            {
                // The display text is only recomputed when the raw revision changes. If DeviceName
                // changes later, or the same revision is sent again, the old display value stays.
                if (_hardwareRevision != value)
                {
                    _hardwareRevision = value;
                    Notify("HardwareRevision");
                    // Frame and Image Store devices report a kernel version string, so only its
                    // date part is shown. DeviceName has to be set before this runs to take
                    // effect.
                    if (DeviceName == DeviceNameFrame || DeviceName == DeviceNameIse)
                    {
                        // Example: DeviceName "Frame" with revision "abc PREEMPT XYZ x86_64" shows
                        // "XYZ". With DeviceName "panel", the full string is shown.
                        HardwareRevisionToDisplay = GetUnameDateOnly(value);
                    }
                    else
                    {
                        HardwareRevisionToDisplay = value;
                    }
                }
            }
        }

        public string HardwareRevisionToDisplay
        {
            get { return _hardwareRevisionToDisplay; }
            set
            {
                if (_hardwareRevisionToDisplay != value)
                {
                    _hardwareRevisionToDisplay = value;
                    Notify("HardwareRevisionToDisplay");
                }
            }
        }

        /// <summary>
        /// Returns the text between "PREEMPT " and the space before "x86_64", or "Unknown" when
        /// either marker is missing.
        /// </summary>
        private string GetUnameDateOnly(string unameVersion)
        {
            // Both searches find the first occurrence of each marker anywhere in the string.
            int p = unameVersion.IndexOf("PREEMPT");
            int e = unameVersion.IndexOf("x86_64");
            string dateString = "Unknown";

            if (p == -1 || e == -1)
            {
                return dateString;
            }

            // Skips the marker plus one separator character, and e is moved back past the space
            // before "x86_64".
            p += "PREEMPT".Length+1;
            // Worked trace for "abc PREEMPT XYZ x86_64": p starts at 4 and becomes 12, e starts at
            // 16 and becomes 15, so Substring(12, 3) returns "XYZ".
            e--;

            // Throws if "x86_64" comes before the end of the PREEMPT marker, because the length
            // would be negative.
            return unameVersion.Substring(p, e-p);
        }

        /// <summary>
        /// Compares the reported value with the editable Display value for alias, IP address,
        /// subnet, gateway, location and asset tag.
        /// </summary>
        public bool HasChangedValue 
        {
            // Example: the reported alias is "A" and an edit sets DeviceAliasDisplay to "B", so
            // this returns true. The next kDeviceName report of "A" sets the Display copy back to
            // "A", and the result is false again. The server addresses and class id are not part
            // of this check.
            get { return (DeviceAlias!= DeviceAliasDisplay ||
                DeviceIPAddress != DeviceIPAddressDisplay ||
                SubnetMask != SubnetMaskDisplay ||
                GatewayAddress != GatewayAddressDisplay ||
                Location != LocationDisplay ||
                AssetTag != AssetTagDisplay); }
        }

        public PhysicalAddress DeviceMACAddress
        {
            get { return _macAddress; }
            set
            {
                // PhysicalAddress uses reference comparison here, so an equal but new instance
                // still sends notifications.
                if (_macAddress != value)
                {
                    // DeviceMACAddressDisplay is computed from this field, so its notice is raised
                    // here.
                    _macAddress = value;
                    Notify("DeviceMACAddress");
                    Notify("DeviceMACAddressDisplay");
                }
            }
        }

        /// <summary>
        /// Formats as colon-separated upper-case hex, for example 00:1A:2B:3C:4D:5E.
        /// </summary>
        public string DeviceMACAddressDisplay
        {
            get
            {
                // The output has one two-digit hex group per address byte, so a six-byte address
                // gives 17 characters.
                return String.Join(":", DeviceMACAddress.GetAddressBytes().Select(macAddrByte =>
                        macAddrByte.ToString("X2")).ToArray());
            }
        }

        public IPAddress Server1Address
        {
            get
            {
                return _server1Address;
            }

            set
            {
                // IPAddress != compares references, so a new but equal address still sends
                // notifications.
                if (_server1Address != value)
                {
                    _server1Address = value;
                    Notify("Server1Address");
                }
            }
        }

        /// <summary>
        /// Server1AddressDisplay is only set from AddMessage together with Server1Address, so the
        /// two values stay in step.
        /// </summary>
        public string Server1AddressDisplay
        {
            get { return _server1AddressDisplay; }
            set
            {
                if (_server1AddressDisplay != value)
                {
                    _server1AddressDisplay = value;
                    Notify("Server1AddressDisplay");
                }
            }
        }

        public IPAddress Server2Address
        {
            get
            {
                return _server2Address;
            }

            set
            {
                // As with Server1Address, this is a reference comparison, so a newly parsed equal
                // address still raises a notice.
                if (_server2Address != value)
                {
                    _server2Address = value;
                    Notify("Server2Address");
                }
            }
        }

        public string Server2AddressDisplay
        {
            get { return _server2AddressDisplay; }
            set
            {
                if (_server2AddressDisplay != value)
                {
                    _server2AddressDisplay = value;
                    Notify("Server2AddressDisplay");
                }
            }
        }
        /// <summary>
        /// The text is the enum name of ClassId, set only in AddMessage together with the enum
        /// value.
        /// </summary>
        public string ClassIdDisplay
        {
            get
            {
                return _classIdDisplay;
            }

            set
            {
                if (_classIdDisplay != value)
                {
                    _classIdDisplay = value;
                    Notify("ClassIdDisplay");
                }
            }
        }

        public EClassId ClassId
        {
            get { return _classId; }
            set
            {
                // Enum comparison is by numeric value, so an alias name with the same number
                // counts as no change.
                if (_classId != value)
                {
                    _classId = value;
                    Notify("ClassId");
                }
            }
        }

        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                if (_partNumber != value)
                {
                    _partNumber = value;
                    Notify("PartNumber");
                }
            }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                if (_serialNumber != value)
                {
                    _serialNumber = value;
                    Notify("SerialNumber");
                }
            }
        }

        public string Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    Notify("Status");
                }
            }
        }
        /// <summary>
        /// Location and LocationDisplay form an editable pair like the network fields, and both
        /// feed HasChangedValue.
        /// </summary>
        public string Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    _location = value;
                    Notify("Location");
                    Notify("HasChangedValue");
                }
            }
        }
        public string LocationDisplay
        {
            get
            {
                return _locationDisplay;
            }

            set
            {
                if (_locationDisplay != value)
                {
                    _locationDisplay = value;
                    Notify("LocationDisplay");
                    Notify("HasChangedValue");
                }
            }
        }

        /// <summary>
        /// AssetTag is the last reported/Display pair that HasChangedValue checks.
        /// </summary>
        public string AssetTag
        {
            get { return _assetTag; }
            set
            {
                if (_assetTag != value)
                {
                    _assetTag = value;
                    Notify("AssetTag");
                    Notify("HasChangedValue");
                }
            }
        }
        public string AssetTagDisplay
        {
            get
            {
                return _assetTagDisplay;
            }

            set
            {
                if (_assetTagDisplay != value)
                {
                    _assetTagDisplay = value;
                    Notify("AssetTagDisplay");
                    Notify("HasChangedValue");
                }
            }
        }
        #endregion --- Public Properties ---
        #region --- Constructors ---
        /// <summary>
        /// The defaults keep the MAC and server display getters from failing before any message
        /// arrives.
        /// </summary>
        public DeviceProperties()
        {
            // These fields are set directly, without notices, since nothing can be bound to a new
            // object yet.
            _macAddress = new PhysicalAddress(new byte[] { 0, 0, 0, 0, 0, 0 });
            _server1Address = IPAddress.Parse("0.0.0.0");
            _server2Address = IPAddress.Parse("0.0.0.0");

            // This placeholder is also what AddMessage filters out, so the two strings must match.
            SerialNumber = "(device did not provide)";
        }

        /// <summary>
        /// The messages are applied in list order through the parameterless defaults, so a later
        /// message with the same key overwrites an earlier one.
        /// </summary>
        public DeviceProperties(List<Message> messages) : this()
        {
            AddMessages(messages);
        }
        #endregion --- Constructors ---
        #region -- Public Methods ---
        /// <summary>
        /// Each message is applied in turn, so any notices are raised during the loop, one message
        /// at a time.
        /// </summary>
        public void AddMessages(List<Message> messages)
        {
            foreach( Message m in messages )
            {
                AddMessage(m);
            }
        }

        /// <summary>
        /// Applies one decoded message. Casts assume that each key is paired with its own message
        /// type, otherwise an InvalidCastException is thrown. Keys not listed here are ignored.
        /// </summary>
        public void AddMessage(Message message)
        {
            // Each case writes the reported value and, for the editable pairs, its Display copy.
            // Any pending edit in a Display field is therefore discarded when a new report for
            // that field arrives.
            switch (message.Key)
            {
                // DeviceName is set before any hardware revision message that follows, so the
                // uname shortening can apply.
                case EKey.kDeviceTypeDescription:
                    // The message casts are direct casts, not "as" casts, so a key paired with the
                    // wrong message class throws here rather than being skipped.
                    DeviceTypeDescription dtd = (DeviceTypeDescription)message;
                    DeviceDescription = dtd.Value;
                    Device = dtd.Device;
                    // This assignment goes through the DeviceType setter, so upper-case family
                    // names are normalized here.
                    DeviceType = dtd.DeviceType;
                    DeviceGroup = dtd.DeviceGroup;
                    DeviceName = dtd.DeviceName;
                    DeviceModel = dtd.DeviceModel;
                    break;
                case EKey.kDeviceName:
                    // The kDeviceName key fills DeviceAlias, not DeviceName. DeviceName only comes
                    // from the type description message.
                    StringMessage sm = (StringMessage)message;
                    // The alias changes first, so HasChangedValue is briefly true and is notified
                    // twice before the Display copy brings it back to false.
                    DeviceAlias = sm.Value;
                    // Setting the Display copy from the reported value marks the field unchanged
                    // after a new report.
                    DeviceAliasDisplay = DeviceAlias;
                    break;
                case EKey.kSoftwareApplicationName:
                    SoftwareName = ((SoftwareName)message).Value;
                    break;
                case EKey.kSoftwareApplicationVersion:
                    SoftwareVersion = ((SoftwareVersion)message).Value;
                    break;
                case EKey.kSoftwareApplicationDate:
                    SoftwareDate = ((SoftwareDate)message).Value;
                    break;
                case EKey.kHardwareRevision:
                    // Inside this class, HardwareRevision on the next lines refers to the
                    // property, while here it names the message class.
                    HardwareRevision hrm = (HardwareRevision)message;
                    // An "Unknown" report keeps the last known revision instead of overwriting it.
                    if (hrm.GetValue() != "Unknown")
                    {
                        HardwareRevision = hrm.GetValue();
                    }
                    break;
                case EKey.kPrimaryNetworkAddress:
                    PrimaryNetworkAddress pna = (PrimaryNetworkAddress)message;

                    // Index 0 is the IP address, 1 the subnet mask and 2 the gateway, matching the
                    // PrimaryNetworkAddress layout.
                    DeviceIPAddress = pna.GetAddress(0).ToString();
                    // Copying the value straight after setting it means the pair compares equal
                    // once this case finishes.
                    DeviceIPAddressDisplay = DeviceIPAddress;

                    SubnetMask = pna.GetAddress(1).ToString();
                    SubnetMaskDisplay = SubnetMask;

                    GatewayAddress = pna.GetAddress(2).ToString();
                    GatewayAddressDisplay = GatewayAddress;
                    break;
                case EKey.kClassId:
                    ClassId ctm = (ClassId)message;
                    // Zero means unknown, so the previous class and the "Unknown" display are
                    // kept.
                    if( ctm.Value != 0 )
                    {
                        // Any non-zero uint is accepted here. A value with no enum name still
                        // becomes a ClassId and shows as its decimal number.
                        ClassId = (EClassId)ctm.Value;
                        // Several names share a value, for example KFrameKayenneSmall and
                        // K_Frame_Tornado_1RU_full. Enum.ToString does not guarantee which of
                        // those names it returns.
                        ClassIdDisplay = ClassId.ToString();
                    }
                    break;
                case EKey.kMACAddress:
                    MACAddress mam = (MACAddress)message;
                    DeviceMACAddress = mam.Value;
                    break;
                case EKey.kServer1NetworkAddress:
                    // The address is the value's 4 bytes in wire order, as for the primary address.
                    IPAddress ipAddress = new IPAddress(message.Get().Skip(Message.KeySize + Message.LengthSize).ToArray());
                    Server1Address = ipAddress;
                    Server1AddressDisplay = ipAddress.ToString();
                    break;
                case EKey.kServer2NetworkAddress:
                    // This reuses the ipAddress variable declared in the Server1 case, since all
                    // cases share one switch scope.
                    ipAddress = new IPAddress(message.Get().Skip(Message.KeySize + Message.LengthSize).ToArray());
                    Server2Address = ipAddress;
                    Server2AddressDisplay = ipAddress.ToString();
                    break;
                case EKey.kPartNumberData:
                    PartNumber = ((PartNumber)message).Value;
                    break;
                case EKey.kSerialNumberData:
                    // When the message carries the constructor's placeholder, the serial number
                    // already stored is kept.
                    if(((SerialNumber)message).Value != "(device did not provide)")
                        SerialNumber = ((SerialNumber)message).Value;
                    break;
                case EKey.kDeviceLocation:
                    Location = ((Location)message).Value;
                    // As with the network fields, the Display copy follows each report, so a
                    // pending location edit is overwritten.
                    LocationDisplay = Location;
                    break;
                case EKey.kAssetTagData:
                    AssetTag = ((AssetTag)message).Value;
                    // The asset tag pair is reset the same way, which clears its part of
                    // HasChangedValue.
                    AssetTagDisplay = AssetTag;
                    break;
                default:
                    //
                    // Ignored
                    //
                    break;
            }
        }
        #endregion --- Public Methods ---
        #region --- Private Methods ---
        /// <summary>
        /// Throws IndexOutOfRangeException when index is outside the MAC byte array.
        /// </summary>
        byte getMACByte(short index)
        {
            // The byte is read from the stored address, so the index range depends on how many
            // bytes that address holds.
            return this._macAddress.GetAddressBytes()[index];
        }

        /// <summary>
        /// Backslash-separated identity path: type, group, name, model, alias.
        /// </summary>
        public override string ToString()
        {
            // This reads the _deviceModel field directly, which returns the same value as
            // DeviceModel. Empty fields still keep their separators, for example K-Frame\\\\ when
            // only the type is set.
            return String.Format("{0}\\{1}\\{2}\\{3}\\{4}", DeviceType, DeviceGroup, DeviceName, _deviceModel, DeviceAlias);
        }
        #endregion --- Private Methods ---

    }
}
