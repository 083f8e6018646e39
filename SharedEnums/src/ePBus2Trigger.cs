/*
 * Sixteen triggers, 1 to 16, as values 0 to 15, bounded by Min and Max.
 */
namespace SharedEnums
{
	public enum ePBus2Trigger
	{
		kPBus2Trigger1,
		kPBus2Trigger2,
		kPBus2Trigger3,
		kPBus2Trigger4,
		kPBus2Trigger5,
		kPBus2Trigger6,
		kPBus2Trigger7,
		kPBus2Trigger8,
		kPBus2Trigger9,
		kPBus2Trigger10,
		kPBus2Trigger11,
		kPBus2Trigger12,
		kPBus2Trigger13,
		kPBus2Trigger14,
		kPBus2Trigger15,
		kPBus2Trigger16,
		kPBus2TriggerMin = kPBus2Trigger1,
		kPBus2TriggerMax = kPBus2Trigger16,
		/// <summary>
		/// Numbering resumes after Max (15), so this per-device count is 16 and the next two
		/// members are 17 and 18.
		/// </summary>
		kPBus2TriggersPerDevice,
		ePBus2TriggerSciSuperBlackInput,
		kPBus2TriggerA,
	};
}
