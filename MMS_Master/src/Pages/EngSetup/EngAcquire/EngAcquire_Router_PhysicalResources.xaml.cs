/*
 * Code-behind for the router physical resources view. It forwards select, release, acquire,
 * release-all and select-all commands to a RouterDestinationModel. When ViewModel is not a
 * RouterDestinationModel, each handler logs a warning and does nothing. On load it finds the wrap
 * panel that holds the items and later uses it to scroll a resource into view when the model asks.
 * Requests that arrive before the panel is found are logged and dropped.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MMS_Master.CustomControls;
using UIShared.ContentManager;
using UIShared.ViewModel;
using UIShared.Utility;
using System.Windows.Media.Animation;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// Interaction logic for EngAcquire_Router_PhysicalResources.xaml
    /// </summary>
    public partial class EngAcquire_Router_PhysicalResources : ViewModelUserControl, IPhysicalResourceContent
    {
        /// <summary>
        /// Found once in OnLoaded and kept for scrolling; it stays null if the visual tree lookup
        /// fails.
        /// </summary>
        private VirtualizingWrapPanel _resourcesItemPanel;

        public EngAcquire_Router_PhysicalResources()
        {
            this.InitializeComponent();
        }

        #region Event Handlers
        /// <summary>
        /// Walks the visual tree: first the ScrollViewer inside itemsControl, then its content,
        /// then the VirtualizingWrapPanel within that. A missing panel is only logged.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ScrollViewer scrollViewer = WpfHelper.FindVisualChild<ScrollViewer>(itemsControl);
            DependencyObject child = scrollViewer.Content as DependencyObject;
            this._resourcesItemPanel = WpfHelper.FindVisualChild<VirtualizingWrapPanel>(child);
            if (this._resourcesItemPanel == null) { LogNut.LogManager.Warn("in EngAcquire_Router_PhysicalResources.OnLoaded, resourcesItemPanel is null."); }
        }

        private void OnSelectResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The resource is null when the parameter is not a RouterResourceViewModel, and it is
            // passed to ToggleSelection as is; toggling means a second click deselects.
            RouterResourceViewModel resource = e.Parameter as RouterResourceViewModel;
            RouterDestinationModel viewModel = this.ViewModel as RouterDestinationModel;
            if (viewModel == null) { LogNut.LogManager.Warn("in EngAcquire_Router_PhysicalResources.OnSelectResourceCommandExecuted, viewModel is null."); return; }

            viewModel.ToggleSelection(resource);
        }

        private void OnReleaseResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            RouterDestinationModel viewModel = this.ViewModel as RouterDestinationModel;
            if (viewModel == null) { LogNut.LogManager.Warn("in EngAcquire_Router_PhysicalResources.OnReleaseResourceCommandExecuted, viewModel is null."); return; }

            viewModel.ReleaseSelected();
        }

        private void OnAcquireResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            RouterDestinationModel viewModel = this.ViewModel as RouterDestinationModel;
            if (viewModel == null) { LogNut.LogManager.Warn("in EngAcquire_Router_PhysicalResources.OnAcquireResourceCommandExecuted, viewModel is null."); return; }

            viewModel.AcquireSelected();
        }

        private void OnReleaseAllResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            RouterDestinationModel viewModel = this.ViewModel as RouterDestinationModel;
            if (viewModel == null) { LogNut.LogManager.Warn("in EngAcquire_Router_PhysicalResources.OnReleaseAllResourceCommandExecuted, viewModel is null."); return; }

            viewModel.ReleaseAll();
        }

        private void OnSelectAllCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            RouterDestinationModel viewModel = this.ViewModel as RouterDestinationModel;
            if (viewModel == null) { LogNut.LogManager.Warn("in EngAcquire_Router_PhysicalResources.OnSelectAllCommandExecuted, viewModel is null."); return; }
            // One command both selects everything and clears the selection, as SelectAllOrNone
            // decides.
            viewModel.SelectAllOrNone();
        }

        /// <summary>
        /// The base runs first so the new ViewModel is in place; the handler is then attached to
        /// each RouterDestinationModel that is assigned.
        /// </summary>
        protected override void OnViewModelChanged()
        {
            base.OnViewModelChanged();
            RouterDestinationModel viewModel = this.ViewModel as RouterDestinationModel;
            if (viewModel == null) { LogNut.LogManager.Warn("in EngAcquire_Router_PhysicalResources.OnViewModelChanged, viewModel is null."); return; }

            viewModel.RequestBringIntoView += OnRequestBringIntoView;
        }

        /// <summary>
        /// Reads this.ViewModel rather than the sender, and scrolls only while selection is not
        /// locked.
        /// </summary>
        private void OnRequestBringIntoView(object sender, ModelBaseEventArgs<RouterResourceViewModel> e)
        {
            RouterDestinationModel viewModel = this.ViewModel as RouterDestinationModel;
            
            if (!viewModel.IsSelectionLocked)
            {
                if (this._resourcesItemPanel == null) { LogNut.LogManager.Warn("in EngAcquire_Router_PhysicalResources.OnRequestBringIntoView, _resourcesItemPanel is null."); return; }
                this._resourcesItemPanel.BringItemIntoView(e.Model);
            }
        }
        #endregion

        #region IUIContent Members

        /// <summary>
        /// Explicit IUIContent members that forward straight to the base control's Visibility and
        /// ViewModel.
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
