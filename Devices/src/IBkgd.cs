using CplClient;
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
	/// <summary>
	/// Defines information correlated with a Background such as Resizer, DPM, color corrector
	/// </summary>
	public interface IBkgd
	{
        string Name { get; }
        E_DID DID { get; }
        DPM DPM { get; }
        Resizer Resizer { get; }
        Bkgd.MEEFXSend EFXSend { get; }
        IColorCorrector ColorCorrector { get; }
        VideoProcessor VideoProcessor { get; }
        IProperty BusOnAir { get; }
        Bkgd.DeviceSources Sources { get; }
        IProperty SourceHold { get; }
        IProperty IsBusHeld { get; }
	}
}
