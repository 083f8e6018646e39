/*
 * Connects to the CPL client and holds a set of state managers, all of whose StateChanged events
 * run through one handler. Initialise takes the provider instance, marks the object connected and
 * builds the system, EMEM, macro, source and keyer-chain managers, plus empty ME and aux
 * dictionaries. When any manager raises Initialize, the handler fills those dictionaries from the
 * system manager's valid MEs and the frame's resource model. Other event types are queued, without
 * duplicates, for a caller to poll with GetNextEvent. Deinitialise unsubscribes the managers it
 * still holds and drops the client.
 */
namespace Devices.ksp
{
    using CplClient;
    using LogNut;
    using System;
    using System.Collections.Generic;

    public class CPLManager
    {
        private const int LocalPort = 6100;
        private const int RemotePort = 0x1388;
        private const string ApplicationName = "KSP";
        private CPLClient client;
        private SystemManager systemMgr;
        private EMEMManager ememMgr;
        private MacroManager macroMgr;
        private SourceManager sourceMgr;
        /// <summary>
        /// Keyed by ME bank; null until CreateStateObjects runs and again after
        /// DestroyStateObjects, so the lookup methods return null in both cases.
        /// </summary>
        private Dictionary<MEBank, MEManager> meMgrs;
        /// <summary>
        /// Same lifetime as meMgrs; filled only when an Initialize event reaches the handler.
        /// </summary>
        private Dictionary<KFrameDelegationBus, AuxBusManager> kfAuxBusMgrs;
        private KeyerChainStateManager keyerChainStateMgr;
        /// <summary>
        /// Set by Initialise before the state objects are built; CreateStateObjects,
        /// CreateMEandAUXObjects and DestroyStateObjects each do nothing but log an error while it
        /// is false.
        /// </summary>
        private bool connected;
        /// <summary>
        /// Pending event types, oldest first. It is created only in the constructor and never
        /// replaced, so it exists for the whole life of the object.
        /// </summary>
        private Queue<CPLStateEventType> eventQueue;

        public CPLManager()
        {
            this.client = null;
            this.systemMgr = null;
            this.ememMgr = null;
            this.macroMgr = null;
            this.sourceMgr = null;
            this.meMgrs = null;
            this.kfAuxBusMgrs = null;
            this.connected = false;
            this.eventQueue = new Queue<CPLStateEventType>();
        }

        /// <summary>
        /// A type already waiting is not added again, so several changes of one kind before a poll
        /// give one entry. The lock is the same one GetNextEvent takes to dequeue.
        /// </summary>
        private void AddEventToQueue(CPLStateEventType type)
        {
            lock (this.eventQueue)
            {
                if (!this.eventQueue.Contains(type))
                {
                    this.eventQueue.Enqueue(type);
                }
            }
        }

