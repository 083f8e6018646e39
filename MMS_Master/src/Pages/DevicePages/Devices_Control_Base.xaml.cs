/*
 * Tab host for device control pages: three tab items, known by their names, each own a child page
 * held in a PageContainer. On load the containers are created and the first tab is shown; each tab
 * switch cleans up and collapses the current page, then either resubscribes the target page if it
 * already exists or adds it to that tab's panel, and takes that page's PageModel as this page's
 * own. Cleanup and resubscription are passed on to the visible page. The page can also check the
 * device preferences XML file and have it recreated when its layout is off, and the most recently
 * constructed instance is reachable through a static property.
 */
using System;
using System.Collections.Generic;
#region
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using MMS_Master.CustomControls;
using MMS_Master.ViewModels.Device;
using LogNut;
using MMS_Master.Pages.UserSetups;
using System.Collections;
#endregion

namespace MMS_Master.Pages.DevicePages
{
    public partial class Devices_Control_Base : PageBase
    {
        /// <summary>
        /// Set at the end of the constructor, so it holds the last built instance and stays null
        /// until one is built.
        /// </summary>
        private static Devices_Control_Base instance;
        /// <summary>
        /// The visible child page; it is cleaned up on the next switch and resubscribed along with
        /// this page.
        /// </summary>
        private PageBase currentPage;
        
        /// <summary>
        /// Tab index to tab item name, used only to pick which panel a newly created page joins.
        /// </summary>
        private Dictionary<int, string> ChildPages = new Dictionary<int, string>();
        private string currentPageName = string.Empty;
        private string pageNameToShow = string.Empty;
        private int selectedIndex = 0;

        /// <summary>
        /// Tab item name to page container, filled by InitializeChildPages and looked up by name on
        /// each switch.
        /// </summary>
        private Dictionary<string, IPageContainer> childPages = new Dictionary<string, IPageContainer>();
        private bool isInitialized = false;
        private PageModelBase viewModel = null;
        public Devices_Control_Base()
        {
            // Sets the data context to a new view model.
            this.DataContext = new Devices_Control_BaseVM();
            currentPage = null;
            // Stays null until ShowPage takes over a child page's model.
            PageModel = null;

            // Map tab indices to tab item names
            ChildPages.Add(0, "Devices_Current_TabItem");
            ChildPages.Add(1, "Devices_User1_TabItem");
            ChildPages.Add(2, "Devices_User2_TabItem");

            InitializeComponent();

            instance = this;
        }

        public static Devices_Control_Base Instance
        {
            get { return instance; }
        }

        public Devices_Control_BaseVM ViewModel
        {
            get { return (Devices_Control_BaseVM)this.DataContext; }
        }

        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Containers must exist before SetStartPage looks up the first one; removing the
            // handler keeps a second Loaded from replacing the containers and losing pages already
            // created.
            InitializeChildPages();
            SetStartPage();
            this.Loaded -= OnLoaded;
        }
        
