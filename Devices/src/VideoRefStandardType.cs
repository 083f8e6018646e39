namespace Devices
{
    /// <summary>
    /// Only the field rate family matters: every 59.94/29.97 format maps to 0 and every 50/25
    /// format to 1.
    /// </summary>
    public enum VideoRefStandardType
    {
        // SDI standards
        Format525_29_97Hz_2To1 = 0,  // SD_SDI_NTSC_525
        Format625_25Hz_2To1 = 1,    // SD_SDI_PAL_625
        Format525_29_97Hz_1To1 = 0,  // 525,29.97p,1
        Format525_59_94Hz_1To1 = 0,  // 525,59.94p,1
        Format720_59_94Hz_1To1 = 0,  // 720,59.94p,1
        Format720_29_97Hz_1To1 = 0,  // 720,29.97p,1
        Format625_25Hz_1To1 = 1,    // 625,25p,1
        Format625_50Hz_1To1 = 1,    // 625,50p,1
        Format720_50Hz_1To1 = 1,    // 720,50p,1
        Format720_25Hz_1To1 = 1,    // 720,25p,1

        // HD formats.
        Format1080_29_97Hz_2To1 = 0, //HD_SDI_1080I_5994_SMPTE_274
        Format1080_29_97Hz_1To1 = 0, //HD_SDI_1080P_2997_SMPTE_274
        Format1080_59_94Hz_1To1 = 0, //HD_SDI_1080P_5994_SMPTE_274
        Format1080_25Hz_2To1 = 1,    //HD_SDI_1080I_50_SMPTE_274
        Format1080_25Hz_1To1 = 1,    //HD_SDI_1080P_25_SMPTE_274
        Format1080_50Hz_1To1 = 1,    //HD_SDI_1080P_50_SMPTE_274
        Format1440x1080_29_97Hz_2To1 = 0, //SD_SDI_NTSC_1440X1080_SMPTE_274
        Format1440x1080_25Hz_2To1 = 1,

        // Mixed reference formats
        FormatMixed_29_97HzRef = 0, //SD_SDI_NTSC_1440X1080_SMPTE_274, H SD && V HD
        FormatMixed_25HzRef = 1,    //SD_SDI_PAL_1440X1080_SMPTE_274, H SD && V HD

        // VESA compliant formats.
        FormatXga_59_94Hz_1To1 = 0,  // 1024X768_VESA_STD_H_37.879KHZ-V_60.00(CVT_60.00)-REV
        FormatWxga_59_94Hz_1To1 = 0, // 1366X768_VESA_CVT2-REV_53.654-H_59.79-V
        FormatXga_50Hz_1To1 = 1,  // 1024X768_VESA_STD_H_37.879KHZ-V_60.00(CVT_60.00)-REV
        FormatWxga_50Hz_1To1 = 1, // 1366X768_VESA_CVT2-REV_53.654-H_59.79-V
    }  // End VideoRefStandardType
}
