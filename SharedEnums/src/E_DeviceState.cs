/*
 * Device states, numbered 0 to 4 by declaration order.
 */
namespace SharedEnums
{
    public enum E_DeviceState
    {
        kDisconneted,
        kConnected,
        kNotConfigured,
        kError,
        kBlueStatus,
    }
}
