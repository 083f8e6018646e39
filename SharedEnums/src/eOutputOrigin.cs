/*
 * Names the origins an output can take its signal from; the four core origins hold 0 to 3, and
 * many alias spellings resolve to those same numbers.
 */
namespace SharedEnums
{
	/// <summary>
	/// Where an output takes its signal; First and Last bound the states.
	/// </summary>
	public enum eOutputOrigin
	{
		kOutputSource = 0,
		kOutputAuxBus,
		kOutputSwitchedPreview,
		kOutputAuxBusPair,
		kOutputFirstOriginState = kOutputSource,
		kOutputLastOriginState = kOutputAuxBusPair,
		/// <summary>
		/// Values 4 to 10 are set explicitly past Last at 3, so a check from First to Last rejects
		/// them.
		/// </summary>
		eAuxOriginPiggyBack = 4,
		eOutputOriginAuxPrevious = 5,
		eOutputOriginRefSrc = 6,
		OutputOriginAUDIO = 7,
		OutputOriginCPL = 8,
		OutputOriginELAN = 9,
		OutputOriginUserDefinedProcessingSuite = 10,
		/// <summary>
		/// The aliases below add no new values; for example kAux and eOutputOriginAUX are both 1.
		/// </summary>
		AuxBus = kOutputAuxBus,
		AuxBusPair = kOutputAuxBusPair,
		eAuxOrigin = kOutputAuxBus,
		eFixOrigin = kOutputSource,
		eOutputOriginAUX = kOutputAuxBus,
		eOutputOriginInputSource = kOutputSource,
		ePvwOrigin = kOutputSwitchedPreview,
		kAux = kOutputAuxBus,
		kAuxPair = kOutputAuxBusPair,
		kFixedSource = kOutputSource,
		kSwitchedPvw = kOutputSwitchedPreview,
		LogicalSource = kOutputSource,
		SwitchedPVW = kOutputSwitchedPreview,
	};
}
