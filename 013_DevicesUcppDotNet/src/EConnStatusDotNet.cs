namespace Devices.UcppDotNet
{
	public enum EConnStatusDotNet
	{
		/// <summary>
		/// Implicit values 0 and 1, matched to EConnStatus by cast.
		/// </summary>
		kConnected,
		kDisconnected
	}
}
