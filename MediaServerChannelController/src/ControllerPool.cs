using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using MediaServerSdk.Control;
using MediaServerSdk.AppServer;

namespace MediaServerChannelController
{
    public class ControllerPool : FlyweightPool<int, ISimplePlayerRecorder>
    {
        private static ControllerPool instance;
        private AppServerMgrProxy appServer;
        private string appName;
        
        public static ControllerPool Instance
        {
            get
            {
                if (instance == null) instance = new ControllerPool();

                return instance;
            }
        }

        protected override ISimplePlayerRecorder Create(int chanIndex)
        {
            ISimplePlayerRecorder controller = null;

            // With no server assigned this yields null, and that null gets cached by Find.
            if(this.appServer != null)
                controller = this.appServer.GetController(chanIndex) as ISimplePlayerRecorder;

            return controller;
        }

        public void AssignServer(string appName, AppServerMgrProxy appServer)
        {
            this.appServer = appServer;
            this.appName = appName;
        }

        public void CleanChannel(bool isDisposable)
        {
            if (isDisposable)
            {
                // Each cached controller that implements IDisposable is disposed before the cache is
                // cleared. Pass false to drop the references only.
                foreach (ISimplePlayerRecorder controller in this.ValueList)
                {
                    IDisposable disposable = controller as IDisposable;
                    if (disposable != null) disposable.Dispose();
                }
            }

            // Runs in both cases, so the next Find asks the server for fresh controllers.
            this.CleanUp();
        }

        /// <summary>
        /// Gets the controller
        /// </summary>
        public ISimplePlayerRecorder GetController(int ChannelIndex)
        {
            // AssignServer must run first because appServer is dereferenced here. The code tries
            // to reconnect once and returns null if the link is still down.
            if (!appServer.IsConnected())
            {
                appServer.Connect();
            }

            if (appServer.IsConnected())
            {
                ISimplePlayerRecorder controller = Find(ChannelIndex);

                // For STOLEN or TIMEOUT the entry is removed so that the retry's Find creates a
                // new controller. For UNKNOWN the entry stays cached unless it is null.
                switch (ControllerValidator(controller))
                {
                    case InfoType.NORMAL:
                        return controller;
                    case InfoType.STOLEN:
                    case InfoType.TIMEOUT:
                        Remove(ChannelIndex);
                        // Only one retry is made, and a failed one returns null.
                        return Retry(ChannelIndex);
                    case InfoType.UNKNOWN:
                        if (controller == null) Remove(ChannelIndex);
                        return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Controller state getter to validate if any exception occured
        /// </summary>
        /// <param name="controller">The controller</param>
        /// <returns>An <c>InfoType</c></returns>
        private InfoType ControllerValidator(ISimplePlayerRecorder controller)
        {
            string prefix = "FlyWeightPool.ControllerValidator ";

            try
            {
                // Reading State is the probe. A stolen or timed-out channel throws here, and a
                // null controller becomes UNKNOWN. Other exceptions propagate to the caller.
                if (string.IsNullOrEmpty(controller.State))
                {
                    return InfoType.UNKNOWN;
                }
                return InfoType.NORMAL;
            }
            catch (MediaServerSdk.AppServer.StolenChannelException ex)
            {
                Trace.TraceError(prefix + "Stolen Channel: " + ex.Message);
                return InfoType.STOLEN;
            }
            catch (System.NullReferenceException ex)
            {
                Trace.TraceError(prefix + "Null Reference: " + ex.Message);
                return InfoType.UNKNOWN;
            }
            catch (RemotingTimeoutException ex)
            {
                Trace.TraceError(prefix + "Remoting Timeout: " + ex.Message);
                return InfoType.TIMEOUT;
            }
        }

        /// <summary>
        /// Retrys to find another controller
        /// </summary>
        /// <param name="ChannelIndex">The channel index</param>
        /// <returns>A <c>ISimplePlayerRecorder</c></returns>
        private ISimplePlayerRecorder Retry(int ChannelIndex)
        {
            ISimplePlayerRecorder controller = Find(ChannelIndex);

            // A retried controller that fails validation stays cached unless it is null.
            if (ControllerValidator(controller) == InfoType.NORMAL)
            {
                return controller;
            }

            if (controller == null) Remove(ChannelIndex);
            return null;
        }
    }
}
