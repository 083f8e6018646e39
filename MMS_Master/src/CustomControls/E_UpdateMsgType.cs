/*
 * Two kinds of update message: a static message or a plain message.
 */
namespace MMS_Master.CustomControls
{
    public enum E_UpdateMsgType
    {
        StaticMessage,
        Message
    }
}
