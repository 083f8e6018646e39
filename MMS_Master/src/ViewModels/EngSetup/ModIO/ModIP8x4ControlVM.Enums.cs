/*
 * Nested enumerations used by the 8x4 IP control view model to name SFP speeds, DHCP modes, port
 * groupings, list kinds and saved-value slots. The enums declared without an access modifier are
 * private to the class.
 */
using MMS_Master.Pages;
namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        public enum SFPSpeeds { speed10G, speed25G };
        public enum DHCPModes { DHCP, noDHCPStatic };
        /// <summary>
        /// Members take implicit values from zero, so mode2in_1out is 0 and mode8in_4out is 2;
        /// reordering the members changes those values.
        /// </summary>
        public enum SFPModes { mode2in_1out, mode4in_2out, mode8in_4out };
        enum FrameIPLists { VideoInput8x4, VideoOutput8x4, AudioInput8x4, AudioOutput8x4, AncInput8x4, AncOutput8x4 };
        enum AudioModes { L1648K125us, L1648K1ms, L2448K125us, L2448K1ms };
        enum VideoModes { AutoDetect, ST20226, ST211020, TICO4K20226, ST2110204K }
        enum MenuIPLists { VideoInput, VideoOutput, AudioInput, AudioOutput, AncInput, AncOutput, SFP, SFPBoard };
        enum BulkConfigLists { ReceiveTransmitA, UDPPortA, iGMPv3SSMA, ReceiveTransmitB, UDPPortB, iGMPv3SSMB, LocalIPA, SubnetMaskA, GatewayA, LocalIPB, SubnetMaskB, GatewayB };
        enum SavedValuesInputOutput { Mode, ST20227Enable, SFPA, SFPB, IPPrim, IPSec, PortPrim, PortSec, iGMPPrim, iGMPSec, PayloadType };
        enum SavedValuesSFP { IPPrim, IPSec, SubnetPrim, SubnetSec, GatewayPrim, GatewaySec };

    }
}
