/*
 * Holds the bindable models behind the aux button map page. There is one AuxPanelNameModel per
 * remote aux panel and one AuxButtonModel per mappable button. Each button owns shift models that
 * read and write a source ID in SystemResources.Frame.RemAuxMapButton. Every model keeps a
 * reference to the shared EngAuxButtonMap_ViewModel, which creates the models and calls their
 * Update methods. Setters raise OnPropertyChanged only when the value really changes. The current
 * button is chosen through the view model's AuxButton property: AuxUnShiftModel listens for it,
 * marks itself checked when chosen and pushes its ShiftID into SelectedLogicalID.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Devices;
using MMS_Master.CustomControls;
using UIShared.ViewModel;
using MMS_Master.Pages;
using MMS_Master.Localization;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    /// <summary>
    /// One remote aux panel in the panel list. Index is the slot in
    /// SystemResources.Frame.ExternalIFs that UpdateAuxPanel reads, and the ISelectable flags let
    /// SelectionCollection track the panel.
    /// </summary>
    public class AuxPanelNameModel : ModelBase, ISelectable
    {
        #region Private Variables

        private EngAuxButtonMap_ViewModel parent = null;

        private string panelName;
        private bool isConfigured;

        // used for ISelectable
        private bool isSelected;
        private bool isTogglePending;
        private bool isFirstSelectedItem = false;

        #endregion

        #region Properties

        public int Index { get; private set; }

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

        public bool IsFirstSelectedItem
        {
            get { return isFirstSelectedItem; }
            set
            {
                if (isFirstSelectedItem != value)
                {
                    isFirstSelectedItem = value;
                    OnPropertyChanged("IsFirstSelectedItem");
                }
            }
        }
        #region ISelectable

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public bool IsTogglePending
        {
            get { return isTogglePending; }
            set
            {
                if (isTogglePending != value)
                {
                    isTogglePending = value;
                    OnPropertyChanged("IsTogglePending");
                }
            }
        }

        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// The constructor loads no data, so PanelName and IsConfigured stay at their defaults
        /// until UpdateAuxPanel runs.
        /// </summary>
        public AuxPanelNameModel(int index, EngAuxButtonMap_ViewModel parent)
        {
            this.Index = index;
            this.parent = parent;
        }

        #endregion

        /// <summary>
        /// Copies the name and the configured flag from the ExternalIF at Index. The name goes
        /// through an as-cast, so a non-string value gives null. A null configured value leaves
        /// IsConfigured as it was. This flag matters because ToggleSelection accepts only
        /// configured panels.
        /// </summary>
        public void UpdateAuxPanel()
        {
            ExternalIF ext = SystemResources.Frame.ExternalIFs[Index];

            PanelName = ext.RemAuxPanelNam.Property as string;
            if (ext.RemAuxConfigured.Property != null) IsConfigured = Convert.ToBoolean(ext.RemAuxConfigured.Property);
        }
    }

    /// <summary>
    /// One button row: a display name derived from Index, plus an unshifted and a shifted model
    /// that share the same button index.
    /// </summary>
    public class AuxButtonModel : ModelBase
    {
        #region Private Variables

        private EngAuxButtonMap_ViewModel parent = null;
        private string buttonName;

        #endregion

        #region Properties

        public AuxShiftModel ShiftButton
        {
            get;
            private set;
        }
        public AuxUnShiftModel UnShiftButton
        {
            get;
            private set;
        }


        public string ButtonName
        {
            get { return buttonName; }
            set
            {
                if (buttonName != value)
                {
                    buttonName = value;
                    OnPropertyChanged("ButtonName");
                }
            }
        }

        public int Index { get; private set; }
        #endregion

        #region Constructors
        public AuxButtonModel(int index, EngAuxButtonMap_ViewModel parent)
        {
            this.Index = index;
            this.parent = parent;

            UpdateName();

            ShiftButton = new AuxShiftModel(index, parent);
            UnShiftButton = new AuxUnShiftModel(index, parent);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// auxIndex is a panel's Index in AuxPanelList, not this button's index. Both shift models
        /// re-read their slots from that panel's map.
        /// </summary>
        public void Update(int auxIndex)
        {
            ShiftButton.Update(auxIndex);
            UnShiftButton.Update(auxIndex);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Indices 0 to 31 are shown one-based, and indices from 32 on get a zero-based JSO label.
        /// For example, Index 0 gives "1", Index 31 gives "32", Index 32 gives "JSO 0" and Index 45
        /// gives "JSO 13".
        /// </summary>
        private void UpdateName()
        {
            string val = (Index + 1).ToString();
            if (Index >= 32)
            {
                val = string.Format("JSO {0}", (Index - 32).ToString());
            }

            ButtonName = val;
        }

        #endregion
    }

    /// <summary>
    /// Base class for one shift level of a button. ShiftID is the mapped source ID, ShiftName is
    /// its display text, and IsChecked marks the model as the view model's current AuxButton.
    /// Subclasses choose which shift level SetValue writes and Update reads.
    /// </summary>
    public abstract class ShiftModel : ModelBase
    {
        #region Private Variables
        private bool isEnabled;
        private bool isChecked;
        private short shiftID;
        private string shiftName;
        #endregion

        #region Protected variables
        protected EngAuxButtonMap_ViewModel parent;
        #endregion

        #region

        public int Index { get; protected set; }

        #endregion

        #region Public Methods

        public abstract void SetValue(int auxIndex, short val);

        public bool IsChecked
        {
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
            get { return isChecked; }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        public short ShiftID
        {
            get { return shiftID; }
            set
            {
                if (shiftID != value)
                {
                    shiftID = value;
                    OnPropertyChanged("ShiftID");
                }
            }
        }

        public string ShiftName
        {
            get { return shiftName; }
            set
            {
                if (shiftName != value)
                {
                    shiftName = value;
                    OnPropertyChanged("ShiftName");
                }
            }
        }

        /// <summary>
        /// Finds ShiftID in the parent's logical source list and shows that source's name. When no
        /// source has the ID, it shows the localized None text instead. If IDs repeat, the first
        /// match wins.
        /// </summary>
        public void UpdateShiftName()
        {
            SourceItem src = parent.LogicalSourceListModel.ToList().Find(a => a.ID == ShiftID);
            if (src != null)
            {
                ShiftName = src.Name;
            }
            else
            {
                ShiftName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/None").InnerText;
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Only AuxButton changes matter here. Each subscribed model compares itself by reference
        /// with the new AuxButton, so the chosen one becomes checked and every other one unchecks.
        /// The chosen model then moves the source list selection to its ShiftID.
        /// </summary>
        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("AuxButton"))
            {
                IsChecked = ReferenceEquals(this, parent.AuxButton);
                if (IsChecked)
                {
                    parent.SelectedLogicalID = ShiftID;
                }
            }
        }

        #endregion

        public abstract void Update(int auxIndex);
    }

    /// <summary>
    /// Shift model bound to shift level 0 of its button.
    /// </summary>
    public class AuxUnShiftModel : ShiftModel
    {
        #region Constructors
        public AuxUnShiftModel(int index, EngAuxButtonMap_ViewModel parent)
        {
            Index = index;
            this.parent = parent;
            
            this.parent.PropertyChanged += OnParentPropertyChanged;

        }
        #endregion

        #region Public Methods

        public override void SetValue(int auxIndex, short val)
        {
            SystemResources.Frame.RemAuxMapButton.AuxBusPanelMaps[auxIndex].ButtonMaps[Index].ShiftLevels[0].ButtonSourceID.Property = val;
        }

        /// <summary>
        /// A null stored value leaves ShiftID and ShiftName from the previous read. When this model
        /// is the current button, the new ID is pushed to SelectedLogicalID, because a mapping
        /// change can arrive without any AuxButton change.
        /// </summary>
        public override void Update(int auxIndex)
        {
            if(SystemResources.Frame.RemAuxMapButton.AuxBusPanelMaps[auxIndex].ButtonMaps[Index].ShiftLevels[0].ButtonSourceID.Property != null)
            {
                ShiftID = Convert.ToInt16(SystemResources.Frame.RemAuxMapButton.AuxBusPanelMaps[auxIndex].ButtonMaps[Index].ShiftLevels[0].ButtonSourceID.Property);
                UpdateShiftName();
                if (IsChecked)
                {
                    parent.SelectedLogicalID = ShiftID;
                }
            }
        }

        #endregion
    }
}
