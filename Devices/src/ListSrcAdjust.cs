/*
 * Mirrors a subscribed list of per-source adjustment items into bindable display items and sends
 * enable changes back. List events arrive in OnSrcAdjustNamesListReceived, which keeps two
 * parallel lists: sourceAdjustItemList holds the raw SourceAdjustItem values, and the inherited
 * itemList holds SourceAdjustDispItem copies that raise change notices. getEnable and
 * IsUncalibrated read copies taken from the raw list. toggleEnable sends an edited copy and leaves
 * both lists as they are until a modify event arrives. A change to the global WhatSuiteAmI
 * property drops and renews the subscription on the dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Devices.CplList;
using Devices.CplParameters;
using CplClient;
using SharedEnums;
using LogNut;

namespace Devices
{
    /// <summary>
    /// The base is given SourceAdjustDispItem as its item type, so the inherited itemList holds the
    /// display objects built here.
    /// </summary>
    public class ListSrcAdjust : DispatcherListBase<ListSrcAdjust.SourceAdjustDispItem>
    {        
        //----------------------------------------
        // Constructor
        //----------------------------------------
        public ListSrcAdjust(E_LID lid, E_DID did, E_SubscribeFlags flag) : base (lid, did, flag)
        {
            // Handlers are attached only when the base left listSub non-null; otherwise no list
            // events reach this object. Exceptions are logged, not rethrown, so a failed hook does
            // not stop construction.
            try
            {
                if (listSub != null)
                {
                    listSub.ReceiveSourceAdjustEvent += new CPLListSubscription.ReceiveSourceAdjustEventHandler(OnSrcAdjustNamesListReceived);
                    (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += OnWhatSuiteAmIChanged;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Any property change on WhatSuiteAmI, whatever its name, causes a full resubscribe.
        /// </summary>
        private void OnWhatSuiteAmIChanged(object sender, PropertyChangedEventArgs e)
        {
            ResubscribeList();
        }

        /// <summary>
        /// Holds the raw items in arrival order, in parallel with itemList. It stays null until the
        /// first not-loaded or add event, and loadAdjustItem allows for that.
        /// </summary>
        private List<SourceAdjustItem> sourceAdjustItemList;

        void ResubscribeList()
        {
            try
            {
                // Off the dispatcher thread, the method reposts itself at Send priority and
                // returns, so Unsubscribe and Subscribe run only on the dispatcher thread. With no
                // Dispatcher, they run on the caller's thread.
                if (Dispatcher != null && !Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, (Action)ResubscribeList);    
                    return;
                }
                // Unsubscribe runs first, so an exception there skips Subscribe and is only
                // logged.
                Unsubscribe();
                Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        //----------------------------------------
        // List subscription handler methods
        //----------------------------------------
        private void OnSrcAdjustNamesListReceived(object sender, SourceAdjustItemEventArgs e)
        {
            try
            {
                // Statuses other than the four handled here are ignored.
                switch (e.Status)
                {
                    // Not loaded: both lists are emptied when the raw list exists. On the first
                    // such event the raw list is created instead, and itemList is left as it is.
                    case E_ListItemStatusStates.ALSS_NOT_LOADED:
                    {
                        if(sourceAdjustItemList != null)
                        {
                            sourceAdjustItemList.Clear();
                            itemList.Clear();
                        }
                        else
                            sourceAdjustItemList = new List<SourceAdjustItem>();
                    }
                    break;

                    case E_ListItemStatusStates.ALSS_LOADED:
                    {
                        // Loaded: the adds are complete, so the base is told the list is ready.
                        OnListReady();
                    }
                    break;
                    
                    // Add: the raw list is created here if no not-loaded event came first, and the
                    // item is appended to both lists so that it has the same position in each.
                    case E_ListItemStatusStates.ALSS_ADD:
                    {
                        if (sourceAdjustItemList == null)
                        {
                            sourceAdjustItemList = new List<SourceAdjustItem>();
                        }
                        // AddSourceAdjustItem logs its own failures, and the raw item is appended
                        // whatever happens there.
                        AddSourceAdjustItem(e.Item);
                        sourceAdjustItemList.Add(e.Item);
                    }
                    break;
                    
                    // Modify: the display item is updated by alias ID first, then the raw item
                    // with the same ItemHandle is replaced.
                    case E_ListItemStatusStates.ALSS_MOD:
                    { 
                        ModifySourceAdjustItem(e.Item);
                        // The walk is bounded by itemList's count and relies on both lists having
                        // the same length. Only the first handle match is replaced; with no match,
                        // the raw list keeps its old entry.
                        for (int i = 0; i < itemList.Count; i++)
                            if (sourceAdjustItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                // RemoveAt followed by Insert at the same index replaces the entry
                                // without shifting the others.
                                sourceAdjustItemList.RemoveAt(i);
                                sourceAdjustItemList.Insert(i, e.Item);
                                break;
                            }
                    }
                    break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        //-------------------------------------------------------------------        
        private void AddSourceAdjustItem(SourceAdjustItem source)
        {
            try
            {
                // Builds a display item from a received item and appends it. Byte flags become
                // booleans through Convert.ToBoolean, so any non-zero value reads as true. The Add
                // comes last, so a failure while copying leaves itemList unchanged.
                SourceAdjustDispItem newSrcAdjust = new SourceAdjustDispItem();
                newSrcAdjust.SourceAliasID = source.SourceAliasID;
                newSrcAdjust.IsUncalibrated = Convert.ToBoolean(source.IsUncalibrated);
                newSrcAdjust.IsEnabled = Convert.ToBoolean(source.IsEnabled);
                newSrcAdjust.VideoProcEnabled = Convert.ToBoolean(source.VideoProcEnabled);

                newSrcAdjust.RedEnabled = Convert.ToBoolean(source.RedEnabled);
                newSrcAdjust.GrnEnabled = Convert.ToBoolean(source.GrnEnabled);
                newSrcAdjust.BluEnabled = Convert.ToBoolean(source.BluEnabled);

                // Gain, lift and gamma for red, green and blue, then gain and offset for luma, Cb
                // and Cr, are copied as they are.
                newSrcAdjust.RedGain = source.RedGain;
                newSrcAdjust.RedLift = source.RedLift;
                newSrcAdjust.RedGamma = source.RedGamma;

                newSrcAdjust.GrnGain = source.GrnGain;
                newSrcAdjust.GrnLift = source.GrnLift;
                newSrcAdjust.GrnGamma = source.GrnGamma;

                newSrcAdjust.BluGain = source.BluGain;
                newSrcAdjust.BluLift = source.BluLift;
                newSrcAdjust.BluGamma = source.BluGamma;

                newSrcAdjust.LumaGain = source.LumaGain;
                newSrcAdjust.LumaOffset = source.LumaOffset;

                newSrcAdjust.CbGain = source.CbGain;
                newSrcAdjust.CbOffset = source.CbOffset;

                newSrcAdjust.CrGain = source.CrGain;
                newSrcAdjust.CrOffset = source.CrOffset;
                itemList.Add(newSrcAdjust);

            }
            catch(Exception ex)
            {
                LogManager.LogException(ex);
            }

         }

        //-------------------------------------------------------------------
        private void ModifySourceAdjustItem(SourceAdjustItem source)
        {
            try
            {
                // Requires itemList to be ordered by alias ID starting at 1: alias 5 updates
                // itemList[4]. An alias of 0, or one past the end, makes the indexer throw; that
                // is logged, and no field is changed.
                int srcIndex = source.SourceAliasID - 1;
                // Each setter raises its own change notice, so one modify raises twenty-two
                // notices, even for values that did not change.
                itemList[srcIndex].SourceAliasID = source.SourceAliasID;
                itemList[srcIndex].IsUncalibrated = Convert.ToBoolean(source.IsUncalibrated);
                itemList[srcIndex].IsEnabled = Convert.ToBoolean(source.IsEnabled);
                itemList[srcIndex].VideoProcEnabled = Convert.ToBoolean(source.VideoProcEnabled);

                itemList[srcIndex].RedEnabled = Convert.ToBoolean(source.RedEnabled);
                itemList[srcIndex].GrnEnabled = Convert.ToBoolean(source.GrnEnabled);
                itemList[srcIndex].BluEnabled = Convert.ToBoolean(source.BluEnabled);

                itemList[srcIndex].RedGain = source.RedGain;
                itemList[srcIndex].RedLift = source.RedLift;
                itemList[srcIndex].RedGamma = source.RedGamma; 

                itemList[srcIndex].GrnGain = source.GrnGain;
                itemList[srcIndex].GrnLift = source.GrnLift;
                itemList[srcIndex].GrnGamma = source.GrnGamma;

                itemList[srcIndex].BluGain = source.BluGain;
                itemList[srcIndex].BluLift = source.BluLift;
                itemList[srcIndex].BluGamma = source.BluGamma;

                itemList[srcIndex].LumaGain = source.LumaGain;
                itemList[srcIndex].LumaOffset = source.LumaOffset;

                itemList[srcIndex].CbGain = source.CbGain;
                itemList[srcIndex].CbOffset = source.CbOffset;

                itemList[srcIndex].CrGain = source.CrGain;
                itemList[srcIndex].CrOffset = source.CrOffset;

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        //-------------------------------------------------------------------
        private SourceAdjustItem loadAdjustItem(int _Index)
        {
            // Returns a new item filled from the raw list, so edits to it do not touch the list.
            SourceAdjustItem adjustItem = new SourceAdjustItem();
            try
            {
                // Alias IDs are 1-based: 3 maps to index 2, and 0 or any negative value maps to
                // index 0.
                int index = (_Index > 0) ? _Index - 1 : 0;
                // The lookup is by position in the raw list, so it relies on items having arrived
                // in alias order. With a null list, or an index past the end, every field keeps
                // the value the constructor gave it.
                if (sourceAdjustItemList != null && index < sourceAdjustItemList.Count)
                {
                    adjustItem.ItemHandle       = sourceAdjustItemList[index].ItemHandle;
                    adjustItem.SourceAliasID    = sourceAdjustItemList[index].SourceAliasID;
                    adjustItem.IsUncalibrated   = Convert.ToByte(sourceAdjustItemList[index].IsUncalibrated);
                    adjustItem.IsEnabled        = Convert.ToByte(sourceAdjustItemList[index].IsEnabled);
                    adjustItem.VideoProcEnabled = Convert.ToByte(sourceAdjustItemList[index].VideoProcEnabled);
                    adjustItem.RedEnabled       = Convert.ToByte(sourceAdjustItemList[index].RedEnabled);
                    adjustItem.GrnEnabled       = Convert.ToByte(sourceAdjustItemList[index].GrnEnabled);
                    adjustItem.BluEnabled       = Convert.ToByte(sourceAdjustItemList[index].BluEnabled);
                    adjustItem.RedGain          = sourceAdjustItemList[index].RedGain;
                    adjustItem.RedLift          = sourceAdjustItemList[index].RedLift;
                    adjustItem.RedGamma         = sourceAdjustItemList[index].RedGamma;
                    adjustItem.GrnGain          = sourceAdjustItemList[index].GrnGain;
                    adjustItem.GrnLift          = sourceAdjustItemList[index].GrnLift;
                    adjustItem.GrnGamma         = sourceAdjustItemList[index].GrnGamma;
                    adjustItem.BluGain          = sourceAdjustItemList[index].BluGain;
                    adjustItem.BluLift          = sourceAdjustItemList[index].BluLift;
                    adjustItem.BluGamma         = sourceAdjustItemList[index].BluGamma;
                    adjustItem.LumaGain         = sourceAdjustItemList[index].LumaGain;
                    adjustItem.LumaOffset       = sourceAdjustItemList[index].LumaOffset;
                    adjustItem.CbGain           = sourceAdjustItemList[index].CbGain;
                    adjustItem.CbOffset         = sourceAdjustItemList[index].CbOffset;
                    adjustItem.CrGain           = sourceAdjustItemList[index].CrGain;
                    adjustItem.CrOffset         = sourceAdjustItemList[index].CrOffset;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return adjustItem;
        }

        //-------------------------------------------------------------------
        private void setAdjustItem(SourceAdjustItem itm)
        {
            try
            {
                // Marks the item as modified and sends it for this list's DID and LID with the
                // CSSU_ALIAS_SOURCE_ADJUST code. The local lists change only when a modify event
                // for it comes back.
                itm.ItemStatus = (ushort)E_ListItemStatusStates.ALSS_MOD;
                listSub.SetSourceAdjustItem(DID, LID, (ushort)E_CopySwapResult.CSSU_ALIAS_SOURCE_ADJUST, itm);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        //-------------------------------------------------------------------
        public void toggleEnable(int AliasID)
        {
            try
            {
                // Alias 0 is treated as the first source.
                if (AliasID == 0)
                    AliasID = 1;

                // Works on a copy: the flip is sent, not stored, so getEnable keeps returning the
                // old value until a modify event replaces the raw item.
                SourceAdjustItem Item = loadAdjustItem(AliasID);
                // The flip goes through a boolean, so 0 becomes 1 and any non-zero value becomes
                // 0. For an alias past the end, the default item is flipped and sent.
                Item.IsEnabled = Convert.ToByte(!Convert.ToBoolean(Item.IsEnabled));
                setAdjustItem(Item);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        //---------------------------------------------------
        public Boolean getEnable(int AliasID)
        {
            try
            {
                // Returns false when an exception is caught; an unknown alias reads the flag of
                // the default-constructed item.
                if (AliasID == 0)
                    AliasID = 1;

                return (Convert.ToBoolean(loadAdjustItem(AliasID).IsEnabled));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        //---------------------------------------------------
        public Boolean IsUncalibrated(int AliasID)
        {
            try
            {
                // Uses the same alias mapping and lookup as getEnable, but reads the uncalibrated
                // flag.
                if (AliasID == 0)
                    AliasID = 1;

                return (Convert.ToBoolean(loadAdjustItem(AliasID).IsUncalibrated));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Bindable copy of one source's adjustment values. Every setter stores the value and
        /// raises PropertyChanged with its property name, even when the value is unchanged, and no
        /// setter checks its input.
        /// </summary>
        public sealed class SourceAdjustDispItem : INotifyPropertyChanged
        {
            int sourceAliasID;
            public int SourceAliasID
            {
                get { return sourceAliasID; }
                set
                {
                    sourceAliasID = value;
                    OnPropertyChanged("SourceAliasID");
                }
            }

            Boolean isUncalibrated;
            public Boolean IsUncalibrated
            {
                get { return isUncalibrated; }
                set
                {
                    isUncalibrated = value;
                    OnPropertyChanged("IsUncalibrated");
                }
            }

            Boolean isEnabled;
            public Boolean IsEnabled
            {
                get { return isEnabled; }
                set
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }

            Boolean videoProcEnabled;
            public Boolean VideoProcEnabled
            {
                get { return videoProcEnabled; }
                set
                {
                    videoProcEnabled = value;
                    OnPropertyChanged("VideoProcEnabled");
                }
            }

            Boolean redEnabled;
            public Boolean RedEnabled
            {
                get { return redEnabled; }
                set
                {
                    redEnabled = value;
                    OnPropertyChanged("RedEnabled");
                }
            }

            Boolean grnEnabled;
            public Boolean GrnEnabled
            {
                get { return grnEnabled; }
                set
                {
                    grnEnabled = value;
                    OnPropertyChanged("GrnEnabled");
                }
            }

            Boolean bluEnabled;
            public Boolean BluEnabled
            {
                get { return bluEnabled; }
                set
                {
                    bluEnabled = value;
                    OnPropertyChanged("BluEnabled");
                }
            }

            /// <summary>
            /// The red, green and blue channels each have gain, lift and gamma floats; luma, Cb and
            /// Cr further down have only gain and offset.
            /// </summary>
            float redGain;
            public float RedGain
            {
                get { return redGain; }
                set
                {
                    redGain = value;
                    OnPropertyChanged("RedGain");
                }
            }

            float redLift;
            public float RedLift
            {
                get { return redLift; }
                set
                {
                    redLift = value;
                    OnPropertyChanged("RedLift");
                }
            }

            float redGamma;
            public float RedGamma
            {
                get { return redGamma; }
                set
                {
                    redGamma = value;
                    OnPropertyChanged("RedGamma");
                }
            }

            float grnGain;
            public float GrnGain
            {
                get { return grnGain; }
                set
                {
                    grnGain = value;
                    OnPropertyChanged("GrnGain");
                }
            }

            float grnLift;
            public float GrnLift
            {
                get { return grnLift; }
                set
                {
                    grnLift = value;
                    OnPropertyChanged("GrnLift");
                }
            }

            float grnGamma;
            public float GrnGamma
            {
                get { return grnGamma; }
                set
                {
                    grnGamma = value;
                    OnPropertyChanged("GrnGamma");
                }
            }

            float bluGain;
            public float BluGain
            {
                get { return bluGain; }
                set
                {
                    bluGain = value;
                    OnPropertyChanged("BluGain");
                }
            }

            float bluLift;
            public float BluLift
            {
                get { return bluLift; }
                set
                {
                    bluLift = value;
                    OnPropertyChanged("BluLift");
                }
            }

            float bluGamma;
            public float BluGamma
            {
                get { return bluGamma; }
                set
                {
                    bluGamma = value;
                    OnPropertyChanged("BluGamma");
                }
            }

            float lumaGain;
            public float LumaGain
            {
                get { return lumaGain; }
                set
                {
                    lumaGain = value;
                    OnPropertyChanged("LumaGain");
                }
            }

            float lumaOffset;
            public float LumaOffset
            {
                get { return lumaOffset; }
                set
                {
                    lumaOffset = value;
                    OnPropertyChanged("LumaOffset");
                }
            }

            float cbGain;
            public float CbGain
            {
                get { return cbGain; }
                set
                {
                    cbGain = value;
                    OnPropertyChanged("CbGain");
                }
            }

            float cbOffset;
            public float CbOffset
            {
                get { return cbOffset; }
                set
                {
                    cbOffset = value;
                    OnPropertyChanged("CbOffset");
                }
            }

            float crGain;
            public float CrGain
            {
                get { return crGain; }
                set
                {
                    crGain = value;
                    OnPropertyChanged("CrGain");
                }
            }

            float crOffset;
            public float CrOffset
            {
                get { return crOffset; }
                set
                {
                    crOffset = value;
                    OnPropertyChanged("CrOffset");
                }
            }



            /// <summary>
            /// Raises a change notice for SourceAliasID without altering any value, so a caller can
            /// prompt listeners without a set.
            /// </summary>
            public void Notify() { OnPropertyChanged("SourceAliasID"); }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Does nothing when no handler is attached.
            /// </summary>
            private void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
