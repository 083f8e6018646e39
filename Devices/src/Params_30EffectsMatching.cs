/*
 * Keeps per-device copies of two setup values received over a CPL issue subscription, one class
 * per value: SubLevelEnableParam tracks PID_IMSETUP_EMEM_EN_GRP and SubLevelDefineParam tracks
 * PID_IMSETUP_WORK_EM_LEVEL. Each class holds one item per E_DID in the inherited dictionary,
 * created by CreateParam or on demand by Subscribe. Subscribe asks issueSub for the value once per
 * DID and marks the item. Unsubscribe clears every mark so later Subscribe calls request again.
 * The Receive handler attached in the constructor writes each incoming value into the matching
 * item's DeviceProperty.
 */
using System;
using System.Collections.Generic;
using CplClient;
using SharedEnums;
using LogNut;
using Devices.CplParameters;

namespace Devices
{
    public class SubLevelEnableParam : IssueBase<SubLevelEnableParam.SubLevelEnableParamItem>
    {
        /// <summary>
        /// One DID's cached value plus a flag that keeps Subscribe from requesting the same DID
        /// twice.
        /// </summary>
        public class SubLevelEnableParamItem
        {
            DeviceProperty ememEnableGroup;
            bool isSubscribed;
            SharedEnums.E_DID did;

            /// <summary>
            /// The setter stores null when given an IProperty that is not a DeviceProperty.
            /// </summary>
            public IProperty EmemEnableGroup { get { return ememEnableGroup; } set { ememEnableGroup = value as DeviceProperty; } }
            public bool IsSubscribed { get { return isSubscribed; } set { isSubscribed = value; } }
            public E_DID DID { get { return did; } }

            public void Dispose()
            {
                ememEnableGroup.Dispose();
            }

            /// <summary>
            /// Binds the property to the same PID the outer class subscribes to, so incoming events
            /// for this DID land here.
            /// </summary>
            internal SubLevelEnableParamItem(E_DID DID)
            {
                this.EmemEnableGroup = new DeviceProperty(E_PID.PID_IMSETUP_EMEM_EN_GRP, DID);

                this.did = DID;
            }
        }

