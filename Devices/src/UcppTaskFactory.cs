/*
 * Builds the tasks a UCPPProviderClass queues, each bound to the provider given at construction.
 * The reliable-mode task is cached, as are one subscribe and one unsubscribe task per sid; these
 * are handed out again, which lets the queue collapse repeated requests. Function-call tasks are
 * created new on every call.
 */
namespace Devices
{
    using System.Collections.Generic;

    using UcppDotNet;

    public class UcppTaskFactory
    {
        private IUCPPConnectionProvider connectionProvider;
        private UcppSetReliableMode ucppSetReliableModeTask;
        /// <summary>
        /// Keyed by sid; entries are never removed, so each distinct sid keeps its task for the
        /// factory's lifetime.
        /// </summary>
        private Dictionary<string, UcppSubscribe> subscribeTasks = new Dictionary<string, UcppSubscribe>();
        private Dictionary<string, UcppUnsubscribe> unsubscribeTasks = new Dictionary<string, UcppUnsubscribe>();

        public UcppTaskFactory(IUCPPConnectionProvider connectionProvider)
        {
            this.connectionProvider = connectionProvider;
        }

        public UcppTask GetUcppSetReliableModeTask()
        {
            if (ucppSetReliableModeTask == null)
            {
                ucppSetReliableModeTask = new UcppSetReliableMode
                {
                    ConnectionProvider = connectionProvider
                };
            }
            return ucppSetReliableModeTask;
        }

        public UcppTask GetUcppSubscribeTask(string sid)
        {
            UcppSubscribe temp;
            if (!subscribeTasks.TryGetValue(sid, out temp))
            {
                temp = new UcppSubscribe { ConnectionProvider = connectionProvider, SID = sid };
                subscribeTasks.Add(sid, temp);
            }
            return temp;
        }

        public UcppTask GetUcppUnsubscribeTask(string sid)
        {
            UcppUnsubscribe temp;
            if (!unsubscribeTasks.TryGetValue(sid, out temp))
            {
                temp = new UcppUnsubscribe { ConnectionProvider = connectionProvider, SID = sid };
                unsubscribeTasks.Add(sid, temp);
            }
            return temp;
        }

        /// <summary>
        /// Not cached; each call gets its own task carrying its own function id and parameter list.
        /// </summary>
        public UcppTask GetUcppCallFunctionIdTask(string fid, ParameterListDotNet paramList)
        {
            return new UcppCallFunctionId { ConnectionProvider = connectionProvider, FID = fid, ParamList = paramList };
        }
    }
}
