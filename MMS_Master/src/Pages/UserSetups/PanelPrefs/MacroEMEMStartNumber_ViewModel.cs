/*
 * Holds the state of the macro and E-MEM start-number preference page: two flat lists of
 * OffsetItem, each holding four OffsetModel entries, plus the selected master item for each mode
 * and the row visibility flags. The constructor builds both lists once, with first visibilities
 * taken from the panel type. UpdateMacroStartNumberUI and UpdateEMEMStartNumberUI later copy the
 * frame's SurfacePanelOffsets properties into those models, and UpdatE_PanelType resets the row
 * text and item visibility. Mode changes, updates and visibility changes all index straight into
 * the lists, so the lists must exist first.
 */
using System;
using System.Linq;
using MMS_Master.CustomControls;
using System.Windows;
using System.Collections.ObjectModel;
using Devices;
using LogNut;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    public class MacroEMEMStartNumber_ViewModel : PageModelBase
    {
        /// <summary>
        /// The constructor assigns this field directly, so the starting mode neither selects a
        /// master item nor raises a change notification.
        /// </summary>
        private SharedEnums.E_PanelOffsetMode currentOffsetMode;
        private OffsetItem masterMacroOffsetItem;
        private OffsetItem masterEMemOffsetItem;
        private Visibility ememOffsetRow3;
        private Visibility macroOffsetRow3;
        private Visibility macroOffsetBottomRow;
        private string middleRowText;
        public SharedEnums.E_PanelOffsetMode CurrentOffsetMode
        {
            get { return currentOffsetMode; }
            // On switching mode, selects the first item of that mode's list only if no master item
            // has been chosen yet, so an earlier choice survives switching back and forth; any
            // other enum value only raises the notification.
            set
            {
                currentOffsetMode = value;
                switch (currentOffsetMode)
                {
                    case SharedEnums.E_PanelOffsetMode.Offset:
                        if (masterMacroOffsetItem == null)
                        {
                            MasterMacroOffsetItem = MacroOffsetItemsList[0];
                        }
                        break;

                    case SharedEnums.E_PanelOffsetMode.EMemOffset:
                        if (masterEMemOffsetItem == null)
                        {
                            MasterEMemOffsetItem = EMEMOffsetItemsList[0];
                        }
                        break;
                }
                OnPropertyChanged("CurrentOffsetMode");
            }
        }

        /// <summary>
        /// Position in EMEMOffsetItemsList, starting at 0; -1 makes UpdateEMEMStartNumberUI leave
        /// the master item alone, and the visibility update resets it to 0 when its item is hidden.
        /// </summary>
        public int EMEMMacroSelectedIndex { get; set; }
        /// <summary>
        /// Same rules as EMEMMacroSelectedIndex, applied to MacroOffsetItemsList.
        /// </summary>
        public int MasterMacroSelectedIndex { get; set; }

        public OffsetItem MasterMacroOffsetItem
        {
            get { return masterMacroOffsetItem; }
            set { masterMacroOffsetItem = value; OnPropertyChanged("MasterMacroOffsetItem"); }
        }

        public OffsetItem MasterEMemOffsetItem
        {
            get { return masterEMemOffsetItem; }
            set { masterEMemOffsetItem = value; OnPropertyChanged("MasterEMemOffsetItem"); }
        }

        public Visibility EmemOffsetRow3
        {
            get
            {
                return ememOffsetRow3;
            }
            set
            {
                if (ememOffsetRow3 != value)
                {
                    ememOffsetRow3 = value;
                    OnPropertyChanged("EmemOffsetRow3");
                }
            }
        }

        public Visibility MacroOffsetRow3
        {
            get
            {
                return macroOffsetRow3;
            }
            set
            {
                if (macroOffsetRow3 != value)
                {
                    macroOffsetRow3 = value;
                    OnPropertyChanged("MacroOffsetRow3");
                }
            }
        }

        public Visibility MacroOffsetBottomRow
        {
            get
            {
                return macroOffsetBottomRow;
            }
            set
            {
                if (macroOffsetBottomRow != value)
                {
                    macroOffsetBottomRow = value;
                    OnPropertyChanged("MacroOffsetBottomRow");
                }
            }
        }

        /// <summary>
        /// Worked out from PageHelper on every read and never raises a change notification, so
        /// bindings only see a new value when they read it again.
        /// </summary>
        public Visibility ShowAUX
        {
            get
            {
                if (PageHelper.IsBririlorPanel)
                {
                    return Visibility.Hidden;
                }
                else
                    return Visibility.Visible;
            }
        }

        public string MiddleRowText
        {
            get
            {
                return middleRowText;
            }
            set
            {
                if (middleRowText != value)
                {
                    middleRowText = value;
                    OnPropertyChanged("MiddleRowText");
                }
            }
        }

        /// <summary>
        /// Twenty items: indices 0-3 come from stripe 4, then stripe s fills (s+1)*4 to (s+1)*4+3.
        /// </summary>
        public ObservableCollection<OffsetItem> MacroOffsetItemsList { get; private set; }
        /// <summary>
        /// Sixteen items: stripe s fills s*4 to s*4+3.
        /// </summary>
        public ObservableCollection<OffsetItem> EMEMOffsetItemsList { get; private set; }
        public MacroEMEMStartNumber_ViewModel()
        {
            try
            {
                // Set before the lists are built, so Instance returns this object even when the
                // view model is created directly; each new construction replaces the stored
                // instance.
                _instance = this;
                InitializeMacroStartMemList();
                InitualizeEmemStartMemList();
                currentOffsetMode = SharedEnums.E_PanelOffsetMode.Offset;
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
            }

            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a failure here can leave the lists
                // unset.
                LogManager.LogException(ex);
            }
        }

        private static readonly object syncLock = new object();
        private static MacroEMEMStartNumber_ViewModel _instance;

        public static MacroEMEMStartNumber_ViewModel Instance
        {
            get
            {
                // The lock makes the null check and the creation one step, so concurrent first
                // reads create a single view model.
                lock (syncLock)
                {
                    if (_instance == null)
                        _instance = new MacroEMEMStartNumber_ViewModel();
                    return _instance;
                }
            }
        }

        private void InitializeMacroStartMemList()
        {
            MacroOffsetItemsList = new ObservableCollection<OffsetItem>();
            int panelCount;
            // Kayenne panels use 4 and other panels 2. Kayenne: stripe 4 shows all four items and
            // stripes 0-3 show two each (4/2). Other panels: stripe 4 shows two and stripes 0-3
            // one each (integer 2/2 = 1).
            if (MMS_Window_Model.GetInstance().PanelType == E_PanelType.KayennePanel || MMS_Window_Model.GetInstance().PanelType == E_PanelType.Kayenne_V3Panel)
                panelCount = 4;
            else
                panelCount = 2;
            // Stripe 4 is added first so it takes indices 0-3, the layout that
            // UpdateMacroStartNumberUI and UpdateMacroOffSetItemVisibility rely on.
            CreateStripeItemList(4, SharedEnums.E_PanelOffsetMode.Offset, panelCount, MacroOffsetItemsList);

            for (int i = 0; i <= 3; i++)
            {
                CreateStripeItemList(i, SharedEnums.E_PanelOffsetMode.Offset, panelCount / 2, MacroOffsetItemsList);
            }
        }

        private void InitualizeEmemStartMemList()
        {
            EMEMOffsetItemsList = new ObservableCollection<OffsetItem>();
            int panelCount;
            // Each E-MEM stripe shows four items on Kayenne panels and three elsewhere.
            if (MMS_Window_Model.GetInstance().PanelType == E_PanelType.KayennePanel || MMS_Window_Model.GetInstance().PanelType == E_PanelType.Kayenne_V3Panel)
                panelCount = 4;
            else
                panelCount = 3;

            for (int i = 0; i <= 3; i++)
            {
                CreateStripeItemList(i, SharedEnums.E_PanelOffsetMode.EMemOffset, panelCount, EMEMOffsetItemsList);
            }
        }

        /// <summary>
        /// Appends four OffsetItems for one stripe, each with models for surfaces 0-3, showing only
        /// items below the given count. Because it appends, the call order fixes each item's
        /// position in the list.
        /// </summary>
        public void CreateStripeItemList(int stripeIndex, SharedEnums.E_PanelOffsetMode mode, int visiblePanelRange,
            ObservableCollection<OffsetItem> list)
        {
            // Turns the count into the last visible zero-based index; a count of 3 becomes 2, so
            // items 0-2 are Visible and item 3 Collapsed, and a count of 0 or less hides all four.
            visiblePanelRange = visiblePanelRange - 1;
            for (int index = 0; index <= 3; index++)        //create 4 panel for each stripe;
            {
                OffsetItem item = new OffsetItem(mode, this);
                item.OffsetModelList = new ObservableCollection<OffsetModel>();
                item.OffsetModelList.Add(new OffsetModel(0, stripeIndex, index, mode, this));
                item.OffsetModelList.Add(new OffsetModel(1, stripeIndex, index, mode, this));
                item.OffsetModelList.Add(new OffsetModel(2, stripeIndex, index, mode, this));
                item.OffsetModelList.Add(new OffsetModel(3, stripeIndex, index, mode, this));

                item.IsVisible = index <= visiblePanelRange ? Visibility.Visible : Visibility.Collapsed;
                list.Add(item);
            }
        }

        public void UpdateMacroStartNumberUI()
        {
            try
            {
                // m walks the five frame offset entries; entry 4 maps to items 0-3, and the others
                // move up one stripe. For example m=1, panelIndex=2 gives 8+2=10, while m=4,
                // panelIndex=2 gives 2.
                for (int m = 0; m < 5; m++)
                {
                    for (int panelIndex = 0; panelIndex <= 3; panelIndex++)
                    {
                        for (int surfaceIndex = 0; surfaceIndex <= 3; surfaceIndex++)
                        {
                            int itemIndex = 0;
                            if (m != 4)
                            {
                                itemIndex = (m + 1) * 4;
                            }
                            itemIndex += panelIndex;
                            // ArrayItem is indexed [surface, panel]; the surface picks the
                            // OffsetModel inside the item.
                            IProperty item = SystemResources.Frame.SurfacePanelOffsets.SurfacePanelOffsetItems[m].ArrayItem[surfaceIndex, panelIndex].MacroOffset;
                            MacroOffsetItemsList[itemIndex].OffsetModelList[surfaceIndex].Item = item;
                        }
                    }
                }

                // The setter has no equality check, so reassigning even the same item raises
                // MasterMacroOffsetItem and bindings read the newly set models.
                if (MasterMacroSelectedIndex != -1)
                {
                    MasterMacroOffsetItem = MacroOffsetItemsList[MasterMacroSelectedIndex];
                }
            }

            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void UpdateEMEMStartNumberUI()
        {
            try
            {
                for (int ID = 0; ID <= 3; ID++)
                {
                    for (int PR = 0; PR <= 3; PR++)
                    {
                        for (int BT = 0; BT <= 3; BT++)
                        {
                            // There is no extra stripe here, so the mapping is plain ID*4+PR; for
                            // example ID 2, PR 1 gives item 9.
                            int tabIndex = ID * 4;
                            tabIndex += PR;
                            IProperty item = SystemResources.Frame.SurfacePanelOffsets.SurfacePanelOffsetItems[ID].ArrayItem[BT, PR].EMEMOffset;
                            EMEMOffsetItemsList[tabIndex].OffsetModelList[BT].Item = item;
                        }
                    }
                }

                // Reassigning raises the change notification even when the item is the same, as in
                // the macro update.
                if (EMEMMacroSelectedIndex != -1)
                {
                    MasterEMemOffsetItem = EMEMOffsetItemsList[EMEMMacroSelectedIndex];
                }
            }

            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// These values replace the visibilities set during construction; panel types not listed
        /// leave the text and visibility unchanged.
        /// </summary>
        public void UpdatE_PanelType()
        {
            switch (MMS_Window_Model.GetInstance().PanelType)
            {
                case E_PanelType.KayennePanel:
                case E_PanelType.Kayenne_V3Panel:
                    MiddleRowText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/Row2").InnerText;
                    EmemOffsetRow3 = Visibility.Visible;
                    MacroOffsetRow3 = Visibility.Visible;
                    MacroOffsetBottomRow = Visibility.Visible;
                    // The two methods read their argument differently: macro shows PR <= range-1
                    // and E-MEM shows PR <= range. So 4 and 3 both show items 0-3 of each stripe,
                    // and 3 and 2 both show items 0-2.
                    UpdateMacroOffSetItemVisibility(4);
                    UpdateEmemOffSetItemVisibility(3);
                    break;

                case E_PanelType.TakoPanel:
                case E_PanelType.BririlorPanel:
                case E_PanelType.KSPPanel:
                    MiddleRowText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/MiddleRow").InnerText;
                    EmemOffsetRow3 = Visibility.Collapsed;
                    MacroOffsetRow3 = Visibility.Collapsed;
                    MacroOffsetBottomRow = Visibility.Visible;
                    UpdateMacroOffSetItemVisibility(3);
                    UpdateEmemOffSetItemVisibility(2);
                    break;
            }
        }

        public void UpdateEmemOffSetItemVisibility(int visiblePanelRange)
        {
            for (int ID = 0; ID <= 3; ID++)
            {
                for (int PR = 0; PR <= 3; PR++)
                {
                    for (int BT = 0; BT <= 3; BT++)
                    {
                        bool isVisible = true;
                        int index = ID * 4;
                        index += PR;

                        // PR is the item's position within its stripe, so the same positions are
                        // shown or hidden in every stripe.
                        isVisible = PR <= visiblePanelRange;

                        if (EMEMMacroSelectedIndex == index && !isVisible)
                        {
                            EMEMMacroSelectedIndex = 0;
                            // Falls back to item 0, which is visible for any range of 0 or more.
                            MasterEMemOffsetItem = EMEMOffsetItemsList[0];
                        }

                        EMEMOffsetItemsList[index].IsVisible = isVisible ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
            }
        }

        public void UpdateMacroOffSetItemVisibility(int visiblePanelRange)
        {
            // ID 0 covers items 0-3, the stripe-4 items filled from frame entry 4.
            for (int ID = 0; ID <= 4; ID++)
            {
                for (int PR = 0; PR <= 3; PR++)
                {
                    for (int BT = 0; BT <= 3; BT++)
                    {
                        bool isVisible = true;
                        int index = ID * 4;
                        index += PR;

                        isVisible = PR <= visiblePanelRange - 1;        //count start from zero

                        // On Bririlor panels, items 0-3 are hidden whatever the range, using the
                        // same PageHelper check as ShowAUX.
                        if (PageHelper.IsBririlorPanel && ID == 0)
                        {
                            isVisible = false;
                        }

                        if (MasterMacroSelectedIndex == index && !isVisible)
                        {
                            // When the selected item is hidden, the selection falls back to index
                            // 0 and its item.
                            MasterMacroSelectedIndex = 0;
                            MasterMacroOffsetItem = MacroOffsetItemsList[0];
                        }

                        MacroOffsetItemsList[index].IsVisible = isVisible ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
            }
        }
    }
}
