/*
 * Shows the remote aux panels, their delegation slots and the aux buses, and lets the user assign
 * a bus to a chosen slot of a chosen panel. The page hooks PropertyChanged on device properties,
 * and each handler puts a UI update message from the factory on UIUpdater's queue rather than
 * touching the view model. Each message's UpdateUI then calls back into
 * EngAuxLogicalMap_ViewModel. The selection lives in the view model's MasterAux, MasterDelIndex
 * and SelectedAuxBus, and the panel, slot and bus models watch those properties to set their own
 * IsChecked. Subscribe and Unsubscribe must stay paired, because CleanUpResources removes the
 * handlers and Resubscribe adds them again.
 */
#region Using Declarations

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MMS_Master.Localization;
using Devices;
using SwitcherMenuShared.Threading;
using System.Windows.Input;

#endregion

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    /// <summary>
    /// Interaction logic for Eng_AuxLogicalMap
    /// </summary>
    public partial class Eng_AuxLogicalMap : PageBase
    {
        /// <summary>
        /// Routed commands raised by the panel, delegation slot and bus buttons. The command
        /// parameter carries the clicked AuxPanelDelModel, AuxDelModel or AuxBusModel, and the
        /// matching OnExecute handler casts it with as and does nothing when it is of another type.
        /// </summary>
        public static RoutedCommand AuxPanelClick = new RoutedCommand("AuxPanelClick", typeof(Eng_AuxLogicalMap));
        public static RoutedCommand PanelDelClick = new RoutedCommand("PanelDelClick", typeof(Eng_AuxLogicalMap));
        public static RoutedCommand AuxBusesClick = new RoutedCommand("AuxBusesClick", typeof(Eng_AuxLogicalMap));

        private EngAuxLogicalMap_ViewModel viewModel;
        /// <summary>
        /// Builds the queued messages, each pointing back at this page as its TargetControl.
        /// </summary>
        private EngAuxLogicalMapUIUpdateMessageFactory uiUpdateMessageFactory = new EngAuxLogicalMapUIUpdateMessageFactory();

        #region Constructors
        public Eng_AuxLogicalMap()
        {
            // The view model is created before InitializeComponent, so the ViewModel property is
            // already non-null while the markup loads. Subscribe runs last, once the models it
            // refreshes exist.
            viewModel = new EngAuxLogicalMap_ViewModel();
            InitializeComponent();
            InitializeInput();
            Subscribe();
        }

        #endregion

        #region Methods & Events

        /// <summary>
        /// Attaches handlers to four properties of every external interface, to each VVK aux bus's
        /// logical name and to the AuxBusID of every delegation of every aux bus panel. Each +=
        /// adds another handler, so calling this twice without Unsubscribe in between makes every
        /// change queue its message twice.
        /// </summary>
        private void Subscribe()
        {
            foreach (ExternalIF externalIF in SystemResources.Frame.ExternalIFs)
            {
                //aux panel OSD
                ((INotifyPropertyChanged)externalIF.RemAuxPanelNam).PropertyChanged += OnEngAuxPropertyChanged;

                //a delegation property
                ((INotifyPropertyChanged)externalIF.RemDestinationType).PropertyChanged += OnEngAuxPropertyChanged;

                //aux panel is configured property
                ((INotifyPropertyChanged)externalIF.RemAuxPanelOnline).PropertyChanged += OnEngAuxPropertyChanged;

                ((INotifyPropertyChanged)externalIF.RemAuxConfigured).PropertyChanged += OnEngAuxPropertyChanged;
            }

            foreach (AuxBus.AuxVVK auxbus in SystemResources.Frame.AuxBus.AuxBusesVVK)
            {
                ((INotifyPropertyChanged)auxbus.BusName.LogAuxBusName).PropertyChanged += OnEngAuxNamePropertyChanged;
            }

            foreach (AuxBusPanel auxbusPanel in SystemResources.Frame.AuxBusPanels)
            {
                foreach (AuxBusDelegation auxbusDel in auxbusPanel.AuxBusDelegations)
                {
                    ((INotifyPropertyChanged)auxbusDel.AuxBusID).PropertyChanged += OnAuxPanelDelegationPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Mirrors Subscribe handler for handler. Any property added there has to be removed here
        /// too, or the device objects keep a reference to this page.
        /// </summary>
        private void Unsubscribe()
        {
            foreach (ExternalIF externalIF in SystemResources.Frame.ExternalIFs)
            {
                //aux panel OSD
                ((INotifyPropertyChanged)externalIF.RemAuxPanelNam).PropertyChanged -= OnEngAuxPropertyChanged;

                //a delegation property
                ((INotifyPropertyChanged)externalIF.RemDestinationType).PropertyChanged -= OnEngAuxPropertyChanged;

                //aux panel is configured property
                ((INotifyPropertyChanged)externalIF.RemAuxPanelOnline).PropertyChanged -= OnEngAuxPropertyChanged;

                ((INotifyPropertyChanged)externalIF.RemAuxConfigured).PropertyChanged -= OnEngAuxPropertyChanged;
            }

            foreach (AuxBus.AuxVVK auxbus in SystemResources.Frame.AuxBus.AuxBusesVVK)
            {
                ((INotifyPropertyChanged)auxbus.BusName.LogAuxBusName).PropertyChanged -= OnEngAuxNamePropertyChanged;
            }

            foreach (AuxBusPanel auxbusPanel in SystemResources.Frame.AuxBusPanels)
            {
                foreach (AuxBusDelegation auxbusDel in auxbusPanel.AuxBusDelegations)
                {
                    ((INotifyPropertyChanged)auxbusDel.AuxBusID).PropertyChanged -= OnAuxPanelDelegationPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Pairs with Resubscribe: after this call the page gets no device notifications until
        /// Resubscribe attaches the handlers again.
        /// </summary>
        public override void CleanUpResources()
        {
            Unsubscribe();
            ResetExternalIFState();
            ResetAuxBusVVKStates();
            ResetAuxBusPanelMapsState();
            ResetAuxBusDelegationsState();
        }

        public override void Resubscribe()
        {
            Subscribe();
        }

        //Aux panel property was updated, send UI update message
        private void OnEngAuxPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only senders that implement IProperty are handled.
            IProperty property = sender as IProperty;
            if (property != null)
            {
                // The panel number comes from bits 4 to 7 of the DID, so it is always 0 to 15. For
                // example, DID 0x1234 shifted right by 4 is 0x123, and masking with 0xF leaves 3.
                // Because >> binds tighter than &, the shift happens before the mask.
                int index = ((int)property.DID >> 4 & 0xF);
                var message = uiUpdateMessageFactory.CreateUpdateAuxPanelPropertyMessage(index, this);
                UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        //chnaged aux bus logical name, send UI update message
        private void OnEngAuxNamePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any bus name change queues one message, and through UpdateAuxBusName that message
            // rebuilds the label of every bus model, not only the renamed one.
            var message = uiUpdateMessageFactory.CreateUpdateAuxBusNameMessage(this);
            UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnAuxButtonChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Scrolls the checked button into view inside any enclosing scrolling container, so a
            // selection made off screen becomes visible.
            var button = sender as System.Windows.FrameworkElement;
            button.BringIntoView();
        }

        // aux panel delegation property was updated, send UI update message
        private void OnAuxPanelDelegationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Fires whenever a delegation's AuxBusID changes, including the write
            // AuxBusModel.SetValue makes after a bus click. The queued message reloads the slot
            // models for the selected panel.
            var message = uiUpdateMessageFactory.CreateUpdateAuxBusPanelDelMessage(this);
            UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// Toggles the master panel selection. Clicks on panels that are not configured are
        /// ignored.
        /// </summary>
        private void OnExecuteAuxPanelClickCmd(object sender, ExecutedRoutedEventArgs e)
        {
            var model = (e.Parameter as AuxPanelDelModel);
            if (model != null)
            {
                if (model.IsConfigured)
                {
                    // Clicking the panel that is already master (matched by Index) clears all
                    // three selections. MasterAux null unchecks every panel, MasterDelIndex -1
                    // unchecks every slot, and SelectedAuxBus -1 matches no bus because bus
                    // indices start at 0.
                    if (ViewModel.MasterAux != null && ViewModel.MasterAux.Index == model.Index)
                    {
                        ViewModel.MasterAux = null;
                        ViewModel.MasterDelIndex = -1;
                        ViewModel.SelectedAuxBus = -1;
                    }
                    else
                    {
                        // MasterAux is set first, so each AuxDelModel reloads its AuxID for the
                        // new panel before MasterDelIndex 0 checks slot 0 and copies its AuxID
                        // into SelectedAuxBus. If MasterDelIndex was already 0 the setter raises
                        // nothing, but slot 0 is still checked and its Update pushes the new AuxID
                        // itself.
                        ViewModel.MasterAux = model;
                        ViewModel.MasterDelIndex = 0;
                    }
                }
            }
        }

        private void OnExecutePanelDelClickCmd(object sender, ExecutedRoutedEventArgs e)
        {
            AuxDelModel model = (e.Parameter as AuxDelModel);
            if (model != null)
            {
                // Selects a slot of the current panel. The AuxDelModel with the matching Index
                // then checks itself and highlights its bus through SelectedAuxBus.
                ViewModel.MasterDelIndex = model.Index;
            }
        }

        private void OnExecuteAuxBusesClickCmd(object sender, ExecutedRoutedEventArgs e)
        {
            AuxBusModel model = (e.Parameter as AuxBusModel);
            if (model != null)
            {
                // SetValue writes to the device only when both a panel and a slot are selected.
                // The display is refreshed later by the delegation PropertyChanged handler, not
                // here.
                model.SetValue();
            }
        }

        #endregion

        #region Properties
        public override PageModelBase PageModel
        {
            get { return viewModel; }
            // The cast throws InvalidCastException if a page model of another type is assigned.
            protected set { viewModel = (EngAuxLogicalMap_ViewModel)value; }
        }

        public EngAuxLogicalMap_ViewModel ViewModel
        {
            get { return viewModel; }
        }
        #endregion
    }

    #region ViewModel
    /// <summary>
    /// Holds the three lists the page binds to and the selection state. Its PropertyChanged
    /// notifications for the selection properties drive IsChecked on the child models, each of
    /// which subscribes in its constructor. AuxPanelType maps destination types 0 and 1 to
    /// localized text, read once when the view model is built.
    /// </summary>
    public class EngAuxLogicalMap_ViewModel : PageModelBase
    {
        #region Fields
        //Aux panel type dictionary
        public Dictionary<int, string> AuxPanelType = new Dictionary<int, string>()
        {
            {0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/Single1").InnerText},
            {1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/Multi1").InnerText}
        };

        private int selectedAuxBus = -1; //selected aux bus index from AuxBus
        private int masterDelIndex = -1; //selected master aux delegation item index
        private AuxPanelDelModel masterAux = null; //selected master aux panel 
        #endregion

        #region Constructs
        public EngAuxLogicalMap_ViewModel()
        {
            Init();
        }

        //initialize all UI binding model
        private void Init()
        {
            AuxBusList = new List<AuxBusModel>();
            AuxDelList = new List<AuxDelModel>();
            AuxPanelList = new List<AuxPanelDelModel>();

            // One panel model is made per remote aux panel counted by the resource model.
            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfRemoteAuxPanel; i++)
            {
                AuxPanelList.Add(new AuxPanelDelModel(i, this));
            }

            int idx = 0;
            // idx is the bus's position in AuxBusesVVK. That position, not AuxBusID, is what gets
            // written to a delegation and compared with SelectedAuxBus.
            foreach (AuxBus.AuxVVK auxbus in SystemResources.Frame.AuxBus.AuxBusesVVK)
            {
                AuxBusList.Add(new AuxBusModel(idx, auxbus.AuxBusID, this));
                idx++;
            }

            // Sixteen slot models are created whatever the panel, so every AuxBusPanel read
            // through AuxDelModel.Update needs at least 16 delegations.
            for (int i = 0; i < 16; i++)
            {
                AuxDelList.Add(new AuxDelModel(i, this));
            }
        }

        /// <summary>
        /// Update Aux panel Item
        /// </summary>
        public void UpdateAuxPanel(int index)
        {
            // Each panel model rereads name, type, configured flag and online state from its own
            // ExternalIF.
            AuxPanelList.ForEach(a => a.UpdateAuxPanel());
        }

        /// <summary>
        /// update Aux bus name
        /// </summary>
        public void UpdateAuxBusName()
        {
            // Each bus model rebuilds its two-line label from the localized prefix, its AuxID and
            // its current logical name.
            AuxBusList.ForEach(a => a.UpdateAuxName());
        }

        /// <summary>
        /// Update delegation aux bus item
        /// </summary>
        public void UpdateDelAux()
        {
            // With no master panel there is no delegation set to read, so the slot models keep
            // their previous AuxID values.
            if (MasterAux != null)
            {
                AuxDelList.ForEach(a => a.Update());
            }
        }

        #endregion

        #region Properties
        public List<AuxPanelDelModel> AuxPanelList { get; private set; }
        public List<AuxBusModel> AuxBusList { get; private set; }
        public List<AuxDelModel> AuxDelList { get; private set; }

        /// <summary>
        /// The selection setters raise PropertyChanged only on a real change, so assigning the
        /// current value does not make the child models re-evaluate.
        /// </summary>
        public AuxPanelDelModel MasterAux
        {
            get { return masterAux; }
            set
            {
                if (masterAux != value)
                {
                    masterAux = value;
                    OnPropertyChanged("MasterAux");
                }
            }
        }

        public int MasterDelIndex
        {
            get { return masterDelIndex; }
            set
            {
                if (masterDelIndex != value)
                {
                    masterDelIndex = value;
                    OnPropertyChanged("MasterDelIndex");
                }
            }
        }

        public int SelectedAuxBus
        {
            get { return selectedAuxBus; }
            set
            {
                if (selectedAuxBus != value)
                {
                    selectedAuxBus = value;
                    OnPropertyChanged("SelectedAuxBus");
                }
            }
        }

        #endregion
    }
    #endregion

    #region UIUpdateMessage
    /// <summary>
    /// Each factory method fills in TargetControl, so the message's UpdateUI reaches this page's
    /// view model when UIUpdater processes it.
    /// </summary>
    public class EngAuxLogicalMapUIUpdateMessageFactory
    {
        #region Factory

        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateAuxPanelPropertyMessage(int index, Eng_AuxLogicalMap control)
        {
            UpdateAuxPanelListPropertyMessage message = new UpdateAuxPanelListPropertyMessage();
            message.TargetControl = control;
            message.Index = index;

            return message;
        }

        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateAuxBusNameMessage(Eng_AuxLogicalMap control)
        {
            UpdateAuxBusNameMessage message = new UpdateAuxBusNameMessage();
            message.TargetControl = control;

            return message;
        }

        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateAuxBusPanelDelMessage(Eng_AuxLogicalMap control)
        {
            UpdateAuxPanelDelegationMessage message = new UpdateAuxPanelDelegationMessage();
            message.TargetControl = control;

            return message;
        }
        #endregion
    }

    public class UpdateAuxBusNameMessage : UIShared.UIUpdate.UIUpdateMessage<Eng_AuxLogicalMap>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxBusName();
        }
    }

    public class UpdateAuxPanelListPropertyMessage : UIShared.UIUpdate.UIUpdateMessage<Eng_AuxLogicalMap>
    {
        public int Index
        {
            get;
            set;
        }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxPanel(Index);
        }

        /// <summary>
        /// XORs the base hash with Index, so messages for different panels hash differently. For
        /// example, index 3 flips the two lowest bits of the base hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ Index.GetHashCode();
        }
    }

    public class UpdateAuxPanelDelegationMessage : UIShared.UIUpdate.UIUpdateMessage<Eng_AuxLogicalMap>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateDelAux();
        }
    }
    #endregion
}
