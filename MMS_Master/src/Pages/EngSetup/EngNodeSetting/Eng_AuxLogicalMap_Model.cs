/*
 * Item models bound by the aux logical map page: AuxPanelDelModel for a remote aux panel,
 * AuxBusModel for an aux bus and AuxDelModel for one of a panel's delegation slots. Each keeps its
 * EngAuxLogicalMap_ViewModel and subscribes to its PropertyChanged in the constructor, setting
 * IsChecked when MasterAux, SelectedAuxBus or MasterDelIndex change. Data is pulled from
 * SystemResources.Frame in the update methods. AuxBusModel.SetValue is the one place that writes
 * back, storing a bus position into the selected panel's selected slot. Every setter raises
 * PropertyChanged only on an actual change.
 */
#region Using Declarations
using System;
using System.ComponentModel;
using System.Linq;
using UIShared.ViewModel;
using Devices;
using MMS_Master.Localization;
#endregion

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    /// <summary>
    /// Aux logical map Aux panel model
    /// </summary>
    public class AuxPanelDelModel : ModelBase
    {
        private EngAuxLogicalMap_ViewModel parent;
        #region Fields
        private string panelName;
        /// <summary>
        /// Set by UpdateAuxPanel: 0 when the online status is unknown, 1 when online, 3 when
        /// offline.
        /// </summary>
        private int state;
        private string panelType;
        private bool isConfigured;
        private bool isChecked;
        /// <summary>
        /// The raw destination type number; PanelType holds its localized text.
        /// </summary>
        private int panelState;
        #endregion

        public int Index { get; private set; } //aux panel index from ExternalIfs

        #region Properties
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public string PanelName
        {
            get { return panelName; }
            set
            {
                if (panelName != value)
                {
                    panelName = value;
                    OnPropertyChanged("PanelName");
                }
            }
        }

        public string PanelType
        {
            get { return panelType; }
            set
            {
                if (panelType != value)
                {
                    panelType = value;
                    OnPropertyChanged("PanelType");
                }
            }
        }

        public int State
        {
            get { return state; }
            set
            {
                if (state != value)
                {
                    state = value;
                    OnPropertyChanged("State");
                }
            }
        }

        public int PanelState
        {
            get { return panelState; }
            set
            {
                if (panelState != value)
                {
                    panelState = value;
                    OnPropertyChanged("PanelState");
                }
            }
        }

        public bool IsConfigured
        {
            get { return isConfigured; }
            set
            {
                if (isConfigured != value)
                {
                    isConfigured = value;
                    OnPropertyChanged("IsConfigured");
                }
            }
        }

        #endregion

        #region Constructs
        public AuxPanelDelModel(int index, EngAuxLogicalMap_ViewModel parent)
        {
            Index = index;
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }
        #endregion

        #region Events
        /// <summary>
        /// Updates the aux panel.
        /// </summary>
        public void UpdateAuxPanel()
        {
            // Index goes straight into ExternalIFs. The same index also picks the AuxBusPanel when
            // this panel is master, so both lists must line up.
            ExternalIF intf = SystemResources.Frame.ExternalIFs[Index];
            if (intf != null)
            {
                // A value that is not a string leaves PanelName null, because as yields null.
                PanelName = intf.RemAuxPanelNam.Property as string;

                if (intf.RemDestinationType.Property != null)
                {
                    // The number is used as a key into parent.AuxPanelType, which has entries only
                    // for 0 and 1, and any other value throws KeyNotFoundException. A null type
                    // leaves PanelState and PanelType at their last values.
                    int type = Convert.ToInt32(intf.RemDestinationType.Property);
                    PanelState = type;
                    PanelType = parent.AuxPanelType[type];
                }

                if (intf.RemAuxConfigured.Property != null)
                {
                    // A null flag keeps the previous IsConfigured, so the panel stays clickable or
                    // not as it last was.
                    IsConfigured = Convert.ToBoolean(intf.RemAuxConfigured.Property);
                }

                if (intf.RemAuxPanelOnline.Property != null)
                {
                    // For example, online true gives State 1, false gives 3, and a missing value
                    // resets it to 0.
                    State = (Convert.ToBoolean(intf.RemAuxPanelOnline.Property)) ? 1 : 3;
                }
                else
                {
                    State = 0;
                }

                
            }
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterAux"))
            {
                // Only the model that is the new MasterAux becomes checked. Every other model, or
                // all of them when MasterAux is null, is unchecked.
                IsChecked = (this == parent.MasterAux);
            }

        }
        #endregion
    }

    /// <summary>
    /// Aux Bus
    /// </summary>
    public class AuxBusModel : ModelBase
    {
        private EngAuxLogicalMap_ViewModel parent;
        private bool isChecked;
        private string name;
        /// <summary>
        /// Index is the bus's position in AuxBusesVVK and is the value stored in a delegation.
        /// AuxID is the bus's own AuxBusID and is used only for the label.
        /// </summary>
        public int Index { get; private set; }
        public int AuxID { get; private set; }

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public AuxBusModel(int index, int auxID, EngAuxLogicalMap_ViewModel parent)
        {
            Index = index;
            AuxID = auxID;
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        public void UpdateAuxName()
        {
            string auxLoc = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/Aux").InnerText;
            string name = SystemResources.Frame.AuxBus.AuxBusesVVK[Index].BusName.LogAuxBusName.Property as string;
            // For example, AuxID 5 with an empty logical name gives the localized Aux text, a
            // space, 5, a line break and ---.
            Name = string.Format("{0} {1}\r\n{2}",
                                  auxLoc,
                                  AuxID, 
                                  string.IsNullOrEmpty(name) ? "---" : name);
        }

        public void SetValue()
        {
            // Both a master panel and a slot must be selected, or the click does nothing. The
            // write raises the delegation's PropertyChanged, which the page turns into an
            // UpdateDelAux refresh.
            if (parent.MasterAux != null && parent.MasterDelIndex != -1)
            {
                SystemResources.Frame.AuxBusPanels[parent.MasterAux.Index].AuxBusDelegations[parent.MasterDelIndex].AuxBusID.Property = Index;
            }
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedAuxBus"))
            {
                // SelectedAuxBus -1 matches no bus, because Index starts at 0.
                IsChecked = (Index == parent.SelectedAuxBus);
            }
        }
    }

    /// <summary>
    /// Aux Delegation item model
    /// </summary>
    public class AuxDelModel : ModelBase
    {
        private EngAuxLogicalMap_ViewModel parent;
        private bool isChecked;
        /// <summary>
        /// The bus position read from the master panel's delegation for this slot. It is matched
        /// against AuxBusModel.Index through SelectedAuxBus.
        /// </summary>
        private int auxID;

        public int Index { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public int AuxID
        {
            get { return auxID; }
            set
            {
                if (auxID != value)
                {
                    auxID = value;
                    OnPropertyChanged("AuxID");
                }
            }
        }
        public string Name
        {
            get
            {
                // Built on every read and numbered from 1, so slot Index 0 shows the localized
                // delegation text followed by 1.
                return string.Format("{0} {1}",
                    LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/DelegationButton").InnerText,
                    Index + 1);
            }
        }

        public AuxDelModel(int index, EngAuxLogicalMap_ViewModel parent)
        {
            Index = index;
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// Updates the delegated aux bus from the selected panel.
        /// </summary>
        public void Update()
        {
            if (parent.MasterAux != null)
            {
                // This slot's Index addresses AuxBusDelegations of the master panel's AuxBusPanel.
                IProperty property = SystemResources.Frame.AuxBusPanels[parent.MasterAux.Index].AuxBusDelegations[Index].AuxBusID;
                // A null value leaves AuxID at whatever it held for the previously selected panel.
                if (property.Property != null)
                {
                    AuxID = Convert.ToInt32(property.Property);

                    // Only the checked slot pushes its value, so the highlighted bus follows the
                    // selected slot after a reload or a SetValue write.
                    if (IsChecked)
                    {
                        parent.SelectedAuxBus = AuxID;
                    }
                }
            }
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterDelIndex"))
            {
                // Only the slot with the matching index is checked, and MasterDelIndex -1 unchecks
                // them all. The checked slot copies its AuxID into SelectedAuxBus so the bus list
                // highlights it.
                IsChecked = (Index == parent.MasterDelIndex);
                if (IsChecked)
                {
                    parent.SelectedAuxBus = AuxID;
                }
                
            }
            else if (e.PropertyName.Equals("MasterAux"))
            {
                // A new master panel reloads this slot's AuxID. If this slot is already checked,
                // Update also moves SelectedAuxBus.
                Update();
            }
        }
    }
}
