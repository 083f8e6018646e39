namespace SharedEnums
{
	/// <summary>
	/// First..Last span 0 to 6, and the default is do nothing.
	/// </summary>
	public enum PanelDoublePressAction : int
	{
		kDoNothing,
		kGoTo1stShift,
		kGoTo2ndShift,
		kGoTo3rdShift,
		kGoTo4thShift,
		kGoToVideoProcMenu,
		kGoToMatchDefMenu,

		kDoublePressActionDefault = kDoNothing,
		kDoublePressActionFirst = kDoNothing,
		kDoublePressActionLast = kGoToMatchDefMenu
	};
}
