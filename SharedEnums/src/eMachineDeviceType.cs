/*
 * Device type codes are sparse; kDeviceTypeUnknown is 0xFFFF (65535), and CLIPSTORE and
 * RenlerixLyric repeat the values of CG and kLyric.
 */
using System.Xml.Serialization;
using SharedEnums;

namespace SharedEnums
{
	public enum eMachineDeviceType
	{
		kProfile		= 0,
		kMSeries		= 1,
		kMSeriesAnalog	= 2,
		kK2SD           = 3,
		kK2HD           = 4,
		kK2Summit		= 5,
		kLyric			= 32,
		kT2				= 80,
		kDeviceTypeUnknown   = 0xFFFF,
		CG = 81,
		MDT_MACHINE_RENLERIX = 82,
		SummitSolo = 84,
		CLIPSTORE = CG,
		IMAGESTORE_RECORDER = 85,
		RenlerixLyric = kLyric,
	}
}
