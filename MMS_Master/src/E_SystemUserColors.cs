using System.ComponentModel;
using System.Linq;
namespace MMS_Master
{
    /// <summary>
    /// Master Enumeration of colors used in K-frame.
    /// </summary>
    public enum E_SystemUserColors
    {                
        //Neutral Colors
        [Description("INV")]
        INV = -1,
        /// <summary>
        /// INV is −1, one below USER1, so a zeroed value reads as USER1, not INV.
        /// </summary>
        [Description("USER1")]
        USER1 = 0,       //Dark Grey
        [Description("USER2")]
        USER2 = 1,       //Light Grey
        [Description("USER3")]
        USER3 = 2,
        [Description("USER4")]
        USER4 = 3,
        [Description("USER5")]
        USER5 = 4,

        //Click Select/Active from Switcher Panel 
        [Description("RED")]
        RED = 5,           //Menu Selected, Mix Transition On Air, Layout Editor Selected        
        /// <summary>
        /// Each Description matches its member name, so lookups by Description and by ToString give
        /// the same text.
        /// </summary>
        [Description("LIGHT_RED")]
        LIGHT_RED = 6,
        [Description("WHITE")]
        WHITE = 7,
        [Description("PURPLE")]
        PURPLE = 8,
        //Search (Live Routing in Source Table)
        [Description("TALLY_RED")]
        TALLY_RED = 9,

        //Bright Colors used for FrameSuite icons
        [Description("BLUE")]
        BLUE = 10,
        [Description("LIGHT_BLUE")]
        LIGHT_BLUE = 11,
        [Description("YELLOW")]
        YELLOW = 12,
        [Description("LIGHT_YELLOW")]
        LIGHT_YELLOW = 13,
        [Description("ORANGE")]
        ORANGE = 14,
        [Description("LIGHT_ORANGE")]
        LIGHT_ORANGE = 15,
        [Description("CYAN")]
        CYAN = 16,
        [Description("LIGHT_CYAN")]
        LIGHT_CYAN = 17,
        [Description("MAGENTA")]
        MAGENTA = 18,
        [Description("LIGHT_MAGENTA")]
        LIGHT_MAGENTA = 19,
        [Description("GREEN")]
        GREEN = 20,
        [Description("LIGHT_GREEN")]
        LIGHT_GREEN = 21,
        [Description("SALMON")]
        SALMON = 22,
        /// <summary>
        /// AQUA, 23, is the highest value; values run 0 to 23 with no gaps.
        /// </summary>
        [Description("AQUA")]
        AQUA = 23,
    }
}