        /// <summary>
        /// Needs CreateStateObjects to have run, because systemMgr is read and meMgrs must be
        /// non-null. An ME bank that already has a manager keeps it. The new MEManager is built
        /// before that check, so a duplicate one is created but never subscribed or stored.
        /// </summary>
        private void CreateMEandAUXObjects()
        {
            try
            {
                if (this.connected && (this.client != null) && (this.meMgrs != null))
                {
                    foreach (MEBank bank in this.systemMgr.ValidMEs)
                    {
                        MEManager manager = new MEManager(bank);
                        bool flag = true;
                        foreach (MEManager manager2 in this.meMgrs.Values)
                        {
                            if (manager2.ME == bank)
                            {
                                flag = false;
                                break;
                            }
                        }
                        if (flag)
                        {
                            manager.StateChanged += new MEManager.StateChangeEvent(this.StateObject_StateChanged);
                            this.meMgrs.Add(bank, manager);
                        }
                    }
                    // Aux list order: aux buses 0..n-1, IS1, IS2, EDPM channels as enum values 100
                    // upward, PVW, then eDPM7 and eDPM8 when the check at 93 holds.
                    int numberOfAuxBusses = Frame.Instance.ResourceModel.NumberOfAuxBusses;
                    int numberOfEDPMChannels = Frame.Instance.ResourceModel.NumberOfEDPMChannel;
                    if (this.kfAuxBusMgrs != null)
                    {
                        List<KFrameDelegationBus> list = new List<KFrameDelegationBus>();
                        for (int i = 0; i < numberOfAuxBusses; i++)
                        {
                            // The loop index is cast directly to the enum, so aux bus i becomes
                            // bus value i. For example, 4 aux buses give values 0 to 3.
                            list.Add((KFrameDelegationBus) (i + 0));
                        }
                        list.Add(KFrameDelegationBus.IS1);
                        list.Add(KFrameDelegationBus.IS2);
                        if (Frame.Instance.ResourceModel.IsSalsa && Frame.Instance.Display8Keyers)
                        {
                            // The last two channels are left out of the numbered range. For
                            // example, 8 channels give values 100 to 105 only.
                            numberOfEDPMChannels -= 2;
                        }
                        for (int j = 0; j < numberOfEDPMChannels; j++)
                        {
                            list.Add((KFrameDelegationBus) (j + 100));
                        }
                        list.Add(KFrameDelegationBus.PVW);
                        if (Frame.Instance.IsSalsa && Frame.Instance.Display8Keyers)
                        {
                            list.Add(KFrameDelegationBus.eDPM7);
                            list.Add(KFrameDelegationBus.eDPM8);
                        }
                        foreach (KFrameDelegationBus bus in list)
                        {
                            // A bus that already has a manager is resubscribed instead of
                            // replaced, so a repeated Initialize keeps the objects callers got
                            // from GetAuxBusManager. New buses get a manager wired to the shared
                            // handler.
                            if (this.kfAuxBusMgrs.ContainsKey(bus))
                            {
                                this.kfAuxBusMgrs[bus].Resubscribe();
                            }
                            else
                            {
                                AuxBusManager manager3 = new AuxBusManager(bus);
                                manager3.StateChanged += new AuxBusManager.StateChangeEvent(this.StateObject_StateChanged);
                                this.kfAuxBusMgrs.Add(bus, manager3);
                            }
                        }
                    }
                }
                else
                {
                    LogManager.LogError("Client not connected or client object is null.", new object[0]);
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and swallowed, so the dictionaries may be left partly
                // filled.
                LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Builds fresh managers and empty ME and aux dictionaries. Those dictionaries are filled
        /// later, when a manager raises Initialize. A keyer-chain manager from an earlier run is
        /// unsubscribed before it is replaced.
        /// </summary>
        private void CreateStateObjects()
        {
            try
            {
                if (this.connected && (this.client != null))
                {
                    this.systemMgr = new SystemManager(CPLProvider.Instance);
                    this.systemMgr.StateChanged += new SystemManager.StateChangeEvent(this.StateObject_StateChanged);
                    this.ememMgr = new EMEMManager();
                    this.ememMgr.StateChanged += new EMEMManager.StateChangeEvent(this.StateObject_StateChanged);
                    this.macroMgr = new MacroManager();
                    this.macroMgr.StateChanged += new MacroManager.StateChangeEvent(this.StateObject_StateChanged);
                    this.sourceMgr = new SourceManager(this.client);
                    this.sourceMgr.StateChanged += new SourceManager.StateChangeEvent(this.StateObject_StateChanged);
                    this.meMgrs = new Dictionary<MEBank, MEManager>();
                    this.kfAuxBusMgrs = new Dictionary<KFrameDelegationBus, AuxBusManager>();
                    if (this.keyerChainStateMgr != null)
                    {
                        this.keyerChainStateMgr.Unsubscribe();
                    }
                    this.keyerChainStateMgr = new KeyerChainStateManager();
                    this.keyerChainStateMgr.StateChanged += new KeyerChainStateManager.StateChangeEvent(this.StateObject_StateChanged);
                }
                else
                {
                    LogManager.LogError("Client not connected or client object is null.", new object[0]);
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Does nothing when not connected. DestroyStateObjects runs before connected is cleared,
        /// because it only acts while connected is true.
        /// </summary>
        public void Deinitialise()
        {
            if (this.connected)
            {
                this.DestroyStateObjects();
                this.client = null;
                this.connected = false;
            }
        }

        /// <summary>
        /// Unsubscribes each manager still held and sets its field to null. Afterwards the getters
        /// and lookup methods return null, and a late Initialize event only logs an error, since
        /// meMgrs is null.
        /// </summary>
        private void DestroyStateObjects()
        {
            try
            {
                if (this.connected)
                {
                    if (this.ememMgr != null)
                    {
                        this.ememMgr.Unsubscribe();
                        this.ememMgr = null;
                    }
                    if (this.macroMgr != null)
                    {
                        this.macroMgr.Unsubscribe();
                        this.macroMgr = null;
                    }
                    if (this.sourceMgr != null)
                    {
                        this.sourceMgr.Unsubscribe();
                        this.sourceMgr = null;
                    }
                    if (this.meMgrs != null)
                    {
                        foreach (MEManager manager in this.meMgrs.Values)
                        {
                            manager.Unsubscribe();
                        }
                        this.meMgrs = null;
                    }
                    if (this.kfAuxBusMgrs != null)
                    {
                        foreach (AuxBusManager manager2 in this.kfAuxBusMgrs.Values)
                        {
                            manager2.Unsubscribe();
                        }
                        this.kfAuxBusMgrs = null;
                    }
                    if (this.systemMgr != null)
                    {
                        this.systemMgr.Unsubscribe();
                        this.systemMgr = null;
                    }
                    if (this.keyerChainStateMgr != null)
                    {
                        this.keyerChainStateMgr.Unsubscribe();
                        this.keyerChainStateMgr = null;
                    }
                }
                else
                {
                    LogManager.LogError("Client not connected or client object is null.", new object[0]);
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Returns the oldest pending event type, or None when nothing is waiting. Each call
        /// removes at most one entry.
        /// </summary>
        public CPLStateEventType GetNextEvent()
        {
            if (this.eventQueue == null)
                return CPLStateEventType.None;

            if (this.eventQueue.Count > 0)
            {
                lock (this.eventQueue)
                {
                    return this.eventQueue.Dequeue();
                }
            }
            return CPLStateEventType.None;
        }

        /// <summary>
        /// Returns null before Initialise, after Deinitialise, or for a bus that no Initialize
        /// event has yet built.
        /// </summary>
        public Devices.ksp.AuxBusManager GetAuxBusManager(KFrameDelegationBus bus)
        {
            if (this.kfAuxBusMgrs == null)
            {
                return null;
            }
            if (this.kfAuxBusMgrs.ContainsKey(bus))
            {
                return this.kfAuxBusMgrs[bus];
            }
            return null;
        }

        /// <summary>
        /// Performs the same lookup in the same dictionary as GetAuxBusManager.
        /// </summary>
        public Devices.ksp.AuxBusManager GetKFAuxBusManager(KFrameDelegationBus bus)
        {
            if (this.kfAuxBusMgrs == null)
            {
                return null;
            }
            if (this.kfAuxBusMgrs.ContainsKey(bus))
            {
                return this.kfAuxBusMgrs[bus];
            }
            return null;
        }

        /// <summary>
        /// Returns null before the ME dictionary exists, or for a bank not in the system manager's
        /// valid MEs when Initialize was handled.
        /// </summary>
        public MEManager GetMEManager(MEBank me)
        {
            if (this.meMgrs == null)
            {
                return null;
            }
            if (this.meMgrs.ContainsKey(me))
            {
                return this.meMgrs[me];
            }
            return null;
        }

        /// <summary>
        /// Returns true once the provider instance has been taken, even if CreateStateObjects later
        /// logs a failure, because that method swallows its own exceptions. If reading
        /// CPLProvider.Instance throws, connected keeps its earlier value and that value is
        /// returned.
        /// </summary>
        public bool Initialise()
        {
            try
            {
                this.client = CPLProvider.Instance;
                this.connected = true;
                this.CreateStateObjects();
                return this.connected;
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
                return this.connected;
            }
        }

        /// <summary>
        /// Shared by every manager. Initialize is never queued; it triggers building or
        /// resubscribing the ME and aux managers. Every other type goes to the deduplicating queue.
        /// </summary>
        private void StateObject_StateChanged(object sender, CPLStateEventType type)
        {
            if (type == CPLStateEventType.Initialize)
            {
                this.CreateMEandAUXObjects();
            }
            else
            {
                this.AddEventToQueue(type);
            }
        }

        public EMEMManager ManagerEMEM
        {
            get
            { return this.ememMgr; }
        }

        public MacroManager ManagerMacro
        {
            get
            { return this.macroMgr; }
        }

        public SourceManager ManagerSource
        {
            get
            { return this.sourceMgr; }
        }

        public SystemManager ManagerSystem
        {
            get
            { return this.systemMgr; }
        }

        public KeyerChainStateManager KeyerChangeStateManager
        {
            get
            { return this.keyerChainStateMgr; }
        }
        
        public bool Connected
        {
            get
            { return this.connected; }
        }
    }
}
