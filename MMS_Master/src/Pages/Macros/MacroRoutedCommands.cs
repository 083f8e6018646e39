using System.Windows.Input;

namespace MMS_Master
{
    /// <summary>
    /// Commands of the widgets of the macro attach page: a widget's Pre, Post or Replace slot is
    /// selected (the slot's name is the parameter), its macro is removed, or the selection is
    /// dropped. Macro_Attach handles them in its CommandBindings.
    /// </summary>
    public static class WidgetRoutedCommand
    {
        public static readonly RoutedCommand MacroAttachmentSelected = new RoutedCommand("MacroAttachmentSelected", typeof(WidgetRoutedCommand));
        public static readonly RoutedCommand MacroAttachmentRemove = new RoutedCommand("MacroAttachmentRemove", typeof(WidgetRoutedCommand));
        public static readonly RoutedCommand MacroAttachmentDeselected = new RoutedCommand("MacroAttachmentDeselected", typeof(WidgetRoutedCommand));
    }

    /// <summary>
    /// Commands of the macro attach page's buttons that turn the panel's macro attachments on or
    /// off and show or hide them.
    /// </summary>
    public static class MacroRoutedCommand
    {
        public static readonly RoutedCommand AttachEnableToggle = new RoutedCommand("AttachEnableToggle", typeof(MacroRoutedCommand));
        public static readonly RoutedCommand ShowAttachToggle = new RoutedCommand("ShowAttachToggle", typeof(MacroRoutedCommand));
    }
}
