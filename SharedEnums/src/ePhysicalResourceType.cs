/*
 * Resource kinds start at 1, with ME through DPM as 1 to 10, so 0 has no name.
 */
namespace SharedEnums
{
	public enum ePhysicalResourceType
	{
		kResourceME = 1,
		kResourceInput,
		kResourceOutput,
		kResourceModularIO,
		kResourceIO_8x4,
		kResourceIO_16x8,
		kResourceMezzIO,
		kResourceImageStore,
		kResourceRefIO,
		kResourceDPM
	};
}
