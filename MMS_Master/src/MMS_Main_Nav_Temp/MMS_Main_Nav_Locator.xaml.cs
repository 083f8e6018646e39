using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Windows.Resources;


namespace MMS_Main_Nav_Temp
{
    public partial class MMS_Main_Nav : UserControl, INotifyPropertyChanged
    {
    }
}
