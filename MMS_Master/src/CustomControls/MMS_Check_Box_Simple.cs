using System.Windows.Controls;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// A plain check box of the menu.
    /// </summary>
    public class MMS_Check_Box_Simple : CheckBox
    {
    }
}
