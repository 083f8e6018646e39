/*
 * Keeps an observable, display-ready list of EMEM sub-level items for one EMEM level, built from
 * CPL list-subscription events. As each existing item arrives, AddSubLevelItem wraps it in a
 * SubLevelListDispItem, subscribes its parameter, enable-parameter and keyframe-timeline data
 * through Frame.Instance, and stores it both in the base itemList and in OriginalSublevelList.
 * Once the last event arrives and the list is ready, ProcessSubLevelItem may rearrange itemList
 * into a fixed slot layout padded with dummy entries, chosen by EMemLevelID. It then copies the
 * result into SubLevelList, which stays the same collection object across refreshes. A
 * children-occupying event clears the gathered items, so each new batch starts empty, and the
 * static Encode methods turn a sub-level type and ID into the device IDs these subscriptions use.
 */
using System.Linq;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Devices.CPLClientDotNet;
using SharedEnums;
using CplClient;
using LogNut;

namespace Devices
{
    /// <summary>
    /// The generic argument makes the base itemList hold SubLevelListDispItem objects, and every
    /// list in this class uses that same item type.
    /// </summary>
    public class ListSubLevel : CplList.ObservableListBase<ListSubLevel.SubLevelListDispItem>
    {
        /// <summary>
        /// Fixed at construction. ProcessSubLevelItem reads it to choose a layout: 0–4 and 25–29
        /// use the ME slot layout, 5 and 30 use the eDPM slot layout, and any other value keeps
        /// arrival order.
        /// </summary>
        public int EMemLevelID { get; private set; }
        /// <summary>
        /// Backing store for SubLevelList. It is created once and never replaced;
        /// ProcessSubLevelItem edits its contents in place so bound views keep one collection
        /// reference.
        /// </summary>
        private ObservableCollection<SubLevelListDispItem> sublevelList = new ObservableCollection<SubLevelListDispItem>();
        /// <summary>
        /// Holds the same item objects as itemList in arrival order. Unlike itemList, it is not
        /// replaced by the sorted, dummy-padded lists, so the utility-bus setters can walk only
        /// real items.
        /// </summary>
        private ObservableCollection<SubLevelListDispItem> OriginalSublevelList = new ObservableCollection<SubLevelListDispItem>();
                
        /// <summary>
        /// The base constructor receives lid, did and flag; ememLevelID is kept only to pick the
        /// sort layout later.
        /// </summary>
        public ListSubLevel(E_LID lid, E_DID did, E_SubscribeFlags flag, int ememLevelID) : base(lid, did, flag)
        {
            EMemLevelID = ememLevelID;
            // listSub comes from the base class; every item and status event for this subscription
            // is routed to OnReceiveSubLevelEvent.
            listSub.ReceiveSubLevelEvent += new CplClient.CPLListSubscription.ReceiveSubLevelEventHandler(OnReceiveSubLevelEvent);
            // Runs ProcessSubLevelItem whenever the base ListReady event fires.
            ListReady += new EventHandler(OnSubLevelListReady);                      
        }

        /// <summary>
        /// Raised from OnReceiveSubLevelEvent on the last-event status, after the base OnListReady
        /// call, with this list as sender.
        /// </summary>
        public event ReadyHandler OnSubLevelListIsReady;

        /// <summary>
        /// ListReady handler. Any exception from sorting or syncing is logged here and goes no
        /// further, so it does not reach whoever raised ListReady.
        /// </summary>
        private void OnSubLevelListReady(object sender, EventArgs e)
        {
            try
            {
                ProcessSubLevelItem();            
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }            
        }

        /// <summary>
        /// Always returns the same collection instance. Its items change through
        /// ProcessSubLevelItem, not through replacement of the collection.
        /// </summary>
        public ObservableCollection<SubLevelListDispItem> SubLevelList
        {
            get { return sublevelList; }
        }
        /// <summary>
        /// Raised only with the name "SubLevelList", and only when ProcessSubLevelItem changes the
        /// number of display items.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Signature for OnSubLevelListIsReady; the single argument is the ListSubLevel that
        /// finished loading.
        /// </summary>
        public delegate void ReadyHandler(object sender);

