/*
 * Invalid is 0, so an unset value reads as Invalid; config is 1 and SFP is 2.
 */
namespace SharedEnums
{
	public enum ePtpType
	{
		kPtp_Invalid = 0,
		kPtp_Config = 1,
		kPtp_Sfp = 2,
	}
}
