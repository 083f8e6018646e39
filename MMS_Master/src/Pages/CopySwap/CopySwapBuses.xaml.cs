/*
 * Code-behind for a page where the user picks a source bus and a destination bus and then runs
 * Copy, Swap or Undo on the frame's CopySwapBus. Each side is either an ME with one of its keyers,
 * chosen on the ME tab, or an aux output. The selections live in a CopySwapBusesModel taken from
 * the page resources. Routed-command handlers and toggle-button events update the model's offsets
 * and current-selection flags, and GetBusOffsetValues turns those into the four integers sent to
 * the frame. On load and on Resubscribe the page listens for changes to the current suite, the aux
 * names and the keyer avatars. Aux changes redraw button names directly, while keyer changes are
 * queued as UI update messages.
 */
using CsLib;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Devices;
using LogNut;
using SharedEnums;
using System.ComponentModel;
using Devices.CplParameters;
using MMS_Master.CustomControls;
using UIShared;
using UIShared.UIUpdate;
using DesignerProperties = CsLib.DesignerProperties;


namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    /// Interaction logic for CopySwapBuses.xaml
    /// </summary>
    public partial class CopySwapBuses : PageBase
    {
        #region Private Members
        /// <summary>
        /// Model instance read from the ObjectDataProvider resource in the constructor, so XAML
        /// bindings and this code share one object. It stays null if the constructor fails before
        /// that assignment, which is why the IsEnabledChanged handlers test it.
        /// </summary>
        private CopySwapBusesModel CopySwapBusesModel;
        /// <summary>
        /// The WhatSuiteAmI device property. Its Property value, cast to int, is the suite index
        /// that UpdateAuxBusDisplayName compares against, so only the current suite's aux names
        /// reach the buttons. OnSuiteChanged replaces it with the sender.
        /// </summary>
        private DeviceProperty currSuite; 
        #endregion Private Members

        #region Public Commands
        /// <summary>
        /// Routed commands owned by this page type, one per user action. The protected Execute*
        /// methods below have the executed-handler signature that a CommandBinding for them needs.
        /// </summary>
        public static RoutedCommand SourceMESelect = new RoutedCommand("SourceMESelect", typeof(CopySwapBuses));
        public static RoutedCommand DestMESelect = new RoutedCommand("DestMESelect", typeof(CopySwapBuses));
        public static RoutedCommand SourceKeyerSelect = new RoutedCommand("SourceKeyerSelect", typeof(CopySwapBuses));
        public static RoutedCommand DestKeyerSelect = new RoutedCommand("DestKeyerSelect", typeof(CopySwapBuses));
        public static RoutedCommand NearToFarSelect = new RoutedCommand("NearToFarSelect", typeof(CopySwapBuses));
        public static RoutedCommand Copy = new RoutedCommand("Copy", typeof(CopySwapBuses));
        public static RoutedCommand Swap = new RoutedCommand("Swap", typeof(CopySwapBuses));
        public static RoutedCommand Undo = new RoutedCommand("Undo", typeof(CopySwapBuses));

        /// <summary>
        /// Set in the constructor to a RelayCommand around OnFromAuxButtonOutputSelect, so a bound
        /// aux button can pass its CopySwapAuxModel as the command parameter.
        /// </summary>
        public ICommand FromAuxOutputSelect
        {
            get;
            set;
        }

        /// <summary>
        /// Set in the constructor to a RelayCommand around OnToAuxButtonOutputSelect, the
        /// destination-side counterpart of FromAuxOutputSelect.
        /// </summary>
        public ICommand ToAuxOutputSelect
        {
            get;
            set;
        }
        #endregion Public Commands

        /// <summary>
        /// A single factory reused for every keyer avatar change; OnUpdateKeyers uses it to build
        /// the messages it puts on the UIUpdater queue.
        /// </summary>
        private KeyerStatusUpdateUIMessageFactory uiUpdateMessageFactory = new KeyerStatusUpdateUIMessageFactory();

        #region Constructor
        /// <summary>
        /// Constructor of CopySwapBuses
        /// </summary>
        public CopySwapBuses()
        {
            // Any failure below is logged and the page is still constructed, possibly with the
            // model, currSuite or the initial selection left unset.
            try
            {
                InitializeComponent();

                // The provider's Data is the model. If the resource is missing or of another type,
                // the cast gives null, the next line throws, and the catch block logs it.
                ObjectDataProvider provider = this.Resources["CopySwapBusesModel"] as ObjectDataProvider;
                CopySwapBusesModel = provider.Data as CopySwapBusesModel;

                FromAuxOutputSelect = new RelayCommand(OnFromAuxButtonOutputSelect);
                ToAuxOutputSelect = new RelayCommand(OnToAuxButtonOutputSelect);

                // Copies the frame's BusInhibit into the model so the page can bind to it;
                // OnUpdateBusHoldInhibitBusCopy later flips such a property through a button Tag.
                CopySwapBusesModel.BusInhibit = SystemResources.Frame.CopySwapBus.BusInhibit;
                // currSuite must be set before any aux name update runs, because
                // UpdateAuxBusDisplayName reads currSuite.Property without a null check.
                currSuite = Devices.Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty;

                int currSuiteValue = (int)currSuite.Property;
                // Runs after InitializeComponent because it stores the From_ME_Tab and To_ME_Tab
                // elements created there. Both init calls index element 0 of the aux, ME and keyer
                // lists, so those lists must not be empty.
                InitializeCurrSelected();
                InitializeBuses();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// Assign the initial Aux, ME and Keyer bus offsets
        /// </summary>
        private void InitializeBuses()
        {
            // Both sides start on ME1 with Keyer1, so until the user changes anything the ME-tab
            // source and destination are 96 + 0 = 96.
            CopySwapBusesModel.MeEBusOffsetFrom = GetMeEBusOffset("ME1");
            CopySwapBusesModel.MeEBusOffsetTo = GetMeEBusOffset("ME1");

            CopySwapBusesModel.KeyerBusOffsetFrom = GetKeyerBkgndBusOffset("Keyer1");
            CopySwapBusesModel.KeyerBusOffsetTo = GetKeyerBkgndBusOffset("Keyer1");

            // The aux offsets start from the first entry of each list, matching the aux buttons
            // that InitializeCurrSelected checks.
            CopySwapBusesModel.AuxBusOffsetFrom = CopySwapBusesModel.FromAuxBusList[0].AuxBusOffset;
            CopySwapBusesModel.AuxBusOffsetTo = CopySwapBusesModel.ToAuxBusList[0].AuxBusOffset;

        }

        /// <summary>
        /// Marks the same defaults that InitializeBuses gives offsets to: the first aux button
        /// checked, the ME tab current, and the first ME with its first keyer current on each side.
        /// Keeping both in step means the highlighted buttons match the offsets a first Copy would
        /// use.
        /// </summary>
        private void InitializeCurrSelected()
        {
            CopySwapBusesModel.CurrentFromButtons.CurrAuxButton = CopySwapBusesModel.FromAuxBusList[0];
            CopySwapBusesModel.CurrentFromButtons.CurrAuxButton.IsChecked = true;
            CopySwapBusesModel.CurrentFromButtons.CurrTabItem = From_ME_Tab;

            CopySwapBusesModel.CurrentToButtons.CurrAuxButton = CopySwapBusesModel.ToAuxBusList[0];
            CopySwapBusesModel.CurrentToButtons.CurrAuxButton.IsChecked = true;
            CopySwapBusesModel.CurrentToButtons.CurrTabItem = To_ME_Tab;

            CopySwapBusesModel.FromMEKeyer[0].IsCurrentME = true;
            CopySwapBusesModel.ToMEKeyer[0].IsCurrentME = true;

            CopySwapBusesModel.FromMEKeyer[0].Keyer[0].IsCurrentKeyer = true;
            CopySwapBusesModel.ToMEKeyer[0].Keyer[0].IsCurrentKeyer = true;
        }

        /// <summary>
        /// Hooks suite, keyer and aux name changes after the base load handling. The same three
        /// subscriptions are made again on every load and on every Resubscribe.
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            base.OnLoaded(sender, e);
            SubscribeToCurrentSuite();
            SubscribeToKeyerProperties();
            SubscribeToAuxBusListProperties();
        }

        /// <summary>
        /// Makes the same three subscriptions as OnLoaded, then lets the base class resubscribe.
        /// </summary>
        public override void Resubscribe()
        {
            SubscribeToCurrentSuite();
            SubscribeToKeyerProperties();
            SubscribeToAuxBusListProperties();
            base.Resubscribe();

        }

        #region Subscribe & UnSubscribe

        /// <summary>
        /// Hooks the AuxVVKName of every aux mapping in every suite, not just the current one.
        /// OnUpdateAuxBus and UpdateAuxBusDisplayName filter the changes down to the current suite.
        /// </summary>
        private void SubscribeToAuxBusListProperties()
        {
            for (int s = 0; s < SystemResources.Frame.AuxMappingPerSuite.Count; s++)
            {
                for (int i = 0; i < SystemResources.Frame.AuxMappingPerSuite[s].Length; i++)
                {
                    DeviceProperty auxVVKName = SystemResources.Frame.AuxMappingPerSuite[s][i].AuxVVKName as DeviceProperty;
                    auxVVKName.PropertyChanged += OnUpdateAuxBus;
                }
            }
        }

        /// <summary>
        /// When the suite changes, OnSuiteChanged redraws every aux name for the new suite.
        /// </summary>
        private void SubscribeToCurrentSuite()
        {
            (Devices.Frame.Instance.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged += OnSuiteChanged;
        }


		/// <summary>
		/// Hooks keyer avatar changes for each ME and for each eDPM channel. If EnableBMESub is
		/// off, the first ME whose DID is above DID_2M_2M_ME3 ends the method with return, so the
		/// eDPM loop after it is also skipped in that case.
		/// </summary>
		private void SubscribeToKeyerProperties()
		{
			try
			{
				foreach (MixEffectBase me in SystemResources.Frame.ME)
				{
				    if (!MMS_Window_Model.GetInstance().EnableBMESub && me.DID > E_DID.DID_2M_2M_ME3)
				        return;

				    // With Enable8KeyerSub off, the break comes when sanity reaches 6, so at most
				    // six keyers per ME are hooked, indices 0 to 5. With it on, every keyer is
				    // hooked.
				    int sanity = 0;
				    foreach (Keyer keyer in me.Keyers)
				    {
				        if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && sanity > 5)
				        {
				            break;
				        }
				        DeviceProperty keyerAvatar = keyer.KeyerAvatar as DeviceProperty;
				        keyerAvatar.PropertyChanged += OnUpdateKeyers;
				        sanity++;
                    }
				}

                Devices.eDPM inst = SystemResources.Frame.EDPM[0];  // we only have one eDPM instance
                // The eDPM channels are hooked with the same limit of six, using their own
                // counter.
                int splits8Sanity = 0;
                foreach (eDPMChannel chnl in inst.Channel)
                {
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && splits8Sanity > 5)
                    {
                        break;
                    }
                    DeviceProperty keyerAvatar = chnl.KeyerAvatar as DeviceProperty;
                    keyerAvatar.PropertyChanged += OnUpdateKeyers;
                    splits8Sanity++;
                }
            }
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

        /// <summary>
        /// Mirror of SubscribeToAuxBusListProperties, removing OnUpdateAuxBus from the same
        /// properties. Removing a handler that was never added does nothing.
        /// </summary>
        private void UnSubscribeToAuxBusListProperties()
        {
            for (int s = 0; s < SystemResources.Frame.AuxMappingPerSuite.Count; s++)
            {
                for (int i = 0; i < SystemResources.Frame.AuxMappingPerSuite[s].Length; i++)
                {
                    DeviceProperty auxVVKName = SystemResources.Frame.AuxMappingPerSuite[s][i].AuxVVKName as DeviceProperty;
                    auxVVKName.PropertyChanged -= OnUpdateAuxBus;
                }
            }
        }

        /// <summary>
        /// Removes the OnSuiteChanged handler added by SubscribeToCurrentSuite.
        /// </summary>
        private void UnSubscribeToCurrentSuite()
        {
            (Devices.Frame.Instance.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged -= OnSuiteChanged;
        }


		/// <summary>
		/// Mirror of SubscribeToKeyerProperties with the same EnableBMESub return and the same
		/// six-keyer limits, so it removes handlers from the same avatars that were hooked.
		/// </summary>
		private void UnSubscribeToKeyerProperties()
		{
			try
			{
				foreach (MixEffectBase me in SystemResources.Frame.ME)
				{
				    if (!MMS_Window_Model.GetInstance().EnableBMESub && me.DID > E_DID.DID_2M_2M_ME3)
				        return;

				    int sanity = 0;
					foreach (Keyer keyer in me.Keyers)
					{
				        if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && sanity > 5)
				        {
				            break;
				        }
						DeviceProperty keyerAvatar = keyer.KeyerAvatar as DeviceProperty;
						keyerAvatar.PropertyChanged -= OnUpdateKeyers;
                        sanity++;
                    }
				}

                Devices.eDPM inst = SystemResources.Frame.EDPM[0];  // we only have one eDPM instance
                int splits8Sanity = 0;
                foreach (eDPMChannel chnl in inst.Channel)
                {
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && splits8Sanity > 5)
                    {
                        break;
                    }
                    DeviceProperty keyerAvatar = chnl.KeyerAvatar as DeviceProperty;
                    keyerAvatar.PropertyChanged -= OnUpdateKeyers;
                    splits8Sanity++;
                }
            }
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		} 

		#endregion

        /// <summary>
        /// Flips the boolean IProperty stored in the clicked ToggleButton's Tag.
        /// Convert.ToBoolean(null) gives false, so a null value becomes true. A source without a
        /// ToggleButton or IProperty Tag throws, and the exception is logged.
        /// </summary>
        private void OnUpdateBusHoldInhibitBusCopy(object sender, RoutedEventArgs e)
        {
            try
            {
                ToggleButton toggleButton = e.OriginalSource as ToggleButton;
                IProperty iProp = toggleButton.Tag as IProperty;
                iProp.Property = !Convert.ToBoolean(iProp.Property);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);            
            }
        }

        /// <summary>
        /// A aux bus name changed, notify CopySwapAuxModel to update its button display name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateAuxBus(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Nothing runs in the designer, where no device data exists.
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    DeviceProperty deviceProperty = sender as DeviceProperty;
                    if (deviceProperty != null)
                    {
                        // The DID packs the aux index in the low byte and the suite in bits 20 to
                        // 23. For example, DID 0x00300005 gives auxID 5 and suiteID 3, and the
                        // name is redrawn only if suite 3 is current.
                        int did = (int)deviceProperty.DID;
                        int auxID = did & (0x000000ff);
                        int suiteID = (did & (0x00f00000)) >> 20;
                        UpdateAuxBusDisplayName(auxID, suiteID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);                
            }
        }

        /// <summary>
        /// A keyer avatar changed, queue a UI update of the related buttons.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateKeyers(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Skipped in the designer. Outside it, the keyer change is not handled here; a
                // message carrying the sender's DID is put on the UIUpdater queue.
                if (!DesignerProperties.IsInDesignMode)
                {
                    DeviceProperty deviceProperty = sender as DeviceProperty;
                    if (deviceProperty != null)
                    {
                        int did = Convert.ToInt32(deviceProperty.DID);
                        UIUpdateMessage uiMessage = uiUpdateMessageFactory.CreateUpdateKeyerMessage(this, did);
                        UIUpdater.Instance.MessageQueue.Add(uiMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// A Aux button is checked, save the current Aux to the Model.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFromAuxButtonChecked(object sender, RoutedEventArgs e)
        {
            // Makes the from-side aux buttons behave like a radio group: the checked button's
            // model becomes current and every other model in FromAuxBusList is unchecked.
            // AuxBusOffsetFrom is not changed here; FromAuxOutputSelect changes it.
            MMS_Toggle_Button fromAux = sender as MMS_Toggle_Button;
            CopySwapAuxModel auxButton = fromAux?.DataContext as CopySwapAuxModel;
            if (auxButton != null)
            {
                CopySwapBusesModel.CurrentFromButtons.CurrAuxButton = auxButton;

                foreach (CopySwapAuxModel auxModel in CopySwapBusesModel.FromAuxBusList)
                {
                    if (auxModel != auxButton)
                    {
                        auxModel.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// A Aux button is checked, save the current Aux to the Model.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnToAuxButtonChecked(object sender, RoutedEventArgs e)
        {
            // Same radio-group behaviour for ToAuxBusList and CurrentToButtons.
            MMS_Toggle_Button fromAux = sender as MMS_Toggle_Button;
            CopySwapAuxModel auxButton = fromAux?.DataContext as CopySwapAuxModel;
            if (auxButton != null)
            {
                CopySwapBusesModel.CurrentToButtons.CurrAuxButton = auxButton;

                foreach (CopySwapAuxModel auxModel in CopySwapBusesModel.ToAuxBusList)
                {
                    if (auxModel != auxButton)
                    {
                        auxModel.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// An Aux output is selected, update CopySwapBusesModel.AuxBusOffsetFrom
        /// </summary>
        /// <param name="obj"></param>
        private void OnFromAuxButtonOutputSelect(object obj)
        {
            // Parameters that are not a CopySwapAuxModel are ignored. The chosen offset is used as
            // the source whenever the from tab is not the ME tab. Undo is disabled because
            // ExecuteUndo rebuilds its arguments from the current selection, which no longer
            // matches the last Copy or Swap.
            CopySwapAuxModel auxModel = obj as CopySwapAuxModel;
            if (auxModel != null)
            {
                CopySwapBusesModel.AuxBusOffsetFrom = auxModel.AuxBusOffset;
                SetUndoButtonIsEnable(false);
            }
        }

        private void OnToAuxButtonOutputSelect(object obj)
        {
            // Sets the destination aux offset, which is used when the to tab is not the ME tab,
            // and disables Undo for the same reason as the from side.
            CopySwapAuxModel auxModel = obj as CopySwapAuxModel;
            if (auxModel != null)
            {
                CopySwapBusesModel.AuxBusOffsetTo = auxModel.AuxBusOffset;
                SetUndoButtonIsEnable(false);
            }
        }

        /// <summary>
        /// Adopts the sender as the current suite and redraws every aux name in that suite's
        /// mapping row. The loop index is used as auxID, so FromAuxBusList and ToAuxBusList must be
        /// at least as long as the row. A suite value outside AuxMappingPerSuite throws, and the
        /// exception is logged.
        /// </summary>
        private void OnSuiteChanged(object sender, EventArgs args)
        {
            try
            {
                if (!DesignerProperties.IsInDesignMode)
                {
                    DeviceProperty dp = sender as DeviceProperty;
                    if (dp != null)
                    {
                        currSuite = dp;

                        int currSuiteValue = (int)currSuite.Property;

                        for (int a = 0; a < SystemResources.Frame.AuxMappingPerSuite[currSuiteValue].Length; a++)
                        {
                            UpdateAuxBusDisplayName(a, currSuiteValue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The command parameter is an object array: element 1 is the ME name string and element 2
        /// is the boxed int ME index. For example, a parameter with "ME2" and 1 sets
        /// MeEBusOffsetFrom to 110 and makes from-side ME 1 current. If element 2 is not a boxed
        /// int, the cast throws and the exception is logged.
        /// </summary>
        protected void ExecuteSourceMESelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                string busName = "Not Valid";
                MMS_Toggle_Button btn = args.OriginalSource as MMS_Toggle_Button;
                object[] obj = args.Parameter as object[];

                if (btn != null && obj != null)
                {
                    busName = obj[1] as string;
                    CopySwapBusesModel.MeEBusOffsetFrom = GetMeEBusOffset(busName);

                    int currentMEIndex = CopySwapBusesModel.CurrentFromSelectedMEIndex;
                    int newMEIndex = (int)obj[2];

                    // The old ME is cleared before the new one is set, so at most one from-side ME
                    // is flagged current. If the same ME is chosen again, it ends up flagged
                    // again.
                    CopySwapBusesModel.FromMEKeyer[currentMEIndex].IsCurrentME = false;

                    CopySwapBusesModel.CurrentFromSelectedMEIndex = newMEIndex;
                    CopySwapBusesModel.FromMEKeyer[newMEIndex].IsCurrentME = true;
                    CopySwapBusesModel.CurrentFromME = CopySwapBusesModel.FromMEKeyer[newMEIndex];
                    // The keyer offset is set from the new ME's remembered keyer index, not from
                    // GetKeyerBkgndBusOffset. That index can be -1 after UpdateKeyer clears it; it
                    // then counts as 0, the first keyer.
                    CopySwapBusesModel.KeyerBusOffsetFrom = Math.Max(0, CopySwapBusesModel.FromMEKeyer[newMEIndex].CurrentSelectedKeyerIndex);
                    // Marks the newly chosen from ME as enabled; FromME_IsEnabledChanged later
                    // keeps this flag in step with the button.
                    CopySwapBusesModel.IsCurrentFromMEEnabled = true;

                    SetUndoButtonIsEnable(false);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Destination counterpart of ExecuteSourceMESelect, working on ToMEKeyer,
        /// CurrentToSelectedMEIndex and the To offsets.
        /// </summary>
        protected void ExecuteDestMESelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                string busName = "Not Valid";
                MMS_Toggle_Button btn = args.OriginalSource as MMS_Toggle_Button;
                object[] obj = args.Parameter as object[];

                if (btn != null && obj != null)
                {
                    busName = obj[1] as string;
                    CopySwapBusesModel.MeEBusOffsetTo = GetMeEBusOffset(busName);

                    int currentMEIndex = CopySwapBusesModel.CurrentToSelectedMEIndex;
                    int newMEIndex = (int)obj[2];

                    CopySwapBusesModel.ToMEKeyer[currentMEIndex].IsCurrentME = false;
                    CopySwapBusesModel.CurrentToSelectedMEIndex = newMEIndex;
                    CopySwapBusesModel.ToMEKeyer[newMEIndex].IsCurrentME = true;
                    CopySwapBusesModel.CurrentToME = CopySwapBusesModel.ToMEKeyer[newMEIndex];
                    // As on the source side, a remembered keyer index of -1 counts as the first
                    // keyer, offset 0.
                    CopySwapBusesModel.KeyerBusOffsetTo = Math.Max(0, CopySwapBusesModel.ToMEKeyer[newMEIndex].CurrentSelectedKeyerIndex);
                    CopySwapBusesModel.IsCurrentToMEEnabled = true;

                    SetUndoButtonIsEnable(false);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The keyer name sets the offset; for example, "Keyer3" or "CH3" gives 2. The
        /// current-keyer flags change only within the from ME that is currently selected, and
        /// element 2 of the parameter is the keyer index within it.
        /// </summary>
        protected void ExecuteSourceKeyerSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                string busName = "Not Valid";
                MMS_Toggle_Button btn = args.OriginalSource as MMS_Toggle_Button;
                object[] obj = args.Parameter as object[];

                if (btn != null && obj != null)
                {
                    busName = obj[1] as string;
                    CopySwapBusesModel.KeyerBusOffsetFrom = GetKeyerBkgndBusOffset(busName);
                    
                    int meIndex = CopySwapBusesModel.CurrentFromSelectedMEIndex;
                    int lastKeyerIndex = CopySwapBusesModel.FromMEKeyer[meIndex].CurrentSelectedKeyerIndex;
                    int keyerIndex = (int)obj[2];

                    // A remembered index of -1 means no keyer is current, as UpdateKeyer leaves it
                    // after disabling the current keyer, so there is nothing to clear.
                    if (lastKeyerIndex != -1)
                    {
                        CopySwapBusesModel.FromMEKeyer[meIndex].Keyer[lastKeyerIndex].IsCurrentKeyer = false;
                    }
                    CopySwapBusesModel.FromMEKeyer[meIndex].CurrentSelectedKeyerIndex = keyerIndex;
                    CopySwapBusesModel.FromMEKeyer[meIndex].Keyer[keyerIndex].IsCurrentKeyer = true;

                    SetUndoButtonIsEnable(false);
                }
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Destination counterpart of ExecuteSourceKeyerSelect, working on ToMEKeyer within the
        /// current to ME.
        /// </summary>
        protected void ExecuteDestKeyerSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                string busName = "Not Valid";
                MMS_Toggle_Button btn = args.OriginalSource as MMS_Toggle_Button;
                object[] obj = args.Parameter as object[];

                if (btn != null && obj != null)
                {
                    busName = obj[1] as string;
                    CopySwapBusesModel.KeyerBusOffsetTo = GetKeyerBkgndBusOffset(busName);
                    
                    int meIndex = CopySwapBusesModel.CurrentToSelectedMEIndex;
                    int lastKeyerIndex = CopySwapBusesModel.ToMEKeyer[meIndex].CurrentSelectedKeyerIndex;
                    int keyerIndex = (int)obj[2];

                    if (lastKeyerIndex != -1)
                    {
                        CopySwapBusesModel.ToMEKeyer[meIndex].Keyer[lastKeyerIndex].IsCurrentKeyer = false;
                    }
                    CopySwapBusesModel.ToMEKeyer[meIndex].CurrentSelectedKeyerIndex = keyerIndex;
                    CopySwapBusesModel.ToMEKeyer[meIndex].Keyer[keyerIndex].IsCurrentKeyer = true;

                    SetUndoButtonIsEnable(false);
                }
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The parameter names which direction button to toggle. Afterwards NearAndFarOffset is
        /// rebuilt from all three buttons, not just the one clicked. An unknown string still causes
        /// the rebuild and disables Undo.
        /// </summary>
        protected void ExecuteNearToFarSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                string leftRadioButton = "Not Valid";
                
                if (args.Parameter != null)
                {
                    leftRadioButton = args.Parameter as string;

                    switch (leftRadioButton)
                    {
                        case "NtoF":
                            NearToFarBtn.IsChecked = !NearToFarBtn.IsChecked;
                            break;
                        case "FtoN":
                            FarToNearBtn.IsChecked = !FarToNearBtn.IsChecked;
                            break;
                        // Checking FtoF unchecks and disables the other two buttons, so FtoF
                        // cannot be combined with them. Unchecking FtoF enables them again but
                        // leaves them unchecked.
                        case "FtoF":
                            FarToFarBtn.IsChecked = !FarToFarBtn.IsChecked;

                            if (FarToFarBtn.IsChecked == true)
                            {
                                NearToFarBtn.IsEnabled = false;
                                FarToNearBtn.IsEnabled = false;
                                NearToFarBtn.IsChecked = false;
                                FarToNearBtn.IsChecked = false;
                            }
                            else
                            {
                                NearToFarBtn.IsEnabled = true;
                                FarToNearBtn.IsEnabled = true;
                            }
                            break;
                        default:
                            break;
                    }

                    // Reset before summing. NtoF adds 2 and FtoN adds 1, so both checked gives 3.
                    // FtoF replaces the sum with 4, and nothing checked gives 0.
                    CopySwapBusesModel.NearAndFarOffset = 0;

                    if (NearToFarBtn.IsChecked.Value) CopySwapBusesModel.NearAndFarOffset += 2;
                    if (FarToNearBtn.IsChecked.Value) CopySwapBusesModel.NearAndFarOffset += 1;
                    if (FarToFarBtn.IsChecked.Value)
                    {
                        CopySwapBusesModel.NearAndFarOffset = 4;
                    }

                    SetUndoButtonIsEnable(false);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Builds the four integers from the current selection, writes them to the console, and
        /// sends a copy to the frame's CopySwapBus. Undo is enabled only if that call returns
        /// without throwing.
        /// </summary>
        protected void ExecuteCopy(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                int currentSuiteValue = 0;  // M/E's always in index 0

                int sourceAction;
                int destAction;
                int source;
                int dest;

                GetBusOffsetValues(out sourceAction, out destAction,
                                                       out source, out dest);
                Console.WriteLine("SrcAction = " + sourceAction.ToString());
                Console.WriteLine("DstAction = " + destAction.ToString());
                Console.WriteLine("SrcSource = " + source.ToString());
                Console.WriteLine("DstSource = " + dest.ToString());
                SystemResources.Frame.CopySwapBus.Copy(sourceAction, destAction,
                                                       source, dest,
                                                       currentSuiteValue);
                SetUndoButtonIsEnable(true);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Same argument building as ExecuteCopy, but calls Swap; Undo is enabled only if Swap
        /// returns without throwing.
        /// </summary>
        protected void ExecuteSwap(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                int currentSuiteValue = 0;  // M/E's always in index 0

                int sourceAction;
                int destAction;
                int source;
                int dest;

                GetBusOffsetValues(out sourceAction, out destAction,
                                                       out source, out dest);
                Console.WriteLine("SrcAction = " + sourceAction.ToString());
                Console.WriteLine("DstAction = " + destAction.ToString());
                Console.WriteLine("SrcSource = " + source.ToString());
                Console.WriteLine("DstSource = " + dest.ToString());
                SystemResources.Frame.CopySwapBus.Swap(sourceAction, destAction,
                                                       source, dest,
                                                       currentSuiteValue);
                SetUndoButtonIsEnable(true);
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the arguments from the current selection; these match the last Copy or Swap
        /// because every selection handler disables Undo. Undo is disabled again afterwards, so
        /// each Copy or Swap can be undone once.
        /// </summary>
        protected void ExecuteUndo(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                int currentSuiteValue = 0;  // M/E's always in index 0

                int sourceAction;
                int destAction;
                int source;
                int dest;

                GetBusOffsetValues(out sourceAction, out destAction,
                                                       out source, out dest);

                SystemResources.Frame.CopySwapBus.Undo(sourceAction, destAction,
                                                       source, dest,
                                                       currentSuiteValue);
                SetUndoButtonIsEnable(false);
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Enable/Disable the properties of a me bus when the mapped keyer is disabled or becomes not on this bus.
        /// </summary>
        /// <param name="KeyerIndex"></param>
        public void UpdateKeyer(int KeyerIndex)
        {
            // The int is parsed as an E_DID. Enum.Parse on a decimal string returns that numeric
            // value even if no member has it. GetKeyerID then splits it into an ME index and a
            // keyer index.
            int MeID, KeyerID;
            CPLHelper.GetKeyerID((E_DID)Enum.Parse(typeof(E_DID), KeyerIndex.ToString()), out MeID, out KeyerID, true);
            bool split_8 = false;
            DeviceProperty meAvatar, keyerAvatar;
            IProperty isMeEAnabled;
            // An ME index above 5 is taken from the eDPM: the keyer index picks a channel, and
            // MeID is folded to 5, so model row 5 holds the eDPM channels.
            if (MeID > 5)   // split_8
            {
                split_8 = true;
                meAvatar = SystemResources.Frame.EDPM[0].MEAvatar as DeviceProperty;
                keyerAvatar = (SystemResources.Frame.EDPM[0].Channel[KeyerID]).KeyerAvatar as DeviceProperty;
                isMeEAnabled = SystemResources.Frame.EDPM[0].IsEnabled;
                MeID = 5;
            }
            else
            {
                meAvatar = SystemResources.Frame.ME[MeID].MEAvatar as DeviceProperty;
                keyerAvatar = SystemResources.Frame.ME[MeID].Keyers[KeyerID].KeyerAvatar as DeviceProperty;
                isMeEAnabled = SystemResources.Frame.ME[MeID].IsEnabled;
            }

            // On the eDPM path the ME avatar is not checked. If the avatar or enabled value of a
            // normal ME is null, the code skips this block and the keyer is enabled below.
            if ((split_8 || meAvatar.Property != null) && keyerAvatar.Property != null && isMeEAnabled.Property != null)
            {
                bool isEnabled = (bool)isMeEAnabled.Property;
                // A keyer avatar value of -1, or a disabled ME, disables the keyer button on both
                // sides. If that keyer was current, it is cleared and the index becomes -1, which
                // ME select treats as keyer 0 and keyer select skips.
                int type = Convert.ToInt16(keyerAvatar.Property);
                if (!isEnabled || type == -1)
                {
                    CopySwapBusesModel.FromMEKeyer[MeID].Keyer[KeyerID].MEKeyerAvatarIsEnabled = false;
                    CopySwapBusesModel.ToMEKeyer[MeID].Keyer[KeyerID].MEKeyerAvatarIsEnabled = false;

                    if (CopySwapBusesModel.FromMEKeyer[MeID].Keyer[KeyerID].IsCurrentKeyer == true)
                    {
                        CopySwapBusesModel.FromMEKeyer[MeID].Keyer[KeyerID].IsCurrentKeyer = false;
                        CopySwapBusesModel.FromMEKeyer[MeID].CurrentSelectedKeyerIndex = -1;
                    }
                    if (CopySwapBusesModel.ToMEKeyer[MeID].Keyer[KeyerID].IsCurrentKeyer == true)
                    {
                        CopySwapBusesModel.ToMEKeyer[MeID].Keyer[KeyerID].IsCurrentKeyer = false;
                        CopySwapBusesModel.ToMEKeyer[MeID].CurrentSelectedKeyerIndex = -1;
                    }
                    return;
                }
            }
            // Reached when all values are present, the ME is enabled and the avatar is not -1, or
            // when a value was missing.
            CopySwapBusesModel.FromMEKeyer[MeID].Keyer[KeyerID].MEKeyerAvatarIsEnabled = true;
            CopySwapBusesModel.ToMEKeyer[MeID].Keyer[KeyerID].MEKeyerAvatarIsEnabled = true;

        }

        /// <summary>
        /// Update the display name of the Aux Buttons when the suite is the current one.
        /// </summary>
        /// <param name="auxID"></param>
        public void UpdateAuxBusDisplayName(int auxID, int suiteID)
        {
            // Changes for other suites are ignored. The button text is the mapping name, a line
            // break, and the name value. A null or empty value shows as "---", and a longer value
            // keeps its first 8 characters; for example, "CAMERA_12" becomes "CAMERA_1". The same
            // text goes on both lists at index auxID.
            if (suiteID == (int)currSuite.Property)
            {
                AuxBusMappingPerSuite auxMapUnit = SystemResources.Frame.AuxMappingPerSuite[suiteID][auxID];
                if (auxMapUnit != null)
                {
                    string auxBusName = auxMapUnit.Name;
                    string auxVvkName = auxMapUnit.AuxVVKName.Property?.ToString() ?? "---";
                    if (auxVvkName == "")
                    {
                        auxVvkName = "---";
                    }
                    else if (auxVvkName.Length > 8)
                    {
                        auxVvkName = auxVvkName.Substring(0, 8);
                    }

                    string auxButtonDisplayName = auxBusName + "\r\n" + auxVvkName;

                    CopySwapBusesModel.FromAuxBusList[auxID].AuxDisplayName = auxButtonDisplayName;
                    CopySwapBusesModel.ToAuxBusList[auxID].AuxDisplayName = auxButtonDisplayName;
                }
            }
        }

        /// <summary>
        /// Records which from tab is shown; GetBusOffsetValues uses it to choose between the ME and
        /// aux source. Undo is disabled only when the tab actually changes, not when
        /// SelectionChanged fires again for the same tab.
        /// </summary>
        private void FromTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl tab = sender as TabControl;

            if (tab != null)
            {
                TabItem tabItem = tab.SelectedItem as TabItem;

                if (tabItem != null)
                {
                    if (tabItem != CopySwapBusesModel.CurrentFromButtons.CurrTabItem)
                    {
                        SetUndoButtonIsEnable(false);
                    }
                    CopySwapBusesModel.CurrentFromButtons.CurrTabItem = tabItem;
                }
            }
        }

        /// <summary>
        /// Destination counterpart of FromTabSelectionChanged, recording
        /// CurrentToButtons.CurrTabItem.
        /// </summary>
        private void ToTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl tab = sender as TabControl;

            if (tab != null)
            {
                TabItem tabItem = tab.SelectedItem as TabItem;

                if (tabItem != null)
                {
                    if (tabItem != CopySwapBusesModel.CurrentToButtons.CurrTabItem)
                    {
                        SetUndoButtonIsEnable(false);
                    }
                    CopySwapBusesModel.CurrentToButtons.CurrTabItem = tabItem;
                }
            }
        }

        /// <summary>
        /// Copies the from ME button's enabled state into the model. The null check covers events
        /// that arrive while the model is unset, for example if construction failed before the
        /// model was assigned.
        /// </summary>
        private void FromME_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            MMS_Toggle_Button MEButton = sender as MMS_Toggle_Button;
            if (MEButton != null)
            {
                bool IsFromMeEnabled = MEButton.IsEnabled;

                if (CopySwapBusesModel != null)
                {
                    CopySwapBusesModel.IsCurrentFromMEEnabled = IsFromMeEnabled;    
                }
            }
        }

        /// <summary>
        /// Destination counterpart of FromME_IsEnabledChanged, updating IsCurrentToMEEnabled.
        /// </summary>
        private void ToME_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            MMS_Toggle_Button MEButton = sender as MMS_Toggle_Button;
            if (MEButton != null)
            {
                bool IsToMeEnabled = MEButton.IsEnabled;

                if (CopySwapBusesModel != null)
                {
                    CopySwapBusesModel.IsCurrentToMEEnabled = IsToMeEnabled;
                }
            }
        }

        /// <summary>
        /// Get the offset value of the Source and Dest Buses
        /// </summary>
        /// <param name="sourceAction"></param>
        /// <param name="destAction"></param>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        private void GetBusOffsetValues(out int sourceAction, out int destAction,
                                        out int source, out int dest)
        {
            // Get the source action
            if (CopySwapBusesModel.CurrentFromButtons.CurrTabItem == From_ME_Tab)
            {
                // On the ME tab the source is the ME base offset plus the keyer offset; for
                // example, ME2 (110) with Keyer3 (2) gives 112. Any other tab uses the aux offset.
                source = CopySwapBusesModel.MeEBusOffsetFrom + CopySwapBusesModel.KeyerBusOffsetFrom;

            }
            else
            {
                source = CopySwapBusesModel.AuxBusOffsetFrom;
            }

            // Get the destination action
            if (CopySwapBusesModel.CurrentToButtons.CurrTabItem == To_ME_Tab)
            {
                // Built the same way as the source, from the To offsets and the current to tab.
                dest = CopySwapBusesModel.MeEBusOffsetTo + CopySwapBusesModel.KeyerBusOffsetTo;
            }
            else
            {
                dest = CopySwapBusesModel.AuxBusOffsetTo;
            }

            // The near/far value, 0 to 4, goes only into sourceAction; destAction is always 0.
            sourceAction = CopySwapBusesModel.NearAndFarOffset;
            destAction = 0;
        }

        /// <summary>
        /// Maps an ME name to its base offset. Any name not listed returns 0.
        /// </summary>
        public int GetMeEBusOffset(string ME_Name)
        {
            int meOffset = 0;

            switch (ME_Name)
            {
                case "ME1":
                    meOffset = 96;
                    break;

                case "ME2":
                    meOffset = 110;
                    break;

                case "ME3":
                    meOffset = 124;
                    break;

                case "ME4":
                    meOffset = 152;
                    break;

                case "PGM/PST":
                    meOffset = 138;
                    break;

                case "eDPM":
                    meOffset = 166;
                    break;

            }
            return meOffset;
        }

        /// <summary>
        /// Each KeyerN name and its CHN alias give the same value, and "Keyer6split_8" shares 6.
        /// The result is made zero-based by the final subtraction: "Keyer1" gives 0 and "U2" gives
        /// 13. An unknown name keeps the default 1, so it also gives 0.
        /// </summary>
        public int GetKeyerBkgndBusOffset(string keyerBusOffset)
        {
            int keyerOffset = 1;

            switch (keyerBusOffset)
            {
                case "Keyer1":
                case "CH1":
                    keyerOffset = 1;
                    break;

                case "Keyer2":
                case "CH2":
                    keyerOffset = 2;
                    break;

                case "Keyer3":
                case "CH3":
                    keyerOffset = 3;
                    break;

                case "Keyer4":
                case "CH4":
                    keyerOffset = 4;
                    break;

                case "Keyer5":
                case "CH5":
                    keyerOffset = 5;
                    break;

                case "Keyer6":
                case "Keyer6split_8":
                case "CH6":
                    keyerOffset = 6;
                    break;

                case "Keyer7":
                case "CH7":
                    keyerOffset = 7;
                    break;

                case "Keyer8":
                case "CH8":
                    keyerOffset = 8;
                    break;

                case "A":
                    keyerOffset = 9;
                    break;

                case "B":
                    keyerOffset = 10;
                    break;

                case "C":
                    keyerOffset = 11;
                    break;

                case "D":
                    keyerOffset = 12;
                    break;

                case "U1":
                    keyerOffset = 13;
                    break;

                case "U2":
                    keyerOffset = 14;
                    break;
            }
            return keyerOffset-1;
        }

        /// <summary>
        /// Enable or disable the Undo button
        /// </summary>
        /// <param name="isEnabled"></param>
        private void SetUndoButtonIsEnable(bool isEnabled)
        {
            // Writes IsEnabled only when the value would change. A failure, such as Undo_Button
            // not existing yet, is logged.
            try
            {
                if (isEnabled)
                {
                    if (!Undo_Button.IsEnabled)
                    {
                        Undo_Button.IsEnabled = true;
                    }
                }
                else if (!isEnabled)
                {
                    if (Undo_Button.IsEnabled)
                    {
                        Undo_Button.IsEnabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion Private Methods
    }
}
