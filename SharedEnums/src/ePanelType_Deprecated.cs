/*
 * Panel types 0 to 5, with Unknown as 0; the three Main names alias types 1, 2 and 5.
 */
namespace SharedEnums
{
	public enum ePanelType_Deprecated
	{
		PanelUnknownType = 0,
		MEPanelType4,
		MEPanelType2,
		StdAuxPanelType,
		MEAuxPanelType2,
		ZodPanelType,
		MainFourMEPanel = MEPanelType4,
		MainTwoMEPanel = MEPanelType2,
		MainZodiak2MEPanel = ZodPanelType,
	};
}
