/*
 * Five limiter settings; MatteLimitNone comes last at 4, not at zero.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MatteLimiterType
	{
		MatteLimitTransmittable,
		MatteLimitDecodable,
		MatteLimitBoth,
		MatteLimitAll,
		MatteLimitNone
	}
}
