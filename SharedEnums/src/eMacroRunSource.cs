using System.Xml.Serialization;

namespace SharedEnums
{
    public enum eMacroRunSource
    {
        /// <summary>
        /// Count is 4. Invalid equals Count, so a check for values below Count rejects it.
        /// </summary>
        kMacroRunSrc_SurfaceA   = 0,
        kMacroRunSrc_SurfaceB   = 1,
        kMacroRunSrc_EMEM       = 2,    // it is up to code sending a source to ensure this is not associated with anything but the site designated macroRunIndex
        kMacroRunSrc_GPI        = 3,

        kMacroRunSrc_Count      = 4,
        kMacroRunSrc_Invalid    = kMacroRunSrc_Count,

        kMacroRunSrc_Min        = kMacroRunSrc_SurfaceA,
        kMacroRunSrc_Max        = kMacroRunSrc_GPI,
        CSPanelA = kMacroRunSrc_SurfaceA,
        CSPanelB = kMacroRunSrc_SurfaceB,
        EMEM = kMacroRunSrc_EMEM,
        EMem = kMacroRunSrc_EMEM,
        GPI = kMacroRunSrc_GPI,
    }
}
