/*
 * Tracks which sources have a learned source memory, using a subscription stream of Clear,
 * ItemAdd, ItemModified, ItemDelete and ListComplete events. Raw items are kept in
 * SrcMemoryLearnedItemList and display copies in the base itemList. Entries are added and deleted
 * at the same positions in both lists, so the two stay parallel. isSrcMemoryLearned checks the raw
 * entries against a keyer's near cut and fill sources to tell whether any matching source is
 * learned.
 */
using System;
using System.Collections.Generic;
using Devices.CplList;
using CplClient;
using SharedEnums;
using LogNut;
using System.Windows.Threading;
using System.Windows;
using Devices;
using Devices.CplParameters;

using System.ComponentModel;

namespace Devices
{
    public class ListSourceMemory : DispatcherListBase<ListSourceMemory.SourceMemoryDispItem> 
    {
        /// <summary>
        /// Raw items, parallel to itemList. The list is null until the first Clear, and ItemAdd
        /// expects that Clear to have arrived already.
        /// </summary>
        List<SrcMemoryLearnedItem> SrcMemoryLearnedItemList;

        public ListSourceMemory(E_LID lid, E_DID did, ushort listnumber, E_SubscribeFlags flag)
            : base(lid, did, listnumber, flag)
        {
            try
            {
                // The handler is attached only when the base class created a subscription.
                // Failures are logged.
                if (this.listSub != null)
                {
                    this.listSub.ReceiveSourceMemoryLearnedItemEvent += new CPLListSubscription.ReceiveSourceMemoryLearnedItemHandler(OnSrcMemoryLearnedItemListReceived);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void ResubscribeList()
        {
            try
            {
                // A call from another thread is reposted to the dispatcher at Send priority and
                // then returns. When a dispatcher exists, Unsubscribe and then Subscribe run on
                // its thread.
                if (base.Dispatcher != null && !base.Dispatcher.CheckAccess())      //Dispatcher Always exists when multiple threads are used
                {
                    base.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action(ResubscribeList));
                    return;
                }
                else
                {
                    this.Unsubscribe();
                    this.Subscribe();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void OnSrcMemoryLearnedItemListReceived(object sender, SrcMemoryLearnedItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    // Clear empties both lists when a raw list exists, then starts a new raw list
                    // from zero entries.
                    case E_ListItemStatusStates.Clear:
                        if (SrcMemoryLearnedItemList != null)
                        {
                            SrcMemoryLearnedItemList.Clear();
                            this.itemList.Clear();
                        }
                        SrcMemoryLearnedItemList = new List<SrcMemoryLearnedItem>();
                        break;
                    case E_ListItemStatusStates.ListComplete:
                        OnListReady();
                        break;
                    case E_ListItemStatusStates.ItemAdd:
                        // The raw item is added before the display item. Index i therefore names
                        // the same source in both lists.
                        SrcMemoryLearnedItemList.Add(e.Item);
                        AddSrcMemoryLearnedItem(e.Item);
                        break;
                    case E_ListItemStatusStates.ItemModified:
                        ModifySrcMemoryLearnedItem(e.Item);

                        for (int i = 0; i < this.itemList.Count; i++)
                        {
                            if (SrcMemoryLearnedItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                SrcMemoryLearnedItemList.RemoveAt(i);
                                SrcMemoryLearnedItemList.Insert(i, e.Item);
                                break;
                            }
                        }
                        break;

                    // Finds the raw entry by ItemHandle and removes the display entry at the same
                    // index. This depends on the two lists having stayed parallel.
                    case E_ListItemStatusStates.ItemDelete: // Delete operation

                        for (int i = 0; i < SrcMemoryLearnedItemList.Count; i++)
                        {
                            if (SrcMemoryLearnedItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                SrcMemoryLearnedItemList.RemoveAt(i);
                                this.itemList.RemoveAt(i);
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

        private void AddSrcMemoryLearnedItem(SrcMemoryLearnedItem source)
        {
            try
            {
                var sourcememory = new SourceMemoryDispItem();
                sourcememory.SourceID = (short)source.SourceID;
                sourcememory.Learned = System.Convert.ToBoolean(source.Learned);

                this.itemList.Add(sourcememory);
                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Finds the display entry by SourceID rather than by position, and updates only the first
        /// match. A SourceID with no display entry changes nothing.
        /// </summary>
        private void ModifySrcMemoryLearnedItem(SrcMemoryLearnedItem source)
        {
            try
            {
                //Needs to be linear search on SourceID
                for (int i = 0; i < this.itemList.Count; i++)
                {
                    // SourceID is cast to short for the comparison, the same way
                    // AddSrcMemoryLearnedItem stored it.
                    if (this.itemList[i].SourceID == (short)source.SourceID)
                    {
                        this.itemList[i].Learned = System.Convert.ToBoolean(source.Learned);
                        break; //We are done
                    }  
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// If there is a valid learned source matching 
        /// one of the keyer sources
        /// </summary>
        /// <param name="key">The target keyer</param>
        /// <returns>True or False</returns>
        public bool isSrcMemoryLearned(IKeyer key)
        {
            try
            {
                // The search stops as soon as a matching entry is learned. A match that is not
                // learned leaves the result false and the search goes on, so the method returns
                // true only if some matching source is learned. Any exception is logged and the
                // method returns false.
                bool learned = false;
                //We need to search the itemList for a match on the current key source
                //Can be or/and fill/key
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (isCurrentSource(key, Convert.ToInt16(this.SrcMemoryLearnedItemList[i].SourceID)))
                    {
                        learned = Convert.ToBoolean(this.SrcMemoryLearnedItemList[i].Learned);
                        if (learned)
                            break;
                    }
                   
                }
                return learned;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
            
        }

        /// <summary>
        /// Returns true when source equals the keyer's near cut source ID or near fill source ID.
        /// If either ID property is null, the result is false even when the other ID matches. For
        /// example, cut 5, fill 6 and source 6 give true.
        /// </summary>
        private bool isCurrentSource(IKeyer key, short source)
        {
            bool result = false;

            DeviceProperty CutSource = (DeviceProperty)key.Sources.Near.Cut.ID;
            DeviceProperty FillSource = (DeviceProperty)key.Sources.Near.Fill.ID;
            if (CutSource.Property != null && FillSource.Property != null)
            {
                short cut = Convert.ToInt16(CutSource.Property);
                short fill = Convert.ToInt16(FillSource.Property);
                if (cut == source || fill == source)
                    result = true;
            }
            return result;
        }



        /// <summary>
        /// Bindable learned flag for one source. Each setter raises PropertyChanged even when the
        /// value is unchanged.
        /// </summary>
        public sealed class SourceMemoryDispItem : INotifyPropertyChanged
        {
            private short sourceID;
            private bool learned;

            public short SourceID
            {
                get { return this.sourceID; }
                set
                {
                    this.sourceID = value;
                    this.OnPropertyChanged("SourceID");
                }
            }

            public bool Learned
            {
                get { return this.learned; }
                set
                {
                    this.learned = value;
                    this.OnPropertyChanged("Learned");
                }
            }

            
            public event PropertyChangedEventHandler PropertyChanged;

            //
            // Invoke PropertyChanged event.
            //
            private void OnPropertyChanged(string propertyName)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
    


}
