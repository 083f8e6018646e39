/*
 * Program buses A to D, then utility 1 and 2, as 0 to 5; Count is 6.
 */
namespace SharedEnums
{
	public enum ePanelStripeMEBusses
	{
		kPgmA,
		kPgmB,
		kPgmC,
		kPgmD,
		kUtil1,
		kUtil2,
		PanelStripeMEBusFirst = kPgmA,
		PanelStripeMEBusLast = kUtil2,
		PanelStripeMEBusCount
	}

}
