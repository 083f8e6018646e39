using System.Timers;
using System.Windows;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Values are set explicitly, so None stays 0 and is the default for an unset field of this
    /// type.
    /// </summary>
    public enum MMS_Custom_Dialog_Icon
    {
        None = 0,
        Error = 1,
        Info = 2,
        Warning = 3,
    }
}
