/*
 * Lists file operation outcomes; the zero default is None, separate from Success.
 */
using System.Windows;
using System.Timers;
using SharedEnums;

namespace MMS_Master.Pages.FileOps
{
    public enum FileOpError
    {
        None,
        Success,
        Failed,
        OutOfDiskSpace,
        FileNotFound,
    }
}
