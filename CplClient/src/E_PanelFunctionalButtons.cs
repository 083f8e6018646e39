/*
 * Names panel function buttons with negative codes from -8 through -1, while zero means no button.
 */
using System;

namespace CplClient
{
    public enum E_PanelFunctionalButtons
    {
        PanelFunctionButtonLow = -8,
        ME4Reentry = PanelFunctionButtonLow,
        ME3Reentry,
        ME2Reentry,
        ME1Reentry,
        FourthShift,
        ThirdShift,
        SecondShift,
        Delegate,
        PanelFunctionButtonHi = Delegate,
        PanelFunctionButtonNone = 0,
    }
}
