/*
 * Kinds of controlled machine, with Min and Max spanning 0 to 6 and kMachineControlDefault set to
 * Profile (2).
 */
using System.Xml.Serialization;
using SharedEnums;

namespace SharedEnums
{
	public enum eMachineControl
    {
        kMachineControlNone         = 0,
        kMachineControlVTR          = 1,
        kMachineControlProfile      = 2,
        kMachineControlDDR          = 3,
        kMachineControlImageStoreInput= 4,
        kMachineControlImageStoreOutput= 5,
        kMachineControlCharGen      = 6,
	    
        kMachineControlMin      = kMachineControlNone,
        kMachineControlMax      = kMachineControlCharGen,
      
        kMachineControlDefault  = kMachineControlProfile,    
        /// <summary>
        /// NcsMsgSvc is 7, above kMachineControlMax, so a Min-to-Max range check rejects it.
        /// </summary>
        NcsMsgSvc = 7,
        kCG = kMachineControlCharGen,
        kDDR = kMachineControlDDR,
        kVTR = kMachineControlVTR,
    }
}
