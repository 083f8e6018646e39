/*
 * Keeps six per-device sequence and effects-memory values for each E_DID, updated from events
 * arriving on the inherited issueSub subscription. CreateParam or Subscribe add one item per DID.
 * Subscribe requests two PIDs for that DID once, and Unsubscribe clears the flags so they can be
 * requested again. The Receive handler attached in the constructor routes each incoming value by
 * PID into the matching DeviceProperty of that DID's item. Subscribe skips the default effects
 * memory DID whenever CurrentSuite is not zero.
 */
using System;
using System.Collections.Generic;
using CplClient;
using SharedEnums;
using LogNut;
using Devices.CplParameters;
using CPLDeviceIdEncoder = Devices.CPLClientDotNet.CPLDeviceIdEncoder;

namespace Devices
{
    public class SubLevelParam : IssueBase<SubLevelParam.SubLevelParamItem>
    {
        /// <summary>
        /// Holds the six properties for one DID and a flag that keeps Subscribe from requesting the
        /// same DID twice.
        /// </summary>
        public class SubLevelParamItem
        {
            DeviceProperty timelineDelegate;
            DeviceProperty curRegValid;
            DeviceProperty timeCursorTime;
            DeviceProperty curRegNum;
            DeviceProperty forcedDurationOn;
            DeviceProperty ememCopyDelegate;
            bool isSubscribed;
            SharedEnums.E_DID did;

            /// <summary>
            /// Each setter stores null when handed an IProperty that is not a DeviceProperty.
            /// </summary>
            public IProperty TimelineDelegate { get { return timelineDelegate; } set { timelineDelegate = value as DeviceProperty; } }
            public IProperty CurRegValid { get { return curRegValid; } set { curRegValid = value as DeviceProperty; } }
            public IProperty TimeCursorTime { get { return timeCursorTime; } set { timeCursorTime = value as DeviceProperty; } }
            public IProperty CurRegNum { get { return curRegNum; } set { curRegNum = value as DeviceProperty; } }
            public IProperty ForcedDurationOn { get { return forcedDurationOn; } set { forcedDurationOn = value as DeviceProperty; } }
            public IProperty EmemCopyDelegate { get { return ememCopyDelegate; } set { ememCopyDelegate = value as DeviceProperty; } }
            public bool IsSubscribed { get { return isSubscribed; } set { isSubscribed = value; } }
            public E_DID DID { get { return did; } }

            public void Dispose()
            {
                timelineDelegate.Dispose();
                curRegValid.Dispose();
                timeCursorTime.Dispose();
                curRegNum.Dispose();
                forcedDurationOn.Dispose();
                ememCopyDelegate.Dispose();
            }

            /// <summary>
            /// Each property is bound to this DID and to the PID the receive handler matches, so
            /// the switch there can update it by PID alone.
            /// </summary>
            internal SubLevelParamItem(E_DID DID)
            {
                this.TimeCursorTime = new DeviceProperty(E_PID.PID_IMSETUP_TIMESEL_TIME, DID);
                this.TimelineDelegate = new DeviceProperty(E_PID.PID_IM_SEQ_TL_CURPLUSB, DID);
                this.CurRegValid = new DeviceProperty(E_PID.PID_IMEM_CUR_REG_VALID, DID);
                this.CurRegNum = new DeviceProperty(E_PID.PID_IM_SEQ_CUR_REG_NUM, DID);
                this.ForcedDurationOn = new DeviceProperty(E_PID.PID_IMEM_FRC_TRANS_ON, DID);
                this.EmemCopyDelegate = new DeviceProperty(E_PID.PID_IMSETUP_EMEM_CP_GRP, DID);

                this.did = DID;
            }
        }

