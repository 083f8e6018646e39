/*
 * Pages of the node settings area, from FrameSuiteNodes to ModIPConfig; the file also declares a
 * status indicator with Unknown alongside False and True.
 */
namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    public enum NodeSettingPage
    {
        FrameSuiteNodes,
        PCUConfiguration,
        ControlSurfaces,
        IS05DevConn,
        RemoteAuxIP,
        RemoteAuxLogicalMap,
        RemoteAuxButtonMap,
        MochaNodeParams,
        ModIPConfig,
    }
}

namespace MMS_Master.Pages.EngSetup
{
    public enum StatusIndicator
    {
        False,
        True,
        Unknown
    }
}
