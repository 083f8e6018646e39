/*
 * Adds a private CMMS_Main_Nav field to MMS_Main_Nav, a partial WPF UserControl that implements
 * INotifyPropertyChanged.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Windows.Resources;

namespace MMS_Main_Nav_Temp
{     
    public partial class MMS_Main_Nav : UserControl, INotifyPropertyChanged
    {
        #region Private Data Members
        private CMMS_Main_Nav MyMenu;
        #endregion Private Data Members
    }
}
