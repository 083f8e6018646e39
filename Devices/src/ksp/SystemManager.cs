/*
 * Tracks switcher-wide facts: which ME banks are present, the system model, the aux bus count and
 * the mappings for aux delegation buttons. The constructor reads the model and aux bus count from
 * Frame once, creates the mapping dictionary and then calls Subscribe. Subscribe creates a
 * single-value subscription and a list subscription, requests the AcquireMEList list and the
 * acquired-source value for aux buttons 0 to 14, and attaches a handler for Frame's SystemModel
 * property. Incoming values update validMEs under a lock, the button mappings or the model.
 * StateChanged reports them as System, Initialize or Config.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using LogNut;

using CplClient;
using SharedEnums;
using CPLDeviceIdEncoder = Devices.CPLClientDotNet.CPLDeviceIdEncoder;

namespace Devices.ksp
{
    public class SystemManager
    {
        // Callback method signature.
        public delegate void StateChangeEvent(object sender, CPLStateEventType type);

        /// <summary>
        /// The delegate that will be invoked when the manager's state changes.
        /// </summary>
        public event StateChangeEvent StateChanged;

        private eVideoFrameRate videoFrameRate;
        private int             auxBusCount;
        private List<MEBank>    validMEs;
        private bool            isLicensed;
        private E_SystemModel systemModel;

        private CPLClient client;
        private CPLListSubscription subList;
        private CPLSubscription sub;

        public SystemManager(CPLClient client)
        {
            videoFrameRate  = eVideoFrameRate.Invalid;
            validMEs        = new List<MEBank>();

            this.client = client;
            sub         = null;
            subList     = null;

            isLicensed = false;

            // Initial value taken from Frame; later changes arrive through OnSystemModelChanged.
            SystemModel = Frame.Instance.SystemModel;

            auxBusCount = Frame.Instance.ResourceModel.NumberOfAuxBusses;

            // Must exist before Subscribe runs, because the aux mapping notifications it requests
            // are stored in this dictionary.
            kfAuxDelegationButtonMappings = new Dictionary<int, KFrameDelegationBus>();

            Subscribe();
        }

        /// <summary>
        /// Builds the aux crossbar device ID for one delegation button using the default section.
        /// ProcessAuxDelegateButtonMapping reads the button back from bits 8 to 11 of the DID it
        /// receives.
        /// </summary>
        private static E_DID GetAuxDelegateButtonMappingDID(int button)
        {
            return (E_DID)CPLDeviceIdEncoder.Encode(CrossbarTypes.XB_Aux, (eAuxBusDelegationButton)button, default(eAuxBusDelegSection));
        }

        public eVideoFrameRate VideoFrameRate
        {
            get
            {
                return videoFrameRate;
            }
        }

        public int AuxBusCount
        {
            get
            {
                return auxBusCount;
            }
        }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can iterate it while
        /// OnAcquireMEListReady changes the real list.
        /// </summary>
        public List<MEBank> ValidMEs
        {
            get
            {
                lock( validMEs )
                {
                    return new List<MEBank>(validMEs);
                }
            }
        }

        public bool IsLicensed
        {
            get { 
                return isLicensed; 
            }
        }

        /// <summary>
        /// Unlike ValidMEs, this returns the live dictionary, which ProcessAuxDelegateButtonMapping
        /// updates in place.
        /// </summary>
        public Dictionary<int, KFrameDelegationBus> KFAuxDelegationButtonMappings
        {
            get
            {
                return kfAuxDelegationButtonMappings;
            }
        }

        public E_SystemModel SystemModel
        {
            get
            {
                return systemModel;
            }
            set
            {
                systemModel = value;
            }
        }

        /// <summary>
        /// Subscribe to event notifications.
        /// </summary>
        public void Subscribe()
        {
            try
            {
                if( client != null )
                {
                    sub = client.CreateSubscription();
                    subList = client.CreateListSubscription();

                    sub.Receive += new CPLSubscription.ReceiveEventHandler(sub_Receive);
                    subList.ReceiveAcquireSourceEvent += new CPLListSubscription.ReceiveAcquireSourceEventHandler(OnAcquireMEListReady);

                    // Only Notify is requested here, with no Initial flag. The ME list arrives
                    // through OnAcquireMEListReady when the device sends it.
                    subList.Subscribe(
                        E_LID.AcquireMEList,					/* lid */
                        1,								/* index */
                        CPLHelper.EncodeDIDME(eLogicalMEId.Me1) | E_DID.MASK_GROUP,		/* did */
                        E_SubscribeFlags.Notify			/* flags */);

                    (Frame.Instance.SystemSwitcher_Global.SystemModel as Devices.CplParameters.DeviceProperty).PropertyChanged +=
                        new PropertyChangedEventHandler(OnSystemModelChanged);

                    // Subscribe to aux bus delegation button mappings.
                    for (var i = 0; i <= 14; ++i)
                    {
                        // The loop runs for buttons 0 through 14 inclusive, which is 15
                        // subscriptions, each asking for the initial value and then for changes.
                        sub.Subscribe(E_PID.xbpAcquiredSource, /* PID */
                                       GetAuxDelegateButtonMappingDID(i), /* DID */
                                       (E_SubscribeFlags.Initial | E_SubscribeFlags.Notify) /* flags */);
                    }

                }
            }
            catch( Exception ex )
            {
                LogManager.LogException( ex );
            }
        }

        /// <summary>
        /// Unsubscribe from event notifications.
        /// </summary>
        public void Unsubscribe()
        {
            try
            {
                // The subscriptions end before their handlers are detached. If Subscribe never
                // created them, the first call throws NullReferenceException, the rest of this
                // block is skipped, and the exception is logged.
                sub.Unsubscribe();
                subList.Unsubscribe();
                sub.Receive -= new CPLSubscription.ReceiveEventHandler(sub_Receive);
                subList.ReceiveAcquireSourceEvent -= new CPLListSubscription.ReceiveAcquireSourceEventHandler(OnAcquireMEListReady);
                (Frame.Instance.SystemSwitcher_Global.SystemModel as Devices.CplParameters.DeviceProperty).PropertyChanged -=
                      new PropertyChangedEventHandler(OnSystemModelChanged);
                sub = null;
                subList = null;
            }
            catch( Exception ex )
            {
                LogManager.LogException( ex );
            }
        }

        /// <summary>
        /// Read under the same lock OnAcquireMEListReady uses when it adds or removes banks.
        /// </summary>
        public bool IsMEPresent(MEBank me)
        {
            lock( validMEs )
            {
                return validMEs.Contains( me );
            }
        }

        /// <summary>
        /// Only xbpAcquiredSource is acted on, yet every received value raises System here. For
        /// that PID, subscribers first get Config from ProcessAuxDelegateButtonMapping and then
        /// System.
        /// </summary>
        private void sub_Receive(object sender, EventNameEventArgs e)
        {
            try
            {
                E_PID pid = e.PID;
                switch (pid)
                {
                    case E_PID.xbpAcquiredSource:
                    {
                            ProcessAuxDelegateButtonMapping(e.DID, e.Value);
                        }
                        break;
                }

                if (StateChanged != null)
                {
                    StateChanged(this, CPLStateEventType.System);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void subList_ReceiveSoftwareOptEvent(object sender, SoftwareOptItemMisEventArgs e)
        {
            if (e != null && e.Item != null && e.Item.ItemHandle != 0)
            {
                if (System.Convert.ToBoolean(e.Item.SoftPanelEnabled))
                    isLicensed = true;
            }
        }

        /// <summary>
        /// Handler for when the list of valid MEs is available.
        /// </summary>
        private void OnAcquireMEListReady(object sender, EventArgs e)
        {
            try
            {

                // If the list is not an ObservableCollection of MEAcquireResourceItem, the as-cast
                // gives null. Reading Count then throws, and the exception is logged.
                var AcquireMEList = Frame.Instance.ListCollection.AcquireMEList.ItemList as System.Collections.ObjectModel.ObservableCollection<MEAcquireResourceItem>;

                // Iterate over the items in the list.
                for (int index = 0; index < AcquireMEList.Count; index++)
                {
                    // Each list position is treated as an MEBank value, so only positions between
                    // the smallest and largest MEBank values are considered. For example, if
                    // MEBank spans 0 to 3, the item at position 5 is ignored.
                    if (index >= (int)Enum.GetValues(typeof(MEBank)).Cast<MEBank>().Min() && index <= (int)Enum.GetValues(typeof(MEBank)).Cast<MEBank>().Max())
                    {
                        // First, set or remove this ME bank from the list of valid ones.
                        if ((int)AcquireMEList[index].MEAvatar == -1)
                        {
                            // An MEAvatar of -1 removes the bank, and any other value adds it if
                            // missing, so the list never holds duplicates.
                            lock (validMEs)
                            {
                                if (validMEs.Contains((MEBank)index))
                                {
                                    validMEs.Remove((MEBank)index);
                                }
                            }
                        }
                        else
                        {
                            lock (validMEs)
                            {
                                if (!validMEs.Contains((MEBank)index))
                                {
                                    validMEs.Add((MEBank)index);
                                }
                            }
                        }
                    }
                }

                // System is raised after every list update, whatever its status.
                if (StateChanged != null)
                {
                    StateChanged(this, CPLStateEventType.System);
                }

                if (StateChanged != null)
                {
                    // Initialize is raised only when the status is SUCCESS or EMPTY. An argument
                    // of another type makes the cast throw InvalidCastException, which is logged
                    // after System has already fired.
                    AcquireMEEventArgs args = (AcquireMEEventArgs)e;
                    if (args.Status == E_ListItemStatusStates.SUCCESS || args.Status == E_ListItemStatusStates.EMPTY)
                    {
                        StateChanged(this, CPLStateEventType.Initialize);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnSystemModelChanged(object sender, PropertyChangedEventArgs e)
        {
            IProperty prop = sender as IProperty;

            // A null value leaves SystemModel unchanged.
            if (prop.Property != null)
            {
                E_SystemModel model = (E_SystemModel)Enum.ToObject(typeof(E_SystemModel), prop.Property);
                // The listed models are stored as received. Any other value falls back to K2 and
                // is logged as a default.
                switch (model)
                {
                    case E_SystemModel.KFrame1:
                    case E_SystemModel.KFrame2:
                    case E_SystemModel.KFrame3:
                    case E_SystemModel.KFrame4:
                    case E_SystemModel.K2:
                    case E_SystemModel.Sirius:
                    case E_SystemModel.Other:
                    case E_SystemModel.Simulator:
                        SystemModel = model;
                        LogManager.Log(string.Format("System model set to {0}", SystemModel.ToString()));
                        break;
                    default:
                        SystemModel = E_SystemModel.K2;
                        LogManager.Log("System model set to default value of " + SystemModel.ToString());
                        break;
                }
            }
        }

        /// <summary>
        /// Keyed by the button number taken from the DID, so one entry per button; four bits allow
        /// keys 0 to 15.
        /// </summary>
        private Dictionary<int, KFrameDelegationBus> kfAuxDelegationButtonMappings;

        void ProcessAuxDelegateButtonMapping(E_DID DID, object value)
        {
            // Example: a DID of 0x0A37 masked with 0xF00 gives 0xA00, and shifting right by 8
            // gives button 10. A value that does not parse as an integer leaves the mapping
            // unchanged, but Config is still raised below. A parsed value is cast to
            // KFrameDelegationBus without a range check.
            int button = ((int)DID & 0xF00) >> 8;
            int result;
            if (Int32.TryParse(value.ToString(), out result))
            {
                KFrameDelegationBus rUserbutton = (KFrameDelegationBus)result;
                if (KFAuxDelegationButtonMappings.ContainsKey(button))
                {
                    KFAuxDelegationButtonMappings[button] = rUserbutton;
                }
                else
                {
                    KFAuxDelegationButtonMappings.Add(button, rUserbutton);
                }
            }

            if (StateChanged != null)
            {
                StateChanged(this, CPLStateEventType.Config);
            }
        }

    } // End of class.

} // End of namespace.
