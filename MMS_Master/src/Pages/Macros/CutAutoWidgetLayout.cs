/*
 * Supplies Cut/Auto transition widgets with their availability and labels for the panel type read
 * from the MMS_Window_Model singleton on every call. IsAvailable and GetText each switch on
 * PanelType to pick a table. For panel types they do not list, both default to the Karrera tables,
 * which TakoPanel also gets. Label tables are keyed first by the LEFT or RIGHT cut-button layout
 * and then by widget index. In each panel, the RIGHT table is the LEFT table with Cut and Auto
 * swapped on every index. Availability tables key a list of accepted widget indexes by
 * WidgetRCNumber, and -1 accepts any RC number.
 */
using System;
using System.Collections.Generic;

namespace MMS_Master.Pages.Macros
{
    public class CutAutoWidgetLayout
    {
        /// <summary>
        /// Karrera and Bririlor hold identical labels. Only the RC number in IsAvailable tells them
        /// apart.
        /// </summary>
        Dictionary<SharedEnums.PanelTransCutButtonLayout, Dictionary<int, string>> KarreraList = new Dictionary<SharedEnums.PanelTransCutButtonLayout, Dictionary<int, string>>
        {
            {SharedEnums.PanelTransCutButtonLayout.LEFT, karreraCutLeft},
            {SharedEnums.PanelTransCutButtonLayout.RIGHT, karreraCutRight}
        };

        /// <summary>
        /// Kayenne pairs Cut and Auto on adjacent indexes for each keyer, from 713/714 for K1 down
        /// to 213/214 for K6, plus 105/107 for the plain Transition Cut/Auto pair.
        /// </summary>
        Dictionary<SharedEnums.PanelTransCutButtonLayout, Dictionary<int, string>> KayenneList = new Dictionary<SharedEnums.PanelTransCutButtonLayout, Dictionary<int, string>>
        {
            {SharedEnums.PanelTransCutButtonLayout.LEFT, kayenneCutLeft},
            {SharedEnums.PanelTransCutButtonLayout.RIGHT, kayenneCutRight}
        };

        /// <summary>
        /// Kayenne_V3 uses five-digit indexes in the same pattern across eight keyers, from
        /// 10813/10814 for K1 down to 10113/10114 for K8. The plain Transition pair sits on
        /// 10103/10105.
        /// </summary>
        Dictionary<SharedEnums.PanelTransCutButtonLayout, Dictionary<int, string>> KayenneV3List = new Dictionary<SharedEnums.PanelTransCutButtonLayout, Dictionary<int, string>>
        {
            {SharedEnums.PanelTransCutButtonLayout.LEFT, kayenneV3CutLeft},
            {SharedEnums.PanelTransCutButtonLayout.RIGHT, kayenneV3CutRight}
        };

        Dictionary<SharedEnums.PanelTransCutButtonLayout, Dictionary<int, string>> BririlorList = new Dictionary<SharedEnums.PanelTransCutButtonLayout, Dictionary<int, string>>
        {
            {SharedEnums.PanelTransCutButtonLayout.LEFT, bririlorCutLeft},
            {SharedEnums.PanelTransCutButtonLayout.RIGHT, bririlorCutRight}
        };

        /// <summary>
        /// These tables are public and static, so every instance shares them and code outside the
        /// class can reach them. A change made to one shows up in every later GetText call.
        /// </summary>
        public static Dictionary<int, string> karreraCutLeft = new Dictionary<int, string>
        {
            {20103, "Transition Cut" },
            {20105, "Transition Auto" }
        };

        public static Dictionary<int, string> karreraCutRight = new Dictionary<int, string>
        {
            {20103, "Transition Auto" },
            {20105, "Transition Cut" }
        };

        /// <summary>
        /// Example: GetText(LEFT, 713) gives Transition K1 Cut, while GetText(RIGHT, 713) gives
        /// Transition K1 Auto, so the same index flips meaning with the layout.
        /// </summary>
        public static Dictionary<int, string> kayenneCutLeft = new Dictionary<int, string>
        {
            {713, "Transition K1 Cut" },
            {714, "Transition K1 Auto" },

            {613, "Transition K2 Cut" },
            {614, "Transition K2 Auto" },

            {513, "Transition K3 Cut" },
            {514, "Transition K3 Auto" },

            {413, "Transition K4 Cut" },
            {414, "Transition K4 Auto" },

            {313, "Transition K5 Cut" },
            {314, "Transition K5 Auto" },

            {213, "Transition K6 Cut" },
            {214, "Transition K6 Auto" },

            {105, "Transition Cut" },
            {107, "Transition Auto" }
        };

        public static Dictionary<int, string> kayenneV3CutLeft = new Dictionary<int, string>
        {
            {10813, "Transition K1 Cut" },
            {10814, "Transition K1 Auto" },

            {10713, "Transition K2 Cut" },
            {10714, "Transition K2 Auto" },

            {10613, "Transition K3 Cut" },
            {10614, "Transition K3 Auto" },

            {10513, "Transition K4 Cut" },
            {10514, "Transition K4 Auto" },

            {10413, "Transition K5 Cut" },
            {10414, "Transition K5 Auto" },

            {10313, "Transition K6 Cut" },
            {10314, "Transition K6 Auto" },
            
            {10213, "Transition K7 Cut" },
            {10214, "Transition K7 Auto" },
            
            {10113, "Transition K8 Cut" },
            {10114, "Transition K8 Auto" },

            {10103, "Transition Cut" },
            {10105, "Transition Auto" }
        };

