using System.Windows;
using System.Windows.Controls;

namespace MMS_Master.Utility
{
    /// <summary>
    /// A content area whose content is built from DeferredTemplate only the first time it is
    /// shown, so a page with a rarely opened panel does not build that panel while loading.
    /// </summary>
    public class DeferredContent : ContentControl
    {
        public static readonly DependencyProperty DeferredTemplateProperty =
            DependencyProperty.Register("DeferredTemplate", typeof(DataTemplate), typeof(DeferredContent));

        public DeferredContent()
        {
            IsVisibleChanged += OnIsVisibleChanged;
        }

        public DataTemplate DeferredTemplate
        {
            get { return (DataTemplate)GetValue(DeferredTemplateProperty); }
            set { SetValue(DeferredTemplateProperty, value); }
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible && Content == null && DeferredTemplate != null)
            {
                Content = DeferredTemplate.LoadContent();
            }
        }
    }
}
