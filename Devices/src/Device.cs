/*
 * Integer code tables for four device status levels and fourteen external device kinds, numbered
 * in sequence from 0x00 to 0x0d. They are plain int constants rather than enums, so they compare
 * directly with raw integers, but the compiler does not limit a value to the listed codes.
 */
namespace Devices
{
	/// <summary>
	/// Device Status
	/// </summary>
	public static class DeviceStatusType
	{
		public const int NoResponse = 0x00;
		public const int Offline = 0x01;
		public const int InOtherSuite = 0x02;
		public const int Online = 0x03;
	}

	public static class ExternalDeviceType
	{
		/// <summary>
		/// Represents no selection for an external device
		/// </summary>
		public const int None = 0x00;
		public const int DVE = 0x01;
		public const int Editor = 0x02;
		public const int PBus = 0x03;
		public const int Midi = 0x04;
		public const int Router = 0x05;
		public const int Vtr = 0x06;
		public const int RemoteAux = 0x07;
		public const int SrcMachine = 0x08;
		public const int ContributionTally = 0x09;
		public const int PBus2Protocol = 0x0a;
		public const int RemoteAuxCtrl = 0x0b;
		public const int GraphicSource = 0x0c;
		public const int All = 0x0d;
	}
}
