/*
 * Hosts two child pages in tabs and switches between them when the selected tab changes. A tab
 * change records the chosen tab name and queues a UI update message. ShowCurrentPage then looks
 * that name up in childPages, cleans up the page being left and shows the new one in the content
 * panel. Each child page comes from a PageContainer, and PageModel follows the shown child only
 * when its container propagates the model. Cleanup and resubscription are passed down to whichever
 * child is current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using LogNut;

using MMS_Master.Pages.UserSetups;
using UIShared.UIUpdate;
using SwitcherMenuShared.Threading;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    /// Interaction logic for Devices_PBusGPIEnablesTab.xaml
    /// </summary>
    public partial class Devices_PBusGPIEnablesTab : PageBase, IParentPage
    {
        /// <summary>
        /// Builds the message that is queued on UIUpdater when the tab selection changes; it is
        /// created with this page.
        /// </summary>
        private UIUpdateMessageFactory uiUpdateMessageFactory;
        /// <summary>
        /// Starts as the shared tab view model and is replaced through the PageModel setter each
        /// time a child page is shown, so ViewModel and PageModel both return this field.
        /// </summary>
        private PageModelBase _viewModel;
        /// <summary>
        /// Name of the tab whose child page is on screen; it is compared with pageNameToShow so
        /// reselecting the same tab does nothing.
        /// </summary>
        private string currentPageName = string.Empty;
        private string pageNameToShow = string.Empty;
        private PageBase currentPage = null;
        /// <summary>
        /// Keyed by TabItem name; a name missing here makes ShowPage throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, IPageContainer> childPages = new Dictionary<string, IPageContainer>();
        /// <summary>
        /// Keyed by parameter group or menu ID; a lookup that misses leaves the tab selection
        /// unchanged.
        /// </summary>
        private Dictionary<string, TabItem> menuTabItems = new Dictionary<string, TabItem>();

        public PageModelBase ViewModel
        {
            get { return _viewModel; }
        }

        public Devices_PBusGPIEnablesTab()
        {
            try
            {
                // Constructing the view model stores it as the static instance, so the Instance
                // read on the next line returns this same object rather than creating another.
                this.DataContext = new Devices_PBusGPIEnablesTab_ViewModel();
                _viewModel = Devices_PBusGPIEnablesTab_ViewModel.Instance;
                uiUpdateMessageFactory = new UIUpdateMessageFactory(this);

                currentPage = null;
                this.InitializeComponent();
                this.InitializeInput();
                InitializeChildPages();
                SubscribeToSystemModel();
            }
            catch (Exception ex)
            {
                // Rethrown after logging, so a failed construction reaches the caller.
                LogManager.LogException(ex);
                throw;
            }
        }

        void InitializeChildPages()
        {

            // The first tab's container propagates its page model to this page; the PBUS tab's
            // does not, so while that tab is shown PageModel is null.
            childPages["Devices_PBusGPIEnables_TabItem"] = new PageContainer<Devices_PBusGPIEnables>() { IsPageModelPropagated = true };
            childPages["Devices_PBUS_Enables_TabItem"] = new PageContainer<Devices_PBUS_Enables>() { IsPageModelPropagated = false };
        }

        void OnTabSelectionChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                TabControl tc = sender as TabControl;
                // Throws if SelectedItem is not a TabItem; the exception is logged and rethrown.
                pageNameToShow = (tc.SelectedItem as TabItem).Name;
                // The child page is not switched here; ShowCurrentPage uses the recorded
                // pageNameToShow to do that.
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.ShowUserSetupPageMessage);                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        public void ShowCurrentPage()
        {
            ShowPage(pageNameToShow);
        }

        private void ShowPage(string pageName)
        {
            // For example, moving from the first tab to the PBUS tab: the names differ, so the
            // first page is collapsed and cleaned up, the PBUS container supplies its page, and
            // currentPageName becomes "Devices_PBUS_Enables_TabItem".
            if (!string.IsNullOrEmpty(pageNameToShow))
            {
                if (pageNameToShow != currentPageName)
                {
                    // Must run before currentPage is replaced, since it acts on the page being
                    // left; it also unsubscribes this page from the system model.
                    CleanUpResources();
                    IPageContainer pageContainer = childPages[pageNameToShow];
                    ShowPage(pageContainer);
                    currentPageName = pageNameToShow;
                }
            }
        }

        private void ShowPage(IPageContainer pageContainer)
        {
            PageBase newChildPage;
            // GetPage returns true for a kept page, which is resubscribed here. A kept page is
            // added to content once and is afterwards just made visible.
            bool isNewPageCreated = pageContainer.GetPage(out newChildPage);
            if (isNewPageCreated)
            {
                newChildPage.Resubscribe();
            }
            // Keeps a reused page from being added to the panel twice.
            if (!content.Children.Contains(newChildPage))
            {
                content.Children.Add(newChildPage);
            }
            newChildPage.Visibility = System.Windows.Visibility.Visible;
            currentPage = newChildPage;
            PageModel = pageContainer.IsPageModelPropagated ? newChildPage.PageModel : null;
        }

        /// <summary>
        /// This method is used to unsubscribe all events related to this page
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // The child is collapsed rather than removed, so ShowPage can later make the same
                // instance visible again.
                if (currentPage != null)
                {
                    currentPage.CleanUpResources();
                    currentPage.Visibility = System.Windows.Visibility.Collapsed;
                }
                UnsubscribeToSystemModel();
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }
        /// <summary>
        /// This method is used to re-subscribe all events related to this page
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                if (currentPage != null)
                {
                    currentPage.Resubscribe();
                    currentPage.Visibility = System.Windows.Visibility.Visible;
                    base.Resubscribe();
                }

                // The theme flag is copied on every resubscribe, even when no child page is
                // current.
                if (Devices_PBusGPIEnablesTab_ViewModel.Instance != null)
                {
                    Devices_PBusGPIEnablesTab_ViewModel.Instance.IsDarkTheme = MMS_Window_Model.GetInstance().IsDarkTheme;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Called by panel menu system to select/highlight parameters
        /// </summary>
        public override void SelectSubDelegation(Devices.SubDelegation subdelegation)
        {
            try
            {
                TabItem ti;
                // The child's SelectSubDelegation is called only when both the tab and its
                // container are found; GetPage's return value is not used here.
                if (menuTabItems.TryGetValue(subdelegation.ParameterGroup1, out ti))
                {
                    ti.IsSelected = true;
                    ti.IsSelected = true;
                    IPageContainer pageContainer;
                    if (childPages.TryGetValue(ti.Name, out pageContainer))
                    {
                        PageBase childPage;
                        pageContainer.GetPage(out childPage);
                        childPage.SelectSubDelegation(subdelegation);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Called by panel menu system to drop tab menu
        /// </summary>
        public override void SelectDropTabMenu(string menuID)
        {
            try
            {
                TabItem ti;
                if (menuTabItems.TryGetValue(menuID, out ti))
                {
                    // A tab that is already selected is left untouched.
                    if (ti.IsSelected == false)
                    {
                        ti.IsSelected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The setter is protected; ShowPage sets it each time a child page is shown.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                _viewModel = value;
            }
        }
    }
}
