/*
 * Connects managed delegates to COM connection-point events for two event sources: one with a
 * single Fire event, and one with five message events that share a single connection. Each
 * provider gets the source's IConnectionPointContainer in its constructor, and the first add call
 * looks up the connection point by interface GUID and creates the list of sink helpers. Every add
 * advises a new sink helper and keeps the returned cookie and the delegate in it; every remove
 * unadvises the first helper whose delegate is equal and drops it from the list. When the last
 * helper is removed, or on Dispose or finalization, the connection point is released and both
 * fields return to null, so a later add connects again. All of these methods lock on the provider
 * instance itself.
 */
namespace QuareRo
{
    internal sealed partial class __GrassMenuTimer_EventProvider : QuareRo.__GrassMenuTimer_Event, System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor. Init asks it for the connection point each time the
        /// previous one has been released.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sink helpers that are currently advised, in the order they were added. It is null before
        /// the first add and after the last removal or a release, and remove and ReleaseSinks both
        /// treat null as having nothing to undo.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value means no live connection, and add uses that test to decide whether to call
        /// Init first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The interface ID passed to FindConnectionPoint. It selects which of the container's
            // outgoing interfaces to connect to.
            System.Guid tmp = new System.Guid(new byte[]  
                { 66, 33, 122, 134, 245, 228, 213, 17, 153, 92, 0, 8, 199, 191, 32, 198 }
            );
            // If the container has no such point, the call throws. The exception leaves add
            // through its finally, so the lock is released and m_ConnectionPoint stays null for
            // the next attempt.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // A fresh list is made on every Init, so helpers from a released connection point are
            // never carried over.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        // __GrassMenuTimer_Event Implementation
        public void add_Fire(QuareRo.__GrassMenuTimer_FireEventHandler value)
        {
            // Locks on the provider instance so that add, remove and ReleaseSinks never interleave
            // their changes to the two fields.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Connects lazily. This check is also true after the last remove or after Dispose,
                // so subscribing again reconnects.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                QuareRo.__GrassMenuTimer_SinkHelper oSinkHelper = new QuareRo.__GrassMenuTimer_SinkHelper();
                int dwCookie = 0;
                // If Advise throws, the helper has not been added to the list yet, so there is
                // nothing to undo.
                this.m_ConnectionPoint.Advise(oSinkHelper, out dwCookie);
                // Keeps the cookie so that remove or ReleaseSinks can Unadvise exactly this
                // connection.
                oSinkHelper.m_dwCookie = dwCookie;
                oSinkHelper.m_FireDelegate = value;
                // Each add gets its own helper and cookie, so adding the same delegate twice makes
                // two connections, and each remove undoes one of them.
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_Fire(QuareRo.__GrassMenuTimer_FireEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Remove does nothing when nothing is subscribed, and also when no stored delegate
                // matches.
                if ((this.m_aEventSinkHelpers != null))
                {
                    // The count is taken before any removal. The loop breaks right after RemoveAt,
                    // so the shifting indices are never read.
                    int iCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < iCount); 
                    i++)
                    {
                        QuareRo.__GrassMenuTimer_SinkHelper oSinkHelper = ((QuareRo.__GrassMenuTimer_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Delegate equality compares target and method, so a new delegate built
                        // from the same method and target still matches. The first match in add
                        // order is the one removed.
                        if (((oSinkHelper.m_FireDelegate != null) 
                                    && oSinkHelper.m_FireDelegate.Equals(value)))
                        {
                            // The helper leaves the list before Unadvise. If Unadvise throws, it
                            // stays removed and the exception reaches the caller.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                            // iCount was counted before RemoveAt, so a value of 1 means the list
                            // is now empty. For example, with two helpers iCount is 2 and the
                            // connection stays open.
                            if ((iCount <= 1))
                            {
                                // Drops the runtime wrapper's reference to the connection point.
                                // Nulling both fields makes the next add run Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        ///Constructor that initializes the 
        ///various fields for event handling.
        ///</summary>
        ///<param name="container">
        ///Reference to the IConnectionPointContainer interface of the
        ///RCW being used the the COM server.
        ///</param>
        public __GrassMenuTimer_EventProvider(object container)
            : base()
        {
            // The cast throws InvalidCastException if the object is not a connection point
            // container. No connection is made until the first add.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        ~__GrassMenuTimer_EventProvider()
        {
            // Runs only when Dispose was not called, because Dispose suppresses finalization.
            this.ReleaseSinks();
        }

        /// <summary>
        /// Unadvises every sink and releases the connection point.
        /// </summary>
        private void ReleaseSinks()
        {
            System.Threading.Monitor.Enter(this);
            // The empty catch keeps any exception from Unadvise or ReleaseComObject inside this
            // method, so both Dispose and the finalizer return normally.
            try
            {
                // Skipped when nothing was ever subscribed or when the sinks are already released,
                // so a second Dispose does nothing.
                if ((this.m_ConnectionPoint != null))
                {
                    // Unadvises every cookie still held, which covers each delegate that was added
                    // and not removed.
                    foreach (QuareRo.__GrassMenuTimer_SinkHelper oSinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        ///Public method that cleans up event handling.
        ///</summary>
        public void Dispose()
        {
            // Releases now rather than waiting for the finalizer. SuppressFinalize then stops the
            // finalizer from repeating the work.
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }

    internal sealed partial class __CplMessageEvents_EventProvider : QuareRo.__CplMessageEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor and used by Init whenever the shared connection point has to
        /// be found again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// A single list holds the helpers for all five events. The helper for each event sets only
        /// that event's delegate field.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A single connection point is shared by all five events, so it stays open while any event
        /// has a subscriber.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The interface ID for this source's outgoing events, passed to FindConnectionPoint.
            System.Guid tmp = new System.Guid(new byte[]  
                { 61, 33, 122, 134, 245, 228, 213, 17, 153, 92, 0, 8, 199, 191, 32, 198 }
            );
            // Throws if the container lacks this connection point. The caller's finally releases
            // the lock, and the field stays null.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // A new list for every connection, shared by helpers of every event type.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        // __CplMessageEvents_Event Implementation
        public void add_CplIssueArticle(QuareRo.__CplMessageEvents_CplIssueArticleEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // A helper made for CplIssueArticle gets only its CplIssueArticle delegate set in
                // this method.
                QuareRo.__CplMessageEvents_SinkHelper oSinkHelper = new QuareRo.__CplMessageEvents_SinkHelper();
                int dwCookie = 0;
                // The cookie identifies this one advise, so each subscription can be undone on its
                // own.
                this.m_ConnectionPoint.Advise(oSinkHelper, out dwCookie);
                oSinkHelper.m_dwCookie = dwCookie;
                oSinkHelper.m_CplIssueArticleDelegate = value;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_CplIssueArticle(QuareRo.__CplMessageEvents_CplIssueArticleEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means no connection exists, and then remove does nothing.
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < iCount); 
                    i++)
                    {
                        QuareRo.__CplMessageEvents_SinkHelper oSinkHelper = ((QuareRo.__CplMessageEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Only this event's delegate field is compared, so helpers added for other
                        // events are passed over.
                        if (((oSinkHelper.m_CplIssueArticleDelegate != null) 
                                    && oSinkHelper.m_CplIssueArticleDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                            // iCount counts the helpers of all five events. For example, with one
                            // CplEvent handler and one CplListIssue handler, removing either
                            // leaves iCount at 2 and keeps the connection open.
                            if ((iCount <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_CplIssueArticle, but stores the delegate in the
        /// CplListIssue field.
        /// </summary>
        public void add_CplListIssue(QuareRo.__CplMessageEvents_CplListIssueEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                QuareRo.__CplMessageEvents_SinkHelper oSinkHelper = new QuareRo.__CplMessageEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out dwCookie);
                oSinkHelper.m_dwCookie = dwCookie;
                oSinkHelper.m_CplListIssueDelegate = value;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only helpers whose CplListIssue delegate equals the argument, then unadvises and
        /// removes the first of them.
        /// </summary>
        public void remove_CplListIssue(QuareRo.__CplMessageEvents_CplListIssueEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < iCount); 
                    i++)
                    {
                        QuareRo.__CplMessageEvents_SinkHelper oSinkHelper = ((QuareRo.__CplMessageEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((oSinkHelper.m_CplListIssueDelegate != null) 
                                    && oSinkHelper.m_CplListIssueDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                            // Releases the shared point only when this was the last helper of any
                            // event.
                            if ((iCount <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as the other adds, with the delegate stored in the CplMsgOther
        /// field.
        /// </summary>
        public void add_CplMsgOther(QuareRo.__CplMessageEvents_CplMsgOtherEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                QuareRo.__CplMessageEvents_SinkHelper oSinkHelper = new QuareRo.__CplMessageEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out dwCookie);
                oSinkHelper.m_dwCookie = dwCookie;
                oSinkHelper.m_CplMsgOtherDelegate = value;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper holding an equal CplMsgOther delegate. Helpers for other events
        /// are kept.
        /// </summary>
        public void remove_CplMsgOther(QuareRo.__CplMessageEvents_CplMsgOtherEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < iCount); 
                    i++)
                    {
                        QuareRo.__CplMessageEvents_SinkHelper oSinkHelper = ((QuareRo.__CplMessageEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((oSinkHelper.m_CplMsgOtherDelegate != null) 
                                    && oSinkHelper.m_CplMsgOtherDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                            // Releases the shared connection only if no helper of any event
                            // remains.
                            if ((iCount <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as the other adds, with the delegate stored in the
        /// OnParsedLastIssueArticle field.
        /// </summary>
        public void add_OnParsedLastIssueArticle(QuareRo.__CplMessageEvents_OnParsedLastIssueArticleEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                QuareRo.__CplMessageEvents_SinkHelper oSinkHelper = new QuareRo.__CplMessageEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out dwCookie);
                oSinkHelper.m_dwCookie = dwCookie;
                oSinkHelper.m_OnParsedLastIssueArticleDelegate = value;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper holding an equal OnParsedLastIssueArticle delegate.
        /// </summary>
        public void remove_OnParsedLastIssueArticle(QuareRo.__CplMessageEvents_OnParsedLastIssueArticleEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < iCount); 
                    i++)
                    {
                        QuareRo.__CplMessageEvents_SinkHelper oSinkHelper = ((QuareRo.__CplMessageEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((oSinkHelper.m_OnParsedLastIssueArticleDelegate != null) 
                                    && oSinkHelper.m_OnParsedLastIssueArticleDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                            // Releases the shared connection only if this removal empties the
                            // list.
                            if ((iCount <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as the other adds, with the delegate stored in the CplEvent
        /// field.
        /// </summary>
        public void add_CplEvent(QuareRo.__CplMessageEvents_CplEventEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                QuareRo.__CplMessageEvents_SinkHelper oSinkHelper = new QuareRo.__CplMessageEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out dwCookie);
                oSinkHelper.m_dwCookie = dwCookie;
                oSinkHelper.m_CplEventDelegate = value;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper holding an equal CplEvent delegate and unadvises its cookie.
        /// </summary>
        public void remove_CplEvent(QuareRo.__CplMessageEvents_CplEventEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    for (
                    ; (i < iCount); 
                    i++)
                    {
                        QuareRo.__CplMessageEvents_SinkHelper oSinkHelper = ((QuareRo.__CplMessageEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((oSinkHelper.m_CplEventDelegate != null) 
                                    && oSinkHelper.m_CplEventDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                            // The list is empty at this point when iCount was 1, so the connection
                            // point is released and both fields are nulled.
                            if ((iCount <= 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        ///Constructor that initializes the 
        ///various fields for event handling.
        ///</summary>
        ///<param name="container">
        ///Reference to the IConnectionPointContainer interface of the
        ///RCW being used the the COM server.
        ///</param>
        public __CplMessageEvents_EventProvider(object container)
            : base()
        {
            // The cast fails if the object lacks IConnectionPointContainer. Connecting waits for
            // the first add of any event.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        ~__CplMessageEvents_EventProvider()
        {
            // The finalizer path, which Dispose suppresses.
            this.ReleaseSinks();
        }

        /// <summary>
        /// Unadvises every sink and releases the connection point.
        /// </summary>
        private void ReleaseSinks()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Nothing to release when no event has a subscriber.
                if ((this.m_ConnectionPoint != null))
                {
                    // Unadvises the remaining helpers of all five events in add order.
                    foreach (QuareRo.__CplMessageEvents_SinkHelper oSinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        ///Public method that cleans up event handling.
        ///</summary>
        public void Dispose()
        {
            // Releases every subscription at once, then stops the finalizer from doing it again.
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
}
