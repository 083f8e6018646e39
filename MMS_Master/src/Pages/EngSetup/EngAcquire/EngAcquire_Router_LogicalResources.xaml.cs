/*
 * Code-behind for the router logical resources view; it only loads its XAML and forwards the
 * IUIContent members to the base control.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using MMS_Master.CustomControls;
using UIShared.ContentManager;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// Interaction logic for EngAcquire_Router_LogicalResources.xaml
    /// </summary>
    public partial class EngAcquire_Router_LogicalResources : ViewModelUserControl, ILogicalResourceContent
    {
        public EngAcquire_Router_LogicalResources()
        {
            this.InitializeComponent();
        }

        #region IUIContent Members

        /// <summary>
        /// These members are reachable only through IUIContent, and reads and writes go straight to
        /// the base control's Visibility and ViewModel.
        /// </summary>
        Visibility IUIContent.Visibility
        {
            get { return base.Visibility; }
            set { base.Visibility = value; }
        }

        ModelBase IUIContent.ViewModel
        {
            get { return base.ViewModel; }
            set { base.ViewModel = value; }
        }

        #endregion
    }
}
