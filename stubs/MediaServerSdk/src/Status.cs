// Stand-in for the status enums of the outside media-server SDK that
// MediaServerChannelController imports (system boot state, component ids).
namespace MediaServerSdk.Status
{
    public enum BootStage
    {
        Starting,
        Done
    }

    public enum BootCode
    {
        System_Restarting,
        System_Normal
    }

    /// <summary>
    /// Components whose identity text GetIdInfo reports.
    /// </summary>
    public enum IdComp
    {
        IdComp_AppServerMgr,
        IdComp_MediaClipStore
    }
}
