/*
 * Five run slots numbered 0 to 4, matching Min, Max and Count; the recorder slot 6 and invalid 7
 * lie beyond kMacroRunIndexCount.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
    public enum eMacroRunIndex
    {
        kMacroRunIndex1 = 0,
        kMacroRunIndex2 = 1,
        kMacroRunIndex3 = 2,
        kMacroRunIndex4 = 3,
        kMacroRunIndex5 = 4,
        kMacroRunIndexCount = 5,
        kMacroRunIndexRecorder = 6,  // used only for a record transaction
        kMacroRunIndexInvalid = 7,

        kMacroRunIndexMin = kMacroRunIndex1,
        kMacroRunIndexMax = kMacroRunIndex5,
        kMacroRunIndexDefault = kMacroRunIndex1,
    }
}
