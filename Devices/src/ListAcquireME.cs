/*
 * Mirrors a globally subscribed list of acquirable ME resources, rebuilding it from the start, add
 * and modify events that the list subscription delivers. Each incoming CplClient item is kept
 * twice: raw in AcqMEItemList, and converted into an MEAcquireResourceItem in the base itemList.
 * Both copies are matched by ItemHandle when an item is modified. ListReady is raised at list end
 * and again after every single add or modify. MEAcquireResourceItem holds fixed eight-entry arrays
 * that its setters fill by copying.
 */
using System;
using System.Collections.Generic;
using Devices.CplList;
using SharedEnums;
using LogNut;
using CplClient;

namespace Devices
{
    public class AcquireMEList : DispatcherListBase<MEAcquireResourceItem>
    {
        /// <summary>
        /// Raw items as received; a new list replaces this one on each ListStart.
        /// </summary>
        List<CplClient.AcqMEItem> AcqMEItemList;
        public AcquireMEList()
            : base(E_LID.MEAcquireResourceList, CPLHelper.EncodeDIDME(eLogicalMEId.Invalid) | (E_DID)0xFF, 1, E_SubscribeFlags.SubscribeFlag_Global)
        {
            // Without a subscription no handler is attached, so nothing in this class ever fills
            // either list.
            if (listSub != null)
            {
                listSub.ReceiveAcquireSourceEvent += OnReceiveAcquireSourceEvent;
                ListReady += OnAcquireMEListReady;
            }
        }

        void OnAcquireMEListReady(object sender, EventArgs e)
        {
        }

