/*
 * Permission levels run from NoOperationsPermitted (0) to AnyOperationPermitted (3).
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MemoryCheckResult
	{
		NoOperationsPermitted,
		SavesPermitted,
		LoadPermitted,
		AnyOperationPermitted
	}
}
