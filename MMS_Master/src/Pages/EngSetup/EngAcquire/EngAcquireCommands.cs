using System.Windows.Input;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// Commands the acquire views share with the buttons their templates make.
    /// </summary>
    public static class EngAcquireCommands
    {
        public static readonly RoutedCommand SelectPhysicalResource = new RoutedCommand("SelectPhysicalResource", typeof(EngAcquireCommands));

        public static readonly RoutedCommand ImageStoreCache = new RoutedCommand("ImageStoreCache", typeof(EngAcquireCommands));
    }
}
