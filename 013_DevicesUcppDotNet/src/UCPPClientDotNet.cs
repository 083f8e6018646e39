using Devices.UcppDotNet;
namespace Devices.UcppDotNet
{
	/// <summary>
	/// Raises Trigger, UpdateState and ConnStatus from native callbacks.
	/// </summary>
	public class UCPPClientDotNet
	{
		public delegate void TriggerHandler(ParameterValueDotNet e);

		public delegate void UpdateStateHandler(ParameterValueDotNet e);

		public delegate void ConnStatusHandler(EConnStatusDotNet e);

		public event TriggerHandler Trigger;
		public event UpdateStateHandler UpdateState;
		public event ConnStatusHandler ConnStatus;
		private unsafe UCPPClient* ucppClient;

		/// <summary>
		/// Kept in a field so that it lives as long as the native client that calls it.
		/// </summary>
		private ReceiveConnStatusHandler receiveConnStatus;

		public unsafe UCPPClientDotNet()
		{
			this.receiveConnStatus = this.OnReceiveConnStatus;
			this.ucppClient = Module1.ucppClientNew(this.receiveConnStatus);
		}

		internal unsafe UCPPClient* GetUCPPClient()
		{
			return this.ucppClient;
		}

		private void OnReceiveConnStatus(EConnStatus e)
		{
			// Copies the delegate first so an unsubscribe between the null check and the call
			// cannot cause a null invocation.
			var connStatus = this.ConnStatus;
			if(connStatus!=null)
			{
				// Direct cast, so both status enums must keep the same underlying values.
				connStatus((EConnStatusDotNet)e);
			}
		}
	}
}
