/*
 * Four lighting slots, Light1 through Light4, valued 0 to 3.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_LightingParameter
	{
		Light1,
		Light2,
		Light3,
		Light4
	}
}
