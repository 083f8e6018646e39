using Devices.UcppDotNet;
namespace Devices.UcppDotNet
{
	/// <summary>
	/// Raises Subscribe, Unsubscribe, Call and ConnStatus from native callbacks.
	/// </summary>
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

		internal unsafe UCPPServer* GetUCPPServer()
		{
			return this.ucppServer;
		}

		private void OnReceiveSubscribe(string id)
		{
			// Each handler copies its event first so a concurrent unsubscribe cannot null it
			// mid-call.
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

		private void OnReceiveConnStatus(EConnStatus e)
		{
			var connStatus = this.ConnStatus;
			if(connStatus!=null)
			{
				// Cast relies on EConnStatus and EConnStatusDotNet sharing values.
				connStatus((EConnStatusDotNet)e);
			}
		}
	}
}
