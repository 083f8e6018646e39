using SharedEnums;

namespace Devices
{
    // Path headers of an M/E and its keyers. A keyer path device is ConstDID + the keyer's DID
    // (M/E in bits 0-3, keyer in bits 4-7) + IncDID: the path group in bits 8 and up, as
    // CPLDeviceIdEncoder lays out eLogicalMEId, KeyerIDType, ePathGroupMEKeyer. Groups past
    // ePathGroupMEKeyer.Transform (mask and chroma sets) follow it; wash and colour paths sit
    // under the keyer wash generator header, three to an owner (colour base, colour wash, wash).

    /// <summary>
    /// Path type of a path device, as its Type property holds it.
    /// </summary>
    public enum VIDEO_PROC_TYPE
    {
        RIGHT = 0,
        LEFT = 1,
        LINEAR = 2,
        EASE = 3
    }

    /// <summary>
    /// One bit per VIDEO_PROC_TYPE, so the AND of several paths' codes is their shared type or 0.
    /// </summary>
    public enum VIDEO_PROC_BINARYCODE
    {
        RIGHT = 0x1,
        LEFT = 0x2,
        LINEAR = 0x4,
        EASE = 0x8
    }

    /// <summary>
    /// Place of a bus path in an M/E's ABU path list: A, B, then U1 and U2.
    /// </summary>
    public enum ME_PATHTYPE
    {
        ePathA = 0,
        ePathB = 1,
        ePathUsr1Loc2 = 2,
        ePathUsr2Loc2 = 3
    }

    /// <summary>
    /// What an M/E stands in as (its MEAvatar value); 0 is a full M/E.
    /// </summary>
    public enum AVATAR_TYPE
    {
        ME = 0,
        KEYER = 1,
        DVE = 2
    }

    public static class VIDEO_PROC_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEVideoProcPath;
        // ePathGroupMEVideoProc in bits 4-7: keyer k (0-based) is group k + 1.
        public const long IncDID = 0x10;
    }

    public static class KEYER_WIPE_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerPath + ((long)ePathGroupMEKeyer.kPathGroupMEKeyerSimpleWipe << 8);
        public const long IncDID2 = ((long)ePathGroupMEKeyer.kPathGroupMEKeyerSimpleWipe2 - (long)ePathGroupMEKeyer.kPathGroupMEKeyerSimpleWipe) << 8;
    }

    public static class BOXGEN_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerPath;
        public const long IncDID = (long)ePathGroupMEKeyer.kPathGroupMEKeyerBoxGen << 8;
    }

    public static class OPACITY_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerPath;
        public const long IncDID = (long)ePathGroupMEKeyer.kPathGroupMEKeyerOpacity << 8;
    }

    public static class SETUP_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerPath;
        public const long IncDID = (long)ePathGroupMEKeyer.kPathGroupMEKeyerSetup << 8;
    }

    public static class PST_PTN_SIZE_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerPath;
        public const long IncDID = (long)ePathGroupMEKeyer.kPathGroupMEKeyerPstPttnSize << 8;
    }

    public static class PST_PTN_BORDER_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerPath;
        public const long IncDID = (long)ePathGroupMEKeyer.kPathGroupMEKeyerPstPttnBorder << 8;
    }

    public static class BLINE_SETUP_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerPath;
        public const long IncDID = (long)ePathGroupMEKeyer.kPathGroupMEKeyerBorderlineSetup << 8;
    }

    public static class SHADOW_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerPath;
        public const long IncDID = (long)ePathGroupMEKeyer.kPathGroupTEShadowPathType << 8;
    }

    public static class GLOW_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerPath;
        public const long IncDID = (long)ePathGroupMEKeyer.kPathGroupMEKeyerTEGlow << 8;
    }

    public static class MASK_SETUP_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerPath;
        public const long IncDIDFORCE = ((long)ePathGroupMEKeyer.Transform + 1) << 8;
        public const long IncDIDINHIBIT = ((long)ePathGroupMEKeyer.Transform + 2) << 8;
    }

    public static class CHROMA_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerPath;
        public const long IncDID = (long)ePathGroupMEKeyer.kPathGroupMEKeyerChromaKeyerSetup << 8;
        public const long IncIDISET = ((long)ePathGroupMEKeyer.Transform + 3) << 8;
        public const long IncIDSSET = ((long)ePathGroupMEKeyer.Transform + 4) << 8;
    }

    public static class PST_PTN_COLOR_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerWashGenPath;
        public const long IncDIDBASE = 0x0000;
        public const long IncDIDWASH = 0x0100;
    }

    public static class PST_PTN_WASH_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerWashGenPath;
        public const long IncDID = 0x0200;
    }

    public static class BLINE_COLOR_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerWashGenPath;
        public const long IncDIDBASE = 0x0300;
        public const long IncDIDWASH = 0x0100;
    }

    public static class BLINE_WASH_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerWashGenPath;
        public const long IncDID = 0x0500;
    }

    public static class MATFILL_COLOR_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerWashGenPath;
        public const long IncDIDBASE = 0x0600;
        public const long IncDIDWASH = 0x0100;
    }

    public static class MATFILL_WASH_NUM
    {
        public const long ConstDID = (long)E_DID.kDIDMEKeyerWashGenPath;
        public const long IncDID = 0x0800;
    }
}
