using System;

namespace CsNetworkDeviceAgent
{
    /// <summary>
    /// Message keys are 16-bit. Entries without an explicit value take the previous value plus one,
    /// so inserting an entry shifts every later key until the next explicit value.
    /// </summary>
    public enum EKey : ushort
    {
        kNone = 0,
        kDiscoveryRequest = 1,
        kDiscoveryResponse,
        kConfigurationRequest,
        kConfigurationResponse,
        kMACAddress,            // (u8[6])
        kNetworkHopCount,       // (u16)
        kClassId,               // (u32)
        kKeyEight,
        kSoftwareApplicationName,     // User message string
        kSoftwareApplicationVersion,
        kSoftwareApplicationDate,
        kDeviceTypeDescription,       // Pre-parsed device description string
        kSystemwideDeviceDescription, // Device description string
        kPrimaryNetworkAddress,       // Pre-parsed IP address, Subnet, Gateway
        kSecondaryNetworkAddress,     // Network address,subnet,gateway
        kTertiaryNetworkAddress,      // Network address,subnet,gateway
        kDeviceName,                  // User message string
        kSubsystemInstalled,
        kSubsystemOnline,
        kSubsystemDiscoveryRequest,
        kSubsystemDiscoveryResponse,
        /// <summary>
        /// Two keys share this line and take consecutive values.
        /// </summary>
        kStatusRequest, kStatusResponse,
        kSubsystemIndex,             // Index into the subsystem table of the request.
        kSoftwareUpdateLoadRequest,      // SW upload request
        kSoftwareUpdateStatusRequest,    // Software upload status message
        kSoftwareUpdateStatusResponse,   // Response to the software upload status message
        kPartNumberData,            // User message string with the part number.
        kSerialNumberData,          // User message string with the serial number.
        kHardwareRevision,          // User message string with the hardware revision.
        kSubsystemConfigurationRequest,
        kSubsystemConfigurationResponse,
        kFilenameData,                // User message string with the filename.
        kPercentageCompleteData,      // Byte with the percentage complete.
        kRebootWhenComplete,          // Byte 0 == false, 1 == true
        kAssetTagData,                // User message string with asset tag.
        kSoftwareUpdateLoadByteCount,     // SW upload bytecount request
        kDeviceLocation,                  // User message string with the device location.
        kPrimarySystemControllerIPAddress,
        kSecondarySystemControllerIPAddress,
        kKeyTwentyNinth,
        /// <summary>
        /// The explicit values starting here keep numbering fixed, whatever the implicit entries
        /// above are.
        /// </summary>
        kDeviceIdentify = 48,
        kDuration = 49,
        kDeviceCapabilityData = 50,
        kNetworkInterfaceDescription = 51,
        kNetworkInterfaceOrdinal = 52,
        kNetworkInterfaceType = 53,
        kNetworkInterfaceDHCP = 54,
        kNetworkInterfaceName = 55,
        kNetworkInterfaceStatus = 56,
        kNetworkInterfaceTCPParameters = 57,
        kNetworkInterfaceDNSInformation = 58,
        kNetworkInterfaceInformation = 59,
        kNetworkInterfaceInformationListRequest = 60,
        kNetworkInterfaceInformationListResponse = 61,
        kByeResponse = 62,
        kServer1NetworkAddress = 63,
        kServer2NetworkAddress = 64,
        kRestoreFactoryDefaults = 65,
        /// <summary>
        /// Shares value 65 with kRestoreFactoryDefaults, so converting 65 to a name may give either
        /// one.
        /// </summary>
        kLastNetConfigKey = 65,
        /// <summary>
        /// Count of keys in the network configuration range. The values below lie outside that
        /// range.
        /// </summary>
        kKeyCount = 66,
        kResetDevice = 256,
        kSystemName = 257,

    }
}
