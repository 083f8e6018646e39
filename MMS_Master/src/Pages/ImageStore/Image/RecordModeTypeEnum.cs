using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using MMS_Master;

namespace MMS_Master.Pages.ImageStore.Image
{
    /// <summary>
    /// Normal is the default value, 0, for a field of this type that has not been set.
    /// </summary>
    public enum RecordModeTypeEnum
    {
        Normal,
        Timed,
        Loop,
        DelayLine,
        /// <summary>
        /// The plain (not looping) record mode, Normal.
        /// </summary>
        NonLoop = Normal
    };
}
