/*
 * Protocols 0 to 8 form the Min..Max range, and the top value is also kSMProtocolInternal.
 * kSMProtocolAll follows Max at 9.
 */
namespace SharedEnums {
    public enum eSrcMachineProtocolType : int {
        kSMProtocolProfile = 0,
        kSMProtocolVDCPSerial,
        kSMProtocolBVW,
        kSMProtocolImageStore,
        kSMProtocolOdetics,
        kSMProtocolAMPSerial,
        kSMProtocolAMPEthernet,
        kSMProtocolVDCPEthernet,
        kSMProtocolRossTalk,

        kSMProtocolInternal = kSMProtocolRossTalk,  // Internal protocol that is not supported externally
        kSMProtocolMin = kSMProtocolProfile,
        kSMProtocolMax = kSMProtocolInternal,
        kSMProtocolAll,
        /// <summary>
        /// Members from here count on from kSMProtocolAll and take 10 to 23 in order, all above
        /// kSMProtocolMax.
        /// </summary>
        eSrcMachineProtocolTypeAswRunClipNameUpdate,
        ITEC,
        kAMPP,
        KENT1,
        KENT2,
        kM2,
        kNative,
        kProfileDiskServer,
        kUserEnet,
        kUserSerial,
        None,
        V8_VCP,
        VCP,
        VCP_IG,
        /// <summary>
        /// Short aliases that reuse the values 1, 2, 4, 5, 6 and 7 of the long names above.
        /// </summary>
        kAMPEnet = kSMProtocolAMPEthernet,
        kAMPSer = kSMProtocolAMPSerial,
        kBVW = kSMProtocolBVW,
        kOdetics = kSMProtocolOdetics,
        kVDCPEnet = kSMProtocolVDCPEthernet,
        kVDCPSer = kSMProtocolVDCPSerial,
    }
}
