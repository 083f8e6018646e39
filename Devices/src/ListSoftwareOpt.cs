/*
 * Keeps a local copy of a subscribed list of software-option records and republishes it as
 * display-ready items. Events from the subscription change the raw list of SoftwareOptItemMis
 * records, keyed by ItemHandle. A list-valid event, and every clear, modify or remove, then
 * rebuilds the exposed SoftwareOptItem list from that raw list. Each rebuild runs under DataLock
 * and ends with OnListReady. Many flags are turned into "Yes" or "---" strings for display, while
 * others stay as bool and counts are copied as numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CplClient;
using SharedEnums;
using LogNut;
using Devices.CplList;

namespace Devices
{
    #region SoftwareOptList

    /// <summary>
    /// Exposes converted SoftwareOptItem objects through the asynchronous list base while keeping
    /// the received records in a separate raw list, so every rebuild starts from the latest raw
    /// state.
    /// </summary>
    public class ListSoftwareOpt : CplList.AsynchronousListBase<ListSoftwareOpt.SoftwareOptItem>
    {
        /// <summary>
        /// Converted items returned by ItemList; ProcessSoftwareOptItem clears and refills this
        /// list in place while holding DataLock.
        /// </summary>
        List<SoftwareOptItem> itemList = new List<SoftwareOptItem>();
        /// <summary>
        /// Raw records in arrival order, changed only from the event handler's paths and read by
        /// ProcessSoftwareOptItem as the source of each rebuild.
        /// </summary>
        List<SoftwareOptItemMis> softwareOptItemList = new List<SoftwareOptItemMis>();

        public ListSoftwareOpt(E_LID lid, E_DID did, E_SubscribeFlags flag)
            : base(lid, did, flag)
        {
            // listSub comes from the base constructor; when it is null no handler is attached, so
            // this list never receives updates and ItemList stays empty.
            if (listSub != null)
            {

                listSub.ReceiveSoftwareOptMisEvent +=
                    new CPLListSubscription.ReceiveSoftwareOptMisEventHandler(SoftwareOptList_ReceiveEvent);
            }
        }


        /// <summary>
        /// Routes each subscription event by its status; statuses not listed are ignored, and any
        /// exception is logged here instead of reaching the code that raised the event.
        /// </summary>
        void SoftwareOptList_ReceiveEvent(object sender, SoftwareOptItemMisEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    // Invalid list: Clear empties the raw records and rebuilds, so consumers see
                    // an empty ItemList and still get OnListReady.
                    case (E_ListItemStatusStates.E_LIST_IS_INVALID):
                        Clear();
                        break;

                    // Valid list: rebuild from whatever raw records have accumulated, which is
                    // when records added one by one first become visible.
                    case (E_ListItemStatusStates.E_LIST_IS_VALID):
                        ProcessSoftwareOptItem();
                        break;

                    // Add only stores the record and does not rebuild, unlike the modify and
                    // remove paths.
                    case (E_ListItemStatusStates.E_ITEM_ADDED):
                        Add(e.Item);
                        break;

                    case (E_ListItemStatusStates.E_ITEM_MODIFIED):
                        Modify(e.Item);
                        break;

                    case (E_ListItemStatusStates.E_ITEM_REMOVED):
                        Remove(e.Item);
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Rebuilds itemList from softwareOptItemList, one converted item per raw record in the
        /// same order, then signals readiness while still holding the lock. If a conversion throws,
        /// the exception is logged, itemList keeps only the items built so far, and OnListReady is
        /// not called for that pass.
        /// </summary>
        private void ProcessSoftwareOptItem()
        {
            try
            {
                // The lock wraps both the refill and OnListReady, so readers that take DataLock
                // never see a half-built list.
                using (DataLock.AcquireLock())
                {
                    SoftwareOptItem swOptItem;
                    itemList.Clear();

                    foreach (SoftwareOptItemMis item in softwareOptItemList)
                    {
                        // A new object is built for each record, so items handed out by an earlier
                        // rebuild are never changed by later events. ItemHandle, NextItemHandle,
                        // ItemStatus and ItemSize are not copied and stay at 0.
                        swOptItem = new SoftwareOptItem();

                        swOptItem.SystemID = item.SystemID;
                        swOptItem.AuthCode = item.Authcode;
                        swOptItem.StartDate = item.StartDate;
                        swOptItem.ExpiryDate = item.ExpiryDate;
                        swOptItem.Version = item.VersionNo;
                        // A plain cast with no range check: a status value with no matching enum
                        // member is kept as its raw number.
                        swOptItem.EnabledAuthCode = (eCurrentlyEnabledAuthCode)item.AuthCodeStatus;
                        // For numeric source values, Convert.ToBoolean treats any nonzero value as
                        // true, e.g. 2 becomes true.
                        swOptItem.Maintenance = Convert.ToBoolean(item.Maintenance);
                        swOptItem.DaysToExpire = item.DaysToExpire;
                        // String flags hold "Yes" when the source converts to true and "---"
                        // otherwise.
                        swOptItem.BetaOK = BooleanToStringConverter(Convert.ToBoolean(item.BetaOk));
                        swOptItem.NetCentral = BooleanToStringConverter(Convert.ToBoolean(item.NetCentral));
                        swOptItem.AmpProtocol = BooleanToStringConverter(Convert.ToBoolean(item.AMProtocol));
                        swOptItem.AuthCodeType = item.AuthCodeType;
                        swOptItem.DoubleTakeEnable = BooleanToStringConverter(Convert.ToBoolean(item.DoubleTakeEnabled));
                        swOptItem.FlexiKeyEnable = BooleanToStringConverter(Convert.ToBoolean(item.FlexiKeyEnabled));
                        swOptItem.IsMe50Enabled = Convert.ToBoolean(item.IsMe50Enabled);
                        swOptItem.ChromaKeyEnabled = BooleanToStringConverter(Convert.ToBoolean(item.ChromaKeyEnabled));
                        swOptItem.RGBColorCorrector = Convert.ToBoolean(item.RGBColor);
                        swOptItem.IseDPMEnabled = BooleanToStringConverter(Convert.ToBoolean(item.IseDPMEnabled));
                        swOptItem.NumOfiDPMChannels = item.NumOfiDPMChannels;
                        swOptItem.NumOfSetDefOutputs = item.NumOfSetDefOutputs;
                        swOptItem.NumOfMatchDefPairs = item.NumOfMatchDefPairs;
                        swOptItem.ImageStoreSizeGB = item.ImageStoreSizeGB;
                        swOptItem.NumOfFullMEsAllowed = item.NumOfFullMEsAllowed;
                        swOptItem.ChromaKeyCount = item.ChromaKeyCount;
                        swOptItem.NumClipStoreInputs = item.NumClipStoreInputs;
                        swOptItem.CameraIntegrationEnable = BooleanToStringConverter(Convert.ToBoolean(item.CameraIntegrationEnable));
                        swOptItem.SNMPEnable = BooleanToStringConverter(Convert.ToBoolean(item.SNMPEnabled));
                        swOptItem.SoftPanelEnable = BooleanToStringConverter(Convert.ToBoolean(item.SoftPanelEnabled));
                        swOptItem.Kayenne40Enable = BooleanToStringConverter(Convert.ToBoolean(item.Kayn40Enabled));
                        // Convert.ToInt16 throws OverflowException for values outside
                        // -32768..32767, which ends the whole rebuild through the catch below.
                        swOptItem.NumOfEDPMEnabled = Convert.ToInt16(item.NumOfeDPMAllowed);
                        swOptItem.IsEthernetTallyEnabled = BooleanToStringConverter(Convert.ToBoolean(item.EthernetTallyEnabled));
                        swOptItem.IsHD1080pEnabled = BooleanToStringConverter(Convert.ToBoolean(item.HD3G_1080pEnabled));
                        swOptItem.IsImageStoreClipsEnabled = BooleanToStringConverter(Convert.ToBoolean(item.ImageStoreClipsEnabled));
                        swOptItem.IsME90Enabled = Convert.ToBoolean(item.IsME90Enabled);
                        swOptItem.IsResizerEnabled = BooleanToStringConverter(Convert.ToBoolean(item.ResizerEnabled));
                        swOptItem.NumScalers = item.NumScalers;
                        swOptItem.MEViewerEnabled = Convert.ToBoolean(item.MeViewerEnabled);
                        swOptItem.MuViewerEnabled = Convert.ToBoolean(item.MuViewerEnabled);
                        swOptItem.NumMultiviewers = item.NumMultiviewers;

                        itemList.Add(swOptItem);
                    }
                    // Raised on every rebuild, including one that produced an empty list.
                    OnListReady();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Maps true to "Yes" and false to "---". For example, true passes the first test and
        /// equals the local true, so "Yes" is returned.
        /// </summary>
        private string BooleanToStringConverter(Boolean boolValue)
        {
            Boolean value = true;
            if (boolValue == true)
            {
                if (boolValue == value)
                    return "Yes";
            }
            else
                return "---";
            return "";
        }

        /// <summary>
        /// Overrides the base clear so that emptying the raw records also empties itemList through
        /// a full rebuild, not just the source data.
        /// </summary>
        protected override void Clear()
        {
            softwareOptItemList.Clear();
            this.ProcessSoftwareOptItem();
        }

        /// <summary>
        /// A record already present according to Contains is skipped, so a repeated add event does
        /// not create a duplicate entry.
        /// </summary>
        private void Add(SoftwareOptItemMis item)
        {
            if (!softwareOptItemList.Contains(item))
                softwareOptItemList.Add(item);
        }

        /// <summary>
        /// Replaces a record that has the same ItemHandle at the same index, so list order is kept.
        /// The rebuild runs even when no handle matches, and then only OnListReady changes anything
        /// visible.
        /// </summary>
        private void Modify(SoftwareOptItemMis item)
        {
            for (int i = 0; i < softwareOptItemList.Count; i++)
                if (softwareOptItemList[i].ItemHandle == item.ItemHandle)
                {
                    // Removing and then inserting at i swaps the record in place without shifting
                    // the others.
                    softwareOptItemList.RemoveAt(i);
                    softwareOptItemList.Insert(i, item);
                }
            this.ProcessSoftwareOptItem();
        }

        /// <summary>
        /// Deletes the record whose ItemHandle matches, then rebuilds; with no match the raw list
        /// is unchanged but consumers are still notified.
        /// </summary>
        private void Remove(SoftwareOptItemMis item)
        {
            for (int i = 0; i < softwareOptItemList.Count; i++)
                if (softwareOptItemList[i].ItemHandle == item.ItemHandle)
                {
                    softwareOptItemList.RemoveAt(i);
                }
            this.ProcessSoftwareOptItem();
        }

        /// <summary>
        /// Returns the field itself, so a caller that enumerates it while a rebuild runs sees the
        /// list being cleared and refilled.
        /// </summary>
        public override IEnumerable<SoftwareOptItem> ItemList
        {
            get { return itemList; }
        }

        /// <summary>
        /// Display model filled by ProcessSoftwareOptItem. String flags hold "Yes" or "---", while
        /// bool flags and counts keep the converted source values.
        /// </summary>
        public class SoftwareOptItem
        {
            private long itemHandle;
            private long nextItemHandle;
            private int itemStatus;
            private int itemSize;

            // currently enabled AuthCode
            private eCurrentlyEnabledAuthCode enabledAuthCode;
            private string systemID;
            private string authCode;
            private string startDate;
            private string expiryData;
            private string version;
            private bool maintenance;
            private long daysToExpire;
            private string betaOK;
            private string netCentral;
            private string ampProtocol;
            private byte authCodeType;

            private string flexiKeyEnable;
            private string doubleTakeEnable;

            private string isEthernetTallyEnabled;
            private string isHD1080pEnabled;
            private string isImageStoreClipsEnabled;
            private bool isME90Enabled;
            private string isResizerEnabled;
            private int numScalers;
            private int numOfEDPMEnabled;
            private bool rgbColorCorrector;
            private bool isMe50Enabled;

            private string chromaKeyEnabled;
            private string iseDPMEnabled;
            private int numOfiDPMChannels;
            private int numOfSetDefOutputs;
            private int numOfMatchDefPairs;
            private int imageStoreSizeGB;
            private int numOfFullMEsAllowed;
            private int chromaKeyCount;
            private int numClipStoreInputs;

            private string cameraIntegrationEnable;
            private string kayn40Enable;
            private string softPanelEnable;
            private string snmpEnable;

            private bool meViewerEnabled;
            private bool muViewerEnabled;
            private int numMultiviewers;

            public long ItemHandle { get { return itemHandle; } set { itemHandle = value; } }
            public long NextItemHandle { get { return nextItemHandle; } set { nextItemHandle = value; } }
            public int ItemStatus { get { return itemStatus; } set { itemStatus = value; } }
            public int ItemSize { get { return itemSize; } set { itemSize = value; } }
            public eCurrentlyEnabledAuthCode EnabledAuthCode { get { return enabledAuthCode; } set { enabledAuthCode = value; } }
            public string SystemID { get { return systemID; } set { systemID = value; } }
            public string AuthCode { get { return authCode; } set { authCode = value; } }
            /// <summary>
            /// Backed by expiryData; the date is stored as the string received, with no parsing.
            /// </summary>
            public string ExpiryDate { get { return expiryData; } set { expiryData = value; } }
            public string StartDate { get { return startDate; } set { startDate = value; } }
            public string Version { get { return version; } set { version = value; } }
            public bool Maintenance { get { return maintenance; } set { maintenance = value; } }
            /// <summary>
            /// Copied as received, with no recomputation from StartDate or ExpiryDate.
            /// </summary>
            public long DaysToExpire { get { return daysToExpire; } set { daysToExpire = value; } }
            public string BetaOK { get { return betaOK; } set { betaOK = value; } }
            public string NetCentral { get { return netCentral; } set { netCentral = value; } }
            public string AmpProtocol { get { return ampProtocol; } set { ampProtocol = value; } }
            public byte AuthCodeType { get { return authCodeType; } set { authCodeType = value; } }
            public string FlexiKeyEnable { get { return flexiKeyEnable; } set { flexiKeyEnable = value; } }
            public string DoubleTakeEnable { get { return doubleTakeEnable; } set { doubleTakeEnable = value; } }
            public bool IsMe50Enabled { get { return isMe50Enabled; } set { isMe50Enabled = value; } }
            public string ChromaKeyEnabled { get { return chromaKeyEnabled; } set { chromaKeyEnabled = value; } }
            public bool RGBColorCorrector { get { return rgbColorCorrector; } set { rgbColorCorrector = value; } }
            public string IseDPMEnabled { get { return iseDPMEnabled; } set { iseDPMEnabled = value; } }
            public int NumOfiDPMChannels { get { return numOfiDPMChannels; } set { numOfiDPMChannels = value; } }
            public int NumOfSetDefOutputs { get { return numOfSetDefOutputs; } set { numOfSetDefOutputs = value; } }
            public int NumOfMatchDefPairs { get { return numOfMatchDefPairs; } set { numOfMatchDefPairs = value; } }
            public int ImageStoreSizeGB { get { return imageStoreSizeGB; } set { imageStoreSizeGB = value; } }
            public int NumOfFullMEsAllowed { get { return numOfFullMEsAllowed; } set { numOfFullMEsAllowed = value; } }
            public int ChromaKeyCount { get { return chromaKeyCount; } set { chromaKeyCount = value; } }
            public int NumClipStoreInputs { get { return numClipStoreInputs; } set { numClipStoreInputs = value; } }

            public string CameraIntegrationEnable { get { return cameraIntegrationEnable; } set { cameraIntegrationEnable = value; } }
            public string SoftPanelEnable { get { return softPanelEnable; } set { softPanelEnable = value; } }
            public string Kayenne40Enable { get { return kayn40Enable; } set { kayn40Enable = value; } }
            public string SNMPEnable { get { return snmpEnable; } set { snmpEnable = value; } }
            public string IsEthernetTallyEnabled { get { return isEthernetTallyEnabled; } set { isEthernetTallyEnabled = value; } }
            public string IsHD1080pEnabled { get { return isHD1080pEnabled; } set { isHD1080pEnabled = value; } }
            public string IsImageStoreClipsEnabled { get { return isImageStoreClipsEnabled; } set { isImageStoreClipsEnabled = value; } }
            public bool IsME90Enabled { get { return isME90Enabled; } set { isME90Enabled = value; } }
            public string IsResizerEnabled { get { return isResizerEnabled; } set { isResizerEnabled = value; } }
            public int NumScalers { get { return numScalers; } set { numScalers = value; } }
            /// <summary>
            /// Filled through a 16-bit conversion during rebuild, so any value set there fits a
            /// short even though the property is an int.
            /// </summary>
            public int NumOfEDPMEnabled { get { return numOfEDPMEnabled; } set { numOfEDPMEnabled = value; } }
            public bool MEViewerEnabled { get { return meViewerEnabled; } set { meViewerEnabled = value; } }
            public bool MuViewerEnabled { get { return muViewerEnabled; } set { muViewerEnabled = value; } }
            public int NumMultiviewers { get { return numMultiviewers; } set { numMultiviewers = value; } }


        }
    }

    #endregion SoftwareOptList
}
