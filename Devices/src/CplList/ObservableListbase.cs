/*
 * Stores items in an ObservableCollection and exposes that same collection as ItemList, so
 * anything watching CollectionChanged sees every add, remove and clear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CplClient;
using LogNut;
using SharedEnums;

namespace Devices.CplList
{
    public abstract class ObservableListBase<T> : ListBase<T>
    {
        protected ObservableCollection<T> itemList = new ObservableCollection<T>();
        public override IEnumerable<T> ItemList
        {
            get
            {
                return itemList;
            }
        }
        public ObservableListBase(E_LID lid,E_DID did, E_SubscribeFlags flag) : 
            base(lid, did, flag)
        {
        }
        public ObservableListBase(E_LID lid, E_DID did, ushort listNumber, E_SubscribeFlags flag) : 
            base(lid, did, listNumber, flag)
        {
        }

        protected override void Clear()
        {
            try
            {
                // If a derived class has set itemList to null, Clear does nothing.
                itemList?.Clear();
                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // ListBase.Unsubscribe calls Clear and wraps this exception again in its own.
                throw new Exception("Failed to clear itemlist. Continuing...", ex);
            }
        }
    }
}
