/*
 * Thumbnail view choices for the stills page, numbered in declaration order: List is 0, Small 1,
 * Medium 2 and Large 3.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


using System.Timers;
using System.Windows.Resources;
using System.Windows.Threading;

namespace MMS_Master.Pages.ImageStore.Image.EnchiladaStills
{
    /// <summary>
    /// Thumbnail View
    /// </summary>
    public enum ThumbnailView
    {
        List,
        Small,
        Medium,
        Large
    }
}
