/*
 * Code-behind for a user control that only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace MMS_Master
{
    public partial class Menu_Template : UserControl
    {
        public Menu_Template()
        {
            InitializeComponent();
        }
    }
}