        /// <summary>
        /// Dispatches on the item status. Statuses other than the three handled cases are ignored,
        /// and any exception, including one from AddSubLevelItem, is logged rather than passed back
        /// to the subscription.
        /// </summary>
        private void OnReceiveSubLevelEvent(object sender, SubLevelListItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    // Starts a fresh batch by emptying both item stores. sublevelList is left as
                    // it is here and is brought in line later by ProcessSubLevelItem.
                    case E_ListItemStatusStates.E_ListItemStatus_Children_Occupying:
                        if (itemList != null)
                        {
                            itemList.Clear();
                            OriginalSublevelList.Clear();
                        }
                        break;
                    case E_ListItemStatusStates.E_ListItemStatus_LastEvent:
                        // The base OnListReady runs before OnSubLevelListIsReady is raised, and
                        // the null check skips raising it when there are no subscribers.
                        OnListReady();
                        if (OnSubLevelListIsReady != null)
                        {
                            OnSubLevelListIsReady(this);
                        }
                        break;
                    case E_ListItemStatusStates.E_ListItemStatus_Exists:
                        // Each existing item is handed over one at a time; AddSubLevelItem may
                        // still drop it.
                        AddSubLevelItem(e.Item);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
       
        /// <summary>
        /// Builds one display item from a received SubLevelListItem and subscribes the data it
        /// shows. Items whose EMemLevel lies outside 0–32 inclusive are dropped without notice. If
        /// a subscription or lookup throws, the item is added to neither list, because both Add
        /// calls come last.
        /// </summary>
        private void AddSubLevelItem(SubLevelListItem subLevelItem)
        {
            if (subLevelItem.EMemLevel >= 0 && subLevelItem.EMemLevel <= 32)
            {
                 SubLevelListDispItem item = new SubLevelListDispItem();
                // NewDataHandle from the received item is stored as NextItemHandle; the other
                // fields are copied under matching names.
                item.ItemHandle = subLevelItem.ItemHandle;
                item.NextItemHandle = subLevelItem.NewDataHandle;
                item.ItemSize = subLevelItem.ItemSize;
                item.ItemStatus = subLevelItem.ItemStatus;
                item.SubLevelType = subLevelItem.SubLevelType;
                item.SubLevelID = subLevelItem.SubLevelID;
                item.EMemLevel = subLevelItem.EMemLevel;

                //Create subscription SubLevelParamItem list
                E_DID SubLevelParamItemDid = EncodeSubLevelDID(subLevelItem.SubLevelID, subLevelItem.SubLevelType);                
                // Subscribes the sub-level parameter DID first, so that the next line can read the
                // entry for that DID from DictionaryList.
                Frame.Instance.SubLevelParam.Subscribe(SubLevelParamItemDid);
                // The display item refers to the shared parameter item rather than holding its own
                // copy of the parameter values.
                item.SubLevel = Frame.Instance.SubLevelParam.DictionaryList[SubLevelParamItemDid];
                
                //Create subscription KF time line list
                if (SubLevelParamItemDid != 0)
                {
                    // CreateKF must come before the KfTimeDictionary lookup on the next line,
                    // since the lookup reads the entry for this DID.
                    Frame.Instance.KFTimelineMgr.CreateKF(E_LID.E_LID_Subscriber, SubLevelParamItemDid, E_SubscribeFlags.E_SubscribeFlags_AutoNotify | E_SubscribeFlags.E_SubscribeFlags_AutoBatch);
                    item.KfData = Frame.Instance.KFTimelineMgr.KfTimeDictionary[SubLevelParamItemDid].KFTimelineList;
                    // Subscribing comes after KfData is taken, so the item already refers to the
                    // timeline list when data for it starts arriving.
                    Frame.Instance.KFTimelineMgr.Subscribe(SubLevelParamItemDid);
                }             

                //Create subscription SubLevelEnableParamItem list
                E_DID SubLevelEnableParamItemDid = EncodeSubLevelEnableDID(subLevelItem.SubLevelID, subLevelItem.SubLevelType);
                // Unlike the parameter DID, this DID is never 0 because its low bit is always set,
                // so the enable subscription is made for every accepted item.
                Frame.Instance.SubLevelEnableParam.Subscribe(SubLevelEnableParamItemDid);
                item.SubLevelEnable = Frame.Instance.SubLevelEnableParam.DictionaryList[SubLevelEnableParamItemDid];

                // Marks the item as real; only the slot-filling sort methods create items with
                // IsDummy true.
                item.IsDummy = false; 

                // The same object goes into both lists, so later changes through either list
                // affect the one shared item.
                itemList.Add(item);
                OriginalSublevelList.Add(item);
            }
        }

         /// <summary>
         /// Maps an ME sub-level type and ID to a fixed slot index in the ME layout, or returns
         /// int.MinValue when there is no slot. The result is MinValue for an ID of -1, for a type
         /// not listed, or for a background resizer ID outside 0–3. Each family covers the base
         /// type and its E_MEM1–E_MEM4 variants alike.
         /// </summary>
         private int GetEnchiladaMEEmemSubLevelIndex(eEMemSublevelType subLevelType, int subLevelID)
        {
            switch (subLevelType)
            {
                #region ME Background Bus Pair (BkgdBusPair, BBP)
                case eEMemSublevelType.E_BkgdMeBusPairSubLevel:
                case eEMemSublevelType.E_BkgdMeBusPairSubLevel_E_MEM1:
                case eEMemSublevelType.E_BkgdMeBusPairSubLevel_E_MEM2:
                case eEMemSublevelType.E_BkgdMeBusPairSubLevel_E_MEM3:
                case eEMemSublevelType.E_BkgdMeBusPairSubLevel_E_MEM4:
                    {
                        // An ID of -1 falls out of the case through break and yields int.MinValue
                        // at the end of the method.
                        if (subLevelID != -1)
                        {
                            // On Schooner or Slapshot frames, ID 0 takes slot 0 and any other ID
                            // takes slot 1. On other frames, every bus-pair ID takes slot 0.
                            if (Frame.Instance.IsSchooner || Frame.Instance.IsSlapshot)
                            {
                                if (subLevelID == 0)
                                {
                                    return 0;
                                }
                                else
                                {
                                    return 1;
                                }
                            }
                            else
                                return 0;
                        }
                    }
                    break;
                #endregion
                #region background of ME (BKGD)
                case eEMemSublevelType.E_BkgdMESubLevel:
                case eEMemSublevelType.E_BkgdMESubLevel_E_MEM1:
                case eEMemSublevelType.E_BkgdMESubLevel_E_MEM2:
                case eEMemSublevelType.E_BkgdMESubLevel_E_MEM3:
                case eEMemSublevelType.E_BkgdMESubLevel_E_MEM4:
                    {
                        if (subLevelID != -1)
                        {
							return 1;
                        }
                    }
                    break;
                #endregion
                #region background of ME Partition (BKGD_ME_MATTE)
                case eEMemSublevelType.E_BkgdMePartitionSubLevel:
                case eEMemSublevelType.E_BkgdMePartitionSubLevel_E_MEM1:
                case eEMemSublevelType.E_BkgdMePartitionSubLevel_E_MEM2:
                case eEMemSublevelType.E_BkgdMePartitionSubLevel_E_MEM3:
                case eEMemSublevelType.E_BkgdMePartitionSubLevel_E_MEM4:
                    {
                        if (subLevelID != -1)
                        {
							return 6;
                        }
                    }
                        break;
                #endregion
                #region KF_KEYER 
                case eEMemSublevelType.E_MeKeyerSubLevel:
                case eEMemSublevelType.E_MeKeyerSubLevel_E_MEM1:
                case eEMemSublevelType.E_MeKeyerSubLevel_E_MEM2:
                case eEMemSublevelType.E_MeKeyerSubLevel_E_MEM3:
                case eEMemSublevelType.E_MeKeyerSubLevel_E_MEM4:
                    {
                        if (subLevelID != -1)
                        {
                            // Keyer slots step by 6 per keyer starting at 9: ID 0 gives (0+1)*6+3
                            // = 9, and ID 2 gives 3*6+3 = 21.
                            return (subLevelID + 1) * 6 + 3;
                        }
                    }
                    break;
                #endregion
                #region KeyWipe
                case eEMemSublevelType.E_KeyerWipeSubLevel:
                case eEMemSublevelType.E_KeyerWipeSubLevel_E_MEM1:
                case eEMemSublevelType.E_KeyerWipeSubLevel_E_MEM2:
                case eEMemSublevelType.E_KeyerWipeSubLevel_E_MEM3:
                case eEMemSublevelType.E_KeyerWipeSubLevel_E_MEM4:
                    {
                        if (subLevelID != -1)
                        {
                            // Key-wipe slots sit one past the keyer slot: ID 0 gives 1*6+1+3 = 10.
                            return (subLevelID + 1) * 6 + 1 + 3; 
                        }
                    }
                    break;
                #endregion
                #region DualKeyWipe
                case eEMemSublevelType.E_DualkeyWipeSubLevel:
                case eEMemSublevelType.E_DualkeyWipeSubLevel_E_MEM1:
                case eEMemSublevelType.E_DualkeyWipeSubLevel_E_MEM2:
                case eEMemSublevelType.E_DualkeyWipeSubLevel_E_MEM3:
                case eEMemSublevelType.E_DualkeyWipeSubLevel_E_MEM4:
                    {
                        if (subLevelID != -1)
                        {
                            // Uses the same formula as key wipe, so a dual-key wipe with a given
                            // ID maps to the same slot as the key wipe with that ID.
                            return (subLevelID + 1) * 6 + 1 + 3;
                        }
                    }
                    break;
                #endregion
                #region i_DPM
                case eEMemSublevelType.E_iDpmSubLevel:
                case eEMemSublevelType.E_iDpmSubLevel_E_MEM1:
                case eEMemSublevelType.E_iDpmSubLevel_E_MEM2:
                case eEMemSublevelType.E_iDpmSubLevel_E_MEM3:
                case eEMemSublevelType.E_iDpmSubLevel_E_MEM4:
                    {
                        if (subLevelID != -1)
                        {
                            // IDs 8 and 10 share slot 45, and 9 and 11 share slot 46. Other IDs
                            // follow the per-keyer pattern two past the keyer slot, for example ID
                            // 1 gives 2*6+2+3 = 17.
                            if (subLevelID == 8 || subLevelID == 10)
                            {
                                return 45;
                            }
                            else if (subLevelID == 9 || subLevelID == 11)
                            {
                                return 46;
                            }
                            else
                            {
                                return (subLevelID + 1) * 6 + 2 + 3;
                            }                            
                        }
                    }
                    break;
                #endregion
                #region BKGD resizer
                case eEMemSublevelType.E_BkgdResizerSubLevel:
                case eEMemSublevelType.E_BkgdResizerSubLevel_E_MEM1:
                case eEMemSublevelType.E_BkgdResizerSubLevel_E_MEM2:
                case eEMemSublevelType.E_BkgdResizerSubLevel_E_MEM3:
                case eEMemSublevelType.E_BkgdResizerSubLevel_E_MEM4:
                    {
                        if (subLevelID != -1)
                        {
                            // IDs 0 and 2 go to slot 48, and 1 and 3 to slot 49. Any other non -1
                            // ID matches no branch, breaks out of the switch and returns
                            // int.MinValue.
                            if ((subLevelID == 0) || (subLevelID == 2))
                            {
                                return 48;
                            }
                            else
                                if ((subLevelID == 1) || (subLevelID == 3))
                                {
                                    return 49;
                                }
                        }
                    }
                    break;
                #endregion
                #region Keyer resizer
                case eEMemSublevelType.E_KeyerResizerSubLevel:
                case eEMemSublevelType.E_KeyerResizerSubLevel_E_MEM1:
                case eEMemSublevelType.E_KeyerResizerSubLevel_E_MEM2:
                case eEMemSublevelType.E_KeyerResizerSubLevel_E_MEM3:
                case eEMemSublevelType.E_KeyerResizerSubLevel_E_MEM4:
                    {
                        if (subLevelID != -1)
                        {
                            // Keyer resizer slots sit five past the keyer slot: ID 0 gives
                            // 1*6+2+3+3 = 14, and ID 1 gives 20.
                            return (subLevelID + 1) * 6 + 2 + 3 + 3;
                        }
                    }
                    break;
                #endregion
                #region GlobelResizer
                case eEMemSublevelType.E_GlobelResizerSubLevel:
                case eEMemSublevelType.E_GlobelResizerSubLevel_E_MEM1:
                case eEMemSublevelType.E_GlobelResizerSubLevel_E_MEM2:
                case eEMemSublevelType.E_GlobelResizerSubLevel_E_MEM3:
                case eEMemSublevelType.E_GlobelResizerSubLevel_E_MEM4:
					{
						if (subLevelID != -1)
						{
							// Every global resizer ID other than -1 lands in slot 7, so with
							// several such items the last one copied in SortMESubLevelItem wins
							// the slot.
							return 7;
						}
					}
					break;
				#endregion
                #region KfXfMeWipe
                case eEMemSublevelType.E_MeWipeSubLevel:
                case eEMemSublevelType.E_MeWipeSubLevel_E_MEM1:
                case eEMemSublevelType.E_MeWipeSubLevel_E_MEM2:
                case eEMemSublevelType.E_MeWipeSubLevel_E_MEM3:
                case eEMemSublevelType.E_MeWipeSubLevel_E_MEM4:
                    {
                        if (subLevelID != -1)
                        {
							// IDs 0 and 2 map to slot 4; every other ID, including values above 3,
							// maps to slot 5.
							if ((subLevelID == 0) || (subLevelID == 2))
							{
								return 4;
							}
							else
							{
								return 5;
							}
                        }
                    }
                    break;
                #endregion
                #region part of Kf (KFXF_ME_TRANSITION)
                case eEMemSublevelType.E_MeTransitionSubLevel:
                case eEMemSublevelType.E_MeTransitionSubLevel_E_MEM1:
                case eEMemSublevelType.E_MeTransitionSubLevel_E_MEM2:
                case eEMemSublevelType.E_MeTransitionSubLevel_E_MEM3:
                case eEMemSublevelType.E_MeTransitionSubLevel_E_MEM4:
                    {
                        if (subLevelID != -1)
                        {
                            return 3;
                        }
                    }
                    break;
                #endregion
			}
            // int.MinValue is the "no slot" result; callers test for it before indexing.
            return int.MinValue;
        }

        /// <summary>
        /// Same role as the ME mapping, but for the eDPM layout, and it only recognises the _E_Ex
        /// sub-level types; any other type, or an ID of -1, returns int.MinValue.
        /// </summary>
        private int GetEnchiladaEDPMEmemSubLevelIndex(eEMemSublevelType subLevelType, int subLevelID)
        {
            switch (subLevelType)
            {
                #region sub levels of the Ex level
                case eEMemSublevelType.E_MESubLevel_E_Ex:
                    {
                        if (subLevelID != -1)
                        {
                            return 2;
                        }
                    }
                    break;
                case eEMemSublevelType.E_GlobelResizerSubLevel_E_Ex:
                    {
                        if (subLevelID != -1)
                        {
                            return 1;
                        }
                    }
                    break;
                case eEMemSublevelType.E_BkgdMePartitionSubLevel_E_Ex:
                    {
                        if (subLevelID != -1)
                        {
                            return 0;
                        }
                    }
                    break;
                case eEMemSublevelType.E_MeKeyerSubLevel_E_Ex:
                    {
                        if (subLevelID != -1)
                        {
                            // Ex keyer slots step by 6 starting at 3: ID 0 gives 1*6-3 = 3, and ID
                            // 7 gives 8*6-3 = 45.
                            return (subLevelID + 1) * 6 - 3;
                        }
                    }
                    break;
                case eEMemSublevelType.E_DualkeyWipeSubLevel_E_Ex:
                    {
                        if (subLevelID != -1)
                        {                            
                            // One past the Ex keyer slot: ID 0 gives 1*6+1-3 = 4.
                            return (subLevelID + 1) * 6 + 1 - 3;
                        }
                    }
                    break;

                case eEMemSublevelType.E_iDpmSubLevel_E_Ex:
                    {
                        if (subLevelID != -1)
                        {                          
                            // Two past the Ex keyer slot: ID 0 gives 5, and ID 7 gives 8*6+2-3 =
                            // 47.
                            return (subLevelID + 1) * 6 + 2 - 3;
                        }
                    }
                    break;

                case eEMemSublevelType.E_KeyerResizerSubLevel_E_Ex:
                    {
                        if (subLevelID != -1)
                        {
                            // Five past the Ex keyer slot: ID 0 gives 8, and ID 7 gives 8*6+2 =
                            // 50, the highest index this method can return.
                            return (subLevelID + 1) * 6 + 2;
                        }
                    }
                    break;
                case eEMemSublevelType.E_MeWipeSubLevel_E_Ex:
                        {
                            if (subLevelID != -1)
                            {
                                // ID 0 maps to slot 16, 1 to 19 and 2 to 17; every other ID,
                                // including out-of-range values, maps to slot 20.
                                if (subLevelID == 0)
                                {
                                    return 16;
                                }
                                else if (subLevelID == 1)
                                {
                                    return 19;
                                }
                                else if (subLevelID == 2)
                                {
                                    return 17;
                                }
                                else
                                {
                                    return 20;
                                }
                            }
                         }
                         break;
                case eEMemSublevelType.E_MeTransitionSubLevel_E_Ex:
                    {
                        if (subLevelID != -1)
                        {
                            // Every Ex transition ID other than -1 shares slot 6.
                            return 6;
                        }
                    }
                    break;
                #endregion
            }
            // int.MinValue tells SorteDPMSubLevelItem to drop the item.
            return int.MinValue;
        }       

        /// <summary>
        /// Writes isDelegate to TimelineDelegate on the SubLevel of every background ME item, in
        /// both base and E_MEM1–E_MEM4 variants. It walks OriginalSublevelList, so dummy slots are
        /// never touched, and items left out of the sorted display list are still updated.
        /// </summary>
        public void setDelegateUtilityBus(bool isDelegate)
        {
            for (int i = 0; i < OriginalSublevelList.Count; i++)
            {
                // The stored ushort SubLevelType is cast straight to the enum; values matching no
                // case are skipped.
                switch ((eEMemSublevelType)OriginalSublevelList[i].SubLevelType)
                {
                    case eEMemSublevelType.E_BkgdMESubLevel:
                    case eEMemSublevelType.E_BkgdMESubLevel_E_MEM1:
                    case eEMemSublevelType.E_BkgdMESubLevel_E_MEM2:
                    case eEMemSublevelType.E_BkgdMESubLevel_E_MEM3:
                    case eEMemSublevelType.E_BkgdMESubLevel_E_MEM4:
                        {
                            OriginalSublevelList[i].SubLevel.TimelineDelegate.Property = isDelegate;                            
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Same walk as setDelegateUtilityBus, but writes the flag to EmemEnableGroup on each
        /// background ME item's SubLevelEnable instead of its SubLevel.
        /// </summary>
        public void setEnableUtilityBus(bool isDelegate)
        {
            for (int i = 0; i < OriginalSublevelList.Count; i++)
            {
                switch ((eEMemSublevelType)OriginalSublevelList[i].SubLevelType)
                {
                    case eEMemSublevelType.E_BkgdMESubLevel:
                    case eEMemSublevelType.E_BkgdMESubLevel_E_MEM1:
                    case eEMemSublevelType.E_BkgdMESubLevel_E_MEM2:
                    case eEMemSublevelType.E_BkgdMESubLevel_E_MEM3:
                    case eEMemSublevelType.E_BkgdMESubLevel_E_MEM4:
                        {
                            OriginalSublevelList[i].SubLevelEnable.EmemEnableGroup.Property = isDelegate;                            
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the ME layout: a list pre-filled with dummy slots, into which each input item's
        /// fields are copied at the slot GetEnchiladaMEEmemSubLevelIndex gives it. Items with no
        /// slot, or a slot past the dummy count, are appended after the fixed slots as the original
        /// objects. When two items share a slot, the later one in the input overwrites the earlier
        /// one.
        /// </summary>
        private ObservableCollection<SubLevelListDispItem> SortMESubLevelItem(ObservableCollection<SubLevelListDispItem> sublevelList)
        {
			ObservableCollection<ListSubLevel.SubLevelListDispItem> newSubLevelList = new  ObservableCollection<ListSubLevel.SubLevelListDispItem>();

			// The slot count comes from the resource model. If it is 0 or less, no dummies are
			// made and every item is appended in input order.
			int NumOfEmemSubLevels = Frame.Instance.ResourceModel.NumberOfEmemSubLevels;
			// Placeholders have type 0xFF and IsDummy true, so a slot no item fills still shows as
			// an empty entry in the display.
			while (newSubLevelList.Count < NumOfEmemSubLevels)
			{
				ListSubLevel.SubLevelListDispItem item = new ListSubLevel.SubLevelListDispItem();
				item.SubLevelType = 0xFF;
				item.IsDummy = true;
				newSubLevelList.Add(item);
			}

			for (int i = 0; i < sublevelList.Count; i++)
			{
				// Going through ToString and Enum.Parse accepts any numeric type value. An
				// undefined value parses to an unnamed enum value, which maps to int.MinValue and
				// is appended.
				eEMemSublevelType _subLevelType = (eEMemSublevelType)Enum.Parse(typeof(eEMemSublevelType), sublevelList[i].SubLevelType.ToString());
				// itemList is indexed with the same i as the parameter. The only caller passes
				// itemList itself, so both refer to the same item.
				int ememSubLevelIndex = GetEnchiladaMEEmemSubLevelIndex(_subLevelType, itemList[i].SubLevelID);

				// Both the "no slot" check and the upper bound are needed before indexing, since a
				// valid slot number can still exceed a smaller configured slot count.
				if (ememSubLevelIndex != int.MinValue && ememSubLevelIndex < NumOfEmemSubLevels)
				{
					newSubLevelList[ememSubLevelIndex].ItemHandle = sublevelList[i].ItemHandle;
					newSubLevelList[ememSubLevelIndex].NextItemHandle = sublevelList[i].NextItemHandle;
					newSubLevelList[ememSubLevelIndex].ItemSize = sublevelList[i].ItemSize;
					newSubLevelList[ememSubLevelIndex].ItemStatus = sublevelList[i].ItemStatus;
					newSubLevelList[ememSubLevelIndex].EMemLevel = sublevelList[i].EMemLevel;
					newSubLevelList[ememSubLevelIndex].SubLevel = sublevelList[i].SubLevel;
					newSubLevelList[ememSubLevelIndex].SubLevelEnable = sublevelList[i].SubLevelEnable;
					newSubLevelList[ememSubLevelIndex].KfData = sublevelList[i].KfData;

					// The switch runs before SubLevelType is copied, so the comparison below sees
					// the type the slot held before this item, which is 0xFF for an untouched
					// dummy.
					switch (_subLevelType)
					{
					case eEMemSublevelType.E_BkgdMESubLevel:
					case eEMemSublevelType.E_BkgdMESubLevel_E_MEM1:
					case eEMemSublevelType.E_BkgdMESubLevel_E_MEM2:
					case eEMemSublevelType.E_BkgdMESubLevel_E_MEM3:
					case eEMemSublevelType.E_BkgdMESubLevel_E_MEM4:
						{
							// A background ME item landing on a slot already taken by the same
							// type gets ID 2. Otherwise the ID is taken from bits 4–7 of the DID
							// of the SubLevel just copied in. If that DID was built by
							// EncodeBkgdBusSubLevelID with ID 3, for example, the bits hold 3.
							if (newSubLevelList[ememSubLevelIndex].SubLevelType == sublevelList[i].SubLevelType)
								newSubLevelList[ememSubLevelIndex].SubLevelID = 2;
							else
							{
								int tempSubLevelId = ((int)newSubLevelList[ememSubLevelIndex].SubLevel.DID & 0xF0) >> 4;
								newSubLevelList[ememSubLevelIndex].SubLevelID = (ushort)tempSubLevelId;
							}
						}
						break;
					default:
						// Every other type keeps the ID it arrived with.
						newSubLevelList[ememSubLevelIndex].SubLevelID = sublevelList[i].SubLevelID;
						break;
					}
					// Copied last so that the background check above could still see the slot's
					// earlier type.
					newSubLevelList[ememSubLevelIndex].SubLevelType = sublevelList[i].SubLevelType;
					newSubLevelList[ememSubLevelIndex].IsDummy = sublevelList[i].IsDummy;
				}
				else
				{
					// The original item object is appended, not a copy, so it stays shared with
					// OriginalSublevelList.
					newSubLevelList.Add(itemList[i]);
				}
			}       

            return newSubLevelList;
        }

        /// <summary>
        /// Builds the eDPM layout in the same way as SortMESubLevelItem, except that the slot count
        /// is fixed and items with no usable slot are dropped rather than appended.
        /// </summary>
        private ObservableCollection<SubLevelListDispItem> SorteDPMSubLevelItem(ObservableCollection<SubLevelListDispItem> sublevelList)
        {
			ObservableCollection<ListSubLevel.SubLevelListDispItem> newSubLevelList = new ObservableCollection<ListSubLevel.SubLevelListDispItem>();

			int NumOfEmemSubLevels = Frame.Instance.ResourceModel.NumberOfEmemSubLevels;
			// The resource-model value read above is always overwritten: 51 slots with
			// Display8Keyers and 39 without. With 39 slots, Ex keyer IDs 6 and 7 (slots 39 and 45)
			// fall out; with 51, every slot up to 50 fits.
			if (Frame.Instance.Display8Keyers)
				NumOfEmemSubLevels = 51;
			else
				NumOfEmemSubLevels = 39;

			while (newSubLevelList.Count < NumOfEmemSubLevels)	
			{
				ListSubLevel.SubLevelListDispItem item = new ListSubLevel.SubLevelListDispItem();
				item.SubLevelType = 0xFF;
				item.IsDummy = true;
				newSubLevelList.Add(item);
			}

			for (int i = 0; i < sublevelList.Count; i++)
			{
				eEMemSublevelType _subLevelType = (eEMemSublevelType)Enum.Parse(typeof(eEMemSublevelType), sublevelList[i].SubLevelType.ToString());
				// As in the ME sort, itemList and the parameter are the same list here, so
				// indexing either gives the same item.
				int ememSubLevelIndex = GetEnchiladaEDPMEmemSubLevelIndex(_subLevelType, itemList[i].SubLevelID);
                
				// Items whose slot is int.MinValue or not below 51 or 39 have no else branch and
				// do not appear in the result. They stay in OriginalSublevelList.
				if (ememSubLevelIndex != int.MinValue && ememSubLevelIndex < newSubLevelList.Count)
				{
					newSubLevelList[ememSubLevelIndex].ItemHandle = sublevelList[i].ItemHandle;
					newSubLevelList[ememSubLevelIndex].NextItemHandle = sublevelList[i].NextItemHandle;
					newSubLevelList[ememSubLevelIndex].ItemSize = sublevelList[i].ItemSize;
					newSubLevelList[ememSubLevelIndex].ItemStatus = sublevelList[i].ItemStatus;
					// Unlike the ME sort, SubLevelID is copied unchanged for every type.
					newSubLevelList[ememSubLevelIndex].SubLevelID = sublevelList[i].SubLevelID;
					newSubLevelList[ememSubLevelIndex].EMemLevel = sublevelList[i].EMemLevel;
					newSubLevelList[ememSubLevelIndex].SubLevel = sublevelList[i].SubLevel;
					newSubLevelList[ememSubLevelIndex].SubLevelEnable = sublevelList[i].SubLevelEnable;
					newSubLevelList[ememSubLevelIndex].KfData = sublevelList[i].KfData;
					newSubLevelList[ememSubLevelIndex].SubLevelType = sublevelList[i].SubLevelType;
					newSubLevelList[ememSubLevelIndex].IsDummy = sublevelList[i].IsDummy;
				}
			}

            return newSubLevelList;
        }

        /// <summary>
        /// Runs on ListReady. It first replaces itemList with the layout for this EMemLevelID, if
        /// there is one, then makes sublevelList match itemList item by item. Existing display
        /// objects are updated in place so bindings on them persist; only a change in count adds or
        /// removes objects and raises PropertyChanged for SubLevelList.
        /// </summary>
        private void ProcessSubLevelItem()
        {
            // The two ranges, 0–4 and 25–29, share the ME layout; 5 and 30 select the eDPM layout
            // below.
            if ((EMemLevelID >= 0 && EMemLevelID <= 4) ||
                 (EMemLevelID >= 25 && EMemLevelID <= 29))
            {
                // itemList is replaced by a new collection, so anything holding the old itemList
                // reference keeps seeing the unsorted items.
                this.itemList = SortMESubLevelItem(itemList);
            }
            else if (EMemLevelID == 5 || EMemLevelID == 30)
            {
                this.itemList = SorteDPMSubLevelItem(itemList);
            }

            // Same count: fields are copied into the existing display objects, and no SubLevelList
            // change is raised; only the per-item notifications from the property setters go out.
            if (itemList.Count == sublevelList.Count)
            {
                for (int i = 0; i < itemList.Count; i++)
                {
                    sublevelList[i].ItemHandle = itemList[i].ItemHandle;
                    sublevelList[i].NextItemHandle = itemList[i].NextItemHandle;
                    sublevelList[i].ItemSize = itemList[i].ItemSize;
                    sublevelList[i].ItemStatus = itemList[i].ItemStatus;
                    sublevelList[i].SubLevelType = itemList[i].SubLevelType;
                    sublevelList[i].SubLevelID = itemList[i].SubLevelID;
                    sublevelList[i].EMemLevel = itemList[i].EMemLevel;
                    sublevelList[i].SubLevel = itemList[i].SubLevel;
                    sublevelList[i].SubLevelEnable = itemList[i].SubLevelEnable;
                    sublevelList[i].KfData = itemList[i].KfData;
                    sublevelList[i].IsDummy = itemList[i].IsDummy;
                }
            }
            else if (itemList.Count > sublevelList.Count)
            {
                // Growing: indexes below the old count are updated in place, and the rest are
                // added as new objects copied from itemList, so display items never share identity
                // with itemList items.
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (i < sublevelList.Count)
                    {
                        sublevelList[i].ItemHandle = itemList[i].ItemHandle;
                        sublevelList[i].NextItemHandle = itemList[i].NextItemHandle;
                        sublevelList[i].ItemSize = itemList[i].ItemSize;
                        sublevelList[i].ItemStatus = itemList[i].ItemStatus;
                        sublevelList[i].SubLevelType = itemList[i].SubLevelType;
                        sublevelList[i].SubLevelID = itemList[i].SubLevelID;
                        sublevelList[i].EMemLevel = itemList[i].EMemLevel;
                        sublevelList[i].SubLevel = itemList[i].SubLevel;
                        sublevelList[i].SubLevelEnable = itemList[i].SubLevelEnable;
                        sublevelList[i].KfData = itemList[i].KfData;
                        sublevelList[i].IsDummy = itemList[i].IsDummy;
                    }
                    else
                    {
                        // A fresh object is built rather than adding itemList[i], which keeps
                        // sublevelList independent of the lists that AddSubLevelItem and the sort
                        // methods fill.
                        SubLevelListDispItem item = new SubLevelListDispItem();
                        item.ItemHandle = itemList[i].ItemHandle;
                        item.NextItemHandle = itemList[i].NextItemHandle;
                        item.ItemSize = itemList[i].ItemSize;
                        item.ItemStatus = itemList[i].ItemStatus;
                        item.SubLevelType = itemList[i].SubLevelType;
                        item.SubLevelID = itemList[i].SubLevelID;
                        item.EMemLevel = itemList[i].EMemLevel;
                        item.SubLevel = itemList[i].SubLevel;
                        item.SubLevelEnable = itemList[i].SubLevelEnable;
                        item.KfData = itemList[i].KfData;
                        item.IsDummy = itemList[i].IsDummy;
                        sublevelList.Add(item);
                    }
                }
                // Raised after all additions, so listeners see the full new list.
                OnPropertyChanged("SubLevelList");
            }
            else
            {
                // This works out to itemList.Count: for 10 display items and 6 new ones, 10 - (10
                // - 6) = 6, so indexes 9 down to 6 are removed.
                int count = sublevelList.Count - (sublevelList.Count - itemList.Count);
                // Removing from the end keeps the lower indexes stable during the loop.
                for (int j = sublevelList.Count - 1; j >= count; j--)
                {
                    sublevelList.RemoveAt(j);
                }
                // After trimming, both lists have the same count, so every remaining display
                // object is overwritten in place.
                for (int i = 0; i < itemList.Count; i++)
                {
                    sublevelList[i].ItemHandle = itemList[i].ItemHandle;
                    sublevelList[i].NextItemHandle = itemList[i].NextItemHandle;
                    sublevelList[i].ItemSize = itemList[i].ItemSize;
                    sublevelList[i].ItemStatus = itemList[i].ItemStatus;
                    sublevelList[i].SubLevelType = itemList[i].SubLevelType;
                    sublevelList[i].SubLevelID = itemList[i].SubLevelID;
                    sublevelList[i].EMemLevel = itemList[i].EMemLevel;
                    sublevelList[i].SubLevel = itemList[i].SubLevel;
                    sublevelList[i].SubLevelEnable = itemList[i].SubLevelEnable;
                    sublevelList[i].KfData = itemList[i].KfData;
                    sublevelList[i].IsDummy = itemList[i].IsDummy;
                }

                OnPropertyChanged("SubLevelList");
            }
                        
        }

        /// <summary>
        /// Overrides the base Clear with no action, so a base-class Clear call leaves itemList,
        /// OriginalSublevelList and sublevelList as they are. Clearing happens only on the
        /// children-occupying status.
        /// </summary>
        protected override void Clear()
        {
        }

        /// <summary>
        /// Turns a sub-level type and ID into the parameter DID that AddSubLevelItem subscribes.
        /// Router-group types use the E_EMEM_PROG level. The ME families pass the ME index, 0 for
        /// the base type, 1–4 for E_MEM1–E_MEM4 and 10 for _E_Ex. Any type with no case, or one
        /// listed as empty, leaves did at 0.
        /// </summary>
        public static E_DID EncodeSubLevelDID(int subLevelID, int subLevelType)
        {
            // 0 is the "no DID" result; AddSubLevelItem checks for it before creating a keyframe
            // timeline.
            E_DID did = 0;
            // Parsing the numeric string lets any int through. An undefined value matches no case,
            // and the method returns 0 without throwing.
            switch ((eEMemSublevelType)Enum.Parse(typeof(eEMemSublevelType), subLevelType.ToString()))
            {
                // device attatched onto 'Router' suite can be organized as a unified group.
                case eEMemSublevelType.E_Aux_VVK:
                    // The subLevelID goes into the low bits and the level into bits 8 and up; see
                    // EncodeAuxVVKID.
                    did = EncodeAuxVVKID(subLevelID, (int)eEMemLevel.E_EMEM_PROG);
                    break;

                case eEMemSublevelType.E_GpioIo:
                     did = EncodeGPIOutputID(subLevelID, (int)eEMemLevel.E_EMEM_PROG);                    
                    break;

                case eEMemSublevelType.E_Pbus2:
                    did = EncodePBUSOutputID(subLevelID, (int)eEMemLevel.E_EMEM_PROG);
                    break;

                case eEMemSublevelType.E_ImageStoreOut:
                    did = did = EncodeStillOutputID(subLevelID, (int)eEMemLevel.E_EMEM_PROG);                    
                    break;

                case eEMemSublevelType.E_ExtDev:
                    did = EncodeExtDevID(subLevelID, (int)eEMemLevel.E_EMEM_PROG);
                    break;

                case eEMemSublevelType.E_BkgdGen:
                    did = EncodeBkgdGenID(subLevelID, (int)eEMemLevel.E_EMEM_PROG);
                    break;

                case eEMemSublevelType.E_DVE_DM1:
                    did = EncodeDVEID(subLevelID, (int)eEMemLevel.E_EMEM_PROG);
                    break;

                case eEMemSublevelType.E_UpstreamMacroButton:
                    // Macro, router-memory and cue DIDs depend only on the level, so every ID of
                    // these types encodes to the same DID.
                    did = EncodeMacroDID((int)eEMemLevel.E_EMEM_PROG);
                    break;

                case eEMemSublevelType.E_RouterMemory:
                    did = EncodeRMemDID((int)eEMemLevel.E_EMEM_PROG);
                    break;
                case eEMemSublevelType.E_MacroMemory:
                    // Gives 0 unless the surface reports the router suite; see EncodeMatchDefID.
                    did = EncodeMatchDefID(subLevelID, (int)eEMemLevel.E_EMEM_PROG); 
                    break;

                case eEMemSublevelType.E_SetMemory:
                    did = EncodeSetDefID(subLevelID, (int)eEMemLevel.E_EMEM_PROG); 
                    break;

                // No DID is built for a partition boundary, so the result stays 0.
                case eEMemSublevelType.E_SrcPartBoundary:
                    break;

                case eEMemSublevelType.E_Cue:
                    did = EncodeCueDID((int)eEMemLevel.E_EMEM_PROG); 
                    break;

                #region Resource Suite subLevels
                    #region subLevel E_MESubLevel and its children
                    case eEMemSublevelType.E_MESubLevel:
                        // The ME sub-level itself ignores subLevelID; only the ME index picks the
                        // DID, here 0x02000010 + 0.
                        did = EncodeMESubLevelID(0);
                    break;
                    case eEMemSublevelType.E_BkgdMeBusPairSubLevel:
                        // Each ME-family encoder packs subLevelID into bits 4 and up and the ME
                        // index into the low bits. For example, a keyer with ID 3 on ME 2 becomes
                        // 0x08000100 + 0x30 + 2 = 0x08000132.
                        did = EncodeBkgdBusPairSubLevelID(subLevelID, 0);
                    break;
                    case eEMemSublevelType.E_BkgdMePartitionSubLevel:
                        did = EncodeMEPartitionSubLevelID(subLevelID, 0);
                    break;
                    case eEMemSublevelType.E_MeTransitionSubLevel:
                        did = EncodeTransitionSubLevelID(subLevelID, 0);
                    break;
                    case eEMemSublevelType.E_MeWipeSubLevel:
                        did = EncodeMEWipeSubLevelID(subLevelID, 0);
                    break;
                    case eEMemSublevelType.E_MeKeyerSubLevel:
                        did = EncodeMEKeyerSubLevelID(subLevelID, 0);
                    break;
                    case eEMemSublevelType.E_KeyerWipeSubLevel:
                        did = EncodeKeyWipeSubLevelID(subLevelID, 0);
                    break;
                    case eEMemSublevelType.E_iDpmSubLevel:
                        did = EncodeiDPMSubLevelID(subLevelID, 0);
                    break;
                    case eEMemSublevelType.E_DualkeyWipeSubLevel:
                        did = EncodeDualKeyWipeSubLevelID(subLevelID, 0);
                    break;
                    case eEMemSublevelType.E_BkgdMESubLevel:
                        did = EncodeBkgdBusSubLevelID(subLevelID, 0);
                    break;
                    case eEMemSublevelType.E_GlobelResizerSubLevel:
                        did = EncodeGlobelResizerSubLevelID(subLevelID, 0);
                    break;
                    case eEMemSublevelType.E_KeyerResizerSubLevel:
                        did = EncodeKeyerResizerSubLevelID(subLevelID, 0);
                    break;
                    case eEMemSublevelType.E_BkgdResizerSubLevel:
                        did = EncodeBkgdResizerSubLevelID(subLevelID, 0);
                    break;
                    #endregion

                    #region subLevel E_MESubLevel_MEM and its children
                    case eEMemSublevelType.E_MESubLevel_E_MEM1:
                        did = EncodeMESubLevelID(1);
                    break;
                    case eEMemSublevelType.E_BkgdMeBusPairSubLevel_E_MEM1:
                        did = EncodeBkgdBusPairSubLevelID(subLevelID, 1);
                    break;
                    case eEMemSublevelType.E_BkgdMePartitionSubLevel_E_MEM1:
                        did = EncodeMEPartitionSubLevelID(subLevelID, 1);
                    break;
                    case eEMemSublevelType.E_MeTransitionSubLevel_E_MEM1:
                        did = EncodeTransitionSubLevelID(subLevelID, 1);
                    break;
                    case eEMemSublevelType.E_MeWipeSubLevel_E_MEM1:
                        did = EncodeMEWipeSubLevelID(subLevelID, 1);
                    break;
                    case eEMemSublevelType.E_MeKeyerSubLevel_E_MEM1:
                        did = EncodeMEKeyerSubLevelID(subLevelID, 1);
                    break;
                    case eEMemSublevelType.E_KeyerWipeSubLevel_E_MEM1:
                        did = EncodeKeyWipeSubLevelID(subLevelID, 1);
                    break;
                    case eEMemSublevelType.E_iDpmSubLevel_E_MEM1:
                        did = EncodeiDPMSubLevelID(subLevelID, 1);
                    break;
                    case eEMemSublevelType.E_DualkeyWipeSubLevel_E_MEM1:
                        did = EncodeDualKeyWipeSubLevelID(subLevelID, 1);
                    break;
                    case eEMemSublevelType.E_BkgdMESubLevel_E_MEM1:
                        did = EncodeBkgdBusSubLevelID(subLevelID, 1);
                    break;
                    case eEMemSublevelType.E_GlobelResizerSubLevel_E_MEM1:
                        did = EncodeGlobelResizerSubLevelID(subLevelID, 1);
                    break;
                    case eEMemSublevelType.E_KeyerResizerSubLevel_E_MEM1:
                        did = EncodeKeyerResizerSubLevelID(subLevelID, 1);
                    break;
                    case eEMemSublevelType.E_BkgdResizerSubLevel_E_MEM1:
                        did = EncodeBkgdResizerSubLevelID(subLevelID, 1);
                    break;
                    #endregion

                    #region subLevel E_MESubLevel_E_MEM2 and its children
                    case eEMemSublevelType.E_MESubLevel_E_MEM2:
                        did = EncodeMESubLevelID(2);
                    break;
                    case eEMemSublevelType.E_BkgdMeBusPairSubLevel_E_MEM2:
                        did = EncodeBkgdBusPairSubLevelID(subLevelID, 2);
                    break;
                    case eEMemSublevelType.E_BkgdMePartitionSubLevel_E_MEM2:
                        did = EncodeMEPartitionSubLevelID(subLevelID, 2);
                    break;
                    case eEMemSublevelType.E_MeTransitionSubLevel_E_MEM2:
                        did = EncodeTransitionSubLevelID(subLevelID, 2);
                    break;
                    case eEMemSublevelType.E_MeWipeSubLevel_E_MEM2:
                        did = EncodeMEWipeSubLevelID(subLevelID, 2);
                    break;
                    case eEMemSublevelType.E_MeKeyerSubLevel_E_MEM2:
                        did = EncodeMEKeyerSubLevelID(subLevelID, 2);
                    break;
                    case eEMemSublevelType.E_KeyerWipeSubLevel_E_MEM2:
                        did = EncodeKeyWipeSubLevelID(subLevelID, 2);
                    break;
                    case eEMemSublevelType.E_iDpmSubLevel_E_MEM2:
                        did = EncodeiDPMSubLevelID(subLevelID, 2);
                    break;
                    case eEMemSublevelType.E_DualkeyWipeSubLevel_E_MEM2:
                        did = EncodeDualKeyWipeSubLevelID(subLevelID, 2);
                    break;
                    case eEMemSublevelType.E_BkgdMESubLevel_E_MEM2:
                        did = EncodeBkgdBusSubLevelID(subLevelID, 2);
                    break;
                    case eEMemSublevelType.E_GlobelResizerSubLevel_E_MEM2:
                        did = EncodeGlobelResizerSubLevelID(subLevelID, 2);
                    break;
                    case eEMemSublevelType.E_KeyerResizerSubLevel_E_MEM2:
                        did = EncodeKeyerResizerSubLevelID(subLevelID, 2);
                    break;
                    case eEMemSublevelType.E_BkgdResizerSubLevel_E_MEM2:
                        did = EncodeBkgdResizerSubLevelID(subLevelID, 2);
                    break;
                    #endregion

                    #region subLevel E_MESubLevel_E_MEM3 and its children
                    case eEMemSublevelType.E_MESubLevel_E_MEM3:
                        did = EncodeMESubLevelID(3);
                    break;
                    case eEMemSublevelType.E_BkgdMeBusPairSubLevel_E_MEM3:
                        did = EncodeBkgdBusPairSubLevelID(subLevelID, 3);
                    break;
                    case eEMemSublevelType.E_BkgdMePartitionSubLevel_E_MEM3:
                        did = EncodeMEPartitionSubLevelID(subLevelID, 3);
                    break;
                    case eEMemSublevelType.E_MeTransitionSubLevel_E_MEM3:
                        did = EncodeTransitionSubLevelID(subLevelID, 3);
                    break;
                    case eEMemSublevelType.E_MeWipeSubLevel_E_MEM3:
                        did = EncodeMEWipeSubLevelID(subLevelID, 3);
                    break;
                    case eEMemSublevelType.E_MeKeyerSubLevel_E_MEM3:
                        did = EncodeMEKeyerSubLevelID(subLevelID, 3);
                    break;
                    case eEMemSublevelType.E_KeyerWipeSubLevel_E_MEM3:
                        did = EncodeKeyWipeSubLevelID(subLevelID, 3);
                    break;
                    case eEMemSublevelType.E_iDpmSubLevel_E_MEM3:
                        did = EncodeiDPMSubLevelID(subLevelID, 3);
                    break;
                    case eEMemSublevelType.E_DualkeyWipeSubLevel_E_MEM3:
                        did = EncodeDualKeyWipeSubLevelID(subLevelID, 3);
                    break;
                    case eEMemSublevelType.E_BkgdMESubLevel_E_MEM3:
                        did = EncodeBkgdBusSubLevelID(subLevelID, 3);
                    break;
                    case eEMemSublevelType.E_GlobelResizerSubLevel_E_MEM3:
                        did = EncodeGlobelResizerSubLevelID(subLevelID, 3);
                    break;
                    case eEMemSublevelType.E_KeyerResizerSubLevel_E_MEM3:
                        did = EncodeKeyerResizerSubLevelID(subLevelID, 3);
                    break;
                    case eEMemSublevelType.E_BkgdResizerSubLevel_E_MEM3:
                        did = EncodeBkgdResizerSubLevelID(subLevelID, 3);
                    break;
                    #endregion

                    #region subLevel E_MESubLevel_E_MEM4 and its children
                    case eEMemSublevelType.E_MESubLevel_E_MEM4:
                        did = EncodeMESubLevelID(4);
                    break;
                    case eEMemSublevelType.E_BkgdMeBusPairSubLevel_E_MEM4:
                        did = EncodeBkgdBusPairSubLevelID(subLevelID, 4);
                    break;
                    case eEMemSublevelType.E_BkgdMePartitionSubLevel_E_MEM4:
                        did = EncodeMEPartitionSubLevelID(subLevelID, 4);
                    break;
                    case eEMemSublevelType.E_MeTransitionSubLevel_E_MEM4:
                        did = EncodeTransitionSubLevelID(subLevelID, 4);
                    break;
                    case eEMemSublevelType.E_MeWipeSubLevel_E_MEM4:
                        did = EncodeMEWipeSubLevelID(subLevelID, 4);
                    break;
                    case eEMemSublevelType.E_MeKeyerSubLevel_E_MEM4:
                        did = EncodeMEKeyerSubLevelID(subLevelID, 4);
                    break;
                    case eEMemSublevelType.E_KeyerWipeSubLevel_E_MEM4:
                        did = EncodeKeyWipeSubLevelID(subLevelID, 4);
                    break;
                    case eEMemSublevelType.E_iDpmSubLevel_E_MEM4:
                        did = EncodeiDPMSubLevelID(subLevelID, 4);
                    break;
                    case eEMemSublevelType.E_DualkeyWipeSubLevel_E_MEM4:
                        did = EncodeDualKeyWipeSubLevelID(subLevelID, 4);
                    break;
                    case eEMemSublevelType.E_BkgdMESubLevel_E_MEM4:
                        did = EncodeBkgdBusSubLevelID(subLevelID, 4);
                    break;
                    case eEMemSublevelType.E_GlobelResizerSubLevel_E_MEM4:
                        did = EncodeGlobelResizerSubLevelID(subLevelID, 4);
                    break;
                    case eEMemSublevelType.E_KeyerResizerSubLevel_E_MEM4:
                        did = EncodeKeyerResizerSubLevelID(subLevelID, 4);
                    break;
                    case eEMemSublevelType.E_BkgdResizerSubLevel_E_MEM4:
                        did = EncodeBkgdResizerSubLevelID(subLevelID, 4);
                    break;
                    #endregion

                    #region subLevel E_MESubLevel_E_Ex and its children
                    case eEMemSublevelType.E_MESubLevel_E_Ex:
                        // The Ex family uses ME index 10, which the four-bit ME field still holds:
                        // 0x02000010 + 10 = 0x0200001A.
                        did = EncodeMESubLevelID(10);
                    break;
                    case eEMemSublevelType.E_BkgdMeBusPairSubLevel_E_Ex:
                        did = EncodeBkgdBusPairSubLevelID(subLevelID, 10);
                    break;
                    case eEMemSublevelType.E_BkgdMePartitionSubLevel_E_Ex:
                        did = EncodeMEPartitionSubLevelID(subLevelID, 10);
                    break;
                    case eEMemSublevelType.E_MeTransitionSubLevel_E_Ex:
                        did = EncodeTransitionSubLevelID(subLevelID, 10);
                    break;
                    case eEMemSublevelType.E_MeKeyerSubLevel_E_Ex:
                        did = EncodeMEKeyerSubLevelID(subLevelID, 10);
                    break;
                    case eEMemSublevelType.E_KeyerWipeSubLevel_E_Ex:
                        did = EncodeKeyWipeSubLevelID(subLevelID, 10);
                    break;
                    case eEMemSublevelType.E_iDpmSubLevel_E_Ex:
                        did = EncodeiDPMSubLevelID(subLevelID, 10);
                    break;
                        case eEMemSublevelType.E_MeWipeSubLevel_E_Ex:
                        did = EncodeMEWipeSubLevelID(subLevelID, 10);
                    break;
                    case eEMemSublevelType.E_ExLevelSubLevel_E_Ex:
                        // Ex-level sub-levels put subLevelID in bits 8 and up; see
                        // EncodeExLevelSubLevelID.
                        did = EncodeExLevelSubLevelID(subLevelID, 10);
                    break;
                    case eEMemSublevelType.E_DualkeyWipeSubLevel_E_Ex:
                        did = EncodeDualKeyWipeSubLevelID(subLevelID, 10);
                    break;
                    case eEMemSublevelType.E_BkgdMESubLevel_E_Ex:
                        did = EncodeBkgdBusSubLevelID(subLevelID, 10);
                    break;
                    case eEMemSublevelType.E_GlobelResizerSubLevel_E_Ex:
                        did = EncodeGlobelResizerSubLevelID(subLevelID, 10);
                    break;
                    case eEMemSublevelType.E_KeyerResizerSubLevel_E_Ex:
                        did = EncodeKeyerResizerSubLevelID(subLevelID, 10);
                    break;
                    case eEMemSublevelType.E_BkgdResizerSubLevel_E_Ex:
                        did = EncodeBkgdResizerSubLevelID(subLevelID, 10);
                    break;
                    #endregion
                #endregion

                    #region hipsub
                    case eEMemSublevelType.E_BusLink:
                        // Bus link puts the level in bits 8 and up and the ID in the low byte.
                        did = EncodeBusLinkID(subLevelID, (int)eEMemLevel.E_EMEM_PROG);
                        break;
                    case eEMemSublevelType.E_CameraSource:
                        did = EncodeCameraSrcID(subLevelID, (int)eEMemLevel.E_EMEM_PROG);
                        break;
                    case eEMemSublevelType.E_CameraSetup:
                    case eEMemSublevelType.E_FlashtoneSetup:
                    case eEMemSublevelType.E_KeyPriority:
                    case eEMemSublevelType.E_KeySpill:
                    case eEMemSublevelType.E_BkgdResizerSubLevel_E_EX:
                    case eEMemSublevelType.E_KeyFillLevel:
                    case eEMemSublevelType.E_SwitcherMem:
                    case eEMemSublevelType.E_SwitcherMem_E_MEM1:
                    case eEMemSublevelType.E_SwitcherMem_E_MEM2:
                    case eEMemSublevelType.E_SwitcherMem_E_MEM3:
                    case eEMemSublevelType.E_SwitcherMem_E_MEM4:
                        // These types have no DID here, so they get 0 and, in AddSubLevelItem, no
                        // keyframe timeline.
                        break;
                    #endregion                
            }
            // Either an encoded DID or 0 when nothing matched.
            return did;
        }
        /// <summary>
        /// Aux/VVK
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="eMemLevel"></param>
        /// <returns></returns>
        private static E_DID EncodeAuxVVKID(int subLevelID, int eMemLevel)
        {
            // BaseID: 0x18000000
            return (E_DID)(0x18000000 + (eMemLevel << 8) + subLevelID);
        }

        /// <summary>
        /// GPIO
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="eMemLevel"></param>
        /// <returns></returns>
        private static E_DID EncodeGPIOutputID(int subLevelID, int eMemLevel)
        {
            // BaseID: 0x3D000000
            return (E_DID)(0x3D000000 + subLevelID +  (eMemLevel << 8));
        }

        /// <summary>
        /// PBUS
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="eMemLevel"></param>
        /// <returns></returns>
        private static E_DID EncodePBUSOutputID(int subLevelID, int eMemLevel)
        {
            // The CPL encoder builds the DID from the ID cast to ePBus2NumberType and the level
            // value 1.
            return (E_DID)CPLDeviceIdEncoder.Encode((ePBus2NumberType)subLevelID, (eEMemLevel)1);
        }
        
        /// <summary>
        /// Still
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="eMemLevel"></param>
        /// <returns></returns>
        private static E_DID EncodeStillOutputID(int subLevelID, int eMemLevel)
        {
            // The CPL encoder receives the channel, output type 1 and the level, all cast to their
            // enum types.
            return (E_DID)CPLDeviceIdEncoder.Encode((eImageStoreChannelType)subLevelID, (eImageStoreOutputType)1, (eEMemLevel)eMemLevel);
        }

        /// <summary>
        /// Ext Dev
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="eMemLevel"></param>
        /// <returns></returns>
        private static E_DID EncodeExtDevID(int subLevelID, int eMemLevel)
        {
            // BaseID: 0x3E000000
            return (E_DID)(0x3E000000 + (eMemLevel << 12) + (subLevelID << 4) + 2);
        }

        /// <summary>
        /// Bkgd Gen
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="eMemLevel"></param>
        /// <returns></returns>
        private static E_DID EncodeBkgdGenID(int subLevelID, int eMemLevel)
        {
            // The level is shifted 4 bits, so the subLevelID must stay below 16 to avoid
            // overlapping it. For example, ID 2 at level 1 gives 0x13000012.
            return (E_DID)(0x13000000 + subLevelID + (eMemLevel << 4));
        }

        /// <summary>
        /// Same layout as EncodeBkgdGenID on a different base: for example, ID 1 at level 1 gives
        /// 0x3F000011.
        /// </summary>
        private static E_DID EncodeDVEID(int subLevelID, int eMemLevel)
        {
            return (E_DID)(0x3F000000 + subLevelID + (eMemLevel << 4));
        }

        /// <summary>
        /// Upstream Macro
        /// </summary>
        /// <param name="eMemLevel"></param>
        /// <returns></returns>
        private static E_DID EncodeMacroDID(int eMemLevel)
        {
            // BaseId: 0x77000000
            return (E_DID)(0x77000000 + (eMemLevel << 12));
        }

        /// <summary>
        /// Router Memory
        /// </summary>
        /// <param name="eMemLevel"></param>
        /// <returns></returns>
        private static E_DID EncodeRMemDID(int eMemLevel)
        {
            // Routes the level through Enum.Parse into eEMemLevel before handing it to the CPL
            // helper that builds the router-suite DID.
            return CPLHelper.EncodeDIDRouterSuite((eEMemLevel)Enum.Parse(typeof(eEMemLevel), eMemLevel.ToString()));
        }

        /// <summary>
        /// Match Def
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="eMemLevel"></param>
        /// <returns></returns>
        private static E_DID EncodeMatchDefID(int subLevelID, int eMemLevel)
        {
            // Stays 0 on any suite other than the router, so AddSubLevelItem makes no keyframe
            // timeline for these items there.
            E_DID did = 0;
            // The negative literal is 0x9F000000 written as a signed int, so the sum stays in int
            // arithmetic; ID 3 at level 1 gives 0x9F000013.
            if((SuiteIDType)Frame.Instance.Surface_Global.WhatSuiteAmI.Property == SuiteIDType.eSUITE_ID_ROUTER)
                // RouterSuite   :   0x9F000000
				did = (E_DID)(-1627389952 + subLevelID + (eMemLevel << 4));
            return did;
        }

        /// <summary>
        /// Set Def
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="eMemLevel"></param>
        /// <returns></returns>
        private static E_DID EncodeSetDefID(int subLevelID, int eMemLevel)
        {
            // ID and level use the same 4-bit split as the other level-shifted encoders: ID 3 at
            // level 1 gives 0xA0000013.
            return (E_DID)(0xA0000000 + subLevelID + (eMemLevel << 4));
        }
        /// <summary>
        /// partition boundary
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="eMemLevel"></param>
        /// <returns></returns>
        private static E_DID EncodePartBoundaryID(int subLevelID, int eMemLevel)
        {
            // Same packing as EncodeSetDefID on base 0x84000000.
            return (E_DID)(0x84000000 + subLevelID + (eMemLevel << 4));
        }

        /// <summary>
        /// ME Level, nothing to do with subLevelID
        /// </summary>
        /// <param name="ME"></param>
        /// <returns></returns>
        private static E_DID EncodeMESubLevelID(int ME)
        {
            // BaseID:    0x02000010
            return (E_DID)(0x02000010 + ME);
        }

        /// <summary>
        /// To M/E Level, but its value relates to subLevelId
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="ME"></param>
        /// <returns></returns>
        private static E_DID EncodeMEPartitionSubLevelID(int subLevelID, int ME)
        {
            // BaseID:    0x03000100
            return (E_DID)(0x03000100 + (subLevelID << 4) + ME);
        }

        /// <summary>
        /// To M/E Level, but its value relates to subLevelId
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="ME"></param>
        /// <returns></returns>
        private static E_DID EncodeMEWipeSubLevelID(int subLevelID, int ME)
        {
            // BaseID:    0x6D000100
            return (E_DID)(0x6D000100 + (subLevelID << 4) + ME);
        }

        /// <summary>
        /// To M/E Level, but its value relates to subLevelId
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="ME"></param>
        /// <returns></returns>
        private static E_DID EncodeMEKeyerSubLevelID(int subLevelID, int ME)
        {
            // BaseID:    0x08000100
            return (E_DID)(0x08000100 + (subLevelID << 4) + ME);
        }

        /// <summary>
        /// To M/E Level, but its value relates to subLevelId
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="ME"></param>
        /// <returns></returns>
        private static E_DID EncodeBkgdBusPairSubLevelID(int subLevelID, int ME)
        {
            // BaseID:    0x6C000100
            return (E_DID)(0x6C000100 + (subLevelID << 4) + ME);
        }
        /// <summary>
        /// To M/E Level, but its value relates to subLevelId
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="ME"></param>
        /// <returns></returns>
        private static E_DID EncodeBkgdBusSubLevelID(int subLevelID, int ME)
        {
            // BaseID:    0x6B000100
            return (E_DID)(0x6B000100 + (subLevelID << 4) + ME);
        }

        /// <summary>
        /// To M/E Level, but its value relates to subLevelId
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="ME"></param>
        /// <returns></returns>
        private static E_DID EncodeiDPMSubLevelID(int subLevelID, int ME)
        {
            // BaseID:    0x90000100
            return (E_DID)(0x90000100 + (subLevelID << 4) + ME);
        }
        /// <summary>
        /// To M/E Level, but its value relates to subLevelId
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="ME"></param>
        /// <returns></returns>
        private static E_DID EncodeTransitionSubLevelID(int subLevelID, int ME)
        {
            // BaseID:    0x91000100
            return (E_DID)(0x91000100 + (subLevelID << 4) + ME);
        }
        /// <summary>
        /// To M/E(masterMEEmem) Level, but its value relates to subLevelId
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="ME"></param>
        /// <returns></returns>
        private static E_DID EncodeKeyWipeSubLevelID(int subLevelID, int ME)
        {
            // BaseID:    0x92000100
            return (E_DID)(subLevelID <= 5
                ? 0x92000100 + (subLevelID << 4) + ME
                : 0x92001100 + ((subLevelID - 6) << 4) + ME);
        }
        public static E_DID EncodeDualKeyWipeSubLevelID(int subLevelID, int ME)
        {
            // The CPL encoder builds the DID from the ME, the keyer ID, dual-key-wipe ID 0 and
            // level 1.
            return (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)ME, (KeyerIDType)subLevelID, (eDualKeyWipeID)0, (eEMemLevel)1);
        }
        public static E_DID EncodeGlobelResizerSubLevelID(int subLevelID, int ME)
        {
            // The CPL encoder takes the ID as a partition type together with resizer type 3 and
            // level 1.
            return (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)ME, (eMEPartitionType)subLevelID, (eResizerType)3, (eEMemLevel)1);
        }
        public static E_DID EncodeKeyerResizerSubLevelID(int subLevelID, int ME)
        {
            // The CPL encoder takes the ID as a keyer ID together with resizer type 1 and level 1.
            return (E_DID) CPLDeviceIdEncoder.Encode((eLogicalMEId)ME, (KeyerIDType)subLevelID, (eResizerType)1, (eEMemLevel)1);
        }
        public static E_DID EncodeBkgdResizerSubLevelID(int subLevelID, int ME)
        {
            // The CPL encoder takes the ID as a background ID together with resizer type 2 and
            // level 1.
            return (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)ME, (BkgdIDType)subLevelID, (eResizerType)2, (eEMemLevel)1);
        }

        /// <summary>
        /// DidEx
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="ME"></param>
        /// <returns></returns>
        public static E_DID EncodeExLevelSubLevelID(int subLevelID, int ME)
        {
            // BaseID:    0x9B000000
            return (E_DID)(0x9B000000 + (subLevelID << 8) + 0x10 + ME);
        }
        private static E_DID EncodeBusLinkID(int subLevelID,int eMemLevel)
        {
            // ID 4 at level 1 gives 0x9A000104.
            return (E_DID)(0x9A000000 + (eMemLevel << 8) + subLevelID);
        }
        private static E_DID EncodeCameraSrcID(int subLevelID, int eMemLevel)
        {
            // Only eMemLevel affects the result, shifted 4 bits above the base.
            return (E_DID)(0x9D000000 + (eMemLevel << 4));
        }
        private static E_DID EncodeCueDID(int eMemLevel)
        {
            // The level is added to the base without shifting.
            return (E_DID)(0x8E000000 + eMemLevel) ;  
        }

        /// <summary>
        /// SubLevel enable
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="subLevelType "></param>
        /// <returns></returns>
        public static E_DID EncodeSubLevelEnableDID(int subLevelID, int subLevelType)
        {
            // The enable DID is 0x84000000 plus 6 in bits 16 and up, the type's low byte in bits
            // 8–15, the ID's low 7 bits in bits 1–7, and a set low bit. Type 0x12 with ID 3 gives
            // 0x84000000 + 0x60000 + 0x1200 + 6 + 1 = 0x84061207.
            return (E_DID)(0x84000000 + LeftShift(6, 16) + LeftShift((subLevelType & 0xFF), 8) + LeftShift(subLevelID & 0x7F, 1) + 1);
        }


        /// <summary>
        /// Define M/E EMEM 
        /// </summary>
        /// <param name="subLevelID"></param>
        /// <param name="subLevelType"></param>
        /// <param name="eMemLevel"></param>
        /// <returns></returns>
        public static E_DID EncodeDefineEmenDID(int subLevelID, int subLevelType, int eMemLevel)
        {
            // Same layout as the enable DID on base 0x85000000, with the level's low 6 bits in
            // place of the fixed 6. Level 2, type 0x12 and ID 3 give 0x85021207.
            return (E_DID)(0x85000000 + LeftShift(eMemLevel & 0x3F, 16) + LeftShift((subLevelType & 0xFF), 8) + LeftShift(subLevelID & 0x7F, 1) + 1);
        }

        private static int LeftShift(int nValue, int nBits)
        {
            // Multiplies by 2 to the power nBits through Math.Pow. With the masked inputs used
            // here, at most 0xFF shifted by 16, the product stays within int.
            return nValue * (int)Math.Pow(2, nBits);
        }  

        #region inner class

        #region class SubLevelListDispItem
        /// <summary>
        /// SubLevel List Item Struct
        /// </summary>
        public class SubLevelListDispItem : INotifyPropertyChanged
        {
            /// <summary>
            /// The handle, status and size fields come straight from the received SubLevelListItem
            /// and are only carried through the sort and sync copies.
            /// </summary>
            private uint itemHandle;
            private uint nextItemHandle;
            private ushort itemStatus;
            private ushort itemSize;
            private ushort subLevelType;
            private ushort subLevelID;
            /// <summary>
            /// Checked to lie within 0–32 before an item is built in AddSubLevelItem.
            /// </summary>
            private int eMemLevel;
            /// <summary>
            /// True only for placeholder slots made by the two sort methods.
            /// </summary>
            private bool isDummy;
            /// <summary>
            /// Null on dummy slots; a real item refers to the shared entry from
            /// SubLevelParam.DictionaryList.
            /// </summary>
            private SubLevelParam.SubLevelParamItem subLevel;
            /// <summary>
            /// Null when the parameter DID encoded to 0, because no timeline was created for it.
            /// </summary>
            private ListKFTimeline kfData;
            private SubLevelEnableParam.SubLevelEnableParamItem subLevelEnable;

            /// <summary>
            /// Unlike the setters further down, these four do not raise PropertyChanged. When
            /// ProcessSubLevelItem updates an existing display object, bindings on these four see
            /// the new values only if the object is replaced or newly added.
            /// </summary>
            public uint ItemHandle
            {
                get { return this.itemHandle; }
                set { this.itemHandle = value; }
            }

            public uint NextItemHandle
            {
                get { return this.nextItemHandle; }
                set { this.nextItemHandle = value; }
            }

            public ushort ItemStatus
            {
                get { return this.itemStatus; }
                set { this.itemStatus = value; }
            }

            public ushort ItemSize
            {
                get { return this.itemSize; }
                set { this.itemSize = value; }
            }

            public ushort SubLevelType
            {
                get { return this.subLevelType; }
                set {
                    // The sort methods set 0xFF here for empty slots, and ProcessSubLevelItem's
                    // sync copies that value into the display list.
                    this.subLevelType = value;
                    OnPropertyChanged("SubLevelType");
                }
            }

            public ushort SubLevelID
            {
                get { return this.subLevelID; }
                set
                {
                    // For background ME items, SortMESubLevelItem may replace the received ID with
                    // 2 or with a value taken from the DID.
                    this.subLevelID = value;
                    OnPropertyChanged("SubLevelID");
                }
            }

            public int EMemLevel
            {
                get { return this.eMemLevel; }
                set
                {
                    this.eMemLevel = value;
                    OnPropertyChanged("EMemLevel");
                }
            }

            public bool IsDummy
            {
                get { return this.isDummy; }
                set
                {
                    // Raising the change lets a bound view tell placeholder slots from real items
                    // after ProcessSubLevelItem overwrites a display object.
                    this.isDummy = value;
                    OnPropertyChanged("IsDummy");
                }
            }

            public SubLevelParam.SubLevelParamItem SubLevel
            {
                get { return this.subLevel; }
                set
                {
                    // Replaced in place on sync, so views bound through this item see the new
                    // parameter item once the notification is raised.
                    this.subLevel = value;
                    OnPropertyChanged("SubLevel");
                }
            }

            public ListKFTimeline KfData
            {
                get { return this.kfData; }
                set
                {
                    this.kfData = value;
                    OnPropertyChanged("KfData");
                }
            }

            public SubLevelEnableParam.SubLevelEnableParamItem SubLevelEnable
            {
                get { return this.subLevelEnable; }
                set
                {
                    this.subLevelEnable = value;
                    OnPropertyChanged("SubLevelEnable");
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
            protected void OnPropertyChanged(string name)
            {
                // Copied to a local before the null check, for the same reason as in the outer
                // class's OnPropertyChanged.
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
        }
        #endregion

        #endregion
    }
}
