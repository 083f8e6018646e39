using System.Windows;
using System.Windows.Controls;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Online indicator of a clip store channel; status is 1 while the channel is online.
    /// </summary>
    public class MMS_Status : Control
    {
        public static readonly DependencyProperty statusProperty =
            DependencyProperty.Register("status", typeof(double), typeof(MMS_Status), new PropertyMetadata(0d));

        public double status
        {
            get { return (double)GetValue(statusProperty); }
            set { SetValue(statusProperty, value); }
        }
    }
}
