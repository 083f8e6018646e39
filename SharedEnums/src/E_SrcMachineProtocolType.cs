/*
 * Source machine control protocols, numbered from 0; Min and Max bound the usable range, ending at
 * Internal.
 */
namespace SharedEnums
{
    public enum E_SrcMachineProtocolType
    {
        kSMProtocolProfile,
        kSMProtocolMin = kSMProtocolProfile,
        kSMProtocolVDCPSerial ,
        kSMProtocolBVW ,
        kSMProtocolImageStore ,
        kSMProtocolOdetics ,
        kSMProtocolAMPSerial ,
        kSMProtocolAMPEthernet ,
        kSMProtocolVDCPEthernet ,
        /// <summary>
        /// Max equals Internal, which is 8, so All that follows is 9.
        /// </summary>
        kSMProtocolMax = kSMProtocolInternal ,
        kSMProtocolInternal = kSMProtocolVDCPEthernet + 1,
        kSMProtocolAll
    }
}
