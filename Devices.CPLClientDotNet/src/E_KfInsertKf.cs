/*
 * Two insert positions: kKfInsertBefore is 0 and kKfInsertAfter is 1.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_KfInsertKf
	{
		kKfInsertBefore,
		kKfInsertAfter
	}
}
