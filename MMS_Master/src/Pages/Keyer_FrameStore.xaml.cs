/*
 * Code-behind for the keyer frame-store panel. It keeps iListMESubscribtion as its record of which
 * mix-effect blocks are active, meaning the avatar value is not -1 and the block is enabled. Keyer
 * device properties are watched only on those active blocks, and each change becomes a UI update
 * message on the UIUpdater queue. Every block's MEAvatar is watched at all times, and each avatar
 * change re-checks that block through initMEKeyers. Button and command handlers write grabs,
 * selections and toggles to ME_KeyerStatusCollection's master keyer. OnLoaded or Resubscribe fill
 * the list and CleanUpResources empties it, so per-block subscribe and unsubscribe go through the
 * list to keep them paired.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Devices;
using Devices.CplParameters;
using LogNut;
using SharedEnums;
using SwitcherMenuShared.Threading;
using UIShared;
using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Keyer Frame Store control Interaction logic.
    /// </summary>
    public partial class Keyer_FrameStore : PageBase
    {
        /// <summary>
        /// Static routed commands owned by this page type, so a single instance of each is shared
        /// by every Keyer_FrameStore.
        /// </summary>
        public static RoutedCommand VideoSourceSelect = new RoutedCommand("VideoSourceSelect", typeof(Keyer_FrameStore));
        public static RoutedCommand CutOutSourceSelect = new RoutedCommand("CutOutSourceSelect", typeof(Keyer_FrameStore));

        /// <summary>
        /// Set from KeyerFrameStore_ViewModel.Instance, not from the object placed in DataContext;
        /// PageModel and ViewModel both return this field.
        /// </summary>
        private KeyerFrameStore_ViewModel _viewModel;
        /// <summary>
        /// Builds the UIUpdateMessage objects this page queues; each message carries this page and
        /// the DID of the keyer or ME that changed.
        /// </summary>
        private KeyerFrameStoreUpdateUIMessageFactory _uiUpdateMessageFactory = new KeyerFrameStoreUpdateUIMessageFactory();
        /// <summary>
        /// ME indices, as resolved by CPLHelper.GetMEID, whose keyers currently have OnUpdateKeyer
        /// attached. A block is added before it is subscribed and removed after it is unsubscribed,
        /// so the list shows which blocks can be unhooked and stops a block from being subscribed
        /// twice.
        /// </summary>
        private List<int> iListMESubscribtion;
        /// <summary>
        /// Initiates member variables.
        /// </summary>
        public Keyer_FrameStore()
        {
            try
            {
                // DataContext gets a newly constructed view model, while _viewModel reads the
                // static Instance on the next line.
                DataContext = new KeyerFrameStore_ViewModel();
                _viewModel = KeyerFrameStore_ViewModel.Instance;
                // Created before any subscription method runs; OnLoaded, Resubscribe and
                // initMEKeyers all read it.
                iListMESubscribtion = new List<int>();
                this.InitializeComponent();
            }
            catch (Exception ex)
            {
                // Logged and rethrown, so a failed construction still reaches the code that
                // created the page.
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// This method is override method called on Resubscribe.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // Resubscribe sets this flag before subscribing, while OnLoaded sets it
                // afterwards; both end with the flag set to true.
                ME_KeyerStatusCollection.Instance.IsHalfMEDisabled = true;
                // The status panel is looked up by its XAML name and is optional; if it is
                // missing, only its resubscribe is skipped.
                Keyers_Status_Panel_UserControl colorPannel = this.FindName("_Keyers_Status_Canvas") as Keyers_Status_Panel_UserControl;
                if (colorPannel != null)
                    colorPannel.Resubsribe();
                // ME avatar handlers are attached to every block again, then keyer handlers go
                // only to active blocks not already in iListMESubscribtion.
                SubscribeToMEProperties();
                SubscribeKeyeFirstTime();
                // A multi-keyer assignment is collapsed back to the master alone. For example,
                // with three assigned keyers the list is cleared and only MasterKeyer is re-added,
                // provided MasterIKeyer is not null; with zero or one assigned keyer nothing
                // changes.
                if (ME_KeyerStatusCollection.Instance.AssignedKeyers.Count > 1)
                {
                    ME_KeyerStatusCollection.Instance.ClearAssignedKeyer();
                    if (ME_KeyerStatusCollection.Instance.MasterIKeyer != null)
                        ME_KeyerStatusCollection.Instance.AddAssignedKeyer(ME_KeyerStatusCollection.Instance.MasterKeyer);
                }
                // Global delegation is selected after the assigned keyers have been reduced, so it
                // sees the collapsed set.
                ME_KeyerStatusCollection.Instance.SelectGlobalDelegation();
                base.Resubscribe();
            }
            catch (Exception ex)
            { 
                // Exceptions are logged and swallowed here, unlike CleanUpResources, so a failure
                // part-way leaves the page running with whatever subscriptions were already made.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Clean-up all resources.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // Teardown runs in order: status panel, keyer handlers, ME handlers, list, then
                // state resets and the base class.
                Keyers_Status_Panel_UserControl colorPannel = this.FindName("_Keyers_Status_Canvas") as Keyers_Status_Panel_UserControl;
                if (colorPannel != null)
                    colorPannel.CleanUpResources();
                // Must run before iListMESubscribtion.Clear, because it uses the list to decide
                // which blocks' keyer handlers to remove.
                UnSubscribeKeyerFromList();
                UnSubscribeToMEProperties();
                // Clears any indices still left in the list, for example an ME whose block no
                // longer appears in SystemResources.Frame.ME and so was not removed above.
                iListMESubscribtion.Clear();
                ResetMEState();
                ResetKeyerState();
                ResetPartitionStates();
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // Rethrown after logging, so a failed cleanup reaches the caller.
                throw;
            }
        }

        /// <summary>  
        /// On pnel loaded method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // First-load path: ME avatar handlers are attached to every block, then keyer
                // handlers only to blocks that are active now.
                SubscribeToMEProperties();
                SubscribeKeyeFirstTime();
                ME_KeyerStatusCollection.Instance.IsHalfMEDisabled = true;
                ME_KeyerStatusCollection.Instance.SelectGlobalDelegation();
                // Same collapse to the master keyer as in Resubscribe; when two or more keyers are
                // assigned, only MasterKeyer is kept.
                if (ME_KeyerStatusCollection.Instance.AssignedKeyers.Count > 1)
                {
                    ME_KeyerStatusCollection.Instance.ClearAssignedKeyer();
                    if (ME_KeyerStatusCollection.Instance.MasterIKeyer != null)
                        ME_KeyerStatusCollection.Instance.AddAssignedKeyer(ME_KeyerStatusCollection.Instance.MasterKeyer);
                }
                // The handler removes itself, so later Loaded events do not subscribe again; after
                // first load, reactivation goes through Resubscribe.
                this.Loaded -= OnLoaded;
            }
            catch (Exception ex)
            {
                // Logged and swallowed; if a step fails, the detach above is skipped, so a later
                // Loaded event would run this method again.
                LogManager.LogException(ex);
            }
        }

        /// <summary>  
        /// On keyer select method.
        /// </summary>
        /// <param name="keyer"></param>
        protected void OnKeyerSelect(IKeyer keyer)
        {
            // After selection, a keyer update is queued only when exactly one keyer is assigned.
            // When several keyers are assigned, no message is queued here.
            ME_KeyerStatusCollection.Instance.ExecuteKeyerSelect(keyer);
            if (ME_KeyerStatusCollection.Instance.AssignedKeyers.Count == 1)
            {
                // keyer.DID is converted to int so the factory can tag the message with the
                // selected keyer's device ID.
                int DID = Convert.ToInt32(keyer.DID);
                UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateKeyerMessage(this, DID);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
            
        }

        /// <summary>  
        /// This method is fired when panel loaded for first time it will on for all avaliable keyers.
        /// </summary>
        private void SubscribeKeyeFirstTime()
        {
            // Walks every mix-effect block and subscribes keyer handlers only for blocks that are
            // active and not yet tracked.
            foreach (MixEffectBase block in SystemResources.Frame.ME)
            {
                int ME;
                int id = (int)(block).DID;
                // The block DID's numeric string is parsed into E_DID and mapped to an ME index.
                // Enum.Parse accepts numeric strings, so this also works for values that have no
                // named E_DID member.
                CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), id.ToString()), out ME, true);
                // A block whose avatar or enabled value has not been populated is skipped;
                // initMEKeyers can add it later when its avatar changes.
                if (block.MEAvatar.Property != null && block.IsEnabled.Property != null)
                {
                    // The avatar is read through its string form. Only the value -1, a disabled
                    // block, or an ME already in the list prevents subscription.
                    eMEincarnation eMEincarnationValue = (eMEincarnation)Enum.Parse(typeof(eMEincarnation), block.MEAvatar.Property.ToString());
                    bool isEnabled = Convert.ToBoolean(block.IsEnabled.Property);
                    if ((int)eMEincarnationValue != -1 && isEnabled&&!iListMESubscribtion.Contains(ME))
                    {
                        // The index is recorded before handlers are attached, so the list and the
                        // handlers stay paired for UnSubscribeKeyerFromList.
                        iListMESubscribtion.Add(ME);
                        SubscribeToKeyerPropertiesByME(block);
                    }
                }
            }
        }

        /// <summary>  
        /// This method UnSubscribe KeyerList from framesore panels.
        /// </summary>
        private void UnSubscribeKeyerFromList()
        {
            // Reverse of SubscribeKeyeFirstTime: a block's keyer handlers are removed only if its
            // ME index is in iListMESubscribtion, and the index is then dropped from the list.
            foreach (MixEffectBase block in SystemResources.Frame.ME)
            {
                int ME;
                int id = (int)(block).DID;
                // Uses the same DID-to-ME mapping as the subscribe path, so both paths agree on
                // the index stored in the list.
                CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), id.ToString()), out ME, true);
                if (iListMESubscribtion.Contains(ME))
                {
                    UnSubscribeToKeyerPropertiesByME(block);
                    iListMESubscribtion.Remove(ME);
                }
            }
        }

        /// <summary>  
        /// This method Subscribe to Keyer properies to update frame store property values on the panel.
        /// </summary>
        private void SubscribeToKeyerProperties()
        {
            // Attaches OnUpdateKeyer to every keyer of every block with no active check and does
            // not update iListMESubscribtion. Combining it with the per-ME path would attach the
            // handler twice to the same properties.
            foreach (MixEffectBase block in SystemResources.Frame.ME)
            {
                foreach (KeyerBase keyer in block.Keyers)
                {
                    // Nine properties per keyer all go to one handler. OnUpdateKeyer uses only the
                    // sender's DID, so it does not distinguish which of them changed.
                    DeviceProperty keyerAvatarProp = keyer.KeyerAvatar as DeviceProperty;
                    keyerAvatarProp.PropertyChanged += OnUpdateKeyer;

                    DeviceProperty cutSelection = keyer.KeyStore.CutSelection as DeviceProperty;
                    cutSelection.PropertyChanged += OnUpdateKeyer;

                    DeviceProperty fillSelection = keyer.KeyStore.FillSelection as DeviceProperty;
                    fillSelection.PropertyChanged += OnUpdateKeyer;

                    DeviceProperty previewProp = keyer.PreviewHoldToPrevieEnable as DeviceProperty;
                    previewProp.PropertyChanged += OnUpdateKeyer;

                    DeviceProperty nonKeyerProp = keyer.NonKeyframableStateShowKeyEnable as DeviceProperty;
                    nonKeyerProp.PropertyChanged += OnUpdateKeyer;

                    DeviceProperty cutPage1Prop = keyer.KeyStore.Page1CutValid as DeviceProperty;
                    cutPage1Prop.PropertyChanged += OnUpdateKeyer;

                    DeviceProperty cutPage2Prop = keyer.KeyStore.Page2CutValid as DeviceProperty;
                    cutPage2Prop.PropertyChanged += OnUpdateKeyer;

                    DeviceProperty fillPage1Prop = keyer.KeyStore.Page1FillValid as DeviceProperty;
                    fillPage1Prop.PropertyChanged += OnUpdateKeyer;

                    DeviceProperty fillPage2Prop = keyer.KeyStore.Page2FillValid as DeviceProperty;
                    fillPage2Prop.PropertyChanged += OnUpdateKeyer;
                }
            }
        }

        /// <summary>  
        /// This method Subscribe to Keyer properies to update frame store property values on the panel.
        /// </summary>
        private void SubscribeToKeyerPropertiesByME(MixEffectBase me)
        {
            // Per-block subscription used by SubscribeKeyeFirstTime and initMEKeyers. Its nine
            // properties must match UnSubscribeToKeyerPropertiesByME exactly, or handlers stay
            // attached after the block is released.
            foreach (KeyerBase keyer in me.Keyers)
            {
                DeviceProperty keyerAvatarProp = keyer.KeyerAvatar as DeviceProperty;
                keyerAvatarProp.PropertyChanged += OnUpdateKeyer;

                DeviceProperty cutSelection = keyer.KeyStore.CutSelection as DeviceProperty;
                cutSelection.PropertyChanged += OnUpdateKeyer;

                DeviceProperty fillSelection = keyer.KeyStore.FillSelection as DeviceProperty;
                fillSelection.PropertyChanged += OnUpdateKeyer;

                DeviceProperty previewProp = keyer.PreviewHoldToPrevieEnable as DeviceProperty;
                previewProp.PropertyChanged += OnUpdateKeyer;

                DeviceProperty nonKeyerProp = keyer.NonKeyframableStateShowKeyEnable as DeviceProperty;
                nonKeyerProp.PropertyChanged += OnUpdateKeyer;

                DeviceProperty cutPage1Prop = keyer.KeyStore.Page1CutValid as DeviceProperty;
                cutPage1Prop.PropertyChanged += OnUpdateKeyer;

                DeviceProperty cutPage2Prop = keyer.KeyStore.Page2CutValid as DeviceProperty;
                cutPage2Prop.PropertyChanged += OnUpdateKeyer;

                DeviceProperty fillPage1Prop = keyer.KeyStore.Page1FillValid as DeviceProperty;
                fillPage1Prop.PropertyChanged += OnUpdateKeyer;

                DeviceProperty fillPage2Prop = keyer.KeyStore.Page2FillValid as DeviceProperty;
                fillPage2Prop.PropertyChanged += OnUpdateKeyer;
            }
        }

        /// <summary>  
        /// This method Unsubscribe from Keyer properies of the given ME.
        /// </summary>
        private void UnSubscribeToKeyerPropertiesByME(MixEffectBase me)
        {
            // Mirror of SubscribeToKeyerPropertiesByME with the same nine properties; removing a
            // handler that is not attached does nothing.
            foreach (KeyerBase keyer in me.Keyers)
            {
                DeviceProperty keyerAvatarProp = keyer.KeyerAvatar as DeviceProperty;
                keyerAvatarProp.PropertyChanged -= OnUpdateKeyer;

                DeviceProperty cutSelection = keyer.KeyStore.CutSelection as DeviceProperty;
                cutSelection.PropertyChanged -= OnUpdateKeyer;

                DeviceProperty fillSelection = keyer.KeyStore.FillSelection as DeviceProperty;
                fillSelection.PropertyChanged -= OnUpdateKeyer;

                DeviceProperty previewProp = keyer.PreviewHoldToPrevieEnable as DeviceProperty;
                previewProp.PropertyChanged -= OnUpdateKeyer;

                DeviceProperty nonKeyerProp = keyer.NonKeyframableStateShowKeyEnable as DeviceProperty;
                nonKeyerProp.PropertyChanged -= OnUpdateKeyer;

                DeviceProperty cutPage1Prop = keyer.KeyStore.Page1CutValid as DeviceProperty;
                cutPage1Prop.PropertyChanged -= OnUpdateKeyer;

                DeviceProperty cutPage2Prop = keyer.KeyStore.Page2CutValid as DeviceProperty;
                cutPage2Prop.PropertyChanged -= OnUpdateKeyer;

                DeviceProperty fillPage1Prop = keyer.KeyStore.Page1FillValid as DeviceProperty;
                fillPage1Prop.PropertyChanged -= OnUpdateKeyer;

                DeviceProperty fillPage2Prop = keyer.KeyStore.Page2FillValid as DeviceProperty;
                fillPage2Prop.PropertyChanged -= OnUpdateKeyer;
            }
        }

        /// <summary>  
        /// This method Unnscribe to Keyer properies to update frame store property values on the panel.
        /// </summary>
        private void UnSubscribeToKeyerProperties()
        {
            // Mirror of SubscribeToKeyerProperties across all blocks, independent of
            // iListMESubscribtion.
            foreach (MixEffectBase block in SystemResources.Frame.ME)
            {
                foreach (KeyerBase keyer in block.Keyers)
                {
                    DeviceProperty keyerAvatarProp = keyer.KeyerAvatar as DeviceProperty;
                    keyerAvatarProp.PropertyChanged -= OnUpdateKeyer;

                    DeviceProperty cutSelection = keyer.KeyStore.CutSelection as DeviceProperty;
                    cutSelection.PropertyChanged -= OnUpdateKeyer;

                    DeviceProperty fillSelection = keyer.KeyStore.FillSelection as DeviceProperty;
                    fillSelection.PropertyChanged -= OnUpdateKeyer;

                    DeviceProperty previewProp = keyer.PreviewHoldToPrevieEnable as DeviceProperty;
                    previewProp.PropertyChanged -= OnUpdateKeyer;

                    DeviceProperty nonKeyerProp = keyer.NonKeyframableStateShowKeyEnable as DeviceProperty;
                    nonKeyerProp.PropertyChanged -= OnUpdateKeyer;

                    DeviceProperty cutPage1Prop = keyer.KeyStore.Page1CutValid as DeviceProperty;
                    cutPage1Prop.PropertyChanged -= OnUpdateKeyer;

                    DeviceProperty cutPage2Prop = keyer.KeyStore.Page2CutValid as DeviceProperty;
                    cutPage2Prop.PropertyChanged -= OnUpdateKeyer;

                    DeviceProperty fillPage1Prop = keyer.KeyStore.Page1FillValid as DeviceProperty;
                    fillPage1Prop.PropertyChanged -= OnUpdateKeyer;

                    DeviceProperty fillPage2Prop = keyer.KeyStore.Page2FillValid as DeviceProperty;
                    fillPage2Prop.PropertyChanged -= OnUpdateKeyer;
                }
            }
        }

        /// <summary>  
        /// This method Subscribe to ME properies to update request assigned keyer on the panel.
        /// </summary>
        private void SubscribeToMEProperties()
        {
            // Only MEAvatar is watched, not IsEnabled, so initMEKeyers runs on avatar changes and
            // not when a block is only enabled or disabled.
            foreach (MixEffectBase block in SystemResources.Frame.ME)
            {
                DeviceProperty meProp = block.MEAvatar as DeviceProperty;
                meProp.PropertyChanged += OnUpdateME;
            }
        }

        /// <summary>  
        /// This method Unsubscribe ME properies to update request assigned keyer on the panel.
        /// </summary>
        private void UnSubscribeToMEProperties()
        {
            // Removes the avatar handlers on every block; the page calls it in CleanUpResources.
            foreach (MixEffectBase block in SystemResources.Frame.ME)
            {
                DeviceProperty meProp = block.MEAvatar as DeviceProperty;
                meProp.PropertyChanged -= OnUpdateME;
            }
        }

        /// <summary>  
        /// On keyer properties is updated by CPL we are updating on UI here.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateKeyer(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Only DeviceProperty senders produce an update. The event's property name is
                // ignored, and the message is keyed only by the sender's DID.
                DeviceProperty senderObj = sender as DeviceProperty;
                if (senderObj != null)
                {
                    int DID = Convert.ToInt32(senderObj.DID);
                    UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateKeyerMessage(this, DID);
                    // The change is queued on UIUpdater's MessageQueue instead of touching
                    // controls here; the queue applies the message later.
                    UIUpdater.Instance.MessageQueue.Add(message);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // Rethrown after logging, so the exception goes back to whatever raised
                // PropertyChanged.
                throw;
            }
        }

        /// <summary>  
        /// On ME properties is updated by CPL we are updating on UI here.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateME(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                DeviceProperty senderObj = sender as DeviceProperty;
                if (senderObj != null)
                {
                    // This DID belongs to the ME's avatar property, and the same value is passed
                    // to initMEKeyers, which resolves it to an ME index.
                    int DID = Convert.ToInt32(senderObj.DID);
                    UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateMEMessage(this, DID);
                    UIUpdater.Instance.MessageQueue.Add(message);
                    // Runs after the ME update is queued and re-evaluates whether this block's
                    // keyers should be watched after the avatar change.
                    initMEKeyers(DID);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }
        /// <summary>
        /// This method used to handle KeyFrame-> KeyFrameStore-> ME-> die.
        /// </summary>
        public void initMEKeyers(int meIndex)
        {
            // meIndex is treated as a DID: it is parsed into E_DID and mapped through GetMEID, and
            // the resulting ME indexes SystemResources.Frame.ME.
            int ME;
            CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), meIndex.ToString()), out ME, true);
            // If the block's avatar or enabled value is null, nothing changes; the block keeps
            // whatever subscription state it had.
            if (SystemResources.Frame.ME[ME].MEAvatar.Property != null && SystemResources.Frame.ME[ME].IsEnabled.Property != null)
            {
                eMEincarnation eMEincarnationValue = (eMEincarnation)Enum.Parse(typeof(eMEincarnation), SystemResources.Frame.ME[ME].MEAvatar.Property.ToString());
                bool isEnabled = Convert.ToBoolean(SystemResources.Frame.ME[ME].IsEnabled.Property);
                // Example: ME 2 is tracked and its avatar becomes -1, so its keyer handlers are
                // removed and 2 leaves the list. A later valid avatar on an enabled block adds it
                // back below.
                if ((int)eMEincarnationValue == -1 || !isEnabled)
                {
                    if (iListMESubscribtion.Contains(ME))
                    {
                        UnSubscribeToKeyerPropertiesByME(SystemResources.Frame.ME[ME]);
                        iListMESubscribtion.Remove(ME);
                    }
                    return;
                }
                // A block that is active and already tracked is left alone, which prevents a
                // second set of handlers.
                if (!iListMESubscribtion.Contains(ME))
                {
                    iListMESubscribtion.Add(ME);
                    SubscribeToKeyerPropertiesByME(SystemResources.Frame.ME[ME]);
                }
            }
        }
        /// <summary>
        /// This method sets the Selected Sub-Delegation.
        /// </summary>
        public override void SelectSubDelegation(SubDelegation subdelegation)
        {
            try
            {
                // ME and Keyer are chosen by SpopType. "Keyer Only" takes Keyer from the
                // subdelegation and ME from the master, or 0 when there is no MasterKeyer. "ME
                // Only" takes ME from the subdelegation and Keyer from the master, or 0 when there
                // is none. Any other type decodes both from the subdelegation's DID.
                int ME, Keyer;
                if (subdelegation.SpopType == "Keyer Only")
                {
                    if (ME_KeyerStatusCollection.Instance.MasterKeyer == null)
                    {
                        ME = 0;
                    }
                    else
                    {
                        ME = ME_KeyerStatusCollection.Instance.MasterMEIndex;
                        Keyer = ME_KeyerStatusCollection.Instance.MasterKeyerIndex;
                    }
                    Keyer = subdelegation.Keyer;
                }
                else if (subdelegation.SpopType == "ME Only")
                {
                    if (ME_KeyerStatusCollection.Instance.MasterKeyer == null)
                    {
                        Keyer = 0;
                    }
                    else
                    {
                        ME = ME_KeyerStatusCollection.Instance.MasterMEIndex;
                        Keyer = ME_KeyerStatusCollection.Instance.MasterKeyerIndex;
                    }
                    ME = subdelegation.ME;
                }
                else
                {
                    CPLHelper.GetKeyerID(subdelegation.DID, out ME, out Keyer, true);
                }
                // The ME and Keyer values index straight into the frame's arrays, so an
                // out-of-range value throws, and the exception is logged and rethrown.
                IKeyer keyer = SystemResources.Frame.ME[ME].Keyers[Keyer];
                MixEffectBase blockSpopKeyerEnabled = SystemResources.Frame.ME[ME];
                int blockMeIncarnation = Convert.ToInt32(SystemResources.Frame.ME[ME].MEAvatar.Property);
                bool isMeEnabled = Convert.ToBoolean(blockSpopKeyerEnabled.IsEnabled.Property);
                // A selection is made only for keyer index below 4 on an enabled block whose
                // avatar converts to 0. For example, ME 1, keyer 2, avatar 0 and enabled passes;
                // keyer 4 or a disabled block does nothing.
                if ((Keyer < 4 && blockMeIncarnation == 0) && isMeEnabled)
                {
                    // With no MasterKeyer, SelectKeyer runs first. The next check calls it again
                    // only if (ME, Keyer) is still not reported as the master.
                    if (ME_KeyerStatusCollection.Instance.MasterKeyer == null)
                        ME_KeyerStatusCollection.Instance.SelectKeyer(keyer);
                    if (!(ME_KeyerStatusCollection.Instance.IsMasterKeyer(ME, Keyer)))
                        ME_KeyerStatusCollection.Instance.SelectKeyer(keyer);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>  
        /// On Key Freme Store video/CutOut mode grab button clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGrab_Clicked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The direct cast throws for any sender that is not a Button. Names must match the
                // XAML button names exactly, and an unmatched name writes nothing.
                System.Windows.Controls.Button clickedButton = (System.Windows.Controls.Button)sender;
                switch (clickedButton.Name)
                {
                    case "_FS1VideoGrab_Button":                       
                        // FS1 and FS2 video grabs write 1 and 2 to GrabFill; the cut-out grabs
                        // below write 3 and 4 to GrabCut, always on the current master keyer.
                        ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.GrabFill.Property = (short)1;
                        break;
                    case "_FS2VideoGrab_Button":                       
                        ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.GrabFill.Property = (short)2;
                        break;
                    case "_FS1CutOutGrab_Button":                       
                        ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.GrabCut.Property = (short)3;
                        break;
                    case "_FS2CutOutGrab_Button":                       
                        ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.GrabCut.Property = (short)4;
                        break;                    
                }

            }
            catch (Exception ex)
            {               
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>  
        /// On Key Freme Store Video+CutOut mode grab button clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnVKGrab_Clicked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                System.Windows.Controls.Button clickedButton = (System.Windows.Controls.Button)sender;
                switch (clickedButton.Name)
                {
                    // A combined grab writes the same values as the two single grab buttons for
                    // that store, fill first and then cut.
                    case "_FS1BothGrab_Button_Copy":
                        ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.GrabFill.Property = (short)1;
                        ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.GrabCut.Property = (short)3;
                        break;
                    case "_FS2BothGrab_Button_Copy":
                        ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.GrabFill.Property = (short)2;
                        ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.GrabCut.Property = (short)4;
                        break;
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>  
        /// On CutOut signal buttion clicked on Key frame Store panel, sets cutValid signal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ExecuteCutOutSource(object sender, ExecutedRoutedEventArgs args)
        {
            // Convert.ToInt16 returns 0 for a null parameter and throws on non-numeric text. This
            // handler has no catch, so such an exception goes to the command system.
            short source = Convert.ToInt16(args.Parameter);
            IProperty mixEffectFrameStoreProp = ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.CutSelection;
            // The selection is written only after the property holds a value, so an unpopulated
            // keyer store is left untouched.
            if (mixEffectFrameStoreProp.Property != null)
            {
                ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.CutSelection.Property = source;
            }
        }
        /// <summary>  
        /// On video signal buttion clicked on Key frame Store panel, sets FillValid signal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ExecuteVideoSource(object sender, ExecutedRoutedEventArgs args)
        {
            // Same rule as ExecuteCutOutSource, applied to FillSelection.
            short source = Convert.ToInt16(args.Parameter);
            IProperty mixEffectFrameStoreProp = ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.FillSelection;
            if (mixEffectFrameStoreProp.Property != null)
            {
                ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.FillSelection.Property = source;
            }
        }

        /// <summary>  
        /// On Push to Preview button on Keyer panel clicked,toggles PreviewHoldToPrevieEnable. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPushtoPreviewClick(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                IProperty previewProp = ME_KeyerStatusCollection.Instance.MasterIKeyer.PreviewHoldToPrevieEnable;
                if(previewProp.Property!=null)
                {
                    // The direct cast needs the property to hold a bool. The inverted value is
                    // written back, so each click flips the current device state.
                    bool toggle = (bool) previewProp.Property;
                    ME_KeyerStatusCollection.Instance.MasterIKeyer.PreviewHoldToPrevieEnable.Property = !toggle;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>  
        /// On Show Key button on Keyer panel clicked , toggles NonKeyframableStateShowKeyEnable.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnShowKeyClick(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                IProperty showKeyProp = ME_KeyerStatusCollection.Instance.MasterIKeyer.NonKeyframableStateShowKeyEnable;
                if (showKeyProp.Property != null)
                {
                    // Same toggle as push-to-preview, applied to NonKeyframableStateShowKeyEnable.
                    bool toggle = (bool)showKeyProp.Property;
                    ME_KeyerStatusCollection.Instance.MasterIKeyer.NonKeyframableStateShowKeyEnable.Property = !toggle;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>  
        /// On any "Use Live" on Keyer panel clicked. set fillValid to true if false
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUseLiveFrameStoreClick(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // For a frame-store button, the page's fill and cut valid flags are first set to
                // true, each only when it currently reads false, so a flag that is already true
                // gets no write. Both selections are then set to the same value: 3 for FS1, 6 for
                // FS2 and 7 for live.
                CustomControls.MMS_Button clickedButton = (CustomControls.MMS_Button)sender;
                switch (clickedButton.Name)
                {
                    case ("UseFS1_Button"):
                        if (ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.Page1FillValid.Property != null)
                        {
                            if (!(bool)ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.Page1FillValid.Property)
                            {
                                ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.Page1FillValid.Property = true;
                            }
                        }
                        if (ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.Page1CutValid.Property != null)
                        {
                            if (!(bool)ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.Page1CutValid.Property)
                            {
                                ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.Page1CutValid.Property = true;
                            }
                        }
                        // The selections are written even if a valid flag above was null and so
                        // was skipped.
                        ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.CutSelection.Property = (short)3;
                        ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.FillSelection.Property = (short)3;
                        break;

                    case ("UseFS2_Button"):
                        if (ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.Page2FillValid.Property != null)
                        {
                            if (!(bool)ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.Page2FillValid.Property)
                            {
                                ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.Page2FillValid.Property = true;
                            }
                        }
                        if (ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.Page2CutValid.Property != null)
                        {
                            if (!(bool)ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.Page2CutValid.Property)
                            {
                                ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.Page2CutValid.Property = true;
                            }
                        }
                        ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.CutSelection.Property = (short)6;
                        ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.FillSelection.Property = (short)6;
                        break;

                    case ("UseLive_Button"):
                        // The live choice sets only the two selections and leaves every page valid
                        // flag unchanged.
                        ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.CutSelection.Property = (short)7;
                        ME_KeyerStatusCollection.Instance.MasterIKeyer.KeyStore.FillSelection.Property = (short)7;
                        break;
                }
              
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }
        /// <summary>
        /// Gets the page model data reference for view.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                // Returns the singleton-sourced _viewModel; the setter casts, so assigning any
                // other PageModelBase subtype throws InvalidCastException.
                return _viewModel;
            }
            protected set
            {
                _viewModel = (KeyerFrameStore_ViewModel)value;
            }
        }

        /// <summary>
        /// Accesses the ViewModel.
        /// </summary>
        public KeyerFrameStore_ViewModel ViewModel
        {
            // Read-only typed access to the same object PageModel returns.
            get { return _viewModel; }
        }
    }
}
