/*
 * Static entry points that bring the native library up and down by forwarding to Module1.
 */
namespace Devices.UcppDotNet
{
	public class Global
	{
		public static void UcppInit()
		{
			Module1.ucppInit();
		}

		public static void UcppDeinit()
		{
			Module1.ucppDeinit();
		}
	}
}