        /// <summary>
        /// Kept in a field so the delegate instance added to issueSub.Receive stays reachable after
        /// the constructor returns.
        /// </summary>
        CPLSubscription.ReceiveEventHandler cplIssueEventHandler;
        internal SubLevelEnableParam()
        {
            try
            {
                // When issueSub is null no handler is attached, and received values never reach
                // the items.
                if (issueSub != null)
                {
                    cplIssueEventHandler = new CPLSubscription.ReceiveEventHandler(SubLevelEnableParam_ReceiveIssueEvent);
                    issueSub.Receive += cplIssueEventHandler;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Adds an item without subscribing; a repeated DID is ignored, so an existing item and its
        /// subscribed flag are kept.
        /// </summary>
        public void CreateParam(E_DID DID)
        {
            if (!dictionary.ContainsKey(DID))
            {
                dictionary.Add(DID, new SubLevelEnableParamItem(DID));
            }
        }

        public void Subscribe(E_DID DID)
        {
            try
            {
                if (!dictionary.ContainsKey(DID))
                {
                    dictionary.Add(DID, new SubLevelEnableParamItem(DID));
                }

                if (!dictionary[DID].IsSubscribed)
                {
                    // Count is read after the add, so only a dictionary holding just this DID gets
                    // LATCH_UNLINKED alone; e.g. after CreateParam for DIDs A and B, subscribing A
                    // finds Count 2 and also sends FORCED_PALETTE_EXCLUDED.
                    if (dictionary.Count == 1)
                        issueSub.Subscribe(E_PID.PID_IMSETUP_EMEM_EN_GRP, DID, E_SubscribeFlags.LATCH_UNLINKED);
                    else
                        issueSub.Subscribe(E_PID.PID_IMSETUP_EMEM_EN_GRP, DID, E_SubscribeFlags.LATCH_UNLINKED | E_SubscribeFlags.FORCED_PALETTE_EXCLUDED);

                    // Set only after the Subscribe call returns; if that call throws, the flag
                    // stays false and the next call tries again.
                    dictionary[DID].IsSubscribed = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public override void Unsubscribe()
        {
            try
            {
                // The base call runs first; if it throws, the catch below logs it and the flags
                // keep their old values, so Subscribe will not resend for those DIDs.
                base.Unsubscribe();

                // Items stay in the dictionary and only their flags reset, so a later Subscribe
                // still counts every remaining item in its Count test.
                foreach (KeyValuePair<E_DID, SubLevelEnableParamItem> kvPair in dictionary)
                {
                    kvPair.Value.IsSubscribed = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void SubLevelEnableParam_ReceiveIssueEvent(object sender, EventNameEventArgs e)
        {
            try
            {
                // Events for any other PID are ignored.
                switch (e.PID)
                {
                    // dictionary[e.DID] throws for a DID with no item; the catch logs it and the
                    // event is dropped.
                    case E_PID.PID_IMSETUP_EMEM_EN_GRP:
                        (dictionary[e.DID].EmemEnableGroup as DeviceProperty).ModifyProperty(e.Value);
                        break; 
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }

    /// <summary>
    /// Same pattern as SubLevelEnableParam, for PID_IMSETUP_WORK_EM_LEVEL held in each item's
    /// EMemLevel.
    /// </summary>
    public class SubLevelDefineParam : IssueBase<SubLevelDefineParam.SubLevelDefineParamItem>
    {
        public class SubLevelDefineParamItem
        {
            DeviceProperty eMemLevel;
            bool isSubscribed;
            SharedEnums.E_DID did;

            public IProperty EMemLevel { get { return eMemLevel; } set { eMemLevel = value as DeviceProperty; } }
            public bool IsSubscribed { get { return isSubscribed; } set { isSubscribed = value; } }
            public E_DID DID { get { return did; } }

            public void Dispose()
            {
                eMemLevel.Dispose();
            }

            internal SubLevelDefineParamItem(E_DID DID)
            {
                this.EMemLevel = new DeviceProperty(E_PID.PID_IMSETUP_WORK_EM_LEVEL, DID);

                did = DID;
            }
        }

        CPLSubscription.ReceiveEventHandler cplIssueEventHandler;
        internal SubLevelDefineParam()
        {
            try
            {
                if (issueSub != null)
                {
                    cplIssueEventHandler = new CPLSubscription.ReceiveEventHandler(SubLevelDefineParam_ReceiveIssueEvent);
                    issueSub.Receive += cplIssueEventHandler;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void CreateParam(E_DID DID)
        {
            if (!dictionary.ContainsKey(DID))
            {
                dictionary.Add(DID, new SubLevelDefineParamItem(DID));
            }
        }

        public void Subscribe(E_DID DID)
        {
            try
            {
                if (!dictionary.ContainsKey(DID))
                {
                    dictionary.Add(DID, new SubLevelDefineParamItem(DID));
                }

                if (!dictionary[DID].IsSubscribed)
                {
                    // Same first-item rule: plain LATCH_UNLINKED only when this DID is the
                    // dictionary's sole entry.
                    if (dictionary.Count == 1)
                        issueSub.Subscribe(E_PID.PID_IMSETUP_WORK_EM_LEVEL, DID, E_SubscribeFlags.LATCH_UNLINKED);
                    else
                        issueSub.Subscribe(E_PID.PID_IMSETUP_WORK_EM_LEVEL, DID, E_SubscribeFlags.LATCH_UNLINKED | E_SubscribeFlags.FORCED_PALETTE_EXCLUDED);

                    dictionary[DID].IsSubscribed = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public override void Unsubscribe()
        {
            try
            {
                base.Unsubscribe();

                foreach (KeyValuePair<E_DID, SubLevelDefineParamItem> kvPair in dictionary)
                {
                    kvPair.Value.IsSubscribed = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void SubLevelDefineParam_ReceiveIssueEvent(object sender, EventNameEventArgs e)
        {
            try
            {
                switch (e.PID)
                {
                    // A DID with no item throws inside the lookup and is logged by the catch
                    // below.
                    case E_PID.PID_IMSETUP_WORK_EM_LEVEL:
                        (dictionary[e.DID].EMemLevel as DeviceProperty).ModifyProperty(e.Value);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
