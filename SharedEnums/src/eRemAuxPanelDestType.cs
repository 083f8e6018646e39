/*
 * A single destination is 0 and multiple destinations are 1.
 */
namespace SharedEnums
{
	public enum eRemAuxPanelDestType
	{
		kAuxPanelDestSingle,
		kAuxPanelDestMulti
	};
}
