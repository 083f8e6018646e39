/*
 * Declares the callbacks an observer of a TCPLListItem list implements, one per list event: clear,
 * new item, modified item, deleted item and list complete.
 */
using System.Xml.Serialization;

namespace Devices.CplList
{
    /// <summary>
    /// interface for list observers
    /// </summary>
    /// <typeparam name="TCPLListItem"></typeparam>
    interface IListObserver<TCPLListItem>
    {
        void ProcessClearListEvent(TCPLListItem value);
        void ProcessNewItemEvent(TCPLListItem value);
        void ProcessModifyItemEvent(TCPLListItem value);
        void ProcessDeleteItemEvent(TCPLListItem value);
        void ProcessListCompleteEvent(TCPLListItem value);
    }
}
