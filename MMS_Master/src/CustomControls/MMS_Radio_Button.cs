using System.Windows.Controls;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// A radio button of the menu.
    /// </summary>
    public class MMS_Radio_Button : RadioButton
    {
    }
}
