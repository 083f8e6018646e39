/*
 * Builds and manages the source-rules state for a device. The constructor creates ten static rule
 * lists, one rules-hold device for each partition and mix-effect slot, and one rules-pattern list.
 * Subscribe hooks each list's ready event and starts its subscription. Unsubscribe detaches the
 * same handlers and stops the subscriptions, so the two calls belong in pairs. A ready
 * notification from any rule list is re-raised as ListReady, and one from the pattern list as
 * SrcRulesPattListReady. Current holds a selected rules-hold device and notifies bindings when it
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using SharedEnums;
using LogNut;
using Devices.CplParameters;
using System.Runtime.CompilerServices;
using System.ComponentModel;


namespace Devices
{
    public sealed class SourceRules : INotifyPropertyChanged
    {
        #region Fields and Properties

        private ObservableCollection<ListSourceRules> _srcRules = new ObservableCollection<ListSourceRules>();

        private List<MERulesHold> _rules = new List<MERulesHold>();

        public class MERulesHold : DeviceBase
        {
            private const int MixEffDeviceBase = 0x03000000;

            /// <summary>
            /// The device ID is 0x03000000 + partID*16 + MEID, so partID 1 with MEID 2 gives
            /// 0x03000012. Each partition owns a block of 16 IDs, so an MEID of 16 or more would
            /// land in the next partition's block.
            /// </summary>
            internal MERulesHold(string Name, int partID, int MEID) : base(Name, (E_DID)(MixEffDeviceBase + (partID * 16) + MEID))
            {
            }

            public IProperty RulesHold
            {
                get { return this.State[E_PID.SrcRulesHold]; }
            }
        }

        public static class PartitionType
        {
            public const int Primary = 0;
            public const int Secondary = 1;
        }

        /// <summary>
        /// ME50, ME5 and Last share the value 4, so the constructor's loop from First to Last
        /// covers five slots. EDPM1 and DSK lie outside that range and get no rules-hold device.
        /// </summary>
        public static class MEIDType
        {
            public const int First = 0;
            public const int ME1 = 0;
            public const int ME2 = 1;
            public const int ME3 = 2;
            public const int ME4 = 3;
            public const int ME50 = 4;
            public const int ME5 = 4;
            public const int Last = 4;
            public const int EDPM1 = 10;
            public const int DSK = 15;
        }

        public ObservableCollection<ListSourceRules> Sources
        {
            get { return _srcRules; }
        }

        public List<MERulesHold> SourcesRulesHold
        {
            get { return _rules; }
        }

        public ListSourceRulesPattern sourceRulesPattern;

        private string getName(int partID, int meID)
        {
            // The ME index comes before the partition, so partID 1 with meID 2 gives
            // "RulesHold2-1".
            return String.Format("RulesHold{0}-{1}", meID, partID);
        }

        private MERulesHold currentMERH;

        public MERulesHold Current
        {
            get
            {
                return this.currentMERH;
            }
            set
            {
                this.currentMERH = value;
                OnPropertyChanged("Current");
            }
        }

        #endregion

        #region Constructor

        public SourceRules()
        {
            try
            {

                // Creates lists numbered 1 through 10.
                for (ushort i = 1; i < 11; i++)
                {
                    _srcRules.Add(new ListSourceRules(i, E_SubscribeFlags.Subscribe | E_SubscribeFlags.StaticList));
                }

                // Two partitions times five ME slots gives ten entries. They are ordered partition
                // 0 slots 0 to 4, then partition 1.
                for (int partID = 0; partID <= 1; partID++)
                {
                    for (int indx = MEIDType.First; indx <= MEIDType.Last; indx++)
                    {
                        MERulesHold mh = new MERulesHold(getName(partID, indx), partID, indx);
                        {
                            _rules.Add(mh);
                        }
                    }
                }

                this.sourceRulesPattern = new ListSourceRulesPattern(E_SubscribeFlags.StaticList);
                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion
        #region Public Methods

        public void Subscribe(Dispatcher dispatcher)
        {
            // The rule lists are subscribed before the pattern list.
            subscribeToSrcRulesList(dispatcher);
            this.SubscribeToSrcRulesPattList(dispatcher);
        }

        public void Unsubscribe()
        {
            this.UnsubscribeToSrcRulesList();
            this.UnsubscribeToSrcRulesPattList();
        }

        public event EventHandler ListReady;

        private void subscribeToSrcRulesList(Dispatcher dispatcher)
        {
            for(int i = 0; i < _srcRules.Count; i++)
          {
              ListSourceRules item = _srcRules[i];
                // The handler is attached before Subscribe is called, so it is already in place if
                // the list signals readiness during that call.
                item.ListReady += item_ListReadyEvent;;
                item.Subscribe();
            }
        }

        /// <summary>
        /// Runs for each ready notification from any of the ten lists. The sender passed on is this
        /// object, not the list that became ready.
        /// </summary>
        private void item_ListReadyEvent(object sender, EventArgs e)
        {
            try
            {
                if (ListReady != null)
                {
                    ListReady(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void UnsubscribeToSrcRulesList()
        {
            for(int i = 0; i < _srcRules.Count; i++)
            {
                ListSourceRules item = _srcRules[i];
                item.ListReady -= item_ListReadyEvent;;
                item.Unsubscribe();
            }
        }

        public event EventHandler SrcRulesPattListReady;

        private void SubscribeToSrcRulesPattList(Dispatcher dispatcher)
        {
            this.sourceRulesPattern.ListReady += SrcRulesPatt_ListReadyEvent;
            this.sourceRulesPattern.Subscribe();
        }

        private void UnsubscribeToSrcRulesPattList()
        {
            this.sourceRulesPattern.ListReady -= SrcRulesPatt_ListReadyEvent;
            this.sourceRulesPattern.Unsubscribe();
        }

        private void SrcRulesPatt_ListReadyEvent(object sender, EventArgs e)
        {
            try
            {
                if (SrcRulesPattListReady != null)
                {
                    // The sender passed to handlers is the pattern's ItemList rather than this
                    // object, so handlers read the pattern items by casting the sender.
                    SrcRulesPattListReady(this.sourceRulesPattern.ItemList, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region INotify Events

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local means the null check and the call use the same
            // delegate, even if a handler is removed between them.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

    }
}
