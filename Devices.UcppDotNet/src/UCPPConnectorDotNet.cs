using Devices.UcppDotNet;
namespace Devices.UcppDotNet
{
	public class UCPPConnectorDotNet
	{
		public delegate void ConnectionHandler(UCPPConnectionDotNet e);

		public event ConnectionHandler Connection;
		private unsafe UCPPConnector* ucppConnector;

		/// <summary>
		/// Kept in a field so that it lives as long as the native connector that calls it.
		/// </summary>
		private unsafe ReceiveConnectionHandler receiveConnection;

		public unsafe UCPPConnectorDotNet()
		{
			this.receiveConnection = this.OnReceiveConnection;
			this.ucppConnector = Module1.ucppConnectorNew(this.receiveConnection);
		}

		internal unsafe UCPPConnector* GetUCPPConnector()
		{
			return this.ucppConnector;
		}

		/// <summary>
		/// Creates a new wrapper on every callback, so two events for one native connection give
		/// distinct objects.
		/// </summary>
		private unsafe void OnReceiveConnection(UCPPConnection* connection)
		{
			UCPPConnectionDotNet connectionWrapper = new UCPPConnectionDotNet(connection);
			// Local copy guards against a handler being removed concurrently.
			var connectionHandler = this.Connection;
			if(connectionHandler!=null)
			{
				connectionHandler(connectionWrapper);
			}
		}
	}
}
