/*
 * DCE is 0 and DTE is 1.
 */
namespace SharedEnums
{
	public enum eSerialPortDirection
	{
		kDCE,
		kDTE
	}
}
