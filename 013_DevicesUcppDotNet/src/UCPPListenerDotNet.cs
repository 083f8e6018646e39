using Devices.UcppDotNet;
namespace Devices.UcppDotNet
{
	public class UCPPListenerDotNet
	{
		private unsafe UCPPListener* ucppListener;

		/// <summary>
		/// Starts the native listener behind the wrapped pointer.
		/// </summary>
		public unsafe void Start()
		{
			Module1.iz(this.ucppListener);
		}
	}
}
