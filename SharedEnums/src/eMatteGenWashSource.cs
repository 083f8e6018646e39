/*
 * Names the sources a matte generator wash can draw from as values 0 to 10 in declaration order.
 * The short names are aliases that share those values.
 */
namespace SharedEnums
{
	public enum eMatteGenWashSource
	{
		kMatteGenWashSourceNone,
		kMatteGenWashSourcePrimaryWipe,
		kMatteGenWashSourceSecondaryWipe,
		kMatteGenWashSourceKeyerWipe,
		kMatteGenWashSourceKeyerBox,
		kMatteGenWashSourceUtility1,
		kMatteGenWashSourceUtility2,
		kMatteGenWashSourceWipe3,
		kMatteGenWashSourceWipe4,
		kMatteGenWashSourceKeyerWipe2,
		kMatteGenWashSourceAll,
		/// <summary>
		/// Max is 9 (KeyerWipe2), one below All (10), so a loop from None to Max never reaches All.
		/// </summary>
		kMatteGenWashSourceMax = kMatteGenWashSourceKeyerWipe2,
		/// <summary>
		/// Key2 (11) and Wipes (12) are set explicitly past All (10).
		/// </summary>
		Key2 = 11,
		Wipes = 12,
		Box = kMatteGenWashSourceKeyerBox,
		Key1 = kMatteGenWashSourceKeyerWipe,
		KeyerWipe2 = kMatteGenWashSourceKeyerWipe2,
		Util1 = kMatteGenWashSourceUtility1,
		Util2 = kMatteGenWashSourceUtility2,
	};
}
