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
	};
}
