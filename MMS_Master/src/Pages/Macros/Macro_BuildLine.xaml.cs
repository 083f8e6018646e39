/*
 * Code-behind for a macro build-line page that forwards cancel, save and paging clicks, plus two
 * routed commands, to the shared BuildLineModel singleton. Each command handler casts its
 * parameter to a GuiListItem and hands it to the model's selection methods. Both the page and the
 * model are reached through static instances, so every handler acts on the same shared state.
 * Exceptions in the constructor and most handlers are logged and swallowed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using MMS_Master.CustomControls;
using LogNut;

namespace MMS_Master.Pages.Macros
{
    public partial class Macro_BuildLine : PageBase
    {
        /// <summary>
        /// Executed through ExecuteListItemsSelect, which expects a GuiListItem as the command
        /// parameter.
        /// </summary>
        public static RoutedCommand ListItemsSelect = new RoutedCommand("ListItemsSelect", typeof(Macro_BuildLine));

        public static RoutedCommand NavigationItemsSelect = new RoutedCommand("NavigationItemsSelect", typeof(Macro_BuildLine));

        /// <summary>
        /// Set by every constructor call, not only by the Instance getter, so the latest page built
        /// becomes the shared one.
        /// </summary>
        private static Macro_BuildLine _instance;

        private static readonly object syncLock = new object();

        public Macro_BuildLine()
        {
            try
            {
                // Assigned before InitializeComponent, so if XAML loading throws and is logged,
                // Instance still returns this partly built page rather than building another.
                _instance = this;
                InitializeComponent();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public static Macro_BuildLine Instance
        {
            // The lock keeps concurrent first calls from each constructing a page; later calls
            // return the stored one.
            get { lock (syncLock) { return _instance ?? (_instance = new Macro_BuildLine()); } }
        }

        public override void Resubscribe()
        {
            // Both branches look up the same resource key and differ only in the fallback colour
            // used when the key is missing.
            BuildLineModel.Instance.Tier1Background = MMS_Window_Model.GetInstance().IsDarkTheme ? App.GetSolidColorBrushResource("SWRPanelColor", "#FF3d3d3d") : App.GetSolidColorBrushResource("SWRPanelColor", "#FF0A3734");
            // Call base at end, in case something above sends data out
            base.Resubscribe();
        }

        public override void CleanUpResources()
        {
            // Call base at end, in case something above does let go or clean up of resources (no subscriptions needed to send data out to panel)
            base.CleanUpResources();
        }

        #region Event Handlers

        private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (CancelEvent != null)
                    CancelEvent(this, EventArgs.Empty);
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        private void OnSaveAndExitButtonClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no master component, the click does nothing and nothing is logged.
                if (BuildLineModel.Instance.MasterComponent == null)
                    return;

                GuiListItemHelper.Save(BuildLineModel.Instance.MasterComponent, this);
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        private void OnPrevButtonClicked(object sender, RoutedEventArgs e)
        {
            // Keeps CurrentPage from dropping below 0.
            if (BuildLineModel.Instance.CurrentPage != 0)
                BuildLineModel.Instance.CurrentPage -= 1;
        }

        private void OnNextButtonClicked(object sender, RoutedEventArgs e)
        {
            // The check lets CurrentPage reach TotalPage itself: with TotalPage 3 and CurrentPage
            // 2, one click gives 3 and further clicks stop there.
            if (BuildLineModel.Instance.CurrentPage < BuildLineModel.Instance.TotalPage)
                BuildLineModel.Instance.CurrentPage += 1;
        }

        protected void ExecuteNavigationItemsSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The as cast yields null for any other parameter type, and that null is passed to
                // the model unchanged.
                var listItem = args.Parameter as GuiListItem;
                BuildLineModel.Instance.SelectNavigationItem(listItem);
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        protected void ExecuteListItemsSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                var listItem = args.Parameter as GuiListItem;
                BuildLineModel.Instance.SelectItem(listItem, true);
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }
        #endregion

        #region Event Declaration

        /// <summary>
        /// Lets subscribers receive the fields of a saved item as separate values rather than the
        /// GuiListItem itself.
        /// </summary>
        public delegate void SaveAndExitEventHandler(
        	GuiListItem.EGuiListItemType eGuiListItemType,
            string deviceID,
            string idNumber,
            string displayValue,
            string hexValue,
            string datatype,
            string bytesInBuffer);

        public event SaveAndExitEventHandler SaveAndExitEvent;

        public event EventHandler CancelEvent;

        public event EventHandler EditEvent;

        #endregion

        private void BringItemIntoView(string itemsControlName, object masterSelection)
        {
            ItemsControl itemsControl = FindItemsControl(itemsControlName);
            if (itemsControl == null) return;
            // Takes the template's first visual child as a ScrollViewer; this is null if the
            // template has not been applied or the child is another type.
            var childContainer = VisualTreeHelper.GetChildrenCount(itemsControl) != 0 ? VisualTreeHelper.GetChild(itemsControl, 0) as ScrollViewer : null;
            
            // Scrolls to the selection only when there is a selection, a bound source and an
            // applied template; otherwise the list is reset to the top.
            if (masterSelection != null && itemsControl.ItemsSource !=null && VisualTreeHelper.GetChildrenCount(itemsControl) != 0)
            {
                ItemsPresenter itemsPresenter = (ItemsPresenter)childContainer.Content;
    			// Relies on the presenter's first child being a VirtualizingWrapPanel, which
    			// scrolls to the item through its own method.
    			VirtualizingWrapPanel virtualizingPanel = VisualTreeHelper.GetChild(itemsPresenter, 0) as VirtualizingWrapPanel;
                virtualizingPanel.BringItemIntoView(masterSelection);
            }
            else
            {
                if (childContainer != null)
                    childContainer.ScrollToTop();
            }
        }

        private ItemsControl FindItemsControl(string itemsControlName)
        {
            // Resolves the name in the page's XAML namescope; returns null when the name is
            // missing or the element is not an ItemsControl.
            ItemsControl foundItemsControl = FindName(itemsControlName) as ItemsControl;
            return foundItemsControl;
        }

        public void FireSaveAndExitEvent(GuiListItem.EGuiListItemType eGuiListItemType, string deviceID, string idNumber,
                                         string displayValue, string hexValue, string dataType, string bytesInBuffer)
        {
            // With no subscribers, nothing is raised.
            if (SaveAndExitEvent == null)
                return;

            SaveAndExitEvent(eGuiListItemType, deviceID, idNumber, displayValue, hexValue, dataType, bytesInBuffer);
        }
    }
}
