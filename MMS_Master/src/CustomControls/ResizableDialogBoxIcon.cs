/*
 * Defines the icon kinds for a resizable dialog box; None is the zero default.
 */
using System.Windows;
using System.Windows.Controls;
using MMS_Master.Pages;
using EMS.Interfaces.Pages;

namespace MMS_Master.CustomControls
{
    public enum ResizableDialogBoxIcon
    {
        None,
        Caution,
        Error,
        Confirmation,
        Info,
        Warning
    }
}
