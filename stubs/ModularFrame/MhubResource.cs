// Stand-in for the frame library's MHUB resource: the MHUB status and the firmware upgrade state
// per router type, as last set on the stand-in.
using System.Collections.Generic;
using SharedEnums;

public static class MhubResource
{
    public static eMHUB_Status Status { get; set; }

    public static Dictionary<eRouterType, eMHUB_FirmwareUpgradeState> UpgradeStatus { get; } = new Dictionary<eRouterType, eMHUB_FirmwareUpgradeState>();

    public static eMHUB_Status MhubGetStatus()
    {
        return Status;
    }

    public static eMHUB_FirmwareUpgradeState MhubGetUpgradeStatus(eRouterType routerType)
    {
        eMHUB_FirmwareUpgradeState state;
        UpgradeStatus.TryGetValue(routerType, out state);
        return state;
    }
}