        CPLSubscription.ReceiveEventHandler cplIssueEventHandler;
        internal SubLevelParam()
        {
            try
            {
                if (issueSub != null)
                {
                    cplIssueEventHandler = new CPLSubscription.ReceiveEventHandler(SubLevelParam_ReceiveIssueEvent);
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
                dictionary.Add(DID, new SubLevelParamItem(DID));
            }
        }

        public void Subscribe(E_DID DID)
        {
            try
            {
                // Encodes the default effects memory at EMEM_1 into a DID so it can be compared
                // with the requested one; CurrentSuite comes from the base class.
                E_DID DEFAULTEMEM_DID = (E_DID)CPLDeviceIdEncoder.Encode(eMatchDefEmem.D_DEFAULT_EFFECTS_MEM, eEMemLevel.EMEM_1);
                // For that DID with a nonzero CurrentSuite, no item is created and nothing is
                // requested.
                if (CurrentSuite != 0 && DID == DEFAULTEMEM_DID)
                    return;

                if (!dictionary.ContainsKey(DID))
                {
                    dictionary.Add(DID, new SubLevelParamItem(DID));
                }

                if (!dictionary[DID].IsSubscribed)
                {
                    // Count is checked after the add, so only a dictionary holding just this DID
                    // gets a request without FORCED_PALETTE_EXCLUDED.
                    if (dictionary.Count == 1)
                        issueSub.Subscribe(E_PID.PID_IM_SEQ_TL_CURPLUSB, DID, E_SubscribeFlags.LATCH_UNLINKED);
                    else
                        issueSub.Subscribe(E_PID.PID_IM_SEQ_TL_CURPLUSB, DID, (E_SubscribeFlags.LATCH_UNLINKED | E_SubscribeFlags.FORCED_PALETTE_EXCLUDED));

                    // The copy-group request always carries both flags, whatever the count.
                    issueSub.Subscribe(E_PID.PID_IMSETUP_EMEM_CP_GRP, DID, (E_SubscribeFlags.LATCH_UNLINKED | E_SubscribeFlags.FORCED_PALETTE_EXCLUDED));

                    // If either request throws, the flag stays false and the next call sends both
                    // again, including one that may already have gone through.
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
                // The base unsubscribes first; the flags reset only if it returns normally.
                base.Unsubscribe();

                foreach (KeyValuePair<E_DID, SubLevelParamItem> kvPair in dictionary)
                {
                    kvPair.Value.IsSubscribed = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void SubLevelParam_ReceiveIssueEvent(object sender, EventNameEventArgs e)
        {
            try
            {
                // Subscribe requests only PID_IM_SEQ_TL_CURPLUSB and PID_IMSETUP_EMEM_CP_GRP; the
                // other four cases update only when issueSub delivers those PIDs for a DID that
                // has an item.
                switch (e.PID)
                {
                    // dictionary[e.DID] throws for a DID with no item, and the catch below logs it
                    // and drops the event.
                    case E_PID.PID_IM_SEQ_TL_CURPLUSB:
                        (dictionary[e.DID].TimelineDelegate as DeviceProperty).ModifyProperty(e.Value);
                        break;
                    case E_PID.PID_IMEM_CUR_REG_VALID:
                        (dictionary[e.DID].CurRegValid as DeviceProperty).ModifyProperty(e.Value);
                        break;
                    case E_PID.PID_IMSETUP_TIMESEL_TIME:
                        (dictionary[e.DID].TimeCursorTime as DeviceProperty).ModifyProperty(e.Value);
                        break;
                    case E_PID.PID_IM_SEQ_CUR_REG_NUM:
                        (dictionary[e.DID].CurRegNum as DeviceProperty).ModifyProperty(e.Value);
                        break;
                    case E_PID.PID_IMEM_FRC_TRANS_ON:
                        (dictionary[e.DID].ForcedDurationOn as DeviceProperty).ModifyProperty(e.Value);
                        break;
                    case E_PID.PID_IMSETUP_EMEM_CP_GRP:
                        (dictionary[e.DID].EmemCopyDelegate as DeviceProperty).ModifyProperty(e.Value);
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
