using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using UIShared.Widgets;
using MMS_Master;
using MMS_Master.Pages.UserPrefs.UserSettings;
using MMS_Master.Pages.Layouts;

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
        DelayLine
    };
}
