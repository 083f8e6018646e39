/*
 * Off, archive and restore take implicit values 0 to 2; kKBModeLast is 2.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
    public enum eKacheBackMode
    {
        kKBModeOff,
        kKBModeArchive,
        kKBModeRestore,

        kKBModeLast               = kKBModeRestore
    }
}
