using Devices.UcppDotNet;
namespace Devices.UcppDotNet
{
	/// <summary>
	/// Wraps a native connection handed over by a connector; it does not allocate or free it.
	/// </summary>
	public class UCPPConnectionDotNet
	{
		private unsafe UCPPConnection* ucppConnection;

		internal unsafe UCPPConnectionDotNet(UCPPConnection* connection)
		{
			this.ucppConnection = connection;
		}

		/// <summary>
		/// Creates a native connection of its own, for Connect; the transport is cast straight
		/// through, so ETransportDotNet must match ETransport numerically.
		/// </summary>
		public unsafe UCPPConnectionDotNet(ETransportDotNet transport)
		{
			this.ucppConnection = Module1.ucppConnectionNew((ETransport)transport);
		}

		/// <summary>
		/// Connects to a listener; the client's ConnStatus reports the result either way.
		/// </summary>
		public unsafe bool Connect(string host, ushort port, UCPPClientDotNet client)
		{
			return Module1.ucppConnect(this.ucppConnection, host, port, client.GetUCPPClient());
		}

		/// <summary>
		/// Returns false when the request could not be sent, as when not connected.
		/// </summary>
		public unsafe bool Subscribe(string sid)
		{
			return Module1.ucppSubscribe(this.ucppConnection, sid);
		}

		public unsafe bool Unsubscribe(string sid)
		{
			return Module1.ucppUnsubscribe(this.ucppConnection, sid);
		}

		public unsafe bool CallFunctionId(string fid, ParameterListDotNet list)
		{
			return Module1.ucppCallFunctionId(this.ucppConnection, fid, list.GetParameterList());
		}

		/// <summary>
		/// Returns the native result, where false means the size was not applied.
		/// </summary>
		public unsafe bool SetWindowSize(uint size)
		{
			return Module1.ucppConnectionSetWindowSize(this.ucppConnection, size);
		}

		public unsafe void Disconnect()
		{
			Module1.ucppConnectionDisconnect(this.ucppConnection);
		}

		public unsafe ushort GetPeerPort()
		{
			return Module1.ucppConnectionGetPeerPort(this.ucppConnection);
		}

		public unsafe void SetServer(UCPPServerDotNet serverDotNet)
		{
			// Casts the server wrapper's pointer to the native server interface, so the server
			// must outlive this connection.
			Module1.ucppConnectionSetServer(this.ucppConnection,(IUCPPServer*)serverDotNet.GetUCPPServer());
		}

		public unsafe bool SetSendMode(EConnModeDotNet mode)
		{
			// Enum values are cast straight through, so EConnModeDotNet must match EConnMode
			// numerically.
			return Module1.ucppConnectionSetSendMode(this.ucppConnection, (EConnMode)mode);
		}

		public unsafe bool SetReceiveMode(EConnModeDotNet mode)
		{
			return Module1.ucppConnectionSetReceiveMode(this.ucppConnection, (EConnMode)mode);
		}

		public unsafe void UpdateStatus(EConnStatusDotNet status)
		{
			Module1.ucppConnectionUpdateStatus(this.ucppConnection, (EConnStatus)status);
		}

		public unsafe void Start()
		{
			Module1.ucppConnectionStart(this.ucppConnection);
		}

		internal unsafe UCPPConnection* GetUCPPConnection()
		{
			return this.ucppConnection;
		}
	}
}
