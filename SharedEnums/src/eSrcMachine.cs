/*
 * Source machines are numbered in bands: 0 for none, external machines 1 to 28, four clip-store
 * machines 29 to 32 and ten image-store machines 33 to 42. Min and Max aliases mark the ends of
 * each band.
 */
namespace SharedEnums
{
    public enum eSrcMachine : int
    {
        kSrcMachineNone = 0,

        kSrcMachine1 = kSrcMachineNone + 1,
        kSrcMachineMin = kSrcMachine1,

        kExternalSrcMachine1 = kSrcMachine1,
        kExternalSrcMachineMin = kExternalSrcMachine1,

        /// <summary>
        /// kSrcMachine1 + 27 makes 28 external slots, from 1 to 28 inclusive.
        /// </summary>
        kExternalSrcMachineMax = kSrcMachine1 + 27,             // 28

        kClipStoreMachine1 = kSrcMachine1 + 28,                 // 29
        kClipStoreMachineMin = kClipStoreMachine1,
        kClipStoreMachine2,                                     // 30
        kClipStoreMachine3,                                     // 31

        kClipStoreMachine4,                                     // 32
        kClipStoreMachineMax = kClipStoreMachine4,

        // NOTE: Make sure everything above here is supported by the IPC message eFEI_ConfigurationChanged
        kSrcMachineExternalTypeMax = kClipStoreMachineMax,

        /// <summary>
        /// kSrcInternalMachine1 and kImageStoreMachine1 both equal 33. The second is written as a
        /// literal, so it does not move if the bands above change.
        /// </summary>
        kSrcInternalMachine1 = kClipStoreMachineMax + 1,        // 33

        kImageStoreMachine1 = 33,                               // 33
        kSrcInternalMachineMax = kImageStoreMachine1 + 9,       // 42
        kSrcInternalMachineAllFramesMax = kSrcInternalMachineMax,
        kImageStoreMachineMax = kSrcInternalMachineMax,

        kSrcMachineMax = kSrcInternalMachineMax,

        /// <summary>
        /// The count is one more than the highest machine because it includes slot 0 for none. An
        /// array sized by it can be indexed directly by machine value.
        /// </summary>
        kSrcMachineCount = kSrcMachineMax + 1,                  // 43

        kSrcMachineAllFramesMax = kSrcInternalMachineMax,

        /// <summary>
        /// kSrcMachineAll is 0xFFFF, which is 65535 and far above every numbered band.
        /// </summary>
        kSrcMachineAll = 0xFFFF
    }
}
