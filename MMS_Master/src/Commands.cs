using System.Windows.Input;

namespace MMS_Master.Commands
{
    /// <summary>
    /// The routed commands of the menu. The main window binds SwitchPageCommand and
    /// ChangePageCommand (their parameter is a page ID such as "SWR:ME:Mode"); the pages bind the
    /// others to their own handlers.
    /// </summary>
    public static class PageCommands
    {
        /// <summary>
        /// Selects the menu (SWR or eDPM) and the navigation buttons of the page, then changes to it.
        /// </summary>
        public static readonly RoutedCommand SwitchPageCommand = new RoutedCommand("SwitchPageCommand", typeof(PageCommands));

        /// <summary>
        /// Shows the page of the ID in the content area.
        /// </summary>
        public static readonly RoutedCommand ChangePageCommand = new RoutedCommand("ChangePageCommand", typeof(PageCommands));

        public static readonly RoutedCommand BusSelect = new RoutedCommand("BusSelect", typeof(PageCommands));
        public static readonly RoutedCommand EFXSendActive = new RoutedCommand("EFXSendActive", typeof(PageCommands));
        public static readonly RoutedCommand Lock = new RoutedCommand("Lock", typeof(PageCommands));
        public static readonly RoutedCommand InternalDPMResourceSelect = new RoutedCommand("InternalDPMResourceSelect", typeof(PageCommands));
        public static readonly RoutedCommand AllocateeDPMChannel = new RoutedCommand("AllocateeDPMChannel", typeof(PageCommands));
    }
}