        /// <summary>
        /// Holds the same keys as kayenneCutLeft with each Cut and Auto label exchanged. An index
        /// added to only one side gets an empty string from GetText on the other side.
        /// </summary>
        public static Dictionary<int, string> kayenneCutRight = new Dictionary<int, string>
        {
            {713, "Transition K1 Auto" },
            {714, "Transition K1 Cut" },

            {613, "Transition K2 Auto" },
            {614, "Transition K2 Cut" },

            {513, "Transition K3 Auto" },
            {514, "Transition K3 Cut" },

            {413, "Transition K4 Auto" },
            {414, "Transition K4 Cut" },

            {313, "Transition K5 Auto" },
            {314, "Transition K5 Cut" },

            {213, "Transition K6 Auto" },
            {214, "Transition K6 Cut" },

            {105, "Transition Auto" },
            {107, "Transition Cut" }
        };

        public static Dictionary<int, string> kayenneV3CutRight = new Dictionary<int, string>
        {
            {10813, "Transition K1 Auto" },
            {10814, "Transition K1 Cut" },

            {10713, "Transition K2 Auto" },
            {10714, "Transition K2 Cut" },

            {10613, "Transition K3 Auto" },
            {10614, "Transition K3 Cut" },

            {10513, "Transition K4 Auto" },
            {10514, "Transition K4 Cut" },

            {10413, "Transition K5 Auto" },
            {10414, "Transition K5 Cut" },

            {10313, "Transition K6 Auto" },
            {10314, "Transition K6 Cut" },

            {10213, "Transition K7 Auto" },
            {10214, "Transition K7 Cut" },

            {10113, "Transition K8 Auto" },
            {10114, "Transition K8 Cut" },

            {10103, "Transition Auto" },
            {10105, "Transition Cut" }
        };

        public static Dictionary<int, string> bririlorCutLeft = new Dictionary<int, string>
        {
            {20103, "Transition Cut" },
            {20105, "Transition Auto" }
        };

        public static Dictionary<int, string> bririlorCutRight = new Dictionary<int, string>
        {
            {20103, "Transition Auto" },
            {20105, "Transition Cut" }
        };

        /// <summary>
        /// Lists exactly the keys of both Kayenne label tables. An index missing here makes
        /// IsAvailable false even though GetText would still label it. Only RC 4330 qualifies,
        /// since there is no -1 entry.
        /// </summary>
        Dictionary<int, List<int>> InKayenne = new Dictionary<int, List<int>>
        {
            {4330, new List<int>{713, 714, 613, 614, 513, 514, 413, 414, 313, 314, 213, 214, 105, 107}}
        };

        /// <summary>
        /// Only widgets reporting RC 5330 pass. The list mirrors the eighteen keys of the
        /// Kayenne_V3 label tables.
        /// </summary>
        Dictionary<int, List<int>> InKayenneV3 = new Dictionary<int, List<int>>
        {
            {5330, new List<int>{10813, 10814,  10713, 10714,  10613, 10614,  10513, 10514, 10413, 10414, 10313, 10314, 10213, 10214, 10113, 10114, 10103, 10105}}
        };

        /// <summary>
        /// The -1 key lets IsAvailable's second check accept a widget with any RC number. Tako
        /// panels and unlisted panel types therefore accept indexes 20103 and 20105 regardless of
        /// RC.
        /// </summary>
        Dictionary<int, List<int>> InKarrera = new Dictionary<int, List<int>>
        {
            {-1, new List<int>{20103, 20105}}
        };

        /// <summary>
        /// Same indexes as InKarrera but tied to RC 5000, so a widget with any other RC number is
        /// rejected on a Bririlor panel.
        /// </summary>
        Dictionary<int, List<int>> InBririlor = new Dictionary<int, List<int>>
        {
            {5000, new List<int>{20103, 20105}}
        };

        public bool IsAvailable(WidgetModel widget)
        {
            // Defaulting to InKarrera gives any panel type absent from the switch the wildcard
            // check that ignores the RC number.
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

            // Exact RC match first, wildcard second. Example: on Kayenne_V3, a widget with RC 5330
            // and index 10105 passes. RC 5000 with index 20103 fails there, because InKayenneV3
            // has neither key 5000 nor -1, yet the same widget passes on a Bririlor panel.
            if (lookUpList.ContainsKey(widget.WidgetRCNumber) && lookUpList[widget.WidgetRCNumber].Contains(widget.WidgetIndex))
                retVal = true;
            else if (lookUpList.ContainsKey(-1) && lookUpList[-1].Contains(widget.WidgetIndex))
                retVal = true;

            return retVal;
        }

        public string GetText(SharedEnums.PanelTransCutButtonLayout mode, int key)
        {
            // Uses the same panel selection and default as IsAvailable. A panel type added to one
            // switch but not the other would be checked against one table set and labelled from
            // another.
            Dictionary<SharedEnums.PanelTransCutButtonLayout, Dictionary<int, string>> lookUp = KarreraList;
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
            // Returns an empty string rather than throwing when the layout value has no table or
            // the index has no label. For example, index 105 on a Karrera panel gets an empty
            // string.
            if (lookUp.ContainsKey(mode) && lookUp[mode].ContainsKey(key))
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
