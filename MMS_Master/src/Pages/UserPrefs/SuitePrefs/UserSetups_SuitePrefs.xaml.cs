/*
 * Hosts nine suite-preference child pages in a tab control and swaps them in as tabs are selected.
 * The child page containers are built once on load and keyed by tab name. A separate index-to-name
 * table decides which content panel gets the page for the selected tab index. Each switch cleans
 * up and collapses the outgoing page, gets the incoming page from its container, attaches it to
 * its panel once, makes it visible, and adopts its page model when the container propagates it.
 * Menu and sub-delegation requests map a menu identifier to a tab, select that tab, and may
 * forward the request to the child page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Markup;
using System.Windows;
using System.Windows.Controls;

using LogNut;

using Devices;

using MMS_Master.Pages.UserSetups;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    public partial class UserSetups_SuitePrefs : PageBase
    {
        /// <summary>
        /// Backing field for both PageModel and ViewModel. It starts as the empty suite view model,
        /// and every page switch overwrites it with the child's model or null.
        /// </summary>
        private PageModelBase viewModel;

        /// <summary>
        /// Name of the tab whose page is shown. ShowPage(string) compares against it, so
        /// reselecting the same tab does no work. It stays empty after OnLoaded shows the first
        /// page.
        /// </summary>
        private string currentPageName = string.Empty;
        /// <summary>
        /// Name of the newly selected tab, set in OnTabSelectionChanged and read by
        /// ShowPage(string).
        /// </summary>
        private string pageNameToShow = string.Empty;

        /// <summary>
        /// Child page currently displayed. CleanUpResources and Resubscribe act on it and skip it
        /// while it is null.
        /// </summary>
        private PageBase currentPage = null;

        /// <summary>
        /// Page containers keyed by tab name, filled in InitializeChildPages and empty until the
        /// page has loaded.
        /// </summary>
        private Dictionary<string, IPageContainer> childPages = new Dictionary<string, IPageContainer>();
        /// <summary>
        /// Maps a tab index to a tab name so the selected index can pick a content panel. The order
        /// must match the order of tabs in the tab control; for example, index 4 resolves to
        /// SafeTitle_TabItem.
        /// </summary>
        private Dictionary<int, string> ChildPages = new Dictionary<int, string>();
        /// <summary>
        /// Maps menu identifiers to tabs for SelectSubDelegation and SelectDropTabMenu. It holds
        /// four entries, or two when the frame is Mocha.
        /// </summary>
        private Dictionary<string, TabItem> menuTabItems = new Dictionary<string, TabItem>();

        /// <summary>
        /// Set at the end of InitializeChildPages. Selection events raised before then are ignored,
        /// because childPages is not yet filled.
        /// </summary>
        private bool isInitialized = false;
        /// <summary>
        /// Index of the selected tab. ShowPage(IPageContainer) uses this index, not the container,
        /// to choose the panel. Its initial value of 0 puts the page shown on load into the
        /// ResourceAllocation panel.
        /// </summary>
        private int selectedIndex = 0;

        public UserSetups_SuitePrefs()
        {
            try
            {
                viewModel = new UserSetups_SuitePrefs_ViewModel();
                currentPage = null;

                InitializeInput();
                
                //ключ - индекс таба, значение - имя таба
                ChildPages.Add(0, "ResourceAllocation_TabItem");
                ChildPages.Add(1, "EmemPrefs_TabItem");
                ChildPages.Add(2, "SourcePatch_TabItem");
                ChildPages.Add(3, "SourceCorrection_TabItem");
                ChildPages.Add(4, "SafeTitle_TabItem");
                ChildPages.Add(5, "MVPref_TabItem");
                ChildPages.Add(6, "GPIInputs_TabItem");
                ChildPages.Add(7, "ImageStore_TabItem");
                ChildPages.Add(8, "TransitionChaining_TabItem");

                SubscribeToSystemModel();
                
                // Creates the tab items and content panels that InitializeChildPages and ShowPage
                // refer to by field name.
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // Any failure during construction is logged and rethrown, so the page is not
                // created.
                LogManager.LogException(ex);
                throw;
            }
        }

        #region Override methods

        protected override void OnLoaded(Object sender, RoutedEventArgs e)
        {
            // The first page is shown directly through its container, bypassing the name
            // comparison, so currentPageName stays empty afterwards.
            InitializeChildPages();
            ShowPage(childPages["ResourceAllocation_TabItem"]);

            // Detaching the handler makes this setup run once even if the page is loaded again; a
            // second run would replace every container with a new one.
            this.Loaded -= OnLoaded;
        }

        private void InitializeChildPages()
        {
            // IsPageModelPropagated decides whether ShowPage adopts the child's page model as this
            // page's PageModel. The EmemPrefs and TransitionChaining containers set it to false,
            // so showing either of them sets PageModel to null.
            childPages["ResourceAllocation_TabItem"] = new PageContainer<UserSetups_SPResourceAllocation>() { IsPageModelPropagated = true };
            childPages["EmemPrefs_TabItem"] = new PageContainer<UserSetups_SPEmemPrefs>() { IsPageModelPropagated = false };
            childPages["SourcePatch_TabItem"] = new PageContainer<UserSetups_SPSourcePatch>() { IsPageModelPropagated = true };
            childPages["SourceCorrection_TabItem"] = new PageContainer<UserSetups_SPSourceCorrection>() { IsPageModelPropagated = true };
            childPages["ImageStore_TabItem"] = new PageContainer<UserSetups_SPImageStore>() { IsPageModelPropagated = true };
            childPages["SafeTitle_TabItem"] = new PageContainer<UserSetups_SPSafeTitle>() { IsPageModelPropagated = true };
            childPages["MVPref_TabItem"] = new PageContainer<UserSetups_SPMVPrefs>() { IsPageModelPropagated = true };
            childPages["GPIInputs_TabItem"] = new PageContainer<UserSetups_SPGPIInputs>() { IsPageModelPropagated = true };
            childPages["TransitionChaining_TabItem"] = new PageContainer<UserSetups_SPKeyChaining>() { IsPageModelPropagated = false };
            // Source correction and safe title can be reached from menus only when the frame is
            // not Mocha. Their tabs and containers exist either way.
            if (!Devices.Frame.Instance.IsMocha)
            {
                menuTabItems["SWR:User_Setups:Suite_Prefs:SourceCorrection"] = SourceCorrection_TabItem;
                menuTabItems["SWR:User_Setups:Suite_Prefs:SafeTitle"] = SafeTitle_TabItem;
            }

            menuTabItems["SWR:User_Setups:Suite_Prefs:SourcePatch"] = SourcePatch_TabItem;
            menuTabItems["SWR:User_Setups:Suite_Prefs:EmemPrefs"] = EmemPrefs_TabItem;

            isInitialized = true;
        }

        //Выбор нового таба
        private void OnTabSelectionChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                TabControl tabControl = sender as TabControl;
                // Selections made before InitializeChildPages completes are dropped. The selected
                // tab's Name must equal a key of childPages.
                if (isInitialized)
                {
                   //Присваиваем имя выбранного таба.
                    pageNameToShow = (tabControl.SelectedItem as TabItem).Name;
                    if (tabControl == null) return;

                    //Присваиваем индекс выбранного таба.
                    selectedIndex = tabControl.SelectedIndex;
                    ShowPage(pageNameToShow);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        // определяем и подключаем выбранную страницу
        private void ShowPage(string pageName)
        {
            // выбранная страница отлична от текущей
            if (!String.IsNullOrEmpty(pageNameToShow) && pageNameToShow != currentPageName)
            {
                // очищаем подписки текущей страницы
                CleanUpResources();

                // Looks up the pageNameToShow field set by OnTabSelectionChanged. A name missing
                // from childPages throws KeyNotFoundException, which the caller logs and rethrows.
                IPageContainer pageContainer = childPages[pageNameToShow];
                ShowPage(pageContainer);
                // Recorded only after the new page is shown, so if showing fails the old name
                // remains and selecting this tab again retries.
                currentPageName = pageNameToShow;
            }
        }

        /// <summary>
        /// Attaches a container's page to the panel for the selected tab index, shows it, and makes
        /// it the current page.
        /// </summary>
        private void ShowPage(IPageContainer pageContainer)
        {
            PageBase page;
            // проверяем нужно ли создавать новый экземпляр дочерней страницы
            if (pageContainer.GetPage(out page))
            {
                // When GetPage returns true, the page is resubscribed before it is shown;
                // otherwise it is used as returned.
                page.Resubscribe();
            }
            // добавляем новую страницу
            if (contentResourceAllocation != null && contentEmemPrefs != null &&
                contentSourcePatch != null && contentSourceCorrection != null &&
                contentSafeTitle != null && contentMVPref != null && 
                contentGPIInputs != null && contentImageStore != null && 
                contentTransitionChaining != null)
            {
                // For example, selectedIndex 7 gives ImageStore_TabItem, so the page goes into
                // contentImageStore. The Contains check stops a page reused across switches from
                // being added twice. If any panel is null, nothing is attached, but the page is
                // still made visible.
                switch (ChildPages[selectedIndex])
                {
                    case "ResourceAllocation_TabItem":
                        if (!contentResourceAllocation.Children.Contains(page))
                        {
                            contentResourceAllocation.Children.Add(page);
                        }
                        break;
                    case "EmemPrefs_TabItem":
                        if (!contentEmemPrefs.Children.Contains(page))
                        {
                            contentEmemPrefs.Children.Add(page);
                        }
                        break;
                    case "SourcePatch_TabItem":
                        if (!contentSourcePatch.Children.Contains(page))
                        {
                            contentSourcePatch.Children.Add(page);
                        }
                        break;
                    case "SourceCorrection_TabItem":
                        if (!contentSourceCorrection.Children.Contains(page))
                        {
                            contentSourceCorrection.Children.Add(page);
                        }
                        break;
                    case "SafeTitle_TabItem":
                        if (!contentSafeTitle.Children.Contains(page))
                        {
                            contentSafeTitle.Children.Add(page);
                        }
                        break;
                    case "MVPref_TabItem":
                        if (!contentMVPref.Children.Contains(page))
                        {
                            contentMVPref.Children.Add(page);
                        }
                        break;
                    case "GPIInputs_TabItem":
                        if (!contentGPIInputs.Children.Contains(page))
                        {
                            contentGPIInputs.Children.Add(page);
                        }
                        break;
                    case "ImageStore_TabItem":
                        if (!contentImageStore.Children.Contains(page))
                        {
                            contentImageStore.Children.Add(page);
                        }
                        break;
                    case "TransitionChaining_TabItem":
                        if (!contentTransitionChaining.Children.Contains(page))
                        {
                            contentTransitionChaining.Children.Add(page);
                        }
                        break;
                }
            }
            // Needed because CleanUpResources collapses a page when the view switches away from
            // it.
            page.Visibility = Visibility.Visible;

            currentPage = page;

            // Setting PageModel replaces viewModel, so PageModel and ViewModel now report the
            // child's model, or null for containers that do not propagate it.
            PageModel = pageContainer.IsPageModelPropagated ? page.PageModel : null;
        }

        /// <summary>
        /// Cleans up and collapses the shown child before the base cleanup. Errors are logged and
        /// rethrown.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // очищаем подписки текущей страницы
                if (currentPage != null)
                {
                    currentPage.CleanUpResources();
                    currentPage.Visibility = Visibility.Collapsed;
                }
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        public override void Resubscribe()
        {
            try
            {
                // With no current child, neither the child nor the base is resubscribed. Unlike
                // CleanUpResources, this method logs exceptions and swallows them.
                if (currentPage != null)
                {
                    currentPage.Resubscribe();
                    currentPage.Visibility = Visibility.Visible;
                    base.Resubscribe();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public override void SelectSubDelegation(SubDelegation subdelegation)
        {
            try
            {
                TabItem tabItem;
                // ParameterGroup1 is matched against the menuTabItems keys, and unmatched
                // identifiers are ignored.
                if (menuTabItems.TryGetValue(subdelegation.ParameterGroup1, out tabItem))
                {
                    // двойное присвоение связано с обновлением флага IsSelected. 
                    // Почему-то одного присвоения недостаточно.
                    tabItem.IsSelected = true;
                    tabItem.IsSelected = true;
                    IPageContainer pageContainer;
                    // The tab's Name is the childPages key. GetPage's return value is ignored, and
                    // the request goes to whichever page it hands back. Exceptions are only
                    // logged.
                    if (childPages.TryGetValue(tabItem.Name, out pageContainer))
                    {
                        PageBase page;
                        pageContainer.GetPage(out page);
                        page.SelectSubDelegation(subdelegation);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public override void SelectDropTabMenu(String menuID)
        {
            try
            {
                TabItem tabItem;
                if (menuTabItems.TryGetValue(menuID, out tabItem))
                {
                    // An already-selected tab is left alone. Unknown identifiers fall into the
                    // empty branch, and nothing happens.
                    if (!tabItem.IsSelected)
                    {
                        tabItem.IsSelected = true;
                    }
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Reads and writes the shared viewModel field. Within this class, ShowPage is the setter's
        /// caller.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return viewModel;
            }
            protected set
            {
                viewModel = value;
            }
        }

        /// <summary>
        /// Read-only view of the same field as PageModel, so it also changes whenever a child page
        /// is shown.
        /// </summary>
        public PageModelBase ViewModel
        {
            get
            {
                return viewModel;
            }
        }

        #endregion

    }
    

    /// <summary>
    /// Page model with no members beyond those of PageModelBase. It is the initial PageModel until
    /// the first page switch replaces it.
    /// </summary>
    public class UserSetups_SuitePrefs_ViewModel : PageModelBase
    {
        
        public UserSetups_SuitePrefs_ViewModel()
        {
           
        }



    }
}
