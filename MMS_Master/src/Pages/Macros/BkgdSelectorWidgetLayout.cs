/*
 * Supplies background-selector widgets with their availability and button labels according to the
 * panel type held by the MMS_Window_Model singleton. IsAvailable and GetText each read PanelType
 * on every call and switch on it to choose one table. Panel types the switch does not list fall
 * back to the Karrera tables, which are also the ones chosen for TakoPanel. The availability
 * tables map a widget RC number to the widget indexes it accepts. The label tables map a selector
 * position to a widget-index-to-label dictionary. Both kinds of table use the same widget indexes
 * for each panel, so adding a button means extending both.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MMS_Master.Pages.Macros
{
    public class BkgdSelectorWidgetLayout
    {
        /// <summary>
        /// Each position maps a different arrangement of the same three labels onto indexes 401,
        /// 302 and 211, so which button carries which transition depends on the selector position.
        /// For example, 302 reads Transition Mix under BACKGROUND but Transition Next Bkd under
        /// MIX.
        /// </summary>
        Dictionary<SharedEnums.eBkgdSelectorPosition, Dictionary<int, string>> KayenneList = new Dictionary<SharedEnums.eBkgdSelectorPosition, Dictionary<int, string>>
        {
            {SharedEnums.eBkgdSelectorPosition.PRIOR, PriorKayenneList},
            {SharedEnums.eBkgdSelectorPosition.MIX, MixKayenneList },
            {SharedEnums.eBkgdSelectorPosition.BACKGROUND, BkdKayenneList}
        };

        /// <summary>
        /// There is no PRIOR entry, so GetText returns an empty string for PRIOR on a Kayenne_V3
        /// panel. The two labels simply swap between MIX and BACKGROUND.
        /// </summary>
        Dictionary<SharedEnums.eBkgdSelectorPosition, Dictionary<int, string>> KayenneV3List = new Dictionary<SharedEnums.eBkgdSelectorPosition, Dictionary<int, string>>
        {
            {SharedEnums.eBkgdSelectorPosition.MIX, MixKayenneV3List },
            {SharedEnums.eBkgdSelectorPosition.BACKGROUND, BkdKayenneV3List}
        };

        /// <summary>
        /// These instance tables refer to static dictionaries declared further down. Static
        /// initializers run before any instance is built, so the references are already set here.
        /// </summary>
        Dictionary<SharedEnums.eBkgdSelectorPosition, Dictionary<int, string>> KarreraList = new Dictionary<SharedEnums.eBkgdSelectorPosition, Dictionary<int, string>>
        {
            {SharedEnums.eBkgdSelectorPosition.PRIOR, PriorKarreraList},
            {SharedEnums.eBkgdSelectorPosition.MIX, MixKarreraList },
            {SharedEnums.eBkgdSelectorPosition.BACKGROUND, BkdKarreraList}
        };

        /// <summary>
        /// Same keys and labels as KarreraList. Bririlor differs only in the RC number that
        /// IsAvailable requires.
        /// </summary>
        Dictionary<SharedEnums.eBkgdSelectorPosition, Dictionary<int, string>> BririlorList = new Dictionary<SharedEnums.eBkgdSelectorPosition, Dictionary<int, string>>
        {
            {SharedEnums.eBkgdSelectorPosition.PRIOR, PriorBririlorList},
            {SharedEnums.eBkgdSelectorPosition.MIX, MixBririlorList },
            {SharedEnums.eBkgdSelectorPosition.BACKGROUND, BkdBririlorList}
        };

        static Dictionary<int, string> BkdKayenneList = new Dictionary<int, string>
        {
            {401, "Transition Next Key Prior" },
            {302, "Transition Mix" },
            {211, "Transition Next Bkd" }
        };

        static Dictionary<int, string> MixKayenneList = new Dictionary<int, string>
        {
            {401, "Transition Next Key Prior" },
            {302, "Transition Next Bkd" },
            {211, "Transition Mix" }
        };

        static Dictionary<int, string> PriorKayenneList = new Dictionary<int, string>
        {
            {401, "Transition Next Bkd" },
            {302, "Transition Next Key Prior" },
            {211, "Transition Mix" }
        };

        static Dictionary<int, string> BkdKayenneV3List = new Dictionary<int, string>
        {
            {10201, "Transition Mix" },
            {10101, "Transition Next Bkd" }
        };

        static Dictionary<int, string> MixKayenneV3List = new Dictionary<int, string>
        {
            {10201, "Transition Next Bkd" },
            {10101, "Transition Mix" }
        };

        static Dictionary<int, string> BkdKarreraList = new Dictionary<int, string>
        {
            {20301, "Transition Key Prior" },
            {20202, "Transition Mix" },
            {20101, "Transition Bkd" }
        };

        static Dictionary<int, string> MixKarreraList = new Dictionary<int, string>
        {
            {20301, "Transition Key Prior" },
            {20202, "Transition Bkd" },
            {20101, "Transition Mix" }
        };

        static Dictionary<int, string> PriorKarreraList = new Dictionary<int, string>
        {
            {20301, "Transition Bkd" },
            {20202, "Transition Key Prior" },
            {20101, "Transition Mix" }
        };

        static Dictionary<int, string> BkdBririlorList = new Dictionary<int, string>
        {
            {20301, "Transition Key Prior" },
            {20202, "Transition Mix" },
            {20101, "Transition Bkd" }
        };

        static Dictionary<int, string> MixBririlorList = new Dictionary<int, string>
        {
            {20301, "Transition Key Prior" },
            {20202, "Transition Bkd" },
            {20101, "Transition Mix" }
        };

        static Dictionary<int, string> PriorBririlorList = new Dictionary<int, string>
        {
            {20301, "Transition Bkd" },
            {20202, "Transition Key Prior" },
            {20101, "Transition Mix" }
        };

        /// <summary>
        /// Keyed by WidgetRCNumber, so only a widget reporting RC 4330 qualifies, since this table
        /// has no -1 entry to fall back on.
        /// </summary>
        Dictionary<int, List<int>> InKayenne = new Dictionary<int, List<int>>
        {
            {4330, new List<int>{401, 302, 211}}
        };

        Dictionary<int, List<int>> InKayenneV3 = new Dictionary<int, List<int>>
        {
            {5330, new List<int>{10201, 10101}}
        };

        /// <summary>
        /// The -1 key acts as a wildcard RC number. IsAvailable's second check accepts any
        /// WidgetRCNumber as long as the index is 20301, 20202 or 20101.
        /// </summary>
        Dictionary<int, List<int>> InKarrera = new Dictionary<int, List<int>>
        {
            {-1, new List<int>{20301, 20202, 20101}}
        };

        /// <summary>
        /// Same indexes as the Karrera table, but tied to RC 5000 exactly rather than to the -1
        /// wildcard.
        /// </summary>
        Dictionary<int, List<int>> InBririlor = new Dictionary<int, List<int>>
        {
            {5000, new List<int>{20301, 20202, 20101}}
        };

        public bool IsAvailable(WidgetModel widget)
        {
            // Starting from the Karrera table makes any panel type absent from the switch behave
            // like TakoPanel.
            Dictionary<int, List<int>> lookUpList = InKarrera;
            switch (MMS_Window_Model.GetInstance().PanelType)
            {
                case E_PanelType.KayennePanel:
                    lookUpList = InKayenne;
                    break;

                case E_PanelType.Kayenne_V3Panel:
                    lookUpList = InKayenneV3;
                    break;

                case E_PanelType.TakoPanel:
                    lookUpList = InKarrera;
                    break;
                case E_PanelType.BririlorPanel:
                    lookUpList = InBririlor;
                    break;
            }
            bool retVal = false;

            // An exact RC-number match is tried first, then the -1 wildcard. Example: on a Kayenne
            // panel, RC 4330 with index 302 gives true, while RC 4331 with the same index gives
            // false because InKayenne has no -1 key. On a Tako panel, any RC number with index
            // 20202 gives true.
            if (lookUpList.ContainsKey(widget.WidgetRCNumber) && lookUpList[widget.WidgetRCNumber].Contains(widget.WidgetIndex))
                retVal = true;
            else if (lookUpList.ContainsKey(-1) && lookUpList[-1].Contains(widget.WidgetIndex))
                retVal = true;
            
            return retVal;
        }
        public string GetText(SharedEnums.eBkgdSelectorPosition mode, int key)
        {
            Dictionary<SharedEnums.eBkgdSelectorPosition, Dictionary<int, string>> lookUp = KarreraList;
            switch (MMS_Window_Model.GetInstance().PanelType)
            {
                case E_PanelType.KayennePanel:
                    lookUp = KayenneList;
                    break;

                case E_PanelType.Kayenne_V3Panel:
                    lookUp = KayenneV3List;
                    break;

                case E_PanelType.TakoPanel:
                    lookUp = KarreraList;
                    break;
                case E_PanelType.BririlorPanel:
                    lookUp = BririlorList;
                    break;
            }
            // Both levels are checked, so an unknown position or an index without a label yields
            // an empty string instead of a KeyNotFoundException.
            if(lookUp.ContainsKey(mode) && lookUp[mode].ContainsKey(key))
            {
                return lookUp[mode][key];
            }
            else
            {
                return String.Empty;
            }
        }
    }
}
