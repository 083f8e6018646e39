/*
 * Declares a routed command owned by EMEMPathControl, which elements can invoke and route to any
 * handler.
 */
using System.Timers;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using MMS_Master.Localization;
using MMS_Master.UserControls;

namespace MMS_Master.Pages.EMEMTimeline
{
    public partial class EMEMPathControl : PageBase
    {
        /// <summary>
        /// The one static instance is shared by all controls, and it runs only where a
        /// CommandBinding along the route handles it.
        /// </summary>
        public static RoutedCommand PathTypeSelect = new RoutedCommand("PathTypeSelect", typeof(EMEMPathControl));
    }
}