        /// <summary>
        /// Checks the devices control preferences file and recreates it when it is incomplete.
        /// </summary>
        /// <param name="suiteDirectory">Name of the suite element.</param>
        /// <param name="tabNum">Name of the tab element.</param>
        /// <param name="deviceCount">Expected number of devices under the tab.</param>
        public void CheckDevicesControlPref(string suiteDirectory, string tabNum, int deviceCount)
        {
            try
            {
                // Starts true and means the file looks complete; every problem found sets it
                // false, and false makes the file be recreated.
                bool failed = true;
                bool nodesExists = false;
                XElement hwPref = XElement.Load("Devices_Control_Pref.xml");
                IEnumerable<XElement> hwPrefElements = hwPref.Elements(suiteDirectory);
                foreach (XElement ele in hwPrefElements)
                {
                    nodesExists = true;
                    // Read suite control preferences under tab
                    XElement tabEle = ele.Element(tabNum);
                    if (tabEle != null)
                    {
                        int curTabDevices = 0;  // Count number of tab devices
                        IEnumerable<XElement> items = tabEle.Elements("Device");
                        foreach (XElement referenceNode in items)
                        {
                            // Only the first deviceCount entries need an Index attribute, but all
                            // are counted; with deviceCount 8, nine or seven Device elements both
                            // give a count other than 8 and cause recreation.
                            if (curTabDevices < deviceCount)
                            {
                                if (referenceNode.Attribute("Index") == null)
                                {
                                    failed = false;
                                    break;
                                }
                            }
                            curTabDevices++;
                        }
                        if (curTabDevices != deviceCount) failed = false;
                    }
                    else
                    {
                        failed = false;
                    }

                    // Read cpl control preferences under tab
                    XElement hwEle = ele.Element("Devices");
                    // The parameter is overwritten, so the Devices section must hold exactly 32
                    // Device elements whatever was passed in.
                    deviceCount = 32; // Set cpl device count to 32
                    if (hwEle != null)
                    {
                        int curTabDevices = 0;  // Count number of tab devices
                        IEnumerable<XElement> items = hwEle.Elements("Device");
                        foreach (XElement referenceNode in items)
                        {
                            if (curTabDevices < deviceCount)
                            {
                                if (referenceNode.Attribute("Index") == null)
                                {
                                    failed = false;
                                    break;
                                }
                            }
                            curTabDevices++;
                        }
                        if (curTabDevices != deviceCount) failed = false;
                    }
                    else
                    {
                        failed = false;
                    }
                }
                // No element named suiteDirectory at all also counts as incomplete.
                if (nodesExists == false)
                {
                    failed = false;
                }

                if (failed == false)
                {
                    Devices_EnablesVM.Instance.CreateDevicesControlPref();
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing or malformed file, logs the inner exception
                // when there is one and then recreates the file.
                LogManager.LogDebug("Failed to load Device Control Prefs file " + (ex.InnerException ?? ex).ToString());
                Devices_EnablesVM.Instance.CreateDevicesControlPref();
            }
        }

        private void SetStartPage()
        {
            // Set Default startup page
            currentPageName = "Devices_Current_TabItem";
            // If this raises OnTabSelectionChanged, the tab name already equals currentPageName,
            // so ShowPage(string) skips it and the direct call below creates the page in the first
            // panel.
            TabControl.SelectedIndex = 0;
            selectedIndex = 0;
            ShowPage(childPages[currentPageName]);
        }

        private void InitializeChildPages()
        {
            childPages["Devices_Current_TabItem"] = new PageContainer<Devices_Control>();
            childPages["Devices_User1_TabItem"] = new PageContainer<Devices_Control_Tab2>();
            childPages["Devices_User2_TabItem"] = new PageContainer<Devices_Control_Tab3>();
            isInitialized = true;
        }

        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var tbControl = sender as TabControl;
                // Drops selection changes raised before OnLoaded has created the containers.
                if (isInitialized)
                {
                    pageNameToShow = (tbControl.SelectedItem as TabItem).Name;

                    if (tbControl == null) return;
                    // Must be updated before ShowPage, which reads it to choose the panel for a
                    // new page.
                    selectedIndex = tbControl.SelectedIndex;
                    ShowPage(pageNameToShow);
                }
             }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        
        /// <summary>
        /// Will show Child Page if not already loaded in current tab
        /// </summary>
        /// <param name="pageName">Name of the tab item whose page is shown.</param>
        private void ShowPage(string pageName)
        {
            // Works from the pageNameToShow field set just before by OnTabSelectionChanged;
            // selecting the tab already shown does nothing.
            if (!string.IsNullOrEmpty(pageNameToShow))
            {
                if (pageNameToShow != currentPageName)
                {
                    // The old page is cleaned and collapsed before currentPageName moves to the
                    // new tab.
                    CleanUpTab();
                    currentPageName = pageNameToShow;
                    // Look up the target page
                    var newPageContainer = childPages[pageNameToShow];

                    ShowPage(newPageContainer);
                }
            }
        }

        private void ShowPage(IPageContainer pageContainer)
        {
            PageBase page;
            // If the page was shown before, treat as a resubscribe.
            // Otherwise, add the new page to its tab.
            if (pageContainer.GetPage(out page))
            {
                // Handle switching between pages
                page.Resubscribe();
            }
            else
            {
                // On a first visit to the second tab, selectedIndex 1 maps to
                // Devices_User1_TabItem, so the new page goes into contentControlTab2; if any
                // panel is missing the page is not added.
                if (contentControlTab1 != null && contentControlTab2 != null && contentControlTab3 != null)
                {
                    switch (ChildPages[selectedIndex])
                    {
                        case "Devices_Current_TabItem": contentControlTab1.Children.Add(page); break;
                        case "Devices_User1_TabItem": contentControlTab2.Children.Add(page); break;
                        case "Devices_User2_TabItem": contentControlTab3.Children.Add(page); break;
                    }
                }
            }

            page.Visibility = Visibility.Visible;
            
            this.currentPage = page;

            // Load the page's model.
            this.PageModel = page.PageModel;
        }

        private void CleanUpTab()
        {
            if (currentPage != null)
            {
                currentPage.CleanUpResources();
                // The page stays in its panel while collapsed, so a later visit can reuse it.
                currentPage.Visibility = Visibility.Collapsed;
            }
        }

        public override void CleanUpResources()
        {
            try
            {
                // The visible child is cleaned up before this page's own view model is disposed.
                CleanUpTab();
                if (ViewModel != null)
                {
                    ViewModel.Dispose();
                }
                
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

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
                // The theme flag is copied from the window model on each resubscribe, such as
                // after a skin change.
                ViewModel.IsDarkTheme = MMS_Window_Model.GetInstance().IsDarkTheme;
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
