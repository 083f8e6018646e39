/*
 * Runs a settings page that chooses, for each selected surface bus, what a double press of a
 * crossbar source does, and shows the current choice for every ME row and for the local aux.
 * Clicks on the page change the selection state held in a shared view model, such as the chosen ME
 * row and the set of assigned bus DIDs, or write an action value into device properties. The page
 * listens to the PropertyChanged events of those device properties and of the window model, and
 * turns each change into a message on the UIUpdater queue instead of touching the view model
 * directly. The view model rebuilds the key labels, enable flags and check box states from the
 * device data. Subscriptions made on load or in Resubscribe must be matched by the unsubscriptions
 * in CleanUpResources, since each subscribe call adds another handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Collections.ObjectModel;
using LogNut;
using Devices;
using Devices.CplParameters;
using SharedEnums;
using UIShared.UIUpdate;
using LM = LogNut.LogManager;

using MMS_Master;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    public partial class UserSetups_PPDPOPPrefs : PageBase
    {
        #region --- Private Fields ---

        /// <summary>
        /// Holds the same object that the constructor sets as DataContext, so bindings and
        /// code-behind share one selection state.
        /// </summary>
        private UserSetups_PPDPOPPrefs_ViewModel _viewModel;
        /// <summary>
        /// Builds the queued messages that carry bus, surface and panel-type refreshes back to this
        /// page.
        /// </summary>
        private DPOPPrefsUpdateUIMessageFactory _uiUpdateMessageFactory = new DPOPPrefsUpdateUIMessageFactory();

        #endregion

        #region --- Constructor ---

        public UserSetups_PPDPOPPrefs()
        {
            try
            {
                // The view model constructor stores itself as the static instance, so the Instance
                // read on the next line returns this same object instead of creating a second one.
                DataContext = new UserSetups_PPDPOPPrefs_ViewModel();
                _viewModel = UserSetups_PPDPOPPrefs_ViewModel.Instance;
            
                // Runs after the DataContext is set, so bindings built while the XAML loads
                // already see the view model.
                InitializeComponent();
            }
            catch (Exception e)
            {
                LM.LogException(e);
            }
        }

        #endregion

        #region --- Override Methods ---

        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each subscribe call adds handlers, so this runs once per load and again only
                // through Resubscribe after CleanUpResources has removed them.
                SubscribeToSystemModel();
                SubscribeToSystemPanelType();
                SubscribeToSurfaceMEBusesProperties();
                SubscribeToSurfaceAuxProperties();

                // Detaching here keeps a later Loaded event from subscribing a second time, which
                // would queue each update twice.
                Loaded -= OnLoaded;
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        public override void CleanUpResources()
        {
            try
            {
                // Removes the same handlers that OnLoaded and Resubscribe add, in the same groups,
                // so the device properties and the window model stop holding this page.
                UnsubscribeToSystemModel();
                UnSubscribeToSystemPanelType();
                UnSubscribeToSurfaceMEBusesProperties();
                UnSubscribeToSurfaceAuxProperties();

                // These resets run after the unsubscriptions and before the base cleanup.
                ResetSurfaceMEBusesState();
                ResetSurfaceMEBusesBusState();
                ResetSurfaceAuxPanelState();

                base.CleanUpResources();
            }
            catch (Exception e)
            {
                LM.LogException(e);
            }
        }

        public override void Resubscribe()
        {
            try
            {
                // Mirrors OnLoaded; calling it without a prior CleanUpResources leaves two
                // handlers on each property.
                SubscribeToSystemModel();
                SubscribeToSystemPanelType();
                SubscribeToSurfaceMEBusesProperties();
                SubscribeToSurfaceAuxProperties();
            }
            catch (Exception e)
            {
                LM.LogException(e);
            }
        }

        #endregion

        #region --- Control Event Handlers ---

        /// <summary>
        /// Handles the clicking of different ME buttons.
        /// Sets internal properties as needed.
        /// </summary>
        private void OnMESelectClick(object sender, RoutedEventArgs e)
        {
            try
            {
				// The button Tag holds the ME row index that becomes IsSelectME; a sender of
				// another type makes btn null and the exception is logged.
				Parameter_Group.MMS_Parameter_Group btn = sender as Parameter_Group.MMS_Parameter_Group;

				//Setting _isSelectME will update the button colors.
				ViewModel.IsSelectME = (int)btn.Tag;

				//Buses will need to reset. So clear the dictionary. updatebuses will sync dictionary to checkboxes
				ViewModel.AssignedBuses.Clear();

				// Clearing the dictionary first means the queued bus update sees no assigned
				// buses, so every check box and the select-all box come out unchecked.
				int index = 0;
                OnUpdateBuses(index);
			}
			catch (Exception ex)
			{
				LM.LogException(ex);
			}
		}

		/// <summary>
		/// Handles the clicking of the local aux - or CPU over GPI button.
		/// </summary>
		private void OnLocalAuxClick(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.IsSelectME = ViewModel.LocalAuxIndex;

				//Buses will need to reset. So clear the dictionary. updatebuses will sync dictionary to checkboxes
				ViewModel.AssignedBuses.Clear();

				int index = 0;
                OnUpdateBuses(index);
			}
			catch (Exception ex)
			{
				LM.LogException(ex);
			}
		}

		/// <summary>
		/// Handles the clicking of key bus buttons.
		/// Determines which buttons are enabled.
		/// </summary>
		private void OnBusSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                // Bus check boxes apply only to ME rows; while the local aux is selected,
                // IsSelectME equals LocalAuxIndex, which is not below the count, so the click is
                // ignored.
                if (ViewModel.IsSelectME < SystemResources.Frame.SurfaceMEBuses.Count)
                {
					MMS_Master.CustomControls.MMS_Check_Box btn = sender as MMS_Master.CustomControls.MMS_Check_Box;

					// Tags are 1-based while the Bus list is 0-based; a Tag of 3 selects Bus[2].
					int busIndex = (int)btn.Tag - 1;

                    // Toggles the bus DID in AssignedBuses: a bus already assigned is removed and
                    // an unassigned one is added.
                    AssignedBusesModify((SystemResources.Frame.SurfaceMEBuses[ViewModel.IsSelectME].Bus[busIndex] as DeviceBase).DID);

                    // The index is passed on to the update message; UpdateBuses rebuilds every
                    // check box from AssignedBuses whatever the index is.
                    int index = busIndex;
                    OnUpdateBuses(index);
                }

            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        /// <summary>
        /// Handles the clicking of the No Action button.
        /// Sets the variable of the All assigned buses.
        /// Updates action to NoAction.
        /// </summary>
        private void OnNoActionClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Writes the action to every assigned bus of the selected ME, or to the local aux
                // when that is selected; the same pattern is used by the other action buttons
                // below.
                SetCrossbarSourceDoubleClickAction(PanelDoublePressAction.PD_NO_ACTION);
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        /// <summary>
        /// Handles the clicking of the First Shift button.
        /// Sets the variable of the All assigned buses.
        /// Updates action to FirstShift.
        /// </summary>
        private void OnFirstShiftClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SetCrossbarSourceDoubleClickAction(PanelDoublePressAction.PD_FIRST_SHIFT);
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        /// <summary>
        /// Handles the clicking of the Second Shift button.
        /// Sets the variable of the All assigned buses.
        /// Updates action to SecondShift.
        /// </summary>
        private void OnSecondShiftClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SetCrossbarSourceDoubleClickAction(PanelDoublePressAction.PD_SECOND_SHIFT);
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        /// <summary>
        /// Handles the clicking of the Third Shift button.
        /// Sets the variable of the All assigned buses.
        /// Updates action to ThirdShift.
        /// </summary>
        private void OnThirdShiftClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SetCrossbarSourceDoubleClickAction(PanelDoublePressAction.PD_THIRD_SHIFT);
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        /// <summary>
        /// Handles the clicking of the Fourth Shift button.
        /// Sets the variable of the All assigned buses.
        /// Updates action to FourthShift.
        /// </summary>
        private void OnFourthShiftClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SetCrossbarSourceDoubleClickAction(PanelDoublePressAction.PD_FOURTH_SHIFT);
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        /// <summary>
        /// Handles the clicking of the Vid Proc Menu button.
        /// Sets the variable of the All assigned buses.
        /// Updates action to VideoProcMenu.
        /// </summary>
        private void OnVidProcMenuClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SetCrossbarSourceDoubleClickAction(PanelDoublePressAction.PD_VIDEO_PROC);
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        /// <summary>
        /// Handles the clicking of the Match Default Menu button.
        /// Sets the variable of the All assigned buses.
        /// Updates action to MatchDefaultMenu.
        /// </summary>
        private void OnMatchDefMenuClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SetCrossbarSourceDoubleClickAction(PanelDoublePressAction.PD_MATCH_DEFAULT_MENU);
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        /// <summary>
        /// Handles the clicking of the Select All Checkbox.
        /// Sets all buses either true or false.
        /// </summary>
        private void OnSelectAllClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ViewModel.IsSelectME < SystemResources.Frame.SurfaceMEBuses.Count)
                {
                    // This value goes to the update message when all buses end up selected; the
                    // clearing branch replaces it with 0.
                    int busID = 15;

					MMS_Master.CustomControls.MMS_Check_Box btn = sender as MMS_Master.CustomControls.MMS_Check_Box;

					// The new select-all state is taken as the inverse of the box's IsChecked
					// value as read here, and drives which branch follows.
					ViewModel.IsSelectAllChecked = !btn.IsChecked.Value;

                    // When unchecking, every assignment is dropped, so later action buttons touch
                    // no bus of this ME.
                    if (!ViewModel.IsSelectAllChecked)
                    {
                        ViewModel.AssignedBuses.Clear();
                        busID = 0;
                    }
                    else
                        {
                         // With an empty dictionary every bus can be added without a duplicate
                         // check.
                         if(ViewModel.AssignedBuses.Count()== 0 )
                         {
                            foreach(SurfaceMEBus bus in SystemResources.Frame.SurfaceMEBuses[ViewModel.IsSelectME].Bus)
                            {
                                ViewModel.AssignedBuses.Add((bus as DeviceBase).DID, true);
                            }
                         }
                         else
                         {
                              //All buses true except the selected on. Only add those buses not already in the list.
                              foreach(SurfaceMEBus bus in SystemResources.Frame.SurfaceMEBuses[ViewModel.IsSelectME].Bus)
                              {
                                 // Dictionary.Add throws on a key that is already present, so
                                 // buses toggled on earlier are skipped; either branch ends with
                                 // every bus of the selected ME assigned.
                                 if(!ViewModel.AssignedBuses.ContainsKey((bus as DeviceBase).DID))
                                 ViewModel.AssignedBuses.Add((bus as DeviceBase).DID, true);
                              }
                          }
                    }

                    // The select-all click queues a bus refresh itself instead of going through
                    // OnUpdateBuses, so it can pass its own value.
                    UIUpdateMessage msg = _uiUpdateMessageFactory.CreateUpdateBusesMessage(this, busID);
                    UIUpdater.Instance.MessageQueue.Add(msg);
                }
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        /// <summary>
        /// Handles the update of a surface me property value.
        /// </summary>
        private void OnUpdateSurfaceMEBuses(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Only DeviceProperty senders carry a DID; any other sender is ignored.
                var property = sender as DeviceProperty;

                if (property != null)
                {
                    // The DID encodes the ME and bus numbers, which UpdateSurfaceME in the view
                    // model unpacks with bit masks.
                    int did = (int)property.DID;
                    UIUpdateMessage msg = _uiUpdateMessageFactory.CreateUpdateSurfaceMEMessage(this, did);
                    UIUpdater.Instance.MessageQueue.Add(msg);
                }
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        /// <summary>
        /// Handles the update of a surface aux property value.
        /// </summary>
        private void OnUpdateSurfaceAux(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                var property = sender as DeviceProperty;

                if (property != null)
                {
                    int did = (int)property.DID;
                    UIUpdateMessage msg = _uiUpdateMessageFactory.CreateUpdateSurfaceAuxMessage(this, did);
                    UIUpdater.Instance.MessageQueue.Add(msg);
                }
            }
            catch (Exception ex)
            {
                LM.LogException(ex);
            }
        }

        /// <summary>
        /// Handles the system model property changed.
        /// </summary>
        private void OnSystemModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only PanelType changes matter here; other window model properties raise this handler
            // too and are ignored.
            if (e.PropertyName.Equals("PanelType"))
            {
                UIUpdateMessage msg = _uiUpdateMessageFactory.CreateUpdatE_PanelTypeMessage(this);
                UIUpdater.Instance.MessageQueue.Add(msg);
            }
        }

        #endregion

        #region --- Private Methods ---

        /// <summary>
        /// Sends a reuest to update to the update queue.
        /// </summary>
        private void OnUpdateBuses(int index)
        {

            // The refresh is queued rather than run at once, so the view model recomputes the
            // check boxes when the UIUpdater handles the message.
            UIUpdateMessage msg = _uiUpdateMessageFactory.CreateUpdateBusesMessage(this, index);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        #endregion

        #region --- Private Helper Methods ---

        /// <summary>
        /// Modifies the assigned bus dictionary
        /// </summary>
        /// <param name="did">DID of the bus to add or remove</param>
        private void AssignedBusesModify(E_DID did)
        {
            // AssignedBuses works as a set keyed by DID; only membership is checked elsewhere, and
            // the stored value is always true.
            if(ViewModel.AssignedBuses.ContainsKey(did))
            {
                ViewModel.AssignedBuses.Remove(did);
            }
            else
            {
                ViewModel.AssignedBuses.Add(did, true);
            }
        }

        /// <summary>
        /// Handles a change of the crossbar source double click actioin.
        /// </summary>
        /// <param name="action"></param>
        private void SetCrossbarSourceDoubleClickAction(PanelDoublePressAction action)
        {
            // Picks the target from IsSelectME: an index below the ME count names an ME row, and
            // LocalAuxIndex names the local aux; any other value writes nothing.
            if (ViewModel.IsSelectME < SystemResources.Frame.SurfaceMEBuses.Count)
            {
                foreach (SurfaceMEBus bus in SystemResources.Frame.SurfaceMEBuses[ViewModel.IsSelectME].Bus)
                {
                    if (ViewModel.AssignedBuses.ContainsKey((bus as DeviceBase).DID))
                    {
                        // A null Property is skipped, so a bus whose value is not set is left as
                        // it is.
                        if (bus.CrossbarSourceDoubleClickAction.Property != null)
                        {
                            // Labels are not updated here; the new value reaches the display
                            // through the PropertyChanged handler attached in
                            // SubscribeToSurfaceMEBusesProperties.
                            bus.CrossbarSourceDoubleClickAction.Property = (Convert.ToInt16(action));
                        }
                    }
                }
            }
            else if (ViewModel.IsSelectME.Equals(ViewModel.LocalAuxIndex))
            {
                // The local aux has a single action value and ignores AssignedBuses.
                if (SystemResources.Frame.SurfaceAux.CrossbarSourceDoubleClickAction.Property != null)
                {
                    SystemResources.Frame.SurfaceAux.CrossbarSourceDoubleClickAction.Property = (Convert.ToInt16(action));
                }
            }
            
        }

		#region --- Subscription Methods ---

		private void SubscribeToSurfaceMEBusesProperties()
		{
			// Walks every bus of every ME row so that a change on any bus queues a refresh, not
			// just on buses of the selected row.
			for (int mIndex = 0; mIndex < SystemResources.Frame.SurfaceMEBuses.Count; mIndex++)
			{
				for (int bIndex = 0; bIndex < SystemResources.Frame.SurfaceMEBuses[mIndex].Bus.Count; bIndex++)
				{
					DeviceProperty busCSDCA = SystemResources.Frame.SurfaceMEBuses[mIndex].Bus[bIndex].CrossbarSourceDoubleClickAction as DeviceProperty;
					// Each call adds one more handler, so subscribing twice without unsubscribing
					// queues two refreshes per change.
					busCSDCA.PropertyChanged += new PropertyChangedEventHandler(OnUpdateSurfaceMEBuses);
				}
			}
		}

		private void UnSubscribeToSurfaceMEBusesProperties()
		{
			for (int mIndex = 0; mIndex < SystemResources.Frame.SurfaceMEBuses.Count; mIndex++)
			{
				for (int bIndex = 0; bIndex < SystemResources.Frame.SurfaceMEBuses[mIndex].Bus.Count; bIndex++)
				{
					DeviceProperty busCSDCA = SystemResources.Frame.SurfaceMEBuses[mIndex].Bus[bIndex].CrossbarSourceDoubleClickAction as DeviceProperty;
					// A new delegate for the same method and target compares equal to the one
					// added earlier, so this removes the handler attached above.
					busCSDCA.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateSurfaceMEBuses);
				}
			}
		}

		private void SubscribeToSurfaceAuxProperties()
		{
			DeviceProperty CSDCA = SystemResources.Frame.SurfaceAux.CrossbarSourceDoubleClickAction as DeviceProperty;
			// Covers the single aux action property; UnSubscribeToSurfaceAuxProperties removes the
			// same handler.
			CSDCA.PropertyChanged += new PropertyChangedEventHandler(OnUpdateSurfaceAux);
		}

		private void UnSubscribeToSurfaceAuxProperties()
		{
			DeviceProperty CSDCA = SystemResources.Frame.SurfaceAux.CrossbarSourceDoubleClickAction as DeviceProperty;
			// Must match the subscription above, or the aux property keeps this page alive after
			// cleanup.
			CSDCA.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateSurfaceAux);
		}

		private void SubscribeToSystemPanelType()
        {
            MMS_Window_Model model = MMS_Window_Model.GetInstance();
            model.PropertyChanged += new PropertyChangedEventHandler(OnSystemModelPropertyChanged);
            // Runs the handler once with a faked PanelType change so a panel-type refresh is
            // queued right away instead of waiting for the first real change.
            OnSystemModelPropertyChanged(null, new PropertyChangedEventArgs("PanelType"));
        }

        private void UnSubscribeToSystemPanelType()
        {
            MMS_Window_Model model = MMS_Window_Model.GetInstance();
            // Removes the handler added by SubscribeToSystemPanelType; the method-group form
            // compares equal to the delegate created there.
            model.PropertyChanged -= OnSystemModelPropertyChanged;
        }
		#endregion

		#endregion

		#region --- Properties ---
		/// <summary>
		/// Exposes the view model to the base page; the setter casts, so a model of any other type
		/// throws InvalidCastException.
		/// </summary>
		public override PageModelBase PageModel
        {
            get { return _viewModel; }
            protected set { _viewModel = (UserSetups_PPDPOPPrefs_ViewModel)value; }
        }

        public UserSetups_PPDPOPPrefs_ViewModel ViewModel
        {
            get { return this._viewModel; }
        }

        #endregion
    }



    /// <summary>
    /// Holds the page state the XAML binds to: the selected ME or aux, the assigned bus set, the
    /// select-all state, a row model per ME and BME, one check box flag per bus and the local aux
    /// model. The update methods copy values from SystemResources.Frame into these models.
    /// </summary>
    public class UserSetups_PPDPOPPrefs_ViewModel : PageModelBase, ISelectMEPageModel
    {
        #region --- Private Fields ---

        /// <summary>
        /// Guards the lazy creation in Instance; the constructor assigns _instance without this
        /// lock.
        /// </summary>
        private static readonly object syncLock = new object();
        private static UserSetups_PPDPOPPrefs_ViewModel _instance;

        private bool isSelectAllChecked = false;
        /// <summary>
        /// Index of the selected row: an ME row below SurfaceMEBuses.Count, or LocalAuxIndex for
        /// the local aux.
        /// </summary>
        private int isSelectME = 0;
		private int localAuxIndex;

        private bool isTakoPanel;
        /// <summary>
        /// Holds only DIDs of buses on the selected ME, because every ME or aux selection clears
        /// it; UpdateIsSelectedAllChecked relies on this when it compares counts.
        /// </summary>
        private Dictionary<E_DID, bool> assignedBuses = new Dictionary<E_DID, bool>();

		#endregion

		#region --- Properties ---

		public bool IsSelectAllChecked
		{
			get
			{
				return this.isSelectAllChecked;
			}
			set
			{
				if (this.isSelectAllChecked != value)
				{
					this.isSelectAllChecked = value;
					OnPropertyChanged("IsSelectAllChecked");
				}
			}
		}

		/// <summary>
		/// Raises change notification only when the value differs, so choosing the row already
		/// selected sends nothing.
		/// </summary>
		public int IsSelectME

		{
			get
			{
				return this.isSelectME;
			}
			set
			{
				if (this.isSelectME != value)
				{
					this.isSelectME = value;
					OnPropertyChanged("IsSelectME");
				}
			}
		}

		public int LocalAuxIndex
		{
			get
			{
				return this.localAuxIndex;
			}
		}

		/// <summary>
		/// Exposed as the live dictionary; the page edits it directly and then queues UpdateBuses
		/// to resync the check boxes.
		/// </summary>
		public Dictionary<E_DID, bool> AssignedBuses
        {
            get
            {
                return this.assignedBuses;
            }
        }

		/// <summary>
		/// Set from PageHelper.IsTakoPanel in UpdatE_PanelType; when true, the aux lower action
		/// label is left empty.
		/// </summary>
		public bool IsTakoPanel
		{
			get
			{
				return this.isTakoPanel;
			}
			set
			{
				if (this.isTakoPanel != value)
				{
					this.isTakoPanel = value;
					OnPropertyChanged("IsTakoPanel");
				}
			}
		}

		#endregion

		#region --- New Properties ---

		public ObservableCollection<SurfaceMEModel> SurfaceMEListModel { get; private set; }

		public ObservableCollection<bool> SurfaceBusesListModel { get; private set; }

		public SurfaceAuxModel SurfaceLocalAuxModel { get; private set; }

		#endregion

		#region --- Constructor ---
		/// <summary>
		/// Builds the row, aux and bus models from the frame counts before knob setup.
		/// </summary>
		public UserSetups_PPDPOPPrefs_ViewModel()
		{
			try
			{
				// Every construction replaces the static instance, so Instance afterwards refers
				// to the newest view model, such as the one created by the latest page.
				_instance = this;
				Initialize();

				// Allocates five empty knob control slots and no master knob.
				KnobControls = new MMS_Knob_Control[5];
				MasterKnobControl = null;
			}
			catch (Exception e)
			{
				LM.LogException(e);
			}
		}

        /// <summary>
        /// Creates a view model only when none has been built yet; otherwise it returns the one
        /// stored by the last constructor.
        /// </summary>
        public static UserSetups_PPDPOPPrefs_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    if(_instance == null)
                        _instance = new UserSetups_PPDPOPPrefs_ViewModel();

                    return _instance;
                }
            }
        }

        #endregion

        #region --- Update Methods ---

        /// <summary>
        /// Updates the etire surface me model in one call
        /// </summary>
        /// <param name="index"></param>
        public void UpdateSurfaceME(int index)
        {
            try
            {
                // Both helpers decode the same DID: for 0x0321 the ME number is (0x0020 >> 4) = 2
                // and the bus number is (0x0300 >> 8) - 1 = 2.
                UpdateDPOPAction(GetMEIDFromSurfaceMEDID(index), GetBusIDFromSurfaceBusID(index));
                UpdateMEIsEnabled(GetMEIDFromSurfaceMEDID(index));
            }
            catch (Exception e)
            {
                LM.LogException(e);
            }
        }

        public void UpdateSurfaceAux(int index)
        {
            try
            {
                // The index is not used; the aux has one action property, so the whole aux model
                // is refreshed.
                UpdateAuxDPOPAction();
            }
            catch (Exception e)
            {
                LM.LogException(e);
            }
        }

        /// <summary>
        /// Updates the busses when the meIndex changes.
        /// </summary>
        /// <param name="index"></param>
        public void UpdateBuses(int index)
        {
            try
            {
                // The index is not used; both steps recompute from IsSelectME and AssignedBuses.
                UpdateIsSelectedAllChecked();
                UpdateBusesIsChecked();
            }
            catch (Exception e)
            {
                LM.LogException(e);
            }
        }

        #endregion

        #region --- Helper Update Methods ---

        private void Initialize()
        {
            // The ME list is built before the aux model, and the aux index is one past the last ME
            // or BME row.
            InitializeSurfaceMEList();
            InitializeSurfaceAux();
            InitializeSurfaceBuses();
        }

        private void InitializeSurfaceMEList()
        {
            SurfaceMEListModel = new ObservableCollection<SurfaceMEModel>();

            // One row model per ME plus per BME; with 4 MEs and 1 BME, rows 0 to 4 are created.
            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfMEID + SystemResources.Frame.ResourceModel.NumberOfBMEPerFrame; ++i)
            {
                SurfaceMEListModel.Add(new SurfaceMEModel(i, this));
            }
        }

        private void InitializeSurfaceAux()
        {
            // This index sits just past the ME and BME rows. Code that handles only ME rows is
            // guarded by IsSelectME < SurfaceMEBuses.Count, so the aux branches are reached only
            // while this value is not below that count. For example, NumberOfMEID 4 with no BMEs
            // gives aux index 4.
            localAuxIndex = SystemResources.Frame.ResourceModel.NumberOfMEID + SystemResources.Frame.ResourceModel.NumberOfBMEPerFrame;
            SurfaceLocalAuxModel = new SurfaceAuxModel(localAuxIndex, this);
        }

        private void InitializeSurfaceBuses()
        {
            //Dont care what they are as long as they are false
            SurfaceBusesListModel = new ObservableCollection<bool>();
            // One flag per bus ID; UpdateBusesIsChecked indexes this list with the bus number
            // taken from each DID.
            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfMEBusID; ++i)
            {
                SurfaceBusesListModel.Add(false);
            }
        }

        /// <summary>
        /// Gets the ME DID from the D_DID. Bitwise operations.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private int GetMEIDFromSurfaceMEDID(int index)
        {
            // Keeps bits 4 to 7 of the DID; 0x00A5 gives 0x00A0 >> 4 = 10.
            return (index & 0x00F0)>>4;
        }

        /// <summary>
        /// Gets the bus id from the Did. Bitwise operations.
        /// DID indexing starts at 1, so must -1. index arithmatic has a zero minimum.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private int GetBusIDFromSurfaceBusID(int index)
        {
            // Bits 8 to 11 hold a 1-based bus number, so 0x0100 gives bus index 0.
            int value = (index & 0x0F00)>>8;
            return (value-1);
        }

        private string GetActionDisplayName(int action)
        {
            // Stays as "---" for PD_NO_ACTION and for any value not matched below.
            string displayName = "---";
            switch (action)
            {
                case (int)PanelDoublePressAction.PD_FIRST_SHIFT:
                    // Each label comes from the localization XML by XPath; the InnerText of the
                    // matched node is the display text.
                    displayName = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/First_Shift").InnerText;
                    break;

                case (int)PanelDoublePressAction.PD_SECOND_SHIFT:
                    displayName = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/SecondShift").InnerText;
                    break;

                case (int)PanelDoublePressAction.PD_THIRD_SHIFT:
                    displayName = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/ThirdShift").InnerText;
                    break;

                case (int)PanelDoublePressAction.PD_FOURTH_SHIFT:
                    displayName = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/FourthShift").InnerText;
                    break;

                case (int)PanelDoublePressAction.PD_VIDEO_PROC:
                    displayName = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/VideoProc").InnerText;
                    break;

                case (int)PanelDoublePressAction.PD_MATCH_DEFAULT_MENU:
                    displayName = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/MatchDef").InnerText;
                    break;
            }
            return displayName;
        }

        private void UpdateMEIsEnabled(int meID)
        {
            //enable key emulation
            if ((SystemResources.Frame.ME[(meID)].IsEnabled.Property) != null)
            {
                // Copies the ME enable flag only when the device value is present; otherwise the
                // row keeps its previous state.
                SurfaceMEListModel[meID].IsEnabled = Convert.ToBoolean(SystemResources.Frame.ME[(meID)].IsEnabled.Property);

            }

            // If the selected ME becomes disabled, the selection moves to the local aux so the
            // actions cannot target a disabled row.
            if (IsSelectME.Equals(meID) && SurfaceMEListModel[meID].IsEnabled.Equals(false))
            {
                IsSelectME = LocalAuxIndex;
            }
        }

        private void UpdateDPOPAction(int meID, int busID )
        {
            // Both checks keep the indexer in range; a BME row or a bus outside the list updates
            // nothing.
            if (meID < SystemResources.Frame.SurfaceMEBuses.Count)
            {
                if (busID < SystemResources.Frame.SurfaceMEBuses[meID].Bus.Count)
                {

					// A missing value leaves the existing label unchanged.
					if (SystemResources.Frame.SurfaceMEBuses[meID].Bus[busID].CrossbarSourceDoubleClickAction.Property != null)
					{
						int actionValue = Convert.ToInt16(SystemResources.Frame.SurfaceMEBuses[meID].Bus[busID].CrossbarSourceDoubleClickAction.Property);
						string actionName = GetActionDisplayName(actionValue);

						// Bus indices 0 to 7 are the key buses K1 to K8, and 8 to 13 are the A, B,
						// C, D, U1 and U2 buses; any other index is ignored.
						switch (busID)
						{
							case 0:
								SurfaceMEListModel[meID].K1Action = actionName;
								break;

							case 1:
								SurfaceMEListModel[meID].K2Action = actionName;
								break;

							case 2:
								SurfaceMEListModel[meID].K3Action = actionName;
								break;

							case 3:
								SurfaceMEListModel[meID].K4Action = actionName;
								break;

							case 4:
								SurfaceMEListModel[meID].K5Action = actionName;
								break;

							case 5:
								SurfaceMEListModel[meID].K6Action = actionName;
								break;

							case 6:
								SurfaceMEListModel[meID].K7Action = actionName;
								break;

							case 7:
								SurfaceMEListModel[meID].K8Action = actionName;
								break;

							// UpdateSystemModel refreshes only this case and the next one.
							case 8:
								SurfaceMEListModel[meID].ABusAction = actionName;
								break;

							case 9:
								SurfaceMEListModel[meID].BBusAction = actionName;
								break;

							case 10:
								SurfaceMEListModel[meID].CBusAction = actionName;
								break;

							case 11:
								SurfaceMEListModel[meID].DBusAction = actionName;
								break;

							case 12:
								SurfaceMEListModel[meID].U1BusAction = actionName;
								break;

							case 13:
								SurfaceMEListModel[meID].U2BusAction = actionName;
								break;
						}
					}
				}
			}
        }

        private void UpdateAuxDPOPAction()
        {
            if (SystemResources.Frame.SurfaceAux.CrossbarSourceDoubleClickAction.Property != null)
            {
                int actionValue = Convert.ToInt16(SystemResources.Frame.SurfaceAux.CrossbarSourceDoubleClickAction.Property);

                SurfaceLocalAuxModel.UpperAction = GetActionDisplayName(actionValue);

				// On the panel that IsTakoPanel flags, only the upper label is shown; on other
				// panels both labels show the same action.
				if (!IsTakoPanel)
                {                   
                    SurfaceLocalAuxModel.LowerAction = GetActionDisplayName(actionValue);
                }
                else
                {
                    SurfaceLocalAuxModel.LowerAction = string.Empty;
                }
            }
        }

        private void UpdateIsSelectedAllChecked()
        {
            if (IsSelectME < SystemResources.Frame.SurfaceMEBuses.Count)
            {
                // Because AssignedBuses holds only buses of the selected ME, equal counts mean
                // every bus is assigned; with 14 buses, 14 entries check the box and 13 clear it.
                if (AssignedBuses.Count == SystemResources.Frame.SurfaceMEBuses[IsSelectME].Bus.Count)
                {
                    IsSelectAllChecked = true;
                }
                else
                {
                    IsSelectAllChecked = false;
                }
            }
        }

        private void UpdateBusesIsChecked()
        {
            // Clears every flag first, so buses removed from AssignedBuses become unchecked.
            for (int i = 0; i < SurfaceBusesListModel.Count; ++i)
            {
                SurfaceBusesListModel[i] = false;
            }

            // Each DID's bus nibble picks the flag: a key of 0x0321 sets index 2.
            foreach( KeyValuePair<E_DID, bool> bus in AssignedBuses)
            {
                int busID = GetBusIDFromSurfaceBusID((int)bus.Key);
                SurfaceBusesListModel[busID] = bus.Value;
            }
        }

        #endregion

        #region --- Game Mode Methods ---

        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            foreach (var surface in SurfaceMEListModel)
            {
                // Only bus indices 8 and 9, the A and B buses in UpdateDPOPAction, are refreshed
                // for each row; rows past the ME count are skipped by its range check.
                UpdateDPOPAction(surface.MEIndex, 8);
                UpdateDPOPAction(surface.MEIndex, 9);
            }
        }

        #endregion

        #region --- Panel Changed Methods ---

        public void UpdatE_PanelType()
        {
            // The aux labels depend on the panel type, so they are rebuilt right after the flag
            // changes.
            IsTakoPanel = PageHelper.IsTakoPanel;
            UpdateAuxDPOPAction();
        }
        #endregion
    }

	/// <summary>
	/// Enables a control when it is bound to a non-empty list of button mappings.
	/// </summary>
	public class ButtonMapIsEnabledConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			try
			{
				if (Converters.IsValueValid(value))
				{
					// A value that is not a list leaves values null; the resulting exception is
					// logged and DoNothing is returned.
					List<ButtonMappingIDType> values = value as List<ButtonMappingIDType>;
					
					//Not Implemented disable.
					if (values.Count == 0)
						return false;

					return true;
				}
				else
				{
					// Binding.DoNothing leaves the target property at its current value.
					return System.Windows.Data.Binding.DoNothing;
				}
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
				return System.Windows.Data.Binding.DoNothing;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return System.Windows.Data.Binding.DoNothing;
		}
	}

	/// <summary>
	/// Checks the box when the bound string is "none", compared without regard to case, so "None"
	/// also gives true.
	/// </summary>
	public class ShowAllIsCheckedConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			try
			{
				if (Converters.IsValueValid(value))
				{
					string resource = value as string;

					// A value that is not a string leaves resource null; the exception is logged
					// and the binding target is left unchanged.
					if (resource.ToLower().Equals("none"))
						return true;
					else
						return false;
				}
				else
				{
					return System.Windows.Data.Binding.DoNothing;
				}
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
				return System.Windows.Data.Binding.DoNothing;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// One-way only: changes to the check box are never written back to the source.
			return System.Windows.Data.Binding.DoNothing;
		}
	}
}
