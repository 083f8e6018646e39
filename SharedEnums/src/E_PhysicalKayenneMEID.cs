using System.Linq;

namespace SharedEnums
{
	/// <summary>
	/// MEPartial sits at 4 and eDPM1 at 5, so NumIDs comes to 6.
	/// </summary>
	public enum E_PhysicalKayenneMEID : int
	{
		kMESlotNone = -1,
		kPhysicalMEId_ME_A = 0,

		kPhysicalMEId_ME_B,

		kPhysicalMEId_ME_C,
		kPhysicalMEId_ME_D,
		kPhysicalMEId_MEPartial,

		kPhysicalMEId_eDPM1,

		kPhysicalMEId_NumIDs,

		//
		// Bounds of ME's
		//
		kPhysicalMEId_First = 0,
		kPhysicalMEId_Last = 5,

		/// <summary>
		/// Aliases MEPartial at 4, so LastME below covers A through the partial slot.
		/// </summary>
		kPhysicalMEId_ME50 = 4,	//hack to keep getphymeid from blowing up

		kPhysicalMEId_FirstME = kPhysicalMEId_ME_A,
		kPhysicalMEId_LastME = kPhysicalMEId_ME50,

		/// <summary>
		/// Evaluates to 5, one more than NumMEs would be without the partial slot.
		/// </summary>
		kPhysicalMEId_NumMEs = kPhysicalMEId_MEPartial + 1,	// Only 4 real ME, 50ME means partial is not a 'real' ME but still counted in the list

		kPhysicalMEId_EdpmFirst = kPhysicalMEId_eDPM1,
		kPhysicalMEId_EdpmLast = kPhysicalMEId_eDPM1,
		iKayenneMEP = kPhysicalMEId_MEPartial,
	};
}
