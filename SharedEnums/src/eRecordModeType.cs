/*
 * Normal, timed, loop and delay line as 0 to 3; Min and Default are both Normal.
 */
namespace SharedEnums
{
	public enum eRecordModeType
	{
		kRecNormal,
		kRecTimed,
		kRecLoop,
		kRecDelayLine,
		kRecModeTypeMin = kRecNormal,
		kRecModeTypeMax = kRecDelayLine,
		kRecModeTypeDefault = kRecNormal,
	};
}
