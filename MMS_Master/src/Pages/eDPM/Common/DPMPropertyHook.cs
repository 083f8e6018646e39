using System.ComponentModel;
using Devices;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Subscribes a page's handler to a device property's change notice, or takes it off again.
    /// </summary>
    public static class DPMPropertyHook
    {
        public static void Hook(IProperty property, PropertyChangedEventHandler handler, bool subscribe)
        {
            INotifyPropertyChanged notifier = property as INotifyPropertyChanged;
            if (notifier == null)
                return;
            if (subscribe)
                notifier.PropertyChanged += handler;
            else
                notifier.PropertyChanged -= handler;
        }
    }
}
