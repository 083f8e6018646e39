namespace SharedEnums
{
	/// <summary>
	/// External machines run from 1 to 32, and ClipStore takes 29-32 at the top of that range.
	/// </summary>
	public enum E_SrcMachine : int
	{
		kSrcMachineNone = 0,

		kSrcMachine1 = 1,
		kSrcMachineMin = kSrcMachine1,

		kClipStoreMachine1 = 29,
		kClipStoreMachineMin = kClipStoreMachine1,
		kClipStoreMachine2 = 30,
		kClipStoreMachine3 = 31,
		kClipStoreMachine4 = 32,

		kSrcExternalMachineMax = kClipStoreMachine4, //End of External

		kClipStoreMachineMax = kClipStoreMachine4,	// End of ClipStore

		kSrcInternalMachine1 = 33,
		/// <summary>
		/// Internal machines run 33-38, so Count at 39 is Max + 1 and the 0 slot for None is
		/// counted in it.
		/// </summary>
		kSrcMachineMax = 38,
		kSrcInternalMachine6 = kSrcMachineMax,

		kSrcMachineCount = 39,

		//
		// Special source machine value - tells ME macro save/restore functions to not change the source.
		kSrcMachineAll = 0xFFFF,	
	};
}
