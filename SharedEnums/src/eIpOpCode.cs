using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// Operation codes carried in the header byte at offset 4. Requests use values below 128.
    /// Responses and unsolicited messages start at 128 (0x80). Numbers are shared with the board,
    /// so never renumber an entry. Gaps such as 12 to 14 are unassigned.
    /// </summary>
    public enum eIpOpCode
    {
        //  DPCOMM Messages
        kIpOpCode_SetRxIpStream                     = 0,     /*                                           param 3                                                                                              param 10 */  // 0x00
        kIpOpCode_SetTxIpStream                     = 1,     /*                                           param 3                                                                                             param 11 */   // 0x01
        kIpOpCode_SetLocalSfpConfig                 = 2,     /*                                           param 1   param 3   param 4   param 5   param 17  param 18  param 19  param 20  param 21  param 22 */ //  0x02
        kIpOpCode_SetRedundancy                     = 3,     /*                                                                                                                                        param 7 */   // 0x03
        kIpOpCode_GetHeartbeat                      = 4,     /*                                           param 3 */ //  0x04
        kIpOpCode_SetSfpSpeed                       = 5,     /*                                           param 2 */ //  0x05
        kIpOpCode_SetSfpStreamMode                  = 6,     /*                                           param 2 */ //  0x06
        kIpOpCode_SetNmosControllerAddresses        = 7,     /*                                           param 12  param 13  param 14 */ // 0x07
        kIpOpCode_DisableNmosJar                    = 8,     /* 0x08  No parameters */
        kIpOpCode_EnableNmosJar                     = 9,     /* 0x09  No parameters */
        /// <summary>
        /// The hex in the comment is this value, 10 = 0x0A.
        /// </summary>
        kIpOpCode_SetNmosRegistrySettings = 10, /* 0x0A  param 23      param 24     param 25      param 27      param 28       param 29      param  30                 */
        kIpOpCode_NmosConfigMessage                 = 11,    /* All NMOS relevant paramters within one message    */
        kIpOpCode_GetTimingData                     = 15,    /* 0x0F                                        param 8     param 9     param 76    param 77                    */
        kIpOpCode_ResetRxStats                      = 21,    /* 0x15  No parameters */
        kIpOpCode_ResetTxStats                      = 22,    /* 0x16  No parameters */
        kIpOpCode_GetVideoDecodeMode                = 26,    /* 0x1A                                        param 3 */ //  0x1A
        kIpOpCode_GetVideoEncodeMode                = 27,    /* 0x1B                                        param 3 */ //  0x1B
        kIpOpCode_GetSubnetMask                     = 28,    /* 0x1C                                        param 15    param 16 */ //  0x1C
        kIpOpCode_ReadMAC                           = 29,
        kIpOpCode_WriteMAC                          = 30,
        kIpOpCode_GetCommonStats                    = 31,    /*                                           param 3     param  34 */ //  0x1F
        kIpOpCode_PtpStats                          = 32,    /* 0x20                                      param 34    param 38    param 39                                   */
        kIpOpCode_ResetPtpPackets                   = 33,    /* 0x21  No parameters */
        kIpOpCode_SetIndividualPtpClockConfigData   = 38,    /* 0x26                                      param 47    param 48    param 49    param 50                       */
        kIpOpCode_SetCombinedPtpClockConfigData     = 39,    /* 0x27                                      param 51    param 52    param 53    param 54    param 55       */
        kIpOpCode_SetPtpSfpConfig                   = 40,    /* 0x28                                      param                    param 51 */
        kIpOpCode_GetLogFile                        = 48,    /* 0x30  */
        kIpOpCode_GetVersionArmSW                   = 80,    /* Message with msgID 80 */
        kIpOpCode_StartSendingSWUpdatePackets       = 81,    /* Message with msgID 81 */
        kIpOpCode_SendBlock                         = 82,    /* Message with msgID 82 */
        kIpOpCode_EndSendingSWUpdatePackets         = 83,    /* Message with msgID 83 */
        kIpOpCode_GetVersionSdImage                 = 96,    /* Message with msgId 96 */
        kIpOpCode_StartOpImageUpdate                = 97,    /* Message with msgId 97 */
        kIpOpCode_FinishOpImageUpdate               = 98,    /* Message with msgId 98 */
        kIpOpCode_RemoteCommand                     = 99,    /* Message with msgId 99 */
        // PCCOMM messages via DPCOMM
        kIpOpCode_TransferFileStart                 = 112,   /* Message with MsgID kIpPccMsgId_TransferFileStart     = 112 */
        kIpOpCode_TransferFileBytesChunk            = 113,   /* Packet with MsgID kIpPccMsgId_TransferFileBytesChunk = 113 */
        kIpOpCode_TransferFileStop                  = 114,   /* Message with MsgID kIpPccMsgId_TransferFileStop      = 114 */
        /// <summary>
        /// 115 and 116 are unassigned between the file transfer codes and the PTP controller codes.
        /// </summary>
        kIpOpCode_DisablePtpController              = 117,   /* Disable PTP controller                               = 117 */
        kIpOpCode_EnablePtpController               = 118,   /* Enable PTP controller                                = 118 */


        // M30 - DPCOMM Responses:
        kIpOpCode_StatusResponse                    = 128,  /* 0x80  */
        kIpOpCode_MacAddressResponse                = 133,  /* Message MAC Addr response with msgID 133 */
        kIpOpCode_StatDataStructResponse            = 134,  /* Message BasicStats response with msgID 134 */
        kIpOpCode_ArmSWVersionResponse              = 135,  /* Message with msgId 135    */
        kIpOpCode_SDImageVersionResponse            = 136,  /* Message with msgId 136    */
        kIpOpCode_GetLogFileResponse                = 137,  /* 0x89  */
        /// <summary>
        /// This is sent by the board without a request, so handlers cannot pair it with an
        /// outstanding request.
        /// </summary>
        kIpOpCode_ArmSWVersionUnsolicited           = 138,  /* 0x8A          param  58    param 59    param  60   param  61 */
        kIpOpCode_RemoteCommandResponse             = 144,  /* 0x90  */
        kIpOpCode_TimingDataResponse                = 145,  /* 0x91 */
        kIpOpCode_ArmRequestConfigUnsolicited       = 146,  /* 0x92 Request */

        /// <summary>
        /// 0xFF is the largest value a single opcode byte can hold. It marks an opcode that is not
        /// valid.
        /// </summary>
        kIpOpCode_Illegal                           = 0xFF,
        /// <summary>
        /// kIpOpCode_MAX is 256, one more than the largest byte value, so a table indexed by opcode
        /// needs 256 entries.
        /// </summary>
        kIpOpCode_MAX                               = 0x100,
    }
}
