/*
 * Keeps a local table of source alias items received through a CPL list subscription and resolves
 * names from it. The constructor stores the client and calls Subscribe, which creates the list
 * subscription, attaches the receive handler and asks for SourceAlias at index 1 on the global
 * device with Initial and Notify flags. Each received item with a non-zero handle is inserted or
 * replaced under its SourceAliasID, and StateChanged is then raised with Config. GetSource
 * searches that table, and GetSourceName picks a display name for an item.
 */
using System;
using System.Collections.Generic;

using CplClient;
using LogNut;

namespace Devices.ksp
{
    public class SourceManager
    {
        // Callback method signature.
        public delegate void StateChangeEvent(object sender, CPLStateEventType type);

        /// <summary>
        /// The delegate that will be invoked when the manager's state changes.
        /// </summary>
        public event StateChangeEvent StateChanged;

        private Dictionary<ushort, SourceAliasItem> sources;
        private CPLClient client;
        private CPLListSubscription subList;

        public const int SourceNothing = 0;
        public const int SourceDelegation = -1;
        public const int SourceShift2nd = -2;
        public const int SourceShift3rd = -3;
        public const int SourceShift4th = -4;

        public const string ButtonText2nd = "2nd";
        public const string ButtonText3rd = "3rd";
        public const string ButtonText4th = "4th";

        /// <summary>
        /// Uses the first non-empty name in this order: menu name, nickname, module name,
        /// engineering name, and finally the alias ID as text. For example, an item with an empty
        /// menu name and the nickname "Cam" returns "Cam". A null item returns an empty string.
        /// </summary>
        public static string GetSourceName(SourceAliasItem item)
        {
            if (item != null)
            {
                if (item.SourceAliasMenuName != string.Empty)
                {
                    return item.SourceAliasMenuName;
                }
                else if (item.SourceAliasNickname != string.Empty)
                {
                    return item.SourceAliasNickname;
                }
                else if (item.SourceAliasModuleName != string.Empty)
                {
                    return item.SourceAliasModuleName;
                }
                else if (item.EngSourceName != string.Empty)
                {
                    return item.EngSourceName;
                }
                else
                {
                    return item.SourceAliasID.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SourceManager( CPLClient client )
        {
            sources = new Dictionary<ushort,SourceAliasItem>();

            this.client = client;
            subList = null;

            Subscribe();
        }

        /// <summary>
        /// Subscribe to event notifications.
        /// </summary>
        public void Subscribe()
        {
            try
            {
                // With a null client, subList stays null, and a later Unsubscribe throws
                // NullReferenceException, which its catch logs.
                if( client != null )
                {
                    subList = client.CreateListSubscription();
                    subList.ReceiveSourceAliasEvent += new CPLListSubscription.ReceiveSourceAliasEventHandler(subList_ReceiveSourceAliasEvent);

                    subList.Subscribe(
                        SharedEnums.E_LID.SourceAlias,	/* lid */
                        1,								            /* index */
                        SharedEnums.E_DID.GLOBAL,		    /* did */
                        SharedEnums.E_SubscribeFlags.Initial | SharedEnums.E_SubscribeFlags.Notify) /* flags */;

                }
            }
            catch( Exception ex )
            {
                LogManager.LogException( ex );
            }
        }

        /// <summary>
        /// Unsubscribe from event notifications.
        /// </summary>
        public void Unsubscribe()
        {
            try
            {
                // Ends the list subscription and drops it. The receive handler stays attached to
                // the old subscription object.
                subList.Unsubscribe();
                subList = null;
            }
            catch( Exception ex )
            {
                LogManager.LogException( ex );
            }
        }

        /// <summary>
        /// Linear scan of the cached items by SourceAliasID; returns null when none matches.
        /// </summary>
        public SourceAliasItem GetSource(uint logicalSourceID)
        {
            foreach (SourceAliasItem item in sources.Values)
            {
                if (item.SourceAliasID == logicalSourceID)
                {
                    return item;
                }
            }
            return null;
        }

        private void sub_Receive(object sender, EventNameEventArgs e)
        {
        }

        private void subList_ReceiveSourceAliasEvent(object sender, SourceAliasItemEventArgs e)
        {
            try
            {
                // Items whose handle is 0 are ignored and raise no event.
                if (e.Item.ItemHandle != 0)
                {
                    // Update or insert, so each alias ID keeps a single entry and the latest item
                    // received replaces any earlier one.
                    if (sources.ContainsKey(e.Item.SourceAliasID))
                    {
                        sources[e.Item.SourceAliasID] = e.Item;
                    }
                    else
                    {
                        sources.Add(e.Item.SourceAliasID, e.Item);
                    }

                    if (StateChanged != null)
                    {
                        StateChanged(this, CPLStateEventType.Config);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

    } // End of class.

} // End of namespace.
