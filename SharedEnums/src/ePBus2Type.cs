/*
 * Logical bus is 0 and physical protocol is 1.
 */
namespace SharedEnums
{
	public enum ePBus2Type
	{
		kPBus2Logical,
		kPBus2PhysicalProtocol
	};
}
