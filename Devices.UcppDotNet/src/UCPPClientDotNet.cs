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
		/// Kept in fields so that they live as long as the native client that calls them.
		/// </summary>
		private ReceiveTriggerHandler receiveTrigger;
		private ReceiveStateHandler receiveState;
		private ReceiveConnStatusHandler receiveConnStatus;

		public unsafe UCPPClientDotNet()
		{
			this.receiveTrigger = this.OnReceiveTrigger;
			this.receiveState = this.OnReceiveState;
			this.receiveConnStatus = this.OnReceiveConnStatus;
			this.ucppClient = Module1.ucppClientNew(this.receiveTrigger, this.receiveState, this.receiveConnStatus);
		}

		internal unsafe UCPPClient* GetUCPPClient()
		{
			return this.ucppClient;
		}

		/// <summary>
		/// The value wraps the native one, which lives only until the handlers return; its ID is
		/// the trigger's ID.
		/// </summary>
		private unsafe void OnReceiveTrigger(string id, ParameterValue* e)
		{
			var trigger = this.Trigger;
			if(trigger!=null)
			{
				ParameterValueDotNet value = new ParameterValueDotNet(e);
				value.ID = id;
				trigger(value);
			}
		}

		/// <summary>
		/// As OnReceiveTrigger; the ID is the SID of the state.
		/// </summary>
		private unsafe void OnReceiveState(string id, ParameterValue* e)
		{
			var updateState = this.UpdateState;
			if(updateState!=null)
			{
				ParameterValueDotNet value = new ParameterValueDotNet(e);
				value.ID = id;
				updateState(value);
			}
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
