/*
 * Call results: only Success is positive; failures are 0, -1 and -2.
 */
namespace SharedEnums
{
	public enum eMethodReturnStatus
	{
		kMethodReturnStatusLockFailure = -2,
		kMethodReturnStatusNullPtrFailure = -1,
		kMethodReturnStatusGeneralFailure = 0,
		kMethodReturnStatusSuccess = 1
	};
}
