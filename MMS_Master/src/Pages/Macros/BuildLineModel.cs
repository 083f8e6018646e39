using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

using LogNut;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// State of the macro line builder (Macro_BuildLine): the items of the container being browsed,
    /// shown a page at a time, the path of containers that led there, the item picked
    /// (MasterComponent) and the value being built for it (DisplayValue / HexValue). The item
    /// strategies of MacroBuilderWindow_Helper fill the lists and values through this model.
    /// </summary>
    public class BuildLineModel : PageModelBase
    {
        /// <summary>
        /// Number of item buttons on one page of the builder.
        /// </summary>
        public const int ItemsPerPage = 12;

        private static BuildLineModel instance;

        private readonly List<GuiListItem> completeList = new List<GuiListItem>();
        private GuiListItem masterComponent;
        private string displayValue = string.Empty;
        private string hexValue = string.Empty;
        private string description = string.Empty;
        private SolidColorBrush tier1Background;
        private int currentPage;
        private int totalPage;

        protected BuildLineModel(IMacroXmlStructureMgr macroXmlStructureManager)
        {
            MacroXmlStructureManager = macroXmlStructureManager;
            ListItems = new ObservableCollection<GuiListItem>();
            NavigationItems = new ObservableCollection<GuiListItem>();
            KnobControls = new CustomControls.MMS_Knob_Control[5];
        }

        public static BuildLineModel Instance
        {
            get { return instance ?? (instance = new BuildLineModel(MacroXmlStructureMgr.Instance)); }
        }

        /// <summary>
        /// Raised by PromptEditDialog: the value of the component needs the edit dialog of its
        /// kind.
        /// </summary>
        public event EventHandler<EditDialogEventArgs> EditDialogPrompted;

        #region Properties
        public IMacroXmlStructureMgr MacroXmlStructureManager { get; private set; }

        /// <summary>
        /// The items of the current page.
        /// </summary>
        public ObservableCollection<GuiListItem> ListItems { get; private set; }

        /// <summary>
        /// The containers opened on the way to the current one, outermost first.
        /// </summary>
        public ObservableCollection<GuiListItem> NavigationItems { get; private set; }

        public GuiListItem MasterComponent
        {
            get { return masterComponent; }
            set
            {
                masterComponent = value;
                OnPropertyChanged("MasterComponent");
            }
        }

        public string DisplayValue
        {
            get { return displayValue; }
            set
            {
                displayValue = value;
                OnPropertyChanged("DisplayValue");
            }
        }

        public string HexValue
        {
            get { return hexValue; }
            set
            {
                hexValue = value;
                OnPropertyChanged("HexValue");
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                OnPropertyChanged("Description");
            }
        }

        public SolidColorBrush Tier1Background
        {
            get { return tier1Background; }
            set
            {
                tier1Background = value;
                OnPropertyChanged("Tier1Background");
            }
        }

        /// <summary>
        /// The page shown, from 0 to TotalPage; setting it shows that page's items.
        /// </summary>
        public int CurrentPage
        {
            get { return currentPage; }
            set
            {
                currentPage = value;
                OnPropertyChanged("CurrentPage");
                ShowPage();
            }
        }

        /// <summary>
        /// The last page (the number of pages less one).
        /// </summary>
        public int TotalPage
        {
            get { return totalPage; }
            private set
            {
                totalPage = value;
                OnPropertyChanged("TotalPage");
            }
        }
        #endregion

        #region Item list
        public void ClearItem_CompleteList()
        {
            completeList.Clear();
        }

        public void AddItem_CompleteList(GuiListItem item)
        {
            completeList.Add(item);
        }

        /// <summary>
        /// Recounts the pages of the complete list and shows page pageNumber (1 is the first).
        /// </summary>
        public void RefreshListItems(int pageNumber)
        {
            TotalPage = completeList.Count == 0 ? 0 : (completeList.Count - 1) / ItemsPerPage;
            CurrentPage = Math.Max(0, Math.Min(pageNumber - 1, TotalPage));
        }

        private void ShowPage()
        {
            ListItems.Clear();
            foreach (GuiListItem item in completeList.Skip(currentPage * ItemsPerPage).Take(ItemsPerPage))
            {
                item.IsSelected = item == masterComponent;
                ListItems.Add(item);
            }
        }
        #endregion

        #region Selection
        /// <summary>
        /// Picks an item of the list: a container is opened (its items fill the list and it joins
        /// the navigation path); any other item becomes the MasterComponent, its value reset to
        /// the item's default when resetValue is set.
        /// </summary>
        public void SelectItem(GuiListItem item, bool resetValue)
        {
            if (item == null)
            {
                return;
            }
            try
            {
                if (item.ItemType == GuiListItem.EGuiListItemType.Container)
                {
                    NavigationItems.Add(item);
                    MasterComponent = null;
                }
                else
                {
                    MasterComponent = item;
                    foreach (GuiListItem listItem in ListItems)
                    {
                        listItem.IsSelected = listItem == item;
                    }
                }
                item.OnItemSelect(resetValue, this);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Goes back to a container of the navigation path: the containers opened after it are
        /// dropped and it is opened again.
        /// </summary>
        public void SelectNavigationItem(GuiListItem item)
        {
            int index = NavigationItems.IndexOf(item);
            if (index < 0)
            {
                return;
            }
            while (NavigationItems.Count > index)
            {
                NavigationItems.RemoveAt(NavigationItems.Count - 1);
            }
            SelectItem(item, true);
        }

        /// <summary>
        /// Asks for the edit dialog of the component (EditDialogPrompted).
        /// </summary>
        public void PromptEditDialog(IComponent component, DidInfo didInfo)
        {
            if (EditDialogPrompted != null)
            {
                EditDialogPrompted(this, new EditDialogEventArgs(component, didInfo));
            }
        }
        #endregion

        /// <summary>
        /// The component whose value is to be edited, and its device.
        /// </summary>
        public class EditDialogEventArgs : EventArgs
        {
            public EditDialogEventArgs(IComponent component, DidInfo didInfo)
            {
                Component = component;
                DidInfo = didInfo;
            }

            public IComponent Component { get; private set; }

            public DidInfo DidInfo { get; private set; }
        }
    }
}
