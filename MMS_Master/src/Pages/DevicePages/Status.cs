using System.Windows;
using System.Windows.Controls;

namespace MMS_Master
{
    /// <summary>
    /// Status indicator of the device pages: shows the status value it is bound to.
    /// </summary>
    public class Status : ContentControl
    {
        public static readonly DependencyProperty statusProperty =
            DependencyProperty.Register("status", typeof(object), typeof(Status),
                new FrameworkPropertyMetadata(null, OnStatusChanged));

        public object status
        {
            get { return GetValue(statusProperty); }
            set { SetValue(statusProperty, value); }
        }

        private static void OnStatusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Status)d).Content = e.NewValue;
        }
    }
}
