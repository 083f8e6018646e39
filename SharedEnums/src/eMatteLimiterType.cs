/*
 * Limiter kinds numbered 0 to 4; All is 3 and None is 4.
 */
namespace SharedEnums
{
	public enum eMatteLimiterType
	{
		kMatteLimitDecodable,
		kMatteLimitTransmittable,
		kMatteLimitRGB,
		kMatteLimitAll,
		kMatteLimitNone
	};
}
