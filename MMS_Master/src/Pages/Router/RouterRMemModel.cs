using System;
using System.Collections;
using System.Collections.ObjectModel;
using Devices;
using LogNut;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.Router
{
    /// <summary>
    /// Model of the router memory page: the router destinations, the one selected, the bank of
    /// registers shown, the register selected and the learn/recall mode. One shared instance is
    /// served by Instance.
    /// </summary>
    public class RouterRMemModel : PageModelBase
    {
        /// <summary>
        /// Registers shown per bank.
        /// </summary>
        public const int RegistersPerBank = 10;

        private static RouterRMemModel instance;
        private RouterDestItem masterRouterDestItem;
        private int currentBankNumber;
        private int selectedRegisterNumber = -1;
        private RMemMode currentRMemMode = RMemMode.AutoRecall;

        protected RouterRMemModel()
        {
            try
            {
                RouterDestItems = new ObservableCollection<RouterDestItem>();
                RegisterItems = new ObservableCollection<RegisterItem>();
                this.KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
                UpdateRouterDestItems();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public static RouterRMemModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RouterRMemModel();
                }
                return instance;
            }
        }

        #region Properties
        public ObservableCollection<RouterDestItem> RouterDestItems { get; private set; }

        /// <summary>
        /// The registers of the current bank.
        /// </summary>
        public ObservableCollection<RegisterItem> RegisterItems { get; private set; }

        public RouterDestItem MasterRouterDestItem
        {
            get { return masterRouterDestItem; }
            set
            {
                masterRouterDestItem = value;
                OnPropertyChanged("MasterRouterDestItem");
            }
        }

        public int CurrentBankNumber
        {
            get { return currentBankNumber; }
            set
            {
                currentBankNumber = value;
                OnPropertyChanged("CurrentBankNumber");
            }
        }

        /// <summary>
        /// The register last pressed; -1 for none.
        /// </summary>
        public int SelectedRegisterNumber
        {
            get { return selectedRegisterNumber; }
            set
            {
                selectedRegisterNumber = value;
                OnPropertyChanged("SelectedRegisterNumber");
            }
        }

        public RMemMode CurrentRMemMode
        {
            get { return currentRMemMode; }
            set
            {
                currentRMemMode = value;
                OnPropertyChanged("CurrentRMemMode");
                OnPropertyChanged("IsLearn");
            }
        }

        public bool IsLearn
        {
            get { return currentRMemMode == RMemMode.Learn; }
        }
        #endregion

        /// <summary>
        /// Builds one destination per router source of the frame, paired with the suite preference
        /// at the same place. The master keeps its place by switcher source ID.
        /// </summary>
        public void UpdateRouterDestItems()
        {
            try
            {
                int masterID = (MasterRouterDestItem != null) ? MasterRouterDestItem.SwitcherSourceID : 0;
                RouterDestItems.Clear();
                for (int i = 0; i < SystemResources.Frame.RtrSource.Count; i++)
                {
                    RouterDestItem item = new RouterDestItem();
                    item.SwitcherSourceID = i + 1;
                    item.RtrSource = SystemResources.Frame.RtrSource[i];
                    if (i < SystemResources.Frame.RtrSuitePrefSuite.Count)
                    {
                        item.RtrSuitePref = SystemResources.Frame.RtrSuitePrefSuite[i];
                    }
                    RouterDestItems.Add(item);
                    if (item.SwitcherSourceID == masterID)
                    {
                        MasterRouterDestItem = item;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Fills RegisterItems with the registers of the current bank, named from the frame's
        /// router memory name list.
        /// </summary>
        public void UpdateRegisterItems()
        {
            try
            {
                RegisterItems.Clear();
                int first = CurrentBankNumber * RegistersPerBank;
                for (int reg = first; reg < first + RegistersPerBank; reg++)
                {
                    RegisterItem item = new RegisterItem();
                    item.RegisterNumber = reg;
                    IEnumerable names = SystemResources.Frame.RMEMNameList.ItemList as IEnumerable;
                    if (names != null)
                    {
                        foreach (ListEmemName.EmemNameItem name in names)
                        {
                            if (name.RegisterID == reg)
                            {
                                item.Name = name.EMEMName;
                                item.Comment = name.EMEMComment;
                                item.IsValid = name.IsValid != 0;
                                break;
                            }
                        }
                    }
                    RegisterItems.Add(item);
                }
                OnPropertyChanged("RegisterItems");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// One router destination of the memory page.
        /// </summary>
        public class RouterDestItem : RouterControlModel.RouterDestItem
        {
        }

        /// <summary>
        /// One router memory register: its number, name and comment.
        /// </summary>
        public class RegisterItem
        {
            public int RegisterNumber { get; set; }

            public string Name { get; set; }

            public string Comment { get; set; }

            public bool IsValid { get; set; }
        }
    }
}
