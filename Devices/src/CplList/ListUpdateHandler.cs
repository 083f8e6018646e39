/*
 * Turns a list event's status into a call on one of the observer's five handlers, so a list's raw
 * event handler only has to forward the status and the item.
 */
using System;
using System.Collections.Generic;
using SharedEnums;

namespace Devices.CplList
{
    /// <summary>
    /// ProcessUpdate dispatches a received list event to the matching
    /// action of the observer. 
    /// </summary>
    internal class ListUpdateHandler<TCPLListItem>
    {
        /// <summary>
        /// Keys are E_SuitePhysListItemStatusStates values cast to E_ListItemStatusStates, and the
        /// same keys serve every item type this handler is used with.
        /// </summary>
        Dictionary<E_ListItemStatusStates, Action<TCPLListItem>> receiveEventActions = new Dictionary<E_ListItemStatusStates, Action<TCPLListItem>>();
        IListObserver<TCPLListItem> observer;

        /// <summary>
        /// Indexer assignment overwrites, so a second call rebinds all five statuses to the new
        /// observer.
        /// </summary>
        public void SetObserver(IListObserver<TCPLListItem> observer)
        {
            this.observer = observer;
            receiveEventActions[(E_ListItemStatusStates)E_SuitePhysListItemStatusStates.ePHYS_EVENT_CLEAR_LIST] = observer.ProcessClearListEvent;
            receiveEventActions[(E_ListItemStatusStates)E_SuitePhysListItemStatusStates.ePHYS_EVENT_NEW_ITEM] = observer.ProcessNewItemEvent;
            receiveEventActions[(E_ListItemStatusStates)E_SuitePhysListItemStatusStates.ePHYS_EVENT_ITEM_MODIFIED] = observer.ProcessModifyItemEvent;
            receiveEventActions[(E_ListItemStatusStates)E_SuitePhysListItemStatusStates.ePHYS_EVENT_ITEM_DELETED] = observer.ProcessDeleteItemEvent;
            receiveEventActions[(E_ListItemStatusStates)E_SuitePhysListItemStatusStates.ePHYS_EVENT_LIST_COMPLETE] = observer.ProcessListCompleteEvent;
        }

        public void ProcessUpdate(E_ListItemStatusStates status, TCPLListItem item)
        {
            Action<TCPLListItem> receivedAction;
            // A status with no mapping, or any update arriving before SetObserver, is dropped
            // without error.
            if (receiveEventActions.TryGetValue(status, out receivedAction))
            {
                receivedAction(item);
            }
        }
    }
}
