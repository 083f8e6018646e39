/*
 * Read and write bits for two surfaces in each of two suites, plus combined masks; suite 1 uses
 * the low nibble and suite 2 the high nibble.
 */
namespace CplClient
{
    public enum E_SuitePermissionDef
    {
        kSSurfNotAssigned = 0x00,
        kSSurf1A_r = 0x01,
        kSSurf1A_w = 0x02,
        kSSurf1A_rw = kSSurf1A_r | kSSurf1A_w,        // 0x03
        kSSurf1B_r = 0x04,
        kSuite1_ReadOnly = kSSurf1A_r | kSSurf1B_r,   // 0x05
        kSSurf1B_w = 0x08,
        kSSurf1B_rw = kSSurf1B_r | kSSurf1B_w,   // 0x0C
        kDefault = kSSurf1A_rw | kSSurf1B_rw,           // 0x0F
        kSuite1_Full = kDefault,                        // 0x0F

        /// <summary>
        /// Suite 2 bits are the suite 1 bits shifted left by four, for example 0x01 becomes 0x10.
        /// </summary>
        kSSurf2A_r = 0x10,
        kSSurf2A_w = 0x20,
        kSSurf2A_rw = kSSurf2A_r | kSSurf2A_w,          // 0x30
        kSSurf2B_r = 0x40,
        kSuite2_ReadOnly = kSSurf2A_r | kSSurf2B_r,     // 0x50
        kSuiteAll_ReadOnly = kSuite1_ReadOnly | kSuite2_ReadOnly,   // 0x55
        kSSurf2B_w = 0x80,
        kSSurf2B_rw = kSSurf2B_r | kSSurf2B_w,   // 0xC0
        kSuite2_Full = kSSurf2A_rw | kSSurf2B_rw,       // 0xF0
        kSuiteAll_Full = kSuite1_Full | kSuite2_Full,   // 0xFF

        /// <summary>
        /// Non-default read and write bits lie at 0x10000 and 0x20000, clear of the suite byte
        /// 0xFF.
        /// </summary>
        kNonDef_r = 0x00010000,
        kNonDef_w = 0x00020000,
        kNonDef_rw = kNonDef_r | kNonDef_w,
    }
}
