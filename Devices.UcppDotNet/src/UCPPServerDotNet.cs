/*
 * Managed server that turns native server callbacks into events. The constructor binds four
 * private handlers to the receive delegate types, keeps them and passes them to ucppServerNew.
 * Each handler copies its event to a local and does nothing when no one has subscribed; otherwise
 * it raises the event, wrapping a call's list pointer or casting the status. A connection is tied
 * to this server through SetServer, which reads the pointer from GetUCPPServer.
 */
using Devices.UcppDotNet;
namespace Devices.UcppDotNet
{
	public class UCPPServerDotNet
	{
		public delegate void SubscribeHandler(string id);

		public delegate void UnsubscribeHandler(string id);

		public delegate void CallHandler(string id, ParameterListDotNet e);

		public delegate void ConnStatusHandler(EConnStatusDotNet e);

		public event SubscribeHandler Subscribe;
		public event UnsubscribeHandler Unsubscribe;
		public event CallHandler Call;
		public event ConnStatusHandler ConnStatus;
		private unsafe UCPPServer* ucppServer;

		/// <summary>
		/// Kept in fields so that they live as long as the native server that calls them.
		/// </summary>
		private ReceiveSubscribeHandler receiveSubscribe;
		private ReceiveUnsubscribeHandler receiveUnsubscribe;
		private ReceiveCallHandler receiveCall;
		private ReceiveConnStatusHandler receiveConnStatus;

		public unsafe UCPPServerDotNet()
		{
			this.receiveSubscribe = this.OnReceiveSubscribe;
			this.receiveUnsubscribe = this.OnReceiveUnsubscribe;
			this.receiveCall = this.OnReceiveCall;
			this.receiveConnStatus = this.OnReceiveConnStatus;
			// The fields are assigned first so that the native server gets live delegate instances
			// rather than nulls.
			this.ucppServer = Module1.ucppServerNew(this.receiveSubscribe, this.receiveUnsubscribe, this.receiveCall, this.receiveConnStatus);
		}

		internal unsafe UCPPServer* GetUCPPServer()
		{
			return this.ucppServer;
		}

		private void OnReceiveSubscribe(string id)
		{
			// Copying to a local means an unsubscribe between the check and the call cannot lead
			// to a null invocation.
			var subscribe = this.Subscribe;
			if(subscribe!=null)
			{
				subscribe(id);
			}
		}

		private void OnReceiveUnsubscribe(string id)
		{
			var unsubscribe = this.Unsubscribe;
			if(unsubscribe!=null)
			{
				unsubscribe(id);
			}
		}

		/// <summary>
		/// The list wraps the native one, which lives only until the handlers return.
		/// </summary>
		private unsafe void OnReceiveCall(string id, ParameterList* e)
		{
			var call = this.Call;
			if(call!=null)
			{
				call(id, new ParameterListDotNet(e));
			}
		}

		private void OnReceiveConnStatus(EConnStatus e)
		{
			var connStatus = this.ConnStatus;
			if(connStatus!=null)
			{
				// A plain numeric cast, so EConnStatus and EConnStatusDotNet must keep the same
				// values.
				connStatus((EConnStatusDotNet)e);
			}
		}
	}
}
