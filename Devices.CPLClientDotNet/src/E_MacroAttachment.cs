/*
 * Pre, Replace and Post are valued 0 to 2, and None is -1.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MacroAttachment
	{
		kMacroAttachmentPre,
		kMacroAttachmentReplace,
		kMacroAttachmentPost,
		kMacroAttachmentNone = -1
	}
}
