using Devices.UcppDotNet;
namespace Devices.UcppDotNet
{
	public class UCPPListenerDotNet
	{
		private unsafe UCPPListener* ucppListener;

		/// <summary>
		/// Listens at host and port; each connection that comes in is raised by the connector.
		/// </summary>
		public unsafe UCPPListenerDotNet(ETransportDotNet transport, string host, ushort port, UCPPConnectorDotNet connector)
		{
			this.ucppListener = Module1.ucppListenerNew((ETransport)transport, host, port, connector.GetUCPPConnector());
		}

		/// <summary>
		/// Starts the native listener behind the wrapped pointer.
		/// </summary>
		public unsafe void Start()
		{
			Module1.ucppListenerStart(this.ucppListener);
		}
	}
}
