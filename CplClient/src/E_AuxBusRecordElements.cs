/*
 * Lists what an aux bus record holds: nothing, video, key, or video and key.
 */
namespace CplClient
{
    public enum E_AuxBusRecordElements
    {
        kRecElmNone,
        kRecElmVideo,
        kRecElmKey,
        kRecElmVideoKey,
    }
}
