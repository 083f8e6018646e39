/*
 * Levels an EMem recall can target, numbered from 0 by position, so every value depends on its
 * place in the list.
 */
namespace SharedEnums
{
	public enum E_EMemRecall
	{
		kEMemME1Level = 0,
		kEMemME2Level,
		kEMemME3Level,
		kEMemPGMLevel,
		kEMemME4Level,
		kEMemEDPMLevel,
		kEMemMisc1Level,
		kEMemMisc2Level,
		kEMemMisc3Level,
		kEMemMisc4Level,
		kEMemMisc5Level,
		kEMemMisc6Level,
		kEMemMisc7Level,
		kEMemMisc8Level,
		/// <summary>
		/// kEMemLevelNone is 14, which places kEMemMisc9Level at 15 and the remaining Misc levels
		/// after it.
		/// </summary>
		kEMemLevelNone,
		kEMemMisc9Level,
		kEMemMisc10Level,
		kEMemMisc11Level,
		kEMemMisc12Level,
		kEMemMisc13Level,
		kEMemMisc14Level,
		kEMemMisc15Level,
		kEMemMisc16Level,
		kEMemMisc17Level,
		kEMemMisc18Level,
		kEMemMisc19Level,

		/// <summary>
		/// The secondary levels start at 26, right after kEMemMisc19Level at 25.
		/// </summary>
		kEMemME1SecLevel,
		kEMemME2SecLevel,
		kEMemME3SecLevel,
		kEMemPGMSecLevel,
		kEMemME4SecLevel,
		kEMemEDPMSecLevel,
		/// <summary>
		/// kEMemME5Level is 32, after the secondary levels, and kEMemME5SecLevel is 33.
		/// </summary>
		kEMemME5Level,
		kEMemME5SecLevel,
	}
}
