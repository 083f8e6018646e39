/*
 * Stores item lists in three separate lookup tables, keyed by LID alone, by an LID and DID pair,
 * or by an LID and list number, and each table has its own indexer. Reading a key that was never
 * stored returns null instead of throwing. Writing replaces any list already at that key. The
 * tables share nothing, so a list stored under one kind of key is not found under another.
 */
using System;
using System.Collections.Generic;
using SharedEnums;

namespace Devices
{
    public class ListState
    {
        private Dictionary<E_LID, IItemList> state;
        /// <summary>
        /// Tuple keys compare by value, so a freshly built tuple with the same LID and DID finds
        /// the entry stored earlier.
        /// </summary>
        private Dictionary<Tuple<E_LID, E_DID>, IItemList> stateLID_DID;
        private Dictionary<Tuple<E_LID, ushort>, IItemList> stateLID_listNum;

        public ListState()
        {
            state = new Dictionary<E_LID, IItemList>();
            stateLID_DID = new Dictionary<Tuple<E_LID, E_DID>, IItemList>();
            stateLID_listNum = new Dictionary<Tuple<E_LID, ushort>, IItemList>();
        }

        public IItemList this[E_LID lid]
        {
            get
            {
                return GetList(lid);
            }
            set
            {
                SetList(lid, value);
            }
        }

        private IItemList GetList(E_LID lid)
        {
            IItemList list = null;
            // TryGetValue leaves list null when the LID is absent, and that null is what the
            // getter returns.
            state.TryGetValue(lid, out list);
            return list;
        }

        private void SetList(E_LID lid, IItemList list)
        {
            // The dictionary indexer adds or overwrites, so setting the same LID twice keeps only
            // the last list.
            state[lid] = list;
        }

        public IItemList this[E_LID lid, E_DID did]
        {
            get
            {
                return GetList(lid, did);
            }
            set
            {
                SetList(lid, did, value);
            }
        }

        private IItemList GetList(E_LID lid, E_DID did)
        {
            IItemList list = null;
            Tuple<E_LID, E_DID> tuple = new Tuple<E_LID, E_DID>(lid, did);
            stateLID_DID.TryGetValue(tuple, out list);
            return list;
        }

        private void SetList(E_LID lid, E_DID did, IItemList list)
        {
            Tuple<E_LID, E_DID> tuple = new Tuple<E_LID, E_DID>(lid, did);
            stateLID_DID[tuple] = list;
        }

        public IItemList this[E_LID lid, ushort listNum]
        {
            get
            {
                return GetList(lid, listNum);
            }
            set
            {
                SetList(lid, listNum, value);
            }
        }

        private IItemList GetList(E_LID lid, ushort listNum)
        {
            IItemList list = null;
            Tuple<E_LID, ushort> tuple = new Tuple<E_LID, ushort>(lid, listNum);
            stateLID_listNum.TryGetValue(tuple, out list);
            return list;
        }

        private void SetList(E_LID lid, ushort listNum, IItemList list)
        {
            Tuple<E_LID, ushort> tuple = new Tuple<E_LID, ushort>(lid, listNum);
            stateLID_listNum[tuple] = list;
        }
    }
}
