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
		/// Returns the native result, where false means the size was not applied.
		/// </summary>
		public unsafe bool SetWindowSize(uint size)
		{
			return Module1.iv(this.ucppConnection, size);
		}

		public unsafe void Disconnect()
		{
			Module1.iu(this.ucppConnection);
		}

		public unsafe ushort GetPeerPort()
		{
			return Module1.iq(this.ucppConnection);
		}

		public unsafe void SetServer(UCPPServerDotNet serverDotNet)
		{
			// Casts the server wrapper's pointer to the native server interface, so the server
			// must outlive this connection.
			Module1.ip(this.ucppConnection,(IUCPPServer*)serverDotNet.GetUCPPServer());
		}

		public unsafe bool SetSendMode(EConnModeDotNet mode)
		{
			// Enum values are cast straight through, so EConnModeDotNet must match EConnMode
			// numerically.
			return Module1.il(this.ucppConnection, (EConnMode)mode);
		}

		public unsafe bool SetReceiveMode(EConnModeDotNet mode)
		{
			return Module1.ik(this.ucppConnection, (EConnMode)mode);
		}

		public unsafe void UpdateStatus(EConnStatusDotNet status)
		{
			Module1.ig(this.ucppConnection, (EConnStatus)status);
		}

		public unsafe void Start()
		{
			Module1.ie(this.ucppConnection);
		}

		internal unsafe UCPPConnection* GetUCPPConnection()
		{
			return this.ucppConnection;
		}
	}
}
