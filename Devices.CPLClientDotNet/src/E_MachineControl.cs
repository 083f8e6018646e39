/*
 * Values are declared out of order: Default aliases Profile (2), Min is None (0), StillStore is 4,
 * and Max is CharGen (5).
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MachineControl
	{
		kMachineControlNone = 0,
		kMachineControlVTR = 1,
		kMachineControlProfile = 2,
		kMachineControlDefault = 2,
		kMachineControlDDR = 3,
		kMachineControlMin = 0,
		kMachineControlMax = 5,
		kMachineControlCharGen = 5,
		kMachineControlStillStore = 4
	}
}
