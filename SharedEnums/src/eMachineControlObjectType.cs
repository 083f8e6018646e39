/*
 * Machine control object kinds numbered 0 to 10 without gaps, each value used once.
 */
using System.Xml.Serialization;
using SharedEnums;

namespace SharedEnums
{
	public enum eMachineControlObjectType
	{
		kSystemMachineControlPanelMgr       = 0,
		kLogicalMachineSuiteMgr             = 1,
		kMachineManager                     = 2,
		kMachineAcquisition                 = 3,
        kMachineControl	                    = 4,
        kGraphicControl                     = 5,
        kGraphicAcquisition                 = 6,
        kImageStoreInputAcquisition         = 7,
        eMachineControlObjectTypeMachineSuitePreference = 8,
        eMachineLogicalMachineID = 9,
        IS_CHANNEL = 10,
    }
}
