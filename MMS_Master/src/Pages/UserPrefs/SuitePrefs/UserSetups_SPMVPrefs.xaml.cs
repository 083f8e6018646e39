using System;
using Devices;
using LogNut;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    /// <summary>
    /// MV prefs tab of the suite prefs: the layout preview and the inputs of the active
    /// multiviewer, read from its input list whenever that list is ready.
    /// </summary>
    public partial class UserSetups_SPMVPrefs : PageBase
    {
        private UserSetup_SPMVPrefs_ViewModel viewModel;
        private IItemList muViewerList;

        public UserSetups_SPMVPrefs()
        {
            try
            {
                viewModel = new UserSetup_SPMVPrefs_ViewModel();
                DataContext = viewModel;
                InitializeComponent();

                Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public override PageModelBase PageModel
        {
            get { return viewModel; }
            protected set { viewModel = (UserSetup_SPMVPrefs_ViewModel)value; }
        }

        public override void Resubscribe()
        {
            try
            {
                // Detached first, so a page shown again does not handle each ready twice.
                if (muViewerList != null)
                    muViewerList.ListReady -= OnMuViewerListReady;
                // ActiveMultiViewerIndex counts from 1.
                switch (viewModel.ActiveMultiViewerIndex)
                {
                    case 2: muViewerList = SystemResources.Frame.ListCollection.MultiViewerInputList2; break;
                    case 3: muViewerList = SystemResources.Frame.ListCollection.MultiViewerInputList3; break;
                    case 4: muViewerList = SystemResources.Frame.ListCollection.MultiViewerInputList4; break;
                    default: muViewerList = SystemResources.Frame.ListCollection.MultiViewerInputList1; break;
                }
                if (muViewerList != null)
                {
                    muViewerList.ListReady += OnMuViewerListReady;
                    viewModel.UpdateMuViewer(muViewerList);
                }
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public override void CleanUpResources()
        {
            try
            {
                if (muViewerList != null)
                    muViewerList.ListReady -= OnMuViewerListReady;
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnMuViewerListReady(object sender, EventArgs e)
        {
            // The list is ready on the device thread; the collection is bound, so it is rebuilt
            // on the page's thread.
            Dispatcher.BeginInvoke(new Action(() => viewModel.UpdateMuViewer(muViewerList)));
        }
    }
}
