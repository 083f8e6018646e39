/*
 * Hosts eight child configuration pages as tabs and shows one at a time, each in its own content
 * panel. The constructor fills an index-to-name map and a name-to-container map, then picks the
 * start tab from the view model's flags. A tab change records the tab's name and index, cleans up
 * the page shown before, and shows the new one through its container. A page the container already
 * holds is resubscribed, and any other page is added to the matching panel. CleanUpResources and
 * Resubscribe pass teardown and re-setup on to the shown child and the view model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MMS_Master;
using MMS_Master.Pages.UserSetups;




namespace MMS_Master.Pages.EngSetup.ModIO
{
    public partial class Eng_VideoIO : PageBase
    {
        private PageBase currentPage;
        private PageModelBase viewModel;
        /// <summary>
        /// Maps a tab's index to its TabItem name; ShowPage uses selectedIndex with it to pick the
        /// content panel, so this order must follow the tab order in the TabControl.
        /// </summary>
        private Dictionary<int, string> ChildPages = new Dictionary<int, string>();
        private string currentPageName = String.Empty;
        private string pageNameToShow = String.Empty;
        private int selectedIndex = 0;
        /// <summary>
        /// Maps each TabItem name to the container holding that tab's child page; its keys must
        /// equal the names in ChildPages.
        /// </summary>
        private Dictionary<string, IPageContainer> childPages = new Dictionary<string, IPageContainer>();
        /// <summary>
        /// Set once childPages is filled; the tab handler does nothing until then, so selection
        /// changes raised earlier never look up an empty dictionary.
        /// </summary>
        private bool isInitialized = false;

        #region Constructor

        public Eng_VideoIO()
        {
            InitializeComponent();

            // The view model must exist before SetStartPage, which reads its flags through the
            // ViewModel property.
            this.DataContext = new Eng_VideoIOVM();
            this.currentPage = null;

            PageModel = null;

            //This is the child pages in this page
            ChildPages.Add(0, "MatchDef_TabItem");
            ChildPages.Add(1, "MatchDef2_TabItem");
            ChildPages.Add(2, "IOConfig_TabItem");
            ChildPages.Add(3, "MediaPort_TabItem");
            ChildPages.Add(4, "ModIP_TabItem");
            ChildPages.Add(5, "VideoIP_TabItem");
            ChildPages.Add(6, "ModIP8x4_TabItem");
            ChildPages.Add(7, "IOFlowConfig_TabItem");

            // The containers must exist before SetStartPage looks one up by name.
            InitializeChildPages();
            SetStartPage();
        }
        #endregion

        #region Events

        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Detaching the handler here means this body runs only on the first Loaded event.
            Loaded -= new RoutedEventHandler(OnLoaded);
           
        }

        #endregion

        #region Methods

        public Eng_VideoIOVM ViewModel
        {
            get { return (Eng_VideoIOVM)DataContext; }
        }

        /// <summary>
        /// Sets both TabControl.SelectedIndex and selectedIndex before ShowPage, so a newly created
        /// page lands in the right panel. For example, when none of IsEnchilada, IsSchooner or
        /// IsMocha is true, the start is index 2, IOConfig_TabItem, and its page goes into
        /// contentIOConfig.
        /// </summary>
        private void SetStartPage()
        {
            if (ViewModel.IsEnchilada || ViewModel.IsSchooner)
            {
                currentPageName = "MatchDef_TabItem";
                TabControl.SelectedIndex = 0;
                selectedIndex = 0;
            }
            else if (ViewModel.IsMocha)
            {
                currentPageName = "IOFlowConfig_TabItem";
                TabControl.SelectedIndex = 7;
                selectedIndex = 7;
            }
            else
            {
                currentPageName = "IOConfig_TabItem";
                TabControl.SelectedIndex = 2;
                selectedIndex = 2;
            }

            // Calls the container overload directly, so currentPageName is already set and no
            // earlier page is cleaned up.
            ShowPage(childPages[currentPageName]);
        }

        private void InitializeChildPages()
        {
            childPages["MatchDef_TabItem"] = new PageContainer<ModIOConfig>();
            childPages["MatchDef2_TabItem"] = new PageContainer<ModIOConfig_2>();
            childPages["IOConfig_TabItem"] = new PageContainer<IOConfig>();
            childPages["MediaPort_TabItem"] = new PageContainer<MediaPortConfig>();
            childPages["ModIP_TabItem"] = new PageContainer<ModIPControl>();
            childPages["VideoIP_TabItem"] = new PageContainer<VideoIPControl>();
            childPages["ModIP8x4_TabItem"] = new PageContainer<ModIP8x4Control>();
            childPages["IOFlowConfig_TabItem"] = new PageContainer<MochaIOConfig>();
            isInitialized = true;
        }

        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                TabControl tc = sender as TabControl;

                if (isInitialized)
                {
                    // The TabItem's Name is the key into childPages and must match one of them.
                    pageNameToShow = (tc.SelectedItem as TabItem).Name;

                    if (tc == null)
                        return;

                    selectedIndex = tc.SelectedIndex;
                    ShowPage(pageNameToShow);
                }

            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Works from the pageNameToShow field set by the tab handler, not from the argument. It
        /// does nothing when that name is empty or already shown, so reselecting the current tab
        /// leaves its page as is; otherwise the old page is cleaned up before currentPageName moves
        /// on.
        /// </summary>
        private void ShowPage(string pageName)
        {
            if (!String.IsNullOrEmpty(pageNameToShow) && pageNameToShow != currentPageName)
            {
                CleanUpTab();
                currentPageName = pageNameToShow;
                IPageContainer pageContainer = childPages[pageNameToShow];
                ShowPage(pageContainer);
            }
        }

        private void ShowPage(IPageContainer pageContainer)
        {
            PageBase page;

            // When the container reports true, the existing page is resubscribed. Otherwise the
            // returned page is added to the panel named by ChildPages[selectedIndex], and only if
            // every panel field is non-null.
            if (pageContainer.GetPage(out page))
            {
                page.Resubscribe();
            }
            else
            {
                if (contentMatchSetDefTab1 != null && contentMatchSetDefTab2 != null && contentIOConfig != null && contentMediaPort != null && contentModIP != null && contentVideoIP != null && contentModIP8x4 != null && contentIOFlowConfig != null)
                {
                    switch (ChildPages[selectedIndex])
                    {
                        case "MatchDef_TabItem":
                            contentMatchSetDefTab1.Children.Add(page);
                            break;
                        case "MatchDef2_TabItem":
                            contentMatchSetDefTab2.Children.Add(page);
                            break;
                        case "IOConfig_TabItem":
                            contentIOConfig.Children.Add(page);
                            break;
                        case "MediaPort_TabItem":
                            contentMediaPort.Children.Add(page);
                            break;
                        case "ModIP_TabItem":
                            contentModIP.Children.Add(page);
                            break;
                        case "VideoIP_TabItem":
                            contentVideoIP.Children.Add(page);
                            break;
                        case "ModIP8x4_TabItem":
                            contentModIP8x4.Children.Add(page);
                            break;
                        case "IOFlowConfig_TabItem":
                            contentIOFlowConfig.Children.Add(page);
                            break;
                    }
                }
            }

            // Whichever branch ran, the page is made visible, becomes the current page and
            // supplies this host's PageModel.
            page.Visibility = Visibility.Visible;
            currentPage = page;
            PageModel = page.PageModel;
        }


        /// <summary>
        /// Frees the shown child's resources and collapses it without removing it from its panel,
        /// so showing the same tab later can make it visible again.
        /// </summary>
        private void CleanUpTab()
        {
            if (currentPage != null)
            {
                currentPage.CleanUpResources();
                currentPage.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Tears down the shown child first, then disposes the view model, then the base; an
        /// exception is logged rather than thrown.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                CleanUpTab();
                if (ViewModel != null)
                {
                    ViewModel.Dispose();
                }
                base.CleanUpResources();

            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Undoes CleanUpResources: the view model and the shown child are resubscribed, the child
        /// is made visible, and the window's theme flag is copied into the view model before the
        /// base runs.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                if (ViewModel != null)
                {
                    ViewModel.Subscribe();
                }

                if (currentPage != null)
                {
                    currentPage.Resubscribe();
                    currentPage.Visibility = Visibility.Visible;
                }

                if (ViewModel != null)
                {
                    ViewModel.IsDarkTheme = MMS_Window_Model.GetInstance().IsDarkTheme;
                }

                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion
    }
}
