/*
 * Code-behind for the camera physical-resource view. Routed command handlers forward select,
 * acquire, release, release-all and select-all to the CameraControlModel held in ViewModel, and
 * log a warning when the parameter or the model is missing. On load it finds the
 * VirtualizingWrapPanel that lays out the cameras. When the model raises RequestBringIntoView, it
 * asks that panel to scroll the camera into view.
 */
using MMS_Master.CustomControls;
using UIShared.ViewModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using UIShared.Utility;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public partial class EngAcquire_Camera_PhysicalResources : ViewModelUserControl, IPhysicalResourceContent
    {
        /// <summary>
        /// Null until OnLoaded finds it, or if the lookup fails; while it is null, bring-into-view
        /// requests are logged and dropped.
        /// </summary>
        VirtualizingWrapPanel _resourcesItemPanel;

        public EngAcquire_Camera_PhysicalResources()
        {
            InitializeComponent();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The items panel is generated inside the ItemsPresenter that forms the ScrollViewer's
            // content, so the search goes through itemsControl, its ScrollViewer and that content
            // to the panel.
            ScrollViewer scrollViewer = WpfHelper.FindVisualChild<ScrollViewer>(itemsControl);
            DependencyObject itemsPresenter = scrollViewer.Content as DependencyObject;
            _resourcesItemPanel = WpfHelper.FindVisualChild<VirtualizingWrapPanel>(itemsPresenter);
            if (_resourcesItemPanel == null)
            {
                LogNut.LogManager.Warn("in EngAcquire_Camera_PhysicalResources.OnLoaded, resourcesItemPanel is null.");
            }
        }

        private void OnSelectResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The command parameter is the camera bound to the clicked item; ToggleSelection then
            // also ignores cameras that are not acquirable.
            CameraResourceViewModel resource = e.Parameter as CameraResourceViewModel;
            CameraControlModel viewModel = ViewModel as CameraControlModel;
            if (resource != null)
            {
                if (viewModel != null)
                {
                    viewModel.ToggleSelection(resource);
                }
                else
                {
                    LogNut.LogManager.Warn("in EngAcquire_Camera_PhysicalResources.OnSelectResourceCommandExecuted, viewModel is null.");
                }
            }
            else
            {
                LogNut.LogManager.Warn("in EngAcquire_Camera_PhysicalResources.OnSelectResourceCommandExecuted, resource is null.");
            }

        }

        private void OnReleaseResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            CameraControlModel viewModel = ViewModel as CameraControlModel;
            if (viewModel != null)
            {
                viewModel.ReleaseSelected();
            }
            else
            {
                LogNut.LogManager.Warn("in EngAcquire_Camera_PhysicalResources.OnReleaseResourceCommandExecuted, viewModel is null.");
            }
        }

        private void OnAcquireResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            CameraControlModel viewModel = ViewModel as CameraControlModel;
            if (viewModel != null)
            {
                viewModel.AcquireSelected();
            }
            else
            {
                LogNut.LogManager.Warn("in EngAcquire_Camera_PhysicalResources.OnAcquireResourceCommandExecuted, viewModel is null.");
            }
        }

        /// <summary>
        /// Releases every camera shown, not only the selected ones.
        /// </summary>
        private void OnReleaseAllResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            CameraControlModel viewModel = ViewModel as CameraControlModel;
            if (viewModel != null)
            {
                viewModel.ReleaseAll();
            }
            else
            {
                LogNut.LogManager.Warn("in EngAcquire_Camera_PhysicalResources.OnReleaseAllResourceCommandExecuted, viewModel is null.");
            }
        }

        private void OnSelectAllCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            CameraControlModel viewModel = ViewModel as CameraControlModel;
            if (viewModel != null)
            {
                viewModel.SelectAllOrNone();
            }
            else
            {
                LogNut.LogManager.Warn("in EngAcquire_Camera_PhysicalResources.OnSelectAllCommandExecuted, viewModel is null.");
            }
        }

        protected override void OnViewModelChanged()
        {
            base.OnViewModelChanged();
            CameraControlModel viewModel = ViewModel as CameraControlModel;
            if (viewModel != null)
            {
                // A handler is attached each time a CameraControlModel is assigned as the view
                // model.
                viewModel.RequestBringIntoView += new System.EventHandler<UIShared.ViewModel.ModelBaseEventArgs<CameraResourceViewModel>>(OnRequestBringIntoView);
            }
            else
            {
                LogNut.LogManager.Warn("in EngAcquire_Camera_PhysicalResources.OnViewModelChanged, viewModel is null.");
            }
        }

        private void OnRequestBringIntoView(object sender, ModelBaseEventArgs<CameraResourceViewModel> e)
        {
            if (_resourcesItemPanel != null)
            {
                _resourcesItemPanel.BringItemIntoView(e.Model);
            }
            else
            {
                LogNut.LogManager.Warn("in EngAcquire_Camera_PhysicalResources.OnRequestBringIntoView, _resourcesItemPanel is null.");
            }
        }

    }
}
