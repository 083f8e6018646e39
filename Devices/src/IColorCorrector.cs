/*
 * Color corrector contract: a DID plus separate red, green and blue function objects, all
 * read-only.
 */
using CplClient;
using SharedEnums;
using Devices.UcppDotNet;

namespace Devices
{
	public interface IColorCorrector
	{
        E_DID DID { get; }
        ColorCorrector.ColorFunctionRed Red { get; }
        ColorCorrector.ColorFunctionGreen Green { get; }
        ColorCorrector.ColorFunctionBlue Blue { get; }
	}
}
