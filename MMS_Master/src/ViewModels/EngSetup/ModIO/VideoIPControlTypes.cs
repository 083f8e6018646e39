using MMS_Master.Pages;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// The list of ListOfIPLists that holds the SFP rows of the 8x4 IP boards.
    /// </summary>
    public enum EthernetBoards { Video8x4IP = 6 };

    public partial class VideoIPControlVM : IPControlVMBase
    {
        /// <summary>
        /// Member order sets each value: the first seven are the indexes of ListOfIPLists (video,
        /// audio and ANC inputs and outputs, then the SFPs); the 16x8 names and SFPIP name the same
        /// lists; the others index buffersLoaded and the frame lists.
        /// </summary>
        enum MenuIPLists
        {
            VideoInput, VideoOutput, AudioInput, AudioOutput, AncInput, AncOutput, SFP, SFP_8x4, VideoOutput_Str2,
            VIDEO_16x8_INPUTS = VideoInput, VIDEO_16x8_OUTPUTS = VideoOutput, AUDIO_16x8_INPUTS = AudioInput,
            AUDIO_16x8_OUTPUTS = AudioOutput, ANC_16x8_INPUTS = AncInput, ANC_16x8_OUTPUTS = AncOutput, SFPIP = SFP
        };
        /// <summary>
        /// The lists of ListOfIPLists by the kind of rows they hold.
        /// </summary>
        enum IPControlType { IPIN, IPOUT, IPINSTREAMS2, IPOUTSTREAMS1, IPOUTSTREAMS2, IPSTREAMSRESTRICTED, SFPSTATIC };
        enum eColIndex { eVideoInput, eVideoOutput, eAudioInput, eAudioOutput, eAncInput, eAncOutput, eSFP };
        enum IOIPListNumbers { eVideoInput, eVideoOutput, eAudioInput, eAudioOutput, eAncInput, eAncOutput, eGateway };
        /// <summary>
        /// Indexes of IsCheckedVideoMode and IsCheckedAudioMode (numVideoModes, numAudioModes).
        /// </summary>
        enum VideoModes { AutoDetect, ST20226, ST211020, TICO4K20226, ST2110204K, ST211020MonitorOutput, ST211022_5_1_JPEG_XS, ST211022_10_1_JPEG_XS, ST211022_20_1_JPEG_XS };
        enum AudioModes { L1648K125us, L1648K1ms, L2448K125us, L2448K1ms };
        /// <summary>
        /// IsSaved slots of an input or output row: mode, ST2022-7 enable, SFP A and B, IP A and B,
        /// UDP port A and B, IGMPv3 SSM source A and B, payload type, 400 state.
        /// </summary>
        enum eVidIPLocs
        {
            VIDEO_STREAM_TYPE_LOC, VIDEO_ST20227_LOC, VIDEO_SFPTOP_LOC, VIDEO_SFPBOTTOM_LOC, VIDEO_IP_A_LOC, VIDEO_IP_B_LOC,
            VIDEO_PORT_A_LOC, VIDEO_PORT_B_LOC, VIDEO_IGMPv3SSM_A_LOC, VIDEO_IGMPv3SSM_B_LOC, VIDEO_PAYLOAD_LOC, VIDEO_400_STATE_LOC
        };
        enum eIpStreamFormatValues { txType = eVidIPLocs.VIDEO_STREAM_TYPE_LOC, st20227mode = eVidIPLocs.VIDEO_ST20227_LOC, ipRecv = eVidIPLocs.VIDEO_IP_A_LOC, ipRecv2 = eVidIPLocs.VIDEO_IP_B_LOC, udp = eVidIPLocs.VIDEO_PORT_A_LOC, udp2 = eVidIPLocs.VIDEO_PORT_B_LOC, igmp = eVidIPLocs.VIDEO_IGMPv3SSM_A_LOC, igmp2 = eVidIPLocs.VIDEO_IGMPv3SSM_B_LOC };
        enum IpModInput { ePrimAddr = eVidIPLocs.VIDEO_IP_A_LOC, eSecAddr = eVidIPLocs.VIDEO_IP_B_LOC, ePrimUDPPort = eVidIPLocs.VIDEO_PORT_A_LOC, eSecUDPPort = eVidIPLocs.VIDEO_PORT_B_LOC, eSSMPrimSrcAddr = eVidIPLocs.VIDEO_IGMPv3SSM_A_LOC, eSSMSecSrcAddr = eVidIPLocs.VIDEO_IGMPv3SSM_B_LOC };
        enum IpSingleInput { eSt2022_6 = eVidIPLocs.VIDEO_STREAM_TYPE_LOC };
        enum IpCheckObsOutput { eSt2022_7Enable = eVidIPLocs.VIDEO_ST20227_LOC };
        /// <summary>
        /// IsSaved slots of an SFP row.
        /// </summary>
        enum eSFPlistValues { localIpA, localIpB, subnetMaskA, subnetMaskB, gatewayA, gatewayB };
        /// <summary>
        /// Indexes of BulkConfigPreview: receive/transmit, port and IGMPv3 SSM of stream A and B,
        /// then local IP, subnet mask and gateway of SFP A and B.
        /// </summary>
        enum EBulkOctet { ReceiveTransmit, UDPPort, iGMPv3SSM, ReceiveTransmit2, UDPPort2, iGMPv3SSM2, SFPLocalIP, SFPSubnetMask, SFPGateway, SFPLocalIP2, SFPSubnetMask2, SFPGateway2 };
        enum IPSFPInfo { SFP_COUNT_PER_BOARD = 8 };
        enum eMessageType { Warning, Error };
    }
}
