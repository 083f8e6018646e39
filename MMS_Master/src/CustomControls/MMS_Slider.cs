using System.Windows.Controls;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// A slider of the menu.
    /// </summary>
    public class MMS_Slider : Slider
    {
    }
}
