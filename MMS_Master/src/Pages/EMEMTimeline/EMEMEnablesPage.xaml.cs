/*
 * Shows the EMEM enables page, bound to the single shared EMEMEnablesPageViewModel instance.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MMS_Master.ViewModels;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Interaction logic for EMEMEnablesPage.xaml
    /// </summary>
    public partial class EMEMEnablesPage : UserControl
    {
        public EMEMEnablesPage()
        {
            // The DataContext is set before InitializeComponent, so bindings declared in the XAML
            // resolve against the shared view model when they are first created.
            DataContext = EMEMEnablesPageViewModel.Instance;
            InitializeComponent();
        }
    }
}
