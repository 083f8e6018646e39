/*
 * Encodes access rights as bits, with each surface's write bit just above its read bit; suite 1
 * takes the low four bits and suite 2 the next four.
 */
namespace SharedEnums
{
	public enum E_SuitePermissionDef : int
	{
		kSSurfNotAssigned = 0x0000,
		kSSurf1A_r = 0x0001,
		kSSurf1A_w = 0x0002,
		kSSurf1A_rw = (kSSurf1A_r | kSSurf1A_w),
		kSSurf1B_r = 0x0004,
		kSuite1_ReadOnly = (kSSurf1A_r | kSSurf1B_r),
		kSSurf1B_w = 0x0008,
		kSSurf1B_rw = (kSSurf1B_r | kSSurf1B_w),
		kDefault = (kSSurf1A_rw | kSSurf1B_rw),
		kSuite1_Full = (kSSurf1A_rw | kSSurf1B_rw),


		kSSurf2A_r = 0x0010,
		kSSurf2A_w = 0x0020,
		kSSurf2A_rw = (kSSurf2A_r | kSSurf2A_w),
		kSSurf2B_r = 0x0040,
		kSuite2_ReadOnly = (kSSurf2A_r | kSSurf2B_r),
		kSuiteAll_ReadOnly = (kSSurf1A_r | kSSurf1B_r | kSSurf2A_r | kSSurf2B_r),
		kSSurf2B_w = 0x0080,
		kSSurf2B_rw = (kSSurf2B_r | kSSurf2B_w),
		kSuite2_Full = (kSSurf2A_rw | kSSurf2B_rw),
		/// <summary>
		/// Full access on both suites is 0xFF, and read-only on both is 0x55.
		/// </summary>
		kSuiteAll_Full = (kSSurf1A_rw | kSSurf1B_rw | kSSurf2A_rw | kSSurf2B_rw),

		/// <summary>
		/// The NonDef bits, 0x10000 and 0x20000, stay clear of the suite byte.
		/// </summary>
		kNonDef_r = 0x010000,
		kNonDef_w = 0x020000,
		kNonDef_rw = (kNonDef_r | kNonDef_w)
	};

}
