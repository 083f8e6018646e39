/*
 * Defines the units of work that a UCPPProviderClass pump runs against its connection: setting
 * reliable mode, subscribing, unsubscribing and calling a panel function. Each task reaches the
 * connection through ConnectionProvider, which UcppTaskFactory sets. Each task also logs its own
 * exceptions, so a failure does not propagate out of ProcessMessage.
 */
namespace Devices
{
    using System;
    using System.Diagnostics;

    using UcppDotNet;

    public abstract class UcppTask
    {
        public IUCPPConnectionProvider ConnectionProvider
        {
            get;
            set;
        }

        public abstract void ProcessMessage();
    }

    public class UcppSetReliableMode : UcppTask
    {
        public override void ProcessMessage()
        {
            try
            {
                // Both directions are switched; if the first call throws, the receive mode is left
                // as it was.
                ConnectionProvider.Connection.SetSendMode(EConnModeDotNet.CONN_MODE_RELIABLE);
                ConnectionProvider.Connection.SetReceiveMode(EConnModeDotNet.CONN_MODE_RELIABLE);
            }
            catch (Exception ex)
            {
               LogNut.LogManager.LogException(ex);
            }
        }
    }

    public abstract class UcppSidTask : UcppTask
    {
        public string SID
        {
            get;
            set;
        }

        /// <summary>
        /// Two tasks are equal when they have the same runtime type and SID, so a subscribe and an
        /// unsubscribe for one sid stay distinct in the queue.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool returnVal = false;
            if (obj.GetType() == this.GetType())
	        {
		         returnVal = (((UcppSidTask)obj).SID == this.SID);
	        }
            return returnVal;
        }
        
        /// <summary>
        /// Matches Equals by mixing the type into the SID hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetType().GetHashCode() ^ this.SID.GetHashCode();
        }
    }

    public class UcppSubscribe : UcppSidTask
    {
        public override void ProcessMessage()
        {
            try
            {
                ConnectionProvider.Connection.Subscribe(SID);
                Trace.WriteLine(String.Format("Panel Subscription: sid={0}", SID), "INFO_PANEL");
            }
            catch (Exception ex)
            {

                LogNut.LogManager.LogException(ex);
            }
        }
    }

    public class UcppUnsubscribe : UcppSidTask
    {
        public override void ProcessMessage()
        {
            try
            {
                ConnectionProvider.Connection.Unsubscribe(SID);
                Trace.WriteLine(string.Format("Panel Unsubscribtion: sid={0}", SID), "INFO_PANEL");
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
    }

    /// <summary>
    /// Has no Equals override, so each instance counts as distinct and every function call is
    /// queued and sent.
    /// </summary>
    public class UcppCallFunctionId : UcppTask
    {
        public string FID
        {
            get;
            set;
        }

        public ParameterListDotNet ParamList
        {
            get;
            set;
        }

        public override void ProcessMessage()
        {
            try
            {
                ConnectionProvider.Connection.CallFunctionId(FID, ParamList);
                Trace.WriteLine(new object[] { FID, ParamList }, "INFO_PANEL");
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
    }

}
