using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using UIShared.UIUpdate;
using LogNut;


namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// User Setups Panel Preferences Page
    /// </summary>
    public partial class UserSetups_PanelPrefs : PageBase, IParentPage
    {        
        /// <summary>
        /// Initialize variables and call InitializeComponents
        /// </summary>
        public UserSetups_PanelPrefs()
        {
            try
            {
                // The factory must exist before any tab selection, because OnTabSelectionChanged
                // posts its message.
                uiUpdateMessageFactory = new UIUpdateMessageFactory(this);
                currentPage = null;
                viewModel = new UserSetups_PanelPrefs_ViewModel();                

                InitializeComponent();

                InitializeInput();
                // Keys must match the TabItem x:Name values in the XAML; a missing key makes
                // ShowPage throw KeyNotFoundException.
                InitializeChildPages();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        #region Helpers



        /// <summary>
        /// Initialize the child pages in the user setups tabs
        /// Note: We only initialize this type of MVVM child pages
        /// (i.e. The ones that can load on demand)
        /// so we don't need to have a SlidingUserSetupsMgr
        /// </summary>
        private void InitializeChildPages()
        {
            // When IsPageModelPropagated is true, showing the tab makes the child's model this
            // page's PageModel; when false, PageModel is set to null.
            childPages["ButtonMapping_TabItem"] = new PageContainer<UserSetups_PPButtonMapping>() { IsPageModelPropagated = true };
            childPages["PanelColorScheme_TabItem"] = new PageContainer<UserSetups_PPPanelColorScheme>() { IsPageModelPropagated = true };
            childPages["SourceColors_TabItem"] = new PageContainer<UserSetups_PPSourceColors>() { IsPageModelPropagated = true };
            childPages["MacroEmemStartNumber_TabItem"] = new PageContainer<UserSetups_PPMacroEmemStartNumber>() { IsPageModelPropagated = true };
            childPages["DPOPPrefs_TabItem"] = new PageContainer<UserSetups_PPDPOPPrefs>() { IsPageModelPropagated = false };
            childPages["ShiftPrefs_TabItem"] = new PageContainer<UserSetups_PPShiftPrefs>() {IsPageModelPropagated = false};
            childPages["PanelUserInteractions_TabItem"] = new PageContainer<UserSetups_PPPanelUserInteractions>() { IsPageModelPropagated = true };
            childPages["AuxDelegateMapping_TabItem"] = new PageContainer<UserSetups_PPAuxDelegateMapping>() { IsPageModelPropagated = false };
        }

        /// <summary>
        /// The tab is changed
        /// Note: Posting UIUpdateMessage so that model will know to get
        /// the state of the screen when completed and refresh the UI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTabSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Show User Setup Page
            try
            {
                TabControl tabControl = sender as TabControl;
                // SelectedItem must be a TabItem. A null selection throws here, and the exception
                // is logged and rethrown.
                pageNameToShow = (tabControl.SelectedItem as TabItem).Name;

                // The tab is not shown here but later, when UIUpdater runs the message on its
                // captured dispatcher.
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.ShowUserSetupPageMessage);                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }


        #region IParentPage Members

        /// <summary>
        /// Show the current user setup tab page        
        /// </summary>
        public void ShowCurrentPage()
        {
            ShowPage(pageNameToShow);      
        }

        /// <summary>
        /// Show the page pointed to by the pageName
        /// </summary>
        /// <param name="pageName">The name of the page to show</param>
        private void ShowPage(string pageName)
        {
            // Nothing happens until a tab has been chosen, because the name starts empty.
            if (!String.IsNullOrEmpty(pageNameToShow))
            {
                // Only show a page if it's different from the already
                // loaded page
                if (pageNameToShow != currentPageName)
                {
                    // Need to show a new page                    
                    CleanUpResources();

                    IPageContainer pageContainer = childPages[pageNameToShow];
                    ShowPage(pageContainer);
                    // The name is recorded only after the page is shown. Reselecting the same tab
                    // is then a no-op, and a failed show is retried on the next attempt.
                    currentPageName = pageNameToShow;
                }
            }
        }

        /// <summary>
        /// Show the page from the PageContainer
        /// </summary>
        /// <param name="pageContainer">The container for the page</param>
        private void ShowPage(IPageContainer pageContainer)
        {
            PageBase pageToShow;
            // True means the container already holds a created page that only needs resubscribing.
            // Otherwise the new page is added to the grid once, and hidden pages stay there for
            // reuse.
            if (pageContainer.GetPage(out pageToShow))
            {
                // The page is already created, so resubscribe
                pageToShow.Resubscribe();
            }
            else
            {
                // The page is loaded                
                content.Children.Add(pageToShow);
            }

            // Show the page
            pageToShow.Visibility = System.Windows.Visibility.Visible;
            // Tracked so the next tab change, CleanUpResources or Resubscribe acts on this page.
            currentPage = pageToShow;

            // Does the user setup page want the page model set.
            // (The page doesn't hold a PageModel so don't
            // pass it down; however, the view does)
            PageModel = (pageContainer.IsPageModelPropagated) ? pageToShow.PageModel : null;
        }

        #endregion



        #endregion


        #region Public Overrides

        /// <summary>
        /// Clean up the resources of this page
        /// Unsubscribe to events, etc.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                if (currentPage != null)
                {
                    // The child is cleaned up and then hidden rather than removed, so a later
                    // ShowPage can reuse it.
                    currentPage.CleanUpResources();

                    // Hide the page (performance - need to not show page if we're
                    // changing tabs)
                    currentPage.Visibility = System.Windows.Visibility.Hidden;
                }
                
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Resubscribe to the events we unsubscribed (If any)
        /// This is typically necessary when switching from one
        /// screen to another within the menu (like the panner page)
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // Mirrors CleanUpResources: the current child is resubscribed and made visible
                // again before the base.
                if (currentPage != null)
                {
                    currentPage.Resubscribe();

                    currentPage.Visibility = System.Windows.Visibility.Visible;
                }
                                
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                // Unlike CleanUpResources, exceptions here are logged and not rethrown.
                LogManager.LogException(ex);                
            }
        }


        public override PageModelBase PageModel
        {
            get { return viewModel; }
            // The setter replaces viewModel itself, so ViewModel also returns the child's model,
            // or null, after a tab change.
            protected set { viewModel = value; }
        }

        public PageModelBase ViewModel
        {
            get { return viewModel; }            
        }
         
        #endregion


        #region Member Variables

        // String indicating the current page name and the page that needs to
        // show
        private string currentPageName = String.Empty;
        /// <summary>
        /// Both names start empty, so the first real tab selection always differs from
        /// currentPageName.
        /// </summary>
        private string pageNameToShow = String.Empty;

        /// <summary>
        /// The current page showing
        /// </summary>
        private PageBase currentPage;

        /// <summary>
        /// The UI update message factory
        /// </summary>
        private  UIUpdateMessageFactory uiUpdateMessageFactory;

        /// <summary>
        /// Model containing data and perfoming operations on
        /// UserSetups.PanelPref Page
        /// </summary>           
        private PageModelBase viewModel;

        /// <summary>
        /// Child Pages of the Panel Prefs part of the
        /// UserSetups.PanelPrefs page
        /// </summary>
        private Dictionary<string, IPageContainer> childPages = new Dictionary<string, IPageContainer>();
        #endregion        
    }
}
