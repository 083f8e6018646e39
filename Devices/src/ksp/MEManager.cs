/*
 * Tracks the live state of one ME bank by listening to that bank's device properties in the global
 * Frame. It caches the enable flag, the ME50 incarnation, split mode, the source-rules hold and
 * per-bus hold flags. The constructor builds a crossbar manager and a transition manager for the
 * same bank, then calls Subscribe, which hooks both children's StateChanged events and attaches
 * the property handlers; Unsubscribe undoes both. Each property handler rereads the current value
 * from Frame.Instance.ME[(int)me], updates its cached field and raises StateChanged with
 * CPLStateEventType.ME, while child events are forwarded unchanged. The Set methods write straight
 * to Frame properties and leave the cached fields to the handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LogNut;

using CplClient;

namespace Devices.ksp
{
    public class MEManager
    {
        // Callback method signature.
        public delegate void StateChangeEvent(object sender, CPLStateEventType type);

        /// <summary>
        /// Groups the fourteen ME buses into two kinds: Key1 to Key8 give Key, and A to D, U1 and
        /// U2 give Background. Any other value is logged and then thrown as an ArgumentException,
        /// so callers must pass one of those fourteen.
        /// </summary>
        public static BusType GetBusType(MEBus bus)
        {
            switch (bus)
            {
                case MEBus.Key1:
                case MEBus.Key2:
                case MEBus.Key3:
                case MEBus.Key4:
                case MEBus.Key5:
                case MEBus.Key6:
                case MEBus.Key7:
                case MEBus.Key8:
                    return BusType.Key;

                case MEBus.A:
                case MEBus.B:
                case MEBus.C:
                case MEBus.D:
                case MEBus.U1:
                case MEBus.U2:
                    return BusType.Background;

                default:
                    LogManager.LogError("Unexpected bus passed to converter.");
                    throw new ArgumentException("Unexpected bus passed to converter.");
            }
        }

        /// <summary>
        /// The delegate that will be invoked when the manager's state changes.
        /// </summary>
        public event StateChangeEvent StateChanged;

        /// <summary>
        /// Cast to int, this bank value is the index into Frame.Instance.ME used by every
        /// subscription, handler and setter below.
        /// </summary>
        private MEBank me;

        private TransitionManager transManager;
        private CrossbarManager crossbarManager;

        /// <summary>
        /// Starts true and is overwritten by the first OnUpdateME call.
        /// </summary>
        private bool isEnabled = true;
        private bool rulesHold;

        /// <summary>
        /// Static and shared: every slot from (int)MEBackgroundBus.A up to 5 of MEBkgdBus.bussArray
        /// is set to its own index. Every MEManager constructor runs it, so creating a manager
        /// resets that shared array for all banks.
        /// </summary>
        public static void customizeBusses()
        {
            for (MEBackgroundBus j = MEBackgroundBus.A; (int)j < 6; ++j)
            {
                MEBkgdBus.bussArray[(int)j] = (int)j;
            }
        }

        private bool split;
        private bool isMe50;

        /// <summary>
        /// Both hold dictionaries are filled with every bus set to false in the constructor. The
        /// update handlers only overwrite keys already present, so the key sets never grow.
        /// </summary>
        private Dictionary<MEBackgroundBus, bool> backgroundBusHolds;
        private Dictionary<MEKeyBus, bool> keyBusHolds;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="me">The ME bank this manager represents.</param>
        public MEManager(MEBank me)
        {
            this.me = me;
            isMe50 = false;

            customizeBusses();

            crossbarManager = new CrossbarManager(this.me);
            transManager = new TransitionManager(this.me);

            // Cached defaults stay false until the matching Frame property raises its first change
            // notification.
            rulesHold = false;
            split = false;
            backgroundBusHolds = new Dictionary<MEBackgroundBus, bool>();
            backgroundBusHolds.Add(MEBackgroundBus.A, false);
            backgroundBusHolds.Add(MEBackgroundBus.B, false);
            backgroundBusHolds.Add(MEBackgroundBus.C, false);
            backgroundBusHolds.Add(MEBackgroundBus.D, false);
            backgroundBusHolds.Add(MEBackgroundBus.U1, false);
            backgroundBusHolds.Add(MEBackgroundBus.U2, false);

            keyBusHolds = new Dictionary<MEKeyBus, bool>();
            keyBusHolds.Add(MEKeyBus.Key1, false);
            keyBusHolds.Add(MEKeyBus.Key2, false);
            keyBusHolds.Add(MEKeyBus.Key3, false);
            keyBusHolds.Add(MEKeyBus.Key4, false);
            keyBusHolds.Add(MEKeyBus.Key5, false);
            keyBusHolds.Add(MEKeyBus.Key6, false);
            keyBusHolds.Add(MEKeyBus.Key7, false);
            keyBusHolds.Add(MEKeyBus.Key8, false);

            // Runs last so the handlers it attaches find both hold dictionaries already filled.
            // The bus handlers skip any index that has no key.
            Subscribe();
        }

        /// <summary>
        /// The ME bank this manager represents.
        /// </summary>
        public MEBank ME
        {
            get
            {
                return me;
            }
        }

        /// <summary>
        /// The crossbar manager for this ME bank.
        /// </summary>
        public CrossbarManager CrossbarMgr
        {
            get
            {
                return crossbarManager;
            }
        }

        /// <summary>
        /// The transition manager for this ME bank.
        /// </summary>
        public TransitionManager TransitionMgr
        {
            get
            {
                return transManager;
            }
        }

        /// <summary>
        /// Whether or not the rules hold for this ME is enabled.
        /// </summary>
        public bool RulesHold
        {
            get
            {
                return rulesHold;
            }
        }

        /// <summary>
        /// True when the bank's Mode value is above 2; see OnUpdateMode.
        /// </summary>
        public bool Split
        {
            get
            {
                return split;
            }
        }

        /// <summary>
        /// One-to-one mapping from the eight key members of MEBus. Any other value is logged, and
        /// then an ArgumentException is thrown whose message includes the rejected value.
        /// </summary>
        public static MEKeyBus MEBusToKeyBus(MEBus bus)
        {
            switch (bus)
            {
                case MEBus.Key1:
                    return MEKeyBus.Key1;
                case MEBus.Key2:
                    return MEKeyBus.Key2;
                case MEBus.Key3:
                    return MEKeyBus.Key3;
                case MEBus.Key4:
                    return MEKeyBus.Key4;
                case MEBus.Key5:
                    return MEKeyBus.Key5;
                case MEBus.Key6:
                    return MEKeyBus.Key6;
                case MEBus.Key7:
                    return MEKeyBus.Key7;
                case MEBus.Key8:
                    return MEKeyBus.Key8;

                default:
                    LogManager.LogError("Bad ME bus passed to converter. Value " + bus + " is not key bus.");
                    throw new ArgumentException("Bad ME bus passed to converter. Value " + bus + " is not key bus.");
            }
        }

        /// <summary>
        /// One-to-one mapping from the six background members of MEBus. Anything else is logged,
        /// and then an ArgumentException naming the value is thrown.
        /// </summary>
        public static MEBackgroundBus MEBusToBackGroundBus(MEBus bus)
        {
            switch (bus)
            {
                case MEBus.A:
                    return MEBackgroundBus.A;
                case MEBus.B:
                    return MEBackgroundBus.B;
                case MEBus.C:
                    return MEBackgroundBus.C;
                case MEBus.D:
                    return MEBackgroundBus.D;
                case MEBus.U1:
                    return MEBackgroundBus.U1;
                case MEBus.U2:
                    return MEBackgroundBus.U2;

                default:
                    LogManager.LogError("Bad ME bus passed to converter. Value " + bus + " is not bgd bus.");
                    throw new ArgumentException("Bad ME bus passed to converter. Value " + bus + " is not bgd bus.");
            }
        }

        /// <summary>
        /// Whether or not this ME is a 1M/E 50 or not.
        /// </summary>
        public bool IsME50
        {
            get
            {
                return isMe50;
            }
        }

        /// <summary>
        /// The setter raises no event of its own; OnUpdateME assigns this property and raises
        /// StateChanged afterwards.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                }
            }
        }

        /// <summary>
        /// Subscribe to event notifications.
        /// </summary>
        public void Subscribe()
        {
            // Any exception from the children or a Frame lookup is logged and swallowed. A failure
            // partway leaves the later subscriptions in this block unattached.
            try
            {
                // Unsubscribe sets both children to null. Calling Subscribe again afterwards skips
                // them and re-attaches only the Frame property handlers.
                if (crossbarManager != null)
                {
                    crossbarManager.StateChanged += new CrossbarManager.StateChangeEvent(crossbarManager_StateChanged);
                    crossbarManager.Subscribe();

                }
                if (transManager != null)
                {
                    transManager.StateChanged += new TransitionManager.StateChangeEvent(transManager_StateChanged);
                    transManager.Subscribe();
                }

                SubscribeToMEProperties();
                SubscribeToMEBkgdBusProperties();
                SubscribeToMEKeyerBusProperties();
                SubscribeToMEPartitionProperties();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// IsEnabled and MEAvatar share OnUpdateME, which rereads both values whichever one fired;
        /// Mode goes to OnUpdateMode. If a property is not a DeviceProperty, the as-cast gives null
        /// and the += throws, which Subscribe logs.
        /// </summary>
        private void SubscribeToMEProperties()
        {
            (Frame.Instance.ME[(int)me].IsEnabled as Devices.CplParameters.DeviceProperty).PropertyChanged +=
                      new System.ComponentModel.PropertyChangedEventHandler(OnUpdateME);
            (Frame.Instance.ME[(int)me].MEAvatar as Devices.CplParameters.DeviceProperty).PropertyChanged +=
                      new System.ComponentModel.PropertyChangedEventHandler(OnUpdateME);
            (Frame.Instance.ME[(int)me].Mode as Devices.CplParameters.DeviceProperty).PropertyChanged +=
                      new System.ComponentModel.PropertyChangedEventHandler(OnUpdateMode);
        }

        /// <summary>
        /// Only partition 0 of the bank is watched. SetRulesHold writes to the same partition.
        /// </summary>
        private void SubscribeToMEPartitionProperties()
        {
            (Frame.Instance.ME[(int)me].Partitions[0].SourceRulesHold as Devices.CplParameters.DeviceProperty).PropertyChanged += OnMEPartitionSourceRulesHold;
        }

        /// <summary>
        /// Every background entry of the bank gets the same handler, and that handler rescans all
        /// entries rather than only the one that changed.
        /// </summary>
        private void SubscribeToMEBkgdBusProperties()
        {
            for (int i = 0; i < Frame.Instance.ME[(int)me].Bkgds.Count; i++)
            {
                (Frame.Instance.ME[(int)me].Bkgds[i].IsBusHeld as Devices.CplParameters.DeviceProperty).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnBkgdBusUpdate);
            }
        }

        private void SubscribeToMEKeyerBusProperties()
        {
            for (int i = 0; i < Frame.Instance.ME[(int)me].Keyers.Count; i++)
            {
                (Frame.Instance.ME[(int)me].Keyers[i].IsBusHeld as Devices.CplParameters.DeviceProperty).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnKeyerBusUpdate);
            }
        }

        private void UnSubscribeToMEPartitionProperties()
        {
            (Frame.Instance.ME[(int)me].Partitions[0].SourceRulesHold as Devices.CplParameters.DeviceProperty).PropertyChanged -= OnMEPartitionSourceRulesHold;
        }

        private void UnSubscribeToMEKeyerBusProperties()
        {
            for (int i = 0; i < Frame.Instance.ME[(int)me].Keyers.Count; i++)
            {
                (Frame.Instance.ME[(int)me].Keyers[i].IsBusHeld as Devices.CplParameters.DeviceProperty).PropertyChanged -= OnKeyerBusUpdate;
            }
        }

        private void UnSubscribeToMEBkgdBusProperties()
        {
            for (int i = 0; i < Frame.Instance.ME[(int)me].Bkgds.Count; i++)
            {
                (Frame.Instance.ME[(int)me].Bkgds[i].IsBusHeld as Devices.CplParameters.DeviceProperty).PropertyChanged -= OnBkgdBusUpdate;
            }
        }

        /// <summary>
        /// Removing through a newly created delegate works because delegate equality compares the
        /// target object and the method.
        /// </summary>
        private void UnSubscribeFromMEProperties()
        {
            (Frame.Instance.ME[(int)me].IsEnabled as Devices.CplParameters.DeviceProperty).PropertyChanged -=
                      new System.ComponentModel.PropertyChangedEventHandler(OnUpdateME);
            (Frame.Instance.ME[(int)me].MEAvatar as Devices.CplParameters.DeviceProperty).PropertyChanged -=
                      new System.ComponentModel.PropertyChangedEventHandler(OnUpdateME);
            (Frame.Instance.ME[(int)me].Mode as Devices.CplParameters.DeviceProperty).PropertyChanged -=
                      new System.ComponentModel.PropertyChangedEventHandler(OnUpdateMode);
        }

        /// <summary>
        /// IsEnabled goes through Convert.ToBoolean and MEAvatar through Convert.ToInt16, then
        /// becomes an eMEincarnation. isMe50 is true only for ME50. Events from senders that are
        /// not DeviceProperty are ignored and raise nothing.
        /// </summary>
        private void OnUpdateME(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is Devices.CplParameters.DeviceProperty)
            {
                IsEnabled = Convert.ToBoolean(Frame.Instance.ME[(int)me].IsEnabled.Property);
                int iNCARNATION = Convert.ToInt16(Frame.Instance.ME[(int)me].MEAvatar.Property);
                if ((SharedEnums.eMEincarnation)Enum.ToObject(typeof(SharedEnums.eMEincarnation), iNCARNATION) == SharedEnums.eMEincarnation.ME50)
                {
                    isMe50 = true;
                }
                else
                {
                    isMe50 = false;
                }
                if (StateChanged != null)
                {
                    StateChanged(this, CPLStateEventType.ME);
                }
            }
        }

        private void OnUpdateMode(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is Devices.CplParameters.DeviceProperty)
            {
                // Example: a Mode of 3 sets split to true, while a Mode of 2 sets it to false.
                split = Convert.ToInt16(Frame.Instance.ME[(int)me].Mode.Property) > 2;

                if (StateChanged != null)
                {
                    StateChanged(this, CPLStateEventType.ME);
                }
            }
        }

        private void OnMEPartitionSourceRulesHold(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is Devices.CplParameters.DeviceProperty)
            {
                // A null value leaves rulesHold as it was, but the event below still fires.
                // bool.Parse accepts only "True" or "False" text, ignoring case and surrounding
                // spaces.
                if (Frame.Instance.ME[(int)me].Partitions[0].SourceRulesHold.Property != null)
                {
                    rulesHold = bool.Parse(Frame.Instance.ME[(int)me].Partitions[0].SourceRulesHold.Property.ToString());
                }

                if (StateChanged != null)
                {
                    StateChanged(this, CPLStateEventType.ME);
                }
            }
        }

        private void OnBkgdBusUpdate(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is Devices.CplParameters.DeviceProperty)
            {
                for (int i = 0; i < Frame.Instance.ME[(int)me].Bkgds.Count; i++)
                {
                    // The list position i is cast to MEBackgroundBus. Any position whose cast is
                    // not one of the six keys is skipped, and a null value keeps the previous
                    // flag.
                    if (Frame.Instance.ME[(int)me].Bkgds[i].IsBusHeld.Property != null && backgroundBusHolds.ContainsKey((MEBackgroundBus)i))
                    {
                        backgroundBusHolds[(MEBackgroundBus)i] = bool.Parse(Frame.Instance.ME[(int)me].Bkgds[i].IsBusHeld.Property.ToString());
                    }
                }

                if (StateChanged != null)
                {
                    StateChanged(this, CPLStateEventType.ME);
                }
            }
        }

        private void OnKeyerBusUpdate(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is Devices.CplParameters.DeviceProperty)
            {
                for (int i = 0; i < Frame.Instance.ME[(int)me].Keyers.Count; i++)
                {
                    // Same rule as the background handler: the position is cast to MEKeyBus,
                    // positions without a key are skipped, and a null value keeps the old flag.
                    if (Frame.Instance.ME[(int)me].Keyers[i].IsBusHeld.Property != null && keyBusHolds.ContainsKey((MEKeyBus)i))
                    {
                        keyBusHolds[(MEKeyBus)i] = bool.Parse(Frame.Instance.ME[(int)me].Keyers[i].IsBusHeld.Property.ToString());
                    }
                }

                if (StateChanged != null)
                {
                    StateChanged(this, CPLStateEventType.ME);
                }
            }
        }

        /// <summary>
        /// Unsubscribe from event notifications.
        /// </summary>
        public void Unsubscribe()
        {
            // Both children are unsubscribed and then dropped to null, so CrossbarMgr and
            // TransitionMgr return null afterwards.
            try
            {
                if (crossbarManager != null)
                {
                    crossbarManager.Unsubscribe();
                    crossbarManager = null;
                }
                if (transManager != null)
                {
                    transManager.Unsubscribe();
                    transManager = null;
                }

                // These removals come after the children. An exception from a child skips them,
                // but it is still logged.
                UnSubscribeFromMEProperties();
                UnSubscribeToMEBkgdBusProperties();
                UnSubscribeToMEKeyerBusProperties();
                UnSubscribeToMEPartitionProperties();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// A bus with no entry yields false instead of throwing.
        /// </summary>
        public bool GetBusHold( MEBackgroundBus bus )
        {
            return backgroundBusHolds.ContainsKey( bus ) && backgroundBusHolds[bus];
        }

        public bool GetBusHold( MEKeyBus bus )
        {
            return keyBusHolds.ContainsKey( bus ) && keyBusHolds[bus];
        }

        /// <summary>
        /// Writes only to the Frame property. rulesHold follows once OnMEPartitionSourceRulesHold
        /// sees the change.
        /// </summary>
        public void SetRulesHold(bool value)
        {
            Frame.Instance.ME[(int)me].Partitions[0].SourceRulesHold.Property = value;
        }
        public void SetBusHold( MEBackgroundBus bus, bool value )
        {
            // The enum value is used directly as the list position, which is the same
            // position-to-bus mapping OnBkgdBusUpdate applies in reverse.
            Frame.Instance.ME[(int)me].Bkgds[(int)bus].IsBusHeld.Property = value;
        }
        public void SetBusHold( MEKeyBus bus, bool value )
        {
            // As with background buses, the key bus enum value is the position in Keyers.
            Frame.Instance.ME[(int)me].Keyers[(int)bus].IsBusHeld.Property = value;
        }


        /// <summary>
        /// Forwards the child's own sender, so subscribers see the TransitionManager or
        /// CrossbarManager as sender rather than this MEManager.
        /// </summary>
        private void transManager_StateChanged(object sender, CPLStateEventType type)
        {
            if (StateChanged != null)
            {
                StateChanged(sender, type);
            }
        }

        private void crossbarManager_StateChanged(object sender, CPLStateEventType type)
        {
            if (StateChanged != null)
            {
                StateChanged(sender, type);
            }
        }

    } // End of class.

} // End of namespace.
