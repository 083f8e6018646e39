/*
 * Decides which panel widgets the macro attachment page shows. It uses one table per panel type,
 * keyed by RC number, listing widget IDs to hide. IsAvailable is the predicate that the view model
 * passes to FindAll whenever it builds or refreshes widget rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Devices;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.Macros
{
    public class WidgetFilter
    {
        Dictionary<int, List<int>> hideInKayenne = new Dictionary<int, List<int>>
        {
            {-1, new List<int> { 181, 180, 182, 183, 184, 185 } },
        };

        Dictionary<int, List<int>> hideInKarrera = new Dictionary<int, List<int>>
        {
            {4727, // Karrera MRC
             new List<int> { 905, 906, 907, 908,
                             801, 802, 803, 804, 805, 806, 807, 808 }
            }
        };

        Dictionary<int, List<int>> hideInBririlor = new Dictionary<int, List<int>>
        {
            {5030, // Bririlor 10ME CC
             new List<int>() // none hidden
            },

            {5015, // Bririlor 6ME MRC
             new List<int>() // none hidden
            },
            
            {5010, // Bririlor basic panel
                new List<int>() // none hidden
            }
        };

        public bool IsAvailable(Widget widget)
        {
            // Panel types not named in the switch keep hideInKarrera.
            var filter = hideInKarrera;
            switch (MMS_Window_Model.GetInstance().PanelType)
            {
                case E_PanelType.KayennePanel:
                case E_PanelType.Kayenne_V3Panel:
                    filter = hideInKayenne;
                    break;
                case E_PanelType.TakoPanel:
                    filter = hideInKarrera;
                    break;
                case E_PanelType.BririlorPanel:
                    filter = hideInBririlor;
                    break;
            }

            // A widget is hidden when its ID is listed under its own RC number or under key -1,
            // which applies to every RC number. In hideInKayenne, ID 181 is hidden at any RC
            // number, while in hideInKarrera, ID 905 is hidden only at RC number 4727.
            var isAvailable = (!filter.ContainsKey(widget.RCNumber) || !filter[widget.RCNumber].Contains(widget.WidgetID)) &&
                                 (!filter.ContainsKey(-1) || !filter[-1].Contains(widget.WidgetID));

            return isAvailable;
        }
    }
}
