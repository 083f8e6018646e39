// Stand-in for the frame library's MHUB resource: the MHUB status, the setting
// ModularFrame\MhubStatus (an eMHUB_Status name; MHUB_NOT_PRESENT when unset: the stand-in frame has no MHUB), and the firmware
// upgrade state per router type, as last set on the stand-in.
using System;
using System.Collections.Generic;
using CsLib;
using SharedEnums;

public static class MhubResource
{
    public static Dictionary<eRouterType, eMHUB_FirmwareUpgradeState> UpgradeStatus { get; } = new Dictionary<eRouterType, eMHUB_FirmwareUpgradeState>();

    public static eMHUB_Status MhubGetStatus()
    {
        return (eMHUB_Status)Enum.Parse(typeof(eMHUB_Status), GvRegistry.The.GetString("MhubStatus", eMHUB_Status.MHUB_NOT_PRESENT.ToString(), "ModularFrame"));
    }

    public static eMHUB_FirmwareUpgradeState MhubGetUpgradeStatus(eRouterType routerType)
    {
        eMHUB_FirmwareUpgradeState state;
        UpgradeStatus.TryGetValue(routerType, out state);
        return state;
    }
}
