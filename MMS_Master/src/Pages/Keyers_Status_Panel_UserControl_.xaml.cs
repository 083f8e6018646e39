/*
 * Shows keyer and mix-effect status in a WPF panel by attaching one handler to many device
 * properties of each ME in the frame and turning each change into a queued UI update message.
 * Subscription starts once when the control is loaded, can be repeated through Resubsribe, and is
 * undone by CleanUpResources. The subscribe and unsubscribe methods walk the MEs and keyers with
 * the same limits, so they detach what they attached as long as the limiting flags have not
 * changed in between. The view model is the shared ME_KeyerStatusCollection singleton, which the
 * ME enable handler also edits to keep the master ME, master keyer and assigned keyers consistent.
 * Keyer clicks leave the control through the KeyerSelect event.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using CsLib;
using Devices;
using LogNut;
using Devices.CplParameters;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using SwitcherMenuShared;

namespace MMS_Master.Pages
{
    public partial class Keyers_Status_Panel_UserControl : UserControl
    {
        /// <summary>
        /// Listeners receive only the device keyer behind the clicked status tile, with no sender
        /// argument.
        /// </summary>
        public  delegate void KeyerSelectEventHandler(IKeyer keyer);
        public event KeyerSelectEventHandler KeyerSelect;

        /// <summary>
        /// Stays null until OnLoaded sets it to the ME_KeyerStatusCollection singleton.
        /// </summary>
        public ME_KeyerStatusCollection UserControlVM { get; set; }

        /// <summary>
        /// Shared by both change handlers to build keyer and ME update messages addressed to this
        /// control.
        /// </summary>
        KeyerStatusUpdateUIMessageFactory uiUpdateMessageFactory = new KeyerStatusUpdateUIMessageFactory();

        /// <summary>
        /// Registered without metadata, so the value starts as false and has no change callback.
        /// </summary>
        public static DependencyProperty IsHalfMEDisabledProperty = DependencyProperty.Register("IsHalfMEDisabled", typeof(bool), typeof(Keyers_Status_Panel_UserControl));

        public bool IsHalfMEDisabled
        {
            get { return (bool)GetValue(IsHalfMEDisabledProperty); }
            set { SetValue(IsHalfMEDisabledProperty, value); }
        }


        public Keyers_Status_Panel_UserControl()
        {
            try
            {
                this.InitializeComponent();

                // Device subscription happens only at runtime; in the designer OnLoaded is never
                // hooked.
                if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
                {
                    this.Loaded += OnLoaded;
                }
            }
            catch(Exception ex)
            {
                // Construction errors are logged and swallowed, so the control is still created.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Reattaches every handler asynchronously: a worker thread queues both subscribe calls on
        /// the control's dispatcher at Background priority, so they run on the UI thread after
        /// pending higher-priority work, and the caller returns at once. Calling it without a prior
        /// CleanUpResources adds each handler a second time, because += does not check for
        /// duplicates, and each change would then queue two messages.
        /// </summary>
        public void Resubsribe()
        {
            Thread thread = new Thread(new ThreadStart(() =>
            {
                try
                {
                    // The lock covers only queuing the BeginInvoke; the subscription itself runs
                    // later on the dispatcher, outside the lock.
                    lock (this)
                    {
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new System.Action(() =>
                        {
                            SubscribeToKeyerProperties();
                            SubscribeToMEProperties();
                        }));
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }));
            thread.Start();
        }


        /// <summary>
        /// Keyer handlers are detached first, then ME handlers, using the same ME and keyer limits
        /// as subscription.
        /// </summary>
        public void CleanUpResources()
        {
            UnSubscribeToKeyerProperties();
            UnSubscribeToMEProperties();
        }

        /// <summary>
        /// For each ME, hooks OnUpdateME to Mode, MEAvatar and IsEnabled, and to the current key
        /// priority of each partition's transition. Each property is cast with as, so a property
        /// that is not a DeviceProperty causes an exception that is caught and logged, ending the
        /// loop with the earlier MEs still subscribed.
        /// </summary>
        private  void SubscribeToMEProperties()
        {
            try
            {
                foreach (MixEffectBase me in SystemResources.Frame.ME)
                {
                    // The local names are crossed: meAvatar holds Mode, and meavataeMode below
                    // holds MEAvatar.
                    DeviceProperty meAvatar = me.Mode as DeviceProperty;
                    meAvatar.PropertyChanged += OnUpdateME;

                    foreach (Partition memePartition in me.Partitions)
                    {
                        DeviceProperty keyPriority = memePartition.Transition.CurrentKeyPriority as DeviceProperty;
                        keyPriority.PropertyChanged += OnUpdateME;
                    }

                    DeviceProperty meavataeMode = me.MEAvatar as DeviceProperty;
                    meavataeMode.PropertyChanged += OnUpdateME;

                    DeviceProperty meIsEnabled = me.IsEnabled as DeviceProperty;
                    meIsEnabled.PropertyChanged += OnUpdateME;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Mirrors SubscribeToMEProperties property for property; removing a handler that is not
        /// attached does nothing.
        /// </summary>
        private void UnSubscribeToMEProperties()
        {
            try
            {
                foreach (MixEffectBase me in SystemResources.Frame.ME)
                {
                    DeviceProperty meAvatar = me.Mode as DeviceProperty;
                    meAvatar.PropertyChanged -= OnUpdateME;

                    foreach (Partition memePartition in me.Partitions)
                    {
                        DeviceProperty keyPriority = memePartition.Transition.CurrentKeyPriority as DeviceProperty;
                        keyPriority.PropertyChanged -= OnUpdateME;
                    }

                    DeviceProperty meavataeMode = me.MEAvatar as DeviceProperty;
                    meavataeMode.PropertyChanged -= OnUpdateME;

                    DeviceProperty meIsEnabled = me.IsEnabled as DeviceProperty;
                    meIsEnabled.PropertyChanged -= OnUpdateME;


                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Hooks OnUpdateKeyer to eight properties of each keyer: avatar, mode, opacity, fill and
        /// cut selection, internal transform, level assign and resizer on.
        /// </summary>
        private  void SubscribeToKeyerProperties()
        {
            try
            {
                foreach (MixEffectBase me in SystemResources.Frame.ME)
                {
                    // This is a return, not a continue: with EnableBMESub off, the first ME whose
                    // DID exceeds 0x02000004 ends the whole method, so it and every ME after it
                    // are skipped.
                    if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)me.DID > 0x02000004)
                        return;
                    int count = 0;
                    foreach (Keyer keyer in me.Keyers)
                    {
                        // count is the number of keyers already hooked in this ME. With
                        // Enable8KeyerSub off, the test first passes when count reaches 6, so
                        // keyers 0 to 5 are hooked and the seventh onward are not.
                        if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && count > 5)
                        {
                            break;
                        }
                            DeviceProperty keyerAvatar = keyer.KeyerAvatar as DeviceProperty;
                            keyerAvatar.PropertyChanged += OnUpdateKeyer;
                            count++;

                            DeviceProperty keyerMode = keyer.Mode as DeviceProperty;
                            keyerMode.PropertyChanged += OnUpdateKeyer;

                            DeviceProperty keyerOpacity = keyer.Opacity as DeviceProperty;
                            keyerOpacity.PropertyChanged += OnUpdateKeyer;

                            DeviceProperty keyerfillSelection = keyer.KeyStore.FillSelection as DeviceProperty;
                            keyerfillSelection.PropertyChanged += OnUpdateKeyer;

                            DeviceProperty keycutSelection = keyer.KeyStore.CutSelection as DeviceProperty;
                            keycutSelection.PropertyChanged += OnUpdateKeyer;

                            DeviceProperty keyerinternaloTransform = keyer.InternalTransform as DeviceProperty;
                            keyerinternaloTransform.PropertyChanged += OnUpdateKeyer;

                            DeviceProperty KeyerLevelassign = keyer.LevelAssign as DeviceProperty;
                            KeyerLevelassign.PropertyChanged += OnUpdateKeyer;

                            DeviceProperty ResizeOnProperty = keyer.Resizer.ResizerOn as DeviceProperty;
                            ResizeOnProperty.PropertyChanged += OnUpdateKeyer;
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        private void UnSubscribeToKeyerProperties()
        {
            try
            {
                foreach (MixEffectBase me in SystemResources.Frame.ME)
                {
                    // The same early return as in subscription keeps the set of MEs identical,
                    // provided EnableBMESub has not changed since subscribing.
                    if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)me.DID > 0x02000004)
                        return;
                    int count = 0;
                    foreach (Keyer keyer in me.Keyers)
                    {
                        if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && count > 5)
                        {
                            break;
                        }
                        // count is incremented before the detach here, not after, but the test
                        // runs first, so the same six keyers are covered.
                        count++;
                        DeviceProperty keyerAvatar = keyer.KeyerAvatar as DeviceProperty;
                        keyerAvatar.PropertyChanged -= OnUpdateKeyer;

                        DeviceProperty keyerMode = keyer.Mode as DeviceProperty;
                        keyerMode.PropertyChanged -= OnUpdateKeyer;

                        DeviceProperty keyerOpacity = keyer.Opacity as DeviceProperty;
                        keyerOpacity.PropertyChanged -= OnUpdateKeyer;

                        DeviceProperty keyerfillSelection = keyer.KeyStore.FillSelection as DeviceProperty;
                        keyerfillSelection.PropertyChanged -= OnUpdateKeyer;

                        DeviceProperty keycutSelection = keyer.KeyStore.CutSelection as DeviceProperty;
                        keycutSelection.PropertyChanged -= OnUpdateKeyer;

                        DeviceProperty keyerinternaloTransform = keyer.InternalTransform as DeviceProperty;
                        keyerinternaloTransform.PropertyChanged -= OnUpdateKeyer;

                        DeviceProperty KeyerLevelassign = keyer.LevelAssign as DeviceProperty;
                        KeyerLevelassign.PropertyChanged -= OnUpdateKeyer;

                        DeviceProperty ResizeOnProperty = keyer.Resizer.ResizerOn as DeviceProperty;
                        ResizeOnProperty.PropertyChanged -= OnUpdateKeyer;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Converts the sender's DID to an int and hands it to the factory with this control. The
        /// message is then appended to UIUpdater's queue, so the visible refresh happens wherever
        /// that queue is consumed. PropertyName is ignored: a change to any of the eight keyer
        /// properties produces the same message, keyed only by DID. Senders that are not
        /// DeviceProperty are ignored.
        /// </summary>
        private void OnUpdateKeyer(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!CsLib.DesignerProperties.IsInDesignMode)
                {
                    DeviceProperty deviceProperty = sender as DeviceProperty;
                    if (deviceProperty != null)
                    {
                        int did_int = Convert.ToInt32(deviceProperty.DID);

                        UIUpdateMessage uIUpdateMessage = uiUpdateMessageFactory.CreateUpdateKeyerMessage(this, did_int);
                        UIUpdater.Instance.MessageQueue.Add(uIUpdateMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Works like OnUpdateKeyer but builds an ME message, so a change to mode, avatar, enable
        /// or key priority is reported only by its DID.
        /// </summary>
        private void OnUpdateME(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!CsLib.DesignerProperties.IsInDesignMode)
                {
                    DeviceProperty deviceProperty = sender as DeviceProperty;
                    if (deviceProperty != null)
                    {
                        int did_int = Convert.ToInt32(deviceProperty.DID);
                        UIUpdateMessage updateMENSelectMessage = uiUpdateMessageFactory.CreateUpdateMEMessage(this, did_int);
                        UIUpdater.Instance.MessageQueue.Add(updateMENSelectMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Removes itself after the first run, because Loaded fires again whenever the control
        /// re-enters the visual tree and each run would subscribe every handler again.
        /// </summary>
        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            UserControlVM = ME_KeyerStatusCollection.Instance;
            SubscribeToKeyerProperties();
            SubscribeToMEProperties();
            this.Loaded -= OnLoaded;
        }

        /// <summary>
        /// On disable, if the sending group is checked, clears the master ME, master keyer and
        /// assigned keyers. On enable, restores the Delegation_Model master keyer as master and
        /// assigned keyer when its ME is enabled, and clears everything otherwise. The sender must
        /// be an MMS_Parameter_Group; anything else fails on IsChecked, and the exception is
        /// logged.
        /// </summary>
        private void OnMEIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                {
                    if (!Convert.ToBoolean(e.NewValue))
                    {
                        Parameter_Group.MMS_Parameter_Group param_group = sender as Parameter_Group.MMS_Parameter_Group;
                        if (param_group.IsChecked == true)
                        {
                            ME_KeyerStatusCollection.Instance.MasterME = null;
                            ME_KeyerStatusCollection.Instance.MasterKeyer = null;
                            ME_KeyerStatusCollection.Instance.ClearAssignedKeyer();
                        }
                    }
                    else if (Convert.ToBoolean(e.NewValue))
                    {
                        //Check if a keyer was already selected before ME changed. If so link it with new ME.
                        if (Delegation_Model.GetInstance().MasterKeyer != null)
                        {
                            int keyer_index, me_index;

                            // Splits the master keyer's DID into a device ME index and a keyer
                            // index; the ME index is then mapped to the row index used by
                            // MEKeyerStatus.
                            CPLHelper.GetKeyerID(Delegation_Model.GetInstance().MasterKeyer.DID, out me_index, out keyer_index, true);

                            int me_ui_res_index = KeyerHelper.GetMEKeyerStatusMEIndex(me_index);
                            KeyerStatusModel keyer = ME_KeyerStatusCollection.Instance.MEKeyerStatus[me_ui_res_index].KeyersStatus[keyer_index];
                            KeyerStatusModelList me = ME_KeyerStatusCollection.Instance.MEKeyerStatus[me_ui_res_index];
                            // Reads the device IsEnabled of the master keyer's own ME rather than
                            // trusting e.NewValue, since that ME may not be the one that raised
                            // this event.
                            bool MEIsEnabled = Convert.ToBoolean(SystemResources.Frame.ME[me_index].IsEnabled.Property);
                            if (MEIsEnabled)
                            {
                                // In single-select mode, earlier assignments are dropped before
                                // the keyer is added; in multi-select mode it is added alongside
                                // them.
                                if (ME_KeyerStatusCollection.Instance.MultiSelectIsChecked != true)
                                {
                                    ME_KeyerStatusCollection.Instance.ClearAssignedKeyer();
                                }
                                ME_KeyerStatusCollection.Instance.MasterKeyer = keyer;
                                ME_KeyerStatusCollection.Instance.AddAssignedKeyer(keyer);
                                ME_KeyerStatusCollection.Instance.MasterME = me;
                                // Returning here skips the clearing below, which runs only when
                                // there is no master keyer or its ME is disabled.
                                return;
                            }
                        }
                        ME_KeyerStatusCollection.Instance.MasterKeyer = null;
                        ME_KeyerStatusCollection.Instance.ClearAssignedKeyer();
                        ME_KeyerStatusCollection.Instance.MasterME = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The group's Tag2 must hold a KeyerStatusModel, whose MEIndex and KeyerIndex are used
        /// directly against the frame with no row mapping. KeyerSelect is raised only when the
        /// keyer is non-null and there are listeners; cast or index failures are logged.
        /// </summary>
        public void OnExecuteMEKeyerSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                Parameter_Group.MMS_Parameter_Group param_group = sender as Parameter_Group.MMS_Parameter_Group;

                KeyerStatusModel keyerStatus = (KeyerStatusModel)param_group.Tag2;
                KeyerBase keyer = (KeyerBase)SystemResources.Frame.ME[keyerStatus.MEIndex].Keyers[keyerStatus.KeyerIndex];

                if (keyer != null)
                {
                    if (KeyerSelect != null)
                    {
                        KeyerSelect(keyer);
                    }

                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
