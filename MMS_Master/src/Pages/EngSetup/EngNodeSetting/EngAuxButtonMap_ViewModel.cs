/*
 * Page view model for mapping remote aux panel buttons to logical sources. It builds one panel
 * model per remote aux panel and one model per button. It tracks which panels are selected and
 * which shift model is the current AuxButton, and mirrors that button's source ID into
 * SelectedLogicalID, which drives the source list. Queued page messages call its Update methods to
 * re-read SystemResources.Frame. Button rows show the first selected panel's data, while the page
 * writes to every selected panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIShared.ViewModel;
using MMS_Master.Pages;
using MMS_Master.CustomControls;
using Devices;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    public class EngAuxButtonMap_ViewModel : PageModelBase
    {
        #region Private Variables
        /// <summary>
        /// Together with AuxButtonModel's naming, this gives buttons named 1 to 32 and JSO 0 to JSO
        /// 13.
        /// </summary>
        private const int numberOfButtonMap = 46;
        private static readonly object syncLock = new object();
        private static EngAuxButtonMap_ViewModel _instance;

        private bool isReset;
        private bool isLocked;
        private ShiftModel auxButton = null;

        private int selectedLogID = -1;

        #endregion

        #region Constructor
        /// <summary>
        /// The constructor stores itself as the shared instance before Init, so any later
        /// construction replaces what Instance returns.
        /// </summary>
        public EngAuxButtonMap_ViewModel()
        {
            _instance = this;
            KnobControls = new MMS_Knob_Control[2];
            MasterKnobControl = null;
            Init();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Lazily creates the shared instance under a lock when none has been constructed yet.
        /// </summary>
        public static EngAuxButtonMap_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    if (_instance == null)
                        _instance = new EngAuxButtonMap_ViewModel();

                    return _instance;
                }
            }
        }

        public SelectionCollection<AuxPanelNameModel> SelectedItems
        {
            get;
            private set;
        }

        public List<AuxPanelNameModel> AuxPanelList
        {
            get;
            private set;
        }

        public List<AuxButtonModel> AuxButtonList
        {
            get;
            private set;
        }

        public LogSrcFilterViewModel LogSrcFilterModel
        {
            get;
            private set;
        }

        public ShiftModel AuxButton
        {
            get
            {
                return auxButton;
            }
            set
            {
                if (auxButton != value)
                {
                    auxButton = value;
                    OnPropertyChanged("AuxButton");
                }
            }
        }


        public bool IsReset
        {
            set
            {
                if (isReset != value)
                {
                    isReset = value;
                    OnPropertyChanged("IsReset");
                }
            }
            get { return isReset; }
        }

        public bool IsLocked
        {
            set
            {
                if (isLocked != value)
                {
                    isLocked = value;
                    OnPropertyChanged("IsLocked");
                }
            }
            get { return isLocked; }
        }

        /// <summary>
        /// A value of 0 sets IsReset, and any other value clears it. The ID is also pushed to
        /// SourceListInstance, which the page's constructor assigns and which must be set before
        /// the first change.
        /// </summary>
        public int SelectedLogicalID
        {
            get { return selectedLogID; }
            set
            {
                if (selectedLogID != value)
                {
                    selectedLogID = value;
                    IsReset = (value == 0) ? true : false;
                    SourceListInstance.SetSelectedID(selectedLogID);
                    OnPropertyChanged("SelectedLogicalID");
                }
            }
        }
        #endregion

        #region Private Methods

        private void Init()
        {
            SelectedItems = new SelectionCollection<AuxPanelNameModel>();
            LogSrcFilterModel = new LogSrcFilterViewModel();

            AuxPanelList = new List<AuxPanelNameModel>();
            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfRemoteAuxPanel; i++)
            {
                AuxPanelList.Add(new AuxPanelNameModel(i, this));
            }

            AuxButtonList = new List<AuxButtonModel>();
            for (int i = 0; i < numberOfButtonMap; i++)
            {
                AuxButtonList.Add(new AuxButtonModel(i, this));
            }
        }

        #endregion

        #region Override and Public Methods

        /// <summary>
        /// Only configured panels toggle, but the button rows are refreshed and the first button's
        /// unshifted model becomes current in every case. If that model is already current, no
        /// AuxButton change is raised. Its ShiftID still reaches SelectedLogicalID through Update,
        /// because the model is still checked.
        /// </summary>
        public void ToggleSelection(AuxPanelNameModel model)
        {
            if (model != null && model.IsConfigured)
            {
                SelectedItems.ToggleSelection(model, true, false);
            }
            UpdateButtonMappingSource();
            AuxButton = AuxButtonList[0].UnShiftButton;
        }

        public void UpdateAuxPanel(int index)
        {
            AuxPanelList.ForEach(a => a.UpdateAuxPanel());
        }

        /// <summary>
        /// The current button is renamed after the reload, because its ShiftName is looked up in
        /// that list.
        /// </summary>
        public void UpdateLogicalSource()
        {
            UpdateLogicalSourceList();

            if (AuxButton != null)
            {
                AuxButton.UpdateShiftName();
            }
        }

        /// <summary>
        /// With no panel selected, nothing is refreshed and the button rows keep their last values.
        /// </summary>
        public void UpdateButtonMappingSource()
        {
            AuxPanelNameModel model = SelectedItems.FirstSelected;
            if (model != null)
            {
                AuxButtonList.ForEach(a => a.Update(model.Index));
            }
        }

        #endregion

    }
}
