/*
 * Adds to the partial eDPMPathControl page one static routed command named PathTypeSelect.
 */
#region Using directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

#endregion

namespace MMS_Master.Pages.EMEMTimeline
{
    public partial class eDPMPathControl : PageBase
    {
        /// <summary>
        /// Static, so every eDPMPathControl instance shares this one command object, with
        /// eDPMPathControl as its owner type.
        /// </summary>
        public static RoutedCommand PathTypeSelect = new RoutedCommand("PathTypeSelect", typeof(eDPMPathControl));
    }
}
