namespace MMS_Master.CustomControls
{
    /// <summary>
    /// A snapshot of one system node as the node setting pages list it: its IP address, suite,
    /// control surface and name; the pages compare it against the current node to find changes.
    /// </summary>
    public class NodeControl
    {
        public string IPAddress { get; set; } = string.Empty;

        public int SuiteNumber { get; set; }

        public int ControlSurface { get; set; }

        public string Name { get; set; } = string.Empty;
    }
}
