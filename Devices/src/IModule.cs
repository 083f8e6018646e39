namespace Devices
{
    /// <summary>
    /// A panel device that also carries the connector it is plugged into.
    /// </summary>
    public interface IModule : IPanelDevice
    {
        int Connector { get; set; }
    }
}
