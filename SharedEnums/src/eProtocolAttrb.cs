/*
 * Attributes none, variable names and fixed names as 0 to 2; All is 3.
 */
namespace SharedEnums
{
	public enum eProtocolAttrb
	{
		kSMProtocolAttrbNone,
		kSMProtocolAttrbVarNames,
		kSMProtocolAttrbFixedNames,
		kSMProtocolAttrbMin = kSMProtocolAttrbNone,
		kSMProtocolAttrbMax = kSMProtocolAttrbFixedNames,
		kSMProtocolAttrbAll
	};
}
