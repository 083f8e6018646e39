/*
 * Node kinds: frame, image store or panel.
 */
namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    public enum E_NodeType
    {
        Frame,
        ImageStore,
        Panel
    }
}
