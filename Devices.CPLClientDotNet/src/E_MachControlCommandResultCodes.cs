/*
 * After kMCResultNull at 0, codes come in groups of five per command (Complete, Recvd, Timeout,
 * Aborted, Failed), so Eject is 1 to 5, Delete 6 to 10, RecEnable 11 to 15 and RecDisable 16 to
 * 20.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MachControlCommandResultCodes
	{
		kMCResultNull,
		kMCResultEjectComplete,
		kMCResultEjectRecvd,
		kMCResultEjectTimeout,
		kMCResultEjectAborted,
		kMCResultEjectFailed,
		kMCResultDeleteComplete,
		kMCResultDeleteRecvd,
		kMCResultDeleteTimeout,
		kMCResultDeleteAborted,
		kMCResultDeleteFailed,
		kMCResultRecEnableComplete,
		kMCResultRecEnableRecvd,
		kMCResultRecEnableTimeout,
		kMCResultRecEnableAborted,
		kMCResultRecEnableFailed,
		kMCResultRecDisableComplete,
		kMCResultRecDisableRecvd,
		kMCResultRecDisableTimeout,
		kMCResultRecDisableAborted,
		kMCResultRecDisableFailed,
		/// <summary>
		/// A general command timeout, valued 21, after all the grouped codes.
		/// </summary>
		kMCResutlCommandTimeout
	}
}
