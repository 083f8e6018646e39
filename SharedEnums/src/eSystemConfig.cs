/*
 * Thirteen configuration categories are numbered 0 to 12 by position, so inserting one in the
 * middle shifts every value after it.
 */
namespace SharedEnums {
    public enum eSystemConfig : int {
        kSystemConfig = 0,
        kSyncOutputConfig,
        kIpIo_16x8,
        kIpIo_8x4,
        kSystemPtpConfig,
        kIpSfpBoard_16x8,
        kIpSfpBoard_8x4,
        kSystemGearBoxConfig,
        kSystemNmosConfig,
        kIpStaticRoutes,
        eSystemConfigSuiteConfigCategoryMask,
        eSystemConfigSuiteSyncConfigCategoryMask,
        kFileSave,
    };
}
