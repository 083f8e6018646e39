/*
 * Holds one queued item: a URL, a clip store flag and a uint item handle.
 */
namespace Devices
{
    public struct ThreadQueueItem
    {
        public string Url;
        public bool IsClipStore;
        public uint ItemHandle;
    }
}