        void OnReceiveAcquireSourceEvent(object sender, AcquireMEEventArgs e)
        {
            try
            {
                // Statuses other than the four below, such as ItemDeleted, change nothing.
                switch (e.Status)
                {
                    // The converted itemList is cleared only when an earlier raw list exists. A
                    // later ListStart therefore starts both lists from empty, while the first one
                    // only creates the raw list.
                    case E_ListItemStatusStates.ListStart:
                        if (AcqMEItemList != null)
                        {
                            AcqMEItemList.Clear();
                            itemList.Clear();
                        }
                        AcqMEItemList = new List<AcqMEItem>();
                        break;
                    case E_ListItemStatusStates.ListEnd:
                        OnListReady(EventArgs.Empty);
                        break;
                    case E_ListItemStatusStates.ItemAdded:
                        // The converted item is added before the raw one, and ListReady fires for
                        // each item with the event args rather than Empty. Listeners therefore see
                        // a partly loaded list while items arrive.
                        AddAcquireMEItem(e.Item);
                        AcqMEItemList.Add(e.Item); 
                        OnListReady(e);
                        break;
                    case E_ListItemStatusStates.ItemModified:
                         // Both copies are matched by ItemHandle, and every entry with that handle
                         // is replaced. An unknown handle changes nothing but still raises
                         // ListReady.
                         ModifyAcquireMEItem(e.Item);
                         if (AcqMEItemList != null)
                         {
                             for (int i = 0; i < AcqMEItemList.Count; i++)
                             {
                                 if (AcqMEItemList[i].ItemHandle == e.Item.ItemHandle)
                                 {
                                     AcqMEItemList[i] = e.Item;
                                 }
                             }
                         }
                         OnListReady(e);
                        break;

                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Casts the ME id and incarnation to the shared enums. The array setters copy eight
        /// entries, so a source array shorter than eight makes Array.Copy throw; the exception is
        /// logged and the item is not added.
        /// </summary>
        void AddAcquireMEItem(AcqMEItem acqMEItem)
        {
            try
            {
                MEAcquireResourceItem item = new MEAcquireResourceItem();
                item.ItemHandle = acqMEItem.ItemHandle;
                item.LogicalMEID = (SharedEnums.E_DID)acqMEItem.LogicalMeID;
                item.MEAvatar = (SharedEnums.eMEincarnation)acqMEItem.MEAvatar;
                item.BkgdPairCount = acqMEItem.BkgdPairCount;
                item.KeyerCount = acqMEItem.KeyerCount;
                item.KeyerIncarnations = acqMEItem.KeyerIncarnations;
                item.ThreeDPMCapability = acqMEItem.ThreeDPMCapability;
                item.TwoDPMCapability = acqMEItem.TwoDPMCapability;
                item.KeyStoreCount = acqMEItem.KeyStoreCount;
                item.KeyWipesCount = acqMEItem.KeyWipesCount;

                itemList.Add(item);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Updates matching items in place rather than replacing them, so references already handed
        /// out see the new values. ItemHandle itself is not rewritten.
        /// </summary>
        private void ModifyAcquireMEItem(AcqMEItem acqMEItem)
        {
            try
            {
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i].ItemHandle == acqMEItem.ItemHandle)
                    {
                        itemList[i].LogicalMEID = (SharedEnums.E_DID)acqMEItem.LogicalMeID;
                        itemList[i].MEAvatar = (SharedEnums.eMEincarnation)acqMEItem.MEAvatar;
                        itemList[i].BkgdPairCount = acqMEItem.BkgdPairCount;
                        itemList[i].KeyerCount = acqMEItem.KeyerCount;
                        itemList[i].KeyerIncarnations = acqMEItem.KeyerIncarnations;
                        itemList[i].ThreeDPMCapability = acqMEItem.ThreeDPMCapability;
                        itemList[i].TwoDPMCapability = acqMEItem.TwoDPMCapability;
                        itemList[i].KeyStoreCount = acqMEItem.KeyStoreCount;
                        itemList[i].KeyWipesCount = acqMEItem.KeyWipesCount;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }

    public class MEAcquireResourceItem
    {
        public uint ItemHandle { get;  set; }
        public E_DID LogicalMEID { get; set; }
        public eMEincarnation MEAvatar { get; set; }
        public ushort KeyerCount { get; set; }
        public ushort BkgdPairCount { get; set; }

        /// <summary>
        /// Each array property owns its eight-entry array. The setter copies exactly eight elements
        /// in: null throws ArgumentNullException, and fewer than eight throws ArgumentException.
        /// The getter returns the owned array itself, so callers can change its entries.
        /// </summary>
        private short[] keyerIncarnations = new short[8];
        public short[] KeyerIncarnations
        {
            get
            {
                return keyerIncarnations;
            }
            set
            {
                Array.Copy(value, keyerIncarnations, 8);
            }
        }

        private short[] twoDPMCapability = new short[8];
        public short[] TwoDPMCapability
        {
            get
            {
                return twoDPMCapability;
            }
            set
            {
                Array.Copy(value, twoDPMCapability, 8);
            }
        }

        private short[] threeDPMCapability = new short[8];
        public short[] ThreeDPMCapability
        {
            get
            {
                return threeDPMCapability;
            }
            set
            {
                Array.Copy(value, threeDPMCapability, 8);
            }
        }


        private ushort[] keyStoreCount = new ushort[8];
        public ushort[] KeyStoreCount
        {
            get
            {
                return keyStoreCount;
            }
            set
            {
                Array.Copy(value, keyStoreCount, 8);
            }
        }


        private ushort[] keyWipesCount = new ushort[8];
        public ushort[] KeyWipesCount
        {
            get
            {
                return keyWipesCount;
            }
            set
            {
                Array.Copy(value, keyWipesCount, 8);
            }
        }

        /// <summary>
        /// Assigns all ten members from a CplClient item, casting the ME id and incarnation to the
        /// shared enums.
        /// </summary>
        internal void AssignFrom(AcqMEItem item)
        {
            ItemHandle = item.ItemHandle;
            LogicalMEID = (E_DID)item.LogicalMeID;
            MEAvatar = (eMEincarnation)item.MEAvatar;
            KeyerCount = item.KeyerCount;
            BkgdPairCount = item.BkgdPairCount;
            KeyerIncarnations = item.KeyerIncarnations;
            threeDPMCapability = item.ThreeDPMCapability;
            twoDPMCapability = item.TwoDPMCapability;
            KeyStoreCount = item.KeyStoreCount;
            KeyWipesCount = item.KeyWipesCount;
        }
    }
}
