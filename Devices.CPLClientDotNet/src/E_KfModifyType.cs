/*
 * Four modify modes numbered 0 to 3, with kKfModify as the default zero.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_KfModifyType
	{
		kKfModify,
		kKfModifyAll,
		kKfModifyAbsolute,
		kKfModifyLearn
	}
}
