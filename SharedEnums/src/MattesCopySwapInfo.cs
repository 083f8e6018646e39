/*
 * Packs three fields: bits 0 to 1 hold base or wash, bits 4 to 7 the matte type and bits 8 to 11
 * the action, and each mask recovers its field.
 */
namespace SharedEnums
{
	public enum MattesCopySwapInfo : int
	{
		kMatteMask	= 0x0003,
		kMattesBase	= 0x0001,
		kMattesWash	= 0x0002,
		
		kMatteTypeMask = 0x00f0,
		kMatteTypeShadow		= 0x0010,
		kMatteTypeGlow			= 0x0020,
		kMatteTypePTNBorder	= 0x0030,
		kMatteTypeFill			= 0x0040,
		kMatteTypeWipe			= 0x0050,
		kMatteTypeBkgd		= 0x0060,
		
		kMatteActionMask		= 0x0f00,
		/// <summary>
		/// So 0x0241 reads as base, fill type and base-to-base action.
		/// </summary>
		kMatteActionBaseToMany     = 0x0100,
		kMatteActionBaseToBase     = 0x0200,
		kMatteActionBaseToWash     = 0x0300,
		kMatteActionWashToMany     = 0x0400,
		kMatteActionWashToBase     = 0x0500,
		kMatteActionWashToWash     = 0x0600,
		kMatteActionBothToBoth     = 0x0700,
		kMatteActionNone			= 0x0800,
	};
}
