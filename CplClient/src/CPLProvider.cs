/*
 * Exposes one shared client, read from CPLClient.The on first access and cached for later calls.
 */
using Devices.CPLClientDotNet;

namespace CplClient
{
	public class CPLProvider
	{
		private static CPLClient _cplClient = null;
		public static CPLClient Instance
		{
			get
			{
				if (_cplClient == null)
				{
					_cplClient = CPLClient.The;
				}
				return _cplClient;
			}
		}
		private CPLProvider() { }
	}
}
