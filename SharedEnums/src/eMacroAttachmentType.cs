/*
 * Three attachment slots numbered 0 to 2; kNumMacroAttachmentTypes is Post + 1 = 3, and None (-1)
 * is outside that count.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
    public enum eMacroAttachmentType
    {
        kMacroAttachmentNone        =   -1,

        kMacroAttachmentPre         =   0,
        kMacroAttachmentRepl        =   1,
        kMacroAttachmentPost        =   2,

        kNumMacroAttachmentTypes    =  kMacroAttachmentPost + 1
    }
}
