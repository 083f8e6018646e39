/*
 * Numbers seven protocols 0 to 6, and kProtocolAll, at 7, equals their count.
 */
namespace SharedEnums
{
	public enum ProtocolType : int
	{
		kProtocolProfile,
		kProtocolKrystal,
		kProtocolEditor,
		kProtocolTally,
		kProtocolRemoteAuxCtrl,
		kProtocolPBus2,
		kProtocolBVW,
		kProtocolAll
	};
}
