/*
 * Base for a local copy of one remote list. The constructor stores the list id, device id, list
 * number and subscribe flags, then creates the subscription object through CreateListSubscription.
 * Subscribe runs the optional PID subscriber first and then subscribes the list. Unsubscribe
 * undoes the PID step, empties local items through the derived Clear, then unsubscribes. Derived
 * classes own the item storage and call OnListReady to raise ListReady. The public operations log
 * any exception through LogManager before it propagates.
 */
#region using
using System;
using System.Collections.Generic;
using CplClient;
using LogNut;
using SharedEnums;
#endregion
namespace Devices.CplList
{
    public abstract class ListBase<T> : IItemList<T>, IItemList
    {
        public E_DID DID { get; protected set; }
        public E_LID LID { get; private set; }
        public ushort ListNumber { get; private set; }
        public E_SubscribeFlags Flags { get; private set; }
        /// <summary>
        /// Optional; when null, Subscribe and Unsubscribe skip the PID step and act on the list
        /// alone.
        /// </summary>
        public IPIDSubscriber PIDSubscriber { get; protected set; }
        /// <summary>
        /// Created once in the constructor; derived constructors attach their item-event handlers
        /// to it.
        /// </summary>
        protected readonly CPLListSubscription listSub;
        public abstract IEnumerable<T> ItemList { get; }

        /// <summary>
        ///Initialize the sub object
        /// </summary>
        public ListBase(E_LID lid, E_DID did, E_SubscribeFlags flag) : this(lid, did, 1, flag)
        {
            
        }
        /// <summary>
        /// The shorter constructor forwards here with list number 1.
        /// </summary>
        public ListBase(E_LID lid, E_DID did, ushort listNumber,E_SubscribeFlags flag)
        {
            try
            {
                ListNumber = listNumber;
                DID = did;
                LID = lid;
                Flags = flag;
                listSub = CreateListSubscription();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // A bare throw rethrows the original exception with its stack trace intact after
                // logging.
                throw;
            }
        }
        /// <summary>
        /// Called from the base constructor, so an override runs before the derived constructor
        /// body and cannot rely on values set there.
        /// </summary>
        protected virtual CPLListSubscription CreateListSubscription()
        {
            return CPLClient.The.CreateListSubscription();
        }

        protected abstract void Clear();

        protected virtual void OnListReady(EventArgs e)
        {
            try
            {
                if (ListReady != null)
                {
                    // Exceptions from handlers are logged and passed back to whatever code
                    // delivered the list event.
                    ListReady(this, e);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        protected virtual void OnListReady()
        {
            try
            {
                if (ListReady != null)
                {
                    ListReady(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }
        /// <summary>
        /// Subscribe to the particular CPL list 
        /// </summary>
        public void Subscribe()
        {
            try
            {
                if (this.PIDSubscriber != null)
                {
                    this.PIDSubscriber.SubscribePIDs();
                }
                // The stored list id, list number, device id and flags are passed through
                // unchanged.
                listSub.Subscribe(LID, ListNumber, DID, Flags);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        public void Unsubscribe()
        {
            try
            {
                if (this.PIDSubscriber != null)
                {
                    this.PIDSubscriber.UnsubscribePIDs();
                }
                // Local items are dropped before the remote unsubscribe, so ItemList is already
                // empty even if that call then fails.
                Clear();
                listSub.Unsubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // Unlike the other methods, the failure is wrapped here, so callers see a generic
                // Exception whose InnerException holds the cause.
                throw new Exception("Failed to unsubscribe", ex);
            }
        }
        
        #region IItemlist Interface

        public event EventHandler ListReady;


        /// <summary>
        /// Non-generic view for IItemList consumers; returns the same typed sequence, typed as
        /// object.
        /// </summary>
        object IItemList.ItemList
        {
            get
            {
                return ItemList;
            }
        }

        #endregion  
    }
}
