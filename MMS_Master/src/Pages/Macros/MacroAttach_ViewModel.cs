/*
 * Keeps the macro attachment page in step with the panel and the frame. It holds a numbered macro
 * list, one widget row list per ME stripe plus a misc list, and the pre, replace and post macro
 * attached to each widget. Refreshes come through the UIUpdateMessage classes at the end, each of
 * which calls one public Update method on the view model of its Macro_Attach control. The row
 * builders fill WidgetModel rows from filtered panel widgets, then turn attached register numbers
 * into macro names through MacroListModel, so that list must be current before names are resolved.
 * Selecting an attachment or a focus widget pushes the change down to every row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Devices;
using LogNut;
using static MMS_Master.CustomControls.Register;
using MMS_Master.CustomControls;
using SharedEnums;
using UIShared.UIUpdate;
using UIShared.ViewModel;
using Panel = Devices.Panel;
namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Every refresh reads the live Panel.Instance module lists, and construction already builds
    /// the rows, so Panel.Instance.ModuleList must exist before an instance is created.
    /// </summary>
    public class MacroAttach_ViewModel : PageModelBase
    {
        #region Fields
        private static readonly object syncLock = new object();
        /// <summary>
        /// Assigned by each constructor call, so Instance returns the most recently created view
        /// model, or null before the first one.
        /// </summary>
        private static MacroAttach_ViewModel _instance;
        /// <summary>
        /// The attachment the user picked; null means nothing is selected, which
        /// UpdateSelectedMacroReg turns into type None and register 0.
        /// </summary>
        MacroAttachment selectedMacroAttachment = null;
        bool isMacroAttachEnable = false;
        E_MacroAttachType selectedMacroAttachType = E_MacroAttachType.None;
        /// <summary>
        /// Register number of the selected attachment's macro as read by GetMacroReg, 0 when there
        /// is none.
        /// </summary>
        int selectedMacroReg = 0;
        WidgetModel widgetToFocus = null;
        int selectedTab = 0;
        bool attachEnableChecked = false;
        bool showAttachChecked = false;
        ScrollViewer macroScrollViewer = null;
        /// <summary>
        /// The two layout helpers are used only to pick and relabel stripe rows when the background
        /// selector position or the cut/auto button layout is refreshed.
        /// </summary>
        BkgdSelectorWidgetLayout bkgdLayout = new BkgdSelectorWidgetLayout();
        CutAutoWidgetLayout cutAutoLayout = new CutAutoWidgetLayout();
        /// <summary>
        /// Shared by every row builder and refresh, so stripe and misc rows only ever contain
        /// widgets that pass IsAvailable for the current panel type.
        /// </summary>
        WidgetFilter widgetFilter;
        #endregion
        #region Properties
        public MacroAttachment SelectedMacroAttachment
        {
            get
            {
                return selectedMacroAttachment;
            }
            set
            {
                if (selectedMacroAttachment != value)
                {
                    selectedMacroAttachment = value;
                    // SelectedMacroReg and IsMacroAttachEnable are refreshed first, then the check
                    // marks on every row, and only then is the change raised, so listeners of
                    // SelectedMacroAttachment already see the dependent values updated.
                    UpdateSelectedMacroReg();
                    UpdateChildrenSelectedMacroAttachment();
                    OnPropertyChanged("SelectedMacroAttachment");
                }
            }
        }
        public bool IsMacroAttachEnable
        {
            get
            {
                return isMacroAttachEnable;
            }
            set
            {
                if (isMacroAttachEnable != value)
                {
                    isMacroAttachEnable = value;
                    OnPropertyChanged("IsMacroAttachEnable");
                }
            }
        }
        public E_MacroAttachType SelectedMacroAttachType
        {
            get
            {
                return selectedMacroAttachType;
            }
            set
            {
                if (selectedMacroAttachType != value)
                {
                    selectedMacroAttachType = value;
                    OnPropertyChanged("SelectedMacroAttachType");
                }
            }
        }
        public int SelectedMacroReg
        {
            get
            {
                return selectedMacroReg;
            }
            set
            {
                if (selectedMacroReg != value)
                {
                    selectedMacroReg = value;
                    OnPropertyChanged("SelectedMacroReg");
                }
            }
        }
        public WidgetModel WidgetToFocus
        {
            get
            {
                return widgetToFocus;
            }
            set
            {
                if (widgetToFocus != value)
                {
                    widgetToFocus = value;
                    // Every row recomputes its highlight from the new focus widget before the
                    // change is raised.
                    UpdateChildrenWidgetToFocus();
                    OnPropertyChanged("WidgetToFocus");
                }
            }
        }
        public int SelectedTab
        {
            get
            {
                return selectedTab;
            }
            set
            {
                if (selectedTab != value)
                {
                    selectedTab = value;
                    OnPropertyChanged("SelectedTab");
                }
            }
        }
        public bool AttachEnableChecked
        {
            get
            {
                return attachEnableChecked;
            }
            set
            {
                if (attachEnableChecked != value)
                {
                    attachEnableChecked = value;
                    OnPropertyChanged("AttachEnableChecked");
                }
            }
        }
        public bool ShowAttachChecked
        {
            get
            {
                return showAttachChecked;
            }
            set
            {
                if (showAttachChecked != value)
                {
                    showAttachChecked = value;
                    OnPropertyChanged("ShowAttachChecked");
                }
            }
        }
        public ScrollViewer MacroScrollViewer
        {
            get
            {
                return macroScrollViewer;
            }
            set
            {
                if (macroScrollViewer != value)
                {
                    macroScrollViewer = value;
                    OnPropertyChanged("MacroScrollViewer");
                }
            }
        }
      /// <summary>
      /// Slot 0 is always the "None" entry made by Initialize; frame macros occupy slots 1 onward,
      /// so a register number indexes its own entry directly.
      /// </summary>
      public ObservableCollection<RegisterItem> MacroListModel
        {
            get;
            private set;
        }
        /// <summary>
        /// One inner collection per ME, in the order of Panel.Instance.ModuleList.MEs;
        /// UpdateBkgdSelector and UpdateCutAutoLayout index it by ME position.
        /// </summary>
        public ObservableCollection<ObservableCollection<WidgetModel>> StripeListModel
        {
            get;
            private set;
        }
        /// <summary>
        /// Rows for the widgets of the misc module that pass the filter.
        /// </summary>
        public ObservableCollection<WidgetModel> MiscListModel
        {
            get;
            private set;
        }
        #endregion
        #region Constructor
        public MacroAttach_ViewModel(WidgetFilter widgetFilter)
        {
            try
            {
                // _instance is set before anything else, so even if setup throws and the exception
                // is logged and rethrown, Instance already refers to this object.
                _instance = this;
                this.widgetFilter = widgetFilter;
                Initialize();

                // Setting up KnCs. nulls represent missing KnCs, so that assigning them to a widget does nothing.
                KnobControls = new MMS_Knob_Control[]
                {null, null, null, null, null};
                MasterKnobControl = null;
            }
            catch (Exception ex)
            {
            	LogManager.LogException(ex);
                throw;
            }
        }
        #endregion
	   #region Instance 
	   public static MacroAttach_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    return _instance;
                }
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Builds a new list with misc rows first and then each stripe's rows in ME order; callers
        /// walk this copy rather than the observable collections.
        /// </summary>
        List<WidgetModel> GetAllWidgetChildren()
        {
            List<WidgetModel> allWidgetChildren = MiscListModel.ToList();
            foreach (var s in StripeListModel)
            {
                allWidgetChildren.AddRange(s);
            }
            return allWidgetChildren;
        }
        /// <summary>
        /// Called from the SelectedMacroAttachment setter; every row recalculates its pre, post and
        /// replace check marks against the new selection.
        /// </summary>
        void UpdateChildrenSelectedMacroAttachment()
        {
            List<WidgetModel> allWidgetChildren = GetAllWidgetChildren();
            //Inform all children that the selected attachment changed 
            allWidgetChildren.ForEach(w => w.UpdateFromSelectedMacroAttachment(this));
        }
        /// <summary>
        /// Called from the WidgetToFocus setter, after the new focus widget has been stored.
        /// </summary>
        void UpdateChildrenWidgetToFocus()
        {
            List<WidgetModel> allWidgetChildren = GetAllWidgetChildren();
            //Inform all children that the widget to focus changed 
            allWidgetChildren.ForEach(w => w.UpdateFromWidgetToFocus(this));
        }
        #endregion
        #region Methods:Public
        /// <summary>
        /// Full refresh: the macro list is rebuilt first so the name lookups that follow use the
        /// new names, and the attach buttons are read before UpdateSelectedMacroReg because it
        /// branches on AttachEnableChecked.
        /// </summary>
        public void UpdateMacroList()
        {
            UpdateMacroListModel();
            UpdateStripeMacroProperties();
            UpdateMiscMacroProperties();
            UpdateAttachButtons();
            UpdateSelectedMacroReg();
        }
        /// <summary>
        /// Rebuilds the rows from the panel's widgets; each builder then fills in the macro names.
        /// </summary>
        public void UpdateWidgetList()
        {
            UpdateStripeListModel();
            UpdateMiscListModel();
        }
        /// <summary>
        /// Refreshes names and attachments on the existing rows and the selected register without
        /// rereading the macro name list or the attach buttons, so names resolve against whatever
        /// MacroListModel holds now.
        /// </summary>
        public void UpdateMacroProperty()
        {
            UpdateStripeMacroProperties();
            UpdateMiscMacroProperties();
            UpdateSelectedMacroReg();
        }
        /// <summary>
        /// Each flag compares the property text with exactly "ON"; any other text clears it, and a
        /// missing property or a null value leaves the flags unchanged. AttachmentsActive drives
        /// both AttachEnableChecked and IsMacroAttachEnable.
        /// </summary>
        public void UpdateAttachButtons()
        {
            // Pre/Post/Replace On/Off enable buttons.
            if ((Panel.Instance.AttachmentsActive != null) && (Panel.Instance.AttachmentsActive.Property != null))
            {
                string property = Panel.Instance.AttachmentsActive.Property.ToString();
                if (property.Equals("ON"))
                {
                    AttachEnableChecked = true;
                    IsMacroAttachEnable = true;
                }
                else
                {
                    AttachEnableChecked = false;
                    IsMacroAttachEnable = false;
                }
            }
            // AttachView drives only ShowAttachChecked.
            if ((Panel.Instance.AttachView != null) && (Panel.Instance.AttachView.Property != null))
            {
                string property = Panel.Instance.AttachView.Property.ToString();
                if (property.Equals("ON"))
                {
                    ShowAttachChecked = true;
                }
                else
                {
                    ShowAttachChecked = false;
                }
            }
        }
        #endregion
        #region Methods:Private
        /// <summary>
        /// Seeds MacroListModel with the fixed "None" slot 0, then builds both row lists. At that
        /// moment the list holds only slot 0, so register 0 shows as "None" and any other register
        /// shows as its number.
        /// </summary>
        void Initialize()
        {
            MacroListModel = new ObservableCollection<RegisterItem>()
            {
                new RegisterItem()
                {
                    RegisterNumber = 0,
                    RegisterName = "None",
                    RegisterPanelName = "None",
                    RegisterComment = "None",
                    IsEnabled = false
                }
            };
            StripeListModel = new ObservableCollection<ObservableCollection<WidgetModel>>();
            MiscListModel = new ObservableCollection<WidgetModel>();

            UpdateStripeListModel();
            UpdateMiscListModel();
        }
        /// <summary>
        /// Rewrites MacroListModel in place from slot 1, replacing existing slots, appending new
        /// ones and trimming leftovers, so slot 0 and the collection object survive. Example: with
        /// None plus five macros shown and three in the frame, slots 1 to 3 are replaced, listIndex
        /// ends at 4, and the loop below removes the last two entries, leaving four.
        /// </summary>
        void UpdateMacroListModel()
        {
            ListMacroName macroNameList = SystemResources.Frame.ListCollection.MacroNameList;
            int listIndex = 1;

            // The frame's item list is read only while its DataLock is held; the lock is released
            // before the leftover entries are trimmed.
            using (macroNameList.DataLock.AcquireLock())
            {
                foreach (ListMacroName.MacroNameItem item in macroNameList.ItemList)
                {
                    RegisterItem newItem = new RegisterItem()
                    {
                        RegisterNumber = listIndex,
                        RegisterName = item.MacroName,
                        RegisterPanelName = item.MacroPanelName,
                        RegisterComment = item.MacroComment,
                        IsEnabled = true
                    };
                    if (listIndex < MacroListModel.Count)
                    {
                        MacroListModel[listIndex] = newItem;
                    }
                    else
                    {
                        MacroListModel.Add(newItem);
                    }

                    listIndex++;
                }
            }

            while (listIndex < MacroListModel.Count)
            {
                MacroListModel.RemoveAt(MacroListModel.Count - 1);
            }
        }
        /// <summary>
        /// Rebuilds every stripe from scratch: one new collection per ME, holding a row for each
        /// widget that passes widgetFilter, with its pre, replace and post attachments. With no MEs
        /// the existing stripes are left as they were. It always ends with
        /// UpdateStripeMacroProperties to fill in the names.
        /// </summary>
        void UpdateStripeListModel()
        {
            if ((StripeListModel != null) && (Panel.Instance.ModuleList.MEs.Count > 0))
            {
                StripeListModel.Clear();

                for (int meIndex = 0; meIndex < Panel.Instance.ModuleList.MEs.Count; ++meIndex)
                {
                    StripeListModel.Add(new ObservableCollection<WidgetModel>());
                    // A row's index in StripeListModel[meIndex] equals its widget's index in this
                    // filtered list, which the property refresh relies on to pair them.
                    List<Widget> widgets = Panel.Instance.ModuleList.MEs[meIndex].Widgets.ToList().FindAll(widgetFilter.IsAvailable);
                    for (int widgetIndex = 0; widgetIndex < widgets.Count; ++widgetIndex)
                    {
                        // The widget ID is stored as the row's WidgetIndex, the value later passed
                        // to the layout helpers.
                        StripeListModel[meIndex].Add(new WidgetModel(widgets[widgetIndex].WidgetID, widgets[widgetIndex].RCNumber, widgets[widgetIndex].Name));
                        StripeListModel[meIndex][widgetIndex].PreMacroAttachment = widgets[widgetIndex].Pre;
                        StripeListModel[meIndex][widgetIndex].ReplaceMacroAttachment = widgets[widgetIndex].Replace;
                        StripeListModel[meIndex][widgetIndex].PostMacroAttachment = widgets[widgetIndex].Post;
                    }
                }
            }

            UpdateStripeMacroProperties();
        }
        /// <summary>
        /// Same as the stripe builder for the misc module, but the guard tests the filtered count,
        /// so when no misc widget passes the filter the old rows are kept rather than cleared.
        /// </summary>
        void UpdateMiscListModel()
        {
            List<Widget> widgets = Panel.Instance.ModuleList.Misc.Widgets.ToList().FindAll(widgetFilter.IsAvailable);
            if ((MiscListModel != null) && (widgets.Count > 0))
            {
                MiscListModel.Clear();
                for (int widgetIndex = 0; widgetIndex < widgets.Count; ++widgetIndex)
                {
                    MiscListModel.Add(new WidgetModel(widgets[widgetIndex].WidgetID, widgets[widgetIndex].RCNumber, widgets[widgetIndex].Name));
                    MiscListModel[widgetIndex].PreMacroAttachment = widgets[widgetIndex].Pre;
                    MiscListModel[widgetIndex].ReplaceMacroAttachment = widgets[widgetIndex].Replace;
                    MiscListModel[widgetIndex].PostMacroAttachment = widgets[widgetIndex].Post;
                }
            }

            UpdateMiscMacroProperties();
        }
        /// <summary>
        /// Brings the existing stripe rows up to date with the panel. A different ME count triggers
        /// a full rebuild, which calls back into this method; a different widget count in one
        /// stripe recreates just that stripe's rows, whose names and attachments the loop below
        /// then sets.
        /// </summary>
        void UpdateStripeMacroProperties()
        {
            if ((StripeListModel != null) && (Panel.Instance.ModuleList.MEs.Count > 0))
            {
                if (!StripeListModel.Count.Equals(Panel.Instance.ModuleList.MEs.Count))
                {
                    UpdateStripeListModel();
                }

                for (int meIndex = 0; meIndex < Panel.Instance.ModuleList.MEs.Count; ++meIndex)
                {
                    List<Widget> widgets = Panel.Instance.ModuleList.MEs[meIndex].Widgets.ToList().FindAll(widgetFilter.IsAvailable);
                    if (!StripeListModel[meIndex].Count.Equals(widgets.Count))
                    {
                        StripeListModel[meIndex].Clear();
                        foreach (Widget w in widgets)
                        {
                            StripeListModel[meIndex].Add(new WidgetModel(w.WidgetID, w.RCNumber, w.Name));
                        }
                    }

                    // Rows and the filtered widgets now have equal length, so the same index pairs
                    // each row with its widget.
                    for (int widgetIndex = 0; widgetIndex < widgets.Count; ++widgetIndex)
                    {
                        // For each slot, a null property leaves the shown name as it was, empty
                        // text sets the name to that empty text, and any other text is read as a
                        // register number and mapped to a macro name. Example: text "0" gives
                        // register 0, which GetMacroAttachName resolves to "None" from slot 0.
                        if (widgets[widgetIndex].Pre.Macro.Property != null)
                        {
                            if (!String.IsNullOrEmpty(widgets[widgetIndex].Pre.Macro.Property.ToString()))
                            {
                                Int16 reg = Convert.ToInt16(widgets[widgetIndex].Pre.Macro.Property);
                                StripeListModel[meIndex][widgetIndex].PreName = GetMacroAttachName(reg);
                            }
                            else
                            {
                                StripeListModel[meIndex][widgetIndex].PreName = Convert.ToString(widgets[widgetIndex].Pre.Macro.Property);
                            }
                        }
                        if (widgets[widgetIndex].Post.Macro.Property != null)
                        {
                            if (!String.IsNullOrEmpty(widgets[widgetIndex].Post.Macro.Property.ToString()))
                            {
                                Int16 reg = Convert.ToInt16(widgets[widgetIndex].Post.Macro.Property);
                                StripeListModel[meIndex][widgetIndex].PostName = GetMacroAttachName(reg);
                            }
                            else
                            {
                                StripeListModel[meIndex][widgetIndex].PostName = Convert.ToString(widgets[widgetIndex].Post.Macro.Property);
                            }
                        }
                        if (widgets[widgetIndex].Replace.Macro.Property != null)
                        {
                            if (!String.IsNullOrEmpty(widgets[widgetIndex].Replace.Macro.Property.ToString()))
                            {
                                Int16 reg = Convert.ToInt16(widgets[widgetIndex].Replace.Macro.Property);
                                StripeListModel[meIndex][widgetIndex].ReplaceName = GetMacroAttachName(reg);
                            }
                            else
                            {
                                StripeListModel[meIndex][widgetIndex].ReplaceName = Convert.ToString(widgets[widgetIndex].Replace.Macro.Property);
                            }
                        }
                        // Attachments are reassigned on every pass, so rows recreated above
                        // receive them too.
                        StripeListModel[meIndex][widgetIndex].PreMacroAttachment = widgets[widgetIndex].Pre;
                        StripeListModel[meIndex][widgetIndex].PostMacroAttachment = widgets[widgetIndex].Post;
                        StripeListModel[meIndex][widgetIndex].ReplaceMacroAttachment = widgets[widgetIndex].Replace;
                    }
                }
            }
        }
        /// <summary>
        /// Misc counterpart of UpdateStripeMacroProperties. It does nothing when no misc widget
        /// passes the filter, and a count mismatch rebuilds the whole misc list first, which also
        /// runs this method once more.
        /// </summary>
        void UpdateMiscMacroProperties()
        {
            List<Widget> widgets = Panel.Instance.ModuleList.Misc.Widgets.ToList().FindAll(widgetFilter.IsAvailable);
            if ((MiscListModel != null) && (widgets.Count > 0))
            {
                if (!MiscListModel.Count.Equals(widgets.Count))
                {
                    UpdateMiscListModel();
                }

                for (int widgetIndex = 0; widgetIndex < widgets.Count; ++widgetIndex)
                {
                    // Same slot handling as the stripe loop: null keeps the name, empty text is
                    // copied, other text is looked up as a register.
                    if (widgets[widgetIndex].Pre.Macro.Property != null)
                    {
                        if (!String.IsNullOrEmpty(widgets[widgetIndex].Pre.Macro.Property.ToString()))
                        {
                            Int16 reg = Convert.ToInt16(widgets[widgetIndex].Pre.Macro.Property);
                            MiscListModel[widgetIndex].PreName = GetMacroAttachName(reg);
                        }
                        else
                        {
                            MiscListModel[widgetIndex].PreName = Convert.ToString(widgets[widgetIndex].Pre.Macro.Property);
                        }
                    }
                    if (widgets[widgetIndex].Post.Macro.Property != null)
                    {
                        if (!String.IsNullOrEmpty(widgets[widgetIndex].Post.Macro.Property.ToString()))
                        {
                            Int16 reg = Convert.ToInt16(widgets[widgetIndex].Post.Macro.Property);
                            MiscListModel[widgetIndex].PostName = GetMacroAttachName(reg);
                        }
                        else
                        {
                            MiscListModel[widgetIndex].PostName = Convert.ToString(widgets[widgetIndex].Post.Macro.Property);
                        }
                    }
                    if (widgets[widgetIndex].Replace.Macro.Property != null)
                    {
                        if (!String.IsNullOrEmpty(widgets[widgetIndex].Replace.Macro.Property.ToString()))
                        {
                            Int16 reg = Convert.ToInt16(widgets[widgetIndex].Replace.Macro.Property);
                            MiscListModel[widgetIndex].ReplaceName = GetMacroAttachName(reg);
                        }
                        else
                        {
                            MiscListModel[widgetIndex].ReplaceName = Convert.ToString(widgets[widgetIndex].Replace.Macro.Property);
                        }
                    }
                    MiscListModel[widgetIndex].PreMacroAttachment = widgets[widgetIndex].Pre;
                    MiscListModel[widgetIndex].PostMacroAttachment = widgets[widgetIndex].Post;
                    MiscListModel[widgetIndex].ReplaceMacroAttachment = widgets[widgetIndex].Replace;
                }
            }
        }
        /// <summary>
        /// Three cases: with a selection and attachments enabled, the register is read from the
        /// selection; with a selection but attachments disabled, only the enable flag is cleared
        /// and the previous type and register stay; with no selection, the enable flag, type and
        /// register are all reset.
        /// </summary>
        void UpdateSelectedMacroReg()
        {
            if ((SelectedMacroAttachment != null) && (AttachEnableChecked.Equals(true)))
            {
                IsMacroAttachEnable = true;
                SelectedMacroReg = GetMacroReg();
            }
            else if ((SelectedMacroAttachment != null) && (AttachEnableChecked.Equals(false)))
            {
                IsMacroAttachEnable = false;
            }
            else
            {
                IsMacroAttachEnable = false;
                SelectedMacroAttachType = E_MacroAttachType.None;
                SelectedMacroReg = 0;
            }
        }
        /// <summary>
        /// Uses macroID as an index into MacroListModel and falls back to the number as text when
        /// the index is past the end or the entry's name is empty. Example: with None plus three
        /// macros, ID 2 returns slot 2's name and ID 7 returns "7".
        /// </summary>
        string GetMacroAttachName(int macroID)
        {
            string macroName = macroID.ToString();
            if (MacroListModel.Count > macroID)
            {
                if (!String.IsNullOrEmpty(MacroListModel[macroID].RegisterName))
                {
                    macroName = MacroListModel[macroID].RegisterName;
                }
            }

            return macroName;
        }
        /// <summary>
        /// Returns 0 when nothing is selected or the selection's macro property is null or empty;
        /// otherwise the property is converted to a 16-bit number and widened to int.
        /// </summary>
        int GetMacroReg()
        {
            int macroReg = 0;
            MacroAttachment macroAttachment = SelectedMacroAttachment;

            if (macroAttachment != null)
            {
                if ((macroAttachment.Macro.Property != null) && (!String.IsNullOrEmpty(macroAttachment.Macro.Property.ToString())))
                {
                    macroReg = Convert.ToInt16(macroAttachment.Macro.Property);
                }
            }

            return macroReg;
        }
        #region WidgetModel Layout Updates
        /// <summary>
        /// This is for the Background Transition Selector Widget Names since its position is set in the frame.
        /// There is no way to see the position unless the frame is queried.
        /// </summary>
        public void UpdateBkgdSelector()
        {
            //Checking the current Background Selector Position
            eBkgdSelectorPosition bkgdSelectorPos;
            IProperty ipbkgdSelectorPos = SystemResources.Frame.Surface.BackgroundTransitionSelectorPosition;
            
            if (ipbkgdSelectorPos.Property != null)
            {
                // Enum.Parse needs the property text to be a member name of eBkgdSelectorPosition
                // or a numeric value.
                bkgdSelectorPos = (eBkgdSelectorPosition)Enum.Parse(typeof(eBkgdSelectorPosition), ipbkgdSelectorPos.Property.ToString());

                // StripeListModel is indexed by ME position, so it must already hold one
                // collection per ME. Only rows accepted by bkgdLayout.IsAvailable are renamed,
                // using the current position and each row's stored widget ID.
                for (int meIndex = 0; meIndex < Panel.Instance.ModuleList.MEs.Count; ++meIndex)
                {
                    List<WidgetModel> widgets = StripeListModel[meIndex].ToList()
                        .FindAll(bkgdLayout.IsAvailable);
                    for (int widgetIndex = 0; widgetIndex < widgets.Count; ++widgetIndex)
                    {
                        widgets[widgetIndex].WidgetName = bkgdLayout.GetText(bkgdSelectorPos, widgets[widgetIndex].WidgetIndex);
                    }
                }
            }
        }
        /// <summary>
        /// This is for the Cut_Auto Transition Buttons Widget Names. The Cut and Auto Widget's names change depending on its layout.
        /// </summary>
        public void UpdateCutAutoLayout()
        {
            //Checking the current Cut_Auto Button Layout
            PanelTransCutButtonLayout cutAutoLayout = 0; //If the query fails then the Cut Button names will just be the default values.
            // The local cutAutoLayout holds the parsed layout and hides the field of the same
            // name, so the helper field is reached through this.cutAutoLayout below.
            IProperty ipCutAutoLayout = SystemResources.Frame.Surface.TransCutButtonLayout;

            if (ipCutAutoLayout.Property != null)
            {
                cutAutoLayout = (PanelTransCutButtonLayout)Enum.Parse(typeof(PanelTransCutButtonLayout), ipCutAutoLayout.Property.ToString());

                // Same per-ME walk as UpdateBkgdSelector, renaming only the rows that the helper
                // accepts.
                for (int meIndex = 0; meIndex < Panel.Instance.ModuleList.MEs.Count; ++meIndex)
                {
                    List<WidgetModel> widgets = StripeListModel[meIndex].ToList()
                        .FindAll(this.cutAutoLayout.IsAvailable);
                    for (int widgetIndex = 0; widgetIndex < widgets.Count; ++widgetIndex)
                    {
                        widgets[widgetIndex].WidgetName = this.cutAutoLayout.GetText(cutAutoLayout, widgets[widgetIndex].WidgetIndex);
                    }
                }
            }            
        }
        #endregion
        #endregion
    }
    #region Messages
    #region Message Factory
    /// <summary>
    /// Creates one message of each kind at construction, all bound to the control passed in; the
    /// public setters let a message be replaced later.
    /// </summary>
    public class MacroAttachUpdateUIMessageFactory
    {
        public UpdateMacroListMessage UpdateMacroListMessage
        {
            get;
            set;
        }
        public UpdateWidgetListMessage UpdateWidgetListMessage
        {
            get;
            set;
        }
        public UpdateMacroPropertyMessage UpdateMacroPropertyMessage
        {
            get;
            set;
        }
        public UpdateAttachButtonMessage UpdateAttachButtonMessage
        {
            get;
            set;
        }
        public UpdateBkgdSelectorMessage UpdateBkgdSelectorMessage
        {
            get;
            set;
        }
        public UpdateCutAutoMessage UpdateCutAutoMessage
        {
            get;
            set;
        }
        public MacroAttachUpdateUIMessageFactory(Macro_Attach control)
        {
            UpdateMacroListMessage = new UpdateMacroListMessage() { TargetControl = control };
            UpdateWidgetListMessage = new UpdateWidgetListMessage() { TargetControl = control };
            UpdateMacroPropertyMessage = new UpdateMacroPropertyMessage() { TargetControl = control };
            UpdateAttachButtonMessage = new UpdateAttachButtonMessage() { TargetControl = control };
            UpdateBkgdSelectorMessage = new UpdateBkgdSelectorMessage() { TargetControl = control };
            UpdateCutAutoMessage = new UpdateCutAutoMessage() { TargetControl = control };
        }
    }
    #endregion
    /// <summary>
    /// Each message's UpdateUI forwards to one public refresh on TargetControl.ViewModel; this one
    /// runs the full macro list refresh.
    /// </summary>
    public class UpdateMacroListMessage : UIUpdateMessage<Macro_Attach>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateMacroList();
        }
    }
    /// <summary>
    /// Forwards to the row rebuild, which also refreshes names.
    /// </summary>
    public class UpdateWidgetListMessage : UIUpdateMessage<Macro_Attach>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateWidgetList();
        }
    }
    /// <summary>
    /// Forwards to the name, attachment and selected register refresh, leaving the macro list as it
    /// is.
    /// </summary>
    public class UpdateMacroPropertyMessage : UIUpdateMessage<Macro_Attach>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateMacroProperty();
        }
    }
    /// <summary>
    /// Forwards to the rereading of the attach enable and view flags.
    /// </summary>
    public class UpdateAttachButtonMessage : UIUpdateMessage<Macro_Attach>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAttachButtons();
        }
    }
    /// <summary>
    /// Forwards to the relabelling of stripe rows from the background selector position.
    /// </summary>
    public class UpdateBkgdSelectorMessage : UIUpdateMessage<Macro_Attach>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateBkgdSelector();
        }
    }
    /// <summary>
    /// Forwards to the relabelling of stripe rows from the cut/auto button layout.
    /// </summary>
    public class UpdateCutAutoMessage : UIUpdateMessage<Macro_Attach>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateCutAutoLayout();
        }
    }
    #endregion
}
